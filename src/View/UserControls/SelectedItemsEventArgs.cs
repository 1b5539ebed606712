/*
 * Event data carrying a selected item's string, set once at construction. DatabaseMenu passes null
 * when no Tag resolves.
 */
using System;

namespace iPressNG2016.Desktop.View.UserControls
{
    public class SelectedItemsEventArgs : EventArgs
    {
        public SelectedItemsEventArgs(string selectedItem)
        {
            SelectedItem = selectedItem;

        }
        public string SelectedItem { get; private set; }
    }
}
