/*
 * Maps six UserAdministration tables to LINQ to SQL entities: users, roles, the RoleUser rows that
 * join one user to one role, tool users, customers and password change requests. Each column
 * setter skips an unchanged value and otherwise wraps the store in PropertyChanging and
 * PropertyChanged. A one-to-many link has two sides. The parent holds an EntitySet whose attach
 * and detach callbacks set or clear the child's reference. The child holds an EntityRef whose
 * setter moves it from the old parent's set to the new one and copies the parent's key. A key
 * column behind such an EntityRef refuses a direct change once that reference is loaded or
 * assigned.
 */
#pragma warning disable 1591

namespace iPressNG2016.Desktop.Database.Models
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Row of UserAdministration.User: a person who signs in. Password holds the salted hash of the password, computed with Salt.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="UserAdministration.User")]
	public class User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Goes with every property that is about to change; its empty property name tells a
		/// subscriber only that this row is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _UserID;
		
		private string _UserName;
		
		private string _DisplayName;
		
		private string _Password;
		
		/// <summary>
		/// Nullable, so a user row may have no salt stored.
		/// </summary>
		private System.Nullable<int> _Salt;
		
		private bool _IsActive;
		
		private int _CustomerID;
		
		private System.Guid _UserGuid;
		
		/// <summary>
		/// A new User starts with DateTime.MinValue here, which lies outside the range of the SQL
		/// datetime column, so this needs a value before the row is inserted.
		/// </summary>
		private System.DateTime _CreateDate;
		
		/// <summary>
		/// Key of the user's UserSettings row; null means the user has none. This setter and the
		/// UserSettings setter keep the key and the reference in agreement.
		/// </summary>
		private System.Nullable<int> _UserSettingsID;
		
		private EntitySet<RoleUser> _RoleUser;
		
		private EntityRef<UserSettings> _UserSettings;
		
		public User()
		{
			this._RoleUser = new EntitySet<RoleUser>(new Action<RoleUser>(this.attach_RoleUser), new Action<RoleUser>(this.detach_RoleUser));
			// A default EntityRef holds no entity and counts as neither loaded nor assigned, and
			// the UserSettings setter relies on this for its first assignment.
			this._UserSettings = default(EntityRef<UserSettings>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				if ((this._UserID != value))
				{
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, so a user needs a name before the row is
		/// inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayName", DbType="NVarChar(256)")]
		public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				if ((this._DisplayName != value))
				{
					this.SendPropertyChanging();
					this._DisplayName = value;
					this.SendPropertyChanged("DisplayName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="NVarChar(256)")]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				if ((this._Password != value))
				{
					this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Salt", DbType="Int")]
		public System.Nullable<int> Salt
		{
			get
			{
				return this._Salt;
			}
			set
			{
				if ((this._Salt != value))
				{
					this.SendPropertyChanging();
					this._Salt = value;
					this.SendPropertyChanged("Salt");
				}
			}
		}
		
		/// <summary>
		/// A bit column that is never null; a new User starts with false until this is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		/// <summary>
		/// A plain column with no reference property on User, so its setter has no foreign-key
		/// check and nothing ties it to a Customer object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerID", DbType="Int NOT NULL")]
		public int CustomerID
		{
			get
			{
				return this._CustomerID;
			}
			set
			{
				if ((this._CustomerID != value))
				{
					this.SendPropertyChanging();
					this._CustomerID = value;
					this.SendPropertyChanged("CustomerID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserGuid", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid UserGuid
		{
			get
			{
				return this._UserGuid;
			}
			set
			{
				if ((this._UserGuid != value))
				{
					this.SendPropertyChanging();
					this._UserGuid = value;
					this.SendPropertyChanged("UserGuid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserSettingsID", DbType="Int")]
		public System.Nullable<int> UserSettingsID
		{
			get
			{
				return this._UserSettingsID;
			}
			set
			{
				if ((this._UserSettingsID != value))
				{
					// Once UserSettings has been loaded or assigned, a new key would disagree with
					// that entity, so the change throws; set UserSettings instead, which writes
					// the key itself. Example: after user.UserSettings = settings, setting
					// UserSettingsID to a different value throws, while assigning the value it
					// already holds fails the first test and does nothing.
					if (this._UserSettings.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserSettingsID = value;
					this.SendPropertyChanged("UserSettingsID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_RoleUser", Storage="_RoleUser", ThisKey="UserID", OtherKey="UserID")]
		public EntitySet<RoleUser> RoleUser
		{
			get
			{
				return this._RoleUser;
			}
			set
			{
				// Assign replaces the set's contents, not the set, so each RoleUser added or
				// removed goes through attach_RoleUser or detach_RoleUser.
				this._RoleUser.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserSettings_User", Storage="_UserSettings", ThisKey="UserSettingsID", OtherKey="UserSettingsID", IsForeignKey=true)]
		public UserSettings UserSettings
		{
			get
			{
				return this._UserSettings.Entity;
			}
			set
			{
				UserSettings previousValue = this._UserSettings.Entity;
				// The second test lets the first assignment through even when it matches the
				// current entity (null on a fresh row, for example), so the reference ends up
				// assigned and the key is set from it.
				if (((previousValue != value) 
							|| (this._UserSettings.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The same order as RoleUser.User: the reference is cleared before the
						// removal and set before the addition, so a set callback that writes this
						// property again finds nothing left to change.
						this._UserSettings.Entity = null;
						previousValue.User.Remove(this);
					}
					this._UserSettings.Entity = value;
					if ((value != null))
					{
						value.User.Add(this);
						// The key follows the reference; when the reference is cleared, the else
						// branch sets the key to null.
						this._UserSettingsID = value.UserSettingsID;
					}
					else
					{
						this._UserSettingsID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserSettings");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// A data context subscribes to PropertyChanging for the rows it tracks; with no
		/// subscriber, as for a row not attached to a context, nothing is raised.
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
				// Unlike PropertyChanging, PropertyChanged carries the name of the property that
				// changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Adding a RoleUser to this user's set assigns this user to the RoleUser's User property,
		/// whose setter also copies UserID into it.
		/// </summary>
		private void attach_RoleUser(RoleUser entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_RoleUser(RoleUser entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
	}

	/// <summary>
	/// Row of UserAdministration.Role. The role name decides the level a user signs in with (LicenceHelper.SelectRole).
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="UserAdministration.Role")]
	public class Role : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _RoleID;
		
		private string _RoleName;
		
		private EntitySet<RoleUser> _RoleUser;
		
		public Role()
		{
			this._RoleUser = new EntitySet<RoleUser>(new Action<RoleUser>(this.attach_RoleUser), new Action<RoleUser>(this.detach_RoleUser));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoleID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int RoleID
		{
			get
			{
				return this._RoleID;
			}
			set
			{
				if ((this._RoleID != value))
				{
					this.SendPropertyChanging();
					this._RoleID = value;
					this.SendPropertyChanged("RoleID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoleName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string RoleName
		{
			get
			{
				return this._RoleName;
			}
			set
			{
				if ((this._RoleName != value))
				{
					this.SendPropertyChanging();
					this._RoleName = value;
					this.SendPropertyChanged("RoleName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Role_RoleUser", Storage="_RoleUser", ThisKey="RoleID", OtherKey="RoleID")]
		public EntitySet<RoleUser> RoleUser
		{
			get
			{
				return this._RoleUser;
			}
			set
			{
				this._RoleUser.Assign(value);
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
		/// Adding to this role's set assigns this role to the RoleUser's Role property, whose
		/// setter copies RoleID into it.
		/// </summary>
		private void attach_RoleUser(RoleUser entity)
		{
			this.SendPropertyChanging();
			entity.Role = this;
		}
		
		private void detach_RoleUser(RoleUser entity)
		{
			this.SendPropertyChanging();
			entity.Role = null;
		}
	}

	/// <summary>
	/// Row of UserAdministration.RoleUser: one role given to one user. Production modes and tool operations record the RoleUser they were made under.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="UserAdministration.RoleUser")]
	public class RoleUser : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _RoleUserID;
		
		private int _RoleID;
		
		private int _UserID;
		
		private EntitySet<ProductionMode> _ProductionMode;
		
		private EntitySet<ToolOperation> _ToolOperation;
		
		private EntityRef<Role> _Role;
		
		private EntityRef<User> _User;
		
		public RoleUser()
		{
			// The production modes and tool operations made under this RoleUser. Both sets start
			// empty and are filled from the database through the RoleUserID key when they are
			// first read.
			this._ProductionMode = new EntitySet<ProductionMode>(new Action<ProductionMode>(this.attach_ProductionMode), new Action<ProductionMode>(this.detach_ProductionMode));
			this._ToolOperation = new EntitySet<ToolOperation>(new Action<ToolOperation>(this.attach_ToolOperation), new Action<ToolOperation>(this.detach_ToolOperation));
			this._Role = default(EntityRef<Role>);
			// Both references start empty, so a new row can take RoleID and UserID directly until
			// Role or User is read or assigned.
			this._User = default(EntityRef<User>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoleUserID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int RoleUserID
		{
			get
			{
				return this._RoleUserID;
			}
			set
			{
				if ((this._RoleUserID != value))
				{
					this.SendPropertyChanging();
					this._RoleUserID = value;
					this.SendPropertyChanged("RoleUserID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoleID", DbType="Int NOT NULL")]
		public int RoleID
		{
			get
			{
				return this._RoleID;
			}
			set
			{
				if ((this._RoleID != value))
				{
					// RoleID cannot be changed once Role is loaded or assigned; set Role instead,
					// which writes RoleID. The same rule holds for UserID and User.
					if (this._Role.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RoleID = value;
					this.SendPropertyChanged("RoleID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", DbType="Int NOT NULL")]
		public int UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				if ((this._UserID != value))
				{
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RoleUser_ProductionMode", Storage="_ProductionMode", ThisKey="RoleUserID", OtherKey="RoleUserID")]
		public EntitySet<ProductionMode> ProductionMode
		{
			get
			{
				return this._ProductionMode;
			}
			set
			{
				// Replacing the contents runs the attach and detach callbacks, so each production
				// mode's RoleUser reference follows the set.
				this._ProductionMode.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RoleUser_ToolOperation", Storage="_ToolOperation", ThisKey="RoleUserID", OtherKey="RoleUserID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Role_RoleUser", Storage="_Role", ThisKey="RoleID", OtherKey="RoleID", IsForeignKey=true)]
		public Role Role
		{
			get
			{
				return this._Role.Entity;
			}
			set
			{
				Role previousValue = this._Role.Entity;
				if (((previousValue != value) 
							|| (this._Role.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Role.Entity = null;
						previousValue.RoleUser.Remove(this);
					}
					this._Role.Entity = value;
					if ((value != null))
					{
						value.RoleUser.Add(this);
						// RoleID takes the role's key here; a role that has not been inserted yet
						// still has RoleID 0 at this point.
						this._RoleID = value.RoleID;
					}
					else
					{
						// RoleID is not nullable, so with no role the key falls back to 0.
						this._RoleID = default(int);
					}
					this.SendPropertyChanged("Role");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_RoleUser", Storage="_User", ThisKey="UserID", OtherKey="UserID", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the removal because User.detach_RoleUser sets this
						// property to null. The re-entered setter then sees previousValue null and
						// an assigned reference, so it does nothing. Example: moving a RoleUser
						// from user A to user B clears the reference, removes the row from A's
						// set, then sets B and adds the row to B's set.
						this._User.Entity = null;
						previousValue.RoleUser.Remove(this);
					}
					// Set before the addition because User.attach_RoleUser assigns this same user
					// again. The re-entered setter finds previousValue equal to value and an
					// assigned reference, so it returns without looping.
					this._User.Entity = value;
					if ((value != null))
					{
						value.RoleUser.Add(this);
						this._UserID = value.UserID;
					}
					else
					{
						// UserID is not nullable, so it falls back to 0 when the user is removed.
						this._UserID = default(int);
					}
					this.SendPropertyChanged("User");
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
		/// Adding a production mode here records this RoleUser as the one it was made under;
		/// removing it clears that reference.
		/// </summary>
		private void attach_ProductionMode(ProductionMode entity)
		{
			this.SendPropertyChanging();
			entity.RoleUser = this;
		}
		
		private void detach_ProductionMode(ProductionMode entity)
		{
			this.SendPropertyChanging();
			entity.RoleUser = null;
		}
		
		/// <summary>
		/// The same as for production modes: a tool operation added here records this RoleUser, and
		/// one that is removed has its reference cleared.
		/// </summary>
		private void attach_ToolOperation(ToolOperation entity)
		{
			this.SendPropertyChanging();
			entity.RoleUser = this;
		}
		
		private void detach_ToolOperation(ToolOperation entity)
		{
			this.SendPropertyChanging();
			entity.RoleUser = null;
		}
	}

	/// <summary>
	/// Row of UserAdministration.ToolUser, linked to its Tool through ToolID.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="UserAdministration.ToolUser")]
	public class ToolUser : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ToolUserID;
		
		private int _ToolID;
		
		/// <summary>
		/// Reference to the owning Tool. The Tool setter copies the tool's ToolID and moves this
		/// row between the tools' ToolUser sets.
		/// </summary>
		private EntityRef<Tool> _Tool;
		
		public ToolUser()
		{
			// No tool is loaded or assigned yet, so ToolID can be set directly until Tool is read
			// or assigned.
			this._Tool = default(EntityRef<Tool>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolUserID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ToolUserID
		{
			get
			{
				return this._ToolUserID;
			}
			set
			{
				if ((this._ToolUserID != value))
				{
					this.SendPropertyChanging();
					this._ToolUserID = value;
					this.SendPropertyChanged("ToolUserID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolID", DbType="Int NOT NULL")]
		public int ToolID
		{
			get
			{
				return this._ToolID;
			}
			set
			{
				if ((this._ToolID != value))
				{
					// Throws once Tool is loaded or assigned; change Tool instead, which writes
					// ToolID.
					if (this._Tool.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ToolID = value;
					this.SendPropertyChanged("ToolID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tool_ToolUser", Storage="_Tool", ThisKey="ToolID", OtherKey="ToolID", IsForeignKey=true)]
		public Tool Tool
		{
			get
			{
				return this._Tool.Entity;
			}
			set
			{
				Tool previousValue = this._Tool.Entity;
				if (((previousValue != value) 
							|| (this._Tool.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the old tool's set drops this row, so a callback on that
						// set that writes Tool back to null has nothing to change.
						this._Tool.Entity = null;
						previousValue.ToolUser.Remove(this);
					}
					this._Tool.Entity = value;
					if ((value != null))
					{
						value.ToolUser.Add(this);
						this._ToolID = value.ToolID;
					}
					else
					{
						// ToolID is not nullable, so it returns to default(int) when the tool is
						// removed.
						this._ToolID = default(int);
					}
					this.SendPropertyChanged("Tool");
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

	/// <summary>
	/// Row of UserAdministration.Customer. Tools and manufacturers refer to their customer through CustomerID.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="UserAdministration.Customer")]
	public class Customer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CustomerID;
		
		private EntitySet<Tool> _Tool;
		
		private EntitySet<Manufacturer> _Manufacturer;
		
		public Customer()
		{
			// Both sets point their members' Customer reference at this customer when a member is
			// added and clear it when a member is removed.
			this._Tool = new EntitySet<Tool>(new Action<Tool>(this.attach_Tool), new Action<Tool>(this.detach_Tool));
			this._Manufacturer = new EntitySet<Manufacturer>(new Action<Manufacturer>(this.attach_Manufacturer), new Action<Manufacturer>(this.detach_Manufacturer));
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert reads it back into
		/// the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CustomerID
		{
			get
			{
				return this._CustomerID;
			}
			set
			{
				if ((this._CustomerID != value))
				{
					this.SendPropertyChanging();
					this._CustomerID = value;
					this.SendPropertyChanged("CustomerID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Customer_Tool", Storage="_Tool", ThisKey="CustomerID", OtherKey="CustomerID")]
		public EntitySet<Tool> Tool
		{
			get
			{
				return this._Tool;
			}
			set
			{
				// Assign keeps the same set object, so attach_Tool and detach_Tool run for each
				// tool moved in or out.
				this._Tool.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Customer_Manufacturer", Storage="_Manufacturer", ThisKey="CustomerID", OtherKey="CustomerID")]
		public EntitySet<Manufacturer> Manufacturer
		{
			get
			{
				return this._Manufacturer;
			}
			set
			{
				this._Manufacturer.Assign(value);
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
		/// Sets the tool's Customer reference to this customer; detach_Tool sets it back to null
		/// when the tool leaves the set.
		/// </summary>
		private void attach_Tool(Tool entity)
		{
			this.SendPropertyChanging();
			entity.Customer = this;
		}
		
		private void detach_Tool(Tool entity)
		{
			this.SendPropertyChanging();
			entity.Customer = null;
		}
		
		private void attach_Manufacturer(Manufacturer entity)
		{
			this.SendPropertyChanging();
			entity.Customer = this;
		}
		
		private void detach_Manufacturer(Manufacturer entity)
		{
			this.SendPropertyChanging();
			entity.Customer = null;
		}
	}

	/// <summary>
	/// Row of UserAdministration.ChangePasswordRequest. The data context maps the table; the program reads nothing else of it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="UserAdministration.ChangePasswordRequest")]
	public class ChangePasswordRequest : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ChangePasswordRequestID;
		
		public ChangePasswordRequest()
		{
		}
		
		/// <summary>
		/// The identity key is the only mapped column; the database fills it in on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangePasswordRequestID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ChangePasswordRequestID
		{
			get
			{
				return this._ChangePasswordRequestID;
			}
			set
			{
				if ((this._ChangePasswordRequestID != value))
				{
					this.SendPropertyChanging();
					this._ChangePasswordRequestID = value;
					this.SendPropertyChanged("ChangePasswordRequestID");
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
