namespace iPressNG16.core.Communication
{
    /// <summary>
    /// One block read of a read queue, and the progress reached after it.
    /// </summary>
    public struct ReadData_struct
    {
        public NG2016DataBlock KindOfData { get; set; }

        public ushort Offset { get; set; }

        public byte ProgressShare { get; set; }
    }
}
