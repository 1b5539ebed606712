namespace iPressNG2016.Desktop.Database.Models {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.CurrentProfile")]
	public partial class CurrentProfile : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CurrentProfileID;
		
		private string _CurrentProfileName;
		
		private System.Nullable<int> _CurrentBorderLower;
		
		private System.Nullable<short> _CurrentBorderLowerSamples;
		
		private System.Nullable<int> _CurrentBorderUpper;
		
		private System.Nullable<short> _CurrentBorderUpperSamples;
		
		private System.Nullable<int> _CurrentFuse;
		
		private System.Nullable<short> _CurrentFuseSamples;
		
		private System.Nullable<int> _CalibrationMin;
		
		private System.Nullable<int> _CalibrationMax;
		
		private System.Nullable<int> _CalibrationOffset;

		private string _Note;
		
		private EntitySet<ProfileParameterization> _ProfileParameterization;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnCurrentProfileIDChanging(int value);
    partial void OnCurrentProfileIDChanged();
    partial void OnCurrentProfileNameChanging(string value);
    partial void OnCurrentProfileNameChanged();
    partial void OnCurrentBorderLowerChanging(System.Nullable<int> value);
    partial void OnCurrentBorderLowerChanged();
    partial void OnCurrentBorderLowerSamplesChanging(System.Nullable<short> value);
    partial void OnCurrentBorderLowerSamplesChanged();
    partial void OnCurrentBorderUpperChanging(System.Nullable<int> value);
    partial void OnCurrentBorderUpperChanged();
    partial void OnCurrentBorderUpperSamplesChanging(System.Nullable<short> value);
    partial void OnCurrentBorderUpperSamplesChanged();
    partial void OnCurrentFuseChanging(System.Nullable<int> value);
    partial void OnCurrentFuseChanged();
    partial void OnCurrentFuseSamplesChanging(System.Nullable<short> value);
    partial void OnCurrentFuseSamplesChanged();
    partial void OnCalibrationMinChanging(System.Nullable<int> value);
    partial void OnCalibrationMinChanged();
    partial void OnCalibrationMaxChanging(System.Nullable<int> value);
    partial void OnCalibrationMaxChanged();
    partial void OnCalibrationOffsetChanging(System.Nullable<int> value);
    partial void OnCalibrationOffsetChanged();
    partial void OnNoteChanging(string value);
    partial void OnNoteChanged();
    #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new CurrentProfile()
            {
                CurrentProfileName = this.CurrentProfileName,
                CalibrationMax = this.CalibrationMax,
                CalibrationMin = this.CalibrationMin,
                CalibrationOffset = this.CalibrationOffset,
                CurrentBorderLower = this.CurrentBorderLower,
                CurrentBorderUpper = this.CurrentBorderUpper,
                CurrentBorderLowerSamples = this.CurrentBorderLowerSamples,
                CurrentFuse = this.CurrentFuse,
                CurrentFuseSamples = this.CurrentFuseSamples,
                CurrentBorderUpperSamples = this.CurrentBorderUpperSamples,
                Note = this.Note
            };
        }

        #endregion

        public CurrentProfile()
		{
			this._ProfileParameterization = new EntitySet<ProfileParameterization>(new Action<ProfileParameterization>(this.attach_ProfileParameterization), new Action<ProfileParameterization>(this.detach_ProfileParameterization));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentProfileID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CurrentProfileID
		{
			get
			{
				return this._CurrentProfileID;
			}
			set
			{
				if ((this._CurrentProfileID != value))
				{
					this.OnCurrentProfileIDChanging(value);
					this.SendPropertyChanging();
					this._CurrentProfileID = value;
					this.SendPropertyChanged("CurrentProfileID");
					this.OnCurrentProfileIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentProfileName", DbType="NVarChar(256)")]
		public string CurrentProfileName
		{
			get
			{
				return this._CurrentProfileName;
			}
			set
			{
				if ((this._CurrentProfileName != value))
				{
					this.OnCurrentProfileNameChanging(value);
					this.SendPropertyChanging();
					this._CurrentProfileName = value;
					this.SendPropertyChanged("CurrentProfileName");
					this.OnCurrentProfileNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderLower", DbType="Int")]
		public System.Nullable<int> CurrentBorderLower
		{
			get
			{
				return this._CurrentBorderLower;
			}
			set
			{
				if ((this._CurrentBorderLower != value))
				{
					this.OnCurrentBorderLowerChanging(value);
					this.SendPropertyChanging();
					this._CurrentBorderLower = value;
					this.SendPropertyChanged("CurrentBorderLower");
					this.OnCurrentBorderLowerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderLowerSamples", DbType="SmallInt")]
		public System.Nullable<short> CurrentBorderLowerSamples
		{
			get
			{
				return this._CurrentBorderLowerSamples;
			}
			set
			{
				if ((this._CurrentBorderLowerSamples != value))
				{
					this.OnCurrentBorderLowerSamplesChanging(value);
					this.SendPropertyChanging();
					this._CurrentBorderLowerSamples = value;
					this.SendPropertyChanged("CurrentBorderLowerSamples");
					this.OnCurrentBorderLowerSamplesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderUpper", DbType="Int")]
		public System.Nullable<int> CurrentBorderUpper
		{
			get
			{
				return this._CurrentBorderUpper;
			}
			set
			{
				if ((this._CurrentBorderUpper != value))
				{
					this.OnCurrentBorderUpperChanging(value);
					this.SendPropertyChanging();
					this._CurrentBorderUpper = value;
					this.SendPropertyChanged("CurrentBorderUpper");
					this.OnCurrentBorderUpperChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderUpperSamples", DbType="SmallInt")]
		public System.Nullable<short> CurrentBorderUpperSamples
		{
			get
			{
				return this._CurrentBorderUpperSamples;
			}
			set
			{
				if ((this._CurrentBorderUpperSamples != value))
				{
					this.OnCurrentBorderUpperSamplesChanging(value);
					this.SendPropertyChanging();
					this._CurrentBorderUpperSamples = value;
					this.SendPropertyChanged("CurrentBorderUpperSamples");
					this.OnCurrentBorderUpperSamplesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentFuse", DbType="Int")]
		public System.Nullable<int> CurrentFuse
		{
			get
			{
				return this._CurrentFuse;
			}
			set
			{
				if ((this._CurrentFuse != value))
				{
					this.OnCurrentFuseChanging(value);
					this.SendPropertyChanging();
					this._CurrentFuse = value;
					this.SendPropertyChanged("CurrentFuse");
					this.OnCurrentFuseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentFuseSamples", DbType="SmallInt")]
		public System.Nullable<short> CurrentFuseSamples
		{
			get
			{
				return this._CurrentFuseSamples;
			}
			set
			{
				if ((this._CurrentFuseSamples != value))
				{
					this.OnCurrentFuseSamplesChanging(value);
					this.SendPropertyChanging();
					this._CurrentFuseSamples = value;
					this.SendPropertyChanged("CurrentFuseSamples");
					this.OnCurrentFuseSamplesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationMin", DbType="Int")]
		public System.Nullable<int> CalibrationMin
		{
			get
			{
				return this._CalibrationMin;
			}
			set
			{
				if ((this._CalibrationMin != value))
				{
					this.OnCalibrationMinChanging(value);
					this.SendPropertyChanging();
					this._CalibrationMin = value;
					this.SendPropertyChanged("CalibrationMin");
					this.OnCalibrationMinChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationMax", DbType="Int")]
		public System.Nullable<int> CalibrationMax
		{
			get
			{
				return this._CalibrationMax;
			}
			set
			{
				if ((this._CalibrationMax != value))
				{
					this.OnCalibrationMaxChanging(value);
					this.SendPropertyChanging();
					this._CalibrationMax = value;
					this.SendPropertyChanged("CalibrationMax");
					this.OnCalibrationMaxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationOffset", DbType="Int")]
		public System.Nullable<int> CalibrationOffset
		{
			get
			{
				return this._CalibrationOffset;
			}
			set
			{
				if ((this._CalibrationOffset != value))
				{
					this.OnCalibrationOffsetChanging(value);
					this.SendPropertyChanging();
					this._CalibrationOffset = value;
					this.SendPropertyChanged("CalibrationOffset");
					this.OnCalibrationOffsetChanged();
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
					this.OnNoteChanging(value);
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
					this.OnNoteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrentProfile_ProfileParameterization", Storage="_ProfileParameterization", ThisKey="CurrentProfileID", OtherKey="CurrentProfileID")]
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
			entity.CurrentProfile = this;
		}
		
		private void detach_ProfileParameterization(ProfileParameterization entity)
		{
			this.SendPropertyChanging();
			entity.CurrentProfile = null;
		}
	}
}
#pragma warning restore 1591
