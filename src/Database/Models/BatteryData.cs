/*
 * Maps one row of the Parameter.BatteryData table to an object for LINQ to SQL, holding a named
 * set of nullable battery thresholds, temperatures, reserves and intervals plus a note. Every
 * column setter does nothing when the value is unchanged; otherwise it raises PropertyChanging,
 * writes the field, then raises PropertyChanged, and a DataContext uses that order to track edits.
 * Child GeneralParameterization rows are kept in an EntitySet whose attach and detach callbacks
 * set or clear each child's BatteryData back-reference. Clone copies the column values but not the
 * identity or the children, so the copy can be inserted as a new row.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace iPressNG2016.Desktop.Database.Models
{
    /// <summary>
    /// LINQ to SQL reads and writes the private Storage fields named in each Column attribute
    /// directly when it loads a row, so loading from the database raises none of the change events
    /// below.
    /// </summary>
    [Table(Name = "Parameter.BatteryData")]
    public class BatteryData : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds a fresh object through its setters and copies every mapped column except
        /// BatteryDataID, so the copy keeps ID 0 until the database assigns one on insert. It also
        /// gets its own empty GeneralParameterization set from the constructor, so no children move
        /// to the copy or are shared with it.
        /// </summary>
        public object Clone()
        {
            return new BatteryData()
                   {
                       BatteryDataName = BatteryDataName,
                       BatteryLevel1 = BatteryLevel1,
                       BatteryLevel2 = BatteryLevel2,
                       BatteryLevel3 = BatteryLevel3,
                       BatteryLevel4 = BatteryLevel4,
                       BatteryLevelEmpty = BatteryLevelEmpty,
                       BatteryLevelSampleStop = BatteryLevelSampleStop,
                       BatterySampleStopSamples = BatterySampleStopSamples,
                       BatteryLevelWarn = BatteryLevelWarn,
                       BatteryTemperatureLow = BatteryTemperatureLow,
                       BatteryTemperatureMax = BatteryTemperatureMax,
                       BatteryLevelRequestInterval = BatteryLevelRequestInterval,
                       BatteryLevelWarnAutoTracking = BatteryLevelWarnAutoTracking,
                       BatteryLevelReserveAutoTracking = BatteryLevelReserveAutoTracking,
                       BatteryLevelError = BatteryLevelError,
                       BatteryLevelErrorInMs = BatteryLevelErrorInMs,
                       TotalBatteryCapacity = TotalBatteryCapacity,
                       WarningReservesAutoTracking = WarningReservesAutoTracking,
                       AutoTrackingReserves = AutoTrackingReserves,
                       SleepReserves = SleepReserves,
                       Note = Note
                   };
        }


        /// <summary>
        /// The EntitySet must exist before any child is added. The two callbacks run when an entity
        /// enters or leaves the set, which keeps the child's foreign-key side pointing at this
        /// object without the caller setting it by hand.
        /// </summary>
        public BatteryData()
        {
            _GeneralParameterization = new EntitySet<GeneralParameterization>(attach_GeneralParameterization,
                                                                              detach_GeneralParameterization);
        }


        /// <summary>
        /// Holds 0 for a new object and is filled from the IDENTITY column after insert.
        /// </summary>
        private int _BatteryDataID;

        private string _BatteryDataName;

        /// <summary>
        /// TinyInt column, so the value is limited to 0..255 or null.
        /// </summary>
        private byte? _BatterySampleStopSamples;

        private int? _BatteryLevelSampleStop;

        private int? _BatteryLevelEmpty;

        private int? _BatteryLevelWarn;

        /// <summary>
        /// SmallInt column, so the value is limited to -32768..32767 or null, like
        /// _BatteryTemperatureLow below.
        /// </summary>
        private short? _BatteryTemperatureMax;

        private short? _BatteryTemperatureLow;

        private int? _BatteryLevel1;

        private int? _BatteryLevel2;

        private int? _BatteryLevel3;

        private int? _BatteryLevel4;

        private int? _BatteryLevelRequestInterval;

        private string _Note;

        private int? _BatteryLevelWarnAutoTracking;

        private int? _BatteryLevelReserveAutoTracking;

        private int? _BatteryLevelError;

        private int? _BatteryLevelErrorInMs;

        /// <summary>
        /// This and the three reserve fields after it are TinyInt columns in the 0..255 range; null
        /// means the column holds no value.
        /// </summary>
        private byte? _TotalBatteryCapacity;

        private byte? _WarningReservesAutoTracking;

        private byte? _AutoTrackingReserves;

        private byte? _SleepReserves;

        /// <summary>
        /// Holds the one-to-many children that share this row's BatteryDataID; created once in the
        /// constructor and never replaced.
        /// </summary>
        private EntitySet<GeneralParameterization> _GeneralParameterization;

        /// <summary>
        /// IsDbGenerated means the database supplies the value, and AutoSync.OnInsert copies the
        /// generated key back into _BatteryDataID after SubmitChanges inserts the row.
        /// </summary>
        [Column(Storage = "_BatteryDataID",
                AutoSync = AutoSync.OnInsert,
                DbType = "Int NOT NULL IDENTITY",
                IsPrimaryKey = true,
                IsDbGenerated = true)]
        public int BatteryDataID
        {
            get
            {
                return _BatteryDataID;
            }
            set
            {
                // The equality guard keeps an unchanged assignment silent: setting ID 12 over 12
                // raises no events, so the tracker does not see the entity as modified.
                if(_BatteryDataID != value)
                {
                    // Changing is raised before the field is written so that a listener can still
                    // read the original value.
                    SendPropertyChanging();
                    _BatteryDataID = value;
                    SendPropertyChanged("BatteryDataID");
                }
            }
        }


        /// <summary>
        /// The column allows null, and the string != compare is by value, so assigning an equal
        /// string raises nothing.
        /// </summary>
        [Column(Storage = "_BatteryDataName", DbType = "NVarChar(256)")]
        public string BatteryDataName
        {
            get
            {
                return _BatteryDataName;
            }
            set
            {
                if(_BatteryDataName != value)
                {
                    SendPropertyChanging();
                    _BatteryDataName = value;
                    SendPropertyChanged("BatteryDataName");
                }
            }
        }


        [Column(Storage = "_BatterySampleStopSamples", DbType = "TinyInt")]
        public byte? BatterySampleStopSamples
        {
            get
            {
                return _BatterySampleStopSamples;
            }
            set
            {
                // Lifted nullable comparison: null against 3 counts as a change, null against null
                // does not, so clearing an already empty value is a no-op.
                if(_BatterySampleStopSamples != value)
                {
                    SendPropertyChanging();
                    _BatterySampleStopSamples = value;
                    SendPropertyChanged("BatterySampleStopSamples");
                }
            }
        }


        [Column(Storage = "_BatteryLevelSampleStop", DbType = "Int")]
        public int? BatteryLevelSampleStop
        {
            get
            {
                return _BatteryLevelSampleStop;
            }
            set
            {
                if(_BatteryLevelSampleStop != value)
                {
                    SendPropertyChanging();
                    _BatteryLevelSampleStop = value;
                    SendPropertyChanged("BatteryLevelSampleStop");
                }
            }
        }


        /// <summary>
        /// This and the other int? level columns all use the same guarded setter; the mapping
        /// itself puts no range on them beyond Int.
        /// </summary>
        [Column(Storage = "_BatteryLevelEmpty", DbType = "Int")]
        public int? BatteryLevelEmpty
        {
            get
            {
                return _BatteryLevelEmpty;
            }
            set
            {
                if(_BatteryLevelEmpty != value)
                {
                    SendPropertyChanging();
                    _BatteryLevelEmpty = value;
                    SendPropertyChanged("BatteryLevelEmpty");
                }
            }
        }


        [Column(Storage = "_BatteryLevelWarn", DbType = "Int")]
        public int? BatteryLevelWarn
        {
            get
            {
                return _BatteryLevelWarn;
            }
            set
            {
                if(_BatteryLevelWarn != value)
                {
                    SendPropertyChanging();
                    _BatteryLevelWarn = value;
                    SendPropertyChanged("BatteryLevelWarn");
                }
            }
        }


        [Column(Storage = "_BatteryTemperatureMax", DbType = "SmallInt")]
        public short? BatteryTemperatureMax
        {
            get
            {
                return _BatteryTemperatureMax;
            }
            set
            {
                if(_BatteryTemperatureMax != value)
                {
                    SendPropertyChanging();
                    _BatteryTemperatureMax = value;
                    SendPropertyChanged("BatteryTemperatureMax");
                }
            }
        }


        [Column(Storage = "_BatteryTemperatureLow", DbType = "SmallInt")]
        public short? BatteryTemperatureLow
        {
            get
            {
                return _BatteryTemperatureLow;
            }
            set
            {
                if(_BatteryTemperatureLow != value)
                {
                    SendPropertyChanging();
                    _BatteryTemperatureLow = value;
                    SendPropertyChanged("BatteryTemperatureLow");
                }
            }
        }


        [Column(Storage = "_BatteryLevel1", DbType = "Int")]
        public int? BatteryLevel1
        {
            get
            {
                return _BatteryLevel1;
            }
            set
            {
                if(_BatteryLevel1 != value)
                {
                    SendPropertyChanging();
                    _BatteryLevel1 = value;
                    SendPropertyChanged("BatteryLevel1");
                }
            }
        }


        [Column(Storage = "_BatteryLevel2", DbType = "Int")]
        public int? BatteryLevel2
        {
            get
            {
                return _BatteryLevel2;
            }
            set
            {
                if(_BatteryLevel2 != value)
                {
                    SendPropertyChanging();
                    _BatteryLevel2 = value;
                    SendPropertyChanged("BatteryLevel2");
                }
            }
        }


        [Column(Storage = "_BatteryLevel3", DbType = "Int")]
        public int? BatteryLevel3
        {
            get
            {
                return _BatteryLevel3;
            }
            set
            {
                if(_BatteryLevel3 != value)
                {
                    SendPropertyChanging();
                    _BatteryLevel3 = value;
                    SendPropertyChanged("BatteryLevel3");
                }
            }
        }


        [Column(Storage = "_BatteryLevel4", DbType = "Int")]
        public int? BatteryLevel4
        {
            get
            {
                return _BatteryLevel4;
            }
            set
            {
                if(_BatteryLevel4 != value)
                {
                    SendPropertyChanging();
                    _BatteryLevel4 = value;
                    SendPropertyChanged("BatteryLevel4");
                }
            }
        }


        [Column(Storage = "_BatteryLevelRequestInterval", DbType = "Int")]
        public int? BatteryLevelRequestInterval
        {
            get
            {
                return _BatteryLevelRequestInterval;
            }
            set
            {
                if(_BatteryLevelRequestInterval != value)
                {
                    SendPropertyChanging();
                    _BatteryLevelRequestInterval = value;
                    SendPropertyChanged("BatteryLevelRequestInterval");
                }
            }
        }


        /// <summary>
        /// Free-text column of up to 256 characters that Clone copies along with the thresholds.
        /// </summary>
        [Column(Storage = "_Note", DbType = "NVarChar(256)")]
        public string Note
        {
            get
            {
                return _Note;
            }
            set
            {
                if(_Note != value)
                {
                    SendPropertyChanging();
                    _Note = value;
                    SendPropertyChanged("Note");
                }
            }
        }


        [Column(Storage = "_BatteryLevelWarnAutoTracking", DbType = "Int")]
        public int? BatteryLevelWarnAutoTracking
        {
            get
            {
                return _BatteryLevelWarnAutoTracking;
            }
            set
            {
                if(_BatteryLevelWarnAutoTracking != value)
                {
                    SendPropertyChanging();
                    _BatteryLevelWarnAutoTracking = value;
                    SendPropertyChanged("BatteryLevelWarnAutoTracking");
                }
            }
        }


        [Column(Storage = "_BatteryLevelReserveAutoTracking", DbType = "Int")]
        public int? BatteryLevelReserveAutoTracking
        {
            get
            {
                return _BatteryLevelReserveAutoTracking;
            }
            set
            {
                if(_BatteryLevelReserveAutoTracking != value)
                {
                    SendPropertyChanging();
                    _BatteryLevelReserveAutoTracking = value;
                    SendPropertyChanged("BatteryLevelReserveAutoTracking");
                }
            }
        }


        [Column(Storage = "_BatteryLevelError", DbType = "Int")]
        public int? BatteryLevelError
        {
            get
            {
                return _BatteryLevelError;
            }
            set
            {
                if(_BatteryLevelError != value)
                {
                    SendPropertyChanging();
                    _BatteryLevelError = value;
                    SendPropertyChanged("BatteryLevelError");
                }
            }
        }


        [Column(Storage = "_BatteryLevelErrorInMs", DbType = "Int")]
        public int? BatteryLevelErrorInMs
        {
            get
            {
                return _BatteryLevelErrorInMs;
            }
            set
            {
                if(_BatteryLevelErrorInMs != value)
                {
                    SendPropertyChanging();
                    _BatteryLevelErrorInMs = value;
                    SendPropertyChanged("BatteryLevelErrorInMs");
                }
            }
        }


        /// <summary>
        /// Like the other byte? properties, any value outside 0..255 cannot reach this setter
        /// because the byte type rules it out at compile time.
        /// </summary>
        [Column(Storage = "_TotalBatteryCapacity", DbType = "TinyInt")]
        public byte? TotalBatteryCapacity
        {
            get
            {
                return _TotalBatteryCapacity;
            }
            set
            {
                if(_TotalBatteryCapacity != value)
                {
                    SendPropertyChanging();
                    _TotalBatteryCapacity = value;
                    SendPropertyChanged("TotalBatteryCapacity");
                }
            }
        }


        [Column(Storage = "_WarningReservesAutoTracking", DbType = "TinyInt")]
        public byte? WarningReservesAutoTracking
        {
            get
            {
                return _WarningReservesAutoTracking;
            }
            set
            {
                if(_WarningReservesAutoTracking != value)
                {
                    SendPropertyChanging();
                    _WarningReservesAutoTracking = value;
                    SendPropertyChanged("WarningReservesAutoTracking");
                }
            }
        }


        [Column(Storage = "_AutoTrackingReserves", DbType = "TinyInt")]
        public byte? AutoTrackingReserves
        {
            get
            {
                return _AutoTrackingReserves;
            }
            set
            {
                if(_AutoTrackingReserves != value)
                {
                    SendPropertyChanging();
                    _AutoTrackingReserves = value;
                    SendPropertyChanged("AutoTrackingReserves");
                }
            }
        }


        [Column(Storage = "_SleepReserves", DbType = "TinyInt")]
        public byte? SleepReserves
        {
            get
            {
                return _SleepReserves;
            }
            set
            {
                if(_SleepReserves != value)
                {
                    SendPropertyChanging();
                    _SleepReserves = value;
                    SendPropertyChanged("SleepReserves");
                }
            }
        }


        /// <summary>
        /// Children are matched where their BatteryDataID equals this object's BatteryDataID;
        /// IsForeignKey is not set, so this side is the parent.
        /// </summary>
        [Association(Name = "BatteryData_GeneralParameterization",
                     Storage = "_GeneralParameterization",
                     ThisKey = "BatteryDataID",
                     OtherKey = "BatteryDataID")]
        public EntitySet<GeneralParameterization> GeneralParameterization
        {
            get
            {
                return _GeneralParameterization;
            }
            set
            {
                // Assign replaces the contents of the existing set rather than swapping the field,
                // so the attach and detach callbacks still fire for items that enter or leave.
                _GeneralParameterization.Assign(value);
            }
        }


        /// <summary>
        /// A DataContext subscribes here to learn that the object is about to change.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Sends the one shared empty-name argument object, which names no property; a change
        /// tracker only needs to know that some change is coming.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscribers the event is null, so the guard skips the call, as for an object
            // that is not attached to any context.
            if((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        /// <summary>
        /// Raised after the field is written, carrying the property's own name so that bound views
        /// can refresh that one value.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// Called by the EntitySet when a child is added; the parent's changing event comes first,
        /// then the child's back-reference is set to this object.
        /// </summary>
        private void attach_GeneralParameterization(GeneralParameterization entity)
        {
            SendPropertyChanging();
            entity.BatteryData = this;
        }


        /// <summary>
        /// Called by the EntitySet on removal; clearing the child's BatteryData leaves that child
        /// with no parent.
        /// </summary>
        private void detach_GeneralParameterization(GeneralParameterization entity)
        {
            SendPropertyChanging();
            entity.BatteryData = null;
        }


        /// <summary>
        /// A single static instance shared by every BatteryData object, so no new argument object
        /// is allocated on each change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs =
            new PropertyChangingEventArgs(String.Empty);
    }
}
