namespace iPressNG2016.Desktop
{
    using System.Windows;

    /// <summary>
    /// Asks for the user name and password of the sign-in. On Login they are handed to
    /// <see cref="LicenceHelper"/>, which checks them against the database, and ShowDialog returns
    /// true; Cancel returns false and leaves them as they were.
    /// </summary>
    public partial class LicenceDialog
    {
        public LicenceDialog()
        {
            InitializeComponent();
        }

        private void btn_Login_Click(object sender, RoutedEventArgs e)
        {
            LicenceHelper.UserName = UserName.Text.Trim();
            LicenceHelper.UserPassword = UserPassword.SecurePassword;
            DialogResult = true;
            Close();
        }
    }
}
