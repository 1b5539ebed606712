/*
 * Maps one row of the Parameter.BatteryType table to an object that LINQ to SQL can track and
 * write back. Each scalar setter raises PropertyChanging before it stores a new value and
 * PropertyChanged after, so a data context can notice edits without comparing every field. The
 * DeviceConfiguration collection holds the rows linked through BatteryTypeID. Its attach and
 * detach callbacks keep each child's BatteryType reference in step as rows enter or leave the set.
 */
namespace iPressNG2016.Desktop.Database.Models {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Parameter.BatteryType")]
	public class BatteryType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event, so no arguments are allocated per change, but listeners cannot tell from it which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _BatteryTypeID;
		
		private System.Nullable<int> _BatteryTypeNumber;
		
		private string _BatteryTypeName;
		
		private string _BatteryTypeNote;
		
		/// <summary>
		/// Children linked to this row; the constructor wires this set to the attach and detach
		/// callbacks at the end of the class.
		/// </summary>
		private EntitySet<DeviceConfiguration> _DeviceConfiguration;
		
		public BatteryType()
		{
			this._DeviceConfiguration = new EntitySet<DeviceConfiguration>(new Action<DeviceConfiguration>(this.attach_DeviceConfiguration), new Action<DeviceConfiguration>(this.detach_DeviceConfiguration));
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert reads the generated key
		/// back into this property after the insert, so a new object holds zero until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatteryTypeID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BatteryTypeID
		{
			get
			{
				return this._BatteryTypeID;
			}
			set
			{
				// Assigning the value already held raises no events, so the row is not marked as
				// changed.
				if ((this._BatteryTypeID != value))
				{
					this.SendPropertyChanging();
					this._BatteryTypeID = value;
					this.SendPropertyChanged("BatteryTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatteryTypeNumber", DbType="Int")]
		public System.Nullable<int> BatteryTypeNumber
		{
			get
			{
				return this._BatteryTypeNumber;
			}
			set
			{
				// The lifted != on a nullable int treats null and a number as different: null to 5
				// or 5 to null raises both events, while null to null raises none.
				if ((this._BatteryTypeNumber != value))
				{
					this.SendPropertyChanging();
					this._BatteryTypeNumber = value;
					this.SendPropertyChanged("BatteryTypeNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatteryTypeName", DbType="NVarChar(32)")]
		public string BatteryTypeName
		{
			get
			{
				return this._BatteryTypeName;
			}
			set
			{
				// Strings compare by value here, so assigning an equal but separate string raises
				// nothing; the 32-character limit comes only from the column type and is not
				// checked in this setter.
				if ((this._BatteryTypeName != value))
				{
					this.SendPropertyChanging();
					this._BatteryTypeName = value;
					this.SendPropertyChanged("BatteryTypeName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatteryTypeNote", DbType="NVarChar(256)")]
		public string BatteryTypeNote
		{
			get
			{
				return this._BatteryTypeNote;
			}
			set
			{
				if ((this._BatteryTypeNote != value))
				{
					this.SendPropertyChanging();
					this._BatteryTypeNote = value;
					this.SendPropertyChanged("BatteryTypeNote");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BatteryType_DeviceConfiguration", Storage="_DeviceConfiguration", ThisKey="BatteryTypeID", OtherKey="BatteryTypeID")]
		public EntitySet<DeviceConfiguration> DeviceConfiguration
		{
			get
			{
				return this._DeviceConfiguration;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object
				// itself, so the callbacks wired in the constructor stay in place.
				this._DeviceConfiguration.Assign(value);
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
		
		private void attach_DeviceConfiguration(DeviceConfiguration entity)
		{
			// The changing event fires first so this row is recorded as changing, then the child
			// is pointed back at this object so both sides of the link agree.
			this.SendPropertyChanging();
			entity.BatteryType = this;
		}
		
		private void detach_DeviceConfiguration(DeviceConfiguration entity)
		{
			this.SendPropertyChanging();
			// Clearing the child's reference is what unlinks it from this battery type once it
			// leaves the set.
			entity.BatteryType = null;
		}
	}
}
