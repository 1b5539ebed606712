/*
 * Maps one row of the Parameter.RealTimeClock table for LINQ to SQL. The row holds an identity
 * key, a name, a note, one nullable Int setting and three nullable TinyInt settings, plus the
 * GeneralParameterization rows that refer to it by RealTimeClockID. Each setter acts only when the
 * value differs, raising PropertyChanging before storing and PropertyChanged after, so a
 * DataContext can track edits and bound views can refresh. Clone produces an unsaved copy of the
 * settings without the key or the child rows.
 */
namespace iPressNG2016.Desktop.Database.Models {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Реальное время
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.RealTimeClock")]
	public class RealTimeClock : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _RealTimeClockID;
		
		private string _RealTimeClockName;
		
		/// <summary>
		/// DaysMax is an Int column, while the three settings below are TinyInt columns mapped to
		/// byte and limited to 0..255. Assigning an int to them needs a cast, and in an unchecked
		/// context an explicit cast wraps values outside that range.
		/// </summary>
		private System.Nullable<int> _DaysMax;

		private System.Nullable<byte> _DaysBonus;

		private System.Nullable<byte> _CrimpsActivateServiceInterval;

		private System.Nullable<byte> _AutoTrackingPeriod;

		private string _Note;
		
		private EntitySet<GeneralParameterization> _GeneralParameterization;

		/// <summary>
		/// Copies every column except RealTimeClockID, which stays 0 so the copy would be inserted
		/// as a new row. The GeneralParameterization set of the copy starts empty.
		/// </summary>
		public object Clone() {
			return new RealTimeClock() {
				CrimpsActivateServiceInterval = CrimpsActivateServiceInterval,
				DaysBonus = DaysBonus,
				DaysMax = DaysMax,
				Note = Note,
				RealTimeClockName = RealTimeClockName,
				AutoTrackingPeriod = AutoTrackingPeriod
			};
		}

		public RealTimeClock()
		{
			this._GeneralParameterization = new EntitySet<GeneralParameterization>(new Action<GeneralParameterization>(this.attach_GeneralParameterization), new Action<GeneralParameterization>(this.detach_GeneralParameterization));
		}
		
		/// <summary>
		/// The database generates this key, so it is left out of INSERTs and read back after
		/// SubmitChanges through AutoSync.OnInsert. Loading a row writes the field directly through
		/// Storage, without raising events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RealTimeClockID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int RealTimeClockID
		{
			get
			{
				return this._RealTimeClockID;
			}
			set
			{
				if ((this._RealTimeClockID != value))
				{
					this.SendPropertyChanging();
					this._RealTimeClockID = value;
					this.SendPropertyChanged("RealTimeClockID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RealTimeClockName", DbType="NVarChar(256)")]
		public string RealTimeClockName
		{
			get
			{
				return this._RealTimeClockName;
			}
			set
			{
				if ((this._RealTimeClockName != value))
				{
					this.SendPropertyChanging();
					this._RealTimeClockName = value;
					this.SendPropertyChanged("RealTimeClockName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysMax", DbType="Int")]
		public System.Nullable<int> DaysMax
		{
			get
			{
				return this._DaysMax;
			}
			set
			{
				if ((this._DaysMax != value))
				{
					this.SendPropertyChanging();
					this._DaysMax = value;
					this.SendPropertyChanged("DaysMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysBonus", DbType="TinyInt")]
		public System.Nullable<byte> DaysBonus
		{
			get
			{
				return this._DaysBonus;
			}
			set
			{
				// The comparison is lifted over byte?, so setting null to null raises nothing.
				// Changing null to 0, or 0 to null, raises both events.
				if ((this._DaysBonus != value))
				{
					this.SendPropertyChanging();
					this._DaysBonus = value;
					this.SendPropertyChanged("DaysBonus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CrimpsActivateServiceInterval", DbType="TinyInt")]
		public System.Nullable<byte> CrimpsActivateServiceInterval
		{
			get
			{
				return this._CrimpsActivateServiceInterval;
			}
			set
			{
				if ((this._CrimpsActivateServiceInterval != value))
				{
					this.SendPropertyChanging();
					this._CrimpsActivateServiceInterval = value;
					this.SendPropertyChanged("CrimpsActivateServiceInterval");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutoTrackingPeriod", DbType="TinyInt")]
		public System.Nullable<byte> AutoTrackingPeriod
		{
			get
			{
				return this._AutoTrackingPeriod;
			}
			set
			{
				if ((this._AutoTrackingPeriod != value))
				{
					this.SendPropertyChanging();
					this._AutoTrackingPeriod = value;
					this.SendPropertyChanged("AutoTrackingPeriod");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RealTimeClock_GeneralParameterization", Storage="_GeneralParameterization", ThisKey="RealTimeClockID", OtherKey="RealTimeClockID")]
		public EntitySet<GeneralParameterization> GeneralParameterization
		{
			get
			{
				return this._GeneralParameterization;
			}
			set
			{
				// Assign swaps the contents of the set, running attach for each added child and
				// detach for each removed one.
				this._GeneralParameterization.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised with the single shared empty-name args object, because the tracker only needs to
		/// know that this entity is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Reports this entity as changing, then points the new child's RealTimeClock reference
		/// here so both sides of the association match. The detach callback below clears that
		/// reference when the child is removed.
		/// </summary>
		private void attach_GeneralParameterization(GeneralParameterization entity) {
			this.SendPropertyChanging();
			entity.RealTimeClock = this;
		}
		
		private void detach_GeneralParameterization(GeneralParameterization entity) {
			this.SendPropertyChanging();
			entity.RealTimeClock = null;
		}
	}

}
