/*
 * Drives a user administration screen: it lists users grouped by role, lets the operator create,
 * modify or delete a user, and assigns roles by moving them between two lists. The ipressUser
 * object is the edit buffer. AddNewUserAction or ModifySelectedUserAction builds it; the role-move
 * commands, the CanExecute validation and the save actions all read it. SetEditMode is the hub:
 * every action ends by calling it, and returning to MakeSelection re-raises AvailableUsers, so the
 * list is read again from the database. Each database action opens its own context and submits
 * once.
 */
using iPressNG16.core;
using iPressNG2016.Desktop.Database.Models;
using iPressNG2016.Desktop.ViewModel;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// View model for the user administration screen. User lists and roles are only loaded at
    /// licence level ProductionAdvanced or higher; below that every list comes back empty.
    /// </summary>
    public class AdministrationUserModel : CRUDViewModel
    {
        /// <summary>
        /// Set only by ValidateCredentials, which runs inside the CanExecute getters of the two
        /// save commands, so the message changes whenever command state is evaluated.
        /// </summary>
        private string _validationMessage;
        /// <summary>
        /// Last mode passed to SetEditMode; the save commands' CanExecute getters check it so each
        /// save is enabled only in its matching dialog.
        /// </summary>
        private EditMode _currentMode;

        #region Commands

        /// <summary>
        /// Each command is built on the first read of its property and cached here, so later reads
        /// return the same instance.
        /// </summary>
        private ICommand _deleteSelectedUserCommand;
        private ICommand _addNewUserCommand;
        private ICommand _newUserCommand;
        private ICommand _cancelModifyUserCommand;
        private ICommand _modifySelectedUserCommand;
        private ICommand _modifyCurrentUserCommand;
        private ICommand _moveUserRoleToSelectedUserGroups;
        private ICommand _moveUserRoleToAvailableUserGroups;

        #endregion Commands

        #region Properties

        public string ValidationMessage { get { return _validationMessage; } set { _validationMessage = value; OnPropertyChanged("ValidationMessage"); } }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Starting with Refresh puts the screen into selection mode; the subscription repeats that
        /// reset whenever a licence level is published.
        /// </summary>
        public AdministrationUserModel()
        {
            Refresh(LicenceHelper.Level.LevelUnknown);
            EventSystem.Subscribe<LicenceHelper.Level>(Refresh);
        }

        /// <summary>
        /// The level argument is not used; licence rights are re-read by AvailableUsers and
        /// AvailableUserGroups on every get, so the reset alone is enough to apply a new level.
        /// </summary>
        private void Refresh(LicenceHelper.Level level)
        {
            SetEditMode(EditMode.MakeSelection);
        }

        /// <summary>
        /// MakeSelection leaves ModifyVisibility and CreateVisibility as they were, which is
        /// harmless because the whole dialog is collapsed.
        /// </summary>
        private void SetEditMode(EditMode mode)
        {
            _currentMode = mode;

            switch (mode)
            {
                case EditMode.MakeSelection:
                    SelectedUser = null;

                    // Raising AvailableUsers makes bindings re-run its getter, which queries the
                    // database again, so the list reflects every save, delete or cancel.
                    OnPropertyChanged("AvailableUsers");

                    DialogVisibility = Visibility.Collapsed;
                    break;

                case EditMode.CreateNew:
                    ActionTitle = "Create new user";
                    DialogVisibility = Visibility.Visible;
                    ModifyVisibility = Visibility.Collapsed;
                    CreateVisibility = Visibility.Visible;
                    break;

                case EditMode.Modify:
                    // Reads SelectedUser.UserName, so Modify is only entered after a user is
                    // selected, as ModifySelectedUserAction does behind
                    // CanExecuteModifySelectedUserCommand.
                    ActionTitle = "Modify existing user: " + SelectedUser.UserName;
                    DialogVisibility = Visibility.Visible;
                    ModifyVisibility = Visibility.Visible;
                    CreateVisibility = Visibility.Collapsed;
                    break;

                default:
                    break;
            }
            // Raised for every mode; in MakeSelection the title keeps its old text but the dialog
            // is hidden.
            OnPropertyChanged("ActionTitle");
        }

        #endregion Constructor

        #region User Handling

        /// <summary>
        /// The entity picked in the list; a plain auto-property with no change notification. The
        /// delete and modify commands read its UserID and UserName.
        /// </summary>
        public User SelectedUser { get; set; }

        private iPressUser _ipressUser;
        /// <summary>
        /// One role with the users that hold it; AvailableUsers fills UserName with the role name,
        /// not a user name.
        /// </summary>
        public class UserGroup
        {
            public string UserName { get; set; }
            public List<User> Users { get; set; }
        }

        /// <summary>
        /// Editable copy of a user. Assigning UserName, Password or PasswordValidation through
        /// their setters marks IsModified.
        /// </summary>
        public class iPressUser
        {
            public int Id { get; set; }
            private string _userName;
            private string _password;
            private string _passwordValidation;
            /// <summary>
            /// Also set directly by the role-move actions, because changing the RoleIDs list
            /// bypasses the setters. CanExecuteModifyCurrentUserCommand returns it, so saving a
            /// modification needs at least one change.
            /// </summary>
            public bool IsModified;

            public string OriginaluserName { get; set; }

            public string UserName
            {
                get { return _userName; }
                set { _userName = value; IsModified = true; }
            }

            public string Password
            {
                get { return _password; }
                set { _password = value; IsModified = true; }
            }

            public string PasswordValidation
            {
                get { return _passwordValidation; }
                set { _passwordValidation = value; IsModified = true; }
            }

            public List<int> RoleIDs { get; set; }

            public iPressUser()
            {
                // The -1 Id marks a buffer not yet tied to a database row;
                // ModifySelectedUserAction overwrites it with the real UserID.
                Id = -1;
                UserName = string.Empty;
                Password = string.Empty;
                OriginaluserName = string.Empty;
                PasswordValidation = string.Empty;
                RoleIDs = new List<int>();
                // Must come last, because the property assignments above each set IsModified to
                // true.
                IsModified = false;
            }
        }


        /// <summary>
        /// Both role lists are filtered by this buffer's RoleIDs, so replacing the buffer raises
        /// them too.
        /// </summary>
        public iPressUser ipressUser
        {
            get { return _ipressUser; }
            set
            {
                _ipressUser = value;
                OnPropertyChanged("ipressUser");
                OnPropertyChanged("RemainingUserGroups");
                OnPropertyChanged("SelectedUserGroups");
            }
        }

        #region UserGroup Handling

        /// <summary>
        /// Every get re-checks the licence and opens a new context. Below ProductionAdvanced the
        /// result stays an empty list, so both role lists come back empty.
        /// </summary>
        private List<Role> AvailableUserGroups
        {
            get
            {
                var result = new List<Role>();
                var rights = LicenceHelper.CheckLicence(false);
                if (rights.SelectedUserLevel >= LicenceHelper.Level.LevelProductionAdvanced)
                {
                    using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
                    {
                        result = dbContext.Role.ToList();
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// Roles not yet assigned to the buffer. For example, roles 1, 2 and 3 with RoleIDs [2]
        /// give roles 1 and 3. With no buffer, every available role is returned.
        /// </summary>
        public List<Role> RemainingUserGroups
        {
            get
            {
                var result = AvailableUserGroups;
                if (ipressUser != null)
                {
                    result = AvailableUserGroups.Where(x => !ipressUser.RoleIDs.Contains(x.RoleID)).ToList();
                }
                return result;
            }
        }

        public Role SelectedUserGroupToMove { get; set; }

        public Role AvailableUserGroupToMove { get; set; }

        /// <summary>
        /// Complement of RemainingUserGroups; it is empty without a buffer. Order follows the role
        /// table, not RoleIDs, and a duplicated ID still yields its role once because the filter
        /// walks the roles.
        /// </summary>
        public List<Role> SelectedUserGroups
        {
            get
            {
                var result = new List<Role>();
                if (ipressUser != null)
                {
                    result.AddRange(AvailableUserGroups.Where(x => ipressUser.RoleIDs.Contains(x.RoleID)));
                }
                return result;
            }
        }

        /// <summary>
        /// Starts with one empty group per role, so roles without users still appear. Users are
        /// added in name order to the group of each role they hold. For example, a user with roles
        /// Admin and Operator appears in both groups.
        /// </summary>
        public List<UserGroup> AvailableUsers
        {
            get
            {
                var result = new List<UserGroup>();
                try
                {
                    var rights = LicenceHelper.CheckLicence(false);
                    if (rights.SelectedUserLevel >= LicenceHelper.Level.LevelProductionAdvanced)
                    {
                        using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
                        {
                            var dataLoadOptions = new DataLoadOptions();
                            // Preloads each user's RoleUser rows with the user query. It has to be
                            // assigned before the first query on the context, since LINQ to SQL
                            // rejects LoadOptions changes after that.
                            dataLoadOptions.LoadWith<User>(u => u.RoleUser);
                            dbContext.LoadOptions = dataLoadOptions;

                            var users = dbContext.User.OrderBy(x => x.UserName).ToList();
                            var roles = dbContext.Role.ToList();

                            result.AddRange(roles.Select(r => new UserGroup() { UserName = r.RoleName, Users = new List<User>() }));
                            foreach (var user in users)
                            {
                                foreach (var r in user.RoleUser.Select(x => x.Role.RoleName).ToList())
                                {
                                    // Groups are matched by role name, so two roles sharing a name
                                    // merge into the first group. A role name not found gets a new
                                    // group appended.
                                    var ug = result.FirstOrDefault(x => x.UserName == r);
                                    if (ug == null)
                                    {
                                        ug = new UserGroup() { UserName = r, Users = new List<User>() };
                                        result.Add(ug);
                                    }
                                    ug.Users.Add(user);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure, whether in the licence check or in the database, yields an
                    // empty list instead of a partly built one.
                    result.Clear();
                }
                return result;
            }
        }

        public ICommand MoveUserRoleFromAvailableToSelected
        {
            get
            {
                // Moves the highlighted role from the remaining list into the buffer's
                // assignments.
                return _moveUserRoleToSelectedUserGroups ?? (_moveUserRoleToSelectedUserGroups = new RelayCommand(x => MoveUserRoleFromAvailableToSelectedAction(x), param => CanExecuteMoveUserRoleFromAvailableToSelected));
            }
        }

        private bool CanExecuteMoveUserRoleFromAvailableToSelected
        {
            get
            {
                return AvailableUserGroupToMove != null;
            }
        }

        /// <summary>
        /// No duplicate check here. The role comes from RemainingUserGroups, which already excludes
        /// assigned IDs.
        /// </summary>
        public void MoveUserRoleFromAvailableToSelectedAction(object obj)
        {
            ipressUser.RoleIDs.Add(AvailableUserGroupToMove.RoleID);
            ipressUser.IsModified = true;
            // Both lists are re-filtered from RoleIDs, so the moved role leaves one list and shows
            // in the other.
            OnPropertyChanged("RemainingUserGroups");
            OnPropertyChanged("SelectedUserGroups");
        }


        public ICommand MoveUserRoleFromSelectedToAvailable
        {
            get
            {
                return _moveUserRoleToAvailableUserGroups ?? (_moveUserRoleToAvailableUserGroups = new RelayCommand(x => MoveUserRoleFromSelectedToAvailableAction(x), param => CanExecuteMoveUserRoleFromSelectedToAvailable));
            }
        }

        private bool CanExecuteMoveUserRoleFromSelectedToAvailable
        {
            get
            {
                return SelectedUserGroupToMove != null;
            }
        }

        public void MoveUserRoleFromSelectedToAvailableAction(object obj)
        {
            // Builds a new list without every entry of that ID and assigns it. Assigning RoleIDs,
            // an auto-property, does not mark the buffer, hence the explicit IsModified.
            ipressUser.RoleIDs = ipressUser.RoleIDs.Where(x => x != SelectedUserGroupToMove.RoleID).ToList();

            ipressUser.IsModified = true;
            OnPropertyChanged("RemainingUserGroups");
            OnPropertyChanged("SelectedUserGroups");
        }

        #endregion UserGroup Handling

        #region Delete User

        public ICommand DeleteSelectedUserCommand
        {
            get
            {
                return _deleteSelectedUserCommand ?? (_deleteSelectedUserCommand = new RelayCommand(x => DeleteSelectedUserAction(x), param => CanExecuteDeleteSelectedUser));
            }
        }

        private bool CanExecuteDeleteSelectedUser
        {
            get
            {
                // Stops the logged-in user from deleting their own account by comparing the
                // selected user's ID, which the action deletes, with the licence ID.
                return (SelectedUser != null && SelectedUser.UserID != LicenceHelper.CheckLicence(false).ID);
            }
        }

        /// <summary>
        /// Asks for confirmation first; a Negative answer returns before any database work.
        /// </summary>
        public async void DeleteSelectedUserAction(object obj)
        {
            var window = Application.Current.MainWindow as MetroWindow;
            var settings = new MetroDialogSettings()
            {
                AffirmativeButtonText = (string)Application.Current.FindResource("Yes"),
                NegativeButtonText = (string)Application.Current.FindResource("No")
            };
            var result = await DialogManager.ShowMessageAsync(window, (string)Application.Current.FindResource("Attention"), "User " + SelectedUser.UserName + " will be deleted permanently! Continue?", MessageDialogStyle.AffirmativeAndNegative, settings);
            switch (result)
            {
                case MessageDialogResult.Affirmative:
                    break;

                case MessageDialogResult.Negative:
                    return;
            }
            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                var user2Delete = dbContext.User.FirstOrDefault(x => x.UserID == SelectedUser.UserID);
                if (user2Delete != null)
                {
                    // The user's RoleUser link rows are queued for deletion with the user, so both
                    // go in the same SubmitChanges.
                    dbContext.RoleUser.DeleteAllOnSubmit(user2Delete.RoleUser);
                    dbContext.User.DeleteOnSubmit(user2Delete);
                }
                try
                {
                    // If the user row was not found, nothing is queued and the submit has no
                    // changes; the screen still returns to selection.
                    dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                }
                catch (Exception ex)
                {
                    // The full exception text is shown, and the mode is reset afterwards whether
                    // or not the submit failed.
                    await DialogManager.ShowMessageAsync(window, (string)Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                }
                SetEditMode(EditMode.MakeSelection);
            }
        }

        #endregion Delete User

        #region Add User

        public ICommand AddNewUserCommand
        {
            get
            {
                return _addNewUserCommand ?? (_addNewUserCommand = new RelayCommand(x => AddNewUserAction(x), param => CanExecuteAddNewUserCommand));
            }
        }

        private bool CanExecuteAddNewUserCommand
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The buffer is replaced before switching mode. Its empty RoleIDs make RemainingUserGroups
        /// list every role when the create dialog opens.
        /// </summary>
        public void AddNewUserAction(object obj)
        {
            ipressUser = new iPressUser();
            SetEditMode(EditMode.CreateNew);
        }

        #endregion Add User

        #region Modify user

        public ICommand ModifyCurrentUserCommand
        {
            get
            {
                return _modifyCurrentUserCommand ?? (_modifyCurrentUserCommand = new RelayCommand(x => ModifyCurrentUserAction(x), param => CanExecuteModifyCurrentUserCommand));
            }
        }

        private bool CanExecuteModifyCurrentUserCommand
        {
            get
            {
                // Password fields are validated only if either one has text. Leaving both blank
                // keeps the stored password and checks just the user name.
                if (ipressUser != null && _currentMode == EditMode.Modify)
                {
                    var changePassword = ipressUser.Password != string.Empty || ipressUser.PasswordValidation != string.Empty;
                    if (!ValidateCredentials(ipressUser, changePassword))
                    {
                        return false;
                    }

                    // A user must keep at least one role. For example, a role-only change passes
                    // validation with blank passwords, has a role, and has IsModified set by the
                    // move, so it is enabled.
                    if (!ipressUser.RoleIDs.Any())
                    {
                        return false;
                    }
                    return ipressUser.IsModified;
                }
                return false;
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure sets its message and returns false, so
        /// the order decides which message the user sees. Success clears the message. Length and
        /// character rules come from PasswordHelper.
        /// </summary>
        private bool ValidateCredentials(iPressUser ipressUser2Validate, bool validatepassword = true)
        {
            if (string.IsNullOrEmpty(ipressUser2Validate.UserName))
            {
                ValidationMessage = (string)Application.Current.FindResource("Username-NoUsernameEntered");
                return false;
            }

            if (validatepassword)
            {
                if (string.IsNullOrEmpty(ipressUser2Validate.Password))
                {
                    ValidationMessage = (string)Application.Current.FindResource("Password-NoNewPasswordEntered");
                    return false;
                }

                if (string.IsNullOrEmpty(ipressUser2Validate.PasswordValidation))
                {
                    ValidationMessage = (string)Application.Current.FindResource("Password-NoNewConfirmPasswordEntered");
                    return false;
                }

                if (!PasswordHelper.CheckPasswordRule_Length(ipressUser2Validate.Password))
                {
                    ValidationMessage = (string)Application.Current.FindResource("Password-MinLengthError");
                    return false;
                }

                if (!PasswordHelper.CheckPasswordRule_Characters(ipressUser2Validate.Password))
                {
                    ValidationMessage = (string)Application.Current.FindResource("Password-IllegalCharacterError");
                    return false;
                }

                if (ipressUser2Validate.Password != ipressUser2Validate.PasswordValidation)
                {
                    ValidationMessage = (string)Application.Current.FindResource("Password-NotMatch");
                    return false;
                }
            }

            ValidationMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Reloads the user by SelectedUser.UserID in a fresh context. If that row is gone, nothing
        /// is changed and the dialog stays open.
        /// </summary>
        public async void ModifyCurrentUserAction(object obj)
        {
            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                var window = Application.Current.MainWindow as MetroWindow;
                var user2Modify = dbContext.User.FirstOrDefault(x => x.UserID == SelectedUser.UserID);
                if (user2Modify != null)
                {
                    // Other users with the trimmed name are counted, excluding this user, so
                    // keeping or re-spacing its own name passes. For example, renaming bob to "bob
                    // " trims to bob and matches only itself. A clash returns with the dialog
                    // still open.
                    if (dbContext.User.Where(x => x.UserName == ipressUser.UserName.Trim()).Count(x => x.UserID != SelectedUser.UserID) > 0)
                    {
                        // User with that name already exists
                        await DialogManager.ShowMessageAsync(window, (string)Application.Current.FindResource("Attention"),
                            "A user with name " + ipressUser.UserName.Trim() + " already exists! Please choose the modify option for " + ipressUser.UserName.Trim() + " or change name of this user.");
                        return;
                    }

                    // Save the modifications

                    // Modify changes in username first
                    user2Modify.UserName = ipressUser.UserName.Trim();

                    #region Roles

                    // Both lists are diffed and materialized before the loops change RoleUser. For
                    // example, existing links {1,2} with buffer {2,3} delete 1, add 3 and keep 2.
                    var rolesToDelete = user2Modify.RoleUser.Where(ru => !ipressUser.RoleIDs.Any(r => r == ru.RoleID)).ToList();
                    var rolesToAdd = ipressUser.RoleIDs.Where(r => !user2Modify.RoleUser.Any(ru => ru.RoleID == r)).ToList();

                    foreach (var ru in rolesToDelete)
                    {
                        // DeleteOnSubmit removes the link row, and the collection removal keeps
                        // the user's in-memory set in step with it.
                        user2Modify.RoleUser.Remove(ru);
                        dbContext.RoleUser.DeleteOnSubmit(ru);
                    }

                    #endregion Roles

                    foreach (var r in rolesToAdd)
                    {
                        // Adding the link to the tracked user's set makes LINQ to SQL insert it at
                        // SubmitChanges.
                        user2Modify.RoleUser.Add(new RoleUser() { User = user2Modify, RoleID = r });
                    }

                    // Change password if user really want that
                    if (ipressUser.Password != string.Empty)
                    {
                        // Hash password with salt and save password in database
                        int salt = PasswordHelper.CreateRandomSalt();
                        // A fresh salt is drawn on each password change and stored beside the hash
                        // computed from it.
                        var passwordHelper = new PasswordHelper(ipressUser.Password, salt);
                        user2Modify.Salt = salt;
                        user2Modify.Password = passwordHelper.ComputeSaltedHash();
                    }

                    try
                    {
                        // One SubmitChanges carries the rename, role changes and password
                        // together, and FailOnFirstConflict stops at the first conflict. The mode
                        // is reset even after an error.
                        dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                    }
                    catch (Exception ex)
                    {
                        await DialogManager.ShowMessageAsync(window, (string)Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                    }
                    SetEditMode(EditMode.MakeSelection);
                }
            }
        }

        #endregion Modify user

        #region Modify selected user

        public ICommand ModifySelectedUserCommand
        {
            get
            {
                return _modifySelectedUserCommand ?? (_modifySelectedUserCommand = new RelayCommand(x => ModifySelectedUserAction(x), param => CanExecuteModifySelectedUserCommand));
            }
        }

        private bool CanExecuteModifySelectedUserCommand
        {
            get
            {
                return SelectedUser != null;
            }
        }

        /// <summary>
        /// Passwords stay empty from the constructor, so blank password fields mean the stored
        /// password is kept.
        /// </summary>
        private void ModifySelectedUserAction(object obj)
        {
            ipressUser = new iPressUser()
            {
                OriginaluserName = SelectedUser.UserName,
                RoleIDs = SelectedUser.RoleUser.Select(x => x.RoleID).ToList(),
                Id = SelectedUser.UserID,
                UserName = SelectedUser.UserName,
                IsModified = false
            };

            SetEditMode(EditMode.Modify);
        }

        public ICommand NewUserCommand
        {
            get
            {
                return _newUserCommand ?? (_newUserCommand = new RelayCommand(x => AddUserAction(x), param => CanExecuteAddUser));
            }
        }

        private bool CanExecuteAddUser
        {
            get
            {
                // Creating needs the create dialog, a buffer, full validation including password
                // (validatepassword defaults to true) and at least one role.
                if (_currentMode != EditMode.CreateNew)
                {
                    return false;
                }

                if (ipressUser == null)
                {
                    return false;
                }

                if (!ValidateCredentials(ipressUser))
                {
                    return false;
                }

                if (!ipressUser.RoleIDs.Any())
                {
                    return false;
                }

                return true;
            }
        }

        public async void AddUserAction(object obj)
        {
            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                var window = Application.Current.MainWindow as MetroWindow;
                var settings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = "OK"
                };
                // A duplicate trimmed name shows a notice and returns without changing mode, so
                // the dialog stays open for another name.
                if (dbContext.User.Count(x => x.UserName == ipressUser.UserName.Trim()) > 0)
                {
                    await DialogManager.ShowMessageAsync(window, (string)Application.Current.FindResource("Attention"),
                        "A user with name " + ipressUser.UserName.Trim() + " already exists! Please choose the modify option for " + ipressUser.UserName.Trim() + " or change name of this user.", MessageDialogStyle.Affirmative, settings);
                    return;
                }

                // Hash password with salt and save password in database
                int salt = PasswordHelper.CreateRandomSalt();
                // The hash uses a freshly drawn salt, and both are stored on the new row so the
                // password can be checked later.
                var passwordHelper = new PasswordHelper(ipressUser.Password, salt);

                // Insert User
                var newUSer = new User()
                {
                    CustomerID = 1,
                    DisplayName = string.Empty,
                    IsActive = true,
                    Password = passwordHelper.ComputeSaltedHash(),
                    Salt = salt,
                    UserName = ipressUser.UserName.Trim(),
                    UserGuid = Guid.NewGuid(),
                    CreateDate = DateTime.UtcNow
                };

                // Link rows are attached to the new user through its own set, so InsertOnSubmit on
                // the user inserts them in the same submit.
                var roleUsers = new EntitySet<RoleUser>();
                foreach (var r in ipressUser.RoleIDs)
                {
                    roleUsers.Add(new RoleUser() { User = newUSer, RoleID = r });
                }
                newUSer.RoleUser = roleUsers;
                dbContext.User.InsertOnSubmit(newUSer);
                try
                {
                    dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                }
                catch (Exception ex)
                {
                    await DialogManager.ShowMessageAsync(window, (string)Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                }
                // Runs after a failed submit too, closing the dialog; the error dialog has already
                // shown the exception.
                SetEditMode(EditMode.MakeSelection);
            }
        }

        #endregion Modify selected user

        #region Cancel Modify user

        public ICommand CancelModifySelectedUserCommand
        {
            get
            {
                return _cancelModifyUserCommand ?? (_cancelModifyUserCommand = new RelayCommand(x => CancelModifyAction(x), param => CanExecuteCancelModifySelectedUserCommand));
            }
        }

        private bool CanExecuteCancelModifySelectedUserCommand
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Edits are discarded simply by leaving the dialog. The buffer object remains, but the
        /// next add or modify replaces it.
        /// </summary>
        public void CancelModifyAction(object obj)
        {
            SetEditMode(EditMode.MakeSelection);
        }

        #endregion Cancel Modify user

        #endregion User Handling
    }
}
