/*
 * Maps rows of Parameter.StateTable to a LINQ to SQL entity that a data context can track and
 * save. Each column setter does nothing when the value is unchanged; otherwise it raises
 * PropertyChanging, stores the value, then raises PropertyChanged with the property's name, and
 * that is how an edit gets noticed. The constructor builds the Phase and ToolProfile sets with
 * attach and detach callbacks, so adding a child to a set points the child's StateTable at this
 * row and removing it clears that reference. Clone builds an unsaved copy whose phases are cloned
 * and attached to the copy.
 */
#pragma warning disable 1591

namespace iPressNG2016.Desktop.Database.Models
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Row of Parameter.StateTable: the state table of a tool profile, or a template when no tool profile uses it, with the phases it was built from.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.StateTable")]
	public class StateTable : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name goes with every PropertyChanging, so a
		/// subscriber learns only that this row is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _StateTableID;
		
		private string _StateTableName;
		
		private string _Note;
		
		private System.Xml.Linq.XElement _FullStateTable;
		
		private EntitySet<Phase> _Phase;
		
		private EntitySet<ToolProfile> _ToolProfile;
		
		public StateTable()
		{
			// The callbacks run on each add and remove, so a child's StateTable reference always
			// matches the set it is in.
			this._Phase = new EntitySet<Phase>(new Action<Phase>(this.attach_Phase), new Action<Phase>(this.detach_Phase));
			this._ToolProfile = new EntitySet<ToolProfile>(new Action<ToolProfile>(this.attach_ToolProfile), new Action<ToolProfile>(this.detach_ToolProfile));
		}
		
		/// <summary>
		/// Copies name, note and a copy of the whole state table, and clones each phase through its own Clone.
		/// StateTableID is not copied, so the copy is inserted as a new row.
		/// </summary>
		public object Clone()
		{
			var result = new StateTable()
			{
				StateTableName = this.StateTableName,
				Note = this.Note,
				FullStateTable = this.FullStateTable != null ? new System.Xml.Linq.XElement(this.FullStateTable) : null
			};
			// Each cloned phase added here passes through attach_Phase, which sets its StateTable
			// to the copy. ToolProfile is not copied, so no tool profile refers to the clone.
			foreach (var phase in this.Phase)
			{
				result.Phase.Add((Phase)phase.Clone());
			}
			return result;
		}
		
		/// <summary>
		/// With IsDbGenerated and AutoSync.OnInsert, the database assigns the identity when the row
		/// is inserted and the value is read back into this property; a new or cloned row holds 0
		/// until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateTableID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int StateTableID
		{
			get
			{
				return this._StateTableID;
			}
			set
			{
				if ((this._StateTableID != value))
				{
					this.SendPropertyChanging();
					this._StateTableID = value;
					this.SendPropertyChanged("StateTableID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateTableName", DbType="NVarChar(256)")]
		public string StateTableName
		{
			get
			{
				return this._StateTableName;
			}
			set
			{
				if ((this._StateTableName != value))
				{
					this.SendPropertyChanging();
					this._StateTableName = value;
					this.SendPropertyChanged("StateTableName");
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
		
		/// <summary>
		/// UpdateCheck.Never leaves this XML column out of the concurrency check when the row is
		/// updated. The setter compares XElement instances by reference, so only assigning another
		/// instance raises the change events; editing the current element in place raises none.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FullStateTable", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement FullStateTable
		{
			get
			{
				return this._FullStateTable;
			}
			set
			{
				if ((this._FullStateTable != value))
				{
					this.SendPropertyChanging();
					this._FullStateTable = value;
					this.SendPropertyChanged("FullStateTable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StateTable_Phase", Storage="_Phase", ThisKey="StateTableID", OtherKey="StateTableID")]
		public EntitySet<Phase> Phase
		{
			get
			{
				return this._Phase;
			}
			set
			{
				// Assign replaces the contents of the existing set, not the set object itself, so
				// the attach and detach callbacks stay wired to it.
				this._Phase.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StateTable_ToolProfile", Storage="_ToolProfile", ThisKey="StateTableID", OtherKey="StateTableID")]
		public EntitySet<ToolProfile> ToolProfile
		{
			get
			{
				return this._ToolProfile;
			}
			set
			{
				this._ToolProfile.Assign(value);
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
		
		private void attach_Phase(Phase entity)
		{
			// Setting the child's StateTable records this row as its owner; detach_Phase clears
			// that reference when the phase leaves the set.
			this.SendPropertyChanging();
			entity.StateTable = this;
		}
		
		private void detach_Phase(Phase entity)
		{
			this.SendPropertyChanging();
			entity.StateTable = null;
		}
		
		private void attach_ToolProfile(ToolProfile entity)
		{
			this.SendPropertyChanging();
			entity.StateTable = this;
		}
		
		private void detach_ToolProfile(ToolProfile entity)
		{
			this.SendPropertyChanging();
			entity.StateTable = null;
		}
	}
}
#pragma warning restore 1591
