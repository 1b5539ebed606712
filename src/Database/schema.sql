-- The program's SQL Server database (ZenmebexDB in App.config): the tables of every entity
-- ZenmebexDatabaseDataContext maps (src/Database/Models), in the schemas Parameter, Tool and
-- UserAdministration, with the columns, keys, identities and foreign keys of the mapping attributes.
-- Load it once into an empty database (README, Start).
CREATE SCHEMA [Parameter];
GO
CREATE SCHEMA [Tool];
GO
CREATE SCHEMA [UserAdministration];
GO

CREATE TABLE [Parameter].[AccessCode] (
  [AccessCodeID] INT NOT NULL IDENTITY PRIMARY KEY,
  [AccessCodeName] NVARCHAR(256),
  [MQTTBrokerIPBlock1] TINYINT,
  [MQTTBrokerIPBlock2] TINYINT,
  [MQTTBrokerIPBlock3] TINYINT,
  [MQTTBrokerIPBlock4] TINYINT,
  [MQTTBrokerAddress] NVARCHAR(32),
  [MQTTBrokerPort] INT,
  [MQTTBrokerUser] NVARCHAR(16),
  [MQTTBrokerPassword] NVARCHAR(32),
  [APNName] NVARCHAR(50),
  [APNUser] NVARCHAR(50),
  [APNPassword] NVARCHAR(50),
  [SimPin] INT,
  [Note] NVARCHAR(256)
);

CREATE TABLE [Parameter].[BatteryData] (
  [BatteryDataID] INT NOT NULL IDENTITY PRIMARY KEY,
  [BatteryDataName] NVARCHAR(256),
  [BatterySampleStopSamples] TINYINT,
  [BatteryLevelSampleStop] INT,
  [BatteryLevelEmpty] INT,
  [BatteryLevelWarn] INT,
  [BatteryTemperatureMax] SMALLINT,
  [BatteryTemperatureLow] SMALLINT,
  [BatteryLevel1] INT,
  [BatteryLevel2] INT,
  [BatteryLevel3] INT,
  [BatteryLevel4] INT,
  [BatteryLevelRequestInterval] INT,
  [Note] NVARCHAR(256),
  [BatteryLevelWarnAutoTracking] INT,
  [BatteryLevelReserveAutoTracking] INT,
  [BatteryLevelError] INT,
  [BatteryLevelErrorInMs] INT,
  [TotalBatteryCapacity] TINYINT,
  [WarningReservesAutoTracking] TINYINT,
  [AutoTrackingReserves] TINYINT,
  [SleepReserves] TINYINT
);

CREATE TABLE [Parameter].[BatteryType] (
  [BatteryTypeID] INT NOT NULL IDENTITY PRIMARY KEY,
  [BatteryTypeNumber] INT,
  [BatteryTypeName] NVARCHAR(32),
  [BatteryTypeNote] NVARCHAR(256)
);

CREATE TABLE [Parameter].[CurrentGeneral] (
  [CurrentGeneralID] INT NOT NULL IDENTITY PRIMARY KEY,
  [CurrentGeneralName] NVARCHAR(256),
  [CurrentBorderLowerMin] INT,
  [CurrentBorderLowerMax] INT,
  [CurrentBorderLowerSamplesMin] SMALLINT,
  [CurrentBorderLowerSamplesMax] SMALLINT,
  [CurrentBorderUpperMin] INT,
  [CurrentBorderUpperMax] INT,
  [CurrentBorderUpperSamplesMin] SMALLINT,
  [CurrentBorderUpperSamplesMax] SMALLINT,
  [CurrentFuseMin] INT,
  [CurrentFuseMax] INT,
  [CurrentFuseSamplesMin] SMALLINT,
  [CurrentFuseSamplesMax] SMALLINT,
  [CalibrationMinMin] INT,
  [CalibrationMinMax] INT,
  [CalibrationMaxMin] INT,
  [CalibrationMaxMax] INT,
  [CalibrationOffsetMin] INT,
  [CalibrationOffsetMax] INT,
  [Note] NVARCHAR(256)
);

CREATE TABLE [Parameter].[CurrentProfile] (
  [CurrentProfileID] INT NOT NULL IDENTITY PRIMARY KEY,
  [CurrentProfileName] NVARCHAR(256),
  [CurrentBorderLower] INT,
  [CurrentBorderLowerSamples] SMALLINT,
  [CurrentBorderUpper] INT,
  [CurrentBorderUpperSamples] SMALLINT,
  [CurrentFuse] INT,
  [CurrentFuseSamples] SMALLINT,
  [CalibrationMin] INT,
  [CalibrationMax] INT,
  [CalibrationOffset] INT,
  [Note] NVARCHAR(256)
);

CREATE TABLE [Parameter].[Parameter] (
  [ParameterID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ParameterSAPID] NVARCHAR(50) NOT NULL,
  [Note] NVARCHAR(256)
);

CREATE TABLE [Parameter].[PressDataGeneral] (
  [PressDataGeneralID] INT NOT NULL IDENTITY PRIMARY KEY,
  [PressDataGeneralName] NVARCHAR(256),
  [Note] NVARCHAR(256),
  [PresampleDelayMin] INT,
  [PresampleDelayMax] INT,
  [SleepTimeMin] INT,
  [SleepTimeMax] INT,
  [CrimpsMax] INT,
  [CrimpsBonus] INT,
  [PWMDutyCycle] SMALLINT,
  [PWMValveTime] INT,
  [WhiteLEDDurationMin] INT,
  [WhiteLEDDurationMax] INT,
  [WhiteLEDConfigurableMin] BIT,
  [WhiteLEDConfigurableMax] BIT,
  [PcbTemperatureMax] INT,
  [PcbTemperatureHysteresis] INT,
  [ErrorSignalsNotInOperationMin] TINYINT,
  [ErrorSignalsNotInOperationMax] TINYINT,
  [ErrorSignalsInOperationMin] TINYINT,
  [ErrorSignalsInOperationMax] TINYINT,
  [OffsetRunback] DECIMAL(7,2),
  [BendDetectionMinPressure] DECIMAL(7,2),
  [BendDetectionStepHeight] DECIMAL(7,2),
  [BendDetectionStepCount] TINYINT,
  [BendDetectionPlateauLength] TINYINT,
  [BendDetectionActivate] TINYINT,
  [CrimpConsumption] DECIMAL(7,2),
  [AutoTrackingConsumption] DECIMAL(7,2),
  [EnergyIntegralMinutes] TINYINT,
  [EnergyIntegralLimitLower] INT,
  [EnergyIntegralLimitUpper] INT,
  [EnergyIntegralTemperatureLower] SMALLINT,
  [EnergyIntegralTemperatureUpper] SMALLINT,
  [MaxFailedOperationsRunningMotor] TINYINT,
  [EndSwitchDelay] INT,
  [ForbidSingleCycleAfterBonus] BIT,
  [BLEAdvertisement] TINYINT,
  [BurstCurrentBorder] INT,
  [BurstCurrentHysteresis] INT,
  [BurstCurrentCounterMax] TINYINT,
  [AllowedPressureUnits] TINYINT
);

CREATE TABLE [Parameter].[PressDataProfile] (
  [PressDataProfileID] INT NOT NULL IDENTITY PRIMARY KEY,
  [PressDataProfileName] NVARCHAR(256),
  [Note] NVARCHAR(256),
  [ErrorSignalsInOperation] TINYINT,
  [ErrorSignalsNotInOperation] TINYINT,
  [WhiteLEDDuration] INT,
  [WhiteLEDConfigurable] TINYINT,
  [Valid] TINYINT,
  [PresampleDelay] INT,
  [SleepTime] INT,
  [RemoteSleepTime] INT
);

CREATE TABLE [Parameter].[PressureGeneral] (
  [PressureGeneralID] INT NOT NULL IDENTITY PRIMARY KEY,
  [PressureGeneralName] NVARCHAR(256),
  [Note] NVARCHAR(256),
  [PressureBorderLowerMin] DECIMAL(7,2),
  [PressureBorderLowerMax] DECIMAL(7,2),
  [PressureBorderLowerSamplesMin] SMALLINT,
  [PressureBorderLowerSamplesMax] SMALLINT,
  [PressureBorderUpperMin] DECIMAL(7,2),
  [PressureBorderUpperMax] DECIMAL(7,2),
  [PressureBorderUpperSamplesMin] SMALLINT,
  [PressureBorderUpperSamplesMax] SMALLINT,
  [PressureHistoryOffsetMin] SMALLINT,
  [PressureHistoryOffsetMax] SMALLINT,
  [MinPressureMin] DECIMAL(7,2),
  [MinPressureMax] DECIMAL(7,2),
  [BurstPressureMin] DECIMAL(7,2),
  [BurstPressureMax] DECIMAL(7,2),
  [HoldPressureMin] DECIMAL(7,2),
  [HoldPressureMax] DECIMAL(7,2),
  [CustomPressureBorder1Min] DECIMAL(7,2),
  [CustomPressureBorder1Max] DECIMAL(7,2),
  [PressureUnitMin] SMALLINT,
  [PressureUnitMax] SMALLINT
);

CREATE TABLE [Parameter].[PressureProfile] (
  [PressureProfileID] INT NOT NULL IDENTITY PRIMARY KEY,
  [PressureProfileName] NVARCHAR(256),
  [Note] NVARCHAR(256),
  [PressureBorderLower] DECIMAL(7,2),
  [PressureBorderLowerSamples] SMALLINT,
  [PressureBorderUpper] DECIMAL(7,2),
  [PressureBorderUpperSamples] SMALLINT,
  [MinPressure] DECIMAL(7,2),
  [MaxPressureConfigurable] BIT,
  [HoldPressure] DECIMAL(7,2),
  [CustomPressureBorder1] DECIMAL(7,2),
  [PressureUnit] SMALLINT,
  [PressureHistoryOffset] SMALLINT,
  [BurstPressure] DECIMAL(7,2),
  [PressureShowMode] SMALLINT
);

CREATE TABLE [Parameter].[RealTimeClock] (
  [RealTimeClockID] INT NOT NULL IDENTITY PRIMARY KEY,
  [RealTimeClockName] NVARCHAR(256),
  [DaysMax] INT,
  [DaysBonus] TINYINT,
  [CrimpsActivateServiceInterval] TINYINT,
  [AutoTrackingPeriod] TINYINT,
  [Note] NVARCHAR(256)
);

CREATE TABLE [Parameter].[StateTable] (
  [StateTableID] INT NOT NULL IDENTITY PRIMARY KEY,
  [StateTableName] NVARCHAR(256),
  [Note] NVARCHAR(256),
  [FullStateTable] XML
);

CREATE TABLE [Parameter].[Phase] (
  [PhaseID] INT NOT NULL IDENTITY PRIMARY KEY,
  [PhaseType] NVARCHAR(256) NOT NULL,
  [PhaseName] NVARCHAR(256),
  [Definition] XML NOT NULL,
  [Note] NVARCHAR(256),
  [StateTableID] INT,
  FOREIGN KEY ([StateTableID]) REFERENCES [Parameter].[StateTable] ([StateTableID])
);

CREATE TABLE [Parameter].[TimeoutPosition] (
  [TimeoutPositionID] INT NOT NULL IDENTITY PRIMARY KEY,
  [Position] NVARCHAR(256) NOT NULL
);

CREATE TABLE [Parameter].[TimeoutSetGeneral] (
  [TimeoutSetGeneralID] INT NOT NULL IDENTITY PRIMARY KEY,
  [TimeoutSetGeneralName] NVARCHAR(256),
  [Note] NVARCHAR(256),
  [TimeoutValueMin] INT NOT NULL,
  [TimeoutValueMax] INT NOT NULL
);

CREATE TABLE [Parameter].[TimeoutSetProfile] (
  [TimeoutSetProfileID] INT NOT NULL IDENTITY PRIMARY KEY,
  [TimeoutSetProfileName] NVARCHAR(256),
  [Note] NVARCHAR(256)
);

CREATE TABLE [Parameter].[ProfileParameterization] (
  [ProfileParameterizationID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ProfileParameterizationName] NVARCHAR(256),
  [Note] NVARCHAR(256),
  [RemoteControl] TINYINT,
  [TimeoutSetProfileID] INT,
  [CurrentProfileID] INT,
  [PressDataProfileID] INT,
  [PressureProfileID] INT,
  FOREIGN KEY ([CurrentProfileID]) REFERENCES [Parameter].[CurrentProfile] ([CurrentProfileID]),
  FOREIGN KEY ([PressDataProfileID]) REFERENCES [Parameter].[PressDataProfile] ([PressDataProfileID]),
  FOREIGN KEY ([PressureProfileID]) REFERENCES [Parameter].[PressureProfile] ([PressureProfileID]),
  FOREIGN KEY ([TimeoutSetProfileID]) REFERENCES [Parameter].[TimeoutSetProfile] ([TimeoutSetProfileID])
);

CREATE TABLE [Parameter].[TimeoutType] (
  [TimeoutTypeID] INT NOT NULL IDENTITY PRIMARY KEY,
  [Type] NVARCHAR(256) NOT NULL
);

CREATE TABLE [Parameter].[Timeout] (
  [TimeoutID] INT NOT NULL IDENTITY PRIMARY KEY,
  [TimeoutValue] INT NOT NULL,
  [TimeoutSetProfileID] INT NOT NULL,
  [TimeoutPositionID] INT NOT NULL,
  [TimeoutTypeID] INT NOT NULL,
  FOREIGN KEY ([TimeoutPositionID]) REFERENCES [Parameter].[TimeoutPosition] ([TimeoutPositionID]),
  FOREIGN KEY ([TimeoutSetProfileID]) REFERENCES [Parameter].[TimeoutSetProfile] ([TimeoutSetProfileID]),
  FOREIGN KEY ([TimeoutTypeID]) REFERENCES [Parameter].[TimeoutType] ([TimeoutTypeID])
);

CREATE TABLE [Tool].[DisplayLogo] (
  [DisplayLogoID] INT NOT NULL IDENTITY PRIMARY KEY,
  [DisplayLogoName] NVARCHAR(64) NOT NULL,
  [DisplayLogoBinary] VARBINARY(2048) NOT NULL,
  [Note] NVARCHAR(256)
);

CREATE TABLE [Parameter].[DeviceConfiguration] (
  [DeviceConfigurationID] INT NOT NULL IDENTITY PRIMARY KEY,
  [DeviceConfigurationName] NVARCHAR(256),
  [Valve] TINYINT,
  [PressureSensor] TINYINT,
  [BluetoothModule] TINYINT,
  [GSMModule] TINYINT,
  [OLEDModule] TINYINT,
  [RealTimeClock] TINYINT,
  [ActivationState] BIT,
  [DisplayLogoID] INT,
  [PressureEffectiveArea] DECIMAL(7,2),
  [BatteryTypeID] INT,
  [Note] NVARCHAR(256),
  FOREIGN KEY ([BatteryTypeID]) REFERENCES [Parameter].[BatteryType] ([BatteryTypeID]),
  FOREIGN KEY ([DisplayLogoID]) REFERENCES [Tool].[DisplayLogo] ([DisplayLogoID])
);

CREATE TABLE [Parameter].[GeneralParameterization] (
  [GeneralParameterizationID] INT NOT NULL IDENTITY PRIMARY KEY,
  [GeneralParameterizationName] NVARCHAR(256),
  [Note] NVARCHAR(256),
  [DeviceConfigurationID] INT,
  [BatteryDataID] INT,
  [RealTimeClockID] INT,
  [AccessCodeID] INT,
  [PressDataGeneralID] INT,
  [CurrentGeneralID] INT,
  [PressureGeneralID] INT,
  [TimeoutSetGeneralID] INT,
  FOREIGN KEY ([AccessCodeID]) REFERENCES [Parameter].[AccessCode] ([AccessCodeID]),
  FOREIGN KEY ([BatteryDataID]) REFERENCES [Parameter].[BatteryData] ([BatteryDataID]),
  FOREIGN KEY ([CurrentGeneralID]) REFERENCES [Parameter].[CurrentGeneral] ([CurrentGeneralID]),
  FOREIGN KEY ([DeviceConfigurationID]) REFERENCES [Parameter].[DeviceConfiguration] ([DeviceConfigurationID]),
  FOREIGN KEY ([PressDataGeneralID]) REFERENCES [Parameter].[PressDataGeneral] ([PressDataGeneralID]),
  FOREIGN KEY ([PressureGeneralID]) REFERENCES [Parameter].[PressureGeneral] ([PressureGeneralID]),
  FOREIGN KEY ([RealTimeClockID]) REFERENCES [Parameter].[RealTimeClock] ([RealTimeClockID]),
  FOREIGN KEY ([TimeoutSetGeneralID]) REFERENCES [Parameter].[TimeoutSetGeneral] ([TimeoutSetGeneralID])
);

CREATE TABLE [Tool].[Firmware] (
  [FirmwareID] INT NOT NULL IDENTITY PRIMARY KEY,
  [RevisionMajor] TINYINT NOT NULL,
  [RevisionMinor] TINYINT NOT NULL,
  [RevisionBuild] TINYINT NOT NULL,
  [HardwareRevision] TINYINT,
  [FirmwareName] NVARCHAR(32),
  [FirmwareBinary] VARBINARY(MAX) NOT NULL,
  [ReleaseDate] DATETIME,
  [DataStructureVersionMajor] TINYINT,
  [DataStructureVersionMinor] TINYINT,
  [Note] NVARCHAR(256)
);

CREATE TABLE [Tool].[OperationInfo] (
  [OperationInfoID] INT NOT NULL IDENTITY PRIMARY KEY,
  [OperationInfoValue] NVARCHAR(256) NOT NULL
);

CREATE TABLE [Tool].[OperationStop] (
  [OperationStopID] INT NOT NULL IDENTITY PRIMARY KEY,
  [OperationStopValue] NVARCHAR(256) NOT NULL
);

CREATE TABLE [Tool].[ToolArticle] (
  [ToolArticleID] INT NOT NULL IDENTITY PRIMARY KEY,
  [SapMaterialNumberName] NVARCHAR(256) NOT NULL,
  [TptToolArticleNumber] NVARCHAR(50),
  [TptToolArticleName] NVARCHAR(50),
  [Note] NVARCHAR(256)
);

CREATE TABLE [Tool].[ToolLogo] (
  [LogoID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ToolLogo] VARBINARY(MAX) NOT NULL,
  [Extension] NVARCHAR(4),
  [FileName] NVARCHAR(256)
);

CREATE TABLE [Tool].[ToolCategory] (
  [ToolCategoryID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ToolArticleID] INT NOT NULL,
  [LogoID] INT,
  [ParameterID] INT,
  FOREIGN KEY ([ParameterID]) REFERENCES [Parameter].[Parameter] ([ParameterID]),
  FOREIGN KEY ([ToolArticleID]) REFERENCES [Tool].[ToolArticle] ([ToolArticleID]),
  FOREIGN KEY ([LogoID]) REFERENCES [Tool].[ToolLogo] ([LogoID])
);

CREATE TABLE [UserAdministration].[ChangePasswordRequest] (
  [ChangePasswordRequestID] INT NOT NULL IDENTITY PRIMARY KEY
);

CREATE TABLE [UserAdministration].[Customer] (
  [CustomerID] INT NOT NULL IDENTITY PRIMARY KEY
);

CREATE TABLE [Tool].[Manufacturer] (
  [ManufacturerID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ManufacturerName] NVARCHAR(256) NOT NULL,
  [CustomerID] INT NOT NULL,
  FOREIGN KEY ([CustomerID]) REFERENCES [UserAdministration].[Customer] ([CustomerID])
);

CREATE TABLE [Tool].[Tool] (
  [ToolID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ToolSerialNumber] NVARCHAR(64),
  [ManufacturingDate] DATETIME,
  [ToolDescription] NVARCHAR(512),
  [LastActivationRequest] DATETIME,
  [ToolCategoryID] INT,
  [ManufacturerID] INT,
  [FirmwareID] INT,
  [CustomerID] INT,
  [ActivationRequest] BIT,
  [IsDeleted] BIT,
  [IsTPT] BIT,
  [TptToolNumber] NVARCHAR(50),
  [TptToolName] NVARCHAR(50),
  [TptLogoID] INT,
  [ICCID] NVARCHAR(32),
  [IMSI] NVARCHAR(32),
  [MSISDN] NVARCHAR(32),
  [ESN] NVARCHAR(16),
  [AutoTrackingRequest] BIT,
  [LastAutoTrackingRequest] DATETIME,
  FOREIGN KEY ([FirmwareID]) REFERENCES [Tool].[Firmware] ([FirmwareID]),
  FOREIGN KEY ([ManufacturerID]) REFERENCES [Tool].[Manufacturer] ([ManufacturerID]),
  FOREIGN KEY ([ToolCategoryID]) REFERENCES [Tool].[ToolCategory] ([ToolCategoryID]),
  FOREIGN KEY ([TptLogoID]) REFERENCES [Tool].[ToolLogo] ([LogoID]),
  FOREIGN KEY ([CustomerID]) REFERENCES [UserAdministration].[Customer] ([CustomerID])
);

CREATE TABLE [Parameter].[ParameterRevision] (
  [ParameterRevisionID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ParameterRevisionName] NVARCHAR(256),
  [ParameterRevision] INT NOT NULL,
  [ParameterID] INT NOT NULL,
  [Note] NVARCHAR(256),
  [ToolID] INT,
  [GeneralParameterizationID] INT,
  [IsDefault] BIT NOT NULL,
  [MinimumReqiuredFirmwareVersionMajor] TINYINT,
  [MinimumReqiuredFirmwareVersionMinor] TINYINT,
  [MinimumReqiuredFirmwareVersionBuild] TINYINT,
  [MinimumReqiuredHardwareRevision] TINYINT,
  [AdjustmentPressure] DECIMAL(7,2),
  [Tolerance] DECIMAL(7,2),
  [CreatorID] INT,
  FOREIGN KEY ([GeneralParameterizationID]) REFERENCES [Parameter].[GeneralParameterization] ([GeneralParameterizationID]),
  FOREIGN KEY ([ParameterID]) REFERENCES [Parameter].[Parameter] ([ParameterID]),
  FOREIGN KEY ([ToolID]) REFERENCES [Tool].[Tool] ([ToolID])
);

CREATE TABLE [Parameter].[ToolProfile] (
  [ToolProfileID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ToolProfileName] NVARCHAR(256) NOT NULL,
  [ToolProfilePosition] TINYINT NOT NULL,
  [ToolProfileDefault] BIT,
  [ParameterRevisionID] INT,
  [StateTableID] INT NOT NULL,
  [ProfileParameterizationID] INT,
  [Note] NVARCHAR(256),
  FOREIGN KEY ([ParameterRevisionID]) REFERENCES [Parameter].[ParameterRevision] ([ParameterRevisionID]),
  FOREIGN KEY ([ProfileParameterizationID]) REFERENCES [Parameter].[ProfileParameterization] ([ProfileParameterizationID]),
  FOREIGN KEY ([StateTableID]) REFERENCES [Parameter].[StateTable] ([StateTableID])
);

CREATE TABLE [Tool].[Service] (
  [ServiceID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ToolID] INT NOT NULL,
  [ServiceToolTotalCounter] INT NOT NULL,
  [ServiceDate] DATETIME NOT NULL,
  [Note] NVARCHAR(512),
  FOREIGN KEY ([ToolID]) REFERENCES [Tool].[Tool] ([ToolID])
);

CREATE TABLE [UserAdministration].[Role] (
  [RoleID] INT NOT NULL IDENTITY PRIMARY KEY,
  [RoleName] NVARCHAR(256) NOT NULL
);

CREATE TABLE [UserAdministration].[ToolUser] (
  [ToolUserID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ToolID] INT NOT NULL,
  FOREIGN KEY ([ToolID]) REFERENCES [Tool].[Tool] ([ToolID])
);

CREATE TABLE [UserAdministration].[UserSettings] (
  [UserSettingsID] INT NOT NULL IDENTITY PRIMARY KEY,
  [UnitGroup] NVARCHAR(50) NOT NULL,
  [Measure] NVARCHAR(10) NOT NULL,
  [UnitName] NVARCHAR(50) NOT NULL,
  [Conversion] FLOAT NOT NULL
);

CREATE TABLE [UserAdministration].[User] (
  [UserID] INT NOT NULL IDENTITY PRIMARY KEY,
  [UserName] NVARCHAR(256) NOT NULL,
  [DisplayName] NVARCHAR(256),
  [Password] NVARCHAR(256),
  [Salt] INT,
  [IsActive] BIT NOT NULL,
  [CustomerID] INT NOT NULL,
  [UserGuid] UNIQUEIDENTIFIER NOT NULL,
  [CreateDate] DATETIME NOT NULL,
  [UserSettingsID] INT,
  FOREIGN KEY ([UserSettingsID]) REFERENCES [UserAdministration].[UserSettings] ([UserSettingsID])
);

CREATE TABLE [UserAdministration].[RoleUser] (
  [RoleUserID] INT NOT NULL IDENTITY PRIMARY KEY,
  [RoleID] INT NOT NULL,
  [UserID] INT NOT NULL,
  FOREIGN KEY ([RoleID]) REFERENCES [UserAdministration].[Role] ([RoleID]),
  FOREIGN KEY ([UserID]) REFERENCES [UserAdministration].[User] ([UserID])
);

CREATE TABLE [Tool].[ProductionMode] (
  [ProductionModeID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ToolID] INT NOT NULL,
  [SelftestTimestamp] DATETIME NOT NULL,
  [MeanPressure] DECIMAL(7,2),
  [MeanForce] DECIMAL(9,2),
  [ManufacturingLocation] NVARCHAR(256),
  [RoleUserID] INT,
  FOREIGN KEY ([ToolID]) REFERENCES [Tool].[Tool] ([ToolID]),
  FOREIGN KEY ([RoleUserID]) REFERENCES [UserAdministration].[RoleUser] ([RoleUserID])
);

CREATE TABLE [Tool].[ToolOperation] (
  [ToolOperationID] INT NOT NULL IDENTITY PRIMARY KEY,
  [ToolID] INT NOT NULL,
  [ToolTotalCounter] INT NOT NULL,
  [OperationDate] BIGINT NOT NULL,
  [OperationDateInsert] DATETIME,
  [Temperature] INT,
  [Pressure] DECIMAL(7,2),
  [TotalOperatingTime] BIGINT,
  [BatteryVoltageMain] INT,
  [Latitude] DECIMAL(10,7),
  [Longitude] DECIMAL(10,7),
  [Precision] INT,
  [OperationStopID] INT,
  [OperationInfoID] INT,
  [TotalCurrentConsumption] DECIMAL(9,3),
  [ErrorRunningMotorCount] INT,
  [ErrorNotRunningMotorCount] INT,
  [ErrorBurstPressureCount] INT,
  [RoleUserID] INT,
  [IsDeleted] TINYINT,
  FOREIGN KEY ([OperationInfoID]) REFERENCES [Tool].[OperationInfo] ([OperationInfoID]),
  FOREIGN KEY ([OperationStopID]) REFERENCES [Tool].[OperationStop] ([OperationStopID]),
  FOREIGN KEY ([ToolID]) REFERENCES [Tool].[Tool] ([ToolID]),
  FOREIGN KEY ([RoleUserID]) REFERENCES [UserAdministration].[RoleUser] ([RoleUserID])
);

-- The roles LicenceHelper.SelectRole knows; users are entered by whoever installs the database.
INSERT INTO [UserAdministration].[Role] ([RoleName]) VALUES
  (N'ZenmebexAdmin'), (N'ZenmebexService'), (N'ZenmebexProduction'), (N'ZenmebexProductionAdvanced');
