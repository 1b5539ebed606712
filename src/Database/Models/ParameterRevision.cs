/*
 * Maps one row of Parameter.ParameterRevision for LINQ to SQL. Each row is a numbered revision of
 * a Parameter and may be tied to a Tool and a GeneralParameterization. It holds minimum firmware
 * and hardware levels, pressure values and a set of ToolProfile children. Plain column setters
 * follow the skip-if-equal, Changing hook, PropertyChanging, store, PropertyChanged, Changed hook
 * sequence. Foreign-key ID setters refuse a change once the matching reference is loaded or
 * assigned, and the reference setters move this object between the parents' ParameterRevision sets
 * and copy the parent's key. Clone builds an unsaved copy with deep-copied children.
 */
#pragma warning disable 1591

namespace iPressNG2016.Desktop.Database.Models
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.ParameterRevision")]
	public partial class ParameterRevision : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raise; it carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ParameterRevisionID;
		
		private string _ParameterRevisionName;
		
		/// <summary>
		/// C# forbids a member named like its enclosing class, so the ParameterRevision column is
		/// exposed as ParameterRevision1, as the Name in its Column attribute shows.
		/// </summary>
		private int _ParameterRevision1;
		
		private int _ParameterID;
		
		private string _Note;
		
		/// <summary>
		/// Null when the revision is not bound to a tool; Parameter.GetParameterRevisions keeps
		/// only these.
		/// </summary>
		private System.Nullable<int> _ToolID;
		
		private System.Nullable<int> _GeneralParameterizationID;
		
		private bool _IsDefault;
		
		private System.Nullable<byte> _MinimumReqiuredFirmwareVersionMajor;
		
		private System.Nullable<byte> _MinimumReqiuredFirmwareVersionMinor;
		
		private System.Nullable<byte> _MinimumReqiuredFirmwareVersionBuild;
		
		private System.Nullable<byte> _MinimumReqiuredHardwareRevision;
		
		private System.Nullable<decimal> _AdjustmentPressure;
		
		private System.Nullable<decimal> _Tolerance;
		
		private System.Nullable<int> _CreatorID;
		
		private EntitySet<iPressNG2016.Desktop.Database.Models.ToolProfile> _ToolProfile;
		
		/// <summary>
		/// Each EntityRef holds the parent object behind a foreign key. Its
		/// HasLoadedOrAssignedValue turns true once the parent is loaded or set, and the matching
		/// ID setter checks this.
		/// </summary>
		private EntityRef<iPressNG2016.Desktop.Database.Models.GeneralParameterization> _GeneralParameterization;
		
		private EntityRef<iPressNG2016.Desktop.Database.Models.Parameter> _Parameter;
		
		private EntityRef<iPressNG2016.Desktop.Database.Models.Tool> _Tool;
		
    #region Extensibility Method Declarations
    partial void OnCreated();
    partial void OnParameterRevisionIDChanging(int value);
    partial void OnParameterRevisionIDChanged();
    partial void OnParameterRevisionNameChanging(string value);
    partial void OnParameterRevisionNameChanged();
    partial void OnParameterRevision1Changing(int value);
    partial void OnParameterRevision1Changed();
    partial void OnParameterIDChanging(int value);
    partial void OnParameterIDChanged();
    partial void OnNoteChanging(string value);
    partial void OnNoteChanged();
    partial void OnToolIDChanging(System.Nullable<int> value);
    partial void OnToolIDChanged();
    partial void OnGeneralParameterizationIDChanging(System.Nullable<int> value);
    partial void OnGeneralParameterizationIDChanged();
    partial void OnIsDefaultChanging(bool value);
    partial void OnIsDefaultChanged();
    partial void OnMinimumReqiuredFirmwareVersionMajorChanging(System.Nullable<byte> value);
    partial void OnMinimumReqiuredFirmwareVersionMajorChanged();
    partial void OnMinimumReqiuredFirmwareVersionMinorChanging(System.Nullable<byte> value);
    partial void OnMinimumReqiuredFirmwareVersionMinorChanged();
    partial void OnMinimumReqiuredFirmwareVersionBuildChanging(System.Nullable<byte> value);
    partial void OnMinimumReqiuredFirmwareVersionBuildChanged();
    partial void OnMinimumReqiuredHardwareRevisionChanging(System.Nullable<byte> value);
    partial void OnMinimumReqiuredHardwareRevisionChanged();
    partial void OnAdjustmentPressureChanging(System.Nullable<decimal> value);
    partial void OnAdjustmentPressureChanged();
    partial void OnToleranceChanging(System.Nullable<decimal> value);
    partial void OnToleranceChanged();
    partial void OnCreatorIDChanging(System.Nullable<int> value);
    partial void OnCreatorIDChanged();
    #endregion
	
	/// <summary>
	/// Copies columns into a new object but leaves out ParameterRevisionID (0, so an insert gets a
	/// new identity), ToolID, CreatorID, and the Parameter and Tool references.
	/// GeneralParameterization is cloned rather than shared, and its setter adds the copy to the
	/// cloned parent's set. ParameterID is copied, but adding the copy to a Parameter's set later
	/// overwrites it with that parent's key.
	/// </summary>
	public object Clone() {
		iPressNG2016.Desktop.Database.Models.ParameterRevision clone = new iPressNG2016.Desktop.Database.Models.ParameterRevision() { IsDefault = IsDefault, Note=Note, GeneralParameterization = GeneralParameterization != null ? (iPressNG2016.Desktop.Database.Models.GeneralParameterization)GeneralParameterization.Clone() : null, ParameterID = ParameterID, ParameterRevision1 = ParameterRevision1, MinimumReqiuredFirmwareVersionBuild =MinimumReqiuredFirmwareVersionBuild, MinimumReqiuredFirmwareVersionMinor =MinimumReqiuredFirmwareVersionMinor, MinimumReqiuredFirmwareVersionMajor =MinimumReqiuredFirmwareVersionMajor, MinimumReqiuredHardwareRevision = MinimumReqiuredHardwareRevision, AdjustmentPressure = AdjustmentPressure, Tolerance = Tolerance, ParameterRevisionName= ParameterRevisionName };
		// Each ToolProfile is cloned and added; the attach callback points the copy's
		// ParameterRevision at this clone.
		for (int i = 0; i < this.ToolProfile.ToList().Count; i++)
		{
			clone.ToolProfile.Add((iPressNG2016.Desktop.Database.Models.ToolProfile)this.ToolProfile[i].Clone());
		}
		return clone;
	}
	
		public ParameterRevision()
		{
			// The callbacks set or clear each child's ParameterRevision as the child joins or
			// leaves this set.
			this._ToolProfile = new EntitySet<iPressNG2016.Desktop.Database.Models.ToolProfile>(new Action<iPressNG2016.Desktop.Database.Models.ToolProfile>(this.attach_ToolProfile), new Action<iPressNG2016.Desktop.Database.Models.ToolProfile>(this.detach_ToolProfile));
			// Default EntityRefs start empty with HasLoadedOrAssignedValue false, so the raw ID
			// setters stay usable until a reference is set.
			this._GeneralParameterization = default(EntityRef<iPressNG2016.Desktop.Database.Models.GeneralParameterization>);
			this._Parameter = default(EntityRef<iPressNG2016.Desktop.Database.Models.Parameter>);
			this._Tool = default(EntityRef<iPressNG2016.Desktop.Database.Models.Tool>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity key: the database assigns it on insert and AutoSync.OnInsert copies it back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParameterRevisionID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ParameterRevisionID
		{
			get
			{
				return this._ParameterRevisionID;
			}
			set
			{
				if ((this._ParameterRevisionID != value))
				{
					this.OnParameterRevisionIDChanging(value);
					this.SendPropertyChanging();
					this._ParameterRevisionID = value;
					this.SendPropertyChanged("ParameterRevisionID");
					this.OnParameterRevisionIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParameterRevisionName", DbType="NVarChar(256)")]
		public string ParameterRevisionName
		{
			get
			{
				return this._ParameterRevisionName;
			}
			set
			{
				if ((this._ParameterRevisionName != value))
				{
					this.OnParameterRevisionNameChanging(value);
					this.SendPropertyChanging();
					this._ParameterRevisionName = value;
					this.SendPropertyChanged("ParameterRevisionName");
					this.OnParameterRevisionNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Parameter.GetParameterRevisions sorts on this number, highest first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ParameterRevision", Storage="_ParameterRevision1", DbType="Int NOT NULL")]
		public int ParameterRevision1
		{
			get
			{
				return this._ParameterRevision1;
			}
			set
			{
				if ((this._ParameterRevision1 != value))
				{
					this.OnParameterRevision1Changing(value);
					this.SendPropertyChanging();
					this._ParameterRevision1 = value;
					this.SendPropertyChanged("ParameterRevision1");
					this.OnParameterRevision1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParameterID", DbType="Int NOT NULL")]
		public int ParameterID
		{
			get
			{
				return this._ParameterID;
			}
			set
			{
				if ((this._ParameterID != value))
				{
					// Once a Parameter object is loaded or assigned, the key must change through
					// the Parameter property; setting the raw key here would make it disagree with
					// that object, so LINQ to SQL's exception is thrown instead.
					if (this._Parameter.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnParameterIDChanging(value);
					this.SendPropertyChanging();
					this._ParameterID = value;
					this.SendPropertyChanged("ParameterID");
					this.OnParameterIDChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolID", DbType="Int")]
		public System.Nullable<int> ToolID
		{
			get
			{
				return this._ToolID;
			}
			set
			{
				if ((this._ToolID != value))
				{
					// Same rule as ParameterID: once a Tool object is present, ToolID changes only
					// through Tool.
					if (this._Tool.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnToolIDChanging(value);
					this.SendPropertyChanging();
					this._ToolID = value;
					this.SendPropertyChanged("ToolID");
					this.OnToolIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralParameterizationID", DbType="Int")]
		public System.Nullable<int> GeneralParameterizationID
		{
			get
			{
				return this._GeneralParameterizationID;
			}
			set
			{
				if ((this._GeneralParameterizationID != value))
				{
					// Same rule: once a GeneralParameterization object is present, the key changes
					// only through that property.
					if (this._GeneralParameterization.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnGeneralParameterizationIDChanging(value);
					this.SendPropertyChanging();
					this._GeneralParameterizationID = value;
					this.SendPropertyChanged("GeneralParameterizationID");
					this.OnGeneralParameterizationIDChanged();
				}
			}
		}
		
		/// <summary>
		/// A new object starts as false; Parameter.GetParameterRevisions returns only revisions
		/// where this is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDefault", DbType="Bit NOT NULL")]
		public bool IsDefault
		{
			get
			{
				return this._IsDefault;
			}
			set
			{
				if ((this._IsDefault != value))
				{
					this.OnIsDefaultChanging(value);
					this.SendPropertyChanging();
					this._IsDefault = value;
					this.SendPropertyChanged("IsDefault");
					this.OnIsDefaultChanged();
				}
			}
		}
		
		/// <summary>
		/// byte matches TinyInt's range of 0 to 255, and null is stored as NULL; the same holds for
		/// Minor, Build and the hardware revision below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumReqiuredFirmwareVersionMajor", DbType="TinyInt")]
		public System.Nullable<byte> MinimumReqiuredFirmwareVersionMajor
		{
			get
			{
				return this._MinimumReqiuredFirmwareVersionMajor;
			}
			set
			{
				if ((this._MinimumReqiuredFirmwareVersionMajor != value))
				{
					this.OnMinimumReqiuredFirmwareVersionMajorChanging(value);
					this.SendPropertyChanging();
					this._MinimumReqiuredFirmwareVersionMajor = value;
					this.SendPropertyChanged("MinimumReqiuredFirmwareVersionMajor");
					this.OnMinimumReqiuredFirmwareVersionMajorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumReqiuredFirmwareVersionMinor", DbType="TinyInt")]
		public System.Nullable<byte> MinimumReqiuredFirmwareVersionMinor
		{
			get
			{
				return this._MinimumReqiuredFirmwareVersionMinor;
			}
			set
			{
				if ((this._MinimumReqiuredFirmwareVersionMinor != value))
				{
					this.OnMinimumReqiuredFirmwareVersionMinorChanging(value);
					this.SendPropertyChanging();
					this._MinimumReqiuredFirmwareVersionMinor = value;
					this.SendPropertyChanged("MinimumReqiuredFirmwareVersionMinor");
					this.OnMinimumReqiuredFirmwareVersionMinorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumReqiuredFirmwareVersionBuild", DbType="TinyInt")]
		public System.Nullable<byte> MinimumReqiuredFirmwareVersionBuild
		{
			get
			{
				return this._MinimumReqiuredFirmwareVersionBuild;
			}
			set
			{
				if ((this._MinimumReqiuredFirmwareVersionBuild != value))
				{
					this.OnMinimumReqiuredFirmwareVersionBuildChanging(value);
					this.SendPropertyChanging();
					this._MinimumReqiuredFirmwareVersionBuild = value;
					this.SendPropertyChanged("MinimumReqiuredFirmwareVersionBuild");
					this.OnMinimumReqiuredFirmwareVersionBuildChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumReqiuredHardwareRevision", DbType="TinyInt")]
		public System.Nullable<byte> MinimumReqiuredHardwareRevision
		{
			get
			{
				return this._MinimumReqiuredHardwareRevision;
			}
			set
			{
				if ((this._MinimumReqiuredHardwareRevision != value))
				{
					this.OnMinimumReqiuredHardwareRevisionChanging(value);
					this.SendPropertyChanging();
					this._MinimumReqiuredHardwareRevision = value;
					this.SendPropertyChanged("MinimumReqiuredHardwareRevision");
					this.OnMinimumReqiuredHardwareRevisionChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(7,2) holds up to five digits before the point and two after, for example
		/// 12345.67.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdjustmentPressure", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> AdjustmentPressure
		{
			get
			{
				return this._AdjustmentPressure;
			}
			set
			{
				if ((this._AdjustmentPressure != value))
				{
					this.OnAdjustmentPressureChanging(value);
					this.SendPropertyChanging();
					this._AdjustmentPressure = value;
					this.SendPropertyChanged("AdjustmentPressure");
					this.OnAdjustmentPressureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tolerance", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> Tolerance
		{
			get
			{
				return this._Tolerance;
			}
			set
			{
				if ((this._Tolerance != value))
				{
					this.OnToleranceChanging(value);
					this.SendPropertyChanging();
					this._Tolerance = value;
					this.SendPropertyChanged("Tolerance");
					this.OnToleranceChanged();
				}
			}
		}
		
		/// <summary>
		/// Clone does not copy this value, so it stays null on a copy.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatorID", DbType="Int")]
		public System.Nullable<int> CreatorID
		{
			get
			{
				return this._CreatorID;
			}
			set
			{
				if ((this._CreatorID != value))
				{
					this.OnCreatorIDChanging(value);
					this.SendPropertyChanging();
					this._CreatorID = value;
					this.SendPropertyChanged("CreatorID");
					this.OnCreatorIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Children are linked by ParameterRevisionID, which is 0 on an unsaved revision.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ParameterRevision_ToolProfile", Storage="_ToolProfile", ThisKey="ParameterRevisionID", OtherKey="ParameterRevisionID")]
		public EntitySet<iPressNG2016.Desktop.Database.Models.ToolProfile> ToolProfile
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralParameterization_ParameterRevision", Storage="_GeneralParameterization", ThisKey="GeneralParameterizationID", OtherKey="GeneralParameterizationID", IsForeignKey=true)]
		public iPressNG2016.Desktop.Database.Models.GeneralParameterization GeneralParameterization
		{
			get
			{
				return this._GeneralParameterization.Entity;
			}
			set
			{
				iPressNG2016.Desktop.Database.Models.GeneralParameterization previousValue = this._GeneralParameterization.Entity;
				// The setter also runs when the reference was never loaded or assigned, even if
				// both old and new are null, so the first assignment marks it assigned and sets
				// the key.
				if (((previousValue != value) 
							|| (this._GeneralParameterization.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the object leaves the old parent's set,
						// for the same re-entry reason described at the Parameter setter.
						this._GeneralParameterization.Entity = null;
						previousValue.ParameterRevision.Remove(this);
					}
					this._GeneralParameterization.Entity = value;
					if ((value != null))
					{
						// The new parent's key is copied at the moment of assignment.
						value.ParameterRevision.Add(this);
						this._GeneralParameterizationID = value.GeneralParameterizationID;
					}
					else
					{
						// With no parent, the nullable key becomes null.
						this._GeneralParameterizationID = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralParameterization");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Parameter_ParameterRevision", Storage="_Parameter", ThisKey="ParameterID", OtherKey="ParameterID", IsForeignKey=true)]
		public iPressNG2016.Desktop.Database.Models.Parameter Parameter
		{
			get
			{
				return this._Parameter.Entity;
			}
			set
			{
				// The setter keeps this reference, the raw ParameterID and the parents'
				// ParameterRevision sets consistent.
				iPressNG2016.Desktop.Database.Models.Parameter previousValue = this._Parameter.Entity;
				if (((previousValue != value) 
							|| (this._Parameter.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Removing from the old set runs Parameter's detach callback, which sets
						// this property to null again. Because the reference is already null and
						// assigned, that nested call finds nothing changed and returns without
						// recursing.
						this._Parameter.Entity = null;
						previousValue.ParameterRevision.Remove(this);
					}
					// Set before joining the new set: Add runs Parameter's attach callback, which
					// assigns this same parent again; the nested call sees no change and does
					// nothing.
					this._Parameter.Entity = value;
					if ((value != null))
					{
						value.ParameterRevision.Add(this);
						// Copies the parent's key as it is now, which is 0 for a Parameter not yet
						// inserted.
						this._ParameterID = value.ParameterID;
					}
					else
					{
						// ParameterID is a NOT NULL int, so clearing the parent resets it to 0
						// rather than null.
						this._ParameterID = default(int);
					}
					this.SendPropertyChanged("Parameter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tool_ParameterRevision", Storage="_Tool", ThisKey="ToolID", OtherKey="ToolID", IsForeignKey=true)]
		public iPressNG2016.Desktop.Database.Models.Tool Tool
		{
			get
			{
				return this._Tool.Entity;
			}
			set
			{
				// Same pattern as Parameter: clear the old link, set the new one, join the new
				// parent's ParameterRevision set, then copy its ToolID.
				iPressNG2016.Desktop.Database.Models.Tool previousValue = this._Tool.Entity;
				if (((previousValue != value) 
							|| (this._Tool.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Tool.Entity = null;
						previousValue.ParameterRevision.Remove(this);
					}
					this._Tool.Entity = value;
					if ((value != null))
					{
						value.ParameterRevision.Add(this);
						this._ToolID = value.ToolID;
					}
					else
					{
						// With no tool, ToolID becomes null, which puts this revision among those
						// Parameter.GetParameterRevisions may return.
						this._ToolID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Tool");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every column or association change so a tracking context can snapshot the
		/// original values.
		/// </summary>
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
		
		/// <summary>
		/// Called by the ToolProfile set after an item is added; it points the child's
		/// ParameterRevision at this object.
		/// </summary>
		private void attach_ToolProfile(iPressNG2016.Desktop.Database.Models.ToolProfile entity)
		{
			this.SendPropertyChanging();
			entity.ParameterRevision = this;
		}
		
		/// <summary>
		/// Called after an item leaves the set; it clears the child's ParameterRevision.
		/// </summary>
		private void detach_ToolProfile(iPressNG2016.Desktop.Database.Models.ToolProfile entity)
		{
			this.SendPropertyChanging();
			entity.ParameterRevision = null;
		}
	}
}
#pragma warning restore 1591
