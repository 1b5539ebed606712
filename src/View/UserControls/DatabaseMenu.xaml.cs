/*
 * Tree-based database menu that reports each selection change through ValueChanged, passing the
 * selected TreeViewItem's Tag as a string.
 */
using System.Windows;
using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for DatabaseMenu.xaml
    /// </summary>
    public partial class DatabaseMenu : UserControl
    {
        public DatabaseMenu()
        {
            InitializeComponent();
        }

        public event ValueChangedEventHandler ValueChanged;
        public delegate void ValueChangedEventHandler(object sender, SelectedItemsEventArgs e);

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // With no subscribers attached, the selection change is ignored.
            if (ValueChanged != null)
            {
                string tmpSelectedItem;
                try
                {
                    // A NewValue that is null or not a TreeViewItem, or a null Tag, throws here
                    // and is caught. Subscribers then receive a null SelectedItem.
                    tmpSelectedItem = ((TreeViewItem)e.NewValue).Tag.ToString();
                }
                catch
                {
                    tmpSelectedItem = null;
                }
               
                ValueChanged(this, new SelectedItemsEventArgs(tmpSelectedItem));
            }
        }
    }
}
