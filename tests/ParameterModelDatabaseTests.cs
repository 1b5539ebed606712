// LicenceHelper keeps the signed-in user in static state, which the sign-in tests change; the
// test classes therefore run one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq;
    using System.Reflection;
    using System.Security;
    using System.Xml.Linq;
    using ExtensionMethods;
    using iPressNG16.core;
    using iPressNG16.core.Communication;
    using iPressNG16.core.DeviceModel;
    using iPressNG2016.Desktop.Com;
    using iPressNG2016.Desktop.Database.Models;
    using iPressNG2016.Desktop.ViewModel;
    using Stubs.Tool;
    using Xunit;

    public class ParameterModelDatabaseTests
    {
        /// <summary>
        /// Entity types the Values walk descends into; navigations to other types, such as the
        /// parameter, logo or battery type, are not followed, so the comparison stays within one
        /// revision.
        /// </summary>
        private static readonly Type[] RevisionParts =
        {
            typeof(GeneralParameterization), typeof(AccessCode), typeof(BatteryData), typeof(DeviceConfiguration), typeof(RealTimeClock),
            typeof(PressDataGeneral), typeof(PressureGeneral), typeof(CurrentGeneral), typeof(TimeoutSetGeneral), typeof(ToolProfile),
            typeof(ProfileParameterization), typeof(CurrentProfile), typeof(PressureProfile), typeof(PressDataProfile), typeof(TimeoutSetProfile),
            typeof(Timeout), typeof(TimeoutPosition), typeof(TimeoutType), typeof(StateTable), typeof(Phase)
        };

        [Fact]
        public void A_new_revision_stored_loaded_into_the_masks_and_stored_back_keeps_its_values_and_programs_its_default_profile()
        {
            // The logo and battery type are submitted in their own context first, so they have
            // keys the revision can refer to before the masks are filled.
            var logo = new DisplayLogo { DisplayLogoName = "Logo", DisplayLogoBinary = new Binary(new byte[] { 1 }) };
            var batteryType = new BatteryType { BatteryTypeName = "V3", BatteryTypeNumber = 1 };
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                db.DisplayLogo.InsertOnSubmit(logo);
                db.BatteryType.InsertOnSubmit(batteryType);
                db.SubmitChanges();
            }
            // A fresh user with the production role is signed in before any mask or database model
            // is created.
            SignInAsProduction();
            ZenmebexDBModel.RefreshStateTableList(true, true);

            // A new revision as a user fills the masks and MainWindow's Database_StoreParameter stores it.
            var masks = new ZenmebexDBModel();
            // Every section of the general parameterization gets a distinct non-default value, so
            // a field that is lost or mixed up on the way to the database changes the line
            // comparison below.
            var general = masks.ParameterRevision.GeneralParameterization;
            general.RealTimeClock.Name.Value = "Clock";
            general.RealTimeClock.Note.Value = "UTC";
            general.RealTimeClock.DaysMax.Value = 365;
            general.AccessCode.APNName.Value = "internet";
            // The battery level is entered in volts and stored in thousandths: 17.0 is saved as
            // 17000.
            general.BatteryData.BatteryLevel1.Value = 17.0;
            general.BatteryData.BatteryLevelSampleStop.Value = 16.8;
            general.BatteryData.SleepReserves.Value = 5;
            general.BatteryData.TotalBatteryCapacity.Value = 2.1f;
            general.DeviceConfiguration.BatteryType = ZenmebexDBModel.BatteryTypeList.Single(t => t.BatteryTypeID == batteryType.BatteryTypeID);
            general.DeviceConfiguration.DisplayLogoID.Value = logo.DisplayLogoID;
            general.DeviceConfiguration.PressureEffectiveArea.Value = 2.5f;
            general.UpdateRemainingIntervals();
            general.CurrentGeneral.CurrentFuseMax.Value = 30;
            general.PressureGeneral.MinPressureMax.Value = 700.5;
            general.TimeoutSetGeneral.TimeoutValueMax.Value = 60000;
            general.TimeoutSetGeneral.Name.Value = "Timeouts";
            // All five profile positions are filled alike; each timeout gets 1000 plus its
            // position, so position 3 holds 1003 and no two timeouts share a value.
            for (byte i = 0; i < 5; i++)
            {
                var profile = masks.ParameterRevision.ToolProfiles[i];
                profile.RemoteControl.Value = 1;
                profile.ProfileParameterization.CurrentProfile.CurrentBorderLower.Value = 1.234f;
                profile.ProfileParameterization.PressureProfile.MinPressure.Value = 350.25;
                profile.ProfileParameterization.PressDataProfile.SleepTime.Value = 30000;
                profile.ProfileParameterization.PressDataProfile.Valid.Value = true;
                foreach (var timeout in profile.ProfileParameterization.TimeoutSetProfile.Timeout)
                    timeout.TimeoutValue.Value = 1000u + timeout.Position.Value;
                // Each profile gets its own state table name, from "Table0" to "Table4", and one
                // Start phase.
                profile.OriginalStateTable.Name.Value = "Table" + i;
                profile.OriginalStateTable.Phases.Add(new ZenmebexDBModel.ZenmebexDBPhase { PhaseName = { Value = "Crimp" }, PhaseType = { Value = "Start" }, Definition = { Value = new XElement("Phase") } });
            }
            var databaseModel = new ZenmebexDatabaseViewModel();
            // A random SAP number keeps the parameter unique on each run against the same
            // database.
            var template = new Parameter { ParameterSAPID = "R" + Guid.NewGuid().ToString("N") };
            // The masks are turned into a revision numbered 1, and a clone of that entity is what
            // gets stored.
            template.ParameterRevision.Add((ParameterRevision)masks.SetDB_ParameterRevision(1).Clone());
            Assert.Equal(ZenmebexDatabaseViewModel.DatabaseMessages.NoError, databaseModel.AddParameter(template));

            // The masks bind to the revision as it is published.
            var loaded = new ZenmebexDBModel();
            int publishedProfiles = 0;
            // The count is taken at each change notification, so 5 shows that the revision is
            // complete once it is published and never appears with only part of its profiles.
            loaded.PropertyChanged += (s, e) => publishedProfiles = loaded.ParameterRevision.ToolProfiles.Count;
            Assert.True(loaded.LoadDatabaseEntity(template.ParameterRevision.Single().ParameterRevisionID));
            Assert.Equal(5, publishedProfiles);
            // The masks loaded from the stored revision are saved again as revision 2 of the same
            // parameter.
            var revision = loaded.SetDB_ParameterRevision(2);
            revision.Parameter = template;
            Assert.Equal(ZenmebexDatabaseViewModel.DatabaseMessages.NoError, databaseModel.AddParameterRevision((ParameterRevision)revision.Clone(), template));

            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // Ordered by revision number, index 0 is revision 1 and index 1 is revision 2.
                var revisions = db.ParameterRevision.Where(r => r.Parameter.ParameterSAPID == template.ParameterSAPID).OrderBy(r => r.ParameterRevision1).ToList();
                // The root is marked as seen, so the walk never comes back into the revision
                // through a child's back-reference.
                var first = Values(revisions[0], "", new HashSet<object> { revisions[0] }).ToList();
                // The stored revision 1 matches, line by line, a revision built from the masks
                // again, so storing dropped or changed nothing.
                Assert.Equal(Values(masks.SetDB_ParameterRevision(1), "", new HashSet<object>()), first);
                Assert.Contains(".GeneralParameterization.RealTimeClock.RealTimeClockName=Clock", first);
                Assert.Contains(".GeneralParameterization.BatteryData.BatteryLevel1=17000", first);
                // Revision 2 must equal revision 1 apart from the number Values leaves out, so
                // loading into the masks and storing back keeps every value.
                Assert.Equal(first, Values(revisions[1], "", new HashSet<object> { revisions[1] }).ToList());
            }

            // "Program tool" writes the default profile into the tool's default block.
            var (near, far) = CommunicationTests.Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                var profileDefault = loaded.ParameterRevision.ToolProfiles.Single(p => p.ToolProfileDefault.Value);
                // The struct is filled from the default profile, and the name is fitted to the
                // fixed length of its Name array before it is serialised into the default block.
                var userProfile = new UserProfile_Struct { Parameter = loaded.DbMap_GetUserProfileParameter(profileDefault.ToolProfilePosition.Value) };
                userProfile.Information.Name = profileDefault.Name.Value.StringToCharArray(userProfile.Information.Name.Length);
                new Communication(near, "Tool", 1000).WriteBuffer(NG2016DataBlock.UserProfileDefault, DeviceModelNG2016.NG2016Struct2ByteArray(userProfile));

                // The block is read back from the simulated tool, and trailing NUL padding is
                // trimmed from the name.
                var written = DeviceModelNG2016.ByteArray2NG2016Struct<UserProfile_Struct>(tool.GetBlock(NG2016DataBlock.UserProfileDefault));
                Assert.Equal("Default", new string(written.Information.Name).TrimEnd('\0'));
                // "Default" is the default profile's name in the masks, not a value set here, and
                // 350.25 is the minimum pressure entered for every profile.
                Assert.Equal(350.25f, written.Parameter.MinPressure);
            }
        }

        [Fact]
        public void A_tool_loaded_into_the_masks_is_published_whole_and_can_be_stored_as_a_set()
        {
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                db.DisplayLogo.InsertOnSubmit(new DisplayLogo { DisplayLogoName = "Logo", DisplayLogoBinary = new Binary(new byte[] { 1 }) });
                db.BatteryType.InsertOnSubmit(new BatteryType { BatteryTypeName = "V7", BatteryTypeNumber = 7 });
                db.SubmitChanges();
            }
            SignInAsProduction();
            ZenmebexDBModel.RefreshStateTableList(true, true);
            // The tool's data is read, changed and assigned back as a whole.
            var tool = new DeviceModelNG2016();
            var iPressData = tool.iPressData;
            // Battery type 7 matches the BatteryTypeNumber of the row inserted above.
            iPressData.DeviceConfiguration.BatteryType = 7;
            tool.iPressData = iPressData;
            "Crimp 2".ToCharArray().CopyTo(tool.UserProfileData[2].Information.Name, 0);

            // "Load from tool"; then a logo is chosen in the masks and the set stored as Database_StoreParameter does.
            var masks = new ZenmebexDBModel();
            int publishedProfiles = 0;
            masks.PropertyChanged += (s, e) => publishedProfiles = masks.ParameterRevision.ToolProfiles.Count;
            // Loading the tool must publish the revision with all five profiles at once, just as
            // loading from the database does.
            Assert.True(masks.LoadDeviceData(tool));
            Assert.Equal(5, publishedProfiles);
            Assert.Equal("Crimp 2", masks.ParameterRevision.ToolProfiles[2].Name.Value);
            // A logo is picked from the list, as a user does in the masks, before the set is
            // stored.
            masks.ParameterRevision.GeneralParameterization.DeviceConfiguration.DisplayLogo = ZenmebexDBModel.DisplayLogoList.Last();
            var template = new Parameter { ParameterSAPID = "T" + Guid.NewGuid().ToString("N") };
            template.ParameterRevision.Add((ParameterRevision)masks.SetDB_ParameterRevision(1).Clone());
            Assert.Equal(ZenmebexDatabaseViewModel.DatabaseMessages.NoError, new ZenmebexDatabaseViewModel().AddParameter(template));
        }

        /// <summary>
        /// The stored columns of a revision's parts, without their own keys and the revision
        /// number, as "path=value".
        /// </summary>
        private static IEnumerable<string> Values(object entity, string path, HashSet<object> seen)
        {
            foreach (PropertyInfo property in entity.GetType().GetProperties())
            {
                object value = property.GetValue(entity);
                // Column properties become lines, and every other property is only a candidate for
                // descent.
                if (property.GetCustomAttribute<ColumnAttribute>() != null)
                {
                    // Keys ending in "ID" are skipped because they differ between copies, but the
                    // logo and battery type IDs point at shared rows and must match; the revision
                    // number is skipped because the compared revisions differ in it.
                    if ((!property.Name.EndsWith("ID") || property.Name == "DisplayLogoID" || property.Name == "BatteryTypeID") && property.Name != "ParameterRevision1")
                    {
                        // A decimal prints its scale, so 17000.000m and 17000m would differ as
                        // text; converting to double makes equal amounts print alike.
                        yield return path + "." + property.Name + "=" + (value is decimal number ? (double)number : value);
                    }
                }
                else if (value is IEnumerable children && RevisionParts.Contains(property.PropertyType.GetGenericArguments().FirstOrDefault()))
                {
                    // The index moves only for children walked for the first time, so a child
                    // already seen neither adds lines nor leaves a gap in the numbering.
                    int index = 0;
                    foreach (object child in children)
                    {
                        foreach (string line in seen.Add(child) ? Values(child, path + "." + property.Name + "[" + index++ + "]", seen) : Enumerable.Empty<string>())
                        {
                            yield return line;
                        }
                    }
                }
                else if (value != null && RevisionParts.Contains(property.PropertyType) && seen.Add(value))
                {
                    // A single reference to a revision part is followed only the first time it is
                    // met.
                    foreach (string line in Values(value, path + "." + property.Name, seen))
                    {
                        yield return line;
                    }
                }
            }
        }

        private static void SignInAsProduction()
        {
            // A unique user name lets repeated calls and runs each create a new user.
            string name = "production" + Guid.NewGuid().ToString("N");
            int salt = PasswordHelper.CreateRandomSalt();
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // The password is stored as a salted hash under a random salt, the same way the
                // sign-in checks it.
                var user = new User { UserName = name, Salt = salt, Password = new PasswordHelper("Secret#123", salt).ComputeSaltedHash(), CustomerID = 1, UserGuid = Guid.NewGuid(), CreateDate = DateTime.UtcNow, IsActive = true };
                user.RoleUser.Add(new RoleUser { Role = new Role { RoleName = "ZenmebexProduction" } });
                db.User.InsertOnSubmit(user);
                db.SubmitChanges();
            }
            LicenceHelper.UserName = name;
            LicenceHelper.UserPassword = new SecureString();
            foreach (char c in "Secret#123")
            {
                LicenceHelper.UserPassword.AppendChar(c);
            }
            // The new user holds exactly one role, so Single picks it, and that role becomes the
            // active one.
            LicenceHelper.SelectRole(LicenceHelper.CheckLicence(true).UserRoles.Single());
        }
    }
}
