/*
 * Tests the connect sequence of Communication against a simulated PressTool joined to it through
 * an in-memory pipe pair. Each block raised through BlockRead is captured in a dictionary. One
 * test preloads the version and IMSI blocks and checks the firmware-version comparison on them.
 * The other starts the tool from Program.FreshTool and checks which blocks are read on connecting,
 * their sizes, and the history reads that follow.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using iPressNG16.core.Communication;
    using iPressNG16.core.DeviceModel;
    using iPressNG2016.Desktop.Com;
    using Stubs.Tool;
    using Xunit;

    public class ToolConnectTests
    {
        [Fact]
        public void The_versions_and_the_IMSI_are_read_on_connecting_and_the_firmware_check_uses_them()
        {
            // The near end goes to Communication and the far end to the simulated tool.
            var (near, far) = CommunicationTests.Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                tool.SetTestValue(HabemusTestIdent.HardwareIdentifier, BitConverter.GetBytes((short)3));
                // Every block read on connecting gets a one-byte placeholder so each read is
                // answered; two of them are replaced below.
                foreach (var block in Communication.ToolDataBlocks)
                    tool.SetBlock(block, new byte[] { 0 });
                // Version bytes 2, 1, 7, 4 padded with zeros to 128 bytes.
                var versions = new byte[] { 2, 1, 7, 4 }.Concat(new byte[124]).ToArray();
                var imsi = new byte[] { 1, (byte)'2', (byte)'6', (byte)'2', 0 };
                tool.SetBlock(NG2016DataBlock.First128Byte, versions);
                tool.SetBlock(NG2016DataBlock.ImsiEsm, imsi);
                var com = new Communication(near, "Tool", 1000);
                var read = new ConcurrentDictionary<NG2016DataBlock, byte[]>();
                // Keeps the last data delivered for each block.
                com.BlockRead += (block, data) => read[block] = data;

                CommunicationTests.Connect(com);

                // The window puts these two blocks into the device model as they are.
                var model = new DeviceModelNG2016 { First128Byte = read[NG2016DataBlock.First128Byte], ImsiEsm = read[NG2016DataBlock.ImsiEsm] };
                Assert.Equal(imsi, model.ImsiEsm);
                Assert.Equal(4, model.First128Byte[3]);
                // The version 2.1.7 passes a minimum of 2.1.7, and also 1.9.9 although 7 is less
                // than 9, because the higher parts decide first.
                Assert.True(model.CheckMinFirmwareVersion(2, 1, 7));
                Assert.True(model.CheckMinFirmwareVersion(1, 9, 9));
                // 2.1.8 and 2.2.0 are above the tool's version, so both fail.
                Assert.False(model.CheckMinFirmwareVersion(2, 1, 8));
                Assert.False(model.CheckMinFirmwareVersion(2, 2, 0));
            }
        }

        [Fact]
        public void The_stand_in_tool_started_fresh_is_found_and_gives_every_block_read_on_connecting_at_its_size()
        {
            var (near, far) = CommunicationTests.Pipe.Pair();
            // The fresh tool is disposed when the block ends.
            using (Program.FreshTool(far))
            {
                var com = new Communication(near, "Tool", 1000);
                var read = new ConcurrentDictionary<NG2016DataBlock, byte[]>();
                com.BlockRead += (block, data) => read[block] = data;

                var args = CommunicationTests.Connect(com);

                var sizes = new Dictionary<NG2016DataBlock, int>
                {
                    [NG2016DataBlock.First128Byte] = 128,
                    [NG2016DataBlock.ImsiEsm] = 17,
                    [NG2016DataBlock.iPressData] = Marshal.SizeOf<IPressData_Struct>(),
                    [NG2016DataBlock.CounterData] = Marshal.SizeOf<CounterData_Struct>(),
                    [NG2016DataBlock.ProjectData] = Marshal.SizeOf<ProjectData_Struct>(),
                    [NG2016DataBlock.ValueLimitsUpper] = Marshal.SizeOf<UserProfileParameter_Struct>(),
                    [NG2016DataBlock.ValueLimitsLower] = Marshal.SizeOf<UserProfileParameter_Struct>()
                };
                // Five user profile blocks, starting at UserProfileDefault, which relies on their
                // enum values being consecutive.
                for (var profile = NG2016DataBlock.UserProfileDefault; profile <= NG2016DataBlock.UserProfileDefault + 4; profile++)
                    sizes[profile] = Marshal.SizeOf<UserProfile_Struct>();
                Assert.Equal(1, args.HardwareIdentifier);
                // Both sides are sorted by key, so the test requires exactly these blocks at these
                // sizes, whatever order they were read in.
                Assert.Equal(sizes.OrderBy(p => p.Key), read.ToDictionary(p => p.Key, p => p.Value.Length).OrderBy(p => p.Key));
                // Fresh: nothing programmed yet, but a pressure sensor, so its pressings are drawn.
                var iPressData = DeviceModelNG2016.ByteArray2NG2016Struct<IPressData_Struct>(read[NG2016DataBlock.iPressData]);
                Assert.Equal(1, iPressData.DeviceConfiguration.PressureSensor);
                // Clearing the sensor flag and then requiring all zero bytes shows it was the only
                // nonzero field.
                iPressData.DeviceConfiguration.PressureSensor = 0;
                Assert.All(DeviceModelNG2016.NG2016Struct2ByteArray(iPressData), b => Assert.Equal(0, b));
                // The window then reads the newest five history entries.
                for (ushort entry = 0; entry < 5; entry++)
                    Assert.Equal(Marshal.SizeOf<HistoryData_Struct>(), com.ReadBuffer(NG2016DataBlock.HistoryData, entry).Length);
            }
        }
    }
}
