namespace iPressNG16.core.Communication
{
    /// <summary>
    /// One block write of a write queue, and the progress (percent) reached after it.
    /// </summary>
    public struct WriteData_struct
    {
        public WriteData_struct(NG2016DataBlock kindOfData, byte progressShare, byte[] data)
        {
            KindOfData = kindOfData;
            ProgressShare = progressShare;
            Data = data;
        }

        public NG2016DataBlock KindOfData { get; }

        public byte ProgressShare { get; }

        public byte[] Data { get; }
    }
}
