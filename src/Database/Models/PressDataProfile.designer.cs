namespace iPressNG2016.Desktop.Database.Models {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.PressDataProfile")]
	public partial class PressDataProfile : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PressDataProfileID;
		
		private string _PressDataProfileName;

		private string _Note;
		
		private System.Nullable<byte> _ErrorSignalsInOperation;
		
		private System.Nullable<byte> _ErrorSignalsNotInOperation;
		
		private System.Nullable<int> _WhiteLEDDuration;
		
		private System.Nullable<byte> _WhiteLEDConfigurable;
		
		private System.Nullable<byte> _Valid;
		
		private System.Nullable<int> _PresampleDelay;
		
		private System.Nullable<int> _SleepTime;
		
		private System.Nullable<int> _RemoteSleepTime;
		
		private EntitySet<ProfileParameterization> _ProfileParameterization;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnPressDataProfileIDChanging(int value);
    partial void OnPressDataProfileIDChanged();
    partial void OnPressDataProfileNameChanging(string value);
    partial void OnPressDataProfileNameChanged();
    partial void OnNoteChanging(string value);
    partial void OnNoteChanged();
    partial void OnErrorSignalsInOperationChanging(System.Nullable<byte> value);
    partial void OnErrorSignalsInOperationChanged();
    partial void OnErrorSignalsNotInOperationChanging(System.Nullable<byte> value);
    partial void OnErrorSignalsNotInOperationChanged();
    partial void OnWhiteLEDDurationChanging(System.Nullable<int> value);
    partial void OnWhiteLEDDurationChanged();
    partial void OnWhiteLEDConfigurableChanging(System.Nullable<byte> value);
    partial void OnWhiteLEDConfigurableChanged();
    partial void OnValidChanging(System.Nullable<byte> value);
    partial void OnValidChanged();
    partial void OnPresampleDelayChanging(System.Nullable<int> value);
    partial void OnPresampleDelayChanged();
    partial void OnSleepTimeChanging(System.Nullable<int> value);
    partial void OnSleepTimeChanged();
    partial void OnRemoteSleepTimeChanging(System.Nullable<int> value);
    partial void OnRemoteSleepTimeChanged();
    #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new PressDataProfile()
            {
                ErrorSignalsInOperation = this.ErrorSignalsInOperation,
                ErrorSignalsNotInOperation = this.ErrorSignalsNotInOperation,
                PressDataProfileName = this.PressDataProfileName,
                Note = this.Note,
                WhiteLEDDuration = this.WhiteLEDDuration,
                PresampleDelay = this.PresampleDelay,
                SleepTime = this.SleepTime,
                RemoteSleepTime = this.RemoteSleepTime,
                WhiteLEDConfigurable = this.WhiteLEDConfigurable,
                Valid = this.Valid
            };
        }

        #endregion
        
        public PressDataProfile()
		{
			this._ProfileParameterization = new EntitySet<ProfileParameterization>(new Action<ProfileParameterization>(this.attach_ProfileParameterization), new Action<ProfileParameterization>(this.detach_ProfileParameterization));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressDataProfileID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PressDataProfileID
		{
			get
			{
				return this._PressDataProfileID;
			}
			set
			{
				if ((this._PressDataProfileID != value))
				{
					this.OnPressDataProfileIDChanging(value);
					this.SendPropertyChanging();
					this._PressDataProfileID = value;
					this.SendPropertyChanged("PressDataProfileID");
					this.OnPressDataProfileIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressDataProfileName", DbType="NVarChar(256)")]
		public string PressDataProfileName
		{
			get
			{
				return this._PressDataProfileName;
			}
			set
			{
				if ((this._PressDataProfileName != value))
				{
					this.OnPressDataProfileNameChanging(value);
					this.SendPropertyChanging();
					this._PressDataProfileName = value;
					this.SendPropertyChanged("PressDataProfileName");
					this.OnPressDataProfileNameChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorSignalsInOperation", DbType="TinyInt")]
		public System.Nullable<byte> ErrorSignalsInOperation
		{
			get
			{
				return this._ErrorSignalsInOperation;
			}
			set
			{
				if ((this._ErrorSignalsInOperation != value))
				{
					this.OnErrorSignalsInOperationChanging(value);
					this.SendPropertyChanging();
					this._ErrorSignalsInOperation = value;
					this.SendPropertyChanged("ErrorSignalsInOperation");
					this.OnErrorSignalsInOperationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorSignalsNotInOperation", DbType="TinyInt")]
		public System.Nullable<byte> ErrorSignalsNotInOperation
		{
			get
			{
				return this._ErrorSignalsNotInOperation;
			}
			set
			{
				if ((this._ErrorSignalsNotInOperation != value))
				{
					this.OnErrorSignalsNotInOperationChanging(value);
					this.SendPropertyChanging();
					this._ErrorSignalsNotInOperation = value;
					this.SendPropertyChanged("ErrorSignalsNotInOperation");
					this.OnErrorSignalsNotInOperationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhiteLEDDuration", DbType="Int")]
		public System.Nullable<int> WhiteLEDDuration
		{
			get
			{
				return this._WhiteLEDDuration;
			}
			set
			{
				if ((this._WhiteLEDDuration != value))
				{
					this.OnWhiteLEDDurationChanging(value);
					this.SendPropertyChanging();
					this._WhiteLEDDuration = value;
					this.SendPropertyChanged("WhiteLEDDuration");
					this.OnWhiteLEDDurationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhiteLEDConfigurable", DbType="TinyInt")]
		public System.Nullable<byte> WhiteLEDConfigurable
		{
			get
			{
				return this._WhiteLEDConfigurable;
			}
			set
			{
				if ((this._WhiteLEDConfigurable != value))
				{
					this.OnWhiteLEDConfigurableChanging(value);
					this.SendPropertyChanging();
					this._WhiteLEDConfigurable = value;
					this.SendPropertyChanged("WhiteLEDConfigurable");
					this.OnWhiteLEDConfigurableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valid", DbType="TinyInt")]
		public System.Nullable<byte> Valid
		{
			get
			{
				return this._Valid;
			}
			set
			{
				if ((this._Valid != value))
				{
					this.OnValidChanging(value);
					this.SendPropertyChanging();
					this._Valid = value;
					this.SendPropertyChanged("Valid");
					this.OnValidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PresampleDelay", DbType="Int")]
		public System.Nullable<int> PresampleDelay
		{
			get
			{
				return this._PresampleDelay;
			}
			set
			{
				if ((this._PresampleDelay != value))
				{
					this.OnPresampleDelayChanging(value);
					this.SendPropertyChanging();
					this._PresampleDelay = value;
					this.SendPropertyChanged("PresampleDelay");
					this.OnPresampleDelayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SleepTime", DbType="Int")]
		public System.Nullable<int> SleepTime
		{
			get
			{
				return this._SleepTime;
			}
			set
			{
				if ((this._SleepTime != value))
				{
					this.OnSleepTimeChanging(value);
					this.SendPropertyChanging();
					this._SleepTime = value;
					this.SendPropertyChanged("SleepTime");
					this.OnSleepTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemoteSleepTime", DbType="Int")]
		public System.Nullable<int> RemoteSleepTime
		{
			get
			{
				return this._RemoteSleepTime;
			}
			set
			{
				if ((this._RemoteSleepTime != value))
				{
					this.OnRemoteSleepTimeChanging(value);
					this.SendPropertyChanging();
					this._RemoteSleepTime = value;
					this.SendPropertyChanged("RemoteSleepTime");
					this.OnRemoteSleepTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PressDataProfile_ProfileParameterization", Storage="_ProfileParameterization", ThisKey="PressDataProfileID", OtherKey="PressDataProfileID")]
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
			entity.PressDataProfile = this;
		}
		
		private void detach_ProfileParameterization(ProfileParameterization entity)
		{
			this.SendPropertyChanging();
			entity.PressDataProfile = null;
		}
	}
}
#pragma warning restore 1591
