namespace iPressNG16.core.DeviceModel
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The data of one connected tool, block by block as read from it, and the conversion of the
    /// blocks to and from the tool's bytes.
    /// </summary>
    public class DeviceModelNG2016
    {
        /// <summary>
        /// Number of crimp history entries the tool keeps; history offsets run from 0 (newest)
        /// to MAX_HISTORY_DATA - 1.
        /// </summary>
        public const ushort MAX_HISTORY_DATA = 2000;

        private readonly HistoryData_Struct[] _historyData = new HistoryData_Struct[MAX_HISTORY_DATA];

        public DeviceModelNG2016()
        {
            iPressData = new IPressData_Struct();
            iPressDataOriginal = new IPressData_Struct();
            counterData = new CounterData_Struct();
            projectData = new ProjectData_Struct();
            ValueLimitsLower = new UserProfileParameter_Struct();
            ValueLimitsUpper = new UserProfileParameter_Struct();
            // The default profile and the four user profiles.
            UserProfileData = new[] { new UserProfile_Struct(), new UserProfile_Struct(), new UserProfile_Struct(), new UserProfile_Struct(), new UserProfile_Struct() };
        }

        public IPressData_Struct iPressData { get; set; }

        /// <summary>
        /// iPressData as it was read from the tool, before any change made here.
        /// </summary>
        public IPressData_Struct iPressDataOriginal { get; set; }

        public CounterData_Struct counterData { get; set; }

        public ProjectData_Struct projectData { get; set; }

        public UserProfile_Struct[] UserProfileData { get; set; }

        public UserProfileParameter_Struct ValueLimitsLower { get; set; }

        public UserProfileParameter_Struct ValueLimitsUpper { get; set; }

        /// <summary>
        /// The tool's first 128 bytes: firmware version major, minor, build, then the hardware
        /// revision.
        /// </summary>
        public byte[] First128Byte { get; set; }

        /// <summary>
        /// Kind of mobile identifier in byte 0, then the IMSI or ESN as NUL-terminated ASCII.
        /// </summary>
        public byte[] ImsiEsm { get; set; }

        /// <summary>
        /// True when the tool's firmware is this version or newer.
        /// </summary>
        public bool CheckMinFirmwareVersion(byte major, byte minor, byte build)
        {
            return new Version(First128Byte[0], First128Byte[1], First128Byte[2]) >= new Version(major, minor, build);
        }

        /// <summary>
        /// The history entry at this offset back from the newest crimp, as last read.
        /// </summary>
        public HistoryData_Struct GetHistoryData(ushort index)
        {
            return _historyData[index];
        }

        public void SetHistoryData(ushort index, HistoryData_Struct data)
        {
            _historyData[index] = data;
        }

        public static float PressureBarToPSI(float pressure)
        {
            return pressure * 14.503774f;
        }

        public static byte[] NG2016Struct2ByteArray<T>(T data) where T : struct
        {
            var bytes = new byte[Marshal.SizeOf(typeof(T))];
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(data, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return bytes;
        }

        /// <summary>
        /// Reads a block; bytes missing at the end of a short block read as 0.
        /// </summary>
        public static T ByteArray2NG2016Struct<T>(byte[] data) where T : struct
        {
            var bytes = new byte[Marshal.SizeOf(typeof(T))];
            Array.Copy(data, bytes, Math.Min(data.Length, bytes.Length));
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
