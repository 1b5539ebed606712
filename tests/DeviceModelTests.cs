/*
 * Tests the conversion between the tool's binary data blocks and the parameter-mask model, in both
 * directions. ToolWithKnownData fills a device model with chosen values, using Profile and Limits
 * for the profile blocks and value limits. The first test checks the unit conversions on loading
 * and then compares the blocks written back byte for byte. The battery test changes battery type,
 * sleep reserve and capacity and checks the recomputed thresholds. The last test checks that
 * blocks keep their content and length through a round trip to bytes.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using ExtensionMethods;
    using iPressNG16.core.DeviceModel;
    using iPressNG16.core.Utilities;
    using iPressNG2016.Desktop.Database.Models;
    using Xunit;

    public class DeviceModelTests
    {
        /// <summary>
        /// Builds a profile parameter block with fixed values; only the lower current border and
        /// the ten timeouts vary, so each profile and limit can be told apart after conversion.
        /// </summary>
        private static UserProfileParameter_Struct Profile(ushort currentMilliAmps, ushort timeout)
        {
            return new UserProfileParameter_Struct
            {
                CustomPressureBorder1 = 400.5f, HoldPressure = 300, BurstPressure = 700, MinPressure = 350, MaxPressureConfigurable = 1,
                PressureBorderLower = 360, PressureBorderLowerSamples = 3, PressureBorderUpper = 690, PressureBorderUpperSamples = 4,
                PressureHistoryOffset = 5, PressureUnit = 1, PressureShowMode = (IPressureShowMode)2,
                CalibrationMax = 20000, CalibrationMin = 500, CalibrationOffset = 251, CurrentBorderLower = currentMilliAmps,
                CurrentBorderLowerSamples = 6, CurrentBorderUpper = 18500, CurrentBorderUpperSamples = 7, CurrentFuse = 25000, CurrentFuseSamples = 8,
                ErrorSignalsInOperation = 3, ErrorSignalsNotInOperation = 1, PresampleDelay = 100, SleepTime = 60000, RemoteSleepTime = 30000,
                WhiteLedConfigurable = 1, WhiteLedDuration = 5000, RemoteControl = 1,
                Timeout_0 = timeout, Timeout_1 = timeout, Timeout_2 = timeout, Timeout_3 = timeout, Timeout_4 = timeout,
                Timeout_5 = timeout, Timeout_6 = timeout, Timeout_7 = timeout, Timeout_8 = timeout, Timeout_9 = timeout
            };
        }

        /// <summary>
        /// Derives a value-limit block from a profile block by zeroing four fields, so limits and
        /// profiles share every other value.
        /// </summary>
        private static UserProfileParameter_Struct Limits(ushort currentMilliAmps, ushort timeout)
        {
            // The value limits have no show mode, remote control or configurable maximum pressure.
            var limits = Profile(currentMilliAmps, timeout);
            limits.MaxPressureConfigurable = 0;
            limits.PressureShowMode = 0;
            limits.RemoteSleepTime = 0;
            limits.RemoteControl = 0;
            return limits;
        }

        /// <summary>
        /// Fills a device model with known values in the tool's raw units (battery levels such as
        /// 17000, current borders such as 2500), so the test can check each conversion into the
        /// model's units.
        /// </summary>
        private static DeviceModelNG2016 ToolWithKnownData()
        {
            var tool = new DeviceModelNG2016();
            var data = new IPressData_Struct
            {
                DeviceConfiguration = new DeviceConfiguration_Struct { Active = true, BluetoothModule = 1, GSMModule = 2, OLEDModule = 1, PressureSensor = 1, RTC = 1, Valve = 3, ProductionMode = 1, PressureEffectiveArea = 2.5f, BatteryType = 1 },
                Battery = new Battery_Struct
                {
                    BatteryLevel1 = 17000, BatteryLevel2 = 18000, BatteryLevel3 = 19000, BatteryLevel4 = 20000, BatteryLevelEmpty = 17500, BatteryLevelWarn = 18190,
                    BatteryLevelError = 17500, BatteryLevelErrorInMs = 500, BatteryLevelSampleStop = 16000, BatterySampleStopSamples = 4,
                    BatteryTemperatureMax = 60, BatteryTemperatureLow = -10, TotalBatteryCapacity = 20, WarningReservesAutoTracking = 24, AutoTrackingReserves = 10, SleepReserves = 5
                },
                CrimpsBonus = 100, CrimpsMax = 40000, PcbTemperatureHysteresis = 5, PcbTemperatureMax = 80, ValvePwmDutyCycle = 50, ValveTime = 200,
                StopDetectionActivate = 1, StopDetectionMinPressure = 150, StopDetectionPlateauLength = 9, StopDetectionStepCount = 2, StopDetectionStepHeight = 12.5f,
                OffsetRunback = -2.5f, CrimpConsumption = 0, AutoTrackingConsumption = 12.5f, EnergyIntegralMinutes = 10, EnergyIntegralLimitLower = 1000,
                EnergyIntegralLimitUpper = 5000, EnergyIntegralTemperatureLower = 5, EnergyIntegralTemperatureUpper = 45, MaxFailedOperationsRunningMotor = 3, EndSwitchDelay = 250,
                DaysMax = 365, DaysBonus = 7, CrimpsActivateServiceInterval = 90, AutoTrackingPeriod = 24, SimPin = 1234, ServerPort = 1883, ServerIpAddress = new byte[] { 10, 0, 0, 7 }
            };
            // The strings are packed into char arrays of the struct's existing field lengths, so
            // the blocks keep their fixed sizes.
            data.ApnName = "internet".StringToCharArray(data.ApnName.Length);
            data.MqttBrokerDomain = "broker.local".StringToCharArray(data.MqttBrokerDomain.Length);
            data.MqttUser = "tool".StringToCharArray(data.MqttUser.Length);
            tool.iPressData = data;
            tool.ValueLimitsLower = Limits(1000, 10);
            tool.ValueLimitsUpper = Limits(30000, 60000);
            // Five profiles, each with current 2500 plus its index and timeouts 1000 plus its
            // index, except Timeout_3, which is 2000 plus the index; profile 2 therefore has 2502
            // and 2002.
            for (ushort i = 0; i < 5; i++)
            {
                tool.UserProfileData[i].Ident = i;
                tool.UserProfileData[i].Information.Name = ("Profile " + i).StringToCharArray(32);
                tool.UserProfileData[i].Information.Description = "Copper".StringToCharArray(64);
                tool.UserProfileData[i].Parameter = Profile((ushort)(2500 + i), (ushort)(1000 + i));
                tool.UserProfileData[i].Parameter.Timeout_3 = (ushort)(2000 + i);
            }
            return tool;
        }

        [Fact]
        public void Tool_data_loads_into_the_model_in_its_units_and_goes_back_to_the_tool_unchanged()
        {
            // BatteryTypeList is static, so it is cleared and given a single entry with type
            // number 1, matching the device's BatteryType of 1; loading must map that number to ID
            // 4.
            ZenmebexDBModel.BatteryTypeList.Clear();
            ZenmebexDBModel.BatteryTypeList.Add(new ZenmebexDBModel.ZenmebexDBBatteryType { BatteryTypeID = 4, BatteryTypeNumber = 1, Name = "V3" });
            var tool = ToolWithKnownData();
            var model = new ZenmebexDBModel();

            Assert.True(model.LoadDeviceData(tool));

            var general = model.ParameterRevision.GeneralParameterization;
            // 17000 in the tool is 17.0 in the model, a factor of a thousand.
            Assert.Equal(17.0, general.BatteryData.BatteryLevel1.Value, 3);
            // The capacity of 20 loads as 2.0, a factor of ten.
            Assert.Equal(2.0, general.BatteryData.TotalBatteryCapacity.Value, 3);
            Assert.Equal(4, general.DeviceConfiguration.BatteryType.BatteryTypeID);
            Assert.Equal("broker.local", general.AccessCode.MQTTBrokerAddress.Value);
            // The note field is loaded as an empty string.
            Assert.Equal(string.Empty, general.AccessCode.Note.Value);
            // The lower-limit current of 1000 loads as 1.0, the same thousandfold scaling.
            Assert.Equal(1.0, general.CurrentGeneral.CurrentBorderLowerMin.Value, 3);
            Assert.Equal(60000u, general.TimeoutSetGeneral.TimeoutValueMax.Value);
            var profile = model.ParameterRevision.ToolProfiles[2];
            Assert.Equal("Profile 2", profile.Name.Value);
            // Profile 2's current of 2502 loads as 2.502.
            Assert.Equal(2.502f, profile.ProfileParameterization.CurrentProfile.CurrentBorderLower.Value, 3);
            Assert.Equal(2002u, profile.ProfileParameterization.TimeoutSetProfile.Timeout[3].TimeoutValue.Value);
            // Profile 0 is marked as the default profile after loading.
            Assert.True(model.ParameterRevision.ToolProfiles[0].ToolProfileDefault.Value);

            for (byte i = 0; i < 5; i++)
            {
                // Each profile block rebuilt from the model must equal the tool's block byte for
                // byte, so every conversion must be undone exactly.
                Assert.Equal(DeviceModelNG2016.NG2016Struct2ByteArray(tool.UserProfileData[i].Parameter), DeviceModelNG2016.NG2016Struct2ByteArray(model.DbMap_GetUserProfileParameter(i)));
            }

            var programmed = new DeviceModelNG2016();
            // The model writes into a new, empty device model, so everything compared below comes
            // from the model alone.
            programmed = model.SetDevice_ParameterRevision(ref programmed);

            Assert.Equal(DeviceModelNG2016.NG2016Struct2ByteArray(tool.ValueLimitsLower), DeviceModelNG2016.NG2016Struct2ByteArray(programmed.ValueLimitsLower));
            Assert.Equal(DeviceModelNG2016.NG2016Struct2ByteArray(tool.ValueLimitsUpper), DeviceModelNG2016.NG2016Struct2ByteArray(programmed.ValueLimitsUpper));
            // The two tool-tracking levels are computed from the reserves (B8), not copied.
            Assert.Equal((ushort)Math.Round(general.BatteryLevelWarnToolTracking * 1000), programmed.iPressData.Battery.BatteryLevelWarnAutoTracking);
            // The expected block is the tool's data with the two computed tracking levels taken
            // from the programmed result; the battery block is read into a local, changed and
            // assigned back.
            var expected = tool.iPressData;
            var battery = expected.Battery;
            battery.BatteryLevelWarnAutoTracking = programmed.iPressData.Battery.BatteryLevelWarnAutoTracking;
            battery.BatteryLevelReserveAutoTracking = programmed.iPressData.Battery.BatteryLevelReserveAutoTracking;
            expected.Battery = battery;
            Assert.Equal(DeviceModelNG2016.NG2016Struct2ByteArray(expected), DeviceModelNG2016.NG2016Struct2ByteArray(programmed.iPressData));
        }

        [Fact]
        public void Battery_thresholds_follow_a_change_of_battery_type_or_reserve()
        {
            // The values follow the tool data: sleep reserve 5, warning reserve 24, capacity 2, on
            // the V3 battery type.
            var general = new ZenmebexDBModel.ZenmebexDBGeneralParameterization();
            general.BatteryData.SleepReserves.Value = 5;
            general.BatteryData.WarningReservesAutoTracking.Value = 24;
            general.BatteryData.TotalBatteryCapacity.Value = 2;
            general.DeviceConfiguration.BatteryType = new ZenmebexDBModel.ZenmebexDBBatteryType { BatteryTypeNumber = (byte)BatteryTypes.ZenmebexV3 };
            var changed = new List<string>();
            // Every property-change name is recorded so the test can check that the derived warn
            // level is announced.
            general.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            general.UpdateRemainingIntervals();
            // With the V3 type these inputs give an error level of 17.5 and a warn level of 18.19,
            // the same values as in the tool data of ToolWithKnownData.
            Assert.Equal(17.5, general.BatteryData.BatteryLevelError.Value);
            Assert.Equal(18.19, general.BatteryData.BatteryLevelWarn.Value);
            Assert.Contains(nameof(general.BatteryLevelWarn), changed);

            general.DeviceConfiguration.BatteryType = new ZenmebexDBModel.ZenmebexDBBatteryType { BatteryTypeNumber = (byte)BatteryTypes.Elteza };
            general.UpdateRemainingIntervals();
            // Only the battery type changed, yet both levels move: error from 17.5 to 21.0 and
            // warn from 18.19 to 21.83.
            Assert.Equal(21.0, general.BatteryData.BatteryLevelError.Value);
            Assert.Equal(21.83, general.BatteryData.BatteryLevelWarn.Value);

            general.BatteryData.SleepReserves.Value = 0;
            general.UpdateRemainingIntervals();
            // With no sleep reserve the error level drops to 16.2.
            Assert.Equal(16.2, general.BatteryData.BatteryLevelError.Value);

            general.BatteryData.TotalBatteryCapacity.Value = 0;
            general.UpdateRemainingIntervals();
            // With a capacity of zero the call still completes, and the empty level is expected to
            // be 16.2.
            Assert.Equal(16.2, general.BatteryData.BatteryLevelEmpty.Value);
        }

        [Fact]
        public void A_block_converted_to_bytes_and_back_is_unchanged_and_has_the_layout_length()
        {
            var profile = new UserProfile_Struct { Ident = 3, Parameter = Profile(2500, 1000) };
            profile.Information.Name = "Cu 95".StringToCharArray(32);

            var bytes = DeviceModelNG2016.NG2016Struct2ByteArray(profile);
            var back = DeviceModelNG2016.ByteArray2NG2016Struct<UserProfile_Struct>(bytes);

            // 175 bytes: 2 for the Ident, 32 for the name, 64 for the description and 77 for the
            // parameters.
            Assert.Equal(2 + 32 + 64 + 77, bytes.Length);
            // Byte 2 is the first byte after the two-byte Ident and holds 'C', so each name char
            // takes one byte.
            Assert.Equal((byte)'C', bytes[2]);
            Assert.Equal(bytes, DeviceModelNG2016.NG2016Struct2ByteArray(back));
            // The name is padded to 32 chars, so trailing NUL characters are trimmed before
            // comparing.
            Assert.Equal("Cu 95", new string(back.Information.Name).TrimEnd('\0'));
            Assert.Equal(25000, back.Parameter.CurrentFuse);

            // The date and the time "134510" are kept as separate char arrays; after a round trip
            // through bytes the timestamp property must join them back to 13:45:10 on 1 February
            // 2024.
            var project = new ProjectData_Struct { DateProjectStart = new DateTime(2024, 2, 1, 13, 45, 10).DateTimeToDateCharArray(), TimeProjectStart = "134510".ToCharArray() };
            project = DeviceModelNG2016.ByteArray2NG2016Struct<ProjectData_Struct>(DeviceModelNG2016.NG2016Struct2ByteArray(project));
            Assert.Equal(new DateTime(2024, 2, 1, 13, 45, 10), project.DateProjectStartTimestamp);

            // Only 8 bytes are given, 7 followed by 86400, yet converting back gives the full
            // 30-byte layout.
            var history = DeviceModelNG2016.ByteArray2NG2016Struct<HistoryData_Struct>(BitConverter.GetBytes(7u).Concat(BitConverter.GetBytes(86400u)).ToArray());
            Assert.Equal(30, DeviceModelNG2016.NG2016Struct2ByteArray(history).Length);
            // 86400 seconds is one day after the Unix epoch, so 2 January 1970 UTC is expected.
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), history.OperationDateTime);
        }
    }
}
