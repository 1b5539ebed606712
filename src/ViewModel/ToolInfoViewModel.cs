namespace iPressNG2016.Desktop.ViewModel
{
    /// <summary>
    /// The tool information part of <see cref="NG2016ViewModel"/> (its ToolInfo). Nothing reads or
    /// sets a member of it yet: the tool's live values are held by NG2016ViewModel itself.
    /// </summary>
    public class ToolInfoViewModel
    {
    }
}
