/*
 * Maps one row of the Parameter.PressDataGeneral table to a LINQ to SQL entity: a named, annotated
 * set of nullable settings plus the child GeneralParameterization rows that point back to it.
 * Every column setter follows one sequence: compare with the stored value, raise PropertyChanging,
 * store the new value, then raise PropertyChanged with the property name. LINQ to SQL and any
 * bound UI learn about edits through these two events. The constructor wires the child collection
 * to attach and detach callbacks, so adding a child to the set also sets the child's
 * back-reference to this row. Clone copies every column value except the key into a fresh entity
 * with an empty child set.
 */
#pragma warning disable 1591

namespace iPressNG2016.Desktop.Database.Models
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// The Name includes the schema, so the mapped table is PressDataGeneral in the Parameter
    /// schema. All persisted members below are chosen through Column and Association attributes, so
    /// the property names here need not match anything unless an attribute says so.
    /// </summary>
    [Table(Name="Parameter.PressDataGeneral")]
    public class PressDataGeneral : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every PropertyChanging raise reuses this one instance, which carries an empty property
        /// name, so setters allocate nothing for that event. Listeners cannot tell from it which
        /// property is about to change, only that this object is.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Backing field for the identity key; LINQ to SQL reads and writes it directly through the
        /// Storage setting of the column, which skips the property setter and its events.
        /// </summary>
        private int _PressDataGeneralID;

        private string _PressDataGeneralName;

        private string _Note;

        /// <summary>
        /// From here on every parameter field is a Nullable type, so a row can leave any setting as
        /// SQL NULL, which reads back here as null rather than as 0 or false.
        /// </summary>
        private System.Nullable<int> _PresampleDelayMin;

        private System.Nullable<int> _PresampleDelayMax;

        private System.Nullable<int> _SleepTimeMin;

        private System.Nullable<int> _SleepTimeMax;

        private System.Nullable<int> _CrimpsMax;

        private System.Nullable<int> _CrimpsBonus;

        /// <summary>
        /// Matches a SmallInt column, so only values from -32768 to 32767 can be held.
        /// </summary>
        private System.Nullable<short> _PWMDutyCycle;

        private System.Nullable<int> _PWMValveTime;

        private System.Nullable<int> _WhiteLEDDurationMin;

        private System.Nullable<int> _WhiteLEDDurationMax;

        private System.Nullable<bool> _WhiteLEDConfigurableMin;

        private System.Nullable<bool> _WhiteLEDConfigurableMax;

        private System.Nullable<int> _PcbTemperatureMax;

        private System.Nullable<int> _PcbTemperatureHysteresis;

        /// <summary>
        /// Byte fields map to TinyInt columns, whose range of 0 to 255 matches byte exactly, so any
        /// byte value round-trips unchanged.
        /// </summary>
        private System.Nullable<byte> _ErrorSignalsNotInOperationMin;

        private System.Nullable<byte> _ErrorSignalsNotInOperationMax;

        private System.Nullable<byte> _ErrorSignalsInOperationMin;

        private System.Nullable<byte> _ErrorSignalsInOperationMax;

        /// <summary>
        /// Decimal fields map to Decimal(7,2): at most five digits before the point and two after,
        /// so 12345.67 is the largest value the column holds. The database decides what happens to
        /// extra digits; nothing here rounds them.
        /// </summary>
        private System.Nullable<decimal> _OffsetRunback;

        private System.Nullable<decimal> _BendDetectionMinPressure;

        private System.Nullable<decimal> _BendDetectionStepHeight;

        private System.Nullable<byte> _BendDetectionStepCount;

        private System.Nullable<byte> _BendDetectionPlateauLength;

        private System.Nullable<byte> _BendDetectionActivate;

        private System.Nullable<decimal> _CrimpConsumption;

        private System.Nullable<decimal> _AutoTrackingConsumption;

        private System.Nullable<byte> _EnergyIntegralMinutes;

        private System.Nullable<int> _EnergyIntegralLimitLower;

        private System.Nullable<int> _EnergyIntegralLimitUpper;

        private System.Nullable<short> _EnergyIntegralTemperatureLower;

        private System.Nullable<short> _EnergyIntegralTemperatureUpper;

        private System.Nullable<byte> _MaxFailedOperationsRunningMotor;

        private System.Nullable<int> _EndSwitchDelay;

        private System.Nullable<bool> _ForbidSingleCycleAfterBonus;

        private System.Nullable<byte> _BLEAdvertisement;

        private System.Nullable<int> _BurstCurrentBorder;

        private System.Nullable<int> _BurstCurrentHysteresis;

        private System.Nullable<byte> _BurstCurrentCounterMax;

        private System.Nullable<byte> _AllowedPressureUnits;

        /// <summary>
        /// Holds the child rows of the association declared further down; it is created once in the
        /// constructor and its instance is never replaced.
        /// </summary>
        private EntitySet<GeneralParameterization> _GeneralParameterization;

        /// <summary>
        /// Builds a new entity through the property setters and copies every column value except
        /// PressDataGeneralID and the child set. The copy keeps the default key of 0 and has its
        /// own empty GeneralParameterization set, so inserting it creates a new row with a new
        /// identity and leaves the source row and its children untouched. Strings and nullable
        /// values are immutable, so source and copy share no mutable state. The new object has no
        /// event listeners yet, so the setter calls raise nothing.
        /// </summary>
        public object Clone()
        {
            return new PressDataGeneral
                   {
                       CrimpsBonus = CrimpsBonus,
                       CrimpsMax = CrimpsMax,
                       PcbTemperatureHysteresis = PcbTemperatureHysteresis,
                       PcbTemperatureMax = PcbTemperatureMax,
                       PressDataGeneralName = PressDataGeneralName,
                       Note = Note,
                       ErrorSignalsInOperationMax = ErrorSignalsInOperationMax,
                       ErrorSignalsInOperationMin = ErrorSignalsInOperationMin,
                       ErrorSignalsNotInOperationMax = ErrorSignalsNotInOperationMax,
                       ErrorSignalsNotInOperationMin = ErrorSignalsNotInOperationMin,
                       PresampleDelayMax = PresampleDelayMax,
                       PresampleDelayMin = PresampleDelayMin,
                       SleepTimeMax = SleepTimeMax,
                       SleepTimeMin = SleepTimeMin,
                       WhiteLEDDurationMax = WhiteLEDDurationMax,
                       WhiteLEDDurationMin = WhiteLEDDurationMin,
                       PWMDutyCycle = PWMDutyCycle,
                       PWMValveTime = PWMValveTime,
                       WhiteLEDConfigurableMax = WhiteLEDConfigurableMax,
                       WhiteLEDConfigurableMin = WhiteLEDConfigurableMin,
                       BendDetectionActivate = BendDetectionActivate,
                       BendDetectionMinPressure = BendDetectionMinPressure,
                       BendDetectionStepHeight = BendDetectionStepHeight,
                       BendDetectionStepCount = BendDetectionStepCount,
                       BendDetectionPlateauLength = BendDetectionPlateauLength,
                       OffsetRunback = OffsetRunback,
                       AutoTrackingConsumption = AutoTrackingConsumption,
                       CrimpConsumption = CrimpConsumption,
                       EnergyIntegralMinutes = EnergyIntegralMinutes,
                       EnergyIntegralLimitLower = EnergyIntegralLimitLower,
                       EnergyIntegralLimitUpper = EnergyIntegralLimitUpper,
                       EnergyIntegralTemperatureLower = EnergyIntegralTemperatureLower,
                       EnergyIntegralTemperatureUpper = EnergyIntegralTemperatureUpper,
                       MaxFailedOperationsRunningMotor = MaxFailedOperationsRunningMotor,
                       EndSwitchDelay = EndSwitchDelay,
                       ForbidSingleCycleAfterBonus = ForbidSingleCycleAfterBonus,
                       BLEAdvertisement = BLEAdvertisement,
                       BurstCurrentBorder = BurstCurrentBorder,
                       BurstCurrentHysteresis = BurstCurrentHysteresis,
                       BurstCurrentCounterMax = BurstCurrentCounterMax,
                       AllowedPressureUnits = AllowedPressureUnits
                   };
        }

        /// <summary>
        /// LINQ to SQL creates entities through this parameterless constructor when loading rows,
        /// so the child set is wired up for loaded and for new objects alike.
        /// </summary>
        public PressDataGeneral()
        {
            // The two delegates make the EntitySet call attach_GeneralParameterization for each
            // entity added and detach_GeneralParameterization for each removed. Without this line
            // the association getter would return null and its setter would throw on Assign.
            this._GeneralParameterization = new EntitySet<GeneralParameterization>(new Action<GeneralParameterization>(this.attach_GeneralParameterization), new Action<GeneralParameterization>(this.detach_GeneralParameterization));
        }

        /// <summary>
        /// IsDbGenerated and the IDENTITY type mean the database chooses the key on insert.
        /// AutoSync.OnInsert copies that value back into _PressDataGeneralID after SubmitChanges,
        /// so a new entity's key changes from 0 to the generated number.
        /// </summary>
        [Column(Storage="_PressDataGeneralID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int PressDataGeneralID
        {
            get
            {
                return this._PressDataGeneralID;
            }
            set
            {
                // The equality check makes setting the current value a no-op: no events fire and
                // the change tracker sees nothing to update.
                if ((this._PressDataGeneralID != value))
                {
                    // PropertyChanging must be raised before the field changes, so a listener that
                    // snapshots the object still sees the old value; PropertyChanged is raised
                    // only after the new value is stored.
                    this.SendPropertyChanging();
                    this._PressDataGeneralID = value;
                    this.SendPropertyChanged("PressDataGeneralID");
                }
            }
        }

        /// <summary>
        /// The column allows up to 256 characters and NULL; the setter does no length check, so
        /// longer names reach the database as they are.
        /// </summary>
        [Column(Storage="_PressDataGeneralName", DbType="NVarChar(256)")]
        public string PressDataGeneralName
        {
            get
            {
                return this._PressDataGeneralName;
            }
            set
            {
                // String inequality compares by value, ordinal and case-sensitive, so changing
                // only the letter case still counts as a change. Null and the empty string are
                // different, so replacing null with "" raises both events.
                if ((this._PressDataGeneralName != value))
                {
                    this.SendPropertyChanging();
                    this._PressDataGeneralName = value;
                    this.SendPropertyChanged("PressDataGeneralName");
                }
            }
        }

        [Column(Storage="_Note", DbType="NVarChar(256)")]
        public string Note
        {
            get
            {
                return this._Note;
            }
            set
            {
                if ((this._Note != value))
                {
                    this.SendPropertyChanging();
                    this._Note = value;
                    this.SendPropertyChanged("Note");
                }
            }
        }

        /// <summary>
        /// All int? columns below use lifted inequality in their setters: null equals null, but
        /// null and 0 are unequal. For example, with the field at null, setting 0 raises both
        /// events and stores 0; setting null again afterwards raises them once more.
        /// </summary>
        [Column(Storage="_PresampleDelayMin", DbType="Int")]
        public System.Nullable<int> PresampleDelayMin
        {
            get
            {
                return this._PresampleDelayMin;
            }
            set
            {
                if ((this._PresampleDelayMin != value))
                {
                    this.SendPropertyChanging();
                    this._PresampleDelayMin = value;
                    this.SendPropertyChanged("PresampleDelayMin");
                }
            }
        }

        /// <summary>
        /// Declared as its own column with no rule tying it to PresampleDelayMin; nothing in this
        /// class keeps Min at or below Max.
        /// </summary>
        [Column(Storage="_PresampleDelayMax", DbType="Int")]
        public System.Nullable<int> PresampleDelayMax
        {
            get
            {
                return this._PresampleDelayMax;
            }
            set
            {
                if ((this._PresampleDelayMax != value))
                {
                    this.SendPropertyChanging();
                    this._PresampleDelayMax = value;
                    this.SendPropertyChanged("PresampleDelayMax");
                }
            }
        }

        [Column(Storage="_SleepTimeMin", DbType="Int")]
        public System.Nullable<int> SleepTimeMin
        {
            get
            {
                return this._SleepTimeMin;
            }
            set
            {
                if ((this._SleepTimeMin != value))
                {
                    this.SendPropertyChanging();
                    this._SleepTimeMin = value;
                    this.SendPropertyChanged("SleepTimeMin");
                }
            }
        }

        [Column(Storage="_SleepTimeMax", DbType="Int")]
        public System.Nullable<int> SleepTimeMax
        {
            get
            {
                return this._SleepTimeMax;
            }
            set
            {
                if ((this._SleepTimeMax != value))
                {
                    this.SendPropertyChanging();
                    this._SleepTimeMax = value;
                    this.SendPropertyChanged("SleepTimeMax");
                }
            }
        }

        /// <summary>
        /// CrimpsMax and CrimpsBonus are independent nullable columns; nothing here relates one to
        /// the other.
        /// </summary>
        [Column(Storage="_CrimpsMax", DbType="Int")]
        public System.Nullable<int> CrimpsMax
        {
            get
            {
                return this._CrimpsMax;
            }
            set
            {
                if ((this._CrimpsMax != value))
                {
                    this.SendPropertyChanging();
                    this._CrimpsMax = value;
                    this.SendPropertyChanged("CrimpsMax");
                }
            }
        }

        [Column(Storage="_CrimpsBonus", DbType="Int")]
        public System.Nullable<int> CrimpsBonus
        {
            get
            {
                return this._CrimpsBonus;
            }
            set
            {
                if ((this._CrimpsBonus != value))
                {
                    this.SendPropertyChanging();
                    this._CrimpsBonus = value;
                    this.SendPropertyChanged("CrimpsBonus");
                }
            }
        }

        /// <summary>
        /// Declared as short to match the SmallInt column, so assigning from an int needs an
        /// explicit cast at the call site.
        /// </summary>
        [Column(Storage="_PWMDutyCycle", DbType="SmallInt")]
        public System.Nullable<short> PWMDutyCycle
        {
            get
            {
                return this._PWMDutyCycle;
            }
            set
            {
                if ((this._PWMDutyCycle != value))
                {
                    this.SendPropertyChanging();
                    this._PWMDutyCycle = value;
                    this.SendPropertyChanged("PWMDutyCycle");
                }
            }
        }

        [Column(Storage="_PWMValveTime", DbType="Int")]
        public System.Nullable<int> PWMValveTime
        {
            get
            {
                return this._PWMValveTime;
            }
            set
            {
                if ((this._PWMValveTime != value))
                {
                    this.SendPropertyChanging();
                    this._PWMValveTime = value;
                    this.SendPropertyChanged("PWMValveTime");
                }
            }
        }

        [Column(Storage="_WhiteLEDDurationMin", DbType="Int")]
        public System.Nullable<int> WhiteLEDDurationMin
        {
            get
            {
                return this._WhiteLEDDurationMin;
            }
            set
            {
                if ((this._WhiteLEDDurationMin != value))
                {
                    this.SendPropertyChanging();
                    this._WhiteLEDDurationMin = value;
                    this.SendPropertyChanged("WhiteLEDDurationMin");
                }
            }
        }

        [Column(Storage="_WhiteLEDDurationMax", DbType="Int")]
        public System.Nullable<int> WhiteLEDDurationMax
        {
            get
            {
                return this._WhiteLEDDurationMax;
            }
            set
            {
                if ((this._WhiteLEDDurationMax != value))
                {
                    this.SendPropertyChanging();
                    this._WhiteLEDDurationMax = value;
                    this.SendPropertyChanged("WhiteLEDDurationMax");
                }
            }
        }

        /// <summary>
        /// The Bit column is nullable, so this property has three states: true, false and null.
        /// Callers that test it as a plain flag must decide how null is handled.
        /// </summary>
        [Column(Storage="_WhiteLEDConfigurableMin", DbType="Bit")]
        public System.Nullable<bool> WhiteLEDConfigurableMin
        {
            get
            {
                return this._WhiteLEDConfigurableMin;
            }
            set
            {
                if ((this._WhiteLEDConfigurableMin != value))
                {
                    this.SendPropertyChanging();
                    this._WhiteLEDConfigurableMin = value;
                    this.SendPropertyChanged("WhiteLEDConfigurableMin");
                }
            }
        }

        /// <summary>
        /// Like the Min flag above, stored separately; setting one does not change the other.
        /// </summary>
        [Column(Storage="_WhiteLEDConfigurableMax", DbType="Bit")]
        public System.Nullable<bool> WhiteLEDConfigurableMax
        {
            get
            {
                return this._WhiteLEDConfigurableMax;
            }
            set
            {
                if ((this._WhiteLEDConfigurableMax != value))
                {
                    this.SendPropertyChanging();
                    this._WhiteLEDConfigurableMax = value;
                    this.SendPropertyChanged("WhiteLEDConfigurableMax");
                }
            }
        }

        [Column(Storage="_PcbTemperatureMax", DbType="Int")]
        public System.Nullable<int> PcbTemperatureMax
        {
            get
            {
                return this._PcbTemperatureMax;
            }
            set
            {
                if ((this._PcbTemperatureMax != value))
                {
                    this.SendPropertyChanging();
                    this._PcbTemperatureMax = value;
                    this.SendPropertyChanged("PcbTemperatureMax");
                }
            }
        }

        /// <summary>
        /// Stored apart from PcbTemperatureMax with no check between them; any int, including a
        /// negative one, is accepted.
        /// </summary>
        [Column(Storage="_PcbTemperatureHysteresis", DbType="Int")]
        public System.Nullable<int> PcbTemperatureHysteresis
        {
            get
            {
                return this._PcbTemperatureHysteresis;
            }
            set
            {
                if ((this._PcbTemperatureHysteresis != value))
                {
                    this.SendPropertyChanging();
                    this._PcbTemperatureHysteresis = value;
                    this.SendPropertyChanged("PcbTemperatureHysteresis");
                }
            }
        }

        /// <summary>
        /// The four ErrorSignals columns are separate TinyInt values; no Min is checked against its
        /// Max anywhere in this class.
        /// </summary>
        [Column(Storage="_ErrorSignalsNotInOperationMin", DbType="TinyInt")]
        public System.Nullable<byte> ErrorSignalsNotInOperationMin
        {
            get
            {
                return this._ErrorSignalsNotInOperationMin;
            }
            set
            {
                if ((this._ErrorSignalsNotInOperationMin != value))
                {
                    this.SendPropertyChanging();
                    this._ErrorSignalsNotInOperationMin = value;
                    this.SendPropertyChanged("ErrorSignalsNotInOperationMin");
                }
            }
        }

        [Column(Storage="_ErrorSignalsNotInOperationMax", DbType="TinyInt")]
        public System.Nullable<byte> ErrorSignalsNotInOperationMax
        {
            get
            {
                return this._ErrorSignalsNotInOperationMax;
            }
            set
            {
                if ((this._ErrorSignalsNotInOperationMax != value))
                {
                    this.SendPropertyChanging();
                    this._ErrorSignalsNotInOperationMax = value;
                    this.SendPropertyChanged("ErrorSignalsNotInOperationMax");
                }
            }
        }

        [Column(Storage="_ErrorSignalsInOperationMin", DbType="TinyInt")]
        public System.Nullable<byte> ErrorSignalsInOperationMin
        {
            get
            {
                return this._ErrorSignalsInOperationMin;
            }
            set
            {
                if ((this._ErrorSignalsInOperationMin != value))
                {
                    this.SendPropertyChanging();
                    this._ErrorSignalsInOperationMin = value;
                    this.SendPropertyChanged("ErrorSignalsInOperationMin");
                }
            }
        }

        [Column(Storage="_ErrorSignalsInOperationMax", DbType="TinyInt")]
        public System.Nullable<byte> ErrorSignalsInOperationMax
        {
            get
            {
                return this._ErrorSignalsInOperationMax;
            }
            set
            {
                if ((this._ErrorSignalsInOperationMax != value))
                {
                    this.SendPropertyChanging();
                    this._ErrorSignalsInOperationMax = value;
                    this.SendPropertyChanged("ErrorSignalsInOperationMax");
                }
            }
        }

        /// <summary>
        /// Decimal(7,2) column; for a nullable decimal, the setter's inequality compares numeric
        /// values, so 1.5 and 1.50 count as equal and produce no events.
        /// </summary>
        [Column(Storage="_OffsetRunback", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> OffsetRunback
        {
            get
            {
                return this._OffsetRunback;
            }
            set
            {
                if ((this._OffsetRunback != value))
                {
                    this.SendPropertyChanging();
                    this._OffsetRunback = value;
                    this.SendPropertyChanged("OffsetRunback");
                }
            }
        }

        /// <summary>
        /// BendDetectionMinPressure and BendDetectionStepHeight share the Decimal(7,2) limits
        /// described at the field declarations.
        /// </summary>
        [Column(Storage="_BendDetectionMinPressure", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> BendDetectionMinPressure
        {
            get
            {
                return this._BendDetectionMinPressure;
            }
            set
            {
                if ((this._BendDetectionMinPressure != value))
                {
                    this.SendPropertyChanging();
                    this._BendDetectionMinPressure = value;
                    this.SendPropertyChanged("BendDetectionMinPressure");
                }
            }
        }

        [Column(Storage="_BendDetectionStepHeight", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> BendDetectionStepHeight
        {
            get
            {
                return this._BendDetectionStepHeight;
            }
            set
            {
                if ((this._BendDetectionStepHeight != value))
                {
                    this.SendPropertyChanging();
                    this._BendDetectionStepHeight = value;
                    this.SendPropertyChanged("BendDetectionStepHeight");
                }
            }
        }

        [Column(Storage="_BendDetectionStepCount", DbType="TinyInt")]
        public System.Nullable<byte> BendDetectionStepCount
        {
            get
            {
                return this._BendDetectionStepCount;
            }
            set
            {
                if ((this._BendDetectionStepCount != value))
                {
                    this.SendPropertyChanging();
                    this._BendDetectionStepCount = value;
                    this.SendPropertyChanged("BendDetectionStepCount");
                }
            }
        }

        [Column(Storage="_BendDetectionPlateauLength", DbType="TinyInt")]
        public System.Nullable<byte> BendDetectionPlateauLength
        {
            get
            {
                return this._BendDetectionPlateauLength;
            }
            set
            {
                if ((this._BendDetectionPlateauLength != value))
                {
                    this.SendPropertyChanging();
                    this._BendDetectionPlateauLength = value;
                    this.SendPropertyChanged("BendDetectionPlateauLength");
                }
            }
        }

        /// <summary>
        /// Stored as TinyInt rather than Bit, so the column can hold any value from 0 to 255, not
        /// just two states.
        /// </summary>
        [Column(Storage="_BendDetectionActivate", DbType="TinyInt")]
        public System.Nullable<byte> BendDetectionActivate
        {
            get
            {
                return this._BendDetectionActivate;
            }
            set
            {
                if ((this._BendDetectionActivate != value))
                {
                    this.SendPropertyChanging();
                    this._BendDetectionActivate = value;
                    this.SendPropertyChanged("BendDetectionActivate");
                }
            }
        }

        /// <summary>
        /// CrimpConsumption and AutoTrackingConsumption use the same Decimal(7,2) mapping as the
        /// offset and bend-detection columns.
        /// </summary>
        [Column(Storage="_CrimpConsumption", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> CrimpConsumption
        {
            get
            {
                return this._CrimpConsumption;
            }
            set
            {
                if ((this._CrimpConsumption != value))
                {
                    this.SendPropertyChanging();
                    this._CrimpConsumption = value;
                    this.SendPropertyChanged("CrimpConsumption");
                }
            }
        }

        [Column(Storage="_AutoTrackingConsumption", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> AutoTrackingConsumption
        {
            get
            {
                return this._AutoTrackingConsumption;
            }
            set
            {
                if ((this._AutoTrackingConsumption != value))
                {
                    this.SendPropertyChanging();
                    this._AutoTrackingConsumption = value;
                    this.SendPropertyChanged("AutoTrackingConsumption");
                }
            }
        }

        /// <summary>
        /// Byte type, so the stored count of minutes is limited to 0 through 255.
        /// </summary>
        [Column(Storage="_EnergyIntegralMinutes", DbType="TinyInt")]
        public System.Nullable<byte> EnergyIntegralMinutes
        {
            get
            {
                return this._EnergyIntegralMinutes;
            }
            set
            {
                if ((this._EnergyIntegralMinutes != value))
                {
                    this.SendPropertyChanging();
                    this._EnergyIntegralMinutes = value;
                    this.SendPropertyChanged("EnergyIntegralMinutes");
                }
            }
        }

        /// <summary>
        /// The lower and upper limits are separate Int columns; nothing here requires Lower to be
        /// below Upper.
        /// </summary>
        [Column(Storage="_EnergyIntegralLimitLower", DbType="Int")]
        public System.Nullable<int> EnergyIntegralLimitLower
        {
            get
            {
                return this._EnergyIntegralLimitLower;
            }
            set
            {
                if ((this._EnergyIntegralLimitLower != value))
                {
                    this.SendPropertyChanging();
                    this._EnergyIntegralLimitLower = value;
                    this.SendPropertyChanged("EnergyIntegralLimitLower");
                }
            }
        }

        [Column(Storage="_EnergyIntegralLimitUpper", DbType="Int")]
        public System.Nullable<int> EnergyIntegralLimitUpper
        {
            get
            {
                return this._EnergyIntegralLimitUpper;
            }
            set
            {
                if ((this._EnergyIntegralLimitUpper != value))
                {
                    this.SendPropertyChanging();
                    this._EnergyIntegralLimitUpper = value;
                    this.SendPropertyChanged("EnergyIntegralLimitUpper");
                }
            }
        }

        /// <summary>
        /// SmallInt column: the lower and upper temperature bounds each range from -32768 to 32767,
        /// and their order is not checked.
        /// </summary>
        [Column(Storage="_EnergyIntegralTemperatureLower", DbType="SmallInt")]
        public System.Nullable<short> EnergyIntegralTemperatureLower
        {
            get
            {
                return this._EnergyIntegralTemperatureLower;
            }
            set
            {
                if ((this._EnergyIntegralTemperatureLower != value))
                {
                    this.SendPropertyChanging();
                    this._EnergyIntegralTemperatureLower = value;
                    this.SendPropertyChanged("EnergyIntegralTemperatureLower");
                }
            }
        }

        [Column(Storage="_EnergyIntegralTemperatureUpper", DbType="SmallInt")]
        public System.Nullable<short> EnergyIntegralTemperatureUpper
        {
            get
            {
                return this._EnergyIntegralTemperatureUpper;
            }
            set
            {
                if ((this._EnergyIntegralTemperatureUpper != value))
                {
                    this.SendPropertyChanging();
                    this._EnergyIntegralTemperatureUpper = value;
                    this.SendPropertyChanged("EnergyIntegralTemperatureUpper");
                }
            }
        }

        /// <summary>
        /// TinyInt column, so the stored maximum is at most 255.
        /// </summary>
        [Column(Storage="_MaxFailedOperationsRunningMotor", DbType="TinyInt")]
        public System.Nullable<byte> MaxFailedOperationsRunningMotor
        {
            get
            {
                return this._MaxFailedOperationsRunningMotor;
            }
            set
            {
                if ((this._MaxFailedOperationsRunningMotor != value))
                {
                    this.SendPropertyChanging();
                    this._MaxFailedOperationsRunningMotor = value;
                    this.SendPropertyChanged("MaxFailedOperationsRunningMotor");
                }
            }
        }

        [Column(Storage="_EndSwitchDelay", DbType="Int")]
        public System.Nullable<int> EndSwitchDelay
        {
            get
            {
                return this._EndSwitchDelay;
            }
            set
            {
                if ((this._EndSwitchDelay != value))
                {
                    this.SendPropertyChanging();
                    this._EndSwitchDelay = value;
                    this.SendPropertyChanged("EndSwitchDelay");
                }
            }
        }

        /// <summary>
        /// Another nullable Bit column; null is distinct from false for the setter's comparison, so
        /// changing null to false raises both events.
        /// </summary>
        [Column(Storage="_ForbidSingleCycleAfterBonus", DbType="Bit")]
        public System.Nullable<bool> ForbidSingleCycleAfterBonus
        {
            get
            {
                return this._ForbidSingleCycleAfterBonus;
            }
            set
            {
                if ((this._ForbidSingleCycleAfterBonus != value))
                {
                    this.SendPropertyChanging();
                    this._ForbidSingleCycleAfterBonus = value;
                    this.SendPropertyChanged("ForbidSingleCycleAfterBonus");
                }
            }
        }

        /// <summary>
        /// Mapped to TinyInt, so any value from 0 to 255 is accepted without further checks.
        /// </summary>
        [Column(Storage="_BLEAdvertisement", DbType="TinyInt")]
        public System.Nullable<byte> BLEAdvertisement
        {
            get
            {
                return this._BLEAdvertisement;
            }
            set
            {
                if ((this._BLEAdvertisement != value))
                {
                    this.SendPropertyChanging();
                    this._BLEAdvertisement = value;
                    this.SendPropertyChanged("BLEAdvertisement");
                }
            }
        }

        /// <summary>
        /// The border and hysteresis values are independent Int columns; BurstCurrentCounterMax
        /// below is a TinyInt, limited to 255.
        /// </summary>
        [Column(Storage="_BurstCurrentBorder", DbType="Int")]
        public System.Nullable<int> BurstCurrentBorder
        {
            get
            {
                return this._BurstCurrentBorder;
            }
            set
            {
                if ((this._BurstCurrentBorder != value))
                {
                    this.SendPropertyChanging();
                    this._BurstCurrentBorder = value;
                    this.SendPropertyChanged("BurstCurrentBorder");
                }
            }
        }

        [Column(Storage="_BurstCurrentHysteresis", DbType="Int")]
        public System.Nullable<int> BurstCurrentHysteresis
        {
            get
            {
                return this._BurstCurrentHysteresis;
            }
            set
            {
                if ((this._BurstCurrentHysteresis != value))
                {
                    this.SendPropertyChanging();
                    this._BurstCurrentHysteresis = value;
                    this.SendPropertyChanged("BurstCurrentHysteresis");
                }
            }
        }

        [Column(Storage="_BurstCurrentCounterMax", DbType="TinyInt")]
        public System.Nullable<byte> BurstCurrentCounterMax
        {
            get
            {
                return this._BurstCurrentCounterMax;
            }
            set
            {
                if ((this._BurstCurrentCounterMax != value))
                {
                    this.SendPropertyChanging();
                    this._BurstCurrentCounterMax = value;
                    this.SendPropertyChanged("BurstCurrentCounterMax");
                }
            }
        }

        /// <summary>
        /// TinyInt column taken as a raw byte; this class gives the value no further meaning and
        /// does not restrict it.
        /// </summary>
        [Column(Storage="_AllowedPressureUnits", DbType="TinyInt")]
        public System.Nullable<byte> AllowedPressureUnits
        {
            get
            {
                return this._AllowedPressureUnits;
            }
            set
            {
                if ((this._AllowedPressureUnits != value))
                {
                    this.SendPropertyChanging();
                    this._AllowedPressureUnits = value;
                    this.SendPropertyChanged("AllowedPressureUnits");
                }
            }
        }

        /// <summary>
        /// One-to-many link: the children are the GeneralParameterization rows whose
        /// PressDataGeneralID equals this row's PressDataGeneralID, and the set's contents come
        /// from the Storage field rather than through this property.
        /// </summary>
        [Association(Name="PressDataGeneral_GeneralParameterization", Storage="_GeneralParameterization", ThisKey="PressDataGeneralID", OtherKey="PressDataGeneralID")]
        public EntitySet<GeneralParameterization> GeneralParameterization
        {
            get
            {
                return this._GeneralParameterization;
            }
            set
            {
                // Assign replaces the contents of the existing set instead of replacing the set
                // itself, so the attach and detach callbacks stay wired. Entities removed by the
                // assignment go through detach and new ones go through attach. Unlike the column
                // setters, there is no equality check here.
                this._GeneralParameterization.Assign(value);
            }
        }

        /// <summary>
        /// LINQ to SQL subscribes here to learn that an entity is about to be modified; the
        /// argument carries an empty name, as noted at emptyChangingEventArgs.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after each actual column change with the property name, which is what data
        /// binding needs to refresh one field.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can add behaviour before a change; any override that does not
        /// call this base method stops the change tracker from being notified.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Reads the event field once into the test and again for the call; with no subscribers
            // nothing is raised and nothing is allocated.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Takes the property name as a string literal from each setter, so renaming a property
        /// without changing its literal would report the old name to listeners.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Unlike the changing event, a new args object is created for each raise because
                // each one carries a different property name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called by the EntitySet when a child is added. It first raises PropertyChanging on this
        /// parent, then points the child's PressDataGeneral reference at this object, so both sides
        /// of the link agree.
        /// </summary>
        void attach_GeneralParameterization(GeneralParameterization entity)
        {
            this.SendPropertyChanging();
            // Sets the child's side of the link; what that property setter does with foreign keys
            // or the child's own events is decided in the GeneralParameterization class.
            entity.PressDataGeneral = this;
        }

        /// <summary>
        /// Called by the EntitySet when a child is removed. It raises PropertyChanging on this
        /// parent and then clears the child's back-reference.
        /// </summary>
        void detach_GeneralParameterization(GeneralParameterization entity)
        {
            this.SendPropertyChanging();
            // After this line the child no longer refers to any PressDataGeneral; what that means
            // for its stored key depends on the GeneralParameterization mapping.
            entity.PressDataGeneral = null;
        }
    }
}
#pragma warning restore 1591
