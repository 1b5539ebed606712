/*
 * Code-behind for a WPF menu control that forwards tree view selections to subscribers and scrolls
 * its scroll viewer directly on mouse wheel input. Each selection raises ValueChanged with the
 * selected item's Tag as a string key, or with null if that key cannot be read.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace iPressNG2016.Desktop.View.UserControls
{
    public partial class AdministrationMenu : UserControl
    {
        public delegate void ValueChangedEventHandler(object sender, SelectedItemsEventArgs e);

        /// <summary>
        /// Initialisiert eine neue Instanz der AdministrationMenu-Klasse.
        /// </summary>
        public AdministrationMenu()
        {
            InitializeComponent();
        }

        private void ScrollViewer_PreviewMouseWheel(Object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = (ScrollViewer)sender;
            // Subtracting Delta makes a wheel turned toward the user (negative delta, e.g. -120)
            // move the offset 120 further down.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            // Marking the event handled keeps the default wheel handling from scrolling as well.
            e.Handled = true;
        }

        /// <summary>
        /// Tritt ein, wenn sich der Wert ändert.
        /// </summary>
        public event ValueChangedEventHandler ValueChanged;

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (ValueChanged != null)
            {
                string key;

                try
                {
                    // A NewValue that is null or not a TreeViewItem, or that has a null Tag,
                    // throws here, and the catch turns that into a null key.
                    key = ((TreeViewItem)e.NewValue).Tag.ToString();
                }
                catch
                {
                    key = null;
                }

                ValueChanged(this, new SelectedItemsEventArgs(key));
            }
        }
    }
}
