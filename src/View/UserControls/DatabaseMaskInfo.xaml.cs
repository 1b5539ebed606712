/*
 * Code-behind for an info database mask. It only loads its XAML-defined content and holds no
 * logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for DatabaseMaskInfo.xaml
    /// </summary>
    public partial class DatabaseMaskInfo : UserControl
    {
        public DatabaseMaskInfo()
        {
            InitializeComponent();
        }
    }
}
