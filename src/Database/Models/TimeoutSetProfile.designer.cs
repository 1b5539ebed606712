namespace iPressNG2016.Desktop.Database.Models {
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.TimeoutSetProfile")]
    public class TimeoutSetProfile : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
    {
        public object Clone()
        {
            var clone = new TimeoutSetProfile
            {
                Note = Note,
                TimeoutSetProfileName = TimeoutSetProfileName
            };

            for (var i = 0; i < Timeout.Count; i++)             
                clone.Timeout.Add((Timeout)Timeout[i].Clone());

            return clone;
        }

        private int _TimeoutSetProfileID;
        private string _TimeoutSetProfileName;
        private string _Note;
        private EntitySet<ProfileParameterization> _ProfileParameterization;
        private EntitySet<Timeout> _Timeout;
        public TimeoutSetProfile()
        {
            this._ProfileParameterization = new EntitySet<ProfileParameterization>(new Action<ProfileParameterization>(this.attach_ProfileParameterization), new Action<ProfileParameterization>(this.detach_ProfileParameterization));
            this._Timeout = new EntitySet<Timeout>(new Action<Timeout>(this.attach_Timeout), new Action<Timeout>(this.detach_Timeout));
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutSetProfileID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
                    this.SendPropertyChanging();
                    this._TimeoutSetProfileID = value;
                    this.SendPropertyChanged("TimeoutSetProfileID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutSetProfileName", DbType="NVarChar(256)")]
        public string TimeoutSetProfileName
        {
            get
            {
                return this._TimeoutSetProfileName;
            }
            set
            {
                if ((this._TimeoutSetProfileName != value))
                {
                    this.SendPropertyChanging();
                    this._TimeoutSetProfileName = value;
                    this.SendPropertyChanged("TimeoutSetProfileName");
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeoutSetProfile_ProfileParameterization", Storage="_ProfileParameterization", ThisKey="TimeoutSetProfileID", OtherKey="TimeoutSetProfileID")]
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeoutSetProfile_Timeout", Storage="_Timeout", ThisKey="TimeoutSetProfileID", OtherKey="TimeoutSetProfileID")]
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

        private void attach_ProfileParameterization(ProfileParameterization entity)
        {
            this.SendPropertyChanging();
            entity.TimeoutSetProfile = this;
        }

        private void detach_ProfileParameterization(ProfileParameterization entity)
        {
            this.SendPropertyChanging();
            entity.TimeoutSetProfile = null;
        }

        private void attach_Timeout(Timeout entity)
        {
            this.SendPropertyChanging();
            entity.TimeoutSetProfile = this;
        }

        private void detach_Timeout(Timeout entity)
        {
            this.SendPropertyChanging();
            entity.TimeoutSetProfile = null;
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
