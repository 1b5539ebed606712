/*
 * Maps one row of the Parameter.CurrentGeneral table to an object for LINQ to SQL. The row holds
 * an identity key, a name, a note, nullable integer limits in Min/Max pairs, and the set of
 * GeneralParameterization rows that refer to it by CurrentGeneralID. Every column setter follows
 * the same order: return early if the value is unchanged, raise PropertyChanging, store the value,
 * then raise PropertyChanged. That order lets a DataContext capture old values before they change
 * and lets bound views re-read the new one. The constructor wires the child set to attach and
 * detach callbacks that keep each child's back-reference in step.
 */
namespace iPressNG2016.Desktop.Database.Models {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.CurrentGeneral")]
	public class CurrentGeneral : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One cached instance is shared by every object and every setter. PropertyChanging carries
		/// an empty property name because the change tracker only needs to know that the object is
		/// about to change, not which member changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds the database identity. It stays 0 on a new object until an insert is submitted and
		/// the generated value is read back, as set by the mapping on CurrentGeneralID.
		/// </summary>
		private int _CurrentGeneralID;
		
		private string _CurrentGeneralName;
		
		/// <summary>
		/// These fields are nullable because their columns accept NULL, and null means no value is
		/// stored. Nothing in the class checks one member of a Min/Max pair against the other.
		/// </summary>
		private System.Nullable<int> _CurrentBorderLowerMin;
		
		private System.Nullable<int> _CurrentBorderLowerMax;
		
		/// <summary>
		/// SmallInt columns map to short, so the sample counts range from -32768 to 32767, and an
		/// int value must be cast before it is assigned.
		/// </summary>
		private System.Nullable<short> _CurrentBorderLowerSamplesMin;
		
		private System.Nullable<short> _CurrentBorderLowerSamplesMax;
		
		private System.Nullable<int> _CurrentBorderUpperMin;
		
		private System.Nullable<int> _CurrentBorderUpperMax;
		
		private System.Nullable<short> _CurrentBorderUpperSamplesMin;
		
		private System.Nullable<short> _CurrentBorderUpperSamplesMax;
		
		private System.Nullable<int> _CurrentFuseMin;
		
		private System.Nullable<int> _CurrentFuseMax;
		
		private System.Nullable<short> _CurrentFuseSamplesMin;
		
		private System.Nullable<short> _CurrentFuseSamplesMax;
		
		private System.Nullable<int> _CalibrationMinMin;
		
		private System.Nullable<int> _CalibrationMinMax;
		
		private System.Nullable<int> _CalibrationMaxMin;
		
		private System.Nullable<int> _CalibrationMaxMax;
		
		private System.Nullable<int> _CalibrationOffsetMin;
		
		private System.Nullable<int> _CalibrationOffsetMax;
		
		private string _Note;
		
		/// <summary>
		/// Holds the child rows linked through CurrentGeneralID. The set object is created once in
		/// the constructor, and the property setter only replaces its contents.
		/// </summary>
		private EntitySet<GeneralParameterization> _GeneralParameterization;

		/// <summary>
		/// Returns a new entity with the same name, note and limit values. CurrentGeneralID is not
		/// copied, so the copy keeps 0 and gets its own identity if it is inserted. The
		/// GeneralParameterization set is not copied either, so the copy starts with no children.
		/// The values pass through the public setters, but the new object has no handlers yet, so
		/// no events reach anyone.
		/// </summary>
		public object Clone() {
			return new CurrentGeneral() {
				CalibrationMaxMax = CalibrationMaxMax,
				CalibrationMaxMin = CalibrationMaxMin,
				CalibrationMinMax = CalibrationMinMax,
				CalibrationMinMin = CalibrationMinMin,
				CalibrationOffsetMax = CalibrationOffsetMax,
				CalibrationOffsetMin = CalibrationOffsetMin,
				CurrentBorderLowerMax = CurrentBorderLowerMax,
				CurrentBorderLowerMin = CurrentBorderLowerMin,
				CurrentBorderLowerSamplesMax = CurrentBorderLowerSamplesMax,
				CurrentBorderLowerSamplesMin = CurrentBorderLowerSamplesMin,
				CurrentBorderUpperMax = CurrentBorderUpperMax,
				CurrentBorderUpperMin = CurrentBorderUpperMin,
				CurrentBorderUpperSamplesMax = CurrentBorderUpperSamplesMax,
				CurrentBorderUpperSamplesMin = CurrentBorderUpperSamplesMin,
				CurrentFuseMax = CurrentFuseMax,
				CurrentFuseMin = CurrentFuseMin,
				CurrentFuseSamplesMax = CurrentFuseSamplesMax,
				CurrentFuseSamplesMin = CurrentFuseSamplesMin,
				CurrentGeneralName = CurrentGeneralName,
				Note = Note
			};
		}

		/// <summary>
		/// Builds the child collection with attach and detach callbacks. EntitySet invokes these
		/// whenever an entity is added to or removed from the set, including through the
		/// GeneralParameterization setter.
		/// </summary>
		public CurrentGeneral()
		{
			this._GeneralParameterization = new EntitySet<GeneralParameterization>(new Action<GeneralParameterization>(this.attach_GeneralParameterization), new Action<GeneralParameterization>(this.detach_GeneralParameterization));
		}
		
		/// <summary>
		/// The database generates this key. IsDbGenerated keeps it out of INSERT statements, and
		/// AutoSync.OnInsert reads the new value back after SubmitChanges. Because Storage names
		/// the field, LINQ to SQL writes that field directly when it loads or syncs a row, so those
		/// writes raise no change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentGeneralID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CurrentGeneralID
		{
			get
			{
				return this._CurrentGeneralID;
			}
			set
			{
				// Equal values return early, so reassigning the current ID raises neither event
				// and does not mark the entity as changed.
				if ((this._CurrentGeneralID != value))
				{
					this.SendPropertyChanging();
					this._CurrentGeneralID = value;
					this.SendPropertyChanged("CurrentGeneralID");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(256) limits the stored name to 256 characters, but the setter itself accepts a
		/// string of any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentGeneralName", DbType="NVarChar(256)")]
		public string CurrentGeneralName
		{
			get
			{
				return this._CurrentGeneralName;
			}
			set
			{
				// String != compares content, so assigning an equal string held in a different
				// instance does nothing. Two nulls also count as equal.
				if ((this._CurrentGeneralName != value))
				{
					this.SendPropertyChanging();
					this._CurrentGeneralName = value;
					this.SendPropertyChanged("CurrentGeneralName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderLowerMin", DbType="Int")]
		public System.Nullable<int> CurrentBorderLowerMin
		{
			get
			{
				return this._CurrentBorderLowerMin;
			}
			set
			{
				// The comparison is lifted over Nullable<int>, so null equals null but null does
				// not equal 0. Setting 0 on a null field raises both events, and so does clearing
				// a value to null, but reassigning null to null raises nothing.
				if ((this._CurrentBorderLowerMin != value))
				{
					// PropertyChanging is raised before the field is written so that a DataContext
					// tracking this object can still capture the original value.
					this.SendPropertyChanging();
					this._CurrentBorderLowerMin = value;
					// The string passed must match the property name exactly, because handlers use
					// it to know which value to re-read. Every column setter below repeats this
					// pattern.
					this.SendPropertyChanged("CurrentBorderLowerMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderLowerMax", DbType="Int")]
		public System.Nullable<int> CurrentBorderLowerMax
		{
			get
			{
				return this._CurrentBorderLowerMax;
			}
			set
			{
				if ((this._CurrentBorderLowerMax != value))
				{
					this.SendPropertyChanging();
					this._CurrentBorderLowerMax = value;
					this.SendPropertyChanged("CurrentBorderLowerMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderLowerSamplesMin", DbType="SmallInt")]
		public System.Nullable<short> CurrentBorderLowerSamplesMin
		{
			get
			{
				return this._CurrentBorderLowerSamplesMin;
			}
			set
			{
				if ((this._CurrentBorderLowerSamplesMin != value))
				{
					this.SendPropertyChanging();
					this._CurrentBorderLowerSamplesMin = value;
					this.SendPropertyChanged("CurrentBorderLowerSamplesMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderLowerSamplesMax", DbType="SmallInt")]
		public System.Nullable<short> CurrentBorderLowerSamplesMax
		{
			get
			{
				return this._CurrentBorderLowerSamplesMax;
			}
			set
			{
				if ((this._CurrentBorderLowerSamplesMax != value))
				{
					this.SendPropertyChanging();
					this._CurrentBorderLowerSamplesMax = value;
					this.SendPropertyChanged("CurrentBorderLowerSamplesMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderUpperMin", DbType="Int")]
		public System.Nullable<int> CurrentBorderUpperMin
		{
			get
			{
				return this._CurrentBorderUpperMin;
			}
			set
			{
				if ((this._CurrentBorderUpperMin != value))
				{
					this.SendPropertyChanging();
					this._CurrentBorderUpperMin = value;
					this.SendPropertyChanged("CurrentBorderUpperMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderUpperMax", DbType="Int")]
		public System.Nullable<int> CurrentBorderUpperMax
		{
			get
			{
				return this._CurrentBorderUpperMax;
			}
			set
			{
				if ((this._CurrentBorderUpperMax != value))
				{
					this.SendPropertyChanging();
					this._CurrentBorderUpperMax = value;
					this.SendPropertyChanged("CurrentBorderUpperMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderUpperSamplesMin", DbType="SmallInt")]
		public System.Nullable<short> CurrentBorderUpperSamplesMin
		{
			get
			{
				return this._CurrentBorderUpperSamplesMin;
			}
			set
			{
				if ((this._CurrentBorderUpperSamplesMin != value))
				{
					this.SendPropertyChanging();
					this._CurrentBorderUpperSamplesMin = value;
					this.SendPropertyChanged("CurrentBorderUpperSamplesMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentBorderUpperSamplesMax", DbType="SmallInt")]
		public System.Nullable<short> CurrentBorderUpperSamplesMax
		{
			get
			{
				return this._CurrentBorderUpperSamplesMax;
			}
			set
			{
				if ((this._CurrentBorderUpperSamplesMax != value))
				{
					this.SendPropertyChanging();
					this._CurrentBorderUpperSamplesMax = value;
					this.SendPropertyChanged("CurrentBorderUpperSamplesMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentFuseMin", DbType="Int")]
		public System.Nullable<int> CurrentFuseMin
		{
			get
			{
				return this._CurrentFuseMin;
			}
			set
			{
				if ((this._CurrentFuseMin != value))
				{
					this.SendPropertyChanging();
					this._CurrentFuseMin = value;
					this.SendPropertyChanged("CurrentFuseMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentFuseMax", DbType="Int")]
		public System.Nullable<int> CurrentFuseMax
		{
			get
			{
				return this._CurrentFuseMax;
			}
			set
			{
				if ((this._CurrentFuseMax != value))
				{
					this.SendPropertyChanging();
					this._CurrentFuseMax = value;
					this.SendPropertyChanged("CurrentFuseMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentFuseSamplesMin", DbType="SmallInt")]
		public System.Nullable<short> CurrentFuseSamplesMin
		{
			get
			{
				return this._CurrentFuseSamplesMin;
			}
			set
			{
				if ((this._CurrentFuseSamplesMin != value))
				{
					this.SendPropertyChanging();
					this._CurrentFuseSamplesMin = value;
					this.SendPropertyChanged("CurrentFuseSamplesMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentFuseSamplesMax", DbType="SmallInt")]
		public System.Nullable<short> CurrentFuseSamplesMax
		{
			get
			{
				return this._CurrentFuseSamplesMax;
			}
			set
			{
				if ((this._CurrentFuseSamplesMax != value))
				{
					this.SendPropertyChanging();
					this._CurrentFuseSamplesMax = value;
					this.SendPropertyChanged("CurrentFuseSamplesMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationMinMin", DbType="Int")]
		public System.Nullable<int> CalibrationMinMin
		{
			get
			{
				return this._CalibrationMinMin;
			}
			set
			{
				if ((this._CalibrationMinMin != value))
				{
					this.SendPropertyChanging();
					this._CalibrationMinMin = value;
					this.SendPropertyChanged("CalibrationMinMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationMinMax", DbType="Int")]
		public System.Nullable<int> CalibrationMinMax
		{
			get
			{
				return this._CalibrationMinMax;
			}
			set
			{
				if ((this._CalibrationMinMax != value))
				{
					this.SendPropertyChanging();
					this._CalibrationMinMax = value;
					this.SendPropertyChanged("CalibrationMinMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationMaxMin", DbType="Int")]
		public System.Nullable<int> CalibrationMaxMin
		{
			get
			{
				return this._CalibrationMaxMin;
			}
			set
			{
				if ((this._CalibrationMaxMin != value))
				{
					this.SendPropertyChanging();
					this._CalibrationMaxMin = value;
					this.SendPropertyChanged("CalibrationMaxMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationMaxMax", DbType="Int")]
		public System.Nullable<int> CalibrationMaxMax
		{
			get
			{
				return this._CalibrationMaxMax;
			}
			set
			{
				if ((this._CalibrationMaxMax != value))
				{
					this.SendPropertyChanging();
					this._CalibrationMaxMax = value;
					this.SendPropertyChanged("CalibrationMaxMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationOffsetMin", DbType="Int")]
		public System.Nullable<int> CalibrationOffsetMin
		{
			get
			{
				return this._CalibrationOffsetMin;
			}
			set
			{
				if ((this._CalibrationOffsetMin != value))
				{
					this.SendPropertyChanging();
					this._CalibrationOffsetMin = value;
					this.SendPropertyChanged("CalibrationOffsetMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalibrationOffsetMax", DbType="Int")]
		public System.Nullable<int> CalibrationOffsetMax
		{
			get
			{
				return this._CalibrationOffsetMax;
			}
			set
			{
				if ((this._CalibrationOffsetMax != value))
				{
					this.SendPropertyChanging();
					this._CalibrationOffsetMax = value;
					this.SendPropertyChanged("CalibrationOffsetMax");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrentGeneral_GeneralParameterization", Storage="_GeneralParameterization", ThisKey="CurrentGeneralID", OtherKey="CurrentGeneralID")]
		public EntitySet<GeneralParameterization> GeneralParameterization
		{
			get
			{
				return this._GeneralParameterization;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object
				// itself. The attach and detach callbacks therefore run for each child added or
				// removed, and the association stays wired to this entity.
				this._GeneralParameterization.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter and both association callbacks call this method. It does nothing when no
		/// handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared empty args used for PropertyChanging, this creates new event args on
		/// every call, carrying the name of the changed property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when a child is added to the set. This object is reported as changing first so the
		/// tracker records it, then the child's CurrentGeneral reference is pointed here so both
		/// ends of the association agree.
		/// </summary>
		private void attach_GeneralParameterization(GeneralParameterization entity) {
			this.SendPropertyChanging();
			entity.CurrentGeneral = this;
		}
		
		/// <summary>
		/// Runs when a child is removed from the set. After raising PropertyChanging, it clears the
		/// child's reference back to this entity, mirroring the attach callback.
		/// </summary>
		private void detach_GeneralParameterization(GeneralParameterization entity) {
			this.SendPropertyChanging();
			entity.CurrentGeneral = null;
		}
	}

}
