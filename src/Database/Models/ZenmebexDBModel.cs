/*
 * Turns database rows into the editable Zenmebex models and keeps three shared lookup lists: state
 * table templates, display logos and battery types. The lists are static, so every instance sees
 * the same collections. RefreshStateTableList empties all three and refills them, calling the logo
 * and battery refreshers itself, and it reads from the database only when the user level reaches
 * Production. LoadDatabaseEntity fetches one parameter revision by ID with load options applied.
 * It then walks the revision's general parameterization and tool profiles through the private
 * GetDB_ converters, each of which builds one model object from one entity. The converters replace
 * null columns with fixed defaults and divide current values by 1000, and any exception along the
 * way makes the load return false without replacing ParameterRevision.
 */
namespace iPressNG2016.Desktop.Database.Models
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    using iPressNG2016.Desktop.ViewModel;

    public partial class ZenmebexDBModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Remembers whether the last guarded reload ran with the database reported available.
        /// RefreshStateTableList reads it to skip repeated reloads, and its catch clears it. It
        /// starts false, so the first call that passes dbavailable as true goes ahead and loads.
        /// </summary>
        private static bool _dbavailable = false;

        /// <summary>
        /// Shared by all instances. It holds state tables that no tool profile refers to, offered
        /// as templates. Entries are built without phases, so only name, note, full table and ID
        /// are available from this list.
        /// </summary>
        private static ObservableCollection<ZenmebexDBStateTable> _stateTableTemplateList = new ObservableCollection<ZenmebexDBStateTable>();
        /// <summary>
        /// Logo names and IDs for selection. RefreshDisplayLogoList fills it, and
        /// RefreshStateTableList calls that method as part of its own reload.
        /// </summary>
        private static ObservableCollection<ZenmebexDBDisplayLogo> _displayLogoList = new ObservableCollection<ZenmebexDBDisplayLogo>();
        /// <summary>
        /// Battery types with name, ID and number, filled by RefreshBatteryTypeList. As with the
        /// other two lists, the collection object is replaced only through the static setter;
        /// refreshes clear and refill the same instance.
        /// </summary>
        private static ObservableCollection<ZenmebexDBBatteryType> _batteryTypeList = new ObservableCollection<ZenmebexDBBatteryType>();

        /// <summary>
        /// Starts as a fresh empty revision, so bindings have an object before any load.
        /// LoadDatabaseEntity replaces it only after a complete conversion succeeds.
        /// </summary>
        private ZenmebexDBParameterRevision _parameterRevision = new ZenmebexDBParameterRevision();

        /// <summary>
        /// The revision being edited: loaded from the database or the tool, or a new one.
        /// </summary>
        public ZenmebexDBParameterRevision ParameterRevision
        {
            get => _parameterRevision;
            set
            {
                // Assigning raises PropertyChanged every time, even when the same instance is
                // assigned again, so listeners rebind after each successful load. A null value is
                // stored as given, with no check.
                _parameterRevision = value;
                OnPropertyChanged(nameof(ParameterRevision));
            }
        }

        /// <summary>
        /// The static setters swap the whole collection and raise StaticPropertyChanged with the
        /// property name. The refresh methods never use these setters; they call Clear and Add on
        /// the existing collection, which raises only the collection's own change notifications.
        /// </summary>
        public static ObservableCollection<ZenmebexDBStateTable> StateTableTemplateList
        {
            get => _stateTableTemplateList;
            set
            {
                _stateTableTemplateList = value;
                // Listeners receive only this string, so it has to stay equal to the property name
                // if the property is renamed; unlike the instance property, these setters pass a
                // literal rather than nameof.
                RaiseStaticPropertyChanged("StateTableTemplateList");
            }
        }

        /// <summary>
        /// Same pattern as StateTableTemplateList: the setter replaces the collection and announces
        /// it by name, while refreshes mutate the existing instance.
        /// </summary>
        public static ObservableCollection<ZenmebexDBDisplayLogo> DisplayLogoList
        {
            get => _displayLogoList;
            set
            {
                _displayLogoList = value;
                RaiseStaticPropertyChanged("DisplayLogoList");
            }
        }

        /// <summary>
        /// Same pattern as the other two static lists, holding the battery types read by
        /// RefreshBatteryTypeList.
        /// </summary>
        public static ObservableCollection<ZenmebexDBBatteryType> BatteryTypeList
        {
            get => _batteryTypeList;
            set
            {
                _batteryTypeList = value;
                RaiseStaticPropertyChanged("BatteryTypeList");
            }
        }

        /// <summary>
        /// Static counterpart of PropertyChanged for the three static lists. The sender is always
        /// null because there is no instance, so handlers can identify the change only through the
        /// property name in the event arguments.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        public static void RaiseStaticPropertyChanged(string propName)
        {
            // The null-conditional call skips raising when nobody has subscribed, so setting a
            // list before any listener exists does not throw.
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Reloads all three shared lists. Without force it runs only on the change from
        /// unavailable to available, so repeated calls while the database stays up do nothing. With
        /// force it always runs, and the stored flag then takes whatever dbavailable value was
        /// passed, including the default false.
        /// </summary>
        public static void RefreshStateTableList(bool dbavailable = false, bool force = false)
        {
            // The && operator binds tighter than ||, so this reads (!_dbavailable && dbavailable)
            // || force. Example: with the flag false, a call with (true, false) runs and sets the
            // flag true. A second (true, false) is skipped. A call with (false, true) runs and
            // sets the flag false, so a later (true, false) runs again.
            if (!_dbavailable && dbavailable || force)
            {
                // The flag is set before anything is loaded. If the template query below throws,
                // the exception is only printed and the flag is reset, so the next call that
                // reports the database available reloads.
                _dbavailable = dbavailable;
                // The template list is emptied here and refilled below. The logo and battery lists
                // are cleared here and again inside their own refresh methods, so each ends up
                // holding only rows read in this pass.
                StateTableTemplateList.Clear();
                DisplayLogoList.Clear();
                BatteryTypeList.Clear();
                // Both helpers catch and print their own exceptions, so a failure in either one
                // neither stops the template query below nor resets the _dbavailable flag; only a
                // template failure does that.
                RefreshDisplayLogoList();
                RefreshBatteryTypeList();
                try
                {
                    // Below the Production level nothing is read, so after the clears above the template
                    // list stays empty.
                    if (LicenceHelper.GetUserInfo.SelectedUserLevel >= LicenceHelper.Level.LevelProduction)
                    {
                        // A new context is opened for this query and disposed by the using block.
                        // The ToList call below runs the query while the context is still open.
                        using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
                        {
                            // Templates are the state tables that no tool profile points at; a
                            // table used by any profile is left out. ToList materialises the
                            // matching rows in one query before the loop, so the loop works on
                            // plain objects.
                            var list = db.StateTable.Where(data => !data.ToolProfile.Any()).ToList();
                            foreach (var member in list)
                            {
                                // Name, Note and FullStateTable use nested initializers, which set
                                // Value on objects the constructor must already have created
                                // rather than assigning new ones. Phases is set to an empty list
                                // because no phases are loaded for templates; GetDB_StateTable is
                                // the path that fills phases.
                                var stateTable = new ZenmebexDBStateTable
                                {
                                    Name = { Value = member.StateTableName },
                                    Note = { Value = member.Note },
                                    FullStateTable = { Value = member.FullStateTable },
                                    StateTableID = member.StateTableID,
                                    Phases = new List<ZenmebexDBPhase>()
                                };
                                // Each template is added separately, so listeners to the
                                // collection get one notification per entry rather than a single
                                // reset.
                                StateTableTemplateList.Add(stateTable);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are only printed. Templates added before the failure stay in the
                    // list until the next reload.
                    Console.WriteLine(e.ToString());
                    _dbavailable = false;
                }
            }
        }

        /// <summary>
        /// Clears first, so repeated calls do not duplicate entries. Only the logo name and ID are
        /// selected, so no other logo columns are fetched. Below the Production level the list is left
        /// empty.
        /// </summary>
        public static void RefreshDisplayLogoList()
        {
            try
            {
                DisplayLogoList.Clear();
                // The user level is read afresh on every refresh, so a change of level takes
                // effect only at the next call.
                if (LicenceHelper.GetUserInfo.SelectedUserLevel >= LicenceHelper.Level.LevelProduction)
                {
                    // The projection below is a deferred query. It executes when the foreach
                    // starts, which happens inside this using block, so the context is still open
                    // while rows are read.
                    using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
                    {
                        var list = db.DisplayLogo.Select(a => new { a.DisplayLogoName, a.DisplayLogoID });
                        // If reading fails partway, the catch prints the error, and the logos
                        // already added stay in the list.
                        foreach (var member in list)
                        {
                            // Only ID and name are set. Any other members of the logo model keep
                            // whatever the constructor gives them.
                            var element = new ZenmebexDBDisplayLogo
                            {
                                DisplayLogoID = member.DisplayLogoID,
                                Name = member.DisplayLogoName
                            };
                            DisplayLogoList.Add(element);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are not rethrown. Callers, including RefreshStateTableList, therefore
                // cannot tell an empty list from a failed read.
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Follows the same pattern as the logo list: clear, check the user level, then fill from a
        /// three-column projection. Below the Production level the list is left empty.
        /// </summary>
        public static void RefreshBatteryTypeList()
        {
            try
            {
                BatteryTypeList.Clear();
                if (LicenceHelper.GetUserInfo.SelectedUserLevel >= LicenceHelper.Level.LevelProduction)
                {
                    using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
                    {
                        // Like the logo query, this projection runs only when the foreach below
                        // enumerates it, inside the open context.
                        var list = db.BatteryType.Select(a => new
                        {
                            a.BatteryTypeName,
                            a.BatteryTypeID,
                            a.BatteryTypeNumber
                        });
                        foreach (var member in list)
                        {
                            // BatteryTypeNumber is read with .Value, so a row whose number is null
                            // throws InvalidOperationException. The catch prints it, and only the
                            // types read before that row stay in the list. A present value is cast
                            // to byte.
                            var element = new ZenmebexDBBatteryType
                            {
                                BatteryTypeID = member.BatteryTypeID,
                                Name = member.BatteryTypeName,
                                BatteryTypeNumber = (byte)member.BatteryTypeNumber.Value,
                            };
                            BatteryTypeList.Add(element);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // As with logos, failures are printed and swallowed. The _dbavailable flag in
                // RefreshStateTableList is not touched by this method.
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Instance change notification. In this file only the ParameterRevision setter raises it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Loads one revision by its ID. FirstOrDefault gives null when no row has that ID, and the
        /// other overload then returns false without touching ParameterRevision.
        /// </summary>
        public bool LoadDatabaseEntity(int parameterRevisionId)
        {
            // Each call opens its own context, so nothing from an earlier load is reused here.
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // Load options are set on the fresh context before its first query. They come from
                // ZenmebexDatabaseViewModel and decide which associations are fetched together
                // with the revision.
                db.LoadOptions = ZenmebexDatabaseViewModel.ParameterRevisonDataOptions();
                var entity = db.ParameterRevision.FirstOrDefault(x => x.ParameterRevisionID == parameterRevisionId);
                // The conversion runs inside the using block, so the converters can still walk
                // associations of the entity while the context is open. The context is disposed
                // only after the conversion returns.
                return this.LoadDatabaseEntity(entity);
            }
        }

        /// <summary>
        /// Converts an already loaded entity and, on success, replaces ParameterRevision. It
        /// returns false for null input and for any exception during conversion. The exception
        /// itself is discarded, so the caller gets no detail about what failed.
        /// </summary>
        public bool LoadDatabaseEntity(ParameterRevision revision = null)
        {
            // Starts false, so both the null case and the catch fall through to returning false.
            var returnValue = false;
            try
            {
                if (revision != null)
                {
                    // The revision is built completely before ParameterRevision is replaced, so
                    // bindings see its profiles. If anything below throws, the previous value
                    // stays.
                    var parameterRevision = new ZenmebexDBParameterRevision
                                                 {
                                                     ParameterRevison = { Value = revision.ParameterRevision1 },
                                                     Note = { Value = revision.Note },
                                                     Name = { Value = revision.ParameterRevisionName },
                                                     GeneralParameterization =
                                                         this.GetDB_GeneralParameterization(
                                                             revision.GeneralParameterization),
                                                     MinimumRequiredFirmwareVersionBuild =
                                                         {
                                                             Value =
                                                                 revision
                                                                     .MinimumReqiuredFirmwareVersionBuild
                                                                     .GetValueOrDefault()
                                                         },
                                                     MinimumRequiredFirmwareVersionMajor =
                                                         {
                                                             Value =
                                                                 revision
                                                                     .MinimumReqiuredFirmwareVersionMajor
                                                                     .GetValueOrDefault()
                                                         },
                                                     MinimumRequiredFirmwareVersionMinor =
                                                         {
                                                             Value =
                                                                 revision
                                                                     .MinimumReqiuredFirmwareVersionMinor
                                                                     .GetValueOrDefault()
                                                         },
                                                     MinimumReqiuredHardwareRevision =
                                                         {
                                                             Value =
                                                                 revision
                                                                     .MinimumReqiuredHardwareRevision
                                                                     .GetValueOrDefault()
                                                         },
                                                     AdjustmentPressure =
                                                         {
                                                             Value =
                                                                 revision
                                                                     .AdjustmentPressure
                                                                     .GetValueOrDefault()
                                                         },
                                                     Tolerance =
                                                         {
                                                             Value =
                                                                 revision
                                                                     .Tolerance
                                                                     .GetValueOrDefault()
                                                         },
                                                     ToolProfiles = new List<ZenmebexDBToolProfile>(5)
                                                 };
                    // Exactly five profiles are read, by index 0 to 4, in the order the
                    // association returns them, not by ToolProfilePosition. A revision with fewer
                    // than five profiles makes the indexer throw, and the catch turns that into
                    // false. Profiles past the fifth are ignored.
                    parameterRevision.ToolProfiles.AddRange(
                        new[]
                            {
                                this.GetDB_ToolProfile(revision.ToolProfile[0]),
                                this.GetDB_ToolProfile(revision.ToolProfile[1]),
                                this.GetDB_ToolProfile(revision.ToolProfile[2]),
                                this.GetDB_ToolProfile(revision.ToolProfile[3]),
                                this.GetDB_ToolProfile(revision.ToolProfile[4])
                            });
                    // Assigning through the property rather than the field raises PropertyChanged,
                    // so bound views refresh to the new revision.
                    this.ParameterRevision = parameterRevision;
                    returnValue = true;
                }
            }
            catch (Exception)
            {
                // A null sub-entity also ends up here, for example a revision without a general
                // parameterization, or a tool profile without a state table. The converter
                // dereferences it and throws NullReferenceException.
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds one tool profile model with its parameterization and its full state table.
        /// RemoteControl is taken from the profile's parameterization rather than from the tool
        /// profile row. A null ToolProfileDefault reads as false. UseOriginalStatetable is set to
        /// true for every profile loaded this way.
        /// </summary>
        private ZenmebexDBToolProfile GetDB_ToolProfile(ToolProfile toolProfile)
        {
            return new ZenmebexDBToolProfile(false)
                       {
                           Name = { Value = toolProfile.ToolProfileName },
                           Note = { Value = toolProfile.Note },
                           ToolProfilePosition = { Value = toolProfile.ToolProfilePosition },
                           ToolProfileDefault = { Value = toolProfile.ToolProfileDefault.GetValueOrDefault(false) },
                           ProfileParameterization =
                               this.GetDB_ProfileParameterization(toolProfile.ProfileParameterization),
                           OriginalStateTable = this.GetDB_StateTable(toolProfile.StateTable),
                           UseOriginalStatetable = true,
                           RemoteControl = { Value = toolProfile.ProfileParameterization.RemoteControl.GetValueOrDefault() },
                       };
        }

        /// <summary>
        /// Unlike the template entries in StateTableTemplateList, this copy carries every phase of
        /// the table, converted in the order the Phase association yields them.
        /// </summary>
        private ZenmebexDBStateTable GetDB_StateTable(StateTable stateTable)
        {
            // The field mapping matches the template entries built in RefreshStateTableList.
            // StateTableID is kept, so loaded tables and templates both carry the database key.
            var returnElement = new ZenmebexDBStateTable
                                    {
                                        Name = { Value = stateTable.StateTableName },
                                        Note = { Value = stateTable.Note },
                                        FullStateTable = { Value = stateTable.FullStateTable },
                                        StateTableID = stateTable.StateTableID,
                                        Phases = new List<ZenmebexDBPhase>()
                                    };
            // An empty Phase association leaves Phases as an empty list rather than null, so code
            // that reads the phases can loop without a null check.
            foreach (var phase in stateTable.Phase)
            {
                returnElement.Phases.Add(this.GetDB_Phase(phase));
            }

            return returnElement;
        }

        /// <summary>
        /// Copies name, type, note and definition one to one, with no parsing and no defaults
        /// applied.
        /// </summary>
        private ZenmebexDBPhase GetDB_Phase(Phase phase)
        {
            return new ZenmebexDBPhase
            {
                PhaseName = { Value = phase.PhaseName },
                PhaseType = { Value = phase.PhaseType },
                Note = { Value = phase.Note },
                Definition = { Value = phase.Definition },
            };
        }

        /// <summary>
        /// Each of the four sub-profiles is converted by its own GetDB_ helper, and every helper
        /// reads members of its argument directly. If any sub-profile is null on the entity, its
        /// helper throws and LoadDatabaseEntity returns false.
        /// </summary>
        private ZenmebexDBProfileParameterization GetDB_ProfileParameterization(
            ProfileParameterization profileParameterization)
        {
            return new ZenmebexDBProfileParameterization
                       {
                           Name = { Value = profileParameterization.ProfileParameterizationName },
                           Note = { Value = profileParameterization.Note },
                           CurrentProfile = this.GetDB_CurrentProfile(profileParameterization.CurrentProfile),
                           PressureProfile = this.GetDB_PressureProfile(profileParameterization.PressureProfile),
                           PressDataProfile = this.GetDB_PressDataProfile(profileParameterization.PressDataProfile),
                           TimeoutSetProfile = this.GetDB_TimeoutSetProfile(profileParameterization.TimeoutSetProfile)
                       };
        }

        /// <summary>
        /// Produces exactly ten timeout slots, indexed 0 to 9, however many timeouts the entity
        /// holds.
        /// </summary>
        private ZenmebexDBTimeoutSetProfile GetDB_TimeoutSetProfile(TimeoutSetProfile timeoutSetProfile)
        {
            // Name and Note come from the timeout set row. The Timeout list is filled separately
            // below, because it is built by position rather than copied.
            var element = new ZenmebexDBTimeoutSetProfile
            {
                Name = { Value = timeoutSetProfile.TimeoutSetProfileName },
                Note = { Value = timeoutSetProfile.Note }
            };
            // Cleared first so that the ten slots added below are the only entries, and each list
            // index equals its position.
            element.Timeout.Clear();
            // A timeout is found by comparing its Position string with i.ToString(), so only the
            // exact strings 0 to 9 match. Example: a row at position 3 fills slot 3. A row stored
            // as 03 or 12 is never picked, and slot 3 then gets an empty ZenmebexDBTimeout. With
            // duplicate positions, the first one wins.
            for (byte i = 0; i < 10; i++)
            {
                // FirstOrDefault scans the Timeout association once per slot, so ten lookups are
                // made whatever the number of stored timeouts.
                element.Timeout.Add(this.GetDB_Timeout(timeoutSetProfile.Timeout.FirstOrDefault(x=> x.TimeoutPosition.Position == i.ToString())));
            }
            return element;
        }

        /// <summary>
        /// Converts one timeout. For null it returns an empty default timeout, so a missing
        /// position still occupies its slot.
        /// </summary>
        private ZenmebexDBTimeout GetDB_Timeout(Timeout timeout)
        {
            if (timeout == null)
            {
                return new ZenmebexDBTimeout();
            }
            // TryParse leaves pos at 0 when the text is not a byte. Coming from
            // GetDB_TimeoutSetProfile, the text already equals a string from 0 to 9, so pos equals
            // the slot index.
            byte.TryParse(timeout.TimeoutPosition.Position, out var pos);
            
            // The timeout type string is used twice: as the attribute name on TimeoutValue and as
            // the Type value. The numeric value is cast to uint.
            return new ZenmebexDBTimeout
            {
                Position = { Value = pos },
                TimeoutValue =
                    {
                        Value = (uint)timeout.TimeoutValue,
                        AttributeName = timeout.TimeoutType.Type
                    }
                ,
                Type = { Value = timeout.TimeoutType.Type }
            };
        }

        /// <summary>
        /// Copies press data settings, filling null columns with fixed defaults instead of zero:
        /// 0x03 and 0x01 for the two error signal fields, 100 for PresampleDelay, 300000 for both
        /// sleep times and 5000 for WhiteLEDDuration. WhiteLEDConfigurable and Valid are numbers
        /// that become true only when exactly 1. A null reads as 0 and so as false, and a stored 2
        /// is also false.
        /// </summary>
        private ZenmebexDBPressDataProfile GetDB_PressDataProfile(PressDataProfile pressDataProfile)
        {
            // PresampleDelay is cast to ushort, and both sleep times and WhiteLEDDuration to uint,
            // after the default has been applied. A null column therefore yields the typed
            // default, such as 100 as a ushort.
            return new ZenmebexDBPressDataProfile
                       {
                           Name = { Value = pressDataProfile.PressDataProfileName },
                           Note = { Value = pressDataProfile.Note },
                           ErrorSignalsInOperation =
                               {
                                   Value =
                                       pressDataProfile
                                           .ErrorSignalsInOperation
                                           .GetValueOrDefault(
                                               0x03)
                               },
                           ErrorSignalsNotInOperation =
                               {
                                   Value =
                                       pressDataProfile
                                           .ErrorSignalsNotInOperation
                                           .GetValueOrDefault(
                                               0x01)
                               },
                           PresampleDelay =
                               {
                                   Value =
                                       (ushort
                                       )
                                       pressDataProfile
                                           .PresampleDelay
                                           .GetValueOrDefault(
                                               100)
                               },
                           SleepTime =
                               {
                                   Value =
                                       (uint
                                       )
                                       pressDataProfile
                                           .SleepTime
                                           .GetValueOrDefault(
                                               300000)
                               },
                           RemoteSleepTime =
                               {
                                   Value =
                                       (uint
                                       )
                                       pressDataProfile
                                           .RemoteSleepTime
                                           .GetValueOrDefault(
                                               300000)
                               },
                           WhiteLEDConfigureable =
                               {
                                   Value =
                                       pressDataProfile
                                           .WhiteLEDConfigurable
                                           .GetValueOrDefault(
                                               0) == 1
                               },
                           WhiteLEDDuration =
                               {
                                   Value =
                                       (uint
                                       )
                                       pressDataProfile
                                           .WhiteLEDDuration
                                           .GetValueOrDefault(
                                               5000)
                               },
                           Valid =
                               {
                                   Value =
                                       pressDataProfile
                                           .Valid
                                           .GetValueOrDefault(
                                               0) == 1
                               }
                       };
        }

        /// <summary>
        /// Copies pressure settings. Pressure values are cast to double, and a null becomes 0. The
        /// two sample counts and PressureHistoryOffset default to 1. PressureUnit and
        /// PressureShowMode default to 0 before the cast to byte. Unlike current values, pressures
        /// are not rescaled.
        /// </summary>
        private ZenmebexDBPressureProfile GetDB_PressureProfile(PressureProfile pressureProfile)
        {
            // MaxPressureConfigurable is copied without a cast and with the zero default, so its
            // column value reaches the model unchanged apart from null handling.
            return new ZenmebexDBPressureProfile
                       {
                           Name = { Value = pressureProfile.PressureProfileName },
                           Note = { Value = pressureProfile.Note },
                           CustomPressureBorder1 =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureProfile
                                           .CustomPressureBorder1
                                           .GetValueOrDefault()
                               },
                           HoldPressure =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureProfile
                                           .HoldPressure
                                           .GetValueOrDefault()
                               },
                           BurstPressure =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureProfile
                                           .BurstPressure
                                           .GetValueOrDefault()
                               },
                           MinPressure =
                               {
                                   Value =
                                       (double
                                       )pressureProfile
                                           .MinPressure
                                           .GetValueOrDefault()
                               },
                           MaxPressureConfigureable =
                               {
                                   Value =
                                       pressureProfile
                                           .MaxPressureConfigurable
                                           .GetValueOrDefault()
                               },
                           PressureBorderLower =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureProfile
                                           .PressureBorderLower
                                           .GetValueOrDefault()
                               },
                           PressureBorderLowerSamples =
                               {
                                   Value =
                                       pressureProfile
                                           .PressureBorderLowerSamples
                                           .GetValueOrDefault(
                                               1)
                               },
                           PressureBorderUpper =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureProfile
                                           .PressureBorderUpper
                                           .GetValueOrDefault()
                               },
                           PressureBorderUpperSamples =
                               {
                                   Value =
                                       pressureProfile
                                           .PressureBorderUpperSamples
                                           .GetValueOrDefault(
                                               1)
                               },
                           PressureHistoryOffset =
                               {
                                   Value =
                                       pressureProfile
                                           .PressureHistoryOffset
                                           .GetValueOrDefault(
                                               1)
                               },
                           PressureUnit =
                               {
                                   Value =
                                       (byte
                                       )
                                       pressureProfile
                                           .PressureUnit
                                           .GetValueOrDefault(
                                               0)
                               },
                           PressureShowMode =
                               {
                                   Value =
                                       (byte
                                       )
                                       pressureProfile
                                           .PressureShowMode
                                           .GetValueOrDefault(
                                               0)
                               }
                       };
        }

        /// <summary>
        /// Copies current settings, dividing each calibration, border and fuse value by 1000. The
        /// cast to float applies before the division, so the fraction is kept: a stored 1234
        /// becomes 1.234f, and a null becomes 0. Sample counts are not scaled and default to 1.
        /// </summary>
        private ZenmebexDBCurrentProfile GetDB_CurrentProfile(CurrentProfile currentProfile)
        {
            // CalibrationMax calls GetValueOrDefault without an argument while the other scaled
            // members pass 0; for a numeric column both give 0 on null, so all six scaled values
            // behave the same.
            return new ZenmebexDBCurrentProfile
                       {
                           Name = { Value = currentProfile.CurrentProfileName },
                           Note = { Value = currentProfile.Note },
                           CalibrationMax =
                               {
                                   Value =
                                       (float
                                       )
                                       currentProfile.CalibrationMax
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CalibrationMin =
                               {
                                   Value =
                                       (float
                                       )
                                       currentProfile
                                           .CalibrationMin
                                           .GetValueOrDefault(
                                               0)
                                       / 1000.0f
                               },
                           CalibrationOffset =
                               {
                                   Value =
                                       (float
                                       )
                                       currentProfile
                                           .CalibrationOffset
                                           .GetValueOrDefault(
                                               0)
                                       / 1000.0f
                               },
                           CurrentBorderLower =
                               {
                                   Value =
                                       (float
                                       )
                                       currentProfile
                                           .CurrentBorderLower
                                           .GetValueOrDefault(
                                               0)
                                       / 1000.0f
                               },
                           CurrentBorderUpper =
                               {
                                   Value =
                                       (float
                                       )
                                       currentProfile
                                           .CurrentBorderUpper
                                           .GetValueOrDefault(
                                               0)
                                       / 1000.0f
                               },
                           CurrentBorderLowerSamples =
                               {
                                   Value =
                                       currentProfile
                                           .CurrentBorderLowerSamples
                                           .GetValueOrDefault(
                                               1)
                               },
                           CurrentBorderUpperSamples =
                               {
                                   Value =
                                       currentProfile
                                           .CurrentBorderUpperSamples
                                           .GetValueOrDefault(
                                               1)
                               },
                           CurrentFuse =
                               {
                                   Value =
                                       (float
                                       )
                                       currentProfile
                                           .CurrentFuse
                                           .GetValueOrDefault(
                                               0)
                                       / 1000.0f
                               },
                           CurrentFuseSamples =
                               {
                                   Value =
                                       currentProfile
                                           .CurrentFuseSamples
                                           .GetValueOrDefault(
                                               1)
                               }
                       };
        }

        /// <summary>
        /// Fills eight sub-objects through their own converters. The converters for press data,
        /// pressure, current and timeout set read members of their argument directly, so a null
        /// sub-entity there throws and LoadDatabaseEntity returns false.
        /// </summary>
        private ZenmebexDBGeneralParameterization GetDB_GeneralParameterization(
            GeneralParameterization generalParameterization)
        {
            return new ZenmebexDBGeneralParameterization
                       {
                           Name = { Value = generalParameterization.GeneralParameterizationName },
                           Note = { Value = generalParameterization.Note },
                           RealTimeClock = this.GetDB_RealTimeClock(generalParameterization.RealTimeClock),
                           AccessCode = this.GetDB_AccessCode(generalParameterization.AccessCode),
                           BatteryData = this.GetDB_BatteryData(generalParameterization.BatteryData),
                           DeviceConfiguration =
                               this.GetDB_DeviceConfiguration(generalParameterization.DeviceConfiguration),
                           PressDataGeneral = this.GetDB_PressDataGeneral(generalParameterization.PressDataGeneral),
                           PressureGeneral = this.GetDB_PressureGeneral(generalParameterization.PressureGeneral),
                           CurrentGeneral = this.GetDB_CurrentGeneral(generalParameterization.CurrentGeneral),
                           TimeoutSetGeneral = GetDB_TimeoutSetGeneral(generalParameterization.TimeoutSetGeneral)
                       };
        }

        /// <summary>
        /// TimeoutValueMin and TimeoutValueMax are read without GetValueOrDefault and cast straight
        /// to uint. No default is substituted here, unlike the profile converters.
        /// </summary>
        private ZenmebexDBTimeoutSetGeneral GetDB_TimeoutSetGeneral(TimeoutSetGeneral timeoutSetGeneral)
        {
            return new ZenmebexDBTimeoutSetGeneral
                       {
                           Name = { Value = timeoutSetGeneral.TimeoutSetGeneralName },
                           Note = { Value = timeoutSetGeneral.Note },
                           TimeoutValueMin =
                               {
                                   Value =
                                       (uint
                                       )
                                       timeoutSetGeneral.TimeoutValueMin
                               },
                           TimeoutValueMax =
                               {
                                   Value =
                                       (uint
                                       )
                                       timeoutSetGeneral.TimeoutValueMax
                               },
                       };
        }

        /// <summary>
        /// Copies the allowed ranges for current values. Every current bound is divided by 1000, as
        /// in GetDB_CurrentProfile, so profile values and their limits share one scale. For
        /// example, a stored CurrentFuseMax of 5000 becomes 5.0f and compares directly with a
        /// profile CurrentFuse of 2500, read as 2.5f. Sample count bounds default to 1 and are not
        /// scaled; other nulls become 0.
        /// </summary>
        private ZenmebexDBCurrentGeneral GetDB_CurrentGeneral(CurrentGeneral currentGeneral)
        {
            // The float cast again applies before the division by 1000.0f, so a bound such as 750
            // is read as 0.75f rather than being truncated to zero.
            return new ZenmebexDBCurrentGeneral
                       {
                           Name = { Value = currentGeneral.CurrentGeneralName },
                           Note = { Value = currentGeneral.Note },
                           CurrentBorderLowerMin =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CurrentBorderLowerMin
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CurrentBorderLowerMax =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CurrentBorderLowerMax
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CurrentBorderLowerSamplesMin =
                               {
                                   Value =
                                       currentGeneral.CurrentBorderLowerSamplesMin.GetValueOrDefault(1)
                               },
                           CurrentBorderLowerSamplesMax =
                               {
                                   Value =
                                       currentGeneral.CurrentBorderLowerSamplesMax
                                           .GetValueOrDefault(
                                               1)
                               },
                           CurrentBorderUpperMin =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CurrentBorderUpperMin
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CurrentBorderUpperMax =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CurrentBorderUpperMax
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CurrentBorderUpperSamplesMin =
                               {
                                   Value =
                                       currentGeneral.CurrentBorderUpperSamplesMin.GetValueOrDefault(1)
                               },
                           CurrentBorderUpperSamplesMax =
                               {
                                   Value =
                                       currentGeneral.CurrentBorderUpperSamplesMax.GetValueOrDefault(1)
                               },
                           CurrentFuseMin =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CurrentFuseMin
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CurrentFuseMax =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CurrentFuseMax
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CurrentFuseSamplesMin =
                               {
                                   Value =
                                       currentGeneral.CurrentFuseSamplesMin.GetValueOrDefault(1)
                               },
                           CurrentFuseSamplesMax =
                               {
                                   Value =
                                       currentGeneral.CurrentFuseSamplesMax.GetValueOrDefault(1)
                               },
                           CalibrationMinMin =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CalibrationMinMin
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CalibrationMinMax =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CalibrationMinMax
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CalibrationMaxMin =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CalibrationMaxMin
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CalibrationMaxMax =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CalibrationMaxMax
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CalibrationOffsetMin =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CalibrationOffsetMin
                                           .GetValueOrDefault()
                                       / 1000.0f
                               },
                           CalibrationOffsetMax =
                               {
                                   Value =
                                       (float
                                       )
                                       currentGeneral
                                           .CalibrationOffsetMax
                                           .GetValueOrDefault()
                                       / 1000.0f
                               }
                       };
        }

        /// <summary>
        /// Copies the allowed pressure ranges in the same way as GetDB_PressureProfile: no scaling,
        /// casts to double, and null bounds become 0. Sample and history offset bounds default to
        /// 1, and the unit bounds are cast to byte with 0 as their default.
        /// </summary>
        private ZenmebexDBPressureGeneral GetDB_PressureGeneral(PressureGeneral pressureGeneral)
        {
            // Each Min and Max pair is read separately, and no check is made that Min does not
            // exceed Max, so the bounds reach the model exactly as stored.
            return new ZenmebexDBPressureGeneral
                       {

                           Name = { Value = pressureGeneral.PressureGeneralName },
                           Note = { Value = pressureGeneral.Note },
                           PressureBorderLowerMin =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .PressureBorderLowerMin
                                           .GetValueOrDefault()
                               },
                           PressureBorderLowerMax =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .PressureBorderLowerMax
                                           .GetValueOrDefault()
                               },
                           PressureBorderLowerSamplesMin =
                               {
                                   Value =
                                       pressureGeneral.PressureBorderLowerSamplesMin.GetValueOrDefault(1)
                               },
                           PressureBorderLowerSamplesMax =
                               {
                                   Value =
                                       pressureGeneral.PressureBorderLowerSamplesMax.GetValueOrDefault(1)
                               },
                           PressureBorderUpperMin =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .PressureBorderUpperMin
                                           .GetValueOrDefault()
                               },
                           PressureBorderUpperMax =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .PressureBorderUpperMax
                                           .GetValueOrDefault()
                               },
                           PressureBorderUpperSamplesMin =
                               {
                                   Value =
                                       pressureGeneral.PressureBorderUpperSamplesMin.GetValueOrDefault(1)
                               },
                           PressureBorderUpperSamplesMax =
                               {
                                   Value =
                                       pressureGeneral.PressureBorderUpperSamplesMax.GetValueOrDefault(1)
                               },
                           PressureHistoryOffsetMin =
                               {
                                   Value =
                                       pressureGeneral
                                           .PressureHistoryOffsetMin
                                           .GetValueOrDefault(1)
                               },
                           PressureHistoryOffsetMax =
                               {
                                   Value =
                                       pressureGeneral
                                           .PressureHistoryOffsetMax
                                           .GetValueOrDefault(1)
                               },
                           MinPressureMin =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .MinPressureMin
                                           .GetValueOrDefault()
                               },
                           MinPressureMax =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .MinPressureMax
                                           .GetValueOrDefault()
                               },
                           CustomPressureBorder1Min =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .CustomPressureBorder1Min
                                           .GetValueOrDefault()
                               },
                           CustomPressureBorder1Max =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .CustomPressureBorder1Max
                                           .GetValueOrDefault()
                               },
                           HoldPressureMin =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .HoldPressureMin
                                           .GetValueOrDefault()
                               },
                           HoldPressureMax =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .HoldPressureMax
                                           .GetValueOrDefault()
                               },
                           BurstPressureMin =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .BurstPressureMin
                                           .GetValueOrDefault()
                               },
                           BurstPressureMax =
                               {
                                   Value =
                                       (double
                                       )
                                       pressureGeneral
                                           .BurstPressureMax
                                           .GetValueOrDefault()
                               },
                           PressureUnitMin =
                               {
                                   Value =
                                       (byte)
                                       pressureGeneral.PressureUnitMin.GetValueOrDefault()
                               },
                           PressureUnitMax =
                               {
                                   Value =
                                       (byte)
                                       pressureGeneral.PressureUnitMax.GetValueOrDefault()
                               }

                       };
        }

        /// <summary>
        /// Copies device-wide press data limits and settings. Here every null becomes the default
        /// of its type rather than the fixed defaults GetDB_PressDataProfile uses. For example, a
        /// null SleepTimeMin reads as 0, while a profile's null SleepTime reads as 300000. Values
        /// are only cast to the model types, never rescaled.
        /// </summary>
        private ZenmebexDBPressDataGeneral GetDB_PressDataGeneral(PressDataGeneral pressDataGeneral)
        {
            // Some members are cast (to uint, short, byte, ushort, float or double) and others are
            // copied as they come, so each model member's type follows the cast shown beside it.
            return new ZenmebexDBPressDataGeneral
                       {

                           Name = { Value = pressDataGeneral.PressDataGeneralName },
                           Note = { Value = pressDataGeneral.Note },
                           PresampleDelayMin =
                               {
                                   Value =
                                       pressDataGeneral
                                           .PresampleDelayMin
                                           .GetValueOrDefault()
                               },
                           PresampleDelayMax =
                               {
                                   Value =
                                       pressDataGeneral
                                           .PresampleDelayMax
                                           .GetValueOrDefault()
                               },
                           CrimpsBonus =
                               {
                                   Value =
                                       pressDataGeneral
                                           .CrimpsBonus
                                           .GetValueOrDefault()
                               },
                           CrimpsMax =
                               {
                                   Value =
                                       (uint
                                       )
                                       pressDataGeneral
                                           .CrimpsMax
                                           .GetValueOrDefault()
                               },
                           PcbTemperatureHysteresis =
                               {
                                   Value =
                                       (short
                                       )
                                       pressDataGeneral
                                           .PcbTemperatureHysteresis
                                           .GetValueOrDefault()
                               },
                           PcbTemperatureMax =
                               {
                                   Value =
                                       (short
                                       )
                                       pressDataGeneral
                                           .PcbTemperatureMax
                                           .GetValueOrDefault()
                               },
                           ErrorSignalsInOperationMin =
                               {
                                   Value =
                                       pressDataGeneral.ErrorSignalsInOperationMin.GetValueOrDefault()
                               },
                           ErrorSignalsInOperationMax =
                               {
                                   Value =
                                       pressDataGeneral.ErrorSignalsInOperationMax.GetValueOrDefault()
                               },
                           ErrorSignalsNotInOperationMin =
                               {
                                   Value =
                                       pressDataGeneral.ErrorSignalsNotInOperationMin.GetValueOrDefault()
                               },
                           ErrorSignalsNotInOperationMax =
                               {
                                   Value =
                                       pressDataGeneral.ErrorSignalsNotInOperationMax.GetValueOrDefault()
                               },
                           SleepTimeMax =
                               {
                                   Value =
                                       (uint
                                       )
                                       pressDataGeneral.SleepTimeMax.GetValueOrDefault()
                               },
                           SleepTimeMin =
                               {
                                   Value =
                                       (uint
                                       )
                                       pressDataGeneral.SleepTimeMin.GetValueOrDefault()
                               },
                           WhiteLEDDurationMax =
                               {
                                   Value =
                                       (uint
                                       )
                                       pressDataGeneral.WhiteLEDDurationMax.GetValueOrDefault()
                               },
                           WhiteLEDDurationMin =
                               {
                                   Value =
                                       (uint
                                       )
                                       pressDataGeneral.WhiteLEDDurationMin.GetValueOrDefault()
                               },
                           PWMDutyCycle =
                               {
                                   Value =
                                       (byte
                                       )
                                       pressDataGeneral
                                           .PWMDutyCycle
                                           .GetValueOrDefault()
                               },
                           PWMValveTime =
                               {
                                   Value =
                                       (ushort
                                       )
                                       pressDataGeneral
                                           .PWMValveTime
                                           .GetValueOrDefault()
                               },
                           WhiteLEDConfigurableMax =
                               {
                                   Value =
                                       pressDataGeneral
                                           .WhiteLEDConfigurableMax
                                           .GetValueOrDefault()
                               },
                           WhiteLEDConfigurableMin =
                               {
                                   Value =
                                       pressDataGeneral
                                           .WhiteLEDConfigurableMin
                                           .GetValueOrDefault()
                               },
                           BendDetectionActivate =
                               {
                                   Value =
                                       pressDataGeneral
                                           .BendDetectionActivate
                                           .GetValueOrDefault()
                               },
                           BendDetectionMinPressure =
                               {
                                   Value =
                                       (float
                                       )
                                       pressDataGeneral
                                           .BendDetectionMinPressure
                                           .GetValueOrDefault()
                               },
                           BendDetectionPlateauLength =
                               {
                                   Value =
                                       pressDataGeneral
                                           .BendDetectionPlateauLength
                                           .GetValueOrDefault()
                               },
                           BendDetectionStepCount =
                               {
                                   Value =
                                       pressDataGeneral
                                           .BendDetectionStepCount
                                           .GetValueOrDefault()
                               },
                           BendDetectionStepHeight =
                               {
                                   Value =
                                       (float
                                       )
                                       pressDataGeneral
                                           .BendDetectionStepHeight
                                           .GetValueOrDefault()
                               },
                           OffsetRunback =
                               {
                                   Value =
                                       (float
                                       )
                                       pressDataGeneral
                                           .OffsetRunback
                                           .GetValueOrDefault()
                               },
                           CrimpConsumption =
                               {
                                   Value =
                                       (float
                                       )
                                       pressDataGeneral
                                           .CrimpConsumption
                                           .GetValueOrDefault()
                               },
                           AutoTrackingConsumption =
                               {
                                   Value =
                                       (double
                                       )
                                       pressDataGeneral
                                           .AutoTrackingConsumption
                                           .GetValueOrDefault()
                               },
                           EnergyIntegralMinutes =
                               {
                                   Value =
                                       pressDataGeneral
                                           .EnergyIntegralMinutes.GetValueOrDefault()
                               },
                           EnergyIntegralLimitLower =
                               {
                                   Value =
                                       pressDataGeneral
                                           .EnergyIntegralLimitLower
                                           .GetValueOrDefault()
                               },
                           EnergyIntegralLimitUpper =
                               {
                                   Value =
                                       (ushort
                                       )
                                       pressDataGeneral
                                           .EnergyIntegralLimitUpper
                                           .GetValueOrDefault()
                               },
                           EnergyIntegralTemperatureLower =
                               {
                                   Value =
                                       (byte
                                       )
                                       pressDataGeneral
                                           .EnergyIntegralTemperatureLower
                                           .GetValueOrDefault()
                               },
                           EnergyIntegralTemperatureUpper =
                               {
                                   Value =
                                       (byte
                                       )
                                       pressDataGeneral
                                           .EnergyIntegralTemperatureUpper
                                           .GetValueOrDefault()
                               },
                           MaxFailedOperationsRunningMotor =
                               {
                                   Value =
                                       pressDataGeneral
                                           .MaxFailedOperationsRunningMotor
                                           .GetValueOrDefault()
                               },
                           EndSwitchDelay =
                               {
                                   Value =
                                       pressDataGeneral
                                           .EndSwitchDelay
                                           .GetValueOrDefault()
                               },
                           ForbidSingleCycleAfterBonus =
                               {
                                   Value =
                                       pressDataGeneral
                                           .ForbidSingleCycleAfterBonus
                                           .GetValueOrDefault()
                               },
                           BLEAdvertisement =
                               {
                                   Value =
                                       pressDataGeneral
                                           .BLEAdvertisement
                                           .GetValueOrDefault()
                               },
                           BurstCurrentBorder =
                               {
                                   Value =
                                       pressDataGeneral
                                           .BurstCurrentBorder
                                           .GetValueOrDefault()
                               },
                           BurstCurrentHysteresis =
                               {
                                   Value =
                                       pressDataGeneral
                                           .BurstCurrentHysteresis
                                           .GetValueOrDefault()
                               },
                           BurstCurrentCounterMax =
                               {
                                   Value =
                                       pressDataGeneral
                                           .BurstCurrentCounterMax
                                           .GetValueOrDefault()
                               },
                           AllowedPressureUnits =
                               {
                                   Value =
                                       pressDataGeneral
                                           .AllowedPressureUnits
                                           .GetValueOrDefault()
                               }
                       };
        }
    }
}
