namespace iPressNG2016.Desktop {
    /// <summary>
    /// <see cref="SettingsDialogViewModel"/> serves as a model providing data for the <see cref="SettingsDialog"/>-class and it's bindings.
    /// </summary>
    public class SettingsDialogViewModel {
        /// <summary>
        ///  the current user level.
        /// </summary>
        public LicenceHelper.Level UserLevel { get; set; }
    }
}
