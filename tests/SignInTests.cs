/*
 * Tests sign-in and role selection through the static state of LicenceHelper. The first test
 * writes a user with a salted password hash and two roles into the database. It then signs in with
 * the right password, a wrong password and an unknown name. The second test maps role names to
 * levels. Both tests need a reachable database for the first part.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Linq;
    using System.Security;
    using iPressNG16.core;
    using iPressNG2016.Desktop.Database.Models;
    using iPressNG2016.Desktop.ViewModel;
    using Xunit;

    public class SignInTests
    {
        [Fact]
        public void CheckLicence_signs_in_a_stored_user_with_the_right_password_only()
        {
            // A fresh name on every run keeps this row from colliding with users left by earlier
            // runs.
            string name = "user" + Guid.NewGuid().ToString("N");
            int salt = PasswordHelper.CreateRandomSalt();
            int id;
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // The stored hash comes from the same password and salt, so CheckLicence can
                // recompute and compare it.
                var user = new User { UserName = name, Salt = salt, Password = new PasswordHelper("Secret#123", salt).ComputeSaltedHash(), CustomerID = 1, UserGuid = Guid.NewGuid(), CreateDate = DateTime.UtcNow, IsActive = true };
                user.RoleUser.Add(new RoleUser { Role = new Role { RoleName = "ZenmebexService" } });
                user.RoleUser.Add(new RoleUser { Role = new Role { RoleName = "ZenmebexAdmin" } });
                db.User.InsertOnSubmit(user);
                db.SubmitChanges();
                // UserID is read after SubmitChanges, once the database has assigned it.
                id = user.UserID;
            }

            var info = SignIn(name, "Secret#123");
            Assert.Equal(id, info.ID);
            Assert.Equal(name, info.Username);
            // Roles come back in the order they were added: Service, then Admin.
            Assert.Equal(new[] { "ZenmebexService", "ZenmebexAdmin" }, info.UserRoles.Select(r => r.RoleName).ToArray());

            // A wrong password and an unknown name both give ID -1 and no roles.
            foreach (var wrong in new[] { SignIn(name, "Secret#124"), SignIn(name + "x", "Secret#123") })
            {
                Assert.Equal(-1, wrong.ID);
                Assert.Empty(wrong.UserRoles);
            }
        }

        [Fact]
        public void SelectRole_gives_each_role_its_level_and_any_other_Customer()
        {
            var levels = new[]
            {
                ("ZenmebexAdmin", LicenceHelper.Level.LevelAdmin),
                ("ZenmebexService", LicenceHelper.Level.LevelService),
                ("ZenmebexProduction", LicenceHelper.Level.LevelProduction),
                ("ZenmebexProductionAdvanced", LicenceHelper.Level.LevelProductionAdvanced),
                ("Operator", LicenceHelper.Level.LevelCustomer)
            };
            foreach (var (role, level) in levels)
            {
                // SelectRole overwrites the shared GetUserInfo, so each check reads it right after
                // its own call.
                LicenceHelper.SelectRole(new LicenceHelper.RoleInfo { RoleName = role });
                Assert.Equal(level, LicenceHelper.GetUserInfo.SelectedUserLevel);
                Assert.Equal(role, LicenceHelper.GetUserInfo.Rolename);
            }
        }

        /// <summary>
        /// Fills the static UserName and UserPassword, copying the password character by character
        /// into a SecureString, then runs CheckLicence(true) on them.
        /// </summary>
        private static LicenceHelper.Userinfo SignIn(string name, string password)
        {
            LicenceHelper.UserName = name;
            LicenceHelper.UserPassword = new SecureString();
            foreach (char c in password)
            {
                LicenceHelper.UserPassword.AppendChar(c);
            }
            return LicenceHelper.CheckLicence(true);
        }
    }
}
