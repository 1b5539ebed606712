/*
 * Converts the in-memory parameter revision in ParameterRevision into two other shapes: a new
 * graph of database entities, and the structs the pressing tool reads. SetDB_ParameterRevision is
 * the database entry point. It calls the SetDB_ helpers, each of which reads one section of
 * ParameterRevision and returns a new object, and hangs them under one ParameterRevision entity.
 * SetDevice_ParameterRevision writes the general section and the lower and upper value limits into
 * a DeviceModelNG2016, while DbMap_GetUserProfileParameter turns one tool profile, picked by
 * position, into a UserProfileParameter_Struct. None of these methods assigns to
 * ParameterRevision, so they can be called in any order. Voltages and currents are multiplied by
 * 1000 and rounded on both paths, so stored and sent numbers share the same units.
 */
using ExtensionMethods;
using iPressNG16.core.DeviceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace iPressNG2016.Desktop.Database.Models
{
    public partial class ZenmebexDBModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the per-profile parameter block sent to the tool for the profile whose
        /// ToolProfilePosition equals index. The values are read straight from the in-memory model,
        /// not from the database. Currents become whole thousandths in UInt16, the two flags become
        /// 1 or 0, and pressures are narrowed to float. SetDevice_ParameterRevision fills the
        /// matching lower and upper limit structs with the same scaling, so a profile value and its
        /// limits can be compared field by field.
        /// </summary>
        public UserProfileParameter_Struct DbMap_GetUserProfileParameter(byte index)
        {
           
            // Profiles are matched by their stored position, not by their place in the list. If
            // two profiles share a position, the first one in list order wins.
            ZenmebexDBToolProfile toolProfile = ParameterRevision.ToolProfiles.FirstOrDefault(x => x.ToolProfilePosition.Value == index);
            // An index with no matching profile is not an error. The caller gets a new struct
            // whose fields all hold their default values.
            if (toolProfile == null)
            {
                return new UserProfileParameter_Struct();
            }



            // The struct is filled field by field below, and every value comes from the one
            // toolProfile found above.
            UserProfileParameter_Struct profileParameter = new UserProfileParameter_Struct();


            // Pressure values are narrowed to float, which keeps only about seven significant
            // digits. SetDB_PressureProfile stores the same values as decimal instead.
            profileParameter.CustomPressureBorder1 = (float)toolProfile.ProfileParameterization.PressureProfile.CustomPressureBorder1.Value;
            profileParameter.BurstPressure = (float)toolProfile.ProfileParameterization.PressureProfile.BurstPressure.Value;
            // Current and calibration values are multiplied by 1000 and rounded to whole mA. For
            // example, 1.2345 becomes 1234.5, which is sent as 1234, and the float 0.251 sent as
            // 251. UInt16 holds results only from 0 to 65535, so source values must stay within 0
            // to 65.535.
            profileParameter.CalibrationMax = (UInt16)Math.Round((toolProfile.ProfileParameterization.CurrentProfile.CalibrationMax.Value) * 1000);
            profileParameter.CalibrationMin = (UInt16)Math.Round((toolProfile.ProfileParameterization.CurrentProfile.CalibrationMin.Value) * 1000);
            profileParameter.CalibrationOffset = (UInt16)Math.Round((toolProfile.ProfileParameterization.CurrentProfile.CalibrationOffset.Value) * 1000);
            profileParameter.CurrentBorderLower = (UInt16)Math.Round((toolProfile.ProfileParameterization.CurrentProfile.CurrentBorderLower.Value) * 1000);
            // Sample counts are cast to byte, so only counts from 0 to 255 fit the device field.
            profileParameter.CurrentBorderLowerSamples = (byte)toolProfile.ProfileParameterization.CurrentProfile.CurrentBorderLowerSamples.Value;
            profileParameter.CurrentBorderUpper = (UInt16)Math.Round((toolProfile.ProfileParameterization.CurrentProfile.CurrentBorderUpper.Value) * 1000);
            profileParameter.CurrentBorderUpperSamples = (byte)toolProfile.ProfileParameterization.CurrentProfile.CurrentBorderUpperSamples.Value;
            profileParameter.CurrentFuse = (UInt16)Math.Round((toolProfile.ProfileParameterization.CurrentProfile.CurrentFuse.Value) * 1000);
            profileParameter.CurrentFuseSamples = (byte)toolProfile.ProfileParameterization.CurrentProfile.CurrentFuseSamples.Value;
            // The error signal counts need no cast because the source and the struct field types
            // already match.
            profileParameter.ErrorSignalsInOperation = toolProfile.ProfileParameterization.PressDataProfile.ErrorSignalsInOperation.Value;
            profileParameter.ErrorSignalsNotInOperation = toolProfile.ProfileParameterization.PressDataProfile.ErrorSignalsNotInOperation.Value;
            profileParameter.HoldPressure = (float)toolProfile.ProfileParameterization.PressureProfile.HoldPressure.Value;
            // The bool flag becomes 1 for true and 0 for false, the same encoding
            // SetDB_PressDataProfile uses for its flags.
            profileParameter.MaxPressureConfigurable = (byte)(toolProfile.ProfileParameterization.PressureProfile.MaxPressureConfigureable.Value ? 1 : 0);
            profileParameter.MinPressure = (float)toolProfile.ProfileParameterization.PressureProfile.MinPressure.Value;
            // PresampleDelay is copied without conversion, while the limit structs in
            // SetDevice_ParameterRevision narrow their delay bounds to ushort.
            profileParameter.PresampleDelay = toolProfile.ProfileParameterization.PressDataProfile.PresampleDelay.Value;
            profileParameter.PressureBorderLower = (float)toolProfile.ProfileParameterization.PressureProfile.PressureBorderLower.Value;
            profileParameter.PressureBorderLowerSamples = (byte)toolProfile.ProfileParameterization.PressureProfile.PressureBorderLowerSamples.Value;
            profileParameter.PressureBorderUpper = (float)toolProfile.ProfileParameterization.PressureProfile.PressureBorderUpper.Value;
            profileParameter.PressureBorderUpperSamples = (byte)toolProfile.ProfileParameterization.PressureProfile.PressureBorderUpperSamples.Value;
            profileParameter.PressureHistoryOffset = (byte)toolProfile.ProfileParameterization.PressureProfile.PressureHistoryOffset.Value;
            // The pressure unit code is passed through unchanged, so its numbering must be the one
            // the device expects.
            profileParameter.PressureUnit = toolProfile.ProfileParameterization.PressureProfile.PressureUnit.Value;
            // The sleep times are cast to UInt16, which drops any fraction and only fits values
            // from 0 to 65535.
            profileParameter.SleepTime = (UInt16)toolProfile.ProfileParameterization.PressDataProfile.SleepTime.Value;
            profileParameter.RemoteSleepTime = (UInt16)toolProfile.ProfileParameterization.PressDataProfile.RemoteSleepTime.Value;

            // Each of the ten timeout slots is found by its Position value rather than by list
            // order, so the list may be in any order. Every position from 0 to 9 must be present,
            // because the lookup result is dereferenced without a check. When two entries share a
            // position, the first one in list order is used.
            profileParameter.Timeout_0 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 0).TimeoutValue.Value;
            profileParameter.Timeout_1 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 1).TimeoutValue.Value;
            profileParameter.Timeout_2 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 2).TimeoutValue.Value;
            profileParameter.Timeout_3 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 3).TimeoutValue.Value;
            profileParameter.Timeout_4 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 4).TimeoutValue.Value;
            profileParameter.Timeout_5 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 5).TimeoutValue.Value;
            profileParameter.Timeout_6 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 6).TimeoutValue.Value;
            profileParameter.Timeout_7 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 7).TimeoutValue.Value;
            profileParameter.Timeout_8 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 8).TimeoutValue.Value;
            profileParameter.Timeout_9 = (UInt16)toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout.FirstOrDefault(x => x.Position.Value == 9).TimeoutValue.Value;


            // The white LED flag uses the same 1 or 0 byte encoding as MaxPressureConfigurable
            // above.
            profileParameter.WhiteLedConfigurable = (byte)(toolProfile.ProfileParameterization.PressDataProfile.WhiteLEDConfigureable.Value ? 1 : 0);
            profileParameter.WhiteLedDuration = (UInt16)toolProfile.ProfileParameterization.PressDataProfile.WhiteLEDDuration.Value;
            // Convert.ToByte checks its range instead of wrapping: a numeric value outside 0 to
            // 255 raises OverflowException, and a bool gives 1 or 0. RemoteControl is read from
            // the tool profile itself, not from its ProfileParameterization.
            profileParameter.RemoteControl = Convert.ToByte(toolProfile.RemoteControl.Value);

            // The stored show mode number is cast straight to the IPressureShowMode enum. A number
            // with no named member is still accepted and passed on.
            profileParameter.PressureShowMode = (IPressureShowMode)toolProfile.ProfileParameterization.PressureProfile.PressureShowMode.Value;


            // The finished struct goes back to the caller. Nothing in the model is changed by this
            // method.
            return profileParameter;



        }

       












        //Datenbank
        public ParameterRevision SetDB_ParameterRevision(int revisionId)
        {
            // Creates a new ParameterRevision entity from the in-memory revision. The given
            // revisionId is stored in ParameterRevision1, and the firmware and hardware minimums,
            // the adjustment pressure and the tolerance are copied unchanged. Every object in the
            // returned graph is newly constructed here; none is looked up or reused.
            ParameterRevision dbparam = new ParameterRevision()
            {
                ParameterRevisionName = this.ParameterRevision.Name.Value,
                Note = this.ParameterRevision.Note.Value,
           

                ParameterRevision1 = revisionId,
                MinimumReqiuredFirmwareVersionBuild = this.ParameterRevision.MinimumRequiredFirmwareVersionBuild.Value,
                MinimumReqiuredFirmwareVersionMinor = this.ParameterRevision.MinimumRequiredFirmwareVersionMinor.Value,
                MinimumReqiuredFirmwareVersionMajor = this.ParameterRevision.MinimumRequiredFirmwareVersionMajor.Value,
                MinimumReqiuredHardwareRevision = this.ParameterRevision.MinimumReqiuredHardwareRevision.Value,
                AdjustmentPressure = this.ParameterRevision.AdjustmentPressure.Value,
                Tolerance = this.ParameterRevision.Tolerance.Value

    };

            // One ToolProfile entity is added per in-memory profile, in model order. AddRange is
            // called directly on the collection, so the new entity's ToolProfile collection must
            // already exist when it is constructed.
            dbparam.ToolProfile.AddRange(SetDB_ToolProfiles());



           


            // The general parameterization starts with only its name and note, and each section is
            // then attached to it. Each helper reads only from this.ParameterRevision and returns
            // a new object, so the order of these assignments does not matter.
            var gen= SetDB_GeneralParameterization();
            gen.AccessCode = this.SetDB_AccessCode();
            gen.DeviceConfiguration = SetDB_DeviceConfiguration();
            gen.RealTimeClock = SetDB_RealTimeClock();
            gen.PressDataGeneral = SetDB_PressDataGeneral();
            gen.BatteryData = SetDB_BatteryData();
            gen.PressureGeneral = SetDB_PressureGeneral();
            gen.CurrentGeneral = SetDB_CurrentGeneral();
            gen.TimeoutSetGeneral = SetDB_TimeoutSetGeneral();
            


            // The assembled general parameterization is attached last, after all of its sections
            // are set.
            dbparam.GeneralParameterization = gen;
            // Every revision built by this method is flagged as default, whatever the in-memory
            // model holds.
            dbparam.IsDefault = true;


            // The entity graph is returned to the caller for saving.
            return dbparam;
        }

        /// <summary>
        /// Copies only the name and note. SetDB_ParameterRevision fills in the sections afterwards,
        /// so the object returned here is not complete on its own.
        /// </summary>
        private GeneralParameterization SetDB_GeneralParameterization()
        {
            return new GeneralParameterization()
            {
                GeneralParameterizationName = this.ParameterRevision.GeneralParameterization.Name.Value,
                Note = this.ParameterRevision.GeneralParameterization.Note.Value

            };
        }

        /// <summary>
        /// Copies the access settings one to one. The MQTT port is stored as int. The four IP
        /// blocks, APN and SIM values are stored as they are.
        /// </summary>
        private AccessCode SetDB_AccessCode()
        {
            // The source properties MQTTPassword and MQTTUser are stored under MQTTBrokerPassword
            // and MQTTBrokerUser. SimPin is kept at full width here but narrowed to ushort in
            // SetDevice_ParameterRevision.
            return new AccessCode()
            {
                AccessCodeName = this.ParameterRevision.GeneralParameterization.AccessCode.Name.Value,
                MQTTBrokerIPBlock1 = this.ParameterRevision.GeneralParameterization.AccessCode.MQTTBrokerIPBlock1.Value,
                MQTTBrokerIPBlock2 = this.ParameterRevision.GeneralParameterization.AccessCode.MQTTBrokerIPBlock2.Value,
                MQTTBrokerIPBlock3 = this.ParameterRevision.GeneralParameterization.AccessCode.MQTTBrokerIPBlock3.Value,
                MQTTBrokerIPBlock4 = this.ParameterRevision.GeneralParameterization.AccessCode.MQTTBrokerIPBlock4.Value,
                MQTTBrokerPort = this.ParameterRevision.GeneralParameterization.AccessCode.MQTTBrokerPort.Value,
                APNName = this.ParameterRevision.GeneralParameterization.AccessCode.APNName.Value,
                APNUser = this.ParameterRevision.GeneralParameterization.AccessCode.APNUser.Value,
                APNPassword = this.ParameterRevision.GeneralParameterization.AccessCode.APNPassword.Value,
                Note = this.ParameterRevision.GeneralParameterization.AccessCode.Note.Value,
                MQTTBrokerPassword = this.ParameterRevision.GeneralParameterization.AccessCode.MQTTPassword.Value,
                MQTTBrokerAddress = this.ParameterRevision.GeneralParameterization.AccessCode.MQTTBrokerAddress.Value,
                MQTTBrokerUser = this.ParameterRevision.GeneralParameterization.AccessCode.MQTTUser.Value,
                SimPin= this.ParameterRevision.GeneralParameterization.AccessCode.SimPin.Value

            };
        }

        /// <summary>
        /// Copies the module settings, activation state and logo id unchanged.
        /// </summary>
        private DeviceConfiguration SetDB_DeviceConfiguration()
        {
            // PressureEffectiveArea is stored as decimal. The battery type is stored by its id, so
            // BatteryType must be set here, whereas SetDevice_ParameterRevision uses 0 when
            // BatteryType is null.
            return new DeviceConfiguration()
            {
                DeviceConfigurationName = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.Name.Value,
                Note = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.Note.Value,
                Valve = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.Valve.Value,
                PressureSensor = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.PressureSensor.Value,
                BluetoothModule = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.BluetoothModule.Value,
                GSMModule = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.GSMModule.Value,
                OLEDModule = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.OLEDModule.Value,
                RealTimeClock = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.RealTimeClock.Value,
                ActivationState = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.ActivationState.Value,
                DisplayLogoID = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.DisplayLogoID.Value,
                PressureEffectiveArea = (decimal)this.ParameterRevision.GeneralParameterization.DeviceConfiguration.PressureEffectiveArea.Value,
                BatteryTypeID = this.ParameterRevision.GeneralParameterization.DeviceConfiguration.BatteryType.BatteryTypeID
                
            };
        }

        /// <summary>
        /// Copies the clock limits unchanged. SetDevice_ParameterRevision later narrows DaysMax to
        /// ushort when it writes them to the tool.
        /// </summary>
        private RealTimeClock SetDB_RealTimeClock()
        {
            return new RealTimeClock()
            {
                RealTimeClockName = this.ParameterRevision.GeneralParameterization.RealTimeClock.Name.Value,
                Note = this.ParameterRevision.GeneralParameterization.RealTimeClock.Note.Value,
                DaysMax = this.ParameterRevision.GeneralParameterization.RealTimeClock.DaysMax.Value,
                DaysBonus = this.ParameterRevision.GeneralParameterization.RealTimeClock.DaysBonus.Value,
                CrimpsActivateServiceInterval = this.ParameterRevision.GeneralParameterization.RealTimeClock.CrimpsActivateServiceInterval.Value,
                AutoTrackingPeriod = this.ParameterRevision.GeneralParameterization.RealTimeClock.AutoTrackingPeriod.Value

            };
        }

        /// <summary>
        /// Copies the general press data with its min and max pairs. The bend detection, runback
        /// and consumption values are stored as decimal, and the remaining fields are copied as
        /// they are. The min and max pairs copied here are also the source of the lower and upper
        /// limit structs built in SetDevice_ParameterRevision.
        /// </summary>
        private PressDataGeneral SetDB_PressDataGeneral()
        {
            // The int casts truncate any fraction toward zero.
            return new PressDataGeneral()
            {
                PressDataGeneralName = this.ParameterRevision.GeneralParameterization.PressDataGeneral.Name.Value,
                Note = this.ParameterRevision.GeneralParameterization.PressDataGeneral.Note.Value,
                CrimpsBonus = this.ParameterRevision.GeneralParameterization.PressDataGeneral.CrimpsBonus.Value,
                CrimpsMax = (int)this.ParameterRevision.GeneralParameterization.PressDataGeneral.CrimpsMax.Value,
                PcbTemperatureMax = this.ParameterRevision.GeneralParameterization.PressDataGeneral.PcbTemperatureMax.Value,
                PcbTemperatureHysteresis = this.ParameterRevision.GeneralParameterization.PressDataGeneral.PcbTemperatureHysteresis.Value,
                ErrorSignalsInOperationMax = this.ParameterRevision.GeneralParameterization.PressDataGeneral.ErrorSignalsInOperationMax.Value,
                ErrorSignalsInOperationMin = this.ParameterRevision.GeneralParameterization.PressDataGeneral.ErrorSignalsInOperationMin.Value,
                ErrorSignalsNotInOperationMax = this.ParameterRevision.GeneralParameterization.PressDataGeneral.ErrorSignalsNotInOperationMax.Value,
                ErrorSignalsNotInOperationMin = this.ParameterRevision.GeneralParameterization.PressDataGeneral.ErrorSignalsNotInOperationMin.Value,
                PresampleDelayMax = this.ParameterRevision.GeneralParameterization.PressDataGeneral.PresampleDelayMax.Value,
                PresampleDelayMin = this.ParameterRevision.GeneralParameterization.PressDataGeneral.PresampleDelayMin.Value,
                PWMDutyCycle = this.ParameterRevision.GeneralParameterization.PressDataGeneral.PWMDutyCycle.Value,
                PWMValveTime= this.ParameterRevision.GeneralParameterization.PressDataGeneral.PWMValveTime.Value,
                SleepTimeMax= (int)this.ParameterRevision.GeneralParameterization.PressDataGeneral.SleepTimeMax.Value,
                SleepTimeMin = (int)this.ParameterRevision.GeneralParameterization.PressDataGeneral.SleepTimeMin.Value,
                WhiteLEDDurationMax = (int)this.ParameterRevision.GeneralParameterization.PressDataGeneral.WhiteLEDDurationMax.Value,
                WhiteLEDDurationMin = (int)this.ParameterRevision.GeneralParameterization.PressDataGeneral.WhiteLEDDurationMin.Value,
                WhiteLEDConfigurableMax = this.ParameterRevision.GeneralParameterization.PressDataGeneral.WhiteLEDConfigurableMax.Value,
                WhiteLEDConfigurableMin = this.ParameterRevision.GeneralParameterization.PressDataGeneral.WhiteLEDConfigurableMin.Value,

                BendDetectionActivate= this.ParameterRevision.GeneralParameterization.PressDataGeneral.BendDetectionActivate.Value,
                BendDetectionMinPressure= (decimal)this.ParameterRevision.GeneralParameterization.PressDataGeneral.BendDetectionMinPressure.Value,
                BendDetectionPlateauLength= this.ParameterRevision.GeneralParameterization.PressDataGeneral.BendDetectionPlateauLength.Value,
                BendDetectionStepHeight = (decimal)this.ParameterRevision.GeneralParameterization.PressDataGeneral.BendDetectionStepHeight.Value,
                BendDetectionStepCount = this.ParameterRevision.GeneralParameterization.PressDataGeneral.BendDetectionStepCount.Value,
                OffsetRunback = (decimal)this.ParameterRevision.GeneralParameterization.PressDataGeneral.OffsetRunback.Value,
                CrimpConsumption = (decimal)this.ParameterRevision.GeneralParameterization.PressDataGeneral.CrimpConsumption.Value,
                AutoTrackingConsumption = (decimal)this.ParameterRevision.GeneralParameterization.PressDataGeneral.AutoTrackingConsumption.Value,
                EnergyIntegralMinutes = this.ParameterRevision.GeneralParameterization.PressDataGeneral.EnergyIntegralMinutes.Value,
                EnergyIntegralLimitLower= this.ParameterRevision.GeneralParameterization.PressDataGeneral.EnergyIntegralLimitLower.Value,
                EnergyIntegralLimitUpper = this.ParameterRevision.GeneralParameterization.PressDataGeneral.EnergyIntegralLimitUpper.Value,
                EnergyIntegralTemperatureLower = this.ParameterRevision.GeneralParameterization.PressDataGeneral.EnergyIntegralTemperatureLower.Value,
                EnergyIntegralTemperatureUpper = this.ParameterRevision.GeneralParameterization.PressDataGeneral.EnergyIntegralTemperatureUpper.Value,
                MaxFailedOperationsRunningMotor = this.ParameterRevision.GeneralParameterization.PressDataGeneral.MaxFailedOperationsRunningMotor.Value,
                EndSwitchDelay = this.ParameterRevision.GeneralParameterization.PressDataGeneral.EndSwitchDelay.Value,
                ForbidSingleCycleAfterBonus= this.ParameterRevision.GeneralParameterization.PressDataGeneral.ForbidSingleCycleAfterBonus.Value,
                BLEAdvertisement = this.ParameterRevision.GeneralParameterization.PressDataGeneral.BLEAdvertisement.Value,
                BurstCurrentBorder = this.ParameterRevision.GeneralParameterization.PressDataGeneral.BurstCurrentBorder.Value,
                BurstCurrentHysteresis = this.ParameterRevision.GeneralParameterization.PressDataGeneral.BurstCurrentHysteresis.Value,
                BurstCurrentCounterMax = this.ParameterRevision.GeneralParameterization.PressDataGeneral.BurstCurrentCounterMax.Value,
                AllowedPressureUnits = this.ParameterRevision.GeneralParameterization.PressDataGeneral.AllowedPressureUnits.Value


    };
        }

        /// <summary>
        /// Builds the battery row. It uses the same 1000 and 10 factors as the Battery_Struct
        /// written in SetDevice_ParameterRevision, but it stores int and byte where the device gets
        /// ushort, so the two accept different ranges.
        /// </summary>
        private BatteryData SetDB_BatteryData()
        {
            // Battery levels are multiplied by 1000 and rounded to whole mV. For example, 3.6 and
            // the float 3.5999999 read back from the database both become 3600, and 3.4567 becomes
            // 3457. The two auto-tracking levels are read from properties on
            // GeneralParameterization itself, not from BatteryData. BatteryLevelErrorInMs is
            // copied without scaling. TotalBatteryCapacity times 10 must fit in a byte, so 12.5
            // becomes 125 (rounded like the levels), and only source values from 0 to 25.5 fit.
            return new BatteryData()
            {
                BatteryDataName = this.ParameterRevision.GeneralParameterization.BatteryData.Name.Value,
                Note = this.ParameterRevision.GeneralParameterization.BatteryData.Note.Value,
                BatteryLevel1 = (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryData.BatteryLevel1.Value*1000),
                BatteryLevel2 = (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryData.BatteryLevel2.Value * 1000),
                BatteryLevel3 = (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryData.BatteryLevel3.Value * 1000),
                BatteryLevel4 = (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryData.BatteryLevel4.Value * 1000),
                BatteryLevelEmpty = (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryData.BatteryLevelEmpty.Value * 1000),
                BatteryLevelSampleStop = (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryData.BatteryLevelSampleStop.Value * 1000),



                BatteryLevelWarn = (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryData.BatteryLevelWarn.Value * 1000),
                BatterySampleStopSamples = this.ParameterRevision.GeneralParameterization.BatteryData.BatterySampleStopSamples.Value,
                BatteryTemperatureLow = this.ParameterRevision.GeneralParameterization.BatteryData.BatteryTemperatureLow.Value,
                BatteryTemperatureMax = this.ParameterRevision.GeneralParameterization.BatteryData.BatteryTemperatureMax.Value,
                BatteryLevelWarnAutoTracking= (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryLevelWarnToolTracking * 1000),
                BatteryLevelReserveAutoTracking = (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryLevelReservesToolTracking * 1000),
                BatteryLevelError= (int)Math.Round(this.ParameterRevision.GeneralParameterization.BatteryData.BatteryLevelError.Value * 1000),
                BatteryLevelErrorInMs= this.ParameterRevision.GeneralParameterization.BatteryData.BatteryLevelErrorInMs.Value,

                TotalBatteryCapacity =(byte)Math.Round( this.ParameterRevision.GeneralParameterization.BatteryData.TotalBatteryCapacity.Value*10),
                WarningReservesAutoTracking = this.ParameterRevision.GeneralParameterization.BatteryData.WarningReservesAutoTracking.Value,
                AutoTrackingReserves = this.ParameterRevision.GeneralParameterization.BatteryData.AutoTrackingReserves.Value,
                SleepReserves =  this.ParameterRevision.GeneralParameterization.BatteryData.SleepReserves.Value

    };
        }

        /// <summary>
        /// Copies the pressure limits as decimal and the sample counts and offsets unchanged. The
        /// pressure unit bounds are stored as short.
        /// </summary>
        private PressureGeneral SetDB_PressureGeneral()
        {
            // Pressure limits are stored as decimal. SetDevice_ParameterRevision narrows the same
            // values to float for the device.
            return new PressureGeneral()
            {
                PressureGeneralName = this.ParameterRevision.GeneralParameterization.PressureGeneral.Name.Value,
                Note = this.ParameterRevision.GeneralParameterization.PressureGeneral.Note.Value,


                CustomPressureBorder1Max = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.CustomPressureBorder1Max.Value,
                CustomPressureBorder1Min = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.CustomPressureBorder1Min.Value,
                BurstPressureMax = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.BurstPressureMax.Value,
                BurstPressureMin = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.BurstPressureMin.Value,
                HoldPressureMax = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.HoldPressureMax.Value,
                HoldPressureMin = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.HoldPressureMin.Value,
                MinPressureMax = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.MinPressureMax.Value,
                MinPressureMin = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.MinPressureMin.Value,
                PressureBorderLowerMax = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureBorderLowerMax.Value,
                PressureBorderLowerMin = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureBorderLowerMin.Value,
                PressureBorderLowerSamplesMax = this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureBorderLowerSamplesMax.Value,
                PressureBorderLowerSamplesMin = this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureBorderLowerSamplesMin.Value,
                PressureBorderUpperMax = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureBorderUpperMax.Value,
                PressureBorderUpperMin = (decimal)this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureBorderUpperMin.Value,
                PressureBorderUpperSamplesMax = this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureBorderUpperSamplesMax.Value,
                PressureBorderUpperSamplesMin = this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureBorderUpperSamplesMin.Value,
                PressureHistoryOffsetMax = this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureHistoryOffsetMax.Value,
                PressureHistoryOffsetMin = this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureHistoryOffsetMin.Value,
                PressureUnitMax = this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureUnitMax.Value,
                PressureUnitMin = this.ParameterRevision.GeneralParameterization.PressureGeneral.PressureUnitMin.Value


            };
        }

        /// <summary>
        /// Builds the five tool profiles with their parameters and state tables. Currents are
        /// scaled by 1000 to int, as GetDB_CurrentProfile divides them. Every timeout gets its
        /// position and type rows, as Timeout.Clone copies them.
        /// </summary>
        private List<ToolProfile> SetDB_ToolProfiles()
        {
            // Projects every in-memory profile, in list order, into a new ToolProfile entity, each
            // with its own new parameterization and state table. RemoteControl is read from the
            // tool profile but stored on the new ProfileParameterization. ToList forces the
            // projection to run now, so later changes to the model do not affect the list.
            return this.ParameterRevision.ToolProfiles.Select(toolProfile => new ToolProfile()
            {
                ToolProfileName = toolProfile.Name.Value,
                Note = toolProfile.Note.Value,
                ToolProfilePosition = toolProfile.ToolProfilePosition.Value,
                ToolProfileDefault = toolProfile.ToolProfileDefault.Value,
                ProfileParameterization = new ProfileParameterization()
                {
                    ProfileParameterizationName = toolProfile.ProfileParameterization.Name.Value,
                    Note = toolProfile.ProfileParameterization.Note.Value,
                    RemoteControl = toolProfile.RemoteControl.Value,
                    CurrentProfile = SetDB_CurrentProfile(toolProfile.ProfileParameterization.CurrentProfile),
                    PressureProfile = SetDB_PressureProfile(toolProfile.ProfileParameterization.PressureProfile),
                    PressDataProfile = SetDB_PressDataProfile(toolProfile.ProfileParameterization.PressDataProfile),
                    TimeoutSetProfile = SetDB_TimeoutSetProfile(toolProfile.ProfileParameterization.TimeoutSetProfile)
                },
                StateTable = SetDB_StateTable(toolProfile.OriginalStateTable)
            }).ToList();
        }

        /// <summary>
        /// Copies a state table and its phases. A null table gives a null result.
        /// </summary>
        private StateTable SetDB_StateTable(ZenmebexDBStateTable stateTable)
        {
            // A null table yields null instead of an empty table, so callers must allow a
            // ToolProfile without a state table.
            if (stateTable == null)
            {
                return null;
            }
            StateTable dbStateTable = new StateTable()
            {
                StateTableName = stateTable.Name.Value,
                Note = stateTable.Note.Value,
                FullStateTable = stateTable.FullStateTable.Value
            };
            // A null Phases list counts as empty, which gives a table with no phases. Phases keep
            // their source order.
            foreach (var phase in stateTable.Phases ?? new List<ZenmebexDBPhase>())
            {
                // Each phase is copied as name, type, note and definition, and every phase becomes
                // a new Phase row.
                dbStateTable.Phase.Add(new Phase()
                {
                    PhaseName = phase.PhaseName.Value,
                    PhaseType = phase.PhaseType.Value,
                    Note = phase.Note.Value,
                    Definition = phase.Definition.Value
                });
            }
            return dbStateTable;
        }

        /// <summary>
        /// Scales each current by 1000 with Math.Round and stores the result as int. For example,
        /// 0.75 becomes 750. The int columns hold far larger values than the UInt16 fields in the
        /// device struct, so a stored value can exceed what DbMap_GetUserProfileParameter can send.
        /// The sample counts are copied unscaled.
        /// </summary>
        private CurrentProfile SetDB_CurrentProfile(ZenmebexDBCurrentProfile currentProfile)
        {
            return new CurrentProfile()
            {
                CurrentProfileName = currentProfile.Name.Value,
                Note = currentProfile.Note.Value,
                CalibrationMax = (int)Math.Round(currentProfile.CalibrationMax.Value * 1000),
                CalibrationMin = (int)Math.Round(currentProfile.CalibrationMin.Value * 1000),
                CalibrationOffset = (int)Math.Round(currentProfile.CalibrationOffset.Value * 1000),
                CurrentBorderLower = (int)Math.Round(currentProfile.CurrentBorderLower.Value * 1000),
                CurrentBorderLowerSamples = currentProfile.CurrentBorderLowerSamples.Value,
                CurrentBorderUpper = (int)Math.Round(currentProfile.CurrentBorderUpper.Value * 1000),
                CurrentBorderUpperSamples = currentProfile.CurrentBorderUpperSamples.Value,
                CurrentFuse = (int)Math.Round(currentProfile.CurrentFuse.Value * 1000),
                CurrentFuseSamples = currentProfile.CurrentFuseSamples.Value
            };
        }

        /// <summary>
        /// Pressures are stored as decimal without scaling. Unlike the press data flags,
        /// MaxPressureConfigurable is stored as is rather than as a 1 or 0 byte.
        /// </summary>
        private PressureProfile SetDB_PressureProfile(ZenmebexDBPressureProfile pressureProfile)
        {
            return new PressureProfile()
            {
                PressureProfileName = pressureProfile.Name.Value,
                Note = pressureProfile.Note.Value,
                CustomPressureBorder1 = (decimal)pressureProfile.CustomPressureBorder1.Value,
                HoldPressure = (decimal)pressureProfile.HoldPressure.Value,
                BurstPressure = (decimal)pressureProfile.BurstPressure.Value,
                MinPressure = (decimal)pressureProfile.MinPressure.Value,
                MaxPressureConfigurable = pressureProfile.MaxPressureConfigureable.Value,
                PressureBorderLower = (decimal)pressureProfile.PressureBorderLower.Value,
                PressureBorderLowerSamples = pressureProfile.PressureBorderLowerSamples.Value,
                PressureBorderUpper = (decimal)pressureProfile.PressureBorderUpper.Value,
                PressureBorderUpperSamples = pressureProfile.PressureBorderUpperSamples.Value,
                PressureHistoryOffset = pressureProfile.PressureHistoryOffset.Value,
                PressureUnit = pressureProfile.PressureUnit.Value,
                PressureShowMode = pressureProfile.PressureShowMode.Value
            };
        }

        /// <summary>
        /// The two flags are stored as 1 for true and 0 for false, the numbers GetDB_PressDataProfile
        /// reads back.
        /// </summary>
        private PressDataProfile SetDB_PressDataProfile(ZenmebexDBPressDataProfile pressDataProfile)
        {
            // The int casts drop any fraction of the times. For example, a sleep time of 30.9 is
            // stored as 30.
            return new PressDataProfile()
            {
                PressDataProfileName = pressDataProfile.Name.Value,
                Note = pressDataProfile.Note.Value,
                ErrorSignalsInOperation = pressDataProfile.ErrorSignalsInOperation.Value,
                ErrorSignalsNotInOperation = pressDataProfile.ErrorSignalsNotInOperation.Value,
                PresampleDelay = pressDataProfile.PresampleDelay.Value,
                SleepTime = (int)pressDataProfile.SleepTime.Value,
                RemoteSleepTime = (int)pressDataProfile.RemoteSleepTime.Value,
                WhiteLEDConfigurable = (byte)(pressDataProfile.WhiteLEDConfigureable.Value ? 1 : 0),
                WhiteLEDDuration = (int)pressDataProfile.WhiteLEDDuration.Value,
                Valid = (byte)(pressDataProfile.Valid.Value ? 1 : 0)
            };
        }

        /// <summary>
        /// Copies the timeout set, keeping the source order of its timeouts.
        /// </summary>
        private TimeoutSetProfile SetDB_TimeoutSetProfile(ZenmebexDBTimeoutSetProfile timeoutSetProfile)
        {
            // The timeout set starts with only its name and note. The loop below adds one row per
            // source timeout.
            TimeoutSetProfile dbTimeoutSetProfile = new TimeoutSetProfile()
            {
                TimeoutSetProfileName = timeoutSetProfile.Name.Value,
                Note = timeoutSetProfile.Note.Value
            };
            // Every source timeout is copied, including any duplicate positions. No check is made
            // that positions 0 to 9 are all present.
            foreach (var timeout in timeoutSetProfile.Timeout)
            {
                // Each timeout gets new position and type objects of its own, so rows are never
                // shared. The numeric position is stored as its decimal string, so 3 becomes "3",
                // and the value is cast to int, dropping any fraction.
                dbTimeoutSetProfile.Timeout.Add(new Timeout()
                {
                    TimeoutValue = (int)timeout.TimeoutValue.Value,
                    TimeoutPosition = new TimeoutPosition() { Position = timeout.Position.Value.ToString() },
                    TimeoutType = new TimeoutType() { Type = timeout.Type.Value }
                });
            }
            return dbTimeoutSetProfile;
        }

        /// <summary>
        /// Copies the current limits, scaled by 1000 to int as GetDB_CurrentGeneral divides them.
        /// </summary>
        private CurrentGeneral SetDB_CurrentGeneral()
        {
            // Short alias for the section all the limits below are read from.
            var currentGeneral = this.ParameterRevision.GeneralParameterization.CurrentGeneral;
            // Uses the same scaling as SetDB_CurrentProfile, so profile currents and their limits
            // share units in the database. The sample count bounds are copied unscaled. For
            // example, a CurrentFuseMax of 2.5 becomes 2500.
            return new CurrentGeneral()
            {
                CurrentGeneralName = currentGeneral.Name.Value,
                Note = currentGeneral.Note.Value,
                CurrentBorderLowerMin = (int)Math.Round(currentGeneral.CurrentBorderLowerMin.Value * 1000),
                CurrentBorderLowerMax = (int)Math.Round(currentGeneral.CurrentBorderLowerMax.Value * 1000),
                CurrentBorderLowerSamplesMin = currentGeneral.CurrentBorderLowerSamplesMin.Value,
                CurrentBorderLowerSamplesMax = currentGeneral.CurrentBorderLowerSamplesMax.Value,
                CurrentBorderUpperMin = (int)Math.Round(currentGeneral.CurrentBorderUpperMin.Value * 1000),
                CurrentBorderUpperMax = (int)Math.Round(currentGeneral.CurrentBorderUpperMax.Value * 1000),
                CurrentBorderUpperSamplesMin = currentGeneral.CurrentBorderUpperSamplesMin.Value,
                CurrentBorderUpperSamplesMax = currentGeneral.CurrentBorderUpperSamplesMax.Value,
                CurrentFuseMin = (int)Math.Round(currentGeneral.CurrentFuseMin.Value * 1000),
                CurrentFuseMax = (int)Math.Round(currentGeneral.CurrentFuseMax.Value * 1000),
                CurrentFuseSamplesMin = currentGeneral.CurrentFuseSamplesMin.Value,
                CurrentFuseSamplesMax = currentGeneral.CurrentFuseSamplesMax.Value,
                CalibrationMinMin = (int)Math.Round(currentGeneral.CalibrationMinMin.Value * 1000),
                CalibrationMinMax = (int)Math.Round(currentGeneral.CalibrationMinMax.Value * 1000),
                CalibrationMaxMin = (int)Math.Round(currentGeneral.CalibrationMaxMin.Value * 1000),
                CalibrationMaxMax = (int)Math.Round(currentGeneral.CalibrationMaxMax.Value * 1000),
                CalibrationOffsetMin = (int)Math.Round(currentGeneral.CalibrationOffsetMin.Value * 1000),
                CalibrationOffsetMax = (int)Math.Round(currentGeneral.CalibrationOffsetMax.Value * 1000)
            };
        }

        /// <summary>
        /// Copies the one pair of timeout bounds. SetDevice_ParameterRevision applies this pair to
        /// all ten timeout slots.
        /// </summary>
        private TimeoutSetGeneral SetDB_TimeoutSetGeneral()
        {
            // The int casts drop any fraction of the bounds.
            return new TimeoutSetGeneral()
            {
                TimeoutSetGeneralName = this.ParameterRevision.GeneralParameterization.TimeoutSetGeneral.Name.Value,
                Note = this.ParameterRevision.GeneralParameterization.TimeoutSetGeneral.Note.Value,
                TimeoutValueMin = (int)this.ParameterRevision.GeneralParameterization.TimeoutSetGeneral.TimeoutValueMin.Value,
                TimeoutValueMax = (int)this.ParameterRevision.GeneralParameterization.TimeoutSetGeneral.TimeoutValueMax.Value
            };
        }

        //Gerät
        /// <summary>
        /// Writes the general parameterization into the tool's main block and its value limits,
        /// the reverse of LoadIPressData: voltages and currents are scaled by 1000, the battery
        /// capacity by 10, texts cut to their fields. The timeout limits apply to all ten slots.
        /// Other fields of the main block, such as the parameter string, are kept. The profiles
        /// themselves come from DbMap_GetUserProfileParameter.
        /// </summary>
        public DeviceModelNG2016 SetDevice_ParameterRevision(ref DeviceModelNG2016 model)
        {
            // general is the source for everything below. model is changed in place through the
            // ref parameter and is also returned.
            var general = this.ParameterRevision.GeneralParameterization;
            // All main-block changes go through this local and are written back to
            // model.iPressData at the end. That write-back is needed if iPressData is a value
            // type.
            var data = model.iPressData;

            // DaysMax is narrowed to ushort, so only values from 0 to 65535 fit.
            data.DaysMax = (ushort)general.RealTimeClock.DaysMax.Value;
            data.DaysBonus = general.RealTimeClock.DaysBonus.Value;
            data.CrimpsActivateServiceInterval = general.RealTimeClock.CrimpsActivateServiceInterval.Value;
            data.AutoTrackingPeriod = general.RealTimeClock.AutoTrackingPeriod.Value;

            // Each text field is sized from the length of its current array, so ApnName and the
            // other char arrays must already be allocated on the model.
            data.ApnName = general.AccessCode.APNName.Value.StringToCharArray(data.ApnName.Length);
            data.ApnUser = general.AccessCode.APNUser.Value.StringToCharArray(data.ApnUser.Length);
            data.ApnPassword = general.AccessCode.APNPassword.Value.StringToCharArray(data.ApnPassword.Length);
            // The address is a new four-element array in block order, with MQTTBrokerIPBlock1
            // first.
            data.ServerIpAddress = new[] { general.AccessCode.MQTTBrokerIPBlock1.Value, general.AccessCode.MQTTBrokerIPBlock2.Value, general.AccessCode.MQTTBrokerIPBlock3.Value, general.AccessCode.MQTTBrokerIPBlock4.Value };
            data.ServerPort = general.AccessCode.MQTTBrokerPort.Value;
            // The SIM PIN is narrowed to ushort, so a PIN above 65535 does not fit.
            data.SimPin = (ushort)general.AccessCode.SimPin.Value;
            data.MqttBrokerDomain = general.AccessCode.MQTTBrokerAddress.Value.StringToCharArray(data.MqttBrokerDomain.Length);
            data.MqttUser = general.AccessCode.MQTTUser.Value.StringToCharArray(data.MqttUser.Length);
            data.MqttPassword = general.AccessCode.MQTTPassword.Value.StringToCharArray(data.MqttPassword.Length);

            var battery = general.BatteryData;
            // The battery struct is replaced as a whole. Any field not listed gets its default
            // value, not the tool's old value. Levels become whole thousandths in ushort, so only
            // source values from 0 to 65.535 fit. For example, 3.6 becomes 3600, and a capacity of
            // 12.5 becomes 125.
            data.Battery = new Battery_Struct()
            {
                BatteryLevel1 = (ushort)Math.Round(battery.BatteryLevel1.Value * 1000),
                BatteryLevel2 = (ushort)Math.Round(battery.BatteryLevel2.Value * 1000),
                BatteryLevel3 = (ushort)Math.Round(battery.BatteryLevel3.Value * 1000),
                BatteryLevel4 = (ushort)Math.Round(battery.BatteryLevel4.Value * 1000),
                BatteryLevelEmpty = (ushort)Math.Round(battery.BatteryLevelEmpty.Value * 1000),
                BatteryLevelWarn = (ushort)Math.Round(battery.BatteryLevelWarn.Value * 1000),
                BatteryLevelError = (ushort)Math.Round(battery.BatteryLevelError.Value * 1000),
                BatteryLevelErrorInMs = battery.BatteryLevelErrorInMs.Value,
                BatteryLevelSampleStop = (ushort)Math.Round(battery.BatteryLevelSampleStop.Value * 1000),
                BatterySampleStopSamples = battery.BatterySampleStopSamples.Value,
                BatteryLevelReserveAutoTracking = (ushort)Math.Round(general.BatteryLevelReservesToolTracking * 1000),
                BatteryLevelWarnAutoTracking = (ushort)Math.Round(general.BatteryLevelWarnToolTracking * 1000),
                BatteryTemperatureMax = battery.BatteryTemperatureMax.Value,
                BatteryTemperatureLow = battery.BatteryTemperatureLow.Value,
                TotalBatteryCapacity = (ushort)Math.Round(battery.TotalBatteryCapacity.Value * 10),
                WarningReservesAutoTracking = battery.WarningReservesAutoTracking.Value,
                AutoTrackingReserves = battery.AutoTrackingReserves.Value,
                SleepReserves = battery.SleepReserves.Value
            };

            // Short alias for the device configuration section.
            var configuration = general.DeviceConfiguration;
            // This struct is also rebuilt as a whole. A null BatteryType sends type number 0, and
            // ProductionMode is read from the model. PressureEffectiveArea is copied without the
            // decimal conversion used for the database.
            data.DeviceConfiguration = new DeviceConfiguration_Struct()
            {
                Active = configuration.ActivationState.Value,
                BluetoothModule = configuration.BluetoothModule.Value,
                GSMModule = configuration.GSMModule.Value,
                OLEDModule = configuration.OLEDModule.Value,
                PressureSensor = configuration.PressureSensor.Value,
                RTC = configuration.RealTimeClock.Value,
                Valve = configuration.Valve.Value,
                ProductionMode = configuration.ProductionMode.Value,
                PressureEffectiveArea = configuration.PressureEffectiveArea.Value,
                BatteryType = configuration.BatteryType?.BatteryTypeNumber ?? 0
            };

            // The bend detection settings are written to the device's StopDetection fields.
            // CrimpsBonus and EndSwitchDelay are narrowed to ushort, and the other press data
            // values are copied as they are.
            var pressData = general.PressDataGeneral;
            data.CrimpsBonus = (ushort)pressData.CrimpsBonus.Value;
            data.CrimpsMax = pressData.CrimpsMax.Value;
            data.PcbTemperatureHysteresis = pressData.PcbTemperatureHysteresis.Value;
            data.PcbTemperatureMax = pressData.PcbTemperatureMax.Value;
            data.ValvePwmDutyCycle = pressData.PWMDutyCycle.Value;
            data.ValveTime = pressData.PWMValveTime.Value;
            data.StopDetectionActivate = pressData.BendDetectionActivate.Value;
            data.StopDetectionMinPressure = pressData.BendDetectionMinPressure.Value;
            data.StopDetectionPlateauLength = pressData.BendDetectionPlateauLength.Value;
            data.StopDetectionStepCount = pressData.BendDetectionStepCount.Value;
            data.StopDetectionStepHeight = pressData.BendDetectionStepHeight.Value;
            data.OffsetRunback = pressData.OffsetRunback.Value;
            data.CrimpConsumption = pressData.CrimpConsumption.Value;
            // Only this consumption value is narrowed to float. CrimpConsumption is assigned
            // without a cast.
            data.AutoTrackingConsumption = (float)pressData.AutoTrackingConsumption.Value;
            data.EnergyIntegralMinutes = pressData.EnergyIntegralMinutes.Value;
            data.EnergyIntegralLimitLower = pressData.EnergyIntegralLimitLower.Value;
            data.EnergyIntegralLimitUpper = pressData.EnergyIntegralLimitUpper.Value;
            data.EnergyIntegralTemperatureLower = pressData.EnergyIntegralTemperatureLower.Value;
            data.EnergyIntegralTemperatureUpper = pressData.EnergyIntegralTemperatureUpper.Value;
            data.MaxFailedOperationsRunningMotor = pressData.MaxFailedOperationsRunningMotor.Value;
            data.EndSwitchDelay = (ushort)pressData.EndSwitchDelay.Value;
            // Writes the updated main block back to the model. All the main-block changes above
            // reach the model only through this assignment.
            model.iPressData = data;

            // The local function below captures pressure, current, timeout and pressData. The
            // upper argument picks the Max value when true and the Min value when false.
            var pressure = general.PressureGeneral;
            var current = general.CurrentGeneral;
            var timeout = general.TimeoutSetGeneral;
            UserProfileParameter_Struct LimitsStruct(bool upper)
            {
                // A single limit is used for all ten timeout slots, because the general section
                // has one pair of timeout bounds.
                ushort timeoutLimit = (ushort)(upper ? timeout.TimeoutValueMax.Value : timeout.TimeoutValueMin.Value);
                // Each field uses the same conversion as the matching field in
                // DbMap_GetUserProfileParameter: currents are multiplied by 1000 and rounded to
                // ushort, flags become 1 or 0, and pressures become float. That keeps a profile
                // value and its limits in the same units. For example, a CurrentFuseMax of 0.8
                // becomes 800 in the upper struct.
                return new UserProfileParameter_Struct()
                {
                    PresampleDelay = (ushort)(upper ? pressData.PresampleDelayMax.Value : pressData.PresampleDelayMin.Value),
                    ErrorSignalsInOperation = upper ? pressData.ErrorSignalsInOperationMax.Value : pressData.ErrorSignalsInOperationMin.Value,
                    ErrorSignalsNotInOperation = upper ? pressData.ErrorSignalsNotInOperationMax.Value : pressData.ErrorSignalsNotInOperationMin.Value,
                    SleepTime = (ushort)(upper ? pressData.SleepTimeMax.Value : pressData.SleepTimeMin.Value),
                    WhiteLedDuration = (ushort)(upper ? pressData.WhiteLEDDurationMax.Value : pressData.WhiteLEDDurationMin.Value),
                    WhiteLedConfigurable = (byte)((upper ? pressData.WhiteLEDConfigurableMax.Value : pressData.WhiteLEDConfigurableMin.Value) ? 1 : 0),
                    PressureBorderLower = (float)(upper ? pressure.PressureBorderLowerMax.Value : pressure.PressureBorderLowerMin.Value),
                    PressureBorderLowerSamples = (byte)(upper ? pressure.PressureBorderLowerSamplesMax.Value : pressure.PressureBorderLowerSamplesMin.Value),
                    PressureBorderUpper = (float)(upper ? pressure.PressureBorderUpperMax.Value : pressure.PressureBorderUpperMin.Value),
                    PressureBorderUpperSamples = (byte)(upper ? pressure.PressureBorderUpperSamplesMax.Value : pressure.PressureBorderUpperSamplesMin.Value),
                    PressureHistoryOffset = (byte)(upper ? pressure.PressureHistoryOffsetMax.Value : pressure.PressureHistoryOffsetMin.Value),
                    MinPressure = (float)(upper ? pressure.MinPressureMax.Value : pressure.MinPressureMin.Value),
                    CustomPressureBorder1 = (float)(upper ? pressure.CustomPressureBorder1Max.Value : pressure.CustomPressureBorder1Min.Value),
                    HoldPressure = (float)(upper ? pressure.HoldPressureMax.Value : pressure.HoldPressureMin.Value),
                    BurstPressure = (float)(upper ? pressure.BurstPressureMax.Value : pressure.BurstPressureMin.Value),
                    PressureUnit = upper ? pressure.PressureUnitMax.Value : pressure.PressureUnitMin.Value,
                    CurrentBorderLower = (ushort)Math.Round((upper ? current.CurrentBorderLowerMax.Value : current.CurrentBorderLowerMin.Value) * 1000),
                    CurrentBorderLowerSamples = (byte)(upper ? current.CurrentBorderLowerSamplesMax.Value : current.CurrentBorderLowerSamplesMin.Value),
                    CurrentBorderUpper = (ushort)Math.Round((upper ? current.CurrentBorderUpperMax.Value : current.CurrentBorderUpperMin.Value) * 1000),
                    CurrentBorderUpperSamples = (byte)(upper ? current.CurrentBorderUpperSamplesMax.Value : current.CurrentBorderUpperSamplesMin.Value),
                    CurrentFuse = (ushort)Math.Round((upper ? current.CurrentFuseMax.Value : current.CurrentFuseMin.Value) * 1000),
                    CurrentFuseSamples = (byte)(upper ? current.CurrentFuseSamplesMax.Value : current.CurrentFuseSamplesMin.Value),
                    CalibrationMin = (ushort)Math.Round((upper ? current.CalibrationMinMax.Value : current.CalibrationMinMin.Value) * 1000),
                    CalibrationMax = (ushort)Math.Round((upper ? current.CalibrationMaxMax.Value : current.CalibrationMaxMin.Value) * 1000),
                    CalibrationOffset = (ushort)Math.Round((upper ? current.CalibrationOffsetMax.Value : current.CalibrationOffsetMin.Value) * 1000),
                    Timeout_0 = timeoutLimit, Timeout_1 = timeoutLimit, Timeout_2 = timeoutLimit, Timeout_3 = timeoutLimit, Timeout_4 = timeoutLimit,
                    Timeout_5 = timeoutLimit, Timeout_6 = timeoutLimit, Timeout_7 = timeoutLimit, Timeout_8 = timeoutLimit, Timeout_9 = timeoutLimit
                };
            }
            // Builds two independent structs, one from all Min values and one from all Max values.
            // Each replaces the model's previous limits entirely.
            model.ValueLimitsLower = LimitsStruct(false);
            model.ValueLimitsUpper = LimitsStruct(true);

            // Returns the same model that the ref parameter already refers to.
            return model;
        }


    }
}
