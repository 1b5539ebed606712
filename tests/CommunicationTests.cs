namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using iPressNG16.core.Communication;
    using iPressNG16.core.DeviceModel;
    using iPressNG2016.Desktop.Com;
    using Stubs.Tool;
    using Xunit;

    /// <summary>
    /// Each test builds its own Pipe pair and tool, so no state carries over from one test to the
    /// next.
    /// </summary>
    public class CommunicationTests
    {
        /// <summary>
        /// Upper bound in milliseconds for waiting on an event or a queued value.
        /// </summary>
        private const int Wait = 5000;

        [Fact]
        public void Live_values_are_the_tool_test_values_and_clock()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                tool.SetTestValue(HabemusTestIdent.TemperaturePcb, new byte[] { 0xFB });
                tool.SetTestValue(HabemusTestIdent.TemperatureBattery, new byte[] { 31 });
                tool.SetTestValue(HabemusTestIdent.BatteryVoltage, BitConverter.GetBytes((short)18250));
                tool.SetTestValue(HabemusTestIdent.HardwareIdentifier, BitConverter.GetBytes((short)3));
                tool.SetBlock(NG2016DataBlock.RTC, BitConverter.GetBytes(1500000000u));
                var com = new Communication(near, "Tool", 1000);

                // 0xFB is 251 as a byte and -5 as an sbyte, so the PCB temperature has to be read
                // as signed; 31 is the same either way.
                Assert.Equal(-5, (sbyte)com.HabemusTest(HabemusTestIdent.TemperaturePcb)[0]);
                Assert.Equal(31, (sbyte)com.HabemusTest(HabemusTestIdent.TemperatureBattery)[0]);
                // Two-byte values come back as the two bytes BitConverter made for 18250 and 3.
                Assert.Equal(18250, BitConverter.ToInt16(com.HabemusTest(HabemusTestIdent.BatteryVoltage), 0));
                Assert.Equal(3, BitConverter.ToInt16(com.HabemusTest(HabemusTestIdent.HardwareIdentifier), 0));
                // RTC is a data block, not a test value, so it is read with ReadBuffer at offset
                // 0, the key that SetBlock uses by default.
                Assert.Equal(1500000000u, BitConverter.ToUInt32(com.ReadBuffer(NG2016DataBlock.RTC, 0), 0));
            }
        }

        [Fact]
        public void Blocks_read_from_the_tool_become_the_device_model_structs()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                var history = new HistoryData_Struct { ToolOperationID = 4711, OperationDate = 1500000000u, Temperature = -3, Pressure = 612.5f, OperatingTime = 250, Longitude = 8.5f };
                var iPressData = new IPressData_Struct();
                "SN-0815".ToCharArray().CopyTo(iPressData.IdString, 0);
                var iPressBytes = DeviceModelNG2016.NG2016Struct2ByteArray(iPressData);
                // The tool keys a block by (block, offset), so this history entry is found only by
                // a read that sends offset 12.
                tool.SetBlock(NG2016DataBlock.HistoryData, DeviceModelNG2016.NG2016Struct2ByteArray(history), 12);
                tool.SetBlock(NG2016DataBlock.iPressData, iPressBytes);
                var com = new Communication(near, "Tool", 1000);

                // Getting a struct equal to history back shows that it survives
                // NG2016Struct2ByteArray, the frames and ByteArray2NG2016Struct.
                var readHistory = DeviceModelNG2016.ByteArray2NG2016Struct<HistoryData_Struct>(com.ReadBuffer(NG2016DataBlock.HistoryData, 12));
                var readIPressData = com.ReadBuffer(NG2016DataBlock.iPressData, 0);

                Assert.Equal(history, readHistory);
                // A frame's length takes two bytes, low byte first; a block over 255 bytes needs
                // the high byte too (300 bytes are 0x2C, 0x01), and this makes sure the test
                // covers that case.
                Assert.True(iPressBytes.Length > 255);
                Assert.Equal(iPressBytes, readIPressData);
                // Beyond equal bytes, the text placed at the start of IdString has to come back
                // through the struct conversion.
                Assert.Equal(iPressData.IdString, DeviceModelNG2016.ByteArray2NG2016Struct<IPressData_Struct>(readIPressData).IdString);
            }
        }

        [Fact]
        public void Written_blocks_are_what_the_tool_then_holds()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                var com = new Communication(near, "Tool", 1000);
                // The CounterData piece is 300 bytes, more than one length byte can announce.
                var queue = new[]
                {
                    new WriteData_struct(NG2016DataBlock.CounterData, 25, Enumerable.Range(0, 300).Select(i => (byte)i).ToArray()),
                    new WriteData_struct((NG2016DataBlock)(16 + 2), 40, new byte[] { 7, 8, 9 }),
                    new WriteData_struct(NG2016DataBlock.SaveData, 100, new byte[1])
                };

                foreach (var entry in queue)
                    com.WriteBuffer(entry.KindOfData, entry.Data);

                // The tool stores every non-firmware write at offset 0 whatever its address, and
                // that is where GetBlock looks by default.
                foreach (var entry in queue)
                    Assert.Equal(entry.Data, tool.GetBlock(entry.KindOfData));
                // Reading address 18 back through Communication sends offset 0, so it finds the
                // bytes written there.
                Assert.Equal(new byte[] { 7, 8, 9 }, com.ReadBuffer((NG2016DataBlock)18, 0));
            }
        }

        [Fact]
        public void A_tool_that_stops_answering_gives_an_error_not_the_last_data()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                tool.SetBlock(NG2016DataBlock.HistoryData, new byte[] { 1, 2, 3 }, 7);
                var com = new Communication(near, "Tool", 200);
                // The first read succeeds, so Communication has had these bytes once before the
                // tool falls silent.
                Assert.Equal(new byte[] { 1, 2, 3 }, com.ReadBuffer(NG2016DataBlock.HistoryData, 7));

                // The tool still reads each frame but sends no answer.
                tool.Answering = false;

                // The same read must now fail with TimeoutException rather than give back the 1,
                // 2, 3 from before.
                Assert.Throws<TimeoutException>(() => com.ReadBuffer(NG2016DataBlock.HistoryData, 7));
            }
        }

        [Fact]
        public void A_short_answer_gives_an_error_and_the_next_answer_is_read_whole()
        {
            var (near, far) = Pipe.Pair();
            // No PressTool here: a helper thread plays the far end by hand so that it can send a
            // malformed answer.
            var com = new Communication(near, "Tool", 500);
            // Pipe.Read gives at most one written chunk, so the single Read below sees the whole
            // six-byte request only if Communication writes it in one call.
            var request = new byte[6];

            // The far end answers the first read with 2 of the 4 bytes it announces.
            var first = new Thread(() =>
            {
                far.Read(request, 0, request.Length);
                // The header announces 4 bytes (4, 0, little-endian), but only 0x11 and 0x22
                // follow.
                far.Write(new byte[] { (byte)OP_Code.read_request, (byte)NG2016DataBlock.RTC, 4, 0, 0x11, 0x22 }, 0, 6);
            });
            first.Start();
            // With two bytes missing and nothing more coming, the read is expected to time out
            // with a message that speaks of a short answer.
            var error = Assert.Throws<TimeoutException>(() => com.ReadBuffer(NG2016DataBlock.RTC, 0));
            first.Join();
            Assert.Contains("short", error.Message);
            // The request ReadBuffer sent: read_request, RTC, a payload length of 2 and the
            // two-byte offset 0.
            Assert.Equal(new byte[] { (byte)OP_Code.read_request, (byte)NG2016DataBlock.RTC, 2, 0, 0, 0 }, request);

            var second = new Thread(() =>
            {
                far.Read(request, 0, request.Length);
                // This answer is whole and must read as 1, 2, 3, 4, so the leftover 0x11 0x22 of
                // the first answer may not be taken as its start.
                far.Write(new byte[] { (byte)OP_Code.read_request, (byte)NG2016DataBlock.RTC, 4, 0, 1, 2, 3, 4 }, 0, 8);
            });
            second.Start();
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, com.ReadBuffer(NG2016DataBlock.RTC, 0));
            second.Join();
            // Disposing the far end completes both queues, which ends the link for Communication
            // too.
            far.Dispose();
        }

        [Fact]
        public void Discovery_connects_to_a_tool_that_answers_after_reading_its_data()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = ToolWithData(far))
            {
                var com = new Communication(near, "Tool", 1000);
                var read = new ConcurrentDictionary<NG2016DataBlock, byte[]>();
                // The dictionary keeps the last data reported for each block.
                com.BlockRead += (block, data) => read[block] = data;

                var connected = Connect(com);

                // Link is the name given to the constructor; HardwareIdentifier 3 is the test
                // value that ToolWithData sets.
                Assert.Equal("Tool", connected.Link);
                Assert.Equal(3, connected.HardwareIdentifier);
                Assert.True(com.IsConnected);
                // Exactly the ToolDataBlocks were read, with no others, and each carries the
                // tool's bytes at offset 0.
                Assert.Equal(Communication.ToolDataBlocks.OrderBy(b => b), read.Keys.OrderBy(b => b));
                Assert.All(read, pair => Assert.Equal(tool.GetBlock(pair.Key), pair.Value));
            }
        }

        [Fact]
        public void A_tool_that_goes_away_is_reported_and_reads_then_fail()
        {
            var (near, far) = Pipe.Pair();
            // Not in a using block: the test disposes the tool itself below.
            var tool = ToolWithData(far);
            var com = new Communication(near, "Tool", 1000);
            Connect(com);
            var gone = new ManualResetEventSlim();
            // Subscribed after Connect, so the handler sees only what follows.
            com.ToolDisconnected += (s, e) => gone.Set();

            // PressTool.Dispose disposes its Pipe end, which completes both queues: the near end's
            // Read then returns 0 and its Write throws IOException.
            tool.Dispose();

            Assert.True(gone.Wait(Wait));
            Assert.False(com.IsConnected);
            Assert.Throws<IOException>(() => com.ReadBuffer(NG2016DataBlock.RTC, 0));
        }

        [Fact]
        public void After_disconnecting_the_tool_is_reported_gone_and_reads_fail()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = ToolWithData(far))
            {
                var com = new Communication(near, "Tool", 1000);
                Connect(com);
                var gone = new ManualResetEventSlim();
                com.ToolDisconnected += (s, e) => gone.Set();

                // The tool stays up here; the report of its going and the failing read are
                // expected from Disconnect alone.
                com.Disconnect();

                Assert.True(gone.Wait(Wait));
                Assert.False(com.IsConnected);
                Assert.Throws<IOException>(() => com.ReadBuffer(NG2016DataBlock.RTC, 0));
            }
        }

        [Fact]
        public void Each_counter_reset_zeroes_only_its_own_counter_and_saves_it()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                // Each section gets distinct non-zero counters, so a reset that touched the wrong
                // section shows up in the comparisons below.
                var counters = new CounterData_Struct
                {
                    Total = new CounterStatistic_Struct { Crimpcount = 900, OperatingHours = 12.5f },
                    Delta = new CounterStatistic_Struct { Crimpcount = 80, ErrorRunningMotorCount = 2 },
                    Project = new CounterStatistic_Struct { Crimpcount = 7 }
                };
                // An element outside the three sections: the Delta reset must keep it, and the
                // Total reset must clear it.
                counters.FailedCrimpsPointerRunningMotor[0] = 555;
                tool.SetBlock(NG2016DataBlock.CounterData, DeviceModelNG2016.NG2016Struct2ByteArray(counters));
                var com = new Communication(near, "Tool", 1000);
                // Decodes the tool's current CounterData on each call, so each assertion sees the
                // state after the latest reset.
                CounterData_Struct OnTool() => DeviceModelNG2016.ByteArray2NG2016Struct<CounterData_Struct>(tool.GetBlock(NG2016DataBlock.CounterData));

                Assert.True(com.ResetDataCounter(ResetMode.Delta));
                Assert.Equal(new CounterStatistic_Struct(), OnTool().Delta);
                Assert.Equal(counters.Total, OnTool().Total);
                Assert.Equal(counters.Project, OnTool().Project);
                Assert.Equal(555u, OnTool().FailedCrimpsPointerRunningMotor[0]);
                // The tool starts with no SaveData block, so a non-null one shows that the reset
                // also wrote SaveData.
                Assert.NotNull(tool.GetBlock(NG2016DataBlock.SaveData));

                Assert.True(com.ResetDataCounter(ResetMode.Total));
                Assert.Equal(new CounterStatistic_Struct(), OnTool().Total);
                Assert.Equal(counters.Project, OnTool().Project);
                // All ten elements must be zero, the 555 included.
                Assert.Equal(new uint[10], OnTool().FailedCrimpsPointerRunningMotor);

                tool.Answering = false;
                // With the tool silent, the reset has to report false rather than throw.
                Assert.False(com.ResetDataCounter(ResetMode.Total));
            }
        }

        [Fact]
        public void The_operating_log_switch_leaves_its_state_on_the_tool()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                var com = new Communication(near, "Tool", 1000);

                // State 1 and then 0, so the second write must replace what the first one left.
                foreach (byte state in new byte[] { 1, 0 })
                {
                    // The window's packet: write request, command address, payload length, state.
                    var packet = new byte[] { (byte)OP_Code.write_request, (byte)DataAddress_Connectivity.OperatingLogCommand, 1, state };
                    // The tool stores a write's whole payload as the block at offset 0, so the
                    // assertion below holds only if the frame it received carried the state byte
                    // alone.
                    Assert.True(com.Write(packet, packet.Length));
                    Assert.Equal(new[] { state }, tool.GetBlock((NG2016DataBlock)DataAddress_Connectivity.OperatingLogCommand));
                }
            }
        }

        [Fact]
        public void A_firmware_binary_written_in_pieces_is_whole_on_the_tool()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                var com = new Communication(near, "Tool", 1000);
                var binary = new byte[300001];
                // A fixed seed gives the same 300001 bytes on each run, so a failure repeats.
                new Random(5).NextBytes(binary);

                // PressTool resizes its copy to each piece's end (offset plus length), so the
                // result equals the binary only if the pieces arrive with rising offsets and the
                // last one ends at byte 300001.
                var queue = Communication.FirmwareWriteQueue(binary);
                foreach (var entry in queue)
                    com.WriteBuffer(entry.KindOfData, entry.Data);

                Assert.Equal(binary, tool.GetBlock(NG2016DataBlock.Firmware));
                Assert.Equal(100, queue.Last().ProgressShare);
            }
        }

        [Fact]
        public void InitRead_reads_a_changed_block_again()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = ToolWithData(far))
            {
                var com = new Communication(near, "Tool", 1000);
                Connect(com);
                var counters = new BlockingCollection<byte[]>();
                com.BlockRead += (block, data) =>
                {
                    if (block == NG2016DataBlock.CounterData)
                        counters.Add(data);
                };
                // CounterData changes after connecting; NG2016_InitRead is expected to fetch 42,
                // 43 again rather than keep what was read on connecting.
                tool.SetBlock(NG2016DataBlock.CounterData, new byte[] { 42, 43 });

                com.NG2016_InitRead();

                // Waits at most Wait milliseconds for the first CounterData reported after
                // subscribing.
                Assert.True(counters.TryTake(out var data, Wait));
                Assert.Equal(new byte[] { 42, 43 }, data);
            }
        }

        [Fact]
        public void A_sample_from_the_tool_reaches_the_sample_event()
        {
            var (near, far) = Pipe.Pair();
            using (var tool = new PressTool(far))
            {
                var com = new Communication(near, "Tool", 1000);
                var samples = new BlockingCollection<Tuple<NG2016DataBlock, ushort>>();
                com.SampleReceived += (kind, value) => samples.Add(Tuple.Create(kind, value));

                // The tool sends an unasked frame: sample_data, the block as its address, length
                // 2, and BitConverter's two bytes of 1234.
                tool.SendSample(NG2016DataBlock.SampleP20, 1234);

                Assert.True(samples.TryTake(out var sample, Wait));
                Assert.Equal(Tuple.Create(NG2016DataBlock.SampleP20, (ushort)1234), sample);
            }
        }

        /// <summary>
        /// Every ToolDataBlocks block holds two bytes, the block's own number and 0xAA, so an
        /// answer given for the wrong block shows; HardwareIdentifier 3 is what discovery then
        /// reports.
        /// </summary>
        private static PressTool ToolWithData(Stream link)
        {
            var tool = new PressTool(link);
            tool.SetTestValue(HabemusTestIdent.HardwareIdentifier, BitConverter.GetBytes((short)3));
            foreach (var block in Communication.ToolDataBlocks)
                tool.SetBlock(block, new byte[] { (byte)block, 0xAA });
            return tool;
        }

        /// <summary>
        /// Subscribes before EnableDiscovery so that a connection made at once is not missed, fails
        /// the test if none comes within Wait, and turns discovery off again before returning the
        /// event's arguments.
        /// </summary>
        internal static ToolConnectedEventArgs Connect(Communication com)
        {
            var connected = new BlockingCollection<ToolConnectedEventArgs>();
            com.ToolConnected += (s, e) => connected.Add(e);
            com.EnableDiscovery();
            Assert.True(connected.TryTake(out var args, Wait));
            com.DisableDiscovery();
            return args;
        }

        /// <summary>
        /// One end of an in-memory duplex link.
        /// </summary>
        internal sealed class Pipe : Stream
        {
            /// <summary>
            /// _in is the queue this end reads and _out the one it writes; Pair gives the other end
            /// the same two queues, crossed.
            /// </summary>
            private readonly BlockingCollection<byte[]> _in;
            private readonly BlockingCollection<byte[]> _out;
            /// <summary>
            /// The chunk being read and how far into it; since it starts empty, the first Read
            /// takes a chunk from _in.
            /// </summary>
            private byte[] _chunk = new byte[0];
            private int _position;

            private Pipe(BlockingCollection<byte[]> incoming, BlockingCollection<byte[]> outgoing)
            {
                _in = incoming;
                _out = outgoing;
            }

            /// <summary>
            /// Queue a carries what the second end writes to the first end, and b carries the other
            /// direction.
            /// </summary>
            public static (Stream, Stream) Pair()
            {
                var a = new BlockingCollection<byte[]>();
                var b = new BlockingCollection<byte[]>();
                return (new Pipe(a, b), new Pipe(b, a));
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // Read waits for the next chunk, with no timeout, only once the current one is
                // used up; TryTake gives false only when the queue is completed and empty, which
                // Read reports as end of stream with 0.
                if (_position == _chunk.Length)
                {
                    if (!_in.TryTake(out var next, Timeout.Infinite))
                        return 0;
                    _chunk = next;
                    _position = 0;
                }
                // At most what is left of one chunk: writes of 4 and 6 bytes, read with count 100,
                // give 4 and then 6, so readers have to loop as PressTool.ReadExactly does.
                count = Math.Min(count, _chunk.Length - _position);
                Array.Copy(_chunk, _position, buffer, offset, count);
                _position += count;
                return count;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                try
                {
                    // Each Write queues a copy of its slice as one chunk, so the bytes reach the
                    // reader at once and Flush has nothing to do.
                    _out.Add(buffer.Skip(offset).Take(count).ToArray());
                }
                catch (InvalidOperationException)
                {
                    // Add throws InvalidOperationException once adding is completed, that is after
                    // either end is disposed; a Stream user gets an IOException instead.
                    throw new IOException("The link is closed.");
                }
            }

            public override void Flush()
            {
            }

            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();

            protected override void Dispose(bool disposing)
            {
                // Both queues are completed, so disposing one end closes the link both ways: the
                // other end's writes throw, and its reads return 0 once the queued chunks are
                // read.
                _in.CompleteAdding();
                _out.CompleteAdding();
                base.Dispose(disposing);
            }
        }
    }
}
