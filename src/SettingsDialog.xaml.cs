namespace iPressNG2016.Desktop {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaktionslogik für SettingsDialog.xaml
    /// </summary>
    public partial class SettingsDialog {

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsDialog"/> class.
        /// </summary>
        /// <param name="userLevel"> current user level.</param>
        public SettingsDialog(LicenceHelper.Level userLevel) {
            this.InitializeComponent();

            this.DataContext = new SettingsDialogViewModel {
                UserLevel = userLevel
            };
        }

        /// <summary>
        /// Handles click events of <see cref="UIElement"/>s by saving the settings and closing the dialog.
        /// </summary>
        /// <param name="sender">event source.</param>
        /// <param name="e">event arguments.</param>
        private void Button_Click(object sender, RoutedEventArgs e) {
            // Both settings stores are written before the dialog closes, so a confirmed dialog
            // leaves them persisted.
            Properties.Settings.Default.Save();
            Properties.GlobalSettings.Default.Save();
            // Setting DialogResult ends a ShowDialog call and returns true to the caller.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Handles selection changes of the language <see cref="ComboBox"/> by changing the current application language depending on the <see cref="ComboBox.SelectedIndex"/> property.
        /// </summary>
        /// <param name="sender">event source.</param>
        /// <param name="e">event arguments.</param>
        private void combo_settings_language_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            ComboBox combobox = sender as ComboBox;
            if(combobox != null) {
                // The list position is cast straight to the enum, so the item order must match the
                // Languages order. When the selection is cleared, SelectedIndex is -1 and is still
                // passed on. Nothing happens when App.Instance is null.
                App.Instance?.SwitchLanguage((SettingOptions.Languages)combobox.SelectedIndex);
            }
        }

        /// <summary>
        /// Centers the window when it has fully loaded.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e) {
            Window window = Application.Current.MainWindow;
            Left = window.Left + ((window.Width - ActualWidth) / 2);
            Top = window.Top + ((window.Height - ActualHeight) / 2);
        }

    }
}
