/*
 * Authenticates the current user against the database and caches the result in static fields, so
 * the whole program sees one user at a time. Callers set UserName and UserPassword, then call
 * CheckLicence. It looks up the user's salt, compares the salted password hash with the stored one
 * and copies the user's roles into the cached Userinfo. SelectRole then maps one chosen role name
 * to an access Level, and GetUserInfo returns the cached state.
 */
namespace iPressNG2016.Desktop
{
    using Database.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using iPressNG16.core;
    using System.Security;
    using ViewModel;

    public class LicenceHelper
    {
        public enum Level
        {
            LevelIvalid = 0,
            LevelUnknown,
            LevelCustomer,
            LevelProduction,
            LevelProductionAdvanced,
            LevelService,
            LevelAdmin
        }

        public struct Userinfo
        {
            public int ID;
            public Level SelectedUserLevel;
            public List<RoleInfo> UserRoles;
            public string Rolename;
            public string Username;
        }

        public struct RoleInfo
        {
            public string RoleName { get; set; }
            public int RoleID { get; set; }
        }

        public static SecureString UserPassword;
        /// <summary>
        /// Stays LevelIvalid until the first CheckLicence call, and every path through that method
        /// sets it to LevelCustomer, so later calls without refresh skip the database and return
        /// the cached _userinfo.
        /// </summary>
        static Level _licenceLevel = Level.LevelIvalid;
        public static string UserName { get; set; }
        private static Userinfo _userinfo;

        /// <summary>
        /// Returns a copy of the struct, but the UserRoles list in that copy is the same list
        /// object the cache holds.
        /// </summary>
        public static Userinfo GetUserInfo
        {
            get
            {
                return _userinfo;
            }
        }

        /// <summary>
        /// Call this after CheckLicence, which leaves SelectedUserLevel at LevelIvalid; any role
        /// name not listed in the switch, including null, gets LevelCustomer.
        /// </summary>
        public static void SelectRole(RoleInfo roleInfo)
        {
            switch (roleInfo.RoleName)
            {
                case "ZenmebexAdmin":
                    _userinfo.SelectedUserLevel = Level.LevelAdmin;
                    break;
                case "ZenmebexService":
                    _userinfo.SelectedUserLevel = Level.LevelService;
                    break;
                case "ZenmebexProduction":
                    _userinfo.SelectedUserLevel = Level.LevelProduction;
                    break;
                case "ZenmebexProductionAdvanced":
                    _userinfo.SelectedUserLevel = Level.LevelProductionAdvanced;
                    break;
                default:
                    _userinfo.SelectedUserLevel = Level.LevelCustomer;
                    break;
            }

            _userinfo.Rolename = roleInfo.RoleName;
        }

        public static Userinfo CheckLicence(bool refresh = false)
        {
            if (_licenceLevel == Level.LevelIvalid || refresh) // no valid licence found -> read users from db
            {
                // Reset before the query so that a rejected or failed login returns ID -1, empty
                // names and no roles rather than the previous user's data.
                _userinfo = new Userinfo()
                {
                    ID = -1,
                    Rolename = string.Empty,
                    SelectedUserLevel = Level.LevelIvalid,
                    Username = string.Empty,
                    UserRoles = new List<RoleInfo>()
                };
                try
                {
                    using (ZenmebexDatabaseDataContext dtx = ZenmebexDatabaseViewModel.DatabaseContext())
                    {
                        dtx.LoadOptions = ZenmebexDatabaseViewModel.UserDataOptions();
    
                        var test = dtx.User
                                       .Where(u => u.UserName == UserName)
                                       .Select(u => new { u.Salt })
                                       .FirstOrDefault();

                        // If there is no such user, or the user has no salt, the lookup ends with
                        // the reset, empty Userinfo.
                        if (test == null || !test.Salt.HasValue)
                        {
                            _licenceLevel = Level.LevelCustomer;
                        }
                        else
                        {
                            string salted = Crypto.ToInsecureString(UserPassword);

                            // The entered password and the stored salt go to PasswordHelper, and
                            // the user is accepted only if the computed salted hash equals the
                            // stored Password value.
                            var pwh = new PasswordHelper(salted, test.Salt.Value);

                            User user = dtx.User.Where(x => x.UserName == UserName).FirstOrDefault(x => x.Password == pwh.ComputeSaltedHash());

                            if (user != null)
                            {
                                _userinfo.Username = user.UserName.ToLower();
                                // The first linked role becomes the default role name. For a user
                                // with no roles, First throws and the catch below runs, so the
                                // username is already set while ID stays -1 and UserRoles stays
                                // empty.
                                _userinfo.Rolename = user.RoleUser.First().Role.RoleName;
                                _userinfo.ID = user.UserID;

                                _licenceLevel = Level.LevelCustomer;

                                foreach (RoleUser role in user.RoleUser.ToList())
                                {
                                    _userinfo.UserRoles.Add(new RoleInfo()
                                    {
                                        RoleID = role.RoleID,
                                        RoleName = role.Role.RoleName
                                    });
                                }

                            }
                            else
                            {
                                _licenceLevel = Level.LevelCustomer;
                            }
                        }
                    } // Database 
                }
                catch
                {
                    // Any exception from the database or the hashing is swallowed here, and the
                    // Userinfo fields set before the failure are kept.
                    _licenceLevel = Level.LevelCustomer;
                }
            }

            return _userinfo;
        }
    }
}
