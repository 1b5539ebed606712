namespace iPressNG2016.Desktop
{
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// Lets a user with several roles choose the one to sign in with. The first role is selected at
    /// the start; ShowDialog returns true with <see cref="SelectedUserRole"/> set.
    /// </summary>
    public partial class SelectUserRoleDialog
    {
        public SelectUserRoleDialog(List<LicenceHelper.RoleInfo> roles)
        {
            InitializeComponent();
            RoleList.ItemsSource = roles;
            RoleList.SelectedIndex = 0;
        }

        public LicenceHelper.RoleInfo SelectedUserRole { get; private set; }

        private void btn_Select_Click(object sender, RoutedEventArgs e)
        {
            if (RoleList.SelectedItem == null)
            {
                return;
            }

            SelectedUserRole = (LicenceHelper.RoleInfo)RoleList.SelectedItem;
            DialogResult = true;
            Close();
        }
    }
}
