namespace iPressNG2016.Desktop.Com
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Threading;
    using iPressNG16.core.Communication;
    using iPressNG16.core.DeviceModel;

    /// <summary>
    /// The link to the tool: frames [OP_Code, address, length (2 bytes, little endian), payload]
    /// on the tool's serial (Bluetooth) port, or on any stream. A request waits for the tool's
    /// answer of the same OP_Code and address; no answer in time, or one cut short, throws.
    /// </summary>
    public class Communication
    {
        /// <summary>
        /// The blocks of the tool's data read on connecting and by NG2016_InitRead: the versions
        /// (First128Byte), the IMSI/ESN, iPressData, counters, project, the default and the four
        /// user profiles, and the value limits.
        /// </summary>
        public static readonly NG2016DataBlock[] ToolDataBlocks =
            new[] { NG2016DataBlock.First128Byte, NG2016DataBlock.ImsiEsm, NG2016DataBlock.iPressData, NG2016DataBlock.CounterData, NG2016DataBlock.ProjectData }
            .Concat(Enumerable.Range(0, 5).Select(n => (NG2016DataBlock)((int)NG2016DataBlock.UserProfileDefault + n)))
            .Concat(new[] { NG2016DataBlock.ValueLimitsUpper, NG2016DataBlock.ValueLimitsLower })
            .ToArray();

        /// <summary>
        /// The largest piece of a firmware binary one write carries.
        /// </summary>
        public const int FirmwarePieceSize = 4096;

        private readonly string _portName;
        private readonly string _linkName;
        private readonly int _answerTimeout;
        private readonly object _requestLock = new object();
        private readonly List<byte> _received = new List<byte>();
        private BlockingCollection<Frame> _answers = new BlockingCollection<Frame>();
        private Stream _link;
        private Thread _discovery;
        private volatile bool _discovering;
        private volatile bool _connected;

        /// <summary>
        /// A link on the tool's serial port (e.g. "COM5"), opened by discovery.
        /// </summary>
        public Communication(string portName, int answerTimeout = 2000)
        {
            _portName = portName;
            _linkName = portName;
            _answerTimeout = answerTimeout;
        }

        /// <summary>
        /// A link on an open stream; discovery asks the tool on it.
        /// </summary>
        public Communication(Stream link, string linkName, int answerTimeout = 2000)
        {
            _linkName = linkName;
            _answerTimeout = answerTimeout;
            Attach(link);
        }

        /// <summary>
        /// Raised once discovery found a tool that answers and its data was read.
        /// </summary>
        public event EventHandler<ToolConnectedEventArgs> ToolConnected;

        /// <summary>
        /// Raised when the link to a connected tool ends.
        /// </summary>
        public event EventHandler ToolDisconnected;

        /// <summary>
        /// A sample the tool sent: its kind (SampleI10 … SampleStepHeight) and value.
        /// </summary>
        public event Action<NG2016DataBlock, ushort> SampleReceived;

        /// <summary>
        /// A block of the tool's data (ToolDataBlocks) read on connecting or by NG2016_InitRead.
        /// </summary>
        public event Action<NG2016DataBlock, byte[]> BlockRead;

        /// <summary>
        /// The link's name, or null when the serial port is not on this machine.
        /// </summary>
        public string LinkName => _portName == null || SerialPort.GetPortNames().Contains(_portName) ? _linkName : null;

        public bool IsConnected => _connected;

        /// <summary>
        /// Asks for the tool on the link until one answers (then reads its data and raises
        /// ToolConnected) or DisableDiscovery is called.
        /// </summary>
        public void EnableDiscovery()
        {
            _discovering = true;
            if (_discovery == null || !_discovery.IsAlive)
            {
                _discovery = new Thread(Discover) { IsBackground = true, Name = "Tool discovery" };
                _discovery.Start();
            }
        }

        public void DisableDiscovery()
        {
            _discovering = false;
        }

        /// <summary>
        /// Stops discovery and closes the link; a connected tool is reported gone
        /// (ToolDisconnected).
        /// </summary>
        public void Disconnect()
        {
            DisableDiscovery();
            LinkLost(_link);
        }

        public byte[] HabemusTest(HabemusTestIdent ident)
        {
            return Read(OP_Code.test_request, (byte)ident, new byte[0]);
        }

        public byte[] ReadBuffer(NG2016DataBlock block, ushort offset)
        {
            return Read(OP_Code.read_request, (byte)block, BitConverter.GetBytes(offset));
        }

        /// <summary>
        /// Writes a block; returns once the tool confirmed it.
        /// </summary>
        public void WriteBuffer(NG2016DataBlock block, byte[] data)
        {
            Request(OP_Code.write_request, (byte)block, data);
        }

        /// <summary>
        /// Sends a packet [OP_Code, address, payload length (1 byte), payload] of the given length
        /// in the link's frame and waits for the tool's answer; false when the tool did not take it.
        /// </summary>
        public bool Write(byte[] data, int length)
        {
            try
            {
                Request((OP_Code)data[0], data[1], data.Skip(3).Take(length - 3).ToArray());
                return true;
            }
            catch (Exception e) when (IsLinkFailure(e))
            {
                return false;
            }
        }

        /// <summary>
        /// Zeroes the total counter, with the failed-crimp pointers into its crimp count, or the
        /// delta counter of the tool's CounterData (the rest stays as the tool holds it) and saves
        /// it; false when the tool did not take it.
        /// </summary>
        public bool ResetDataCounter(ResetMode mode)
        {
            try
            {
                var counterData = DeviceModelNG2016.ByteArray2NG2016Struct<CounterData_Struct>(ReadBuffer(NG2016DataBlock.CounterData, 0));
                if (mode == ResetMode.Total)
                {
                    counterData.Total = new CounterStatistic_Struct();
                    counterData.FailedCrimpsPointerRunningMotor = new uint[10];
                    counterData.FailedCrimpsPointerNotRunningMotor = new uint[10];
                }
                else
                    counterData.Delta = new CounterStatistic_Struct();
                WriteBuffer(NG2016DataBlock.CounterData, DeviceModelNG2016.NG2016Struct2ByteArray(counterData));
                WriteBuffer(NG2016DataBlock.SaveData, new byte[1]);
                return true;
            }
            catch (Exception e) when (IsLinkFailure(e))
            {
                return false;
            }
        }

        /// <summary>
        /// The write queue of a firmware binary: its consecutive pieces [offset (uint), piece] to
        /// the Firmware block, each with the percent of the binary written after it.
        /// </summary>
        public static List<WriteData_struct> FirmwareWriteQueue(byte[] binary)
        {
            return Enumerable.Range(0, (binary.Length + FirmwarePieceSize - 1) / FirmwarePieceSize)
                .Select(piece => piece * FirmwarePieceSize)
                .Select(offset => new WriteData_struct(NG2016DataBlock.Firmware,
                    (byte)(100L * Math.Min(offset + FirmwarePieceSize, binary.Length) / binary.Length),
                    BitConverter.GetBytes((uint)offset).Concat(binary.Skip(offset).Take(FirmwarePieceSize)).ToArray()))
                .ToList();
        }

        /// <summary>
        /// Reads the tool's data again in the background (BlockRead for each block). A tool that
        /// does not answer is taken as gone: the link is closed and ToolDisconnected raised.
        /// </summary>
        public void NG2016_InitRead()
        {
            new Thread(() =>
            {
                try
                {
                    ReadToolData();
                }
                catch (Exception e) when (IsLinkFailure(e))
                {
                    LinkLost(_link);
                }
            }) { IsBackground = true, Name = "Tool data read" }.Start();
        }

        /// <summary>
        /// The errors of a request the tool did not take: no link, no answer in time, one cut short
        /// or a link closed meanwhile.
        /// </summary>
        private static bool IsLinkFailure(Exception e)
        {
            return e is IOException || e is TimeoutException || e is InvalidOperationException;
        }

        private void ReadToolData()
        {
            foreach (var block in ToolDataBlocks)
            {
                var data = ReadBuffer(block, 0);
                BlockRead?.Invoke(block, data);
            }
        }

        private void Discover()
        {
            while (_discovering && !_connected)
            {
                try
                {
                    if (_link == null)
                    {
                        if (_portName == null)
                            return;
                        var port = new SerialPort(_portName);
                        port.Open();
                        Attach(port.BaseStream);
                    }

                    var hardware = HabemusTest(HabemusTestIdent.HardwareIdentifier);
                    ReadToolData();
                    _connected = true;
                    ToolConnected?.Invoke(this, new ToolConnectedEventArgs(_linkName, BitConverter.ToInt16(hardware, 0)));
                }
                catch (Exception)
                {
                    // No tool answered (or the port could not be opened): a serial port is
                    // opened again on the next try.
                    if (_portName != null)
                        LinkLost(_link);
                    Thread.Sleep(_answerTimeout);
                }
            }
        }

        private byte[] Read(OP_Code op, byte address, byte[] payload)
        {
            var answer = Request(op, address, payload);
            if (answer.Length == 0)
                throw new IOException($"The tool answered {op} {address} without data.");
            return answer;
        }

        private byte[] Request(OP_Code op, byte address, byte[] payload)
        {
            lock (_requestLock)
            {
                var link = _link;
                var answers = _answers;
                if (link == null)
                    throw new IOException("No link to the tool.");

                // Answers that came too late for an earlier request are dropped.
                while (answers.TryTake(out _))
                {
                }

                var frame = new byte[4 + payload.Length];
                frame[0] = (byte)op;
                frame[1] = address;
                frame[2] = (byte)payload.Length;
                frame[3] = (byte)(payload.Length >> 8);
                payload.CopyTo(frame, 4);
                link.Write(frame, 0, frame.Length);
                link.Flush();

                var watch = Stopwatch.StartNew();
                Frame answer;
                do
                {
                    var left = _answerTimeout - (int)watch.ElapsedMilliseconds;
                    if (left <= 0 || !answers.TryTake(out answer, left))
                    {
                        bool cutShort;
                        lock (_received)
                        {
                            cutShort = _received.Count > 0;
                            _received.Clear();
                        }
                        throw new TimeoutException(cutShort
                            ? $"The tool answered {op} {address} short."
                            : $"The tool did not answer {op} {address} in time.");
                    }
                }
                while (answer.Op != op || answer.Address != address);

                return answer.Payload;
            }
        }

        private void Attach(Stream link)
        {
            var answers = new BlockingCollection<Frame>();
            lock (_received)
                _received.Clear();
            _answers = answers;
            _link = link;
            new Thread(() => Receive(link, answers)) { IsBackground = true, Name = "Tool link" }.Start();
        }

        private void Receive(Stream link, BlockingCollection<Frame> answers)
        {
            var chunk = new byte[1024];
            try
            {
                int count;
                while ((count = link.Read(chunk, 0, chunk.Length)) > 0)
                {
                    foreach (var frame in TakeFrames(chunk, count))
                    {
                        if (frame.Op != OP_Code.sample_data)
                            answers.Add(frame);
                        else if (frame.Payload.Length == 2)
                            SampleReceived?.Invoke((NG2016DataBlock)frame.Address, BitConverter.ToUInt16(frame.Payload, 0));
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException || e is OperationCanceledException)
            {
            }

            answers.CompleteAdding();
            LinkLost(link);
        }

        private void LinkLost(Stream link)
        {
            if (link == null || Interlocked.CompareExchange(ref _link, null, link) != link)
                return;
            link.Dispose();
            if (_connected)
            {
                _connected = false;
                ToolDisconnected?.Invoke(this, EventArgs.Empty);
            }
        }

        private List<Frame> TakeFrames(byte[] chunk, int count)
        {
            var frames = new List<Frame>();
            lock (_received)
            {
                _received.AddRange(chunk.Take(count));
                int length;
                while (_received.Count >= 4 && _received.Count >= 4 + (length = _received[2] | _received[3] << 8))
                {
                    frames.Add(new Frame((OP_Code)_received[0], _received[1], _received.GetRange(4, length).ToArray()));
                    _received.RemoveRange(0, 4 + length);
                }
            }
            return frames;
        }

        private sealed class Frame
        {
            public Frame(OP_Code op, byte address, byte[] payload)
            {
                Op = op;
                Address = address;
                Payload = payload;
            }

            public OP_Code Op { get; }

            public byte Address { get; }

            public byte[] Payload { get; }
        }
    }

    public class ToolConnectedEventArgs : EventArgs
    {
        public ToolConnectedEventArgs(string link, short hardwareIdentifier)
        {
            Link = link;
            HardwareIdentifier = hardwareIdentifier;
        }

        /// <summary>
        /// The link the tool answered on (the serial port's name).
        /// </summary>
        public string Link { get; }

        public short HardwareIdentifier { get; }
    }
}
