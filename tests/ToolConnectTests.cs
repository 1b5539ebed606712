namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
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
            var (near, far) = CommunicationTests.Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                tool.SetTestValue(HabemusTestIdent.HardwareIdentifier, BitConverter.GetBytes((short)3));
                foreach (var block in Communication.ToolDataBlocks)
                    tool.SetBlock(block, new byte[] { 0 });
                var versions = new byte[] { 2, 1, 7, 4 }.Concat(new byte[124]).ToArray();
                var imsi = new byte[] { 1, (byte)'2', (byte)'6', (byte)'2', 0 };
                tool.SetBlock(NG2016DataBlock.First128Byte, versions);
                tool.SetBlock(NG2016DataBlock.ImsiEsm, imsi);
                var com = new Communication(near, "Tool", 1000);
                var read = new ConcurrentDictionary<NG2016DataBlock, byte[]>();
                var connected = new BlockingCollection<ToolConnectedEventArgs>();
                com.BlockRead += (block, data) => read[block] = data;
                com.ToolConnected += (s, e) => connected.Add(e);

                com.EnableDiscovery();
                Assert.True(connected.TryTake(out _, 5000));
                com.DisableDiscovery();

                // The window puts these two blocks into the device model as they are.
                var model = new DeviceModelNG2016 { First128Byte = read[NG2016DataBlock.First128Byte], ImsiEsm = read[NG2016DataBlock.ImsiEsm] };
                Assert.Equal(imsi, model.ImsiEsm);
                Assert.Equal(4, model.First128Byte[3]);
                Assert.True(model.CheckMinFirmwareVersion(2, 1, 7));
                Assert.True(model.CheckMinFirmwareVersion(1, 9, 9));
                Assert.False(model.CheckMinFirmwareVersion(2, 1, 8));
                Assert.False(model.CheckMinFirmwareVersion(2, 2, 0));
            }
        }
    }
}
