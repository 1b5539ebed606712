/*
 * Event data carrying one parameter revision id, set once in the constructor and read-only
 * afterwards.
 */
using System;

namespace iPressNG2016.Desktop.View.UserControls
{
    public class ParameterRevisionEventArgs:EventArgs
    {
        public ParameterRevisionEventArgs(int id)
        {
            SelectedParameterRevisionId = id;

        }
        public int SelectedParameterRevisionId { get; private set; }
    }
}
