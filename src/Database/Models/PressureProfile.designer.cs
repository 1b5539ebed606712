namespace iPressNG2016.Desktop.Database.Models {
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.PressureProfile")]
    public class PressureProfile : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
    {
        public object Clone()
        {
            return new PressureProfile
            {
                PressureProfileName = PressureProfileName,
                CustomPressureBorder1 = CustomPressureBorder1,
                BurstPressure = BurstPressure,
                HoldPressure = HoldPressure,
                MinPressure = MinPressure,
                PressureBorderLower = PressureBorderLower,
                PressureBorderUpper = PressureBorderUpper,
                PressureBorderLowerSamples = PressureBorderLowerSamples,
                PressureBorderUpperSamples = PressureBorderUpperSamples,
                PressureUnit = PressureUnit,
                Note = Note,
                PressureHistoryOffset = PressureHistoryOffset,
                MaxPressureConfigurable = MaxPressureConfigurable,
                PressureShowMode = PressureShowMode
            };
        }

        private int _PressureProfileID;
        private string _PressureProfileName;
        private string _Note;
        private System.Nullable<decimal> _PressureBorderLower;
        private System.Nullable<short> _PressureBorderLowerSamples;
        private System.Nullable<decimal> _PressureBorderUpper;
        private System.Nullable<short> _PressureBorderUpperSamples;
        private System.Nullable<decimal> _MinPressure;
        private System.Nullable<bool> _MaxPressureConfigurable;
        private System.Nullable<decimal> _HoldPressure;
        private System.Nullable<decimal> _CustomPressureBorder1;
        private System.Nullable<short> _PressureUnit;
        private System.Nullable<short> _PressureHistoryOffset;
        private System.Nullable<decimal> _BurstPressure;
        private System.Nullable<short> _PressureShowMode;
        private EntitySet<ProfileParameterization> _ProfileParameterization;
        public PressureProfile()
        {
            this._ProfileParameterization = new EntitySet<ProfileParameterization>(new Action<ProfileParameterization>(this.attach_ProfileParameterization), new Action<ProfileParameterization>(this.detach_ProfileParameterization));
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureProfileID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int PressureProfileID
        {
            get
            {
                return this._PressureProfileID;
            }
            set
            {
                if ((this._PressureProfileID != value))
                {
                    this.SendPropertyChanging();
                    this._PressureProfileID = value;
                    this.SendPropertyChanged("PressureProfileID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureProfileName", DbType="NVarChar(256)")]
        public string PressureProfileName
        {
            get
            {
                return this._PressureProfileName;
            }
            set
            {
                if ((this._PressureProfileName != value))
                {
                    this.SendPropertyChanging();
                    this._PressureProfileName = value;
                    this.SendPropertyChanged("PressureProfileName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(256)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderLower", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> PressureBorderLower
        {
            get
            {
                return this._PressureBorderLower;
            }
            set
            {
                if ((this._PressureBorderLower != value))
                {
                    this.SendPropertyChanging();
                    this._PressureBorderLower = value;
                    this.SendPropertyChanged("PressureBorderLower");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderLowerSamples", DbType="SmallInt")]
        public System.Nullable<short> PressureBorderLowerSamples
        {
            get
            {
                return this._PressureBorderLowerSamples;
            }
            set
            {
                if ((this._PressureBorderLowerSamples != value))
                {
                    this.SendPropertyChanging();
                    this._PressureBorderLowerSamples = value;
                    this.SendPropertyChanged("PressureBorderLowerSamples");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderUpper", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> PressureBorderUpper
        {
            get
            {
                return this._PressureBorderUpper;
            }
            set
            {
                if ((this._PressureBorderUpper != value))
                {
                    this.SendPropertyChanging();
                    this._PressureBorderUpper = value;
                    this.SendPropertyChanged("PressureBorderUpper");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderUpperSamples", DbType="SmallInt")]
        public System.Nullable<short> PressureBorderUpperSamples
        {
            get
            {
                return this._PressureBorderUpperSamples;
            }
            set
            {
                if ((this._PressureBorderUpperSamples != value))
                {
                    this.SendPropertyChanging();
                    this._PressureBorderUpperSamples = value;
                    this.SendPropertyChanged("PressureBorderUpperSamples");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinPressure", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> MinPressure
        {
            get
            {
                return this._MinPressure;
            }
            set
            {
                if ((this._MinPressure != value))
                {
                    this.SendPropertyChanging();
                    this._MinPressure = value;
                    this.SendPropertyChanged("MinPressure");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxPressureConfigurable", DbType="Bit")]
        public System.Nullable<bool> MaxPressureConfigurable
        {
            get
            {
                return this._MaxPressureConfigurable;
            }
            set
            {
                if ((this._MaxPressureConfigurable != value))
                {
                    this.SendPropertyChanging();
                    this._MaxPressureConfigurable = value;
                    this.SendPropertyChanged("MaxPressureConfigurable");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoldPressure", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> HoldPressure
        {
            get
            {
                return this._HoldPressure;
            }
            set
            {
                if ((this._HoldPressure != value))
                {
                    this.SendPropertyChanging();
                    this._HoldPressure = value;
                    this.SendPropertyChanged("HoldPressure");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomPressureBorder1", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> CustomPressureBorder1
        {
            get
            {
                return this._CustomPressureBorder1;
            }
            set
            {
                if ((this._CustomPressureBorder1 != value))
                {
                    this.SendPropertyChanging();
                    this._CustomPressureBorder1 = value;
                    this.SendPropertyChanged("CustomPressureBorder1");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureUnit", DbType="SmallInt")]
        public System.Nullable<short> PressureUnit
        {
            get
            {
                return this._PressureUnit;
            }
            set
            {
                if ((this._PressureUnit != value))
                {
                    this.SendPropertyChanging();
                    this._PressureUnit = value;
                    this.SendPropertyChanged("PressureUnit");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureHistoryOffset", DbType="SmallInt")]
        public System.Nullable<short> PressureHistoryOffset
        {
            get
            {
                return this._PressureHistoryOffset;
            }
            set
            {
                if ((this._PressureHistoryOffset != value))
                {
                    this.SendPropertyChanging();
                    this._PressureHistoryOffset = value;
                    this.SendPropertyChanged("PressureHistoryOffset");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BurstPressure", DbType="Decimal(7,2)")]
        public System.Nullable<decimal> BurstPressure
        {
            get
            {
                return this._BurstPressure;
            }
            set
            {
                if ((this._BurstPressure != value))
                {
                    this.SendPropertyChanging();
                    this._BurstPressure = value;
                    this.SendPropertyChanged("BurstPressure");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureShowMode", DbType="SmallInt")]
        public System.Nullable<short> PressureShowMode
        {
            get
            {
                return this._PressureShowMode;
            }
            set
            {
                if ((this._PressureShowMode != value))
                {
                    this.SendPropertyChanging();
                    this._PressureShowMode = value;
                    this.SendPropertyChanged("PressureShowMode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="PressureProfile_ProfileParameterization", Storage="_ProfileParameterization", ThisKey="PressureProfileID", OtherKey="PressureProfileID")]
        public EntitySet<ProfileParameterization> ProfileParameterization
        {
            get
            {
                return this._ProfileParameterization;
            }
            set
            {
                this._ProfileParameterization.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void attach_ProfileParameterization(ProfileParameterization entity)
        {
            this.SendPropertyChanging();
            entity.PressureProfile = this;
        }

        private void detach_ProfileParameterization(ProfileParameterization entity)
        {
            this.SendPropertyChanging();
            entity.PressureProfile = null;
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
