/*
 * Converts two kinds of input into the ZenmebexDB* objects this model edits: nullable record
 * classes (DeviceConfiguration, BatteryData, AccessCode, RealTimeClock) through the GetDB_*
 * helpers, and a DeviceModelNG2016 read from a device through the GetDevice_* helpers.
 * LoadDeviceData and LoadIPressData are the public entry points. They build a
 * ZenmebexDBParameterRevision with revision -1 from the GetDevice_* tree, store it in
 * ParameterRevision, and report failure as false instead of throwing. Raw integer readings are
 * scaled into floats, mostly divided by 1000 and capacity by 10, and char-array text is turned
 * into strings with NUL characters removed. Battery types are resolved against the shared
 * BatteryTypeList, so that list must hold a matching entry before any conversion runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using iPressNG16.core.DeviceModel;

namespace iPressNG2016.Desktop.Database.Models {
    public partial class ZenmebexDBModel : INotifyPropertyChanged {

        /// <summary>
        /// Maps a record whose fields are nullable, replacing each missing value with 0.
        /// ActivationState is true only when it has a value and that value is true, so null counts
        /// as inactive. PressureEffectiveArea is narrowed from decimal to float, with null becoming
        /// 0.
        /// </summary>
        private ZenmebexDBDeviceConfiguration GetDB_DeviceConfiguration(DeviceConfiguration deviceConfiguration) {
            var configuration = new ZenmebexDBDeviceConfiguration {
                Name = { Value = deviceConfiguration.DeviceConfigurationName },
                Note = { Value = deviceConfiguration.Note },
                ActivationState = { Value = deviceConfiguration.ActivationState.HasValue && deviceConfiguration .ActivationState.Value },
                BluetoothModule = { Value = deviceConfiguration.BluetoothModule ?? 0 },
                GSMModule = { Value = deviceConfiguration.GSMModule ?? 0 },
                OLEDModule = { Value = deviceConfiguration.OLEDModule ?? 0 },
                PressureSensor = { Value = deviceConfiguration.PressureSensor ?? 0 },
                RealTimeClock = { Value = deviceConfiguration.RealTimeClock ?? 0 },
                Valve = { Value = deviceConfiguration.Valve ?? 0 },
                PressureEffectiveArea = { Value = (float) (deviceConfiguration.PressureEffectiveArea ?? 0m) }
            };

            // The lookup compares BatteryTypeID, with a null ID treated as 0. When no ID matches,
            // the fallback selects by BatteryTypeNumber 0 instead, which is a different key. First
            // throws InvalidOperationException if BatteryTypeList has no entry with number 0.
            var currentBatteryType = BatteryTypeList.FirstOrDefault(x => x.BatteryTypeID == (deviceConfiguration.BatteryTypeID ?? 0));
            if (currentBatteryType == null) {
                currentBatteryType = BatteryTypeList.First(x => x.BatteryTypeNumber == 0);
            }

            configuration.BatteryType = currentBatteryType;

            // The value is read into a local, changed, and assigned back. This way the change
            // reaches the configuration even if DisplayLogoID's type is a value type, where
            // setting Value on the returned copy alone would be lost.
            var logoID = configuration.DisplayLogoID;
            logoID.Value = deviceConfiguration.DisplayLogoID ?? 0;
            configuration.DisplayLogoID = logoID;
             
            return configuration;
        }

        /// <summary>
        /// Every level field is divided by 1000f, so a stored 3700 becomes 3.7, and a null becomes
        /// 0. The f suffix forces floating division; integer division would turn 3700 into 3.
        /// TotalBatteryCapacity is divided by 10 instead, so 25000 becomes 2500.0.
        /// BatterySampleStopSamples defaults to 1, not 0. Each *Original field starts equal to its
        /// working counterpart. BatteryLevelErrorInMs is cast to ushort, which in the default
        /// unchecked context keeps only the low 16 bits, so 70000 would become 4464.
        /// </summary>
        private ZenmebexDBBatteryData GetDB_BatteryData(BatteryData batteryData) {
            return new ZenmebexDBBatteryData {
                Name = { Value = batteryData.BatteryDataName },
                Note = { Value = batteryData.Note },
                BatteryLevel1 = { Value = (batteryData.BatteryLevel1 ?? 0) / 1000f },
                BatteryLevel2 = { Value = (batteryData.BatteryLevel2 ?? 0) / 1000f },
                BatteryLevel3 = { Value = (batteryData.BatteryLevel3 ?? 0) / 1000f },
                BatteryLevel4 = { Value = (batteryData.BatteryLevel4 ?? 0) / 1000f },
                BatteryLevelEmpty = { Value = (batteryData.BatteryLevelEmpty ?? 0) / 1000f },
                BatteryLevelEmptyOriginal = { Value = (batteryData.BatteryLevelEmpty ?? 0) / 1000f },
                BatteryLevelWarn = { Value = (batteryData.BatteryLevelWarn ?? 0) / 1000f },
                BatteryLevelWarnOriginal = { Value = (batteryData.BatteryLevelWarn ?? 0) / 1000f },
                BatteryLevelSampleStop = { Value = (batteryData.BatteryLevelSampleStop ?? 0) / 1000f },
                BatterySampleStopSamples = { Value = batteryData.BatterySampleStopSamples ?? 1 },
                BatteryTemperatureMax = { Value = batteryData.BatteryTemperatureMax ?? 0 },
                BatteryTemperatureLow = { Value = batteryData.BatteryTemperatureLow ?? 0 },             
                BatteryLevelError = { Value = (batteryData.BatteryLevelError ?? 0) / 1000f },
                BatteryLevelErrorInMs = { Value = (ushort)(batteryData.BatteryLevelErrorInMs ?? 0) },
                TotalBatteryCapacity = { Value = (batteryData.TotalBatteryCapacity ?? 0) / 10f },
                WarningReservesAutoTracking = { Value = batteryData.WarningReservesAutoTracking ?? 0 }, 
                AutoTrackingReserves = { Value = batteryData.AutoTrackingReserves ?? 0 }, 
                SleepReserves = { Value = batteryData.SleepReserves ?? 0 },
                BatteryLevelReservesToolTrackingOriginal = { Value = (batteryData.BatteryLevelReserveAutoTracking ?? 0) / 1000f },
                BatteryLevelWarnToolTrackingOriginal = { Value = (batteryData.BatteryLevelWarnAutoTracking ?? 0) / 1000f } 
            };
        }

        /// <summary>
        /// Text fields are copied as they are, including null. Missing IP blocks default to 1, 0,
        /// 0, 0. A missing port defaults to 1 and is cast to ushort, keeping its low 16 bits. A
        /// missing SimPin becomes 0.
        /// </summary>
        private ZenmebexDBAccessCode GetDB_AccessCode(AccessCode accessCode) {
            return new ZenmebexDBAccessCode() {
                APNName = { Value = accessCode.APNName },
                APNPassword = { Value = accessCode.APNPassword },
                APNUser = { Value = accessCode.APNUser },
                MQTTBrokerIPBlock1 = { Value = accessCode.MQTTBrokerIPBlock1 ?? 1 },
                MQTTBrokerIPBlock2 = { Value = accessCode.MQTTBrokerIPBlock2 ?? 0 },
                MQTTBrokerIPBlock3 = { Value = accessCode.MQTTBrokerIPBlock3 ?? 0 },
                MQTTBrokerIPBlock4 = { Value = accessCode.MQTTBrokerIPBlock4 ?? 0 },
                MQTTBrokerPort = { Value = (ushort) (accessCode.MQTTBrokerPort ?? 1) },
                Name = { Value = accessCode.AccessCodeName },
                Note = { Value = accessCode.Note },
                SimPin = { Value = accessCode.SimPin ?? 0 },
                MQTTBrokerAddress = { Value = accessCode.MQTTBrokerAddress },
                MQTTPassword = { Value = accessCode.MQTTBrokerPassword },
                MQTTUser = { Value = accessCode.MQTTBrokerUser }
            };
        }

        /// <summary>
        /// Copies name and note, and each missing numeric field becomes 0.
        /// </summary>
        private ZenmebexDBRealtimeClock GetDB_RealTimeClock(RealTimeClock realTimeClock) {
            return new ZenmebexDBRealtimeClock { 
                Name = { Value = realTimeClock.RealTimeClockName },
                Note = { Value = realTimeClock.Note },
                DaysMax = { Value = realTimeClock.DaysMax ?? 0 },
                DaysBonus = { Value = realTimeClock.DaysBonus ?? 0 },
                CrimpsActivateServiceInterval = { Value = realTimeClock.CrimpsActivateServiceInterval ?? 0 },
                AutoTrackingPeriod = { Value = realTimeClock.AutoTrackingPeriod ?? 0 }
            };
        }

        /// <summary>
        /// Returns false for a null model. Otherwise it builds the general parameterization and
        /// exactly five tool profiles, taken from UserProfileData indices 0 to 4. A UserProfileData
        /// with fewer than five entries throws inside the try, so the method returns false.
        /// </summary>
        public bool LoadDeviceData(DeviceModelNG2016 model) {
            if (model == null) {
                return false;
            }
            try {
                // ParameterRevision is assigned once its profiles are built, so the masks bound to
                // it see them; if building one throws, it stays as it was.
                var parameterRevision = new ZenmebexDBParameterRevision() {
                    ParameterRevison = {  Value = -1 },
                    GeneralParameterization = GetDevice_GeneralParameterization(model),
                    ToolProfiles = new List<ZenmebexDBToolProfile>(5)
                };
                // Only the profile at index 0 is flagged as the default. The other four use the
                // optional parameter's false. The list capacity of 5 matches these five entries.
                parameterRevision.ToolProfiles.AddRange(new[] {
                        GetDevice_ToolProfile(model.UserProfileData[0], true),
                        GetDevice_ToolProfile(model.UserProfileData[1]),
                        GetDevice_ToolProfile(model.UserProfileData[2]),
                        GetDevice_ToolProfile(model.UserProfileData[3]),
                        GetDevice_ToolProfile(model.UserProfileData[4])
                });
                this.ParameterRevision = parameterRevision;

                return true;
            } catch (Exception) {
                // Every exception is swallowed here, so callers learn only that loading failed,
                // never why. Examples are a missing battery type in GetDevice_DeviceConfiguration
                // or a short ServerIpAddress array.
                return false;
            }
        }

        /// <summary>
        /// Same contract as LoadDeviceData: false for a null model or any exception, true once
        /// ParameterRevision is replaced. It does not touch UserProfileData, so a model without
        /// profiles can still load here.
        /// </summary>
        public bool LoadIPressData(DeviceModelNG2016 model) {
            if (model == null) {
                return false;
            }
            try {
                // Only the general parameterization is read here. ToolProfiles is not set, so it
                // keeps whatever ZenmebexDBParameterRevision gives it by default.
                this.ParameterRevision = new ZenmebexDBParameterRevision() {
                    ParameterRevison = { Value = -1 },
                    GeneralParameterization = GetDevice_GeneralParameterization(model)
                };

                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// The name's char array is turned into a string with every NUL removed and each "\n"
        /// replaced by Environment.NewLine. For example, {'A','\n','B','\0'} becomes "A", a
        /// newline, then "B" on the current platform. The note only has its NULs stripped, so its
        /// line breaks stay as they are. Ident is cast to byte for ToolProfilePosition.
        /// </summary>
        private ZenmebexDBToolProfile GetDevice_ToolProfile(UserProfile_Struct userProfileStruct, bool isDefault = false) {
            // The profile is built with UseOriginalStatetable set to true, and an empty state table,
            // as the tool's state tables are not read.
            return new ZenmebexDBToolProfile(true) { 
                Name = { Value = new string(userProfileStruct.Information.Name).Replace("\0", string.Empty).Replace("\n", Environment.NewLine) },
                Note = { Value = new string(userProfileStruct.Information.Description).Replace("\0", string.Empty) },
                ToolProfilePosition = { Value = (byte) userProfileStruct.Ident },
                ToolProfileDefault = { Value = isDefault },
                ProfileParameterization = GetDevice_ProfileParameterization(userProfileStruct),
                UseOriginalStatetable = true,
                RemoteControl = { Value = userProfileStruct.Parameter.RemoteControl },
                PressureShowMode = { Value = userProfileStruct.Parameter.PressureShowMode }
            };
        }

        /// <summary>
        /// The four sub-profiles are all built from the same Parameter struct, each by its own
        /// converter. Their names and notes are left empty because the device struct carries no
        /// text for them.
        /// </summary>
        private ZenmebexDBProfileParameterization GetDevice_ProfileParameterization(UserProfile_Struct userProfileStruct) {
            return new ZenmebexDBProfileParameterization {
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                CurrentProfile = GetDevice_CurrentProfile(userProfileStruct.Parameter),
                PressureProfile = GetDevice_PressureProfile(userProfileStruct.Parameter),
                PressDataProfile = GetDevice_PressDataProfile(userProfileStruct.Parameter),
                TimeoutSetProfile = GetDevice_TimeoutSetProfile(userProfileStruct.Parameter)
            };
        }

        /// <summary>
        /// Clearing first ensures the list holds exactly the ten entries added below, whatever a
        /// new ZenmebexDBTimeoutSetProfile starts with. The entries are added in order 0 to 9, so
        /// each list index equals its Position.
        /// </summary>
        private ZenmebexDBTimeoutSetProfile GetDevice_TimeoutSetProfile(UserProfileParameter_Struct timeoutSetProfile) {
            var timeoutSet = new ZenmebexDBTimeoutSetProfile { Name = { Value = string.Empty }, Note = { Value = string.Empty } };
            timeoutSet.Timeout.Clear();
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_0, 0));
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_1, 1));
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_2, 2));
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_3, 3));
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_4, 4));
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_5, 5));
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_6, 6));
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_7, 7));
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_8, 8));
            timeoutSet.Timeout.Add(GetDevice_Timeout(timeoutSetProfile.Timeout_9, 9));
            return timeoutSet;
        }

        /// <summary>
        /// The label is built by concatenating the byte, which prints its decimal digits, so
        /// position 3 gives "Timeout 3". The timeout value is stored unscaled.
        /// </summary>
        private ZenmebexDBTimeout GetDevice_Timeout(uint timeout, byte position) {
            return new ZenmebexDBTimeout { 
                Position = { Value = position },
                Type = { Value = "Timeout " + position },
                TimeoutValue = {  Value = timeout }
            };
        }

        /// <summary>
        /// WhiteLEDConfigureable is true only when the raw value is exactly 1, so 0 or any other
        /// number such as 2 gives false. Valid is always set to true for profiles read from the
        /// device.
        /// </summary>
        private ZenmebexDBPressDataProfile GetDevice_PressDataProfile(UserProfileParameter_Struct pressDataProfile) {
            return new ZenmebexDBPressDataProfile { 
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                ErrorSignalsInOperation = { Value = pressDataProfile.ErrorSignalsInOperation },
                ErrorSignalsNotInOperation = {  Value = pressDataProfile.ErrorSignalsNotInOperation },
                PresampleDelay = { Value = pressDataProfile.PresampleDelay },
                SleepTime = { Value = pressDataProfile.SleepTime },
                RemoteSleepTime = {  Value = pressDataProfile.RemoteSleepTime },
                WhiteLEDConfigureable = {  Value = pressDataProfile.WhiteLedConfigurable == 1 },
                WhiteLEDDuration = {  Value = pressDataProfile.WhiteLedDuration },
                Valid = { Value = true}
            };
        }

        /// <summary>
        /// Pressure values are copied without scaling, unlike the current values, which are divided
        /// by 1000. MaxPressureConfigureable is true only for a raw 1. PressureShowMode is cast to
        /// byte. GetDevice_ToolProfile also reads PressureShowMode from the same struct, so both
        /// objects start with the same mode.
        /// </summary>
        private ZenmebexDBPressureProfile GetDevice_PressureProfile(UserProfileParameter_Struct pressureProfile) {
            return new ZenmebexDBPressureProfile {
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                CustomPressureBorder1 = { Value = pressureProfile.CustomPressureBorder1 },
                HoldPressure = { Value = pressureProfile.HoldPressure },
                BurstPressure = { Value = pressureProfile.BurstPressure },
                MinPressure = { Value = pressureProfile.MinPressure },
                MaxPressureConfigureable = { Value = pressureProfile.MaxPressureConfigurable == 1 },
                PressureBorderLower = { Value = pressureProfile.PressureBorderLower },
                PressureBorderLowerSamples = { Value = pressureProfile.PressureBorderLowerSamples },
                PressureBorderUpper = { Value = pressureProfile.PressureBorderUpper },
                PressureBorderUpperSamples = { Value = pressureProfile.PressureBorderUpperSamples },
                PressureHistoryOffset = { Value = pressureProfile.PressureHistoryOffset },
                PressureUnit = { Value = pressureProfile.PressureUnit },
                PressureShowMode = { Value = (byte)pressureProfile.PressureShowMode }
            };
        }

        /// <summary>
        /// Every calibration, border and fuse value is divided by 1000f, so a raw 1500 becomes 1.5.
        /// Sample counts stay as raw integers. The same scaling is used for these fields' bounds in
        /// GetDevice_CurrentGeneral, so each value and its limits share one unit.
        /// </summary>
        private ZenmebexDBCurrentProfile GetDevice_CurrentProfile(UserProfileParameter_Struct currentProfile) {
            return new ZenmebexDBCurrentProfile {
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                CalibrationMax = { Value = currentProfile.CalibrationMax / 1000f },
                CalibrationMin = { Value = currentProfile.CalibrationMin / 1000f },
                CalibrationOffset = { Value = currentProfile.CalibrationOffset / 1000f },
                CurrentBorderLower = { Value = currentProfile.CurrentBorderLower / 1000f },
                CurrentBorderUpper = { Value = currentProfile.CurrentBorderUpper / 1000f },
                CurrentBorderLowerSamples = { Value = currentProfile.CurrentBorderLowerSamples },
                CurrentBorderUpperSamples = { Value = currentProfile.CurrentBorderUpperSamples },
                CurrentFuse = { Value = currentProfile.CurrentFuse / 1000f },
                CurrentFuseSamples = { Value = currentProfile.CurrentFuseSamples }                
            };
        }

        /// <summary>
        /// Assembles the eight general sections from the model, in the order shown. Any exception
        /// thrown by one of them, such as a missing battery type, propagates to LoadDeviceData or
        /// LoadIPressData, and the caller returns false.
        /// </summary>
        private ZenmebexDBGeneralParameterization GetDevice_GeneralParameterization(DeviceModelNG2016 model) {
            return new ZenmebexDBGeneralParameterization {
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                RealTimeClock = GetDevice_RealTimeClock(model),
                AccessCode = GetDevice_AccessCode(model),
                BatteryData = GetDevice_BatteryData(model),
                DeviceConfiguration = GetDevice_DeviceConfiguration(model),
                PressDataGeneral = GetDevice_PressDataGeneral(model),
                PressureGeneral = GetDevice_PressureGeneral(model),
                CurrentGeneral = GetDevice_CurrentGeneral(model),
                TimeoutSetGeneral = GetDevice_TimeoutSetGeneral(model)
            };
        }

        /// <summary>
        /// The single allowed range for every timeout comes from the Timeout_0 entries of
        /// ValueLimitsLower and ValueLimitsUpper. The limits of Timeout_1 to Timeout_9 are not
        /// read.
        /// </summary>
        private ZenmebexDBTimeoutSetGeneral GetDevice_TimeoutSetGeneral(DeviceModelNG2016 model) {
            return new ZenmebexDBTimeoutSetGeneral() { 
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                TimeoutValueMin = {  Value = model.ValueLimitsLower.Timeout_0 },
                TimeoutValueMax = { Value = model.ValueLimitsUpper.Timeout_0 }
            };
        }

        /// <summary>
        /// Each Min comes from ValueLimitsLower and each Max from ValueLimitsUpper. Current and
        /// calibration bounds are divided by 1000f to match GetDevice_CurrentProfile, while
        /// sample-count bounds are copied unscaled. A lower limit of 500 and an upper limit of 5000
        /// give a range of 0.5 to 5.0.
        /// </summary>
        private ZenmebexDBCurrentGeneral GetDevice_CurrentGeneral(DeviceModelNG2016 model) {
            return new ZenmebexDBCurrentGeneral { 
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                CurrentBorderLowerMin = { Value = model.ValueLimitsLower.CurrentBorderLower / 1000f },
                CurrentBorderLowerMax = { Value = model.ValueLimitsUpper.CurrentBorderLower / 1000f },
                CurrentBorderLowerSamplesMin = { Value = model.ValueLimitsLower.CurrentBorderLowerSamples },
                CurrentBorderLowerSamplesMax = { Value = model.ValueLimitsUpper.CurrentBorderLowerSamples },
                CurrentBorderUpperMin = { Value = model.ValueLimitsLower.CurrentBorderUpper / 1000f },
                CurrentBorderUpperMax = { Value = model.ValueLimitsUpper.CurrentBorderUpper / 1000f },
                CurrentBorderUpperSamplesMin = { Value = model.ValueLimitsLower.CurrentBorderUpperSamples },
                CurrentBorderUpperSamplesMax = {  Value = model.ValueLimitsUpper.CurrentBorderUpperSamples },
                CurrentFuseMin = { Value = model.ValueLimitsLower.CurrentFuse / 1000f },
                CurrentFuseMax = { Value = model.ValueLimitsUpper.CurrentFuse / 1000f },
                CurrentFuseSamplesMin = {  Value = model.ValueLimitsLower.CurrentFuseSamples },
                CurrentFuseSamplesMax = { Value = model.ValueLimitsUpper.CurrentFuseSamples },
                CalibrationMinMin = { Value = model.ValueLimitsLower.CalibrationMin / 1000f },
                CalibrationMinMax = { Value = model.ValueLimitsUpper.CalibrationMin / 1000f },
                CalibrationMaxMin = {  Value = model.ValueLimitsLower.CalibrationMax / 1000f },
                CalibrationMaxMax = { Value = model.ValueLimitsUpper.CalibrationMax / 1000f },
                CalibrationOffsetMin = { Value = model.ValueLimitsLower.CalibrationOffset / 1000f },
                CalibrationOffsetMax = {  Value = model.ValueLimitsUpper.CalibrationOffset / 1000f }
            };
        }

        /// <summary>
        /// All pressure bounds are copied unscaled, matching the unscaled values in
        /// GetDevice_PressureProfile. Min comes from ValueLimitsLower and Max from
        /// ValueLimitsUpper.
        /// </summary>
        private ZenmebexDBPressureGeneral GetDevice_PressureGeneral(DeviceModelNG2016 model) {
            return new ZenmebexDBPressureGeneral { 
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                PressureBorderLowerMin = { Value = model.ValueLimitsLower.PressureBorderLower },
                PressureBorderLowerMax = { Value = model.ValueLimitsUpper.PressureBorderLower },
                PressureBorderLowerSamplesMin = { Value = model.ValueLimitsLower.PressureBorderLowerSamples },
                PressureBorderLowerSamplesMax = {  Value = model.ValueLimitsUpper.PressureBorderLowerSamples },
                PressureBorderUpperMin = { Value = model.ValueLimitsLower.PressureBorderUpper },
                PressureBorderUpperMax = { Value = model.ValueLimitsUpper.PressureBorderUpper },
                PressureBorderUpperSamplesMin = { Value = model.ValueLimitsLower.PressureBorderUpperSamples },
                PressureBorderUpperSamplesMax = { Value = model.ValueLimitsUpper.PressureBorderUpperSamples },
                PressureHistoryOffsetMin = { Value = model.ValueLimitsLower.PressureHistoryOffset },
                PressureHistoryOffsetMax = { Value = model.ValueLimitsUpper.PressureHistoryOffset },
                MinPressureMin = { Value = model.ValueLimitsLower.MinPressure },
                MinPressureMax = { Value = model.ValueLimitsUpper.MinPressure },
                CustomPressureBorder1Min = {  Value = model.ValueLimitsLower.CustomPressureBorder1 },
                CustomPressureBorder1Max = { Value = model.ValueLimitsUpper.CustomPressureBorder1 },
                HoldPressureMin = { Value = model.ValueLimitsLower.HoldPressure },
                HoldPressureMax = { Value = model.ValueLimitsUpper.HoldPressure },
                BurstPressureMin = { Value = model.ValueLimitsLower.BurstPressure },
                BurstPressureMax = {  Value = model.ValueLimitsUpper.BurstPressure },
                PressureUnitMin = { Value = model.ValueLimitsLower.PressureUnit },
                PressureUnitMax = { Value = model.ValueLimitsUpper.PressureUnit }
            };
        }

        /// <summary>
        /// Mixes two sources: the *Min and *Max bounds come from ValueLimitsLower and
        /// ValueLimitsUpper, and the fixed device values come from iPressData. The Bend* fields are
        /// filled from iPressData's StopDetection* members. AutoTrackingConsumption is rounded to
        /// two decimals, so 1.236 becomes 1.24, and Math.Round's default midpoint rule rounds half
        /// to even. The energy integral temperatures are cast to short. Each WhiteLEDConfigurable
        /// bound is true only for a raw 1.
        /// </summary>
        private ZenmebexDBPressDataGeneral GetDevice_PressDataGeneral(DeviceModelNG2016 model) {
            return new ZenmebexDBPressDataGeneral { 
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                PresampleDelayMin = { Value = model.ValueLimitsLower.PresampleDelay },
                PresampleDelayMax = { Value = model.ValueLimitsUpper.PresampleDelay },
                CrimpsBonus = { Value = model.iPressData.CrimpsBonus },
                CrimpsMax = {  Value = model.iPressData.CrimpsMax },
                PcbTemperatureHysteresis = {  Value = model.iPressData.PcbTemperatureHysteresis },
                PcbTemperatureMax = {  Value = model.iPressData.PcbTemperatureMax },
                ErrorSignalsInOperationMin = { Value = model.ValueLimitsLower.ErrorSignalsInOperation },
                ErrorSignalsInOperationMax = {  Value = model.ValueLimitsUpper.ErrorSignalsInOperation },
                ErrorSignalsNotInOperationMin = { Value = model.ValueLimitsLower.ErrorSignalsNotInOperation },
                ErrorSignalsNotInOperationMax = { Value = model.ValueLimitsUpper.ErrorSignalsNotInOperation },
                SleepTimeMax = { Value = model.ValueLimitsUpper.SleepTime },
                SleepTimeMin = { Value = model.ValueLimitsLower.SleepTime },
                WhiteLEDDurationMax = {  Value = model.ValueLimitsUpper.WhiteLedDuration },
                WhiteLEDDurationMin = { Value = model.ValueLimitsLower.WhiteLedDuration },
                PWMDutyCycle = { Value = model.iPressData.ValvePwmDutyCycle },
                PWMValveTime = { Value = model.iPressData.ValveTime },
                WhiteLEDConfigurableMax = { Value = model.ValueLimitsUpper.WhiteLedConfigurable == 1 },
                WhiteLEDConfigurableMin = {  Value = model.ValueLimitsLower.WhiteLedConfigurable == 1 },
                BendDetectionActivate = {  Value = model.iPressData.StopDetectionActivate },
                BendDetectionMinPressure = { Value = model.iPressData.StopDetectionMinPressure },
                BendDetectionPlateauLength = { Value = model.iPressData.StopDetectionPlateauLength },
                BendDetectionStepCount = { Value = model.iPressData.StopDetectionStepCount },
                BendDetectionStepHeight = {  Value = model.iPressData.StopDetectionStepHeight },
                OffsetRunback = { Value = model.iPressData.OffsetRunback },
                CrimpConsumption = { Value = model.iPressData.CrimpConsumption },
                AutoTrackingConsumption = { Value = Math.Round(model.iPressData.AutoTrackingConsumption,2) },
                EnergyIntegralMinutes = { Value = model.iPressData.EnergyIntegralMinutes },
                EnergyIntegralLimitLower = { Value = model.iPressData.EnergyIntegralLimitLower },
                EnergyIntegralLimitUpper = { Value = model.iPressData.EnergyIntegralLimitUpper },
                EnergyIntegralTemperatureLower = { Value = (short)model.iPressData.EnergyIntegralTemperatureLower },
                EnergyIntegralTemperatureUpper = { Value = (short)model.iPressData.EnergyIntegralTemperatureUpper },
                MaxFailedOperationsRunningMotor = {  Value = model.iPressData.MaxFailedOperationsRunningMotor },
                EndSwitchDelay = { Value = model.iPressData.EndSwitchDelay }
            };
        }

        /// <summary>
        /// Only Name and Note are set in the initializer. The hardware fields are assigned through
        /// their Value properties afterwards. DisplayLogoID is not set here, so it keeps its
        /// default.
        /// </summary>
        private ZenmebexDBDeviceConfiguration GetDevice_DeviceConfiguration(DeviceModelNG2016 model) {
            var configuration = new ZenmebexDBDeviceConfiguration {
                Name = { Value = string.Empty },
                Note = { Value = string.Empty }                 
            };

            configuration.ActivationState.Value = model.iPressData.DeviceConfiguration.Active;
            configuration.BluetoothModule.Value = model.iPressData.DeviceConfiguration.BluetoothModule;
            configuration.GSMModule.Value = model.iPressData.DeviceConfiguration.GSMModule;
            configuration.OLEDModule.Value = model.iPressData.DeviceConfiguration.OLEDModule;
            configuration.PressureSensor.Value = model.iPressData.DeviceConfiguration.PressureSensor;
            configuration.RealTimeClock.Value = model.iPressData.DeviceConfiguration.RTC;
            configuration.Valve.Value = model.iPressData.DeviceConfiguration.Valve;
            configuration.ProductionMode.Value = model.iPressData.DeviceConfiguration.ProductionMode;
            configuration.PressureEffectiveArea.Value = model.iPressData.DeviceConfiguration.PressureEffectiveArea;

            // Matches on BatteryTypeNumber from the device, with no fallback, unlike
            // GetDB_DeviceConfiguration. An unknown number makes First throw
            // InvalidOperationException, which makes the Load* caller return false.
            configuration.BatteryType = BatteryTypeList.First(x => x.BatteryTypeNumber == model.iPressData.DeviceConfiguration.BatteryType);

            return configuration;
        }

        /// <summary>
        /// Uses the same scaling as GetDB_BatteryData, but reads the fields directly without null
        /// fallbacks. Levels are divided by 1000f and capacity by 10f, while BatteryLevelErrorInMs,
        /// temperatures, reserves and sample counts stay unscaled. Each *Original field starts
        /// equal to its working value, so a raw BatteryLevelWarn of 3300 sets both fields to 3.3.
        /// </summary>
        private ZenmebexDBBatteryData GetDevice_BatteryData(DeviceModelNG2016 model) {
            return new ZenmebexDBBatteryData {
                Name = { Value = string.Empty },
                Note = { Value = string.Empty },
                BatteryLevel1 = { Value = model.iPressData.Battery.BatteryLevel1 / 1000f },
                BatteryLevel2 = { Value = model.iPressData.Battery.BatteryLevel2 / 1000f },
                BatteryLevel3 = { Value = model.iPressData.Battery.BatteryLevel3 / 1000f },
                BatteryLevel4 = { Value = model.iPressData.Battery.BatteryLevel4 / 1000f },
                BatteryLevelEmpty = { Value = model.iPressData.Battery.BatteryLevelEmpty / 1000f },
                BatteryLevelEmptyOriginal = { Value = model.iPressData.Battery.BatteryLevelEmpty / 1000f },
                BatteryLevelWarn = { Value = model.iPressData.Battery.BatteryLevelWarn / 1000f },
                BatteryLevelWarnOriginal = { Value = model.iPressData.Battery.BatteryLevelWarn / 1000f },
                BatteryLevelSampleStop = { Value = model.iPressData.Battery.BatteryLevelSampleStop / 1000f },
                BatterySampleStopSamples = { Value = model.iPressData.Battery.BatterySampleStopSamples },
                BatteryTemperatureMax = { Value = model.iPressData.Battery.BatteryTemperatureMax },
                BatteryTemperatureLow = { Value = model.iPressData.Battery.BatteryTemperatureLow },                
                TotalBatteryCapacity = { Value = model.iPressData.Battery.TotalBatteryCapacity / 10f },
                WarningReservesAutoTracking = { Value = model.iPressData.Battery.WarningReservesAutoTracking }, 
                AutoTrackingReserves = { Value = model.iPressData.Battery.AutoTrackingReserves }, 
                SleepReserves = { Value = model.iPressData.Battery.SleepReserves },
                BatteryLevelError = { Value = model.iPressData.Battery.BatteryLevelError / 1000f },
                BatteryLevelErrorInMs = { Value = model.iPressData.Battery.BatteryLevelErrorInMs },
                BatteryLevelReservesToolTrackingOriginal = { Value = model.iPressData.Battery.BatteryLevelReserveAutoTracking / 1000f },
                BatteryLevelWarnToolTrackingOriginal = { Value = model.iPressData.Battery.BatteryLevelWarnAutoTracking / 1000f }
            };
        }

        /// <summary>
        /// Each char-array field becomes a string with every NUL removed, not only the trailing
        /// padding, so {'a','b','\0','\0'} gives "ab". ServerIpAddress indices 0 to 3 fill blocks 1
        /// to 4, and an array shorter than four throws IndexOutOfRangeException. Name and Note are
        /// set to empty because the device provides none.
        /// </summary>
        private ZenmebexDBAccessCode GetDevice_AccessCode(DeviceModelNG2016 model) {
            var accessCode = new ZenmebexDBAccessCode();

            accessCode.APNName.Value = new string(model.iPressData.ApnName).Replace("\0", string.Empty);
            accessCode.APNPassword.Value = new string(model.iPressData.ApnPassword).Replace("\0", string.Empty);
            accessCode.APNUser.Value = new string(model.iPressData.ApnUser).Replace("\0", string.Empty);
            accessCode.MQTTBrokerIPBlock1.Value = model.iPressData.ServerIpAddress[0];
            accessCode.MQTTBrokerIPBlock2.Value = model.iPressData.ServerIpAddress[1];
            accessCode.MQTTBrokerIPBlock3.Value = model.iPressData.ServerIpAddress[2];
            accessCode.MQTTBrokerIPBlock4.Value = model.iPressData.ServerIpAddress[3];
            accessCode.MQTTBrokerPort.Value = model.iPressData.ServerPort;
            accessCode.Name.Value = string.Empty;
            accessCode.Note.Value = string.Empty;
            accessCode.SimPin.Value = model.iPressData.SimPin;
            accessCode.MQTTBrokerAddress.Value = new string(model.iPressData.MqttBrokerDomain).Replace("\0", string.Empty);
            accessCode.MQTTPassword.Value = new string(model.iPressData.MqttPassword).Replace("\0", string.Empty);
            accessCode.MQTTUser.Value = new string(model.iPressData.MqttUser).Replace("\0", string.Empty);
            
            return accessCode;

        }

        /// <summary>
        /// Unlike the other GetDevice_* helpers, this one does not assign Name or Note. Both keep
        /// whatever a new ZenmebexDBRealtimeClock gives them by default.
        /// </summary>
        private ZenmebexDBRealtimeClock GetDevice_RealTimeClock(DeviceModelNG2016 model) {
            return new ZenmebexDBRealtimeClock {
                DaysMax = { Value = model.iPressData.DaysMax },
                DaysBonus = { Value = model.iPressData.DaysBonus },
                CrimpsActivateServiceInterval = { Value = model.iPressData.CrimpsActivateServiceInterval },
                AutoTrackingPeriod = { Value = model.iPressData.AutoTrackingPeriod }
            };
        }

    }
}
