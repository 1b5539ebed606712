/*
 * Copies values from one parameter-set object graph onto an existing one in place, so the target
 * keeps its object identity while taking the other's contents. The ParameterRevision overload
 * covers a whole set. It copies its own fields, then descends into GeneralParameterization and its
 * eight sections, and into five ToolProfile entries, which reach the profile sections, timeouts
 * and state-table phases. Each overload changes source and returns that same instance, so callers
 * can write source.X = source.X.Update(newItem.X). Both graphs must be fully populated, because a
 * null child on either side makes the nested call throw.
 */
using iPressNG2016.Desktop.Database.Models;
using System;
using System.Linq;

namespace iPressNG2016.Desktop.Database.Models
{
	/// <summary>
	/// C# picks each Update overload from the static type of source, so a parent can only call
	/// .Update on a child type that has its own overload here. A property left out of an overload
	/// keeps its old value after an update.
	/// </summary>
	public static class DatabaseExtensions
	{
		#region Update

		/// <summary>
		/// Copies thirteen fields from newItem onto source and returns source. No nested object is
		/// visited, so anything on Tool not listed here is left unchanged.
		/// </summary>
		public static Tool Update(this Tool source, Tool newItem)
		{
			source.ActivationRequest = newItem.ActivationRequest;
			source.IsDeleted = newItem.IsDeleted;
			source.IsTPT = newItem.IsTPT;
			source.LastActivationRequest = newItem.LastActivationRequest;
			source.ManufacturingDate = newItem.ManufacturingDate;
			source.ToolDescription = newItem.ToolDescription;
			source.ToolSerialNumber = newItem.ToolSerialNumber;
			source.TptToolName = newItem.TptToolName;
			source.TptToolNumber = newItem.TptToolNumber;
			source.ICCID = newItem.ICCID;
			source.IMSI = newItem.IMSI;
			source.MSISDN = newItem.MSISDN;
			source.ESN = newItem.ESN;

			return source;
		}

		/// <summary>
		/// Copies the revision's own fields, then updates GeneralParameterization and exactly five
		/// ToolProfile entries in place, pairing them by index. Both ToolProfile collections must
		/// hold at least five items or the indexing fails, and items past the fifth are left as
		/// they are. The ToolProfile results are not reassigned; this still works because each
		/// Update changes and returns the same instance.
		/// </summary>
		public static ParameterRevision Update(this ParameterRevision source, ParameterRevision newItem)
		{
			source.ParameterRevision1 = newItem.ParameterRevision1;
			source.ParameterRevisionName = newItem.ParameterRevisionName;
			source.IsDefault = newItem.IsDefault;
			source.Note = newItem.Note;
			source.ParameterID = newItem.ParameterID;
			source.MinimumReqiuredFirmwareVersionBuild = newItem.MinimumReqiuredFirmwareVersionBuild;
			source.MinimumReqiuredFirmwareVersionMinor = newItem.MinimumReqiuredFirmwareVersionMinor;
			source.MinimumReqiuredFirmwareVersionMajor = newItem.MinimumReqiuredFirmwareVersionMajor;
			source.MinimumReqiuredHardwareRevision = newItem.MinimumReqiuredHardwareRevision;
			source.AdjustmentPressure = newItem.AdjustmentPressure;
			source.Tolerance = newItem.Tolerance;

			// GeneralParameterization
			source.GeneralParameterization = source.GeneralParameterization.Update(newItem.GeneralParameterization);

			//ToolProfile
			for (byte i = 0; i < 5; i++)
				source.ToolProfile[i].Update(newItem.ToolProfile[i]);

			return source;
		}

		/// <summary>
		/// Updates ProfileParameterization and StateTable in place before copying the profile's own
		/// fields. The parent pairs profiles by list index, and ToolProfilePosition is simply
		/// overwritten from newItem, so nothing here checks that the two positions agree.
		/// </summary>
		public static ToolProfile Update(this ToolProfile source, ToolProfile newItem)
		{
			source.ProfileParameterization = source.ProfileParameterization.Update(newItem.ProfileParameterization);
			source.StateTable = source.StateTable.Update(newItem.StateTable);
			source.ToolProfileDefault = newItem.ToolProfileDefault;
			source.ToolProfileName = newItem.ToolProfileName;
			source.ToolProfilePosition = newItem.ToolProfilePosition;
			source.Note = newItem.Note;

			return source;
		}

		/// <summary>
		/// The current, press-data, pressure and timeout-set sections are updated in place through
		/// their overloads. The name, note and RemoteControl are assigned directly rather than
		/// walked.
		/// </summary>
		public static ProfileParameterization Update(this ProfileParameterization source, ProfileParameterization newItem)
		{
			source.CurrentProfile = source.CurrentProfile.Update(newItem.CurrentProfile);
			source.PressDataProfile = source.PressDataProfile.Update(newItem.PressDataProfile);
			source.PressureProfile = source.PressureProfile.Update(newItem.PressureProfile);
			source.ProfileParameterizationName = newItem.ProfileParameterizationName;
			source.TimeoutSetProfile = source.TimeoutSetProfile.Update(newItem.TimeoutSetProfile);
			source.Note = newItem.Note;
			source.RemoteControl = newItem.RemoteControl;

			return source;
		}

		/// <summary>
		/// Walks newItem's Timeout list and updates the source entry at the same index. Source must
		/// therefore hold at least as many timeouts as newItem, surplus source entries stay
		/// unchanged, and nothing is added or removed. For example, with source 4 and newItem 3,
		/// entries 0 to 2 are updated and entry 3 is kept; with source 2 and newItem 3, index 2
		/// fails.
		/// </summary>
		public static TimeoutSetProfile Update(this TimeoutSetProfile source, TimeoutSetProfile newItem)
		{
			for (int i = 0; i < newItem.Timeout.Count; i++)
				source.Timeout[i].Update(newItem.Timeout[i]);

			source.TimeoutSetProfileName = newItem.TimeoutSetProfileName;
			source.Note = newItem.Note;

			return source;
		}

		/// <summary>
		/// The position and type objects are kept and only their single inner value is overwritten;
		/// they are not replaced by newItem's objects.
		/// </summary>
		public static Timeout Update(this Timeout source, Timeout newItem)
		{
			source.TimeoutValue = newItem.TimeoutValue;
			source.TimeoutPosition = source.TimeoutPosition.Update(newItem.TimeoutPosition);
			source.TimeoutType = source.TimeoutType.Update(newItem.TimeoutType);

			return source;
		}

		/// <summary>
		/// Copies only Position and is reached from the Timeout overload.
		/// </summary>
		public static TimeoutPosition Update(this TimeoutPosition source, TimeoutPosition newItem)
		{
			source.Position = newItem.Position;

			return source;
		}

		public static TimeoutType Update(this TimeoutType source, TimeoutType newItem)
		{
			source.Type = newItem.Type;

			return source;
		}

		/// <summary>
		/// Values are copied as they are, with no check against the MinPressureMin/Max,
		/// HoldPressureMin/Max and similar limits held in PressureGeneral.
		/// </summary>
		public static PressureProfile Update(this PressureProfile source, PressureProfile newItem)
		{
			source.BurstPressure = newItem.BurstPressure;
			source.CustomPressureBorder1 = newItem.CustomPressureBorder1;
			source.HoldPressure = newItem.HoldPressure;
			source.MaxPressureConfigurable = newItem.MaxPressureConfigurable;
			source.MinPressure = newItem.MinPressure;
			source.PressureBorderLower = newItem.PressureBorderLower;
			source.PressureBorderLowerSamples = newItem.PressureBorderLowerSamples;
			source.Note = newItem.Note;
			source.PressureBorderUpper = newItem.PressureBorderUpper;
			source.PressureBorderUpperSamples = newItem.PressureBorderUpperSamples;
			source.PressureHistoryOffset = newItem.PressureHistoryOffset;
			source.PressureProfileName = newItem.PressureProfileName;
			source.PressureUnit = newItem.PressureUnit;

			return source;
		}

		/// <summary>
		/// Like PressureProfile, values such as SleepTime and PresampleDelay are copied without
		/// checking them against the SleepTimeMin/Max and PresampleDelayMin/Max limits in
		/// PressDataGeneral.
		/// </summary>
		public static PressDataProfile Update(this PressDataProfile source, PressDataProfile newItem)
		{
			source.ErrorSignalsInOperation = newItem.ErrorSignalsInOperation;
			source.ErrorSignalsNotInOperation = newItem.ErrorSignalsNotInOperation;
			source.PresampleDelay = newItem.PresampleDelay;
			source.SleepTime = newItem.SleepTime;
			source.RemoteSleepTime = newItem.RemoteSleepTime;
			source.Valid = newItem.Valid;
			source.WhiteLEDConfigurable = newItem.WhiteLEDConfigurable;
			source.WhiteLEDDuration = newItem.WhiteLEDDuration;
			source.Note = newItem.Note;
			source.PressDataProfileName = newItem.PressDataProfileName;

			return source;
		}

		/// <summary>
		/// Calibration and current-border values are copied as they are; the CurrentGeneral limits
		/// are not consulted here either.
		/// </summary>
		public static CurrentProfile Update(this CurrentProfile source, CurrentProfile newItem)
		{
			source.CalibrationMax = newItem.CalibrationMax;
			source.CalibrationMin = newItem.CalibrationMin;
			source.CalibrationOffset = newItem.CalibrationOffset;
			source.CurrentBorderLower = newItem.CurrentBorderLower;
			source.CurrentBorderLowerSamples = newItem.CurrentBorderLowerSamples;
			source.CurrentBorderUpper = newItem.CurrentBorderUpper;
			source.CurrentBorderUpperSamples = newItem.CurrentBorderUpperSamples;
			source.CurrentFuse = newItem.CurrentFuse;
			source.CurrentFuseSamples = newItem.CurrentFuseSamples;
			source.Note = newItem.Note;
			source.CurrentProfileName = newItem.CurrentProfileName;

			return source;
		}

		/// <summary>
		/// Phases are matched by their place in the list, and which path runs depends only on the
		/// two counts. The table name and note are copied after the phases.
		/// </summary>
		public static StateTable Update(this StateTable source, StateTable newItem)
		{
			source.FullStateTable = newItem.FullStateTable;
			// Growing or equal path. For example, with source 3 and newItem 5, phases 0 to 2 are
			// updated in place and clones of newItem's phases 3 and 4 are appended, so existing
			// Phase objects keep their identity. With 4 and 4, every phase is updated in place and
			// nothing is added.
			if (newItem.Phase.Count >= source.Phase.Count)
				for (int i = 0; i < newItem.Phase.Count; i++)
				{
					if (i < source.Phase.Count)
						source.Phase[i].Update(newItem.Phase[i]);
					else
					{
						source.Phase.Add((Phase)newItem.Phase[i].Clone());
					}
				}
			else
			{
				// Shrinking path. For example, with source 5 and newItem 2, the list is emptied
				// and two clones are added, so none of source's previous Phase objects stays in
				// the table, not even those at indexes 0 and 1.
				source.Phase.Clear();
				for (int i = 0; i < newItem.Phase.Count; i++)
				{
					source.Phase.Add((Phase)newItem.Phase[i].Clone());
				}
			}
			source.StateTableName = newItem.StateTableName;
			source.Note = newItem.Note;

			return source;
		}

		/// <summary>
		/// Copies definition, note, name and type. StateTable.Update calls it only for indexes that
		/// exist in both phase lists.
		/// </summary>
		public static Phase Update(this Phase source, Phase newItem)
		{
			source.Definition = newItem.Definition;
			source.Note = newItem.Note;
			source.PhaseName = newItem.PhaseName;
			source.PhaseType = newItem.PhaseType;

			return source;
		}

		/// <summary>
		/// Eight sections are updated in place through their own overloads, and only the name and
		/// note are copied directly. The order of the calls does not affect the result, since each
		/// section overload reads and writes only its own object.
		/// </summary>
		public static GeneralParameterization Update(this GeneralParameterization source, GeneralParameterization newItem)
		{

			source.AccessCode = source.AccessCode.Update(newItem.AccessCode);
			source.BatteryData = source.BatteryData.Update(newItem.BatteryData);
			source.CurrentGeneral = source.CurrentGeneral.Update(newItem.CurrentGeneral);
			source.DeviceConfiguration = source.DeviceConfiguration.Update(newItem.DeviceConfiguration);
			source.GeneralParameterizationName = newItem.GeneralParameterizationName;
			source.Note = newItem.Note;
			source.PressDataGeneral = source.PressDataGeneral.Update(newItem.PressDataGeneral);
			source.PressureGeneral = source.PressureGeneral.Update(newItem.PressureGeneral);
			source.RealTimeClock = source.RealTimeClock.Update(newItem.RealTimeClock);
			source.TimeoutSetGeneral = source.TimeoutSetGeneral.Update(newItem.TimeoutSetGeneral);

			return source;
		}

		/// <summary>
		/// Copies the timeout limits, name and note. Unlike the profile-level timeout set, there is
		/// no list to walk here.
		/// </summary>
		public static TimeoutSetGeneral Update(this TimeoutSetGeneral source, TimeoutSetGeneral newItem)
		{
			source.TimeoutSetGeneralName = newItem.TimeoutSetGeneralName;
			source.TimeoutValueMax = newItem.TimeoutValueMax;
			source.TimeoutValueMin = newItem.TimeoutValueMin;
			source.Note = newItem.Note;

			return source;
		}

		/// <summary>
		/// Flat copy of the clock settings; no nested object is reached.
		/// </summary>
		public static RealTimeClock Update(this RealTimeClock source, RealTimeClock newItem)
		{
			source.AutoTrackingPeriod = newItem.AutoTrackingPeriod;
			source.CrimpsActivateServiceInterval = newItem.CrimpsActivateServiceInterval;
			source.DaysBonus = newItem.DaysBonus;
			source.DaysMax = newItem.DaysMax;
			source.RealTimeClockName = newItem.RealTimeClockName;
			source.Note = newItem.Note;

			return source;
		}

		/// <summary>
		/// Each Min/Max pair is copied as it is; nothing checks that a Min stays at or below its
		/// Max.
		/// </summary>
		public static PressureGeneral Update(this PressureGeneral source, PressureGeneral newItem)
		{
			source.BurstPressureMax = newItem.BurstPressureMax;
			source.BurstPressureMin = newItem.BurstPressureMin;
			source.CustomPressureBorder1Max = newItem.CustomPressureBorder1Max;
			source.CustomPressureBorder1Min = newItem.CustomPressureBorder1Min;
			source.HoldPressureMax = newItem.HoldPressureMax;
			source.HoldPressureMin = newItem.HoldPressureMin;
			source.MinPressureMax = newItem.MinPressureMax;
			source.MinPressureMin = newItem.MinPressureMin;
			source.PressureBorderLowerMax = newItem.PressureBorderLowerMax;
			source.Note = newItem.Note;
			source.PressureBorderLowerMin = newItem.PressureBorderLowerMin;
			source.PressureBorderLowerSamplesMax = newItem.PressureBorderLowerSamplesMax;
			source.PressureBorderLowerSamplesMin = newItem.PressureBorderLowerSamplesMin;
			source.PressureBorderUpperMax = newItem.PressureBorderUpperMax;
			source.PressureBorderUpperMin = newItem.PressureBorderUpperMin;
			source.PressureBorderUpperSamplesMax = newItem.PressureBorderUpperSamplesMax;
			source.PressureBorderUpperSamplesMin = newItem.PressureBorderUpperSamplesMin;
			source.PressureGeneralName = newItem.PressureGeneralName;
			source.PressureHistoryOffsetMax = newItem.PressureHistoryOffsetMax;
			source.PressureHistoryOffsetMin = newItem.PressureHistoryOffsetMin;
			source.PressureUnitMax = newItem.PressureUnitMax;
			source.PressureUnitMin = newItem.PressureUnitMin;

			return source;
		}

		/// <summary>
		/// One flat pass over limits and settings such as bend detection, PWM and energy-integral
		/// values. No nested object is reached.
		/// </summary>
		public static PressDataGeneral Update(this PressDataGeneral source, PressDataGeneral newItem)
		{
			source.BendDetectionActivate = newItem.BendDetectionActivate;
			source.BendDetectionMinPressure = newItem.BendDetectionMinPressure;
			source.BendDetectionPlateauLength = newItem.BendDetectionPlateauLength;
			source.BendDetectionStepCount = newItem.BendDetectionStepCount;
			source.BendDetectionStepHeight = newItem.BendDetectionStepHeight;
			source.CrimpsBonus = newItem.CrimpsBonus;
			source.CrimpsMax = newItem.CrimpsMax;
			source.ErrorSignalsInOperationMax = newItem.ErrorSignalsInOperationMax;
			source.ErrorSignalsInOperationMin = newItem.ErrorSignalsInOperationMin;
			source.Note = newItem.Note;
			source.ErrorSignalsNotInOperationMax = newItem.ErrorSignalsNotInOperationMax;
			source.ErrorSignalsNotInOperationMin = newItem.ErrorSignalsNotInOperationMin;
			source.OffsetRunback = newItem.OffsetRunback;
			source.PcbTemperatureHysteresis = newItem.PcbTemperatureHysteresis;
			source.PcbTemperatureMax = newItem.PcbTemperatureMax;
			source.PresampleDelayMax = newItem.PresampleDelayMax;
			source.PresampleDelayMin = newItem.PresampleDelayMin;
			source.PressDataGeneralName = newItem.PressDataGeneralName;
			source.PWMDutyCycle = newItem.PWMDutyCycle;
			source.PWMValveTime = newItem.PWMValveTime;
			source.SleepTimeMax = newItem.SleepTimeMax;
			source.SleepTimeMin = newItem.SleepTimeMin;
			source.WhiteLEDConfigurableMax = newItem.WhiteLEDConfigurableMax;
			source.WhiteLEDConfigurableMin = newItem.WhiteLEDConfigurableMin;
			source.WhiteLEDDurationMax = newItem.WhiteLEDDurationMax;
			source.WhiteLEDDurationMin = newItem.WhiteLEDDurationMin;
			source.CrimpConsumption = newItem.CrimpConsumption;
			source.AutoTrackingConsumption = newItem.AutoTrackingConsumption;
			source.EnergyIntegralMinutes = newItem.EnergyIntegralMinutes;
			source.EnergyIntegralLimitLower = newItem.EnergyIntegralLimitLower;
			source.EnergyIntegralLimitUpper = newItem.EnergyIntegralLimitUpper;
			source.EnergyIntegralTemperatureLower = newItem.EnergyIntegralTemperatureLower;
			source.EnergyIntegralTemperatureUpper = newItem.EnergyIntegralTemperatureUpper;
			source.MaxFailedOperationsRunningMotor = newItem.MaxFailedOperationsRunningMotor;
			source.EndSwitchDelay = newItem.EndSwitchDelay;


			return source;
		}

		/// <summary>
		/// RealTimeClock is assigned directly here, whereas GeneralParameterization.RealTimeClock
		/// goes through its own Update overload.
		/// </summary>
		public static DeviceConfiguration Update(this DeviceConfiguration source, DeviceConfiguration newItem)
		{
			source.ActivationState = newItem.ActivationState;
			source.BluetoothModule = newItem.BluetoothModule;
			source.DeviceConfigurationName = newItem.DeviceConfigurationName;
			source.GSMModule = newItem.GSMModule;
			source.OLEDModule = newItem.OLEDModule;
			source.PressureSensor = newItem.PressureSensor;
			source.RealTimeClock = newItem.RealTimeClock;
			source.Note = newItem.Note;
			source.Valve = newItem.Valve;
			source.DisplayLogoID = newItem.DisplayLogoID;

			return source;
		}

		/// <summary>
		/// The four IP blocks and the text MQTTBrokerAddress are copied independently of each
		/// other, alongside the APN, SIM and broker credentials.
		/// </summary>
		public static AccessCode Update(this AccessCode source, AccessCode newItem)
		{
			source.AccessCodeName = newItem.AccessCodeName;
			source.APNName = newItem.APNName;
			source.APNPassword = newItem.APNPassword;
			source.APNUser = newItem.APNUser;
			source.MQTTBrokerIPBlock1 = newItem.MQTTBrokerIPBlock1;
			source.MQTTBrokerIPBlock2 = newItem.MQTTBrokerIPBlock2;
			source.MQTTBrokerIPBlock3 = newItem.MQTTBrokerIPBlock3;
			source.MQTTBrokerIPBlock4 = newItem.MQTTBrokerIPBlock4;
			source.MQTTBrokerPort = newItem.MQTTBrokerPort;
			source.Note = newItem.Note;
			source.SimPin = newItem.SimPin;
			source.MQTTBrokerAddress = newItem.MQTTBrokerAddress;
			source.MQTTBrokerPassword = newItem.MQTTBrokerPassword;
			source.MQTTBrokerUser = newItem.MQTTBrokerUser;

			return source;
		}

		/// <summary>
		/// Min and Max bounds for each current setting are copied pairwise, with no check between
		/// them.
		/// </summary>
		public static CurrentGeneral Update(this CurrentGeneral source, CurrentGeneral newItem)
		{
			source.CalibrationMaxMax = newItem.CalibrationMaxMax;
			source.CalibrationMaxMin = newItem.CalibrationMaxMin;
			source.CalibrationMinMax = newItem.CalibrationMinMax;
			source.CalibrationMinMin = newItem.CalibrationMinMin;
			source.CalibrationOffsetMax = newItem.CalibrationOffsetMax;
			source.CalibrationOffsetMin = newItem.CalibrationOffsetMin;
			source.CurrentBorderLowerMax = newItem.CurrentBorderLowerMax;
			source.CurrentBorderLowerMin = newItem.CurrentBorderLowerMin;
			source.CurrentBorderLowerSamplesMax = newItem.CurrentBorderLowerSamplesMax;
			source.CurrentBorderLowerSamplesMin = newItem.CurrentBorderLowerSamplesMin;
			source.CurrentBorderUpperMax = newItem.CurrentBorderUpperMax;
			source.CurrentBorderUpperMin = newItem.CurrentBorderUpperMin;
			source.CurrentBorderUpperSamplesMax = newItem.CurrentBorderUpperSamplesMax;
			source.CurrentBorderUpperSamplesMin = newItem.CurrentBorderUpperSamplesMin;
			source.CurrentFuseMax = newItem.CurrentFuseMax;
			source.CurrentFuseMin = newItem.CurrentFuseMin;
			source.CurrentFuseSamplesMax = newItem.CurrentFuseSamplesMax;
			source.CurrentFuseSamplesMin = newItem.CurrentFuseSamplesMin;
			source.CurrentGeneralName = newItem.CurrentGeneralName;
			source.Note = newItem.Note;

			return source;
		}

		/// <summary>
		/// Copies battery levels, reserves, temperature limits and capacity as plain values; no
		/// nested object is reached.
		/// </summary>
		public static BatteryData Update(this BatteryData source, BatteryData newItem)
		{
			source.BatteryDataName = newItem.BatteryDataName;
			source.BatteryLevel1 = newItem.BatteryLevel1;
			source.BatteryLevel2 = newItem.BatteryLevel2;
			source.BatteryLevel3 = newItem.BatteryLevel3;
			source.BatteryLevel4 = newItem.BatteryLevel4;
			source.BatteryLevelEmpty = newItem.BatteryLevelEmpty;
			source.BatteryLevelRequestInterval = newItem.BatteryLevelRequestInterval;
			source.BatteryLevelSampleStop = newItem.BatteryLevelSampleStop;
			source.BatteryLevelWarn = newItem.BatteryLevelWarn;
			source.BatterySampleStopSamples = newItem.BatterySampleStopSamples;
			source.BatteryTemperatureLow = (newItem.BatterySampleStopSamples == null) ? null : (short?)newItem.BatterySampleStopSamples;
			source.BatteryTemperatureLow = newItem.BatteryTemperatureLow;
			source.BatteryTemperatureMax = newItem.BatteryTemperatureMax;
			source.Note = newItem.Note;
			source.BatteryLevelWarnAutoTracking = newItem.BatteryLevelWarnAutoTracking;
			source.BatteryLevelReserveAutoTracking = newItem.BatteryLevelReserveAutoTracking;
			source.BatteryLevelError = newItem.BatteryLevelError;
			source.BatteryLevelErrorInMs = newItem.BatteryLevelErrorInMs;
			source.TotalBatteryCapacity = newItem.TotalBatteryCapacity;
			source.WarningReservesAutoTracking = newItem.WarningReservesAutoTracking;
			source.AutoTrackingReserves = newItem.AutoTrackingReserves;
			source.SleepReserves = newItem.SleepReserves;

			return source;
		}

		#endregion
	}
}
