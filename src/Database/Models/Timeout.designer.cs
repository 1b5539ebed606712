namespace iPressNG2016.Desktop.Database.Models {
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.Timeout")]
    public class Timeout : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
    {
        public object Clone()
        {
            return new Timeout
            {
                TimeoutPosition = (TimeoutPosition)TimeoutPosition.Clone(),
                TimeoutType = (TimeoutType)TimeoutType.Clone(),
                TimeoutValue = TimeoutValue
            };
        }

        private int _TimeoutID;
        private int _TimeoutValue;
        private int _TimeoutSetProfileID;
        private int _TimeoutPositionID;
        private int _TimeoutTypeID;
        private EntityRef<TimeoutPosition> _TimeoutPosition;
        private EntityRef<TimeoutSetProfile> _TimeoutSetProfile;
        private EntityRef<TimeoutType> _TimeoutType;
        public Timeout()
        {
            this._TimeoutPosition = default(EntityRef<TimeoutPosition>);
            this._TimeoutSetProfile = default(EntityRef<TimeoutSetProfile>);
            this._TimeoutType = default(EntityRef<TimeoutType>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int TimeoutID
        {
            get
            {
                return this._TimeoutID;
            }
            set
            {
                if ((this._TimeoutID != value))
                {
                    this.SendPropertyChanging();
                    this._TimeoutID = value;
                    this.SendPropertyChanged("TimeoutID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutValue", DbType="Int NOT NULL")]
        public int TimeoutValue
        {
            get
            {
                return this._TimeoutValue;
            }
            set
            {
                if ((this._TimeoutValue != value))
                {
                    this.SendPropertyChanging();
                    this._TimeoutValue = value;
                    this.SendPropertyChanged("TimeoutValue");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutSetProfileID", DbType="Int NOT NULL")]
        public int TimeoutSetProfileID
        {
            get
            {
                return this._TimeoutSetProfileID;
            }
            set
            {
                if ((this._TimeoutSetProfileID != value))
                {
					if (this._TimeoutSetProfile.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._TimeoutSetProfileID = value;
                    this.SendPropertyChanged("TimeoutSetProfileID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutPositionID", DbType="Int NOT NULL")]
        public int TimeoutPositionID
        {
            get
            {
                return this._TimeoutPositionID;
            }
            set
            {
                if ((this._TimeoutPositionID != value))
                {
					if (this._TimeoutPosition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._TimeoutPositionID = value;
                    this.SendPropertyChanged("TimeoutPositionID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutTypeID", DbType="Int NOT NULL")]
        public int TimeoutTypeID
        {
            get
            {
                return this._TimeoutTypeID;
            }
            set
            {
                if ((this._TimeoutTypeID != value))
                {
					if (this._TimeoutType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._TimeoutTypeID = value;
                    this.SendPropertyChanged("TimeoutTypeID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeoutPosition_Timeout", Storage="_TimeoutPosition", ThisKey="TimeoutPositionID", OtherKey="TimeoutPositionID", IsForeignKey=true)]
        public TimeoutPosition TimeoutPosition
        {
            get
            {
                return this._TimeoutPosition.Entity;
            }
            set
            {
                TimeoutPosition previousValue = this._TimeoutPosition.Entity;
				if (((previousValue != value) 
							|| (this._TimeoutPosition.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TimeoutPosition.Entity = null;
						previousValue.Timeout.Remove(this);
					}
					this._TimeoutPosition.Entity = value;
					if ((value != null))
					{
						value.Timeout.Add(this);
						this._TimeoutPositionID = value.TimeoutPositionID;
					}
					else
					{
						this._TimeoutPositionID = default(int);
					}
                    this.SendPropertyChanged("TimeoutPosition");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeoutSetProfile_Timeout", Storage="_TimeoutSetProfile", ThisKey="TimeoutSetProfileID", OtherKey="TimeoutSetProfileID", IsForeignKey=true)]
        public TimeoutSetProfile TimeoutSetProfile
        {
            get
            {
                return this._TimeoutSetProfile.Entity;
            }
            set
            {
                TimeoutSetProfile previousValue = this._TimeoutSetProfile.Entity;
				if (((previousValue != value) 
							|| (this._TimeoutSetProfile.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TimeoutSetProfile.Entity = null;
						previousValue.Timeout.Remove(this);
					}
					this._TimeoutSetProfile.Entity = value;
					if ((value != null))
					{
						value.Timeout.Add(this);
						this._TimeoutSetProfileID = value.TimeoutSetProfileID;
					}
					else
					{
						this._TimeoutSetProfileID = default(int);
					}
                    this.SendPropertyChanged("TimeoutSetProfile");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeoutType_Timeout", Storage="_TimeoutType", ThisKey="TimeoutTypeID", OtherKey="TimeoutTypeID", IsForeignKey=true)]
        public TimeoutType TimeoutType
        {
            get
            {
                return this._TimeoutType.Entity;
            }
            set
            {
                TimeoutType previousValue = this._TimeoutType.Entity;
				if (((previousValue != value) 
							|| (this._TimeoutType.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TimeoutType.Entity = null;
						previousValue.Timeout.Remove(this);
					}
					this._TimeoutType.Entity = value;
					if ((value != null))
					{
						value.Timeout.Add(this);
						this._TimeoutTypeID = value.TimeoutTypeID;
					}
					else
					{
						this._TimeoutTypeID = default(int);
					}
                    this.SendPropertyChanged("TimeoutType");
                }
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
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
