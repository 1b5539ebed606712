-- Stands in for the SQL Server database ZenmebexDB_Production: the MariaDB tables of every
-- entity ZenmebexDatabaseDataContext maps (src/Database/Models), one database per schema
-- (Parameter, Tool, UserAdministration), columns, keys and nullability as the mapping attributes
-- give them. Loading it drops and recreates the three databases.
SET FOREIGN_KEY_CHECKS = 0;
DROP DATABASE IF EXISTS `Parameter`;
DROP DATABASE IF EXISTS `Tool`;
DROP DATABASE IF EXISTS `UserAdministration`;
CREATE DATABASE `Parameter` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE DATABASE `Tool` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE DATABASE `UserAdministration` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;

CREATE TABLE `Parameter`.`AccessCode` (
  `AccessCodeID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `AccessCodeName` VARCHAR(256),
  `MQTTBrokerIPBlock1` TINYINT UNSIGNED,
  `MQTTBrokerIPBlock2` TINYINT UNSIGNED,
  `MQTTBrokerIPBlock3` TINYINT UNSIGNED,
  `MQTTBrokerIPBlock4` TINYINT UNSIGNED,
  `MQTTBrokerAddress` VARCHAR(32),
  `MQTTBrokerPort` INT,
  `MQTTBrokerUser` VARCHAR(16),
  `MQTTBrokerPassword` VARCHAR(32),
  `APNName` VARCHAR(50),
  `APNUser` VARCHAR(50),
  `APNPassword` VARCHAR(50),
  `SimPin` INT,
  `Note` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`BatteryData` (
  `BatteryDataID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `BatteryDataName` VARCHAR(256),
  `BatterySampleStopSamples` TINYINT UNSIGNED,
  `BatteryLevelSampleStop` INT,
  `BatteryLevelEmpty` INT,
  `BatteryLevelWarn` INT,
  `BatteryTemperatureMax` SMALLINT,
  `BatteryTemperatureLow` SMALLINT,
  `BatteryLevel1` INT,
  `BatteryLevel2` INT,
  `BatteryLevel3` INT,
  `BatteryLevel4` INT,
  `BatteryLevelRequestInterval` INT,
  `Note` VARCHAR(256),
  `BatteryLevelWarnAutoTracking` INT,
  `BatteryLevelReserveAutoTracking` INT,
  `BatteryLevelError` INT,
  `BatteryLevelErrorInMs` INT,
  `TotalBatteryCapacity` TINYINT UNSIGNED,
  `WarningReservesAutoTracking` TINYINT UNSIGNED,
  `AutoTrackingReserves` TINYINT UNSIGNED,
  `SleepReserves` TINYINT UNSIGNED
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`BatteryType` (
  `BatteryTypeID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `BatteryTypeNumber` INT,
  `BatteryTypeName` VARCHAR(32),
  `BatteryTypeNote` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`CurrentGeneral` (
  `CurrentGeneralID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `CurrentGeneralName` VARCHAR(256),
  `CurrentBorderLowerMin` INT,
  `CurrentBorderLowerMax` INT,
  `CurrentBorderLowerSamplesMin` SMALLINT,
  `CurrentBorderLowerSamplesMax` SMALLINT,
  `CurrentBorderUpperMin` INT,
  `CurrentBorderUpperMax` INT,
  `CurrentBorderUpperSamplesMin` SMALLINT,
  `CurrentBorderUpperSamplesMax` SMALLINT,
  `CurrentFuseMin` INT,
  `CurrentFuseMax` INT,
  `CurrentFuseSamplesMin` SMALLINT,
  `CurrentFuseSamplesMax` SMALLINT,
  `CalibrationMinMin` INT,
  `CalibrationMinMax` INT,
  `CalibrationMaxMin` INT,
  `CalibrationMaxMax` INT,
  `CalibrationOffsetMin` INT,
  `CalibrationOffsetMax` INT,
  `Note` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`CurrentProfile` (
  `CurrentProfileID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `CurrentProfileName` VARCHAR(256),
  `CurrentBorderLower` INT,
  `CurrentBorderLowerSamples` SMALLINT,
  `CurrentBorderUpper` INT,
  `CurrentBorderUpperSamples` SMALLINT,
  `CurrentFuse` INT,
  `CurrentFuseSamples` SMALLINT,
  `CalibrationMin` INT,
  `CalibrationMax` INT,
  `CalibrationOffset` INT,
  `Note` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`DeviceConfiguration` (
  `DeviceConfigurationID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `DeviceConfigurationName` VARCHAR(256),
  `Valve` TINYINT UNSIGNED,
  `PressureSensor` TINYINT UNSIGNED,
  `BluetoothModule` TINYINT UNSIGNED,
  `GSMModule` TINYINT UNSIGNED,
  `OLEDModule` TINYINT UNSIGNED,
  `RealTimeClock` TINYINT UNSIGNED,
  `ActivationState` TINYINT(1),
  `DisplayLogoID` INT,
  `PressureEffectiveArea` DECIMAL(7,2),
  `BatteryTypeID` INT,
  `Note` VARCHAR(256),
  FOREIGN KEY (`BatteryTypeID`) REFERENCES `Parameter`.`BatteryType` (`BatteryTypeID`),
  FOREIGN KEY (`DisplayLogoID`) REFERENCES `Tool`.`DisplayLogo` (`DisplayLogoID`)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`GeneralParameterization` (
  `GeneralParameterizationID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `GeneralParameterizationName` VARCHAR(256),
  `Note` VARCHAR(256),
  `DeviceConfigurationID` INT,
  `BatteryDataID` INT,
  `RealTimeClockID` INT,
  `AccessCodeID` INT,
  `PressDataGeneralID` INT,
  `CurrentGeneralID` INT,
  `PressureGeneralID` INT,
  `TimeoutSetGeneralID` INT,
  FOREIGN KEY (`AccessCodeID`) REFERENCES `Parameter`.`AccessCode` (`AccessCodeID`),
  FOREIGN KEY (`BatteryDataID`) REFERENCES `Parameter`.`BatteryData` (`BatteryDataID`),
  FOREIGN KEY (`CurrentGeneralID`) REFERENCES `Parameter`.`CurrentGeneral` (`CurrentGeneralID`),
  FOREIGN KEY (`DeviceConfigurationID`) REFERENCES `Parameter`.`DeviceConfiguration` (`DeviceConfigurationID`),
  FOREIGN KEY (`PressDataGeneralID`) REFERENCES `Parameter`.`PressDataGeneral` (`PressDataGeneralID`),
  FOREIGN KEY (`PressureGeneralID`) REFERENCES `Parameter`.`PressureGeneral` (`PressureGeneralID`),
  FOREIGN KEY (`RealTimeClockID`) REFERENCES `Parameter`.`RealTimeClock` (`RealTimeClockID`),
  FOREIGN KEY (`TimeoutSetGeneralID`) REFERENCES `Parameter`.`TimeoutSetGeneral` (`TimeoutSetGeneralID`)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`Parameter` (
  `ParameterID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ParameterSAPID` VARCHAR(50) NOT NULL,
  `Note` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`ParameterRevision` (
  `ParameterRevisionID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ParameterRevisionName` VARCHAR(256),
  `ParameterRevision` INT NOT NULL,
  `ParameterID` INT NOT NULL,
  `Note` VARCHAR(256),
  `ToolID` INT,
  `GeneralParameterizationID` INT,
  `IsDefault` TINYINT(1) NOT NULL,
  `MinimumReqiuredFirmwareVersionMajor` TINYINT UNSIGNED,
  `MinimumReqiuredFirmwareVersionMinor` TINYINT UNSIGNED,
  `MinimumReqiuredFirmwareVersionBuild` TINYINT UNSIGNED,
  `MinimumReqiuredHardwareRevision` TINYINT UNSIGNED,
  `AdjustmentPressure` DECIMAL(7,2),
  `Tolerance` DECIMAL(7,2),
  `CreatorID` INT,
  FOREIGN KEY (`GeneralParameterizationID`) REFERENCES `Parameter`.`GeneralParameterization` (`GeneralParameterizationID`),
  FOREIGN KEY (`ParameterID`) REFERENCES `Parameter`.`Parameter` (`ParameterID`),
  FOREIGN KEY (`ToolID`) REFERENCES `Tool`.`Tool` (`ToolID`)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`Phase` (
  `PhaseID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `PhaseType` VARCHAR(256) NOT NULL,
  `PhaseName` VARCHAR(256),
  `Definition` LONGTEXT NOT NULL,
  `Note` VARCHAR(256),
  `StateTableID` INT,
  FOREIGN KEY (`StateTableID`) REFERENCES `Parameter`.`StateTable` (`StateTableID`)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`PressDataGeneral` (
  `PressDataGeneralID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `PressDataGeneralName` VARCHAR(256),
  `Note` VARCHAR(256),
  `PresampleDelayMin` INT,
  `PresampleDelayMax` INT,
  `SleepTimeMin` INT,
  `SleepTimeMax` INT,
  `CrimpsMax` INT,
  `CrimpsBonus` INT,
  `PWMDutyCycle` SMALLINT,
  `PWMValveTime` INT,
  `WhiteLEDDurationMin` INT,
  `WhiteLEDDurationMax` INT,
  `WhiteLEDConfigurableMin` TINYINT(1),
  `WhiteLEDConfigurableMax` TINYINT(1),
  `PcbTemperatureMax` INT,
  `PcbTemperatureHysteresis` INT,
  `ErrorSignalsNotInOperationMin` TINYINT UNSIGNED,
  `ErrorSignalsNotInOperationMax` TINYINT UNSIGNED,
  `ErrorSignalsInOperationMin` TINYINT UNSIGNED,
  `ErrorSignalsInOperationMax` TINYINT UNSIGNED,
  `OffsetRunback` DECIMAL(7,2),
  `BendDetectionMinPressure` DECIMAL(7,2),
  `BendDetectionStepHeight` DECIMAL(7,2),
  `BendDetectionStepCount` TINYINT UNSIGNED,
  `BendDetectionPlateauLength` TINYINT UNSIGNED,
  `BendDetectionActivate` TINYINT UNSIGNED,
  `CrimpConsumption` DECIMAL(7,2),
  `AutoTrackingConsumption` DECIMAL(7,2),
  `EnergyIntegralMinutes` TINYINT UNSIGNED,
  `EnergyIntegralLimitLower` INT,
  `EnergyIntegralLimitUpper` INT,
  `EnergyIntegralTemperatureLower` SMALLINT,
  `EnergyIntegralTemperatureUpper` SMALLINT,
  `MaxFailedOperationsRunningMotor` TINYINT UNSIGNED,
  `EndSwitchDelay` INT,
  `ForbidSingleCycleAfterBonus` TINYINT(1),
  `BLEAdvertisement` TINYINT UNSIGNED,
  `BurstCurrentBorder` INT,
  `BurstCurrentHysteresis` INT,
  `BurstCurrentCounterMax` TINYINT UNSIGNED,
  `AllowedPressureUnits` TINYINT UNSIGNED
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`PressDataProfile` (
  `PressDataProfileID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `PressDataProfileName` VARCHAR(256),
  `Note` VARCHAR(256),
  `ErrorSignalsInOperation` TINYINT UNSIGNED,
  `ErrorSignalsNotInOperation` TINYINT UNSIGNED,
  `WhiteLEDDuration` INT,
  `WhiteLEDConfigurable` TINYINT UNSIGNED,
  `Valid` TINYINT UNSIGNED,
  `PresampleDelay` INT,
  `SleepTime` INT,
  `RemoteSleepTime` INT
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`PressureGeneral` (
  `PressureGeneralID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `PressureGeneralName` VARCHAR(256),
  `Note` VARCHAR(256),
  `PressureBorderLowerMin` DECIMAL(7,2),
  `PressureBorderLowerMax` DECIMAL(7,2),
  `PressureBorderLowerSamplesMin` SMALLINT,
  `PressureBorderLowerSamplesMax` SMALLINT,
  `PressureBorderUpperMin` DECIMAL(7,2),
  `PressureBorderUpperMax` DECIMAL(7,2),
  `PressureBorderUpperSamplesMin` SMALLINT,
  `PressureBorderUpperSamplesMax` SMALLINT,
  `PressureHistoryOffsetMin` SMALLINT,
  `PressureHistoryOffsetMax` SMALLINT,
  `MinPressureMin` DECIMAL(7,2),
  `MinPressureMax` DECIMAL(7,2),
  `BurstPressureMin` DECIMAL(7,2),
  `BurstPressureMax` DECIMAL(7,2),
  `HoldPressureMin` DECIMAL(7,2),
  `HoldPressureMax` DECIMAL(7,2),
  `CustomPressureBorder1Min` DECIMAL(7,2),
  `CustomPressureBorder1Max` DECIMAL(7,2),
  `PressureUnitMin` SMALLINT,
  `PressureUnitMax` SMALLINT
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`PressureProfile` (
  `PressureProfileID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `PressureProfileName` VARCHAR(256),
  `Note` VARCHAR(256),
  `PressureBorderLower` DECIMAL(7,2),
  `PressureBorderLowerSamples` SMALLINT,
  `PressureBorderUpper` DECIMAL(7,2),
  `PressureBorderUpperSamples` SMALLINT,
  `MinPressure` DECIMAL(7,2),
  `MaxPressureConfigurable` TINYINT(1),
  `HoldPressure` DECIMAL(7,2),
  `CustomPressureBorder1` DECIMAL(7,2),
  `PressureUnit` SMALLINT,
  `PressureHistoryOffset` SMALLINT,
  `BurstPressure` DECIMAL(7,2),
  `PressureShowMode` SMALLINT
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`ProfileParameterization` (
  `ProfileParameterizationID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ProfileParameterizationName` VARCHAR(256),
  `Note` VARCHAR(256),
  `RemoteControl` TINYINT UNSIGNED,
  `TimeoutSetProfileID` INT,
  `CurrentProfileID` INT,
  `PressDataProfileID` INT,
  `PressureProfileID` INT,
  FOREIGN KEY (`CurrentProfileID`) REFERENCES `Parameter`.`CurrentProfile` (`CurrentProfileID`),
  FOREIGN KEY (`PressDataProfileID`) REFERENCES `Parameter`.`PressDataProfile` (`PressDataProfileID`),
  FOREIGN KEY (`PressureProfileID`) REFERENCES `Parameter`.`PressureProfile` (`PressureProfileID`),
  FOREIGN KEY (`TimeoutSetProfileID`) REFERENCES `Parameter`.`TimeoutSetProfile` (`TimeoutSetProfileID`)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`RealTimeClock` (
  `RealTimeClockID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `RealTimeClockName` VARCHAR(256),
  `DaysMax` INT,
  `DaysBonus` TINYINT UNSIGNED,
  `CrimpsActivateServiceInterval` TINYINT UNSIGNED,
  `AutoTrackingPeriod` TINYINT UNSIGNED,
  `Note` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`StateTable` (
  `StateTableID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `StateTableName` VARCHAR(256),
  `Note` VARCHAR(256),
  `FullStateTable` LONGTEXT
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`Timeout` (
  `TimeoutID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `TimeoutValue` INT NOT NULL,
  `TimeoutSetProfileID` INT NOT NULL,
  `TimeoutPositionID` INT NOT NULL,
  `TimeoutTypeID` INT NOT NULL,
  FOREIGN KEY (`TimeoutPositionID`) REFERENCES `Parameter`.`TimeoutPosition` (`TimeoutPositionID`),
  FOREIGN KEY (`TimeoutSetProfileID`) REFERENCES `Parameter`.`TimeoutSetProfile` (`TimeoutSetProfileID`),
  FOREIGN KEY (`TimeoutTypeID`) REFERENCES `Parameter`.`TimeoutType` (`TimeoutTypeID`)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`TimeoutPosition` (
  `TimeoutPositionID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Position` VARCHAR(256) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`TimeoutSetGeneral` (
  `TimeoutSetGeneralID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `TimeoutSetGeneralName` VARCHAR(256),
  `Note` VARCHAR(256),
  `TimeoutValueMin` INT NOT NULL,
  `TimeoutValueMax` INT NOT NULL
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`TimeoutSetProfile` (
  `TimeoutSetProfileID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `TimeoutSetProfileName` VARCHAR(256),
  `Note` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`TimeoutType` (
  `TimeoutTypeID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `Type` VARCHAR(256) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE `Parameter`.`ToolProfile` (
  `ToolProfileID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ToolProfileName` VARCHAR(256) NOT NULL,
  `ToolProfilePosition` TINYINT UNSIGNED NOT NULL,
  `ToolProfileDefault` TINYINT(1),
  `ParameterRevisionID` INT,
  `StateTableID` INT NOT NULL,
  `ProfileParameterizationID` INT,
  `Note` VARCHAR(256),
  FOREIGN KEY (`ParameterRevisionID`) REFERENCES `Parameter`.`ParameterRevision` (`ParameterRevisionID`),
  FOREIGN KEY (`ProfileParameterizationID`) REFERENCES `Parameter`.`ProfileParameterization` (`ProfileParameterizationID`),
  FOREIGN KEY (`StateTableID`) REFERENCES `Parameter`.`StateTable` (`StateTableID`)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`DisplayLogo` (
  `DisplayLogoID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `DisplayLogoName` VARCHAR(64) NOT NULL,
  `DisplayLogoBinary` VARBINARY(2048) NOT NULL,
  `Note` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`Firmware` (
  `FirmwareID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `RevisionMajor` TINYINT UNSIGNED NOT NULL,
  `RevisionMinor` TINYINT UNSIGNED NOT NULL,
  `RevisionBuild` TINYINT UNSIGNED NOT NULL,
  `HardwareRevision` TINYINT UNSIGNED,
  `FirmwareName` VARCHAR(32),
  `FirmwareBinary` LONGBLOB NOT NULL,
  `ReleaseDate` DATETIME(3),
  `DataStructureVersionMajor` TINYINT UNSIGNED,
  `DataStructureVersionMinor` TINYINT UNSIGNED,
  `Note` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`Manufacturer` (
  `ManufacturerID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ManufacturerName` VARCHAR(256) NOT NULL,
  `CustomerID` INT NOT NULL,
  FOREIGN KEY (`CustomerID`) REFERENCES `UserAdministration`.`Customer` (`CustomerID`)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`OperationInfo` (
  `OperationInfoID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `OperationInfoValue` VARCHAR(256) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`OperationStop` (
  `OperationStopID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `OperationStopValue` VARCHAR(256) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`ProductionMode` (
  `ProductionModeID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ToolID` INT NOT NULL,
  `SelftestTimestamp` DATETIME(3) NOT NULL,
  `MeanPressure` DECIMAL(7,2),
  `MeanForce` DECIMAL(9,2),
  `ManufacturingLocation` VARCHAR(256),
  `RoleUserID` INT,
  FOREIGN KEY (`ToolID`) REFERENCES `Tool`.`Tool` (`ToolID`),
  FOREIGN KEY (`RoleUserID`) REFERENCES `UserAdministration`.`RoleUser` (`RoleUserID`)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`Service` (
  `ServiceID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ToolID` INT NOT NULL,
  `ServiceToolTotalCounter` INT NOT NULL,
  `ServiceDate` DATETIME(3) NOT NULL,
  `Note` VARCHAR(512),
  FOREIGN KEY (`ToolID`) REFERENCES `Tool`.`Tool` (`ToolID`)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`Tool` (
  `ToolID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ToolSerialNumber` VARCHAR(64),
  `ManufacturingDate` DATETIME(3),
  `ToolDescription` VARCHAR(512),
  `LastActivationRequest` DATETIME(3),
  `ToolCategoryID` INT,
  `ManufacturerID` INT,
  `FirmwareID` INT,
  `CustomerID` INT,
  `ActivationRequest` TINYINT(1),
  `IsDeleted` TINYINT(1),
  `IsTPT` TINYINT(1),
  `TptToolNumber` VARCHAR(50),
  `TptToolName` VARCHAR(50),
  `TptLogoID` INT,
  `ICCID` VARCHAR(32),
  `IMSI` VARCHAR(32),
  `MSISDN` VARCHAR(32),
  `ESN` VARCHAR(16),
  `AutoTrackingRequest` TINYINT(1),
  `LastAutoTrackingRequest` DATETIME(3),
  FOREIGN KEY (`FirmwareID`) REFERENCES `Tool`.`Firmware` (`FirmwareID`),
  FOREIGN KEY (`ManufacturerID`) REFERENCES `Tool`.`Manufacturer` (`ManufacturerID`),
  FOREIGN KEY (`ToolCategoryID`) REFERENCES `Tool`.`ToolCategory` (`ToolCategoryID`),
  FOREIGN KEY (`TptLogoID`) REFERENCES `Tool`.`ToolLogo` (`LogoID`),
  FOREIGN KEY (`CustomerID`) REFERENCES `UserAdministration`.`Customer` (`CustomerID`)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`ToolArticle` (
  `ToolArticleID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `SapMaterialNumberName` VARCHAR(256) NOT NULL,
  `TptToolArticleNumber` VARCHAR(50),
  `TptToolArticleName` VARCHAR(50),
  `Note` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`ToolCategory` (
  `ToolCategoryID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ToolArticleID` INT NOT NULL,
  `LogoID` INT,
  `ParameterID` INT,
  FOREIGN KEY (`ParameterID`) REFERENCES `Parameter`.`Parameter` (`ParameterID`),
  FOREIGN KEY (`ToolArticleID`) REFERENCES `Tool`.`ToolArticle` (`ToolArticleID`),
  FOREIGN KEY (`LogoID`) REFERENCES `Tool`.`ToolLogo` (`LogoID`)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`ToolLogo` (
  `LogoID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ToolLogo` LONGBLOB NOT NULL,
  `Extension` VARCHAR(4),
  `FileName` VARCHAR(256)
) ENGINE=InnoDB;

CREATE TABLE `Tool`.`ToolOperation` (
  `ToolOperationID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ToolID` INT NOT NULL,
  `ToolTotalCounter` INT NOT NULL,
  `OperationDate` BIGINT NOT NULL,
  `OperationDateInsert` DATETIME(3),
  `Temperature` INT,
  `Pressure` DECIMAL(7,2),
  `TotalOperatingTime` BIGINT,
  `BatteryVoltageMain` INT,
  `Latitude` DECIMAL(10,7),
  `Longitude` DECIMAL(10,7),
  `Precision` INT,
  `OperationStopID` INT,
  `OperationInfoID` INT,
  `TotalCurrentConsumption` DECIMAL(9,3),
  `ErrorRunningMotorCount` INT,
  `ErrorNotRunningMotorCount` INT,
  `ErrorBurstPressureCount` INT,
  `RoleUserID` INT,
  `IsDeleted` TINYINT UNSIGNED,
  FOREIGN KEY (`OperationInfoID`) REFERENCES `Tool`.`OperationInfo` (`OperationInfoID`),
  FOREIGN KEY (`OperationStopID`) REFERENCES `Tool`.`OperationStop` (`OperationStopID`),
  FOREIGN KEY (`ToolID`) REFERENCES `Tool`.`Tool` (`ToolID`),
  FOREIGN KEY (`RoleUserID`) REFERENCES `UserAdministration`.`RoleUser` (`RoleUserID`)
) ENGINE=InnoDB;

CREATE TABLE `UserAdministration`.`ChangePasswordRequest` (
  `ChangePasswordRequestID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY
) ENGINE=InnoDB;

CREATE TABLE `UserAdministration`.`Customer` (
  `CustomerID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY
) ENGINE=InnoDB;

CREATE TABLE `UserAdministration`.`Role` (
  `RoleID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `RoleName` VARCHAR(256) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE `UserAdministration`.`RoleUser` (
  `RoleUserID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `RoleID` INT NOT NULL,
  `UserID` INT NOT NULL,
  FOREIGN KEY (`RoleID`) REFERENCES `UserAdministration`.`Role` (`RoleID`),
  FOREIGN KEY (`UserID`) REFERENCES `UserAdministration`.`User` (`UserID`)
) ENGINE=InnoDB;

CREATE TABLE `UserAdministration`.`ToolUser` (
  `ToolUserID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `ToolID` INT NOT NULL,
  FOREIGN KEY (`ToolID`) REFERENCES `Tool`.`Tool` (`ToolID`)
) ENGINE=InnoDB;

CREATE TABLE `UserAdministration`.`User` (
  `UserID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `UserName` VARCHAR(256) NOT NULL,
  `DisplayName` VARCHAR(256),
  `Password` VARCHAR(256),
  `Salt` INT,
  `IsActive` TINYINT(1) NOT NULL,
  `CustomerID` INT NOT NULL,
  `UserGuid` CHAR(36) NOT NULL,
  `CreateDate` DATETIME(3) NOT NULL,
  `UserSettingsID` INT,
  FOREIGN KEY (`UserSettingsID`) REFERENCES `UserAdministration`.`UserSettings` (`UserSettingsID`)
) ENGINE=InnoDB;

CREATE TABLE `UserAdministration`.`UserSettings` (
  `UserSettingsID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `UnitGroup` VARCHAR(50) NOT NULL,
  `Measure` VARCHAR(10) NOT NULL,
  `UnitName` VARCHAR(50) NOT NULL,
  `Conversion` DOUBLE NOT NULL
) ENGINE=InnoDB;

-- The roles LicenceHelper.SelectRole knows; users are entered by whoever installs the database.
INSERT INTO `UserAdministration`.`Role` (`RoleName`) VALUES
  ('ZenmebexAdmin'), ('ZenmebexService'), ('ZenmebexProduction'), ('ZenmebexProductionAdvanced');

SET FOREIGN_KEY_CHECKS = 1;
