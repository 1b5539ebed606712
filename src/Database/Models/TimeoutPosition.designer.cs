namespace iPressNG2016.Desktop.Database.Models {
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.TimeoutPosition")]
    public class TimeoutPosition : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
    {
        public object Clone()
        {
            return new TimeoutPosition
            {
                Position = Position
            };
        }

        private int _TimeoutPositionID;
        private string _Position;
        private EntitySet<Timeout> _Timeout;
        public TimeoutPosition()
        {
            this._Timeout = new EntitySet<Timeout>(new Action<Timeout>(this.attach_Timeout), new Action<Timeout>(this.detach_Timeout));
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutPositionID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
                    this.SendPropertyChanging();
                    this._TimeoutPositionID = value;
                    this.SendPropertyChanged("TimeoutPositionID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
        public string Position
        {
            get
            {
                return this._Position;
            }
            set
            {
                if ((this._Position != value))
                {
                    this.SendPropertyChanging();
                    this._Position = value;
                    this.SendPropertyChanged("Position");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeoutPosition_Timeout", Storage="_Timeout", ThisKey="TimeoutPositionID", OtherKey="TimeoutPositionID")]
        public EntitySet<Timeout> Timeout
        {
            get
            {
                return this._Timeout;
            }
            set
            {
                this._Timeout.Assign(value);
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

        private void attach_Timeout(Timeout entity)
        {
            this.SendPropertyChanging();
            entity.TimeoutPosition = this;
        }

        private void detach_Timeout(Timeout entity)
        {
            this.SendPropertyChanging();
            entity.TimeoutPosition = null;
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
