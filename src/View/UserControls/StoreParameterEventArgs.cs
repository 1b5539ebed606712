/*
 * Event data carrying a parameter name and a note as strings, both fixed at construction and
 * read-only to handlers.
 */
using System;

namespace iPressNG2016.Desktop.View.UserControls
{
    public class StoreParameterEventArgs : EventArgs
    {
        public StoreParameterEventArgs(string parameterName, string note)
        {
            ParameterName = parameterName;
            Note = note;
        }
        public string ParameterName { get; private set; }
        public string Note { get; private set; }
    }
}
