using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for AdministrationMaskPhase.xaml; the view creates its view model.
    /// </summary>
    public partial class AdministrationMaskPhase : UserControl
    {
        public AdministrationMaskPhase()
        {
            InitializeComponent();
        }
    }
}
