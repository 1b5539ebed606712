namespace iPressNG2016.Desktop.Database.Models {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.Phase")]
	public partial class Phase : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PhaseID;
		
		private string _PhaseType;
		
		private string _PhaseName;
		
		private System.Xml.Linq.XElement _Definition;
		
		private string _Note;
		
		private System.Nullable<int> _StateTableID;
		
		private EntityRef<StateTable> _StateTable;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnPhaseIDChanging(int value);
    partial void OnPhaseIDChanged();
    partial void OnPhaseTypeChanging(string value);
    partial void OnPhaseTypeChanged();
    partial void OnPhaseNameChanging(string value);
    partial void OnPhaseNameChanged();
    partial void OnDefinitionChanging(System.Xml.Linq.XElement value);
    partial void OnDefinitionChanged();
    partial void OnNoteChanging(string value);
    partial void OnNoteChanged();
    partial void OnStateTableIDChanging(System.Nullable<int> value);
    partial void OnStateTableIDChanged();
    #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new Phase()
            {
                Definition = this.Definition != null ? new System.Xml.Linq.XElement(this.Definition) : null,
                PhaseName = this.PhaseName,
                PhaseType = this.PhaseType,
                Note = this.Note 
            };
        }

        #endregion

        public Phase()
		{
			this._StateTable = default(EntityRef<StateTable>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhaseID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PhaseID
		{
			get
			{
				return this._PhaseID;
			}
			set
			{
				if ((this._PhaseID != value))
				{
					this.OnPhaseIDChanging(value);
					this.SendPropertyChanging();
					this._PhaseID = value;
					this.SendPropertyChanged("PhaseID");
					this.OnPhaseIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhaseType", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string PhaseType
		{
			get
			{
				return this._PhaseType;
			}
			set
			{
				if ((this._PhaseType != value))
				{
					this.OnPhaseTypeChanging(value);
					this.SendPropertyChanging();
					this._PhaseType = value;
					this.SendPropertyChanged("PhaseType");
					this.OnPhaseTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhaseName", DbType="NVarChar(256)")]
		public string PhaseName
		{
			get
			{
				return this._PhaseName;
			}
			set
			{
				if ((this._PhaseName != value))
				{
					this.OnPhaseNameChanging(value);
					this.SendPropertyChanging();
					this._PhaseName = value;
					this.SendPropertyChanged("PhaseName");
					this.OnPhaseNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Definition", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Definition
		{
			get
			{
				return this._Definition;
			}
			set
			{
				if ((this._Definition != value))
				{
					this.OnDefinitionChanging(value);
					this.SendPropertyChanging();
					this._Definition = value;
					this.SendPropertyChanged("Definition");
					this.OnDefinitionChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateTableID", DbType="Int")]
		public System.Nullable<int> StateTableID
		{
			get
			{
				return this._StateTableID;
			}
			set
			{
				if ((this._StateTableID != value))
				{
					if (this._StateTable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnStateTableIDChanging(value);
					this.SendPropertyChanging();
					this._StateTableID = value;
					this.SendPropertyChanged("StateTableID");
					this.OnStateTableIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StateTable_Phase", Storage="_StateTable", ThisKey="StateTableID", OtherKey="StateTableID", IsForeignKey=true)]
		public StateTable StateTable
		{
			get
			{
				return this._StateTable.Entity;
			}
			set
			{
				StateTable previousValue = this._StateTable.Entity;
				if (((previousValue != value) 
							|| (this._StateTable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._StateTable.Entity = null;
						previousValue.Phase.Remove(this);
					}
					this._StateTable.Entity = value;
					if ((value != null))
					{
						value.Phase.Add(this);
						this._StateTableID = value.StateTableID;
					}
					else
					{
						this._StateTableID = default(Nullable<int>);
					}
					this.SendPropertyChanged("StateTable");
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
	}
}
#pragma warning restore 1591
