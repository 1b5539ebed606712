/*
 * Holds one row of the Parameter.PressureGeneral table as a LINQ to SQL entity, with paired
 * Min/Max columns and a one-to-many link to GeneralParameterization rows. Every column setter
 * follows the same sequence: it compares the new value with the stored one, raises
 * PropertyChanging, writes the field and then raises PropertyChanged with the property name. A
 * DataContext tracking this object relies on that sequence to detect edits, and bound UI relies on
 * it to refresh. The constructor wires the child EntitySet to attach and detach callbacks that
 * keep each child's back reference pointing at its owner. Clone produces an unsaved copy of the
 * column values without the key or the children.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace iPressNG2016.Desktop.Database.Models
{
	/// <summary>
	/// The table name maps this class to the PressureGeneral table in the Parameter schema, so the
	/// class and its column attributes must match that table's shape.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.PressureGeneral")]
	public class PressureGeneral : ICloneable,
		INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Backing field for the identity key; it keeps its default of 0 until the database assigns
		/// a value on insert.
		/// </summary>
		private int _PressureGeneralID;
		
		private string _PressureGeneralName;
		
		private string _Note;
		
		/// <summary>
		/// The Storage names in the column attributes point LINQ to SQL at fields like this one, so
		/// loading a row writes the fields directly and raises no change events.
		/// </summary>
		private System.Nullable<decimal> _PressureBorderLowerMin;
		
		private System.Nullable<decimal> _PressureBorderLowerMax;
		
		/// <summary>
		/// Sample counts use nullable short because the column is SmallInt, which covers -32768 to
		/// 32767; a null here stands for a database NULL.
		/// </summary>
		private System.Nullable<short> _PressureBorderLowerSamplesMin;
		
		private System.Nullable<short> _PressureBorderLowerSamplesMax;
		
		private System.Nullable<decimal> _PressureBorderUpperMin;
		
		private System.Nullable<decimal> _PressureBorderUpperMax;
		
		private System.Nullable<short> _PressureBorderUpperSamplesMin;
		
		private System.Nullable<short> _PressureBorderUpperSamplesMax;
		
		private System.Nullable<short> _PressureHistoryOffsetMin;
		
		private System.Nullable<short> _PressureHistoryOffsetMax;
		
		private System.Nullable<decimal> _MinPressureMin;
		
		private System.Nullable<decimal> _MinPressureMax;
		
		private System.Nullable<decimal> _BurstPressureMin;
		
		private System.Nullable<decimal> _BurstPressureMax;
		
		private System.Nullable<decimal> _HoldPressureMin;
		
		private System.Nullable<decimal> _HoldPressureMax;
		
		private System.Nullable<decimal> _CustomPressureBorder1Min;
		
		private System.Nullable<decimal> _CustomPressureBorder1Max;
		
		private System.Nullable<short> _PressureUnitMin;
		
		private System.Nullable<short> _PressureUnitMax;
		
		/// <summary>
		/// Holds the child rows that share this row's PressureGeneralID; it is created in the
		/// constructor and is never replaced, only refilled.
		/// </summary>
		private EntitySet<GeneralParameterization> _GeneralParameterization;

        /// <summary>
        /// Copies every mapped column except PressureGeneralID, so the copy has key 0 and is
        /// treated as a new row if it is inserted. The copy gets its own empty
        /// GeneralParameterization set from the constructor, and no children are carried over.
        /// </summary>
        public object Clone()
        {
            // The initializer goes through the public setters, so it raises change events on the
            // new object; nothing can be subscribed to it yet, so no handler runs.
            return new PressureGeneral
            {
                BurstPressureMax = this.BurstPressureMax,
                BurstPressureMin = this.BurstPressureMin,
                HoldPressureMax = this.HoldPressureMax,
                HoldPressureMin = this.HoldPressureMin,
                MinPressureMax = this.MinPressureMax,
                MinPressureMin = this.MinPressureMin,
                Note = this.Note,
                PressureBorderLowerMax = this.PressureBorderLowerMax,
                PressureBorderLowerMin = this.PressureBorderLowerMin,
                PressureBorderLowerSamplesMax = this.PressureBorderLowerSamplesMax,
                PressureBorderLowerSamplesMin = this.PressureBorderLowerSamplesMin,
                PressureBorderUpperMax = this.PressureBorderUpperMax,
                PressureBorderUpperMin = this.PressureBorderUpperMin,
                PressureBorderUpperSamplesMax = this.PressureBorderUpperSamplesMax,
                PressureBorderUpperSamplesMin = this.PressureBorderUpperSamplesMin,
                PressureGeneralName = this.PressureGeneralName,
                PressureHistoryOffsetMax = this.PressureHistoryOffsetMax,
                PressureHistoryOffsetMin = this.PressureHistoryOffsetMin,
                PressureUnitMax = this.PressureUnitMax,
                PressureUnitMin = this.PressureUnitMin,
                CustomPressureBorder1Max = this.CustomPressureBorder1Max,
                CustomPressureBorder1Min = this.CustomPressureBorder1Min
            };
        }
		
		/// <summary>
		/// Any code that creates this entity, Clone included, goes through this constructor, so the
		/// child set is always non-null afterwards.
		/// </summary>
		public PressureGeneral()
		{
			// The two callbacks run whenever an entity is added to or removed from the set,
			// keeping the child's PressureGeneral reference consistent with set membership.
			this._GeneralParameterization = new EntitySet<GeneralParameterization>(new Action<GeneralParameterization>(this.attach_GeneralParameterization), new Action<GeneralParameterization>(this.detach_GeneralParameterization));
		}
		
		/// <summary>
		/// The database generates this value as an IDENTITY. AutoSync.OnInsert makes the
		/// DataContext read the new value back into _PressureGeneralID after SubmitChanges inserts
		/// the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureGeneralID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PressureGeneralID
		{
			get
			{
				return this._PressureGeneralID;
			}
			set
			{
				// An assignment with an equal value returns without raising events, so the
				// DataContext sees no change and bound controls do not refresh.
				if ((this._PressureGeneralID != value))
				{
					// PropertyChanging must fire before the field changes, because a tracking
					// DataContext uses it to record the original state.
					this.SendPropertyChanging();
					this._PressureGeneralID = value;
					// PropertyChanged fires only after the write, so handlers that read the
					// property see the new value.
					this.SendPropertyChanged("PressureGeneralID");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(256) limits the name to 256 characters in the database; the setter itself does
		/// not enforce that length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureGeneralName", DbType="NVarChar(256)")]
		public string PressureGeneralName
		{
			get
			{
				return this._PressureGeneralName;
			}
			set
			{
				// String comparison with != compares values, so assigning an equal but separate
				// string instance does not count as a change.
				if ((this._PressureGeneralName != value))
				{
					this.SendPropertyChanging();
					this._PressureGeneralName = value;
					this.SendPropertyChanged("PressureGeneralName");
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
		/// Decimal(7,2) allows seven digits with two after the point, so the largest storable
		/// magnitude is 99999.99. The decimal type can hold more, but the database would reject or
		/// round such a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderLowerMin", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> PressureBorderLowerMin
		{
			get
			{
				return this._PressureBorderLowerMin;
			}
			set
			{
				// Comparing nullables with != treats two nulls as equal and null against any
				// number as different. For example, changing null to 0.00 raises both events,
				// while setting null to null raises none.
				if ((this._PressureBorderLowerMin != value))
				{
					this.SendPropertyChanging();
					this._PressureBorderLowerMin = value;
					this.SendPropertyChanged("PressureBorderLowerMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderLowerMax", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> PressureBorderLowerMax
		{
			get
			{
				return this._PressureBorderLowerMax;
			}
			set
			{
				if ((this._PressureBorderLowerMax != value))
				{
					this.SendPropertyChanging();
					this._PressureBorderLowerMax = value;
					this.SendPropertyChanged("PressureBorderLowerMax");
				}
			}
		}
		
		/// <summary>
		/// Follows the same changing, write and changed sequence as the decimal columns, here over
		/// a SmallInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderLowerSamplesMin", DbType="SmallInt")]
		public System.Nullable<short> PressureBorderLowerSamplesMin
		{
			get
			{
				return this._PressureBorderLowerSamplesMin;
			}
			set
			{
				if ((this._PressureBorderLowerSamplesMin != value))
				{
					this.SendPropertyChanging();
					this._PressureBorderLowerSamplesMin = value;
					this.SendPropertyChanged("PressureBorderLowerSamplesMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderLowerSamplesMax", DbType="SmallInt")]
		public System.Nullable<short> PressureBorderLowerSamplesMax
		{
			get
			{
				return this._PressureBorderLowerSamplesMax;
			}
			set
			{
				if ((this._PressureBorderLowerSamplesMax != value))
				{
					this.SendPropertyChanging();
					this._PressureBorderLowerSamplesMax = value;
					this.SendPropertyChanged("PressureBorderLowerSamplesMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderUpperMin", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> PressureBorderUpperMin
		{
			get
			{
				return this._PressureBorderUpperMin;
			}
			set
			{
				if ((this._PressureBorderUpperMin != value))
				{
					this.SendPropertyChanging();
					this._PressureBorderUpperMin = value;
					this.SendPropertyChanged("PressureBorderUpperMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderUpperMax", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> PressureBorderUpperMax
		{
			get
			{
				return this._PressureBorderUpperMax;
			}
			set
			{
				if ((this._PressureBorderUpperMax != value))
				{
					this.SendPropertyChanging();
					this._PressureBorderUpperMax = value;
					this.SendPropertyChanged("PressureBorderUpperMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderUpperSamplesMin", DbType="SmallInt")]
		public System.Nullable<short> PressureBorderUpperSamplesMin
		{
			get
			{
				return this._PressureBorderUpperSamplesMin;
			}
			set
			{
				if ((this._PressureBorderUpperSamplesMin != value))
				{
					this.SendPropertyChanging();
					this._PressureBorderUpperSamplesMin = value;
					this.SendPropertyChanged("PressureBorderUpperSamplesMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureBorderUpperSamplesMax", DbType="SmallInt")]
		public System.Nullable<short> PressureBorderUpperSamplesMax
		{
			get
			{
				return this._PressureBorderUpperSamplesMax;
			}
			set
			{
				if ((this._PressureBorderUpperSamplesMax != value))
				{
					this.SendPropertyChanging();
					this._PressureBorderUpperSamplesMax = value;
					this.SendPropertyChanged("PressureBorderUpperSamplesMax");
				}
			}
		}
		
		/// <summary>
		/// PressureHistoryOffsetMin and PressureHistoryOffsetMax form another nullable SmallInt
		/// pair and follow the same setter sequence.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureHistoryOffsetMin", DbType="SmallInt")]
		public System.Nullable<short> PressureHistoryOffsetMin
		{
			get
			{
				return this._PressureHistoryOffsetMin;
			}
			set
			{
				if ((this._PressureHistoryOffsetMin != value))
				{
					this.SendPropertyChanging();
					this._PressureHistoryOffsetMin = value;
					this.SendPropertyChanged("PressureHistoryOffsetMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureHistoryOffsetMax", DbType="SmallInt")]
		public System.Nullable<short> PressureHistoryOffsetMax
		{
			get
			{
				return this._PressureHistoryOffsetMax;
			}
			set
			{
				if ((this._PressureHistoryOffsetMax != value))
				{
					this.SendPropertyChanging();
					this._PressureHistoryOffsetMax = value;
					this.SendPropertyChanged("PressureHistoryOffsetMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinPressureMin", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> MinPressureMin
		{
			get
			{
				return this._MinPressureMin;
			}
			set
			{
				if ((this._MinPressureMin != value))
				{
					this.SendPropertyChanging();
					this._MinPressureMin = value;
					this.SendPropertyChanged("MinPressureMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinPressureMax", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> MinPressureMax
		{
			get
			{
				return this._MinPressureMax;
			}
			set
			{
				if ((this._MinPressureMax != value))
				{
					this.SendPropertyChanging();
					this._MinPressureMax = value;
					this.SendPropertyChanged("MinPressureMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BurstPressureMin", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> BurstPressureMin
		{
			get
			{
				return this._BurstPressureMin;
			}
			set
			{
				if ((this._BurstPressureMin != value))
				{
					this.SendPropertyChanging();
					this._BurstPressureMin = value;
					this.SendPropertyChanged("BurstPressureMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BurstPressureMax", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> BurstPressureMax
		{
			get
			{
				return this._BurstPressureMax;
			}
			set
			{
				if ((this._BurstPressureMax != value))
				{
					this.SendPropertyChanging();
					this._BurstPressureMax = value;
					this.SendPropertyChanged("BurstPressureMax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoldPressureMin", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> HoldPressureMin
		{
			get
			{
				return this._HoldPressureMin;
			}
			set
			{
				if ((this._HoldPressureMin != value))
				{
					this.SendPropertyChanging();
					this._HoldPressureMin = value;
					this.SendPropertyChanged("HoldPressureMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoldPressureMax", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> HoldPressureMax
		{
			get
			{
				return this._HoldPressureMax;
			}
			set
			{
				if ((this._HoldPressureMax != value))
				{
					this.SendPropertyChanging();
					this._HoldPressureMax = value;
					this.SendPropertyChanged("HoldPressureMax");
				}
			}
		}
		
		/// <summary>
		/// CustomPressureBorder1Min and CustomPressureBorder1Max form a Decimal(7,2) pair with the
		/// same range as the other pressure decimals.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomPressureBorder1Min", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> CustomPressureBorder1Min
		{
			get
			{
				return this._CustomPressureBorder1Min;
			}
			set
			{
				if ((this._CustomPressureBorder1Min != value))
				{
					this.SendPropertyChanging();
					this._CustomPressureBorder1Min = value;
					this.SendPropertyChanged("CustomPressureBorder1Min");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomPressureBorder1Max", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> CustomPressureBorder1Max
		{
			get
			{
				return this._CustomPressureBorder1Max;
			}
			set
			{
				if ((this._CustomPressureBorder1Max != value))
				{
					this.SendPropertyChanging();
					this._CustomPressureBorder1Max = value;
					this.SendPropertyChanged("CustomPressureBorder1Max");
				}
			}
		}
		
		/// <summary>
		/// PressureUnitMin and PressureUnitMax are stored as SmallInt like the sample counts, and
		/// the same setter sequence applies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureUnitMin", DbType="SmallInt")]
		public System.Nullable<short> PressureUnitMin
		{
			get
			{
				return this._PressureUnitMin;
			}
			set
			{
				if ((this._PressureUnitMin != value))
				{
					this.SendPropertyChanging();
					this._PressureUnitMin = value;
					this.SendPropertyChanged("PressureUnitMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PressureUnitMax", DbType="SmallInt")]
		public System.Nullable<short> PressureUnitMax
		{
			get
			{
				return this._PressureUnitMax;
			}
			set
			{
				if ((this._PressureUnitMax != value))
				{
					this.SendPropertyChanging();
					this._PressureUnitMax = value;
					this.SendPropertyChanged("PressureUnitMax");
				}
			}
		}
		
		/// <summary>
		/// The association joins this row's PressureGeneralID to the child rows' PressureGeneralID,
		/// so both keys must match for a child to appear in the set after loading.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PressureGeneral_GeneralParameterization", Storage="_GeneralParameterization", ThisKey="PressureGeneralID", OtherKey="PressureGeneralID")]
		public EntitySet<GeneralParameterization> GeneralParameterization
		{
			get
			{
				return this._GeneralParameterization;
			}
			set
			{
				// Assign refills the existing set rather than swapping the field. Each child
				// removed this way passes through detach_GeneralParameterization, and each child
				// added passes through attach_GeneralParameterization.
				this._GeneralParameterization.Assign(value);
			}
		}
		
		/// <summary>
		/// The DataContext subscribes to this event to track the entity, and other listeners can
		/// subscribe as well.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses one shared args object and no property name, so a listener learns that something is
		/// about to change but not which property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// If there are no subscribers, as for an untracked new entity, the event is simply
			// skipped.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this builds new args naming the property, so bindings can
		/// refresh just that property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a child is added to the set. Raising PropertyChanging first marks this owner
		/// as modified, and setting the child's PressureGeneral then points the child back at this
		/// row.
		/// </summary>
		private void attach_GeneralParameterization(GeneralParameterization entity)
		{
			this.SendPropertyChanging();
			entity.PressureGeneral = this;
		}
		
		/// <summary>
		/// Runs when a child is removed from the set. It marks this owner as about to change and
		/// clears the child's PressureGeneral reference.
		/// </summary>
		private void detach_GeneralParameterization(GeneralParameterization entity)
		{
			this.SendPropertyChanging();
			// After this line the child no longer points to any PressureGeneral, so the link is
			// broken from both sides.
			entity.PressureGeneral = null;
		}

        /// <summary>
        /// This single static instance is reused by every SendPropertyChanging call on every
        /// entity, so raising the changing event never allocates.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
