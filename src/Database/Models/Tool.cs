/*
 * Maps one row of the Tool.Tool table for LINQ to SQL. Plain column properties store values in
 * private fields and raise PropertyChanging and PropertyChanged only when the value really
 * differs. Five EntitySet collections hold the rows that refer to this Tool. Their attach and
 * detach callbacks set or clear each child's Tool reference when entities are added or removed.
 * Five EntityRef parents (Firmware, Manufacturer, ToolCategory, ToolLogo, Customer) each pair with
 * a nullable key column. Their setters keep the key, the reference and the parent's Tool
 * collection consistent, and the key setters refuse changes once the matching reference is loaded
 * or assigned.
 */
#pragma warning disable 1591

namespace iPressNG2016.Desktop.Database.Models
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Tool.Tool")]
	public class Tool : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so handlers see only that this Tool is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ToolID;
		
		private string _ToolSerialNumber;
		
		private System.Nullable<System.DateTime> _ManufacturingDate;
		
		private string _ToolDescription;
		
		private System.Nullable<System.DateTime> _LastActivationRequest;
		
		private System.Nullable<int> _ToolCategoryID;
		
		private System.Nullable<int> _ManufacturerID;
		
		private System.Nullable<int> _FirmwareID;
		
		private System.Nullable<int> _CustomerID;
		
		private System.Nullable<bool> _ActivationRequest;
		
		private System.Nullable<bool> _IsDeleted;
		
		private System.Nullable<bool> _IsTPT;
		
		private string _TptToolNumber;
		
		private string _TptToolName;
		
		private System.Nullable<int> _TptLogoID;
		
		private string _ICCID;
		
		private string _IMSI;
		
		private string _MSISDN;
		
		private string _ESN;
		
		private System.Nullable<bool> _AutoTrackingRequest;
		
		private System.Nullable<System.DateTime> _LastAutoTrackingRequest;
		
		/// <summary>
		/// Child collections of rows whose ToolID equals this Tool's ToolID. The constructor wires
		/// each one to the attach and detach callbacks at the end of the class.
		/// </summary>
		private EntitySet<ParameterRevision> _ParameterRevision;
		
		private EntitySet<ProductionMode> _ProductionMode;
		
		private EntitySet<Service> _Service;
		
		private EntitySet<ToolOperation> _ToolOperation;
		
		private EntitySet<ToolUser> _ToolUser;
		
		/// <summary>
		/// Parent references for the foreign-key columns. They start unassigned, and a key setter
		/// checks HasLoadedOrAssignedValue on its reference before it lets the key change.
		/// </summary>
		private EntityRef<Firmware> _Firmware;
		
		private EntityRef<Manufacturer> _Manufacturer;
		
		private EntityRef<ToolCategory> _ToolCategory;
		
		private EntityRef<ToolLogo> _ToolLogo;
		
		private EntityRef<Customer> _Customer;

		public Tool()
		{
			// Each set gets its callbacks here. Adding a Service to Service calls attach_Service,
			// and removing it calls detach_Service; the other sets follow the same pattern.
			this._ParameterRevision = new EntitySet<ParameterRevision>(new Action<ParameterRevision>(this.attach_ParameterRevision), new Action<ParameterRevision>(this.detach_ParameterRevision));
			this._ProductionMode = new EntitySet<ProductionMode>(new Action<ProductionMode>(this.attach_ProductionMode), new Action<ProductionMode>(this.detach_ProductionMode));
			this._Service = new EntitySet<Service>(new Action<Service>(this.attach_Service), new Action<Service>(this.detach_Service));
			this._ToolOperation = new EntitySet<ToolOperation>(new Action<ToolOperation>(this.attach_ToolOperation), new Action<ToolOperation>(this.detach_ToolOperation));
			this._ToolUser = new EntitySet<ToolUser>(new Action<ToolUser>(this.attach_ToolUser), new Action<ToolUser>(this.detach_ToolUser));
			this._Firmware = default(EntityRef<Firmware>);
			this._Manufacturer = default(EntityRef<Manufacturer>);
			this._ToolCategory = default(EntityRef<ToolCategory>);
			this._ToolLogo = default(EntityRef<ToolLogo>);
			this._Customer = default(EntityRef<Customer>);
		}
		
		/// <summary>
		/// Identity key generated by the database on insert and copied back into _ToolID by
		/// AutoSync.OnInsert. The child associations use this value as their OtherKey.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ToolID
		{
			get
			{
				return _ToolID;
			}
			set
			{
				if ((_ToolID != value))
				{
					this.SendPropertyChanging();
					this._ToolID = value;
					this.SendPropertyChanged("ToolID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolSerialNumber", DbType="NVarChar(64)")]
		public string ToolSerialNumber
		{
			get
			{
				return _ToolSerialNumber;
			}
			set
			{
				// For strings, != compares contents, so assigning an equal string raises no
				// events. No length is checked here against the NVarChar(64) column.
				if ((_ToolSerialNumber != value))
				{
					this.SendPropertyChanging();
					this._ToolSerialNumber = value;
					this.SendPropertyChanged("ToolSerialNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturingDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ManufacturingDate
		{
			get
			{
				return this._ManufacturingDate;
			}
			set
			{
				// Lifted comparison on Nullable: null against null counts as equal and null
				// against any date as different. Clearing an already empty date therefore raises
				// nothing.
				if ((this._ManufacturingDate != value))
				{
					this.SendPropertyChanging();
					this._ManufacturingDate = value;
					this.SendPropertyChanged("ManufacturingDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolDescription", DbType="NVarChar(512)")]
		public string ToolDescription
		{
			get
			{
				return this._ToolDescription;
			}
			set
			{
				if ((this._ToolDescription != value))
				{
					this.SendPropertyChanging();
					this._ToolDescription = value;
					this.SendPropertyChanged("ToolDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastActivationRequest", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastActivationRequest
		{
			get
			{
				return this._LastActivationRequest;
			}
			set
			{
				if ((this._LastActivationRequest != value))
				{
					this.SendPropertyChanging();
					this._LastActivationRequest = value;
					this.SendPropertyChanged("LastActivationRequest");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolCategoryID", DbType="Int")]
		public System.Nullable<int> ToolCategoryID
		{
			get
			{
				return this._ToolCategoryID;
			}
			set
			{
				if ((this._ToolCategoryID != value))
				{
					// While the ToolCategory reference is loaded or assigned, this key can change
					// only through the ToolCategory property, and a direct change throws.
					// ManufacturerID, FirmwareID, CustomerID and TptLogoID keep the same rule with
					// their own references.
					if (this._ToolCategory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ToolCategoryID = value;
					this.SendPropertyChanged("ToolCategoryID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturerID", DbType="Int")]
		public System.Nullable<int> ManufacturerID
		{
			get
			{
				return this._ManufacturerID;
			}
			set
			{
				if ((this._ManufacturerID != value))
				{
					if (this._Manufacturer.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ManufacturerID = value;
					this.SendPropertyChanged("ManufacturerID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirmwareID", DbType="Int")]
		public System.Nullable<int> FirmwareID
		{
			get
			{
				return this._FirmwareID;
			}
			set
			{
				if ((this._FirmwareID != value))
				{
					if (this._Firmware.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FirmwareID = value;
					this.SendPropertyChanged("FirmwareID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerID", DbType="Int")]
		public System.Nullable<int> CustomerID
		{
			get
			{
				return this._CustomerID;
			}
			set
			{
				if ((this._CustomerID != value))
				{
					if (this._Customer.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerID = value;
					this.SendPropertyChanged("CustomerID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivationRequest", DbType="Bit")]
		public System.Nullable<bool> ActivationRequest
		{
			get
			{
				return this._ActivationRequest;
			}
			set
			{
				if ((this._ActivationRequest != value))
				{
					this.SendPropertyChanging();
					this._ActivationRequest = value;
					this.SendPropertyChanged("ActivationRequest");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDeleted", DbType="Bit")]
		public System.Nullable<bool> IsDeleted
		{
			get
			{
				return this._IsDeleted;
			}
			set
			{
				if ((this._IsDeleted != value))
				{
					this.SendPropertyChanging();
					this._IsDeleted = value;
					this.SendPropertyChanged("IsDeleted");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTPT", DbType="Bit")]
		public System.Nullable<bool> IsTPT
		{
			get
			{
				return this._IsTPT;
			}
			set
			{
				if ((this._IsTPT != value))
				{
					this.SendPropertyChanging();
					this._IsTPT = value;
					this.SendPropertyChanged("IsTPT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TptToolNumber", DbType="NVarChar(50)")]
		public string TptToolNumber
		{
			get
			{
				return this._TptToolNumber;
			}
			set
			{
				if ((this._TptToolNumber != value))
				{
					this.SendPropertyChanging();
					this._TptToolNumber = value;
					this.SendPropertyChanged("TptToolNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TptToolName", DbType="NVarChar(50)")]
		public string TptToolName
		{
			get
			{
				return this._TptToolName;
			}
			set
			{
				if ((this._TptToolName != value))
				{
					this.SendPropertyChanging();
					this._TptToolName = value;
					this.SendPropertyChanged("TptToolName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TptLogoID", DbType="Int")]
		public System.Nullable<int> TptLogoID
		{
			get
			{
				return this._TptLogoID;
			}
			set
			{
				if ((this._TptLogoID != value))
				{
					// The key is TptLogoID, but the reference that guards it is _ToolLogo, because
					// the ToolLogo association joins TptLogoID to the logo's LogoID.
					if (this._ToolLogo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TptLogoID = value;
					this.SendPropertyChanged("TptLogoID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ICCID", DbType="NVarChar(32)")]
		public string ICCID
		{
			get
			{
				return this._ICCID;
			}
			set
			{
				if ((this._ICCID != value))
				{
					this.SendPropertyChanging();
					this._ICCID = value;
					this.SendPropertyChanged("ICCID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMSI", DbType="NVarChar(32)")]
		public string IMSI
		{
			get
			{
				return this._IMSI;
			}
			set
			{
				if ((this._IMSI != value))
				{
					this.SendPropertyChanging();
					this._IMSI = value;
					this.SendPropertyChanged("IMSI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSISDN", DbType="NVarChar(32)")]
		public string MSISDN
		{
			get
			{
				return this._MSISDN;
			}
			set
			{
				if ((this._MSISDN != value))
				{
					this.SendPropertyChanging();
					this._MSISDN = value;
					this.SendPropertyChanged("MSISDN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ESN", DbType="NVarChar(16)")]
		public string ESN
		{
			get
			{
				return this._ESN;
			}
			set
			{
				if ((this._ESN != value))
				{
					this.SendPropertyChanging();
					this._ESN = value;
					this.SendPropertyChanged("ESN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutoTrackingRequest", DbType="Bit")]
		public System.Nullable<bool> AutoTrackingRequest
		{
			get
			{
				return this._AutoTrackingRequest;
			}
			set
			{
				if ((this._AutoTrackingRequest != value))
				{
					this.SendPropertyChanging();
					this._AutoTrackingRequest = value;
					this.SendPropertyChanged("AutoTrackingRequest");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAutoTrackingRequest", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastAutoTrackingRequest
		{
			get
			{
				return this._LastAutoTrackingRequest;
			}
			set
			{
				if ((this._LastAutoTrackingRequest != value))
				{
					this.SendPropertyChanging();
					this._LastAutoTrackingRequest = value;
					this.SendPropertyChanged("LastAutoTrackingRequest");
				}
			}
		}
		
		/// <summary>
		/// This side holds no foreign key. The association matches ParameterRevision rows whose
		/// ToolID equals this ToolID, so no key guard applies here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tool_ParameterRevision", Storage="_ParameterRevision", ThisKey="ToolID", OtherKey="ToolID")]
		public EntitySet<ParameterRevision> ParameterRevision
		{
			get
			{
				return this._ParameterRevision;
			}
			set
			{
				// Assign replaces the contents of the existing set with the given entities instead
				// of swapping the set object. This keeps the attach and detach callbacks wired.
				this._ParameterRevision.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tool_ProductionMode", Storage="_ProductionMode", ThisKey="ToolID", OtherKey="ToolID")]
		public EntitySet<ProductionMode> ProductionMode
		{
			get
			{
				return this._ProductionMode;
			}
			set
			{
				this._ProductionMode.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tool_Service", Storage="_Service", ThisKey="ToolID", OtherKey="ToolID")]
		public EntitySet<Service> Service
		{
			get
			{
				return this._Service;
			}
			set
			{
				this._Service.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tool_ToolOperation", Storage="_ToolOperation", ThisKey="ToolID", OtherKey="ToolID")]
		public EntitySet<ToolOperation> ToolOperation
		{
			get
			{
				return this._ToolOperation;
			}
			set
			{
				this._ToolOperation.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tool_ToolUser", Storage="_ToolUser", ThisKey="ToolID", OtherKey="ToolID")]
		public EntitySet<ToolUser> ToolUser
		{
			get
			{
				return this._ToolUser;
			}
			set
			{
				this._ToolUser.Assign(value);
			}
		}
		
		/// <summary>
		/// Many-to-one: FirmwareID on this Tool joins Firmware.FirmwareID, and IsForeignKey marks
		/// this side as the holder of the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Firmware_Tool", Storage="_Firmware", ThisKey="FirmwareID", OtherKey="FirmwareID", IsForeignKey=true)]
		public Firmware Firmware
		{
			get
			{
				return this._Firmware.Entity;
			}
			set
			{
				Firmware previousValue = this._Firmware.Entity;
				// Proceeds on a different Firmware or on a reference never yet assigned. Setting
				// null on a new Tool thus still marks the reference assigned, leaves FirmwareID
				// null and raises both events.
				if (((previousValue != value) 
							|| (this._Firmware.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old Firmware's Tool collection
						// removes this Tool. Any nested call back into this setter then sees the
						// change already made.
						this._Firmware.Entity = null;
						previousValue.Tool.Remove(this);
					}
					// The reference is stored before Add, so a nested call through the Firmware's
					// Tool collection finds the same Firmware already assigned. The key is copied
					// afterwards, straight into the field, which bypasses the FirmwareID guard and
					// its notification.
					this._Firmware.Entity = value;
					if ((value != null))
					{
						value.Tool.Add(this);
						this._FirmwareID = value.FirmwareID;
					}
					else
					{
						// A nullable key, so clearing the reference leaves FirmwareID null, not 0
						// as in the non-nullable Service.ToolID.
						this._FirmwareID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Firmware");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Manufacturer_Tool", Storage="_Manufacturer", ThisKey="ManufacturerID", OtherKey="ManufacturerID", IsForeignKey=true)]
		public Manufacturer Manufacturer
		{
			get
			{
				return this._Manufacturer.Entity;
			}
			set
			{
				Manufacturer previousValue = this._Manufacturer.Entity;
				if (((previousValue != value) 
							|| (this._Manufacturer.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Manufacturer.Entity = null;
						previousValue.Tool.Remove(this);
					}
					this._Manufacturer.Entity = value;
					if ((value != null))
					{
						value.Tool.Add(this);
						this._ManufacturerID = value.ManufacturerID;
					}
					else
					{
						this._ManufacturerID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Manufacturer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ToolCategory_Tool", Storage="_ToolCategory", ThisKey="ToolCategoryID", OtherKey="ToolCategoryID", IsForeignKey=true)]
		public ToolCategory ToolCategory
		{
			get
			{
				return this._ToolCategory.Entity;
			}
			set
			{
				ToolCategory previousValue = this._ToolCategory.Entity;
				if (((previousValue != value) 
							|| (this._ToolCategory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ToolCategory.Entity = null;
						previousValue.Tool.Remove(this);
					}
					this._ToolCategory.Entity = value;
					if ((value != null))
					{
						value.Tool.Add(this);
						this._ToolCategoryID = value.ToolCategoryID;
					}
					else
					{
						this._ToolCategoryID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ToolCategory");
				}
			}
		}
		
		/// <summary>
		/// The key names differ on the two sides: this Tool's TptLogoID joins ToolLogo.LogoID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ToolLogo_Tool", Storage="_ToolLogo", ThisKey="TptLogoID", OtherKey="LogoID", IsForeignKey=true)]
		public ToolLogo ToolLogo
		{
			get
			{
				return this._ToolLogo.Entity;
			}
			set
			{
				ToolLogo previousValue = this._ToolLogo.Entity;
				if (((previousValue != value) 
							|| (this._ToolLogo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ToolLogo.Entity = null;
						previousValue.Tool.Remove(this);
					}
					this._ToolLogo.Entity = value;
					if ((value != null))
					{
						value.Tool.Add(this);
						// Copies LogoID into the TptLogoID field directly, so the TptLogoID
						// setter's guard does not throw and no TptLogoID notification is raised.
						this._TptLogoID = value.LogoID;
					}
					else
					{
						this._TptLogoID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ToolLogo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Customer_Tool", Storage="_Customer", ThisKey="CustomerID", OtherKey="CustomerID", IsForeignKey=true)]
		public Customer Customer
		{
			get
			{
				return this._Customer.Entity;
			}
			set
			{
				Customer previousValue = this._Customer.Entity;
				if (((previousValue != value) 
							|| (this._Customer.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Customer.Entity = null;
						previousValue.Tool.Remove(this);
					}
					this._Customer.Entity = value;
					if ((value != null))
					{
						value.Tool.Add(this);
						this._CustomerID = value.CustomerID;
					}
					else
					{
						this._CustomerID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Customer");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Does nothing when no handler is attached. Every setter and callback calls it before
		/// writing, so listeners can take the old values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new event arguments for each call, carrying the name of the property that just
		/// changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the ParameterRevision set when an entity is added. The Tool first raises its
		/// own PropertyChanging and then points the child's Tool reference at itself.
		/// </summary>
		private void attach_ParameterRevision(ParameterRevision entity)
		{
			this.SendPropertyChanging();
			entity.Tool = this;
		}
		
		/// <summary>
		/// Called when an entity leaves the set. It raises PropertyChanging on this Tool and then
		/// clears the child's Tool reference.
		/// </summary>
		private void detach_ParameterRevision(ParameterRevision entity)
		{
			this.SendPropertyChanging();
			entity.Tool = null;
		}
		
		private void attach_ProductionMode(ProductionMode entity)
		{
			this.SendPropertyChanging();
			entity.Tool = this;
		}
		
		private void detach_ProductionMode(ProductionMode entity)
		{
			this.SendPropertyChanging();
			entity.Tool = null;
		}
		
		/// <summary>
		/// For a Service, the Tool setter shown on Service then stores this Tool and copies its
		/// ToolID into the Service's key.
		/// </summary>
		private void attach_Service(Service entity)
		{
			this.SendPropertyChanging();
			entity.Tool = this;
		}
		
		/// <summary>
		/// Clearing a Service's Tool through its setter also resets that Service's ToolID to 0.
		/// </summary>
		private void detach_Service(Service entity)
		{
			this.SendPropertyChanging();
			entity.Tool = null;
		}
		
		private void attach_ToolOperation(ToolOperation entity)
		{
			this.SendPropertyChanging();
			entity.Tool = this;
		}
		
		private void detach_ToolOperation(ToolOperation entity)
		{
			this.SendPropertyChanging();
			entity.Tool = null;
		}
		
		/// <summary>
		/// Same pattern as the other callbacks: announce the change on this Tool, then set the
		/// ToolUser's back-reference.
		/// </summary>
		private void attach_ToolUser(ToolUser entity)
		{
			this.SendPropertyChanging();
			entity.Tool = this;
		}
		
		private void detach_ToolUser(ToolUser entity)
		{
			this.SendPropertyChanging();
			entity.Tool = null;
		}
	}
}
#pragma warning restore 1591
