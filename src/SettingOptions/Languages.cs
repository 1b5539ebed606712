namespace iPressNG2016.Desktop.SettingOptions
{
    /// <summary>
    /// Languages the program can switch to. The settings dialog casts its language list position to
    /// this enum, so the order here is the order of that list. Each value has a string dictionary
    /// Languages/&lt;name&gt;.xaml.
    /// </summary>
    public enum Languages
    {
        German = 0,

        English = 1,
    }
}
