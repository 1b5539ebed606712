/*
 * Integration tests that store a parameter set and its revisions, record a tool with a copied
 * revision, and read a tool's self-test record through the desktop's database view models. Masks
 * inserts a display logo and a battery type and builds a filled mask model that points at them.
 * Store saves revision 1 of that model as a new set under a fresh SAP ID. Each test then opens a
 * new context from DatabaseContext, sets the revision load options where nested rows are read, and
 * checks the stored rows field by field.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Data.Linq;
    using System.Linq;
    using System.Xml.Linq;
    using iPressNG2016.Desktop.Database.Models;
    using iPressNG2016.Desktop.ViewModel;
    using Xunit;
    using Messages = iPressNG2016.Desktop.ViewModel.ZenmebexDatabaseViewModel.DatabaseMessages;

    /// <summary>
    /// The database jobs on the MariaDB that .ci/run sets up; each test stores rows under names of
    /// its own, so runs do not meet.
    /// </summary>
    public class DatabaseTests
    {
        [Fact]
        public void A_parameter_set_and_a_new_revision_of_it_are_stored_whole()
        {
            var model = new ZenmebexDatabaseViewModel();
            ZenmebexDBModel masks = Masks();
            string sapId = Store(model, masks);

            // A second revision as MainWindow's Database_StoreParameter makes it.
            model.RefreshDatabase();
            // RefreshDatabase runs first so that ParameterTemplateList holds the set that Store
            // has just saved; Single fails if the SAP ID is missing or appears twice.
            Parameter template = model.ParameterTemplateList.Single(p => p.ParameterSAPID == sapId);
            template.Note = "second note";
            ParameterRevision rev = masks.SetDB_ParameterRevision(2);
            rev.Parameter = template;
            // The clone is what gets stored; the mask model's own revision object is not handed to
            // the database.
            rev = (ParameterRevision)rev.Clone();
            Assert.Equal(Messages.NoError, model.AddParameterRevision(rev, template));

            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // LINQ to SQL needs the load options before the context runs its first query; they
                // let the nested profile, state table and timeout rows be read after a single
                // revision query.
                db.LoadOptions = ZenmebexDatabaseViewModel.ParameterRevisonDataOptions();
                // ParameterRevision1 holds the revision number, so the list is in the order 1, 2,
                // as asserted on the next line.
                var revisions = db.ParameterRevision.Where(r => r.Parameter.ParameterSAPID == sapId).OrderBy(r => r.ParameterRevision1).ToList();
                Assert.Equal(new[] { 1, 2 }, revisions.Select(r => r.ParameterRevision1));
                Assert.Equal("second note", revisions[0].Parameter.Note);
                foreach (ParameterRevision revision in revisions)
                {
                    // Each assertion below runs on both revisions, because both were built from
                    // the same masks.
                    Assert.Equal(12.5m, revision.AdjustmentPressure);
                    GeneralParameterization general = revision.GeneralParameterization;
                    // Every general part must have been written as its own row, and none of them
                    // may come back null.
                    Assert.All(new object[] { general.AccessCode, general.DeviceConfiguration, general.RealTimeClock, general.PressDataGeneral, general.PressureGeneral, general.CurrentGeneral, general.TimeoutSetGeneral }, Assert.NotNull);
                    // The mask holds 3.6 for this level, so the test expects the database to store
                    // it scaled by a thousand: 3.6 becomes 3600.
                    Assert.Equal(3600, general.BatteryData.BatteryLevel1);
                    // Masks fills profiles 0 to 4, so exactly these five positions are expected.
                    Assert.Equal(new byte[] { 0, 1, 2, 3, 4 }, revision.ToolProfile.Select(p => p.ToolProfilePosition).OrderBy(p => p));
                    ToolProfile profile = revision.ToolProfile.Single(p => p.ToolProfilePosition == 4);
                    Assert.Equal(new[] { "Start", "Crimp" }, profile.StateTable.Phase.Select(p => p.PhaseName));
                    // The phase order is the order of the Phases list in Masks, so index 1 is the
                    // Crimp phase with its name attribute.
                    Assert.Equal("Crimp", profile.StateTable.Phase[1].Definition.Attribute("name").Value);
                    ProfileParameterization parts = profile.ProfileParameterization;
                    Assert.Equal(350.25m, parts.PressureProfile.MinPressure);
                    // The mask current of 1.2 is expected to be stored as 1200, the same
                    // thousandfold scaling as the battery level.
                    Assert.Equal(1200, parts.CurrentProfile.CurrentBorderLower);
                    Assert.NotNull(parts.PressDataProfile);
                    // Each timeout becomes a "position:type:value" string; Masks sets the type to
                    // Motor and the value to 40 plus the position, so position 3 gives
                    // "3:Motor:43". The positions are single digits, so sorting the strings
                    // matches numeric order.
                    Assert.Equal(Enumerable.Range(0, 10).Select(i => i + ":Motor:" + (40 + i)), parts.TimeoutSetProfile.Timeout.Select(t => t.TimeoutPosition.Position + ":" + t.TimeoutType.Type + ":" + t.TimeoutValue).OrderBy(t => t));
                }
            }

            // The database refuses a set without its SAP ID and a revision of an unknown set.
            Assert.Equal(Messages.UnknownError, model.AddParameter(new Parameter()));
            // ParameterID -1 names no stored set, so the revision has nothing to attach to and the
            // call must report an error.
            Assert.Equal(Messages.UnknownError, model.AddParameterRevision(masks.SetDB_ParameterRevision(1), new Parameter { ParameterID = -1 }));
        }

        [Fact]
        public void AddTool_records_the_tool_with_its_own_copy_of_the_revision()
        {
            var model = new ZenmebexDatabaseViewModel();
            string sapId = Store(model, Masks());
            ParameterRevision stored;
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                db.LoadOptions = ZenmebexDatabaseViewModel.ParameterRevisonDataOptions();
                // Only revision 1 exists for this new SAP ID, so Single returns it; it is read
                // inside the using block while the context is still open.
                stored = db.ParameterRevision.Single(r => r.Parameter.ParameterSAPID == sapId);
            }

            // As MainWindow's CreateNewToolEntity builds it, with a new category and article.
            var copy = (ParameterRevision)stored.Clone();
            copy.IsDefault = false;
            var tool = new Tool { ManufacturingDate = DateTime.UtcNow, ToolSerialNumber = sapId, TptToolName = string.Empty, TptToolNumber = string.Empty };
            tool.ParameterRevision.Add(copy);
            // The category and article are new objects, so AddTool must insert them along with the
            // tool; the category points at the set of the stored revision.
            tool.ToolCategory = new ToolCategory { ParameterID = stored.ParameterID, ToolArticle = new ToolArticle { SapMaterialNumberName = sapId } };
            Assert.Equal(Messages.NoError, model.AddTool(tool, true));

            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                Tool found = db.Tool.Single(t => t.ToolSerialNumber == sapId);
                ParameterRevision revision = found.ParameterRevision.Single();
                // The tool's revision is a new row with its own ID, yet it belongs to the same
                // set, as the next line checks.
                Assert.NotEqual(stored.ParameterRevisionID, revision.ParameterRevisionID);
                Assert.Equal(stored.ParameterID, revision.ParameterID);
                Assert.False(revision.IsDefault);
                Assert.Equal(5, revision.ToolProfile.Count);
                Assert.Equal(sapId, found.ToolCategory.ToolArticle.SapMaterialNumberName);
                // The test adds no service row itself, so AddTool is expected to create exactly
                // one, with its total counter at zero.
                Assert.Equal(0, found.Service.Single().ServiceToolTotalCounter);
            }
        }

        [Fact]
        public void GetSelftestData_shows_the_record_of_the_tool_with_the_IMSI()
        {
            // Fifteen hex characters from a new GUID give an IMSI that no other run has used.
            string imsi = Guid.NewGuid().ToString("N").Substring(0, 15);
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                var tool = new Tool { IMSI = imsi, Manufacturer = new Manufacturer { ManufacturerName = "Erika Musterfrau", Customer = new Customer() } };
                tool.ProductionMode.Add(new ProductionMode { SelftestTimestamp = new DateTime(2024, 3, 5), ManufacturingLocation = "Hall 2", MeanPressure = 612.5m });
                db.Tool.InsertOnSubmit(tool);
                db.SubmitChanges();
            }

            var selftest = new SelftestViewModel();
            selftest.GetSelftestData(imsi);

            // 5 March 2024 is shown in day.month.year form with zero-padded day and month.
            Assert.Equal("05.03.2024", selftest.SelftestData.ExecutionDate);
            Assert.Equal("Hall 2", selftest.SelftestData.ManufuringLocation);
            // 612.5 is shown with two decimals and the unit bar.
            Assert.Equal("612.50 bar", selftest.SelftestData.MeanPressure);
            // A mean force that was never set is shown as a dash.
            Assert.Equal("-", selftest.SelftestData.MeanForce);
            // The employee shown is the name of the tool's manufacturer.
            Assert.Equal("Erika Musterfrau", selftest.SelftestData.MadeByEmployee);

            // A tool without a production record keeps the placeholder record.
            string unproduced = Guid.NewGuid().ToString("N").Substring(0, 15);
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                db.Tool.InsertOnSubmit(new Tool { IMSI = unproduced });
                db.SubmitChanges();
            }
            var placeholder = new SelftestViewModel();
            placeholder.GetSelftestData(unproduced);
            // A fresh view model's MadeByEmployee is the default; a tool with no production rows
            // must leave it unchanged.
            Assert.Equal(new SelftestViewModel().SelftestData.MadeByEmployee, placeholder.SelftestData.MadeByEmployee);
        }

        /// <summary>
        /// Stores a new set with revision 1 of the masks as MainWindow's Database_StoreParameter
        /// does; answers its SAP ID.
        /// </summary>
        private static string Store(ZenmebexDatabaseViewModel model, ZenmebexDBModel masks)
        {
            // A "T" followed by 32 hex characters gives a SAP ID that is unique for each call.
            string sapId = "T" + Guid.NewGuid().ToString("N");
            var template = new Parameter { ParameterSAPID = sapId, Note = "first note" };
            var revision = (ParameterRevision)masks.SetDB_ParameterRevision(1).Clone();
            // A creator ID is set on the revision before it is stored; the masks leave it unset.
            revision.CreatorID = 7;
            // The revision is attached to the new set, so a single AddParameter call stores both.
            template.ParameterRevision.Add(revision);
            Assert.Equal(Messages.NoError, model.AddParameter(template));
            return sapId;
        }

        /// <summary>
        /// The parameter masks' model as a user fills it, with a stored display logo and battery
        /// type.
        /// </summary>
        private static ZenmebexDBModel Masks()
        {
            var logo = new DisplayLogo { DisplayLogoName = "Logo", DisplayLogoBinary = new Binary(new byte[] { 1, 0, 255 }) };
            var batteryType = new BatteryType { BatteryTypeName = "V3", BatteryTypeNumber = 1 };
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                db.DisplayLogo.InsertOnSubmit(logo);
                db.BatteryType.InsertOnSubmit(batteryType);
                db.SubmitChanges();
            }

            var masks = new ZenmebexDBModel();
            masks.ParameterRevision.AdjustmentPressure.Value = 12.5m;
            var general = masks.ParameterRevision.GeneralParameterization;
            general.BatteryData.BatteryLevel1.Value = 3.6;
            general.DeviceConfiguration.DisplayLogoID.Value = logo.DisplayLogoID;
            general.DeviceConfiguration.BatteryType = new ZenmebexDBModel.ZenmebexDBBatteryType { BatteryTypeID = batteryType.BatteryTypeID, BatteryTypeNumber = 1 };
            for (byte i = 0; i < 5; i++)
            {
                var profile = masks.ParameterRevision.ToolProfiles[i];
                profile.Name.Value = "Profile" + i;
                profile.ToolProfilePosition.Value = i;
                profile.ProfileParameterization.PressureProfile.MinPressure.Value = 350.25;
                profile.ProfileParameterization.CurrentProfile.CurrentBorderLower.Value = 1.2f;
                foreach (var timeout in profile.ProfileParameterization.TimeoutSetProfile.Timeout)
                {
                    timeout.Type.Value = "Motor";
                    // The value is 40 plus the timeout's position, so positions 0 to 9 give 40 to
                    // 49.
                    timeout.TimeoutValue.Value = 40u + timeout.Position.Value;
                }
                profile.OriginalStateTable = new ZenmebexDBModel.ZenmebexDBStateTable
                {
                    Name = { Value = "Table" + i },
                    FullStateTable = { Value = new XElement("StateTable") },
                    Phases = new[] { "Start", "Crimp" }.Select(name => new ZenmebexDBModel.ZenmebexDBPhase
                    {
                        PhaseName = { Value = name },
                        PhaseType = { Value = name },
                        Definition = { Value = new XElement("Phase", new XAttribute("name", name)) }
                    }).ToList()
                };
            }
            return masks;
        }
    }
}
