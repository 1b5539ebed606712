/*
 * Code-behind for a user administration mask that pushes tree selection and password-box input
 * into an AdministrationUserModel held as DataContext. Every handler casts DataContext to that
 * type, so any other DataContext makes them throw. Password boxes are read through SecurePassword
 * and stored on the model's ipressUser as plain strings via Crypto.ToInsecureString.
 */
using System.Windows;
using System.Windows.Controls;
using iPressNG2016.Desktop.Database.Models;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for AdministrationMaskUser.xaml
    /// </summary>
    public partial class AdministrationMaskUser : UserControl
    {
        public AdministrationMaskUser()
        {
            InitializeComponent();
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            User tmpUser = null;
            try
            {
                // A selected node that isn't a User makes this cast throw, and the catch turns
                // that into null. A null NewValue casts to null without throwing. The finally
                // block then assigns whichever result to SelectedUser.
                tmpUser = (User)e.NewValue;
            }
            catch
            {
                tmpUser = null;
            }
            finally
            {
                ((AdministrationUserModel)DataContext).SelectedUser = tmpUser;
            }            
        }
        private void User_Password_Validation_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var password = ((PasswordBox)sender).SecurePassword;
            ((AdministrationUserModel)this.DataContext).ipressUser.PasswordValidation = Crypto.ToInsecureString(password);
        }
        private void User_Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var password = ((PasswordBox)sender).SecurePassword;
            ((AdministrationUserModel)this.DataContext).ipressUser.Password = Crypto.ToInsecureString(password);
        }
        private void Button_ClearPasswords_Click(object sender, RoutedEventArgs e)
        {
            UserPasswordValidation.Password = string.Empty;
            UserPassword.Password = string.Empty;
        }
    }
}
