/*
 * Defines LINQ to SQL entity classes for three tables in the Parameter schema: timeout types,
 * profile parameterizations and general timeout sets. Each class keeps its column values in
 * private fields and raises PropertyChanging before and PropertyChanged after every real change,
 * so a DataContext can track edits for SubmitChanges. One-to-many links are EntitySet collections
 * whose attach and detach callbacks set the child's back-reference. ProfileParameterization also
 * holds four many-to-one EntityRef links whose setters keep both sides and the matching
 * foreign-key ID field in step. Clone copies values but leaves the identity key at 0, so a clone
 * is inserted as a new row.
 */
namespace iPressNG2016.Desktop.Database.Models
{
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Maps to Parameter.TimeoutType; each row owns the Timeout rows whose TimeoutTypeID equals its
	/// key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.TimeoutType")]
	public class TimeoutType : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is used for every PropertyChanging
		/// event, so listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _TimeoutTypeID;
		
		private string _Type;
		
		private EntitySet<Timeout> _Timeout;

		/// <summary>
		/// Only Type is copied; the clone's key stays 0 and its Timeout set is the empty one made
		/// by the constructor, so no children are shared.
		/// </summary>
		public object Clone()
		{
			return new TimeoutType()
			{
				Type = this.Type
			};
		}

		public TimeoutType()
		{
			// The EntitySet calls attach_Timeout when a Timeout is added and detach_Timeout when
			// one is removed, which keeps each child's TimeoutType pointing at the collection that
			// holds it.
			this._Timeout = new EntitySet<Timeout>(new Action<Timeout>(this.attach_Timeout), new Action<Timeout>(this.detach_Timeout));
		}
		
		/// <summary>
		/// The database generates the key; AutoSync.OnInsert makes LINQ to SQL read the new
		/// identity back into this property after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutTypeID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int TimeoutTypeID
		{
			get
			{
				return this._TimeoutTypeID;
			}
			set
			{
				// Assigning the current value is a no-op: no events fire and the change tracker
				// records nothing.
				if ((this._TimeoutTypeID != value))
				{
					// Changing is raised before the field is written so the tracker can capture
					// the original values first.
					this.SendPropertyChanging();
					this._TimeoutTypeID = value;
					this.SendPropertyChanged("TimeoutTypeID");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and CanBeNull is false, so Type must be set before the row is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeoutType_Timeout", Storage="_Timeout", ThisKey="TimeoutTypeID", OtherKey="TimeoutTypeID")]
		public EntitySet<Timeout> Timeout
		{
			get
			{
				return this._Timeout;
			}
			set
			{
				// Assign replaces the set's contents, so the attach and detach callbacks run for
				// the entities that enter and leave it.
				this._Timeout.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires only when someone is subscribed; with no DataContext attached, the setters just
		/// update their fields.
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
		/// Raises Changing on this parent, then points the added child back at it.
		/// </summary>
		private void attach_Timeout(Timeout entity)
		{
			this.SendPropertyChanging();
			entity.TimeoutType = this;
		}
		
		/// <summary>
		/// Clearing the child's TimeoutType is what unlinks it from this parent.
		/// </summary>
		private void detach_Timeout(Timeout entity)
		{
			this.SendPropertyChanging();
			entity.TimeoutType = null;
		}
	}

	/// <summary>
	/// Maps to Parameter.ProfileParameterization; a row links to up to four profile rows through
	/// nullable foreign keys and owns a set of ToolProfile rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.ProfileParameterization")]
	public class ProfileParameterization : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ProfileParameterizationID;
		
		private string _ProfileParameterizationName;
		
		private string _Note;
		
		/// <summary>
		/// Stored as TinyInt, so 0 to 255 or null.
		/// </summary>
		private System.Nullable<byte> _RemoteControl;
		
		/// <summary>
		/// Each of these four nullable foreign keys is paired with an EntityRef below; assigning
		/// the reference writes its key field directly.
		/// </summary>
		private System.Nullable<int> _TimeoutSetProfileID;
		
		private System.Nullable<int> _CurrentProfileID;
		
		private System.Nullable<int> _PressDataProfileID;
		
		private System.Nullable<int> _PressureProfileID;
		
		private EntitySet<ToolProfile> _ToolProfile;
		
		private EntityRef<CurrentProfile> _CurrentProfile;
		
		private EntityRef<PressDataProfile> _PressDataProfile;
		
		private EntityRef<PressureProfile> _PressureProfile;
		
		private EntityRef<TimeoutSetProfile> _TimeoutSetProfile;

		/// <summary>
		/// All four references must be set, because each one is dereferenced to call its Clone, and
		/// the clone gets copies rather than shared profiles. Assigning them in the initializer
		/// runs the reference setters, which add the new object to each copied profile's
		/// ProfileParameterization set. ToolProfile rows are not copied and the key stays 0.
		/// </summary>
		public object Clone()
		{
			return new ProfileParameterization()
			{
				CurrentProfile = (CurrentProfile)this.CurrentProfile.Clone(),
				PressDataProfile = (PressDataProfile)this.PressDataProfile.Clone(),
				PressureProfile = (PressureProfile)this.PressureProfile.Clone(),
				ProfileParameterizationName = this.ProfileParameterizationName,
				Note = this.Note,
				TimeoutSetProfile = (TimeoutSetProfile)this.TimeoutSetProfile.Clone(),
				RemoteControl = this.RemoteControl
			};
		}
		
		public ProfileParameterization()
		{
			this._ToolProfile = new EntitySet<ToolProfile>(new Action<ToolProfile>(this.attach_ToolProfile), new Action<ToolProfile>(this.detach_ToolProfile));
			// A default EntityRef has no loaded or assigned value, so the first assignment to a
			// reference always passes its setter's test, even when that assignment is null.
			this._CurrentProfile = default(EntityRef<CurrentProfile>);
			this._PressDataProfile = default(EntityRef<PressDataProfile>);
			this._PressureProfile = default(EntityRef<PressureProfile>);
			this._TimeoutSetProfile = default(EntityRef<TimeoutSetProfile>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfileParameterizationID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ProfileParameterizationID
		{
			get
			{
				return this._ProfileParameterizationID;
			}
			set
			{
				if ((this._ProfileParameterizationID != value))
				{
					this.SendPropertyChanging();
					this._ProfileParameterizationID = value;
					this.SendPropertyChanged("ProfileParameterizationID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfileParameterizationName", DbType="NVarChar(256)")]
		public string ProfileParameterizationName
		{
			get
			{
				return this._ProfileParameterizationName;
			}
			set
			{
				if ((this._ProfileParameterizationName != value))
				{
					this.SendPropertyChanging();
					this._ProfileParameterizationName = value;
					this.SendPropertyChanged("ProfileParameterizationName");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemoteControl", DbType="TinyInt")]
		public System.Nullable<byte> RemoteControl
		{
			get
			{
				return this._RemoteControl;
			}
			set
			{
				if ((this._RemoteControl != value))
				{
					this.SendPropertyChanging();
					this._RemoteControl = value;
					this.SendPropertyChanged("RemoteControl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutSetProfileID", DbType="Int")]
		public System.Nullable<int> TimeoutSetProfileID
		{
			get
			{
				return this._TimeoutSetProfileID;
			}
			set
			{
				if ((this._TimeoutSetProfileID != value))
				{
					// Once the reference has been loaded or assigned, the key cannot be changed on
					// its own: set the TimeoutSetProfile property instead, which updates the key
					// itself. The other three ID setters use the same guard.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentProfileID", DbType="Int")]
		public System.Nullable<int> CurrentProfileID
		{
			get
			{
				return this._CurrentProfileID;
			}
			set
			{
				if ((this._CurrentProfileID != value))
				{
					if (this._CurrentProfile.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CurrentProfileID = value;
					this.SendPropertyChanged("CurrentProfileID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressDataProfileID", DbType="Int")]
		public System.Nullable<int> PressDataProfileID
		{
			get
			{
				return this._PressDataProfileID;
			}
			set
			{
				if ((this._PressDataProfileID != value))
				{
					if (this._PressDataProfile.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PressDataProfileID = value;
					this.SendPropertyChanged("PressDataProfileID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureProfileID", DbType="Int")]
		public System.Nullable<int> PressureProfileID
		{
			get
			{
				return this._PressureProfileID;
			}
			set
			{
				if ((this._PressureProfileID != value))
				{
					if (this._PressureProfile.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PressureProfileID = value;
					this.SendPropertyChanged("PressureProfileID");
				}
			}
		}
		
		/// <summary>
		/// Rows in ToolProfile whose ProfileParameterizationID matches this key; kept in step by
		/// attach_ToolProfile and detach_ToolProfile.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProfileParameterization_ToolProfile", Storage="_ToolProfile", ThisKey="ProfileParameterizationID", OtherKey="ProfileParameterizationID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrentProfile_ProfileParameterization", Storage="_CurrentProfile", ThisKey="CurrentProfileID", OtherKey="CurrentProfileID", IsForeignKey=true)]
		public CurrentProfile CurrentProfile
		{
			get
			{
				return this._CurrentProfile.Entity;
			}
			set
			{
				// The body runs when the new value differs or nothing has been loaded or assigned
				// yet. In that second case it runs even for the same value, so a first null
				// assignment still marks the reference as assigned.
				CurrentProfile previousValue = this._CurrentProfile.Entity;
				if (((previousValue != value) 
							|| (this._CurrentProfile.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before the old parent's collection is changed, so any
						// re-entry into this setter during Remove finds no previous value and a
						// null value, and the test above stops it.
						this._CurrentProfile.Entity = null;
						previousValue.ProfileParameterization.Remove(this);
					}
					// Entity is set before Add, so if Add re-enters with this same value the test
					// above sees no difference and stops.
					this._CurrentProfile.Entity = value;
					if ((value != null))
					{
						value.ProfileParameterization.Add(this);
						// The key field is written directly, not through CurrentProfileID, because
						// that setter would now throw with the reference assigned. For example, a
						// profile whose CurrentProfileID is 7 leaves this row holding 7.
						this._CurrentProfileID = value.CurrentProfileID;
					}
					else
					{
						// Removing the reference also clears the foreign key to null.
						this._CurrentProfileID = default(Nullable<int>);
					}
					// Only the reference's name is reported; no PropertyChanged event is raised
					// for CurrentProfileID, though its field has changed.
					this.SendPropertyChanged("CurrentProfile");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PressDataProfile_ProfileParameterization", Storage="_PressDataProfile", ThisKey="PressDataProfileID", OtherKey="PressDataProfileID", IsForeignKey=true)]
		public PressDataProfile PressDataProfile
		{
			get
			{
				return this._PressDataProfile.Entity;
			}
			set
			{
				// Same steps as CurrentProfile: unlink the old profile, link the new one, then
				// copy its PressDataProfileID or clear it to null.
				PressDataProfile previousValue = this._PressDataProfile.Entity;
				if (((previousValue != value) 
							|| (this._PressDataProfile.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PressDataProfile.Entity = null;
						previousValue.ProfileParameterization.Remove(this);
					}
					this._PressDataProfile.Entity = value;
					if ((value != null))
					{
						value.ProfileParameterization.Add(this);
						this._PressDataProfileID = value.PressDataProfileID;
					}
					else
					{
						this._PressDataProfileID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PressDataProfile");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PressureProfile_ProfileParameterization", Storage="_PressureProfile", ThisKey="PressureProfileID", OtherKey="PressureProfileID", IsForeignKey=true)]
		public PressureProfile PressureProfile
		{
			get
			{
				return this._PressureProfile.Entity;
			}
			set
			{
				// Same steps as CurrentProfile, keeping PressureProfileID in step with the
				// reference.
				PressureProfile previousValue = this._PressureProfile.Entity;
				if (((previousValue != value) 
							|| (this._PressureProfile.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PressureProfile.Entity = null;
						previousValue.ProfileParameterization.Remove(this);
					}
					this._PressureProfile.Entity = value;
					if ((value != null))
					{
						value.ProfileParameterization.Add(this);
						this._PressureProfileID = value.PressureProfileID;
					}
					else
					{
						this._PressureProfileID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PressureProfile");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeoutSetProfile_ProfileParameterization", Storage="_TimeoutSetProfile", ThisKey="TimeoutSetProfileID", OtherKey="TimeoutSetProfileID", IsForeignKey=true)]
		public TimeoutSetProfile TimeoutSetProfile
		{
			get
			{
				return this._TimeoutSetProfile.Entity;
			}
			set
			{
				// Same steps as CurrentProfile, keeping TimeoutSetProfileID in step with the
				// reference.
				TimeoutSetProfile previousValue = this._TimeoutSetProfile.Entity;
				if (((previousValue != value) 
							|| (this._TimeoutSetProfile.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TimeoutSetProfile.Entity = null;
						previousValue.ProfileParameterization.Remove(this);
					}
					this._TimeoutSetProfile.Entity = value;
					if ((value != null))
					{
						value.ProfileParameterization.Add(this);
						this._TimeoutSetProfileID = value.TimeoutSetProfileID;
					}
					else
					{
						this._TimeoutSetProfileID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TimeoutSetProfile");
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
		
		/// <summary>
		/// Runs when a ToolProfile is added to the set; it points the child's reference back at
		/// this row.
		/// </summary>
		private void attach_ToolProfile(ToolProfile entity)
		{
			this.SendPropertyChanging();
			entity.ProfileParameterization = this;
		}
		
		/// <summary>
		/// Runs on removal; clearing the child's reference unlinks it from this row.
		/// </summary>
		private void detach_ToolProfile(ToolProfile entity)
		{
			this.SendPropertyChanging();
			entity.ProfileParameterization = null;
		}
	}

	/// <summary>
	/// Maps to Parameter.TimeoutSetGeneral, a named pair of integer timeout bounds that
	/// GeneralParameterization rows refer to.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.TimeoutSetGeneral")]
	public class TimeoutSetGeneral : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _TimeoutSetGeneralID;
		
		private string _TimeoutSetGeneralName;
		
		private string _Note;
		
		/// <summary>
		/// Both bounds are NOT NULL ints that default to 0; nothing in this class keeps
		/// TimeoutValueMin at or below TimeoutValueMax.
		/// </summary>
		private int _TimeoutValueMin;
		
		private int _TimeoutValueMax;
		
		private EntitySet<GeneralParameterization> _GeneralParameterization;

		/// <summary>
		/// Copies the name, Note and the two bounds. The ID stays 0 for a new identity on insert,
		/// and the GeneralParameterization set starts empty.
		/// </summary>
		public object Clone()
		{
			return new TimeoutSetGeneral()
			{
				TimeoutSetGeneralName = this.TimeoutSetGeneralName,
				Note = this.Note,
				TimeoutValueMax = this.TimeoutValueMax,
				TimeoutValueMin = this.TimeoutValueMin
			};
		}
		
		public TimeoutSetGeneral()
		{
			// The callbacks keep each GeneralParameterization's TimeoutSetGeneral reference in
			// step with membership in this set.
			this._GeneralParameterization = new EntitySet<GeneralParameterization>(new Action<GeneralParameterization>(this.attach_GeneralParameterization), new Action<GeneralParameterization>(this.detach_GeneralParameterization));
		}
		
		/// <summary>
		/// Identity key filled in by the database on insert and copied back by AutoSync.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutSetGeneralID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int TimeoutSetGeneralID
		{
			get
			{
				return this._TimeoutSetGeneralID;
			}
			set
			{
				if ((this._TimeoutSetGeneralID != value))
				{
					this.SendPropertyChanging();
					this._TimeoutSetGeneralID = value;
					this.SendPropertyChanged("TimeoutSetGeneralID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutSetGeneralName", DbType="NVarChar(256)")]
		public string TimeoutSetGeneralName
		{
			get
			{
				return this._TimeoutSetGeneralName;
			}
			set
			{
				if ((this._TimeoutSetGeneralName != value))
				{
					this.SendPropertyChanging();
					this._TimeoutSetGeneralName = value;
					this.SendPropertyChanged("TimeoutSetGeneralName");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutValueMin", DbType="Int NOT NULL")]
		public int TimeoutValueMin
		{
			get
			{
				return this._TimeoutValueMin;
			}
			set
			{
				if ((this._TimeoutValueMin != value))
				{
					this.SendPropertyChanging();
					this._TimeoutValueMin = value;
					this.SendPropertyChanged("TimeoutValueMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeoutValueMax", DbType="Int NOT NULL")]
		public int TimeoutValueMax
		{
			get
			{
				return this._TimeoutValueMax;
			}
			set
			{
				if ((this._TimeoutValueMax != value))
				{
					this.SendPropertyChanging();
					this._TimeoutValueMax = value;
					this.SendPropertyChanged("TimeoutValueMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeoutSetGeneral_GeneralParameterization", Storage="_GeneralParameterization", ThisKey="TimeoutSetGeneralID", OtherKey="TimeoutSetGeneralID")]
		public EntitySet<GeneralParameterization> GeneralParameterization
		{
			get
			{
				return this._GeneralParameterization;
			}
			set
			{
				// Assign swaps the set's contents, and the callbacks relink every entity that is
				// added or removed.
				this._GeneralParameterization.Assign(value);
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
		
		/// <summary>
		/// Raises Changing on this parent, then sets the child's reference to this set.
		/// </summary>
		private void attach_GeneralParameterization(GeneralParameterization entity)
		{
			this.SendPropertyChanging();
			entity.TimeoutSetGeneral = this;
		}
		
		/// <summary>
		/// Clearing the child's TimeoutSetGeneral is what detaches it from this row.
		/// </summary>
		private void detach_GeneralParameterization(GeneralParameterization entity)
		{
			this.SendPropertyChanging();
			entity.TimeoutSetGeneral = null;
		}
	}
}
