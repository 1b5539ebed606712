/*
 * Exercises two members of the parameter entities with no database: the revisions a parameter
 * offers for selection, and the deep copy of a revision with its profiles, state table and phases.
 * Everything is built in memory, so only the entity code is under test.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System.Linq;
    using System.Xml.Linq;
    using iPressNG2016.Desktop.Database.Models;
    using Xunit;

    public class ParameterEntityTests
    {
        [Fact]
        public void GetParameterRevisions_offers_default_tool_free_revisions_newest_first()
        {
            // Four revisions cover each exclusion: revision 2 is default but bound to tool 9,
            // revision 4 is not default, and revisions 1 and 3 are default and bound to no tool.
            var parameter = new Parameter { ParameterSAPID = "4711" };
            parameter.ParameterRevision.Add(new ParameterRevision { ParameterRevision1 = 1, IsDefault = true });
            parameter.ParameterRevision.Add(new ParameterRevision { ParameterRevision1 = 2, IsDefault = true, ToolID = 9 });
            parameter.ParameterRevision.Add(new ParameterRevision { ParameterRevision1 = 3, IsDefault = true });
            parameter.ParameterRevision.Add(new ParameterRevision { ParameterRevision1 = 4, IsDefault = false });

            // Only revisions 3 and 1 remain, with the higher revision number first.
            Assert.Equal(new[] { 3, 1 }, parameter.GetParameterRevisions.Select(x => x.ParameterRevision1).ToArray());
        }

        [Fact]
        public void Clone_of_a_revision_copies_values_and_children_without_ids()
        {
            var stateTable = new StateTable { StateTableID = 7, StateTableName = "ST", Note = "n", FullStateTable = new XElement("Table") };
            stateTable.Phase.Add(new Phase { PhaseID = 3, PhaseName = "Start", PhaseType = "Start", Definition = new XElement("Phase") });
            var revision = new ParameterRevision { ParameterRevisionID = 5, ParameterRevision1 = 2, IsDefault = true, Note = "rev", ParameterRevisionName = "R2" };
            revision.ToolProfile.Add(new ToolProfile
            {
                ToolProfileName = "P1",
                ToolProfilePosition = 1,
                ToolProfileDefault = true,
                ProfileParameterization = new ProfileParameterization
                {
                    ProfileParameterizationName = "PP",
                    CurrentProfile = new CurrentProfile(),
                    PressDataProfile = new PressDataProfile(),
                    PressureProfile = new PressureProfile(),
                    TimeoutSetProfile = new TimeoutSetProfile()
                },
                StateTable = stateTable
            });

            // Clone returns object, so the copy is cast back to its entity type.
            var clone = (ParameterRevision)revision.Clone();

            // The copy has its key reset to 0 but keeps the revision number, note and name.
            Assert.Equal(0, clone.ParameterRevisionID);
            Assert.Equal(2, clone.ParameterRevision1);
            Assert.Equal("rev", clone.Note);
            Assert.Equal("R2", clone.ParameterRevisionName);
            var profile = Assert.Single(clone.ToolProfile);
            // The profile is a new instance that still holds the original's name and
            // parameterization.
            Assert.NotSame(revision.ToolProfile[0], profile);
            Assert.Equal("P1", profile.ToolProfileName);
            Assert.Equal("PP", profile.ProfileParameterization.ProfileParameterizationName);
            // The state table is copied as a new object with key 0, and its phase is copied with
            // key 0 as well.
            Assert.NotSame(stateTable, profile.StateTable);
            Assert.Equal(0, profile.StateTable.StateTableID);
            Assert.Equal("ST", profile.StateTable.StateTableName);
            var phase = Assert.Single(profile.StateTable.Phase);
            Assert.Equal(0, phase.PhaseID);
            Assert.Equal("Start", phase.PhaseName);
            // The copy's XML is edited here, and the original's XML must stay unchanged, so the
            // XElements are copied and not shared between original and clone.
            phase.Definition.SetAttributeValue("Edited", 1);
            profile.StateTable.FullStateTable.SetAttributeValue("Edited", 1);
            Assert.Equal("<Phase />", stateTable.Phase[0].Definition.ToString());
            Assert.Equal("<Table />", stateTable.FullStateTable.ToString());
        }
    }
}
