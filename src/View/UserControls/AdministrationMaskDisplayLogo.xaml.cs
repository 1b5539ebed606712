using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for AdministrationMaskDisplayLogo.xaml; the view creates its view model.
    /// </summary>
    public partial class AdministrationMaskDisplayLogo : UserControl
    {
        public AdministrationMaskDisplayLogo()
        {
            InitializeComponent();
        }
    }
}
