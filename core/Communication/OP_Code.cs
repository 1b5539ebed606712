namespace iPressNG16.core.Communication
{
    /// <summary>
    /// First byte of a frame [OP_Code, address, length (2 bytes, little endian), payload]. The
    /// tool answers a request with a frame of the same OP_Code and address; it sends sample_data
    /// frames on its own.
    /// </summary>
    public enum OP_Code : byte
    {
        /// <summary>Address: the block; payload: the offset (ushort). Answer: the block's bytes.</summary>
        read_request = 1,

        /// <summary>Address: the block; payload: its new bytes. Answer: no payload.</summary>
        write_request = 2,

        /// <summary>Address: the HabemusTestIdent; no payload. Answer: the test value's bytes.</summary>
        test_request = 3,

        /// <summary>Address: the sample's block; payload: the sample (ushort).</summary>
        sample_data = 4
    }
}
