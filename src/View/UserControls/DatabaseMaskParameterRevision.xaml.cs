/*
 * Code-behind for a user control with no logic of its own; the constructor only builds the
 * markup's visual tree.
 */
using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for DatabaseMaskParameterRevision.xaml
    /// </summary>
    public partial class DatabaseMaskParameterRevision : UserControl
    {

        public DatabaseMaskParameterRevision()
        {
            InitializeComponent();
        }
    }
}
