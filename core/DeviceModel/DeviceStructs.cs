/*
 * Defines the byte layouts of the tool's blocks so that DeviceModelNG2016's helpers can turn each
 * one into the tool's bytes and back. NG2016Struct2ByteArray sizes its buffer with Marshal.SizeOf,
 * and ByteArray2NG2016Struct fills a struct from a buffer of that size, so the declared field
 * order and types alone fix every offset. Larger blocks nest smaller ones: a user profile holds an
 * information part and a parameter part, the main block holds configuration, battery and parameter
 * parts, and the counter block holds three statistics. Dates and times stay as raw char fields,
 * and ProjectData_Struct and HistoryData_Struct add read-only DateTime views of them.
 */
namespace iPressNG16.core.DeviceModel
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using ExtensionMethods;

    // The tool's data blocks as byte layouts: sequential, packed (Pack = 1), little endian as the
    // tool's controller stores them, chars one byte each (ANSI), bools one byte. Text fields and
    // lists have fixed lengths (SizeConst), chosen here as follows:
    //   dates "ddMMyy" and times "HHmmss": 6 chars; serial number, material number: 16;
    //   parameter string "<SAPID>.rev<n>": 32; APN name, user, password: 50 (the model's limit);
    //   MQTT broker domain 32, user 16, password 32 (the model's limits); server IP: 4 bytes;
    //   battery-supplier article name 32, article and serial number 16;
    //   user profile name 32 and description 64; project texts 32, project remark 64;
    //   failed-crimp pointers: 10 per list.
    // Constructors allocate every array at its layout length, so a new struct converts to bytes.

    /// <summary>
    /// How the tool shows the pressure of a profile; the tool's number is passed on unchanged.
    /// </summary>
    public enum IPressureShowMode : byte
    {
    }

    /// <summary>
    /// With Pack = 1 the fields add up to 77 bytes with no padding: 30 for the pressure part, 15
    /// for the currents, 12 for the signal, sleep and LED fields, and 20 for the timeouts. The same
    /// layout serves the active profile inside IPressData_Struct, each profile's Parameter and both
    /// value-limit blocks, so adding, removing or reordering a field shifts every later byte in all
    /// of them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct UserProfileParameter_Struct
    {
        public float CustomPressureBorder1;
        public float HoldPressure;
        public float BurstPressure;
        public float MinPressure;
        public byte MaxPressureConfigurable;
        public float PressureBorderLower;
        public byte PressureBorderLowerSamples;
        public float PressureBorderUpper;
        public byte PressureBorderUpperSamples;
        public byte PressureHistoryOffset;
        public byte PressureUnit;
        /// <summary>
        /// This is marshalled as its byte base type, one byte. Because the enum names no values,
        /// the field holds whatever number the tool sends.
        /// </summary>
        public IPressureShowMode PressureShowMode;

        // Currents in mA.
        public ushort CalibrationMax;
        public ushort CalibrationMin;
        public ushort CalibrationOffset;
        public ushort CurrentBorderLower;
        public byte CurrentBorderLowerSamples;
        public ushort CurrentBorderUpper;
        public byte CurrentBorderUpperSamples;
        public ushort CurrentFuse;
        public byte CurrentFuseSamples;

        public byte ErrorSignalsInOperation;
        public byte ErrorSignalsNotInOperation;
        public ushort PresampleDelay;
        public ushort SleepTime;
        public ushort RemoteSleepTime;
        public byte WhiteLedConfigurable;
        public ushort WhiteLedDuration;
        public byte RemoteControl;

        /// <summary>
        /// The ten timeouts take 20 bytes in declaration order, with Timeout_0 first.
        /// </summary>
        public ushort Timeout_0;
        public ushort Timeout_1;
        public ushort Timeout_2;
        public ushort Timeout_3;
        public ushort Timeout_4;
        public ushort Timeout_5;
        public ushort Timeout_6;
        public ushort Timeout_7;
        public ushort Timeout_8;
        public ushort Timeout_9;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct UserProfileInformation_Struct
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] Name;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] Description;

        /// <summary>
        /// A struct's parameterless constructor runs only on an explicit new. Default values and
        /// array elements skip it, so their Name and Description stay null.
        /// </summary>
        public UserProfileInformation_Struct()
        {
            Name = new char[32];
            Description = new char[64];
        }
    }

    /// <summary>
    /// This block is 175 bytes: the 2-byte Ident, 96 bytes of name and description, then the
    /// 77-byte parameter part. The model holds five of these, the default profile and four user
    /// profiles.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct UserProfile_Struct
    {
        public ushort Ident;
        public UserProfileInformation_Struct Information;
        public UserProfileParameter_Struct Parameter;

        public UserProfile_Struct()
        {
            Information = new UserProfileInformation_Struct();
            Parameter = new UserProfileParameter_Struct();
        }
    }

    /// <summary>
    /// This block is 13 bytes: Active, the seven module and mode bytes, the 4-byte effective area,
    /// then BatteryType as one byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct DeviceConfiguration_Struct
    {
        /// <summary>
        /// MarshalAs U1 keeps this bool at one byte (0 or 1) instead of the four-byte Win32 BOOL
        /// that the marshaller otherwise uses. Without it, every later offset in the main block
        /// would shift by three.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool Active;
        public byte BluetoothModule;
        public byte GSMModule;
        public byte OLEDModule;
        public byte PressureSensor;
        public byte RTC;
        public byte Valve;
        public byte ProductionMode;
        public float PressureEffectiveArea;
        public byte BatteryType;
    }

    /// <summary>
    /// This block is 32 bytes: nine 2-byte levels, one count byte, two more levels, two
    /// temperatures, the capacity and three reserve bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct Battery_Struct
    {
        // Voltages in mV.
        public ushort BatteryLevel1;
        public ushort BatteryLevel2;
        public ushort BatteryLevel3;
        public ushort BatteryLevel4;
        public ushort BatteryLevelEmpty;
        public ushort BatteryLevelWarn;
        public ushort BatteryLevelError;
        public ushort BatteryLevelErrorInMs;
        public ushort BatteryLevelSampleStop;
        public byte BatterySampleStopSamples;
        public ushort BatteryLevelReserveAutoTracking;
        public ushort BatteryLevelWarnAutoTracking;
        // °C
        public short BatteryTemperatureMax;
        public short BatteryTemperatureLow;
        // 0.1 Ah
        public ushort TotalBatteryCapacity;
        public byte WarningReservesAutoTracking;
        public byte AutoTrackingReserves;
        public byte SleepReserves;
    }

    /// <summary>
    /// The tool's main block: identity, configuration, battery, the active profile and the general
    /// press, clock and access settings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct IPressData_Struct
    {
        /// <summary>
        /// StringToCharArray fills these fixed char fields. A shorter text is padded with NUL and a
        /// longer one is cut at the field's length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] IdString;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] MaterialNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] ParameterString;
        /// <summary>
        /// DateTimeToDateCharArray and DateTimeToTimeCharArray each produce exactly six chars, so
        /// they fill these fields with no separator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] DateProduction;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] TimeProduction;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] DateMaintenance;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] TimeMaintenance;
        public ushort DaysStarted;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] EltezaArticleName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] EltezaArticleNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] EltezaSerialNumber;

        /// <summary>
        /// The nested blocks lie inline. DeviceConfiguration starts at byte 154
        /// (16+16+32+4×6+2+32+16+16), Battery at 167 and UserProfileParameter at 199, which ends at
        /// 276.
        /// </summary>
        public DeviceConfiguration_Struct DeviceConfiguration;
        public Battery_Struct Battery;
        public UserProfileParameter_Struct UserProfileParameter;

        public ushort CrimpsBonus;
        public uint CrimpsMax;
        public short PcbTemperatureHysteresis;
        public short PcbTemperatureMax;
        public byte ValvePwmDutyCycle;
        public ushort ValveTime;
        public byte StopDetectionActivate;
        public float StopDetectionMinPressure;
        public byte StopDetectionPlateauLength;
        public byte StopDetectionStepCount;
        public float StopDetectionStepHeight;
        public float OffsetRunback;
        public float CrimpConsumption;
        public float AutoTrackingConsumption;
        public byte EnergyIntegralMinutes;
        public int EnergyIntegralLimitLower;
        public int EnergyIntegralLimitUpper;
        public int EnergyIntegralTemperatureLower;
        public int EnergyIntegralTemperatureUpper;
        public byte MaxFailedOperationsRunningMotor;
        public ushort EndSwitchDelay;

        public ushort DaysMax;
        public byte DaysBonus;
        public byte CrimpsActivateServiceInterval;
        public byte AutoTrackingPeriod;

        /// <summary>
        /// Each char is one byte in the block, so the three APN fields together take 150 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public char[] ApnName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public char[] ApnUser;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public char[] ApnPassword;
        /// <summary>
        /// As a number, the PIN cannot keep leading zeros: both 0012 and 12 store 12.
        /// </summary>
        public ushort SimPin;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] ServerIpAddress;
        public ushort ServerPort;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] MqttBrokerDomain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] MqttUser;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] MqttPassword;

        public IPressData_Struct()
        {
            IdString = new char[16];
            MaterialNumber = new char[16];
            ParameterString = new char[32];
            DateProduction = new char[6];
            TimeProduction = new char[6];
            DateMaintenance = new char[6];
            TimeMaintenance = new char[6];
            EltezaArticleName = new char[32];
            EltezaArticleNumber = new char[16];
            EltezaSerialNumber = new char[16];
            ApnName = new char[50];
            ApnUser = new char[50];
            ApnPassword = new char[50];
            ServerIpAddress = new byte[4];
            MqttBrokerDomain = new char[32];
            MqttUser = new char[16];
            MqttPassword = new char[32];
        }
    }

    /// <summary>
    /// Statistics of one counting period (since production, since maintenance or of a project).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct CounterStatistic_Struct
    {
        /// <summary>
        /// Each statistic is 32 bytes: the count and hours (8), two 2-byte error counts, then five
        /// floats.
        /// </summary>
        public uint Crimpcount;
        public float OperatingHours;
        public ushort ErrorRunningMotorCount;
        public ushort ErrorNotRunningMotorCount;
        public float PressureMin;
        public float PressureMax;
        public float PressureMean;
        public float PressureStandardDeviation;
        public float CurrentConsumptionInAh;
    }

    /// <summary>
    /// This block is 176 bytes. The three statistics sit at offsets 0, 32 and 64, followed by two
    /// lists of ten 4-byte values. ResetMode names Total and Delta as the counters a reset zeroes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct CounterData_Struct
    {
        public CounterStatistic_Struct Total;
        public CounterStatistic_Struct Delta;
        public CounterStatistic_Struct Project;

        /// <summary>
        /// Total crimp counts at which a crimp failed; 0 marks an unused slot.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] FailedCrimpsPointerRunningMotor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] FailedCrimpsPointerNotRunningMotor;

        public CounterData_Struct()
        {
            FailedCrimpsPointerRunningMotor = new uint[10];
            FailedCrimpsPointerNotRunningMotor = new uint[10];
        }
    }

    /// <summary>
    /// This block is 221 bytes: the enabled byte, the 4-byte start count, four 6-char date and time
    /// fields, four 32-char texts and the 64-char remark.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct ProjectData_Struct
    {
        public byte ProjectEnabled;
        public uint ProjectCrimpcountStart;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] DateProjectStart;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] TimeProjectStart;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] DateProjectEnd;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] TimeProjectEnd;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] ProjectName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] ProjectCompany;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] ProjectOperator;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] ProjectClient;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] ProjectRemark;

        public ProjectData_Struct()
        {
            DateProjectStart = new char[6];
            TimeProjectStart = new char[6];
            DateProjectEnd = new char[6];
            TimeProjectEnd = new char[6];
            ProjectName = new char[32];
            ProjectCompany = new char[32];
            ProjectOperator = new char[32];
            ProjectClient = new char[32];
            ProjectRemark = new char[64];
        }

        /// <summary>
        /// Start date and time as written by the start of a project; DateTime.MinValue when they
        /// do not read as ddMMyy and HHmmss.
        /// </summary>
        public DateTime DateProjectStartTimestamp => DateProjectStart.CharArraysToDateTime(TimeProjectStart, DateTimeStyles.None);

        /// <summary>
        /// The end fields are read with the same rule. An all-NUL pair gives a string of twelve
        /// NULs, which fails "ddMMyyHHmmss" and yields DateTime.MinValue.
        /// </summary>
        public DateTime DateProjectEndTimestamp => DateProjectEnd.CharArraysToDateTime(TimeProjectEnd, DateTimeStyles.None);
    }

    /// <summary>
    /// One entry of the tool's crimp history.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct HistoryData_Struct
    {
        /// <summary>
        /// Each entry is 30 bytes with no padding.
        /// </summary>
        public uint ToolOperationID;
        /// <summary>
        /// Unix time in seconds (UTC), as the tool's clock counts.
        /// </summary>
        public uint OperationDate;
        /// <summary>
        /// The temperature is one signed byte, so it ranges from -128 to 127.
        /// </summary>
        public sbyte Temperature;
        public float Pressure;
        /// <summary>
        /// Stroke time in 4 ms units.
        /// </summary>
        public ushort OperatingTime;
        public ushort BatteryVoltageMain;
        public ushort CurrentConsumption;
        public byte OperationStop;
        public byte OperationInfo;
        public byte Precision;
        public float Latitude;
        public float Longitude;

        /// <summary>
        /// The stored seconds are added to the Unix epoch in UTC. For example, 86400 gives midnight
        /// one day after the epoch, and the result's Kind stays Utc.
        /// </summary>
        public DateTime OperationDateTime => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(OperationDate);
    }
}
