namespace iPressNG2016.Desktop.Tests
{
    using System;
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
            string sapId = Store(model);

            // A second revision as MainWindow's Database_StoreParameter makes it.
            model.RefreshDatabase();
            Parameter template = model.ParameterTemplateList.Single(p => p.ParameterSAPID == sapId);
            template.Note = "second note";
            ParameterRevision rev = NewRevision(2);
            rev.Parameter = template;
            rev = (ParameterRevision)rev.Clone();
            Assert.Equal(Messages.NoError, model.AddParameterRevision(rev, template));

            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                db.LoadOptions = ZenmebexDatabaseViewModel.ParameterRevisonDataOptions();
                var revisions = db.ParameterRevision.Where(r => r.Parameter.ParameterSAPID == sapId).OrderBy(r => r.ParameterRevision1).ToList();
                Assert.Equal(new[] { 1, 2 }, revisions.Select(r => r.ParameterRevision1));
                Assert.Equal("second note", revisions[0].Parameter.Note);
                foreach (ParameterRevision revision in revisions)
                {
                    Assert.Equal(12.5m, revision.AdjustmentPressure);
                    GeneralParameterization general = revision.GeneralParameterization;
                    Assert.Equal(new object[] { "AccessCode", "DeviceConfiguration", "RealTimeClock", "PressDataGeneral", "BatteryData", "PressureGeneral", "CurrentGeneral", 100 },
                        new object[] { general.AccessCode.AccessCodeName, general.DeviceConfiguration.DeviceConfigurationName, general.RealTimeClock.RealTimeClockName, general.PressDataGeneral.PressDataGeneralName, general.BatteryData.BatteryDataName, general.PressureGeneral.PressureGeneralName, general.CurrentGeneral.CurrentGeneralName, general.TimeoutSetGeneral.TimeoutValueMax });
                    Assert.Equal(new byte[] { 0, 1, 2, 3, 4 }, revision.ToolProfile.Select(p => p.ToolProfilePosition).OrderBy(p => p));
                    ToolProfile profile = revision.ToolProfile.Single(p => p.ToolProfilePosition == 4);
                    Assert.Equal(new[] { "Start", "Crimp" }, profile.StateTable.Phase.Select(p => p.PhaseName));
                    Assert.Equal("Crimp", profile.StateTable.Phase[1].Definition.Attribute("name").Value);
                    ProfileParameterization parts = profile.ProfileParameterization;
                    Assert.Equal(350.25m, parts.PressureProfile.MinPressure);
                    Assert.Equal("Current4", parts.CurrentProfile.CurrentProfileName);
                    Assert.Equal("PressData4", parts.PressDataProfile.PressDataProfileName);
                    Assert.Equal(new[] { "0:Motor:40", "1:Valve:41" }, parts.TimeoutSetProfile.Timeout.Select(t => t.TimeoutPosition.Position + ":" + t.TimeoutType.Type + ":" + t.TimeoutValue).OrderBy(t => t));
                }
            }

            // The database refuses a set without its SAP ID and a revision of an unknown set.
            Assert.Equal(Messages.UnknownError, model.AddParameter(new Parameter()));
            Assert.Equal(Messages.UnknownError, model.AddParameterRevision(NewRevision(1), new Parameter { ParameterID = -1 }));
        }

        [Fact]
        public void AddTool_records_the_tool_with_its_own_copy_of_the_revision()
        {
            var model = new ZenmebexDatabaseViewModel();
            string sapId = Store(model);
            ParameterRevision stored;
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                db.LoadOptions = ZenmebexDatabaseViewModel.ParameterRevisonDataOptions();
                stored = db.ParameterRevision.Single(r => r.Parameter.ParameterSAPID == sapId);
            }

            // As MainWindow's CreateNewToolEntity builds it, with a new category and article.
            var copy = (ParameterRevision)stored.Clone();
            copy.IsDefault = false;
            var tool = new Tool { ManufacturingDate = DateTime.UtcNow, ToolSerialNumber = sapId, TptToolName = string.Empty, TptToolNumber = string.Empty, IMSI = "262011234567890" };
            tool.ParameterRevision.Add(copy);
            tool.ToolCategory = new ToolCategory { ParameterID = stored.ParameterID, ToolArticle = new ToolArticle { SapMaterialNumberName = sapId } };
            Assert.Equal(Messages.NoError, model.AddTool(tool, true));

            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                Tool found = db.Tool.Single(t => t.ToolSerialNumber == sapId);
                ParameterRevision revision = found.ParameterRevision.Single();
                Assert.NotEqual(stored.ParameterRevisionID, revision.ParameterRevisionID);
                Assert.Equal(stored.ParameterID, revision.ParameterID);
                Assert.False(revision.IsDefault);
                Assert.Equal(5, revision.ToolProfile.Count);
                Assert.Equal(sapId, found.ToolCategory.ToolArticle.SapMaterialNumberName);
                Assert.Equal(0, found.Service.Single().ServiceToolTotalCounter);
            }
        }

        [Fact]
        public void GetSelftestData_shows_the_record_of_the_tool_with_the_IMSI()
        {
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

            Assert.Equal("05.03.2024", selftest.SelftestData.ExecutionDate);
            Assert.Equal("Hall 2", selftest.SelftestData.ManufuringLocation);
            Assert.Equal("612.50 bar", selftest.SelftestData.MeanPressure);
            Assert.Equal("-", selftest.SelftestData.MeanForce);
            Assert.Equal("Erika Musterfrau", selftest.SelftestData.MadeByEmployee);
        }

        /// <summary>
        /// Stores a new set with revision 1 as MainWindow's Database_StoreParameter does; answers
        /// its SAP ID.
        /// </summary>
        private static string Store(ZenmebexDatabaseViewModel model)
        {
            string sapId = "T" + Guid.NewGuid().ToString("N");
            var template = new Parameter { ParameterSAPID = sapId, Note = "first note" };
            var revision = (ParameterRevision)NewRevision(1).Clone();
            revision.CreatorID = 7;
            template.ParameterRevision.Add(revision);
            Assert.Equal(Messages.NoError, model.AddParameter(template));
            return sapId;
        }

        /// <summary>
        /// A revision graph of the shape ZenmebexDBModel.SetDB_ParameterRevision gives: the
        /// general parameterization with its eight parts and five tool profiles.
        /// </summary>
        private static ParameterRevision NewRevision(int number)
        {
            var revision = new ParameterRevision
            {
                ParameterRevisionName = "Rev" + number,
                ParameterRevision1 = number,
                MinimumReqiuredFirmwareVersionMajor = 2,
                AdjustmentPressure = 12.5m,
                IsDefault = true,
                GeneralParameterization = new GeneralParameterization
                {
                    GeneralParameterizationName = "General",
                    AccessCode = new AccessCode { AccessCodeName = "AccessCode", MQTTBrokerIPBlock1 = 192 },
                    DeviceConfiguration = new DeviceConfiguration { DeviceConfigurationName = "DeviceConfiguration", ActivationState = true, PressureEffectiveArea = 3.14m },
                    RealTimeClock = new RealTimeClock { RealTimeClockName = "RealTimeClock" },
                    PressDataGeneral = new PressDataGeneral { PressDataGeneralName = "PressDataGeneral" },
                    BatteryData = new BatteryData { BatteryDataName = "BatteryData", BatteryLevel1 = 3600, TotalBatteryCapacity = 125 },
                    PressureGeneral = new PressureGeneral { PressureGeneralName = "PressureGeneral" },
                    CurrentGeneral = new CurrentGeneral { CurrentGeneralName = "CurrentGeneral" },
                    TimeoutSetGeneral = new TimeoutSetGeneral { TimeoutSetGeneralName = "TimeoutSetGeneral", TimeoutValueMin = 1, TimeoutValueMax = 100 }
                }
            };
            for (byte i = 0; i < 5; i++)
            {
                var stateTable = new StateTable { StateTableName = "Table" + i, FullStateTable = new XElement("StateTable") };
                stateTable.Phase.Add(new Phase { PhaseName = "Start", PhaseType = "Start", Definition = new XElement("Phase", new XAttribute("name", "Start")) });
                stateTable.Phase.Add(new Phase { PhaseName = "Crimp", PhaseType = "Press", Definition = new XElement("Phase", new XAttribute("name", "Crimp")) });
                var timeouts = new TimeoutSetProfile { TimeoutSetProfileName = "Timeouts" + i };
                timeouts.Timeout.Add(new Timeout { TimeoutValue = 40, TimeoutType = new TimeoutType { Type = "Motor" }, TimeoutPosition = new TimeoutPosition { Position = "0" } });
                timeouts.Timeout.Add(new Timeout { TimeoutValue = 41, TimeoutType = new TimeoutType { Type = "Valve" }, TimeoutPosition = new TimeoutPosition { Position = "1" } });
                revision.ToolProfile.Add(new ToolProfile
                {
                    ToolProfileName = "Profile" + i,
                    ToolProfilePosition = i,
                    ToolProfileDefault = i == 0,
                    StateTable = stateTable,
                    ProfileParameterization = new ProfileParameterization
                    {
                        ProfileParameterizationName = "Parts" + i,
                        CurrentProfile = new CurrentProfile { CurrentProfileName = "Current" + i, CurrentBorderLower = 1200 },
                        PressureProfile = new PressureProfile { PressureProfileName = "Pressure" + i, MinPressure = 350.25m, MaxPressureConfigurable = true },
                        PressDataProfile = new PressDataProfile { PressDataProfileName = "PressData" + i },
                        TimeoutSetProfile = timeouts
                    }
                });
            }
            return revision;
        }
    }
}
