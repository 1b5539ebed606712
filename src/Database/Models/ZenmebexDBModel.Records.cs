/*
 * Holds the nested record classes that ZenmebexDBModel uses for parameter sets stored in client
 * databases. Most properties are ZenmebexAttribute<T> instances created inline with a pair of
 * arguments, and string properties get a third argument, so a new record never starts with those
 * properties null. Construction cascades downward. A new revision builds five tool profiles, and
 * each profile built with true gets a fresh profile parameterization and an empty state table.
 * That parameterization's timeout set fills itself with ten timeouts. The classes only carry
 * values: no code here reads or writes a database, and none raises change notifications.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using iPressNG16.core.DeviceModel;


namespace iPressNG2016.Desktop.Database.Models
{
    /// <summary>
    /// Models available parameters of the real iPress used in the client databases
    /// </summary>
    public partial class ZenmebexDBModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Parameters of the battery
        /// </summary>
        public class ZenmebexDBBatteryData
        {
            /// <summary>
            /// Note and Name recur on almost every record with the same string arguments. A change
            /// to their third argument here does not carry over to the other classes; each copy
            /// must be edited separately.
            /// </summary>
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            /// <summary>
            /// A byte property paired with 1 and 255, so the pair spans every byte value except
            /// zero.
            /// </summary>
            public ZenmebexAttribute<byte> BatterySampleStopSamples { get; set; } = new ZenmebexAttribute<byte>(1, 255);
            // Measured in V
            public ZenmebexAttribute<double> BatteryLevelSampleStop { get; set; } = new ZenmebexAttribute<double>(1, 40);
            // Measured in V
            public ZenmebexAttribute<double> BatteryLevelEmpty { get; set; } = new ZenmebexAttribute<double>(1, 40);
            /// <summary>
            /// Each Original property sits beside a working value with the same argument pair. The
            /// two are independent objects, and nothing in this class copies one into the other.
            /// </summary>
            public ZenmebexAttribute<double> BatteryLevelEmptyOriginal { get; set; } = new ZenmebexAttribute<double>(1, 40);
            // Measured in V
            public ZenmebexAttribute<double> BatteryLevelWarn { get; set; } = new ZenmebexAttribute<double>(1, 40);
            /// <summary>
            /// Paired with BatteryLevelWarn the same way BatteryLevelEmptyOriginal is paired with
            /// BatteryLevelEmpty.
            /// </summary>
            public ZenmebexAttribute<double> BatteryLevelWarnOriginal { get; set; } = new ZenmebexAttribute<double>(1, 40);
            // Measured in °C
            public ZenmebexAttribute<short> BatteryTemperatureMax { get; set; } = new ZenmebexAttribute<short>(0, 100);
            // Measured in °C
            public ZenmebexAttribute<short> BatteryTemperatureLow { get; set; } = new ZenmebexAttribute<short>(-50, 50);
            // Measured in V
            public ZenmebexAttribute<double> BatteryLevel1 { get; set; } = new ZenmebexAttribute<double>(1, 40);
            // Measured in V
            public ZenmebexAttribute<double> BatteryLevel2 { get; set; } = new ZenmebexAttribute<double>(1, 40);
            // Measured in V
            public ZenmebexAttribute<double> BatteryLevel3 { get; set; } = new ZenmebexAttribute<double>(1, 40);
            // Measured in V
            public ZenmebexAttribute<double> BatteryLevel4 { get; set; } = new ZenmebexAttribute<double>(1, 40);
            // Measured in V
            public ZenmebexAttribute<double> BatteryLevelError { get; set; } = new ZenmebexAttribute<double>(13.5, 17.5);
            // Measured in ms
            public ZenmebexAttribute<ushort> BatteryLevelErrorInMs { get; set; } = new ZenmebexAttribute<ushort>(0, 2000);
            // Measured in Ah
            public ZenmebexAttribute<float> TotalBatteryCapacity { get; set; } = new ZenmebexAttribute<float>(0, 10f);
            /// <summary>
            /// The three reserve properties are bytes with small pairs (0 to 50, 0 to 50, 0 to 5)
            /// and no unit comment, unlike the voltage properties around them.
            /// </summary>
            public ZenmebexAttribute<byte> WarningReservesAutoTracking { get; set; } = new ZenmebexAttribute<byte>(0, 50);
            public ZenmebexAttribute<byte> AutoTrackingReserves { get; set; } = new ZenmebexAttribute<byte>(0, 50);
            public ZenmebexAttribute<byte> SleepReserves { get; set; } = new ZenmebexAttribute<byte>(0, 5);
            // Measured in V
            public ZenmebexAttribute<double> BatteryLevelWarnToolTrackingOriginal { get; set; } = new ZenmebexAttribute<double>(1, 40);
            /// <summary>
            /// This property has no unit comment of its own. It shares the 1 to 40 pair used by the
            /// voltage properties above.
            /// </summary>
            public ZenmebexAttribute<double> BatteryLevelReservesToolTrackingOriginal { get; set; } = new ZenmebexAttribute<double>(1, 40);

            /// <summary>
            /// BatteryType is stored here as a byte with the pair 0 and 2. It is a separate value
            /// from ZenmebexDBBatteryType.BatteryTypeNumber, and nothing in this class links the
            /// two.
            /// </summary>
            public ZenmebexAttribute<byte> BatteryType { get; set; } = new ZenmebexAttribute<byte>(0, 2);
        }

        /// <summary>
        /// Access data for the mobile network and the MQTT broker
        /// </summary>
        public class ZenmebexDBAccessCode
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            /// <summary>
            /// The APN strings take 50 as their third argument, while the MQTT strings further down
            /// take 32 or 16. Each property carries its own figure.
            /// </summary>
            public ZenmebexAttribute<string> APNName { get; set; } = new ZenmebexAttribute<string>(null, null, 50);
            public ZenmebexAttribute<string> APNUser { get; set; } = new ZenmebexAttribute<string>(null, null, 50);
            public ZenmebexAttribute<string> APNPassword { get; set; } = new ZenmebexAttribute<string>(null, null, 50);
            /// <summary>
            /// The first address block gets 1 as its first argument, while blocks 2 to 4 get 0. For
            /// example, 0.x.x.x and 1.x.x.x fall on different sides of the pair given to block 1.
            /// </summary>
            public ZenmebexAttribute<byte> MQTTBrokerIPBlock1 { get; set; } = new ZenmebexAttribute<byte>(1, 255);
            public ZenmebexAttribute<byte> MQTTBrokerIPBlock2 { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            public ZenmebexAttribute<byte> MQTTBrokerIPBlock3 { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            public ZenmebexAttribute<byte> MQTTBrokerIPBlock4 { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            /// <summary>
            /// For the port, the pair 0 and 65535 covers every ushort value.
            /// </summary>
            public ZenmebexAttribute<ushort> MQTTBrokerPort { get; set; } = new ZenmebexAttribute<ushort>(0, 65535);
            /// <summary>
            /// SimPin is an int, but its pair stops at 65535.
            /// </summary>
            public ZenmebexAttribute<int> SimPin { get; set; } = new ZenmebexAttribute<int>(0, 65535);
            /// <summary>
            /// The broker can also be given as a host string beside the four address blocks. Both
            /// forms coexist on the record, and nothing here chooses between them.
            /// </summary>
            public ZenmebexAttribute<string> MQTTBrokerAddress { get; set; } = new ZenmebexAttribute<string>(null, null, 32);
            public ZenmebexAttribute<string> MQTTUser { get; set; } = new ZenmebexAttribute<string>(null, null, 16);
            public ZenmebexAttribute<string> MQTTPassword { get; set; } = new ZenmebexAttribute<string>(null, null, 32);
        }

        /// <summary>
        /// Parameters of the realtime clock
        /// </summary>
        public class ZenmebexDBRealtimeClock
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            /// <summary>
            /// DaysMax is an int, yet its upper argument is short.MaxValue, which is 32767.
            /// </summary>
            public ZenmebexAttribute<int> DaysMax { get; set; } = new ZenmebexAttribute<int>(0, short.MaxValue);
            public ZenmebexAttribute<byte> DaysBonus { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            public ZenmebexAttribute<byte> CrimpsActivateServiceInterval { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            /// <summary>
            /// AutoTrackingPeriod pairs 0 with 240, not the full byte range used by its neighbours.
            /// </summary>
            public ZenmebexAttribute<byte> AutoTrackingPeriod { get; set; } = new ZenmebexAttribute<byte>(0, 240);
        }

        /// <summary>
        /// Parameter revision of the real iPress
        /// </summary>
        public class ZenmebexDBParameterRevision
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            /// <summary>
            /// IsDefault is stored per revision. Nothing in this class keeps it true on only one
            /// revision.
            /// </summary>
            public ZenmebexAttribute<bool> IsDefault { get; set; } = new ZenmebexAttribute<bool>(false, true);
            /// <summary>
            /// The pair 0 and int.MaxValue leaves out negative revision numbers.
            /// </summary>
            public ZenmebexAttribute<int> ParameterRevison { get; set; } = new ZenmebexAttribute<int>(0, int.MaxValue);
            /// <summary>
            /// Each revision builds its own GeneralParameterization instance, so revisions never
            /// share one through this initializer.
            /// </summary>
            public ZenmebexDBGeneralParameterization GeneralParameterization { get; set; } = new ZenmebexDBGeneralParameterization();

            /// <summary>
            /// The minimum firmware version is split into three bytes: build, major and minor. The
            /// hardware revision is a fourth byte, and each one uses the full 0 to 255 pair.
            /// </summary>
            public ZenmebexAttribute<byte> MinimumRequiredFirmwareVersionBuild { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            public ZenmebexAttribute<byte> MinimumRequiredFirmwareVersionMajor { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            public ZenmebexAttribute<byte> MinimumRequiredFirmwareVersionMinor { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            public ZenmebexAttribute<byte> MinimumReqiuredHardwareRevision { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            /// <summary>
            /// The two decimal properties are paired with 0 and decimal.MaxValue and have no unit
            /// comment.
            /// </summary>
            public ZenmebexAttribute<decimal> AdjustmentPressure { get; set; } = new ZenmebexAttribute<decimal>(0, decimal.MaxValue);
            public ZenmebexAttribute<decimal> Tolerance { get; set; } = new ZenmebexAttribute<decimal>(0, decimal.MaxValue);


            /// <summary>
            /// Every new revision starts with five separate profiles, each built with true, named,
            /// at the positions 0 to 4; the first is the default profile. Assigning a new list
            /// through the setter can change that count.
            /// </summary>
            public List<ZenmebexDBToolProfile> ToolProfiles { get; set; } = new[] { 0, 1, 2, 3, 4 }.Select(i => new ZenmebexDBToolProfile(true) { Name = { Value = i == 0 ? "Default" : "Profile " + i }, ToolProfilePosition = { Value = (byte)i }, ToolProfileDefault = { Value = i == 0 } }).ToList();
        }


        /// <summary>
        /// One of the five profiles of a revision: its parameters and its state table
        /// </summary>
        public class ZenmebexDBToolProfile
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            /// <summary>
            /// The pair 0 and 4 matches the five positions that ZenmebexDBParameterRevision assigns
            /// to its default profiles.
            /// </summary>
            public ZenmebexAttribute<byte> ToolProfilePosition { get; set; } = new ZenmebexAttribute<byte>(0, 4);
            /// <summary>
            /// ToolProfileDefault is stored on each profile. A new revision sets it true only on
            /// position 0, but later edits are not checked against the other profiles.
            /// </summary>
            public ZenmebexAttribute<bool> ToolProfileDefault { get; set; } = new ZenmebexAttribute<bool>(false, true);
            public ZenmebexAttribute<byte> RemoteControl { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            /// <summary>
            /// Here PressureShowMode is the IPressureShowMode enum, with 255 cast to that type as
            /// the upper argument. ZenmebexDBPressureProfile has a byte property with the same
            /// name, and the two are separate values.
            /// </summary>
            public ZenmebexAttribute<IPressureShowMode> PressureShowMode { get; set; } = new ZenmebexAttribute<IPressureShowMode>(0, (IPressureShowMode)255);
            /// <summary>
            /// ProfileParameterization and OriginalStateTable have no initializers, so both stay
            /// null unless the constructor is called with true or the caller assigns them.
            /// </summary>
            public ZenmebexDBProfileParameterization ProfileParameterization { get; set; }
            public ZenmebexDBStateTable OriginalStateTable { get; set; }
            /// <summary>
            /// UseOriginalStatetable is a plain bool with no wrapper, so it defaults to false on
            /// every new profile.
            /// </summary>
            public bool UseOriginalStatetable { get; set; }

            /// <summary>
            /// With true the profile gets default parameters and an empty state table; with false
            /// the caller assigns both.
            /// </summary>
            public ZenmebexDBToolProfile(bool createDefaults)
            {
                // When createDefaults is false, the profile leaves both references null. Code
                // reading a profile built that way must assign them or check for null first.
                if (createDefaults)
                {
                    ProfileParameterization = new ZenmebexDBProfileParameterization();
                    // Phases is set to an empty list here because ZenmebexDBStateTable itself
                    // leaves Phases null. Without this line, a default profile's table would have
                    // no list to add phases to.
                    OriginalStateTable = new ZenmebexDBStateTable { Phases = new List<ZenmebexDBPhase>() };
                }
            }
        }

        /// <summary>
        /// Parameters of one tool profile
        /// </summary>
        public class ZenmebexDBProfileParameterization
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            /// <summary>
            /// The four sub-profiles are built inline, so each parameterization owns its own
            /// instances. Building TimeoutSetProfile also runs its constructor, which adds ten
            /// timeouts.
            /// </summary>
            public ZenmebexDBCurrentProfile CurrentProfile { get; set; } = new ZenmebexDBCurrentProfile();
            public ZenmebexDBPressureProfile PressureProfile { get; set; } = new ZenmebexDBPressureProfile();
            public ZenmebexDBPressDataProfile PressDataProfile { get; set; } = new ZenmebexDBPressDataProfile();
            public ZenmebexDBTimeoutSetProfile TimeoutSetProfile { get; set; } = new ZenmebexDBTimeoutSetProfile();
        }

        /// <summary>
        /// The ten timeouts of a tool profile
        /// </summary>
        public class ZenmebexDBTimeoutSetProfile
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            /// <summary>
            /// The 10 is only the starting capacity, which leaves the list empty. The constructor
            /// below fills it. Assigning a new list through the setter replaces those ten entries.
            /// </summary>
            public List<ZenmebexDBTimeout> Timeout { get; set; } = new List<ZenmebexDBTimeout>(10);

            /// <summary>
            /// A new set holds one timeout for each position 0 to 9, its type named after it.
            /// </summary>
            public ZenmebexDBTimeoutSetProfile()
            {
                // The loop counter is a byte so it can be assigned straight to Position.Value. It
                // runs from 0 to 9, which gives the ten entries.
                for (byte i = 0; i < 10; i++)
                {
                    // Each entry gets a Type string built from its index. For example, i = 3 gives
                    // Position 3 and Type "Timeout 3". TimeoutValue is left as its attribute
                    // created it.
                    Timeout.Add(new ZenmebexDBTimeout { Position = { Value = i }, Type = { Value = "Timeout " + i } });
                }
            }
        }

        /// <summary>
        /// One timeout of a tool profile, at its position 0 to 9
        /// </summary>
        public class ZenmebexDBTimeout
        {
            /// <summary>
            /// The pair 0 and 9 matches the ten positions created by ZenmebexDBTimeoutSetProfile.
            /// </summary>
            public ZenmebexAttribute<byte> Position { get; set; } = new ZenmebexAttribute<byte>(0, 9);
            // Measured in ms
            public ZenmebexAttribute<uint> TimeoutValue { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue);
            /// <summary>
            /// A new set fills Type with a generated label rather than a fixed name, yet it takes
            /// the same 256 third argument as Note.
            /// </summary>
            public ZenmebexAttribute<string> Type { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
        }

        /// <summary>
        /// Pressure parameters of a tool profile
        /// </summary>
        public class ZenmebexDBPressureProfile
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            // Measured in bar
            public ZenmebexAttribute<double> CustomPressureBorder1 { get; set; } = new ZenmebexAttribute<double>(0, 800);
            /// <summary>
            /// HoldPressure, BurstPressure and MinPressure share the 0 to 800 pair of
            /// CustomPressureBorder1, but only that property carries the bar comment.
            /// </summary>
            public ZenmebexAttribute<double> HoldPressure { get; set; } = new ZenmebexAttribute<double>(0, 800);
            public ZenmebexAttribute<double> BurstPressure { get; set; } = new ZenmebexAttribute<double>(0, 800);
            public ZenmebexAttribute<double> MinPressure { get; set; } = new ZenmebexAttribute<double>(0, 800);
            public ZenmebexAttribute<bool> MaxPressureConfigureable { get; set; } = new ZenmebexAttribute<bool>(false, true);
            public ZenmebexAttribute<double> PressureBorderLower { get; set; } = new ZenmebexAttribute<double>(0, 800);
            /// <summary>
            /// Each pressure border has a sample count beside it, stored as a short with the pair 1
            /// and 255.
            /// </summary>
            public ZenmebexAttribute<short> PressureBorderLowerSamples { get; set; } = new ZenmebexAttribute<short>(1, 255);
            public ZenmebexAttribute<double> PressureBorderUpper { get; set; } = new ZenmebexAttribute<double>(0, 800);
            public ZenmebexAttribute<short> PressureBorderUpperSamples { get; set; } = new ZenmebexAttribute<short>(1, 255);
            /// <summary>
            /// PressureHistoryOffset is a short paired with 1 and 150, and it has no unit comment.
            /// </summary>
            public ZenmebexAttribute<short> PressureHistoryOffset { get; set; } = new ZenmebexAttribute<short>(1, 150);
            /// <summary>
            /// PressureUnit pairs 0 with 1, so only two values fall inside its pair.
            /// </summary>
            public ZenmebexAttribute<byte> PressureUnit { get; set; } = new ZenmebexAttribute<byte>(0, 1);
            /// <summary>
            /// This byte PressureShowMode is separate from the enum property of the same name on
            /// ZenmebexDBToolProfile. Nothing copies between them.
            /// </summary>
            public ZenmebexAttribute<byte> PressureShowMode { get; set; } = new ZenmebexAttribute<byte>(0, 255);
        }

        /// <summary>
        /// Press data parameters of a tool profile
        /// </summary>
        public class ZenmebexDBPressDataProfile
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            /// <summary>
            /// The two error-signal properties are bytes that span the full 0 to 255 pair.
            /// </summary>
            public ZenmebexAttribute<byte> ErrorSignalsInOperation { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            public ZenmebexAttribute<byte> ErrorSignalsNotInOperation { get; set; } = new ZenmebexAttribute<byte>(0, 255);
            // Measured in ms
            public ZenmebexAttribute<ushort> PresampleDelay { get; set; } = new ZenmebexAttribute<ushort>(0, ushort.MaxValue);
            // Measured in ms
            public ZenmebexAttribute<uint> SleepTime { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue);
            // Measured in ms
            public ZenmebexAttribute<uint> RemoteSleepTime { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue);
            /// <summary>
            /// WhiteLEDConfigureable and WhiteLEDDuration are independent properties, and nothing
            /// here ties the duration to the flag.
            /// </summary>
            public ZenmebexAttribute<bool> WhiteLEDConfigureable { get; set; } = new ZenmebexAttribute<bool>(false, true);
            // Measured in ms
            public ZenmebexAttribute<uint> WhiteLEDDuration { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue);
            /// <summary>
            /// Valid is a plain flag on the record. Nothing in this class sets it from the other
            /// properties.
            /// </summary>
            public ZenmebexAttribute<bool> Valid { get; set; } = new ZenmebexAttribute<bool>(false, true);
        }

        /// <summary>
        /// Current parameters of a tool profile
        /// </summary>
        public class ZenmebexDBCurrentProfile
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
            // Measured in A
            public ZenmebexAttribute<float> CalibrationMax { get; set; } = new ZenmebexAttribute<float>(0, 60);
            /// <summary>
            /// CalibrationMin and CalibrationOffset share the 0 to 60 pair of CalibrationMax, so an
            /// offset below zero falls outside that pair.
            /// </summary>
            public ZenmebexAttribute<float> CalibrationMin { get; set; } = new ZenmebexAttribute<float>(0, 60);
            public ZenmebexAttribute<float> CalibrationOffset { get; set; } = new ZenmebexAttribute<float>(0, 60);
            public ZenmebexAttribute<float> CurrentBorderLower { get; set; } = new ZenmebexAttribute<float>(0, 60);
            /// <summary>
            /// Like the pressure borders, each current border and the fuse have a short sample
            /// count paired with 1 and 255.
            /// </summary>
            public ZenmebexAttribute<short> CurrentBorderLowerSamples { get; set; } = new ZenmebexAttribute<short>(1, 255);
            public ZenmebexAttribute<float> CurrentBorderUpper { get; set; } = new ZenmebexAttribute<float>(0, 60);
            public ZenmebexAttribute<short> CurrentBorderUpperSamples { get; set; } = new ZenmebexAttribute<short>(1, 255);
            public ZenmebexAttribute<float> CurrentFuse { get; set; } = new ZenmebexAttribute<float>(0, 60);
            public ZenmebexAttribute<short> CurrentFuseSamples { get; set; } = new ZenmebexAttribute<short>(1, 255);
        }

        /// <summary>
        /// Logo shown on the display of the real iPress
        /// </summary>
        public class ZenmebexDBDisplayLogo
        {
            /// <summary>
            /// Logos and battery types hold plain values rather than ZenmebexAttribute wrappers, so
            /// they carry no arguments of their own.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// DisplayLogoID is a plain int defaulting to 0, and nothing here sets it.
            /// </summary>
            public int DisplayLogoID { get; set; }
        }

        /// <summary>
        /// Battery type of battery pack
        /// </summary>
        public class ZenmebexDBBatteryType
        {
            public string Name { get; set; }

            /// <summary>
            /// BatteryTypeID is a plain int and BatteryTypeNumber is a plain byte. Both default to
            /// 0 on a new instance.
            /// </summary>
            public int BatteryTypeID { get; set; }

            public byte BatteryTypeNumber { get; set; }
        }

        /// <summary>
        /// State table of firmware state machine
        /// </summary>
        public class ZenmebexDBStateTable
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);

            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);

            /// <summary>
            /// StateTableID is a plain int, unlike the wrapped properties around it, and it
            /// defaults to 0.
            /// </summary>
            public int StateTableID { get; set; }

            /// <summary>
            /// FullStateTable wraps an XElement with two null arguments and no third one.
            /// </summary>
            public ZenmebexAttribute<XElement> FullStateTable { get; set; } = new ZenmebexAttribute<XElement>(null, null);

            /// <summary>
            /// Phases has no initializer, so it is null on a table created here. Only the
            /// ZenmebexDBToolProfile constructor called with true gives a table an empty list.
            /// </summary>
            public List<ZenmebexDBPhase> Phases { get; set; }
        }

        /// <summary>
        /// Phases of firmware state machine
        /// </summary>
        public class ZenmebexDBPhase
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256);

            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256);

            /// <summary>
            /// The phase definition is held as an XElement, wrapped with the same two null
            /// arguments as FullStateTable.
            /// </summary>
            public ZenmebexAttribute<XElement> Definition { get; set; } = new ZenmebexAttribute<XElement>(null, null);

            public ZenmebexAttribute<string> PhaseName { get; set; } = new ZenmebexAttribute<string>(null, null, 256);

            public ZenmebexAttribute<string> PhaseType { get; set; } = new ZenmebexAttribute<string>(null, null, 256);
        }

        /// <summary>
        /// Parameters of state machine of firmware
        /// </summary>
        public class ZenmebexDBParameter
        {
            /// <summary>
            /// ParameterID has a private setter, so only the constructor can set it.
            /// </summary>
            public int ParameterID { get; private set; }
            public ZenmebexAttribute<string> ParameterNote { get; set; }  = new ZenmebexAttribute<string>(null, null, 256);
            public ZenmebexAttribute<string> ParameterSAPID { get; set; } = new ZenmebexAttribute<string>(null, null, 256);

            public ZenmebexDBParameter(int parameterId = -1)
            {
                // When the caller passes no id, ParameterID is -1.
                ParameterID = parameterId;
            }
        }
    }
}
