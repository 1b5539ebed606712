// Stubs.Tool.exe <port>: the stand-in tool as a program. It serves a fresh tool on that serial
// port (the far end of a virtual serial pair whose near end is the program's ToolComPort) and
// sends one pressing's samples each time Enter is pressed.
namespace Stubs.Tool
{
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;
    using iPressNG16.core.Communication;
    using iPressNG16.core.DeviceModel;

    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var port = new SerialPort(args[0]))
            {
                port.Open();
                using (var tool = FreshTool(port.BaseStream))
                {
                    Console.WriteLine($"Fresh tool on {args[0]}. Enter sends one pressing's samples, Ctrl+C ends.");
                    while (Console.ReadLine() != null)
                        SendPressing(tool);
                }
            }
        }

        /// <summary>
        /// A tool as it leaves production: firmware 1.0.0 on hardware revision 1, an IMSI, the
        /// clock at now, its iPressData empty but for its pressure sensor, and every other block
        /// the program reads on connecting (the tool data, the newest five history entries) empty
        /// at its struct's size; the live test values.
        /// </summary>
        public static PressTool FreshTool(Stream link)
        {
            var tool = new PressTool(link);
            tool.SetBlock(NG2016DataBlock.First128Byte, new byte[] { 1, 0, 0, 1 }.Concat(new byte[124]).ToArray());
            tool.SetBlock(NG2016DataBlock.ImsiEsm, new byte[] { 1 }.Concat(Encoding.ASCII.GetBytes("001010000000001")).Concat(new byte[1]).ToArray());
            tool.SetBlock(NG2016DataBlock.iPressData, DeviceModelNG2016.NG2016Struct2ByteArray(
                new IPressData_Struct { DeviceConfiguration = new DeviceConfiguration_Struct { PressureSensor = 1 } }));
            tool.SetBlock(NG2016DataBlock.CounterData, DeviceModelNG2016.NG2016Struct2ByteArray(new CounterData_Struct()));
            tool.SetBlock(NG2016DataBlock.ProjectData, DeviceModelNG2016.NG2016Struct2ByteArray(new ProjectData_Struct()));
            for (var profile = NG2016DataBlock.UserProfileDefault; profile <= NG2016DataBlock.UserProfileDefault + 4; profile++)
                tool.SetBlock(profile, DeviceModelNG2016.NG2016Struct2ByteArray(new UserProfile_Struct()));
            tool.SetBlock(NG2016DataBlock.ValueLimitsUpper, DeviceModelNG2016.NG2016Struct2ByteArray(new UserProfileParameter_Struct()));
            tool.SetBlock(NG2016DataBlock.ValueLimitsLower, DeviceModelNG2016.NG2016Struct2ByteArray(new UserProfileParameter_Struct()));
            for (ushort entry = 0; entry < 5; entry++)
                tool.SetBlock(NG2016DataBlock.HistoryData, DeviceModelNG2016.NG2016Struct2ByteArray(new HistoryData_Struct()), entry);
            tool.SetBlock(NG2016DataBlock.RTC, BitConverter.GetBytes((uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds()));
            tool.SetTestValue(HabemusTestIdent.TemperaturePcb, new byte[] { 25 });
            tool.SetTestValue(HabemusTestIdent.TemperatureBattery, new byte[] { 22 });
            tool.SetTestValue(HabemusTestIdent.BatteryVoltage, BitConverter.GetBytes((short)18000));
            tool.SetTestValue(HabemusTestIdent.HardwareIdentifier, BitConverter.GetBytes((short)1));
            return tool;
        }

        /// <summary>
        /// One pressing: the pressure (SampleP20, tenths of a bar) rises by 13 bar a sample to
        /// 650 bar, holds and drops to 0; each sample comes with its step (SampleStepHeight: the
        /// height in the low byte, the step count in the high byte).
        /// </summary>
        public static void SendPressing(PressTool tool)
        {
            for (var i = 1; i <= 60; i++)
            {
                tool.SendSample(NG2016DataBlock.SampleP20, (ushort)(Math.Min(i, 50) * 130));
                tool.SendSample(NG2016DataBlock.SampleStepHeight, (ushort)(i <= 50 ? i / 10 << 8 | 13 : 0));
            }
            tool.SendSample(NG2016DataBlock.SampleP20, 0);
        }
    }
}
