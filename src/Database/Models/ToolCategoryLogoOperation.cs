/*
 * Maps three tables of the Tool schema to LINQ to SQL entity classes: ToolCategory, ToolLogo and
 * ToolOperation. Mapping attributes bind their properties to columns and associations. Each scalar
 * setter returns early on an unchanged value; otherwise it runs a partial Changing hook, raises
 * PropertyChanging, stores the field, raises PropertyChanged and runs a partial Changed hook,
 * which is how a DataContext sees edits. Each foreign key is kept consistent from both ends: the
 * reference setter moves the object between the old and new parent's child collections and copies
 * the parent's key, while the raw ID setter refuses changes once that reference is loaded or
 * assigned. Child collections are EntitySets whose attach and detach callbacks write the
 * back-reference on the child.
 */
namespace iPressNG2016.Desktop.Database.Models {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Tool.ToolCategory")]
	public partial class ToolCategory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object is passed with every PropertyChanging event of this class, so a
		/// change does not allocate a new one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ToolCategoryID;
		
		private int _ToolArticleID;
		
		/// <summary>
		/// Nullable key into ToolLogo, so a category can exist without a logo row.
		/// </summary>
		private System.Nullable<int> _LogoID;
		
		private System.Nullable<int> _ParameterID;
		
		/// <summary>
		/// Tools whose ToolCategoryID equals this row's key. The constructor creates this set with
		/// callbacks, so adding or removing a Tool rewrites that Tool's ToolCategory reference.
		/// </summary>
		private EntitySet<Tool> _Tool;

		/// <summary>
		/// Reference to the parent Parameter. Its HasLoadedOrAssignedValue flag is what makes the
		/// ParameterID setter throw.
		/// </summary>
		private EntityRef<Parameter> _Parameter;
		
		private EntityRef<ToolArticle> _ToolArticle;

		private EntityRef<ToolLogo> _ToolLogo;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks for other parts of the class. Under C# rules, a call to a partial method that
    /// nothing implements is removed and costs nothing.
    /// </summary>
    partial void OnCreated();
    partial void OnToolCategoryIDChanging(int value);
    partial void OnToolCategoryIDChanged();
    partial void OnToolArticleIDChanging(int value);
    partial void OnToolArticleIDChanged();
    partial void OnLogoIDChanging(System.Nullable<int> value);
    partial void OnLogoIDChanged();
    partial void OnParameterIDChanging(System.Nullable<int> value);
    partial void OnParameterIDChanged();
    #endregion
		/// <summary>
		/// The child EntitySet is built with this instance's callbacks before OnCreated runs, so
		/// any OnCreated code already sees a usable Tool collection. The EntityRefs start at their
		/// default, meaning nothing has been loaded or assigned yet.
		/// </summary>
		public ToolCategory()
		{
			this._Tool = new EntitySet<Tool>(new Action<Tool>(this.attach_Tool), new Action<Tool>(this.detach_Tool));
			this._Parameter = default(EntityRef<Parameter>);
			this._ToolArticle = default(EntityRef<ToolArticle>);
			this._ToolLogo = default(EntityRef<ToolLogo>);
			this.OnCreated();
		}
		
		/// <summary>
		/// Identity primary key produced by the database. AutoSync.OnInsert reads the generated
		/// value back into this property after the insert, so a new object holds 0 until it has
		/// been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolCategoryID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ToolCategoryID
		{
			get
			{
				return this._ToolCategoryID;
			}
			set
			{
				// An equal value returns here, so no hook runs and no event fires, and change
				// tracking only records real edits.
				if ((this._ToolCategoryID != value))
				{
					// The Changing hook runs while the old value is still stored and before
					// listeners are told; the Changed hook runs last, after PropertyChanged has
					// carried the new value.
					this.OnToolCategoryIDChanging(value);
                    this.SendPropertyChanging();
					this._ToolCategoryID = value;
                    this.SendPropertyChanged("ToolCategoryID");
					this.OnToolCategoryIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolArticleID", DbType="Int NOT NULL")]
		public int ToolArticleID
		{
			get
			{
				return this._ToolArticleID;
			}
			set
			{
				if ((this._ToolArticleID != value))
				{
					// Once the ToolArticle reference is loaded or set, the key may only change
					// through that reference, or the key and the object would disagree. The throw
					// happens before any hook, event or field write.
					if (this._ToolArticle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnToolArticleIDChanging(value);
                    this.SendPropertyChanging();
					this._ToolArticleID = value;
                    this.SendPropertyChanged("ToolArticleID");
					this.OnToolArticleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogoID", DbType="Int")]
		public System.Nullable<int> LogoID
		{
			get
			{
				return this._LogoID;
			}
			set
			{
				if ((this._LogoID != value))
				{
					// Same lock as for ToolArticleID, tied to the ToolLogo reference.
					if (this._ToolLogo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLogoIDChanging(value);
                    this.SendPropertyChanging();
					this._LogoID = value;
                    this.SendPropertyChanged("LogoID");
					this.OnLogoIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParameterID", DbType="Int")]
		public System.Nullable<int> ParameterID
		{
			get
			{
				return this._ParameterID;
			}
			set
			{
				if ((this._ParameterID != value))
				{
					// Same lock, tied to the Parameter reference.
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
		
		/// <summary>
		/// One-to-many side, matching ToolCategoryID on both tables. Assign loads the given items
		/// into the existing EntitySet instead of swapping the instance, so the callbacks wired in
		/// the constructor stay attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ToolCategory_Tool", Storage="_Tool", ThisKey="ToolCategoryID", OtherKey="ToolCategoryID")]
		public EntitySet<Tool> Tool
		{
			get
			{
				return this._Tool;
			}
			set
			{
				this._Tool.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Parameter_ToolCategory", Storage="_Parameter", ThisKey="ParameterID", OtherKey="ParameterID", IsForeignKey=true)]
		public Parameter Parameter
		{
			get
			{
				return this._Parameter.Entity;
			}
			set
			{
				// The old parent is captured first so it can be detached after the new one is
				// stored.
				Parameter previousValue = this._Parameter.Entity;
				// The body runs when the parent differs, and also on the first assignment even of
				// null. A fresh EntityRef reports nothing loaded or assigned, so new ToolCategory
				// { Parameter = null } still marks the reference as assigned and writes a null
				// key; after that, ParameterID = 5 throws.
				if (((previousValue != value) 
							|| (this._Parameter.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove on the old parent's collection. If that
						// collection calls back into this setter with null, the guard finds null
						// stored on an assigned reference and stops, so there is no loop.
						this._Parameter.Entity = null;
						previousValue.ToolCategory.Remove(this);
					}
					// Entity is stored before Add for the same reason: a callback that assigns
					// this same parent finds previousValue equal to value and does nothing.
					this._Parameter.Entity = value;
					if ((value != null))
					{
						value.ToolCategory.Add(this);
						// The key is written to the field directly, bypassing the ParameterID
						// setter. Its lock does not throw, and its hooks and its own event do not
						// run; listeners hear only "Parameter".
						this._ParameterID = value.ParameterID;
					}
					else
					{
						// Clearing the parent sets the nullable key back to null.
						this._ParameterID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Parameter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ToolArticle_ToolCategory", Storage="_ToolArticle", ThisKey="ToolArticleID", OtherKey="ToolArticleID", IsForeignKey=true)]
		public ToolArticle ToolArticle
		{
			get
			{
				return this._ToolArticle.Entity;
			}
			set
			{
				// Same two-way update as the Parameter setter, for the non-nullable ToolArticle
				// key.
				ToolArticle previousValue = this._ToolArticle.Entity;
				if (((previousValue != value) 
							|| (this._ToolArticle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ToolArticle.Entity = null;
						previousValue.ToolCategory.Remove(this);
					}
					this._ToolArticle.Entity = value;
					if ((value != null))
					{
						value.ToolCategory.Add(this);
						this._ToolArticleID = value.ToolArticleID;
					}
					else
					{
						// ToolArticleID is a plain int, so clearing the reference stores 0 rather
						// than null.
						this._ToolArticleID = default(int);
					}
					this.SendPropertyChanged("ToolArticle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ToolLogo_ToolCategory", Storage="_ToolLogo", ThisKey="LogoID", OtherKey="LogoID", IsForeignKey=true)]
		public ToolLogo ToolLogo
		{
			get
			{
				return this._ToolLogo.Entity;
			}
			set
			{
				// Same two-way update as the Parameter setter, applied to the logo.
				ToolLogo previousValue = this._ToolLogo.Entity;
				if (((previousValue != value) 
							|| (this._ToolLogo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ToolLogo.Entity = null;
						previousValue.ToolCategory.Remove(this);
					}
					this._ToolLogo.Entity = value;
					if ((value != null))
					{
						value.ToolCategory.Add(this);
						// For example, assigning a ToolLogo whose LogoID is 7 adds this category
						// to that logo's ToolCategory set and sets _LogoID to 7.
						this._LogoID = value.LogoID;
					}
					else
					{
						this._LogoID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ToolLogo");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can intercept notification. The null check skips the raise when
		/// no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call creates a new args object that carries the property
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called when a Tool is added to this category's set. It announces a change on this
		/// category, then points the added Tool's ToolCategory reference here.
		/// </summary>
		private void attach_Tool(Tool entity)
		{
			this.SendPropertyChanging();
			entity.ToolCategory = this;
		}
		
		/// <summary>
		/// Called when a Tool leaves the set. It clears that Tool's ToolCategory reference so the
		/// child no longer points here.
		/// </summary>
		private void detach_Tool(Tool entity)
		{
			this.SendPropertyChanging();
			entity.ToolCategory = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Tool.ToolLogo")]
	public partial class ToolLogo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _LogoID;
		
		/// <summary>
		/// Holds the image bytes for the column named ToolLogo. The 1 suffix is needed because C#
		/// forbids a member named like its enclosing type.
		/// </summary>
		private System.Data.Linq.Binary _ToolLogo1;
		
		private string _Extension;
		
		private string _FileName;
		
		/// <summary>
		/// Tools linked through their TptLogoID column, as the association on the Tool property
		/// declares.
		/// </summary>
		private EntitySet<Tool> _Tool;
		
		/// <summary>
		/// Categories whose LogoID equals this row's LogoID.
		/// </summary>
		private EntitySet<ToolCategory> _ToolCategory;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnLogoIDChanging(int value);
    partial void OnLogoIDChanged();
    partial void OnToolLogo1Changing(System.Data.Linq.Binary value);
    partial void OnToolLogo1Changed();
    partial void OnExtensionChanging(string value);
    partial void OnExtensionChanged();
    partial void OnFileNameChanging(string value);
    partial void OnFileNameChanged();
    #endregion
		/// <summary>
		/// Both child sets get callbacks bound to this instance before OnCreated runs.
		/// </summary>
		public ToolLogo()
		{
			this._Tool = new EntitySet<Tool>(new Action<Tool>(this.attach_Tool), new Action<Tool>(this.detach_Tool));
			this._ToolCategory = new EntitySet<ToolCategory>(new Action<ToolCategory>(this.attach_ToolCategory), new Action<ToolCategory>(this.detach_ToolCategory));
			this.OnCreated();
		}
		
		/// <summary>
		/// Database-generated identity, read back on insert like ToolCategoryID. It is the value
		/// that associated children copy into their own key fields.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogoID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LogoID
		{
			get
			{
				return this._LogoID;
			}
			set
			{
				if ((this._LogoID != value))
				{
					this.OnLogoIDChanging(value);
                    this.SendPropertyChanging();
					this._LogoID = value;
                    this.SendPropertyChanged("LogoID");
					this.OnLogoIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-null, unbounded binary column. UpdateCheck.Never keeps it out of the optimistic
		/// concurrency check that LINQ to SQL adds to UPDATE and DELETE statements, so the stored
		/// bytes are not compared on each update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ToolLogo", Storage="_ToolLogo1", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary ToolLogo1
		{
			get
			{
				return this._ToolLogo1;
			}
			set
			{
				if ((this._ToolLogo1 != value))
				{
					this.OnToolLogo1Changing(value);
                    this.SendPropertyChanging();
					this._ToolLogo1 = value;
                    this.SendPropertyChanged("ToolLogo1");
					this.OnToolLogo1Changed();
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 4 characters: "jpeg" fits, "jpeg2" is longer than the column
		/// allows. This setter checks no length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Extension", DbType="NVarChar(4)")]
		public string Extension
		{
			get
			{
				return this._Extension;
			}
			set
			{
				if ((this._Extension != value))
				{
					this.OnExtensionChanging(value);
                    this.SendPropertyChanging();
					this._Extension = value;
                    this.SendPropertyChanged("Extension");
					this.OnExtensionChanged();
				}
			}
		}
		
		/// <summary>
		/// Up to 256 characters in the column; this setter does not enforce the limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileName", DbType="NVarChar(256)")]
		public string FileName
		{
			get
			{
				return this._FileName;
			}
			set
			{
				if ((this._FileName != value))
				{
					this.OnFileNameChanging(value);
                    this.SendPropertyChanging();
					this._FileName = value;
                    this.SendPropertyChanged("FileName");
					this.OnFileNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Joins this LogoID to Tool's TptLogoID column. The attach and detach callbacks below keep
		/// each Tool's ToolLogo reference in step with membership in this set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ToolLogo_Tool", Storage="_Tool", ThisKey="LogoID", OtherKey="TptLogoID")]
		public EntitySet<Tool> Tool
		{
			get
			{
				return this._Tool;
			}
			set
			{
				// Assign loads new contents into the same EntitySet, keeping its callbacks.
				this._Tool.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ToolLogo_ToolCategory", Storage="_ToolCategory", ThisKey="LogoID", OtherKey="LogoID")]
		public EntitySet<ToolCategory> ToolCategory
		{
			get
			{
				return this._ToolCategory;
			}
			set
			{
				this._ToolCategory.Assign(value);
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
		/// Both attach callbacks write the child's ToolLogo reference, so Tool and ToolCategory
		/// children point back to this logo after an Add.
		/// </summary>
		private void attach_Tool(Tool entity)
		{
			this.SendPropertyChanging();
			entity.ToolLogo = this;
		}
		
		private void detach_Tool(Tool entity)
		{
			this.SendPropertyChanging();
			entity.ToolLogo = null;
		}
		
		private void attach_ToolCategory(ToolCategory entity)
		{
			this.SendPropertyChanging();
			entity.ToolLogo = this;
		}
		
		/// <summary>
		/// Removal clears the category's ToolLogo reference; through the ToolCategory.ToolLogo
		/// setter above, that also sets its LogoID to null.
		/// </summary>
		private void detach_ToolCategory(ToolCategory entity)
		{
			this.SendPropertyChanging();
			entity.ToolLogo = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Tool.ToolOperation")]
	public partial class ToolOperation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ToolOperationID;
		
		private int _ToolID;
		
		private int _ToolTotalCounter;
		
		/// <summary>
		/// Stored as a BigInt, not a DateTime; no conversion happens in this class.
		/// </summary>
		private long _OperationDate;
		
		/// <summary>
		/// Separate nullable DateTime column, independent of the BigInt OperationDate.
		/// </summary>
		private System.Nullable<System.DateTime> _OperationDateInsert;
		
		private System.Nullable<int> _Temperature;
		
		private System.Nullable<decimal> _Pressure;
		
		private System.Nullable<long> _TotalOperatingTime;
		
		private System.Nullable<int> _BatteryVoltageMain;

		private System.Nullable<decimal> _Latitude;
		
		private System.Nullable<decimal> _Longitude;
		
		private System.Nullable<int> _Precision;
		
		private System.Nullable<int> _OperationStopID;

		private System.Nullable<int> _OperationInfoID;
		
		private System.Nullable<decimal> _TotalCurrentConsumption;
		
		private System.Nullable<int> _ErrorRunningMotorCount;
		
		private System.Nullable<int> _ErrorNotRunningMotorCount;

		private System.Nullable<int> _ErrorBurstPressureCount;
		
		private System.Nullable<int> _RoleUserID;

		/// <summary>
		/// TinyInt mapped to a nullable byte, so valid values are null or 0 through 255.
		/// </summary>
		private System.Nullable<byte> _IsDeleted;
		
		/// <summary>
		/// Each of these four EntityRefs backs one foreign-key association. Its loaded-or-assigned
		/// flag locks the matching ID property.
		/// </summary>
		private EntityRef<OperationInfo> _OperationInfo;

		private EntityRef<OperationStop> _OperationStop;
	
		private EntityRef<Tool> _Tool;

		private EntityRef<RoleUser> _RoleUser;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnToolOperationIDChanging(int value);
    partial void OnToolOperationIDChanged();
    partial void OnToolIDChanging(int value);
    partial void OnToolIDChanged();
    partial void OnToolTotalCounterChanging(int value);
    partial void OnToolTotalCounterChanged();
    partial void OnOperationDateChanging(long value);
    partial void OnOperationDateChanged();
    partial void OnOperationDateInsertChanging(System.Nullable<System.DateTime> value);
    partial void OnOperationDateInsertChanged();
    partial void OnTemperatureChanging(System.Nullable<int> value);
    partial void OnTemperatureChanged();
    partial void OnPressureChanging(System.Nullable<decimal> value);
    partial void OnPressureChanged();
    partial void OnTotalOperatingTimeChanging(System.Nullable<long> value);
    partial void OnTotalOperatingTimeChanged();
    partial void OnBatteryVoltageMainChanging(System.Nullable<int> value);
    partial void OnBatteryVoltageMainChanged();
    partial void OnLatitudeChanging(System.Nullable<decimal> value);
    partial void OnLatitudeChanged();
    partial void OnLongitudeChanging(System.Nullable<decimal> value);
    partial void OnLongitudeChanged();
    partial void OnPrecisionChanging(System.Nullable<int> value);
    partial void OnPrecisionChanged();
    partial void OnOperationStopIDChanging(System.Nullable<int> value);
    partial void OnOperationStopIDChanged();
    partial void OnOperationInfoIDChanging(System.Nullable<int> value);
    partial void OnOperationInfoIDChanged();
    partial void OnTotalCurrentConsumptionChanging(System.Nullable<decimal> value);
    partial void OnTotalCurrentConsumptionChanged();
    partial void OnErrorRunningMotorCountChanging(System.Nullable<int> value);
    partial void OnErrorRunningMotorCountChanged();
    partial void OnErrorNotRunningMotorCountChanging(System.Nullable<int> value);
    partial void OnErrorNotRunningMotorCountChanged();
    partial void OnErrorBurstPressureCountChanging(System.Nullable<int> value);
    partial void OnErrorBurstPressureCountChanged();
    partial void OnRoleUserIDChanging(System.Nullable<int> value);
    partial void OnRoleUserIDChanged();
    partial void OnIsDeletedChanging(System.Nullable<byte> value);
    partial void OnIsDeletedChanged();
    #endregion
		/// <summary>
		/// This class has no child collections, only four parent references that start empty.
		/// </summary>
		public ToolOperation()
		{
			this._OperationInfo = default(EntityRef<OperationInfo>);
			this._OperationStop = default(EntityRef<OperationStop>);
			this._Tool = default(EntityRef<Tool>);
			this._RoleUser = default(EntityRef<RoleUser>);
			this.OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolOperationID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ToolOperationID
		{
			get
			{
				return this._ToolOperationID;
			}
			set
			{
				if ((this._ToolOperationID != value))
				{
					this.OnToolOperationIDChanging(value);
                    this.SendPropertyChanging();
					this._ToolOperationID = value;
                    this.SendPropertyChanged("ToolOperationID");
					this.OnToolOperationIDChanged();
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
			    // The lock here is tied to the Tool reference; once Tool is loaded or set, ToolID
			    // can only change through it.
			    if ((this._ToolID != value))
				{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolTotalCounter", DbType="Int NOT NULL")]
		public int ToolTotalCounter
		{
			get
			{
				return this._ToolTotalCounter;
			}
			set
			{
				if ((this._ToolTotalCounter != value))
				{
					this.OnToolTotalCounterChanging(value);
                    this.SendPropertyChanging();
					this._ToolTotalCounter = value;
                    this.SendPropertyChanged("ToolTotalCounter");
					this.OnToolTotalCounterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationDate", DbType="BigInt NOT NULL")]
		public long OperationDate
		{
			get
			{
				return this._OperationDate;
			}
			set
			{
				if ((this._OperationDate != value))
				{
					this.OnOperationDateChanging(value);
                    this.SendPropertyChanging();
					this._OperationDate = value;
                    this.SendPropertyChanged("OperationDate");
					this.OnOperationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationDateInsert", DbType="DateTime")]
		public System.Nullable<System.DateTime> OperationDateInsert
		{
			get
			{
				return this._OperationDateInsert;
			}
			set
			{
				if ((this._OperationDateInsert != value))
				{
					this.OnOperationDateInsertChanging(value);
                    this.SendPropertyChanging();
					this._OperationDateInsert = value;
                    this.SendPropertyChanged("OperationDateInsert");
					this.OnOperationDateInsertChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Temperature", DbType="Int")]
		public System.Nullable<int> Temperature
		{
			get
			{
				return this._Temperature;
			}
			set
			{
				if ((this._Temperature != value))
				{
					this.OnTemperatureChanging(value);
                    this.SendPropertyChanging();
					this._Temperature = value;
                    this.SendPropertyChanged("Temperature");
					this.OnTemperatureChanged();
				}
			}
		}

		/// <summary>
		/// Decimal(7,2) means seven digits, two after the point, so the largest magnitude stored is
		/// 99999.99.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pressure", DbType="Decimal(7,2)")]
		public System.Nullable<decimal> Pressure
		{
			get
			{
				return this._Pressure;
			}
			set
			{
				if ((this._Pressure != value))
				{
					this.OnPressureChanging(value);
                    this.SendPropertyChanging();
					this._Pressure = value;
                    this.SendPropertyChanged("Pressure");
					this.OnPressureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalOperatingTime", DbType="BigInt")]
		public System.Nullable<long> TotalOperatingTime
		{
			get
			{
				return this._TotalOperatingTime;
			}
			set
			{
				if ((this._TotalOperatingTime != value))
				{
					this.OnTotalOperatingTimeChanging(value);
                    this.SendPropertyChanging();
					this._TotalOperatingTime = value;
                    this.SendPropertyChanged("TotalOperatingTime");
					this.OnTotalOperatingTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatteryVoltageMain", DbType="Int")]
		public System.Nullable<int> BatteryVoltageMain
		{
			get
			{
				return this._BatteryVoltageMain;
			}
			set
			{
				if ((this._BatteryVoltageMain != value))
				{
					this.OnBatteryVoltageMainChanging(value);
                    this.SendPropertyChanging();
					this._BatteryVoltageMain = value;
                    this.SendPropertyChanged("BatteryVoltageMain");
					this.OnBatteryVoltageMainChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,7) leaves three digits before the point and seven after, so magnitudes run up
		/// to 999.9999999. For example, 48.1234567 fits exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Latitude", DbType="Decimal(10,7)")]
		public System.Nullable<decimal> Latitude
		{
			get
			{
				return this._Latitude;
			}
			set
			{
				if ((this._Latitude != value))
				{
					this.OnLatitudeChanging(value);
                    this.SendPropertyChanging();
					this._Latitude = value;
                    this.SendPropertyChanged("Latitude");
					this.OnLatitudeChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(10,7) range as Latitude.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Longitude", DbType="Decimal(10,7)")]
		public System.Nullable<decimal> Longitude
		{
			get
			{
				return this._Longitude;
			}
			set
			{
				if ((this._Longitude != value))
				{
					this.OnLongitudeChanging(value);
                    this.SendPropertyChanging();
					this._Longitude = value;
                    this.SendPropertyChanged("Longitude");
					this.OnLongitudeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Precision", DbType="Int")]
		public System.Nullable<int> Precision
		{
			get
			{
				return this._Precision;
			}
			set
			{
				if ((this._Precision != value))
				{
					this.OnPrecisionChanging(value);
                    this.SendPropertyChanging();
					this._Precision = value;
                    this.SendPropertyChanged("Precision");
					this.OnPrecisionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationStopID", DbType="Int")]
		public System.Nullable<int> OperationStopID
		{
			get
			{
				return this._OperationStopID;
			}
			set
			{
				if ((this._OperationStopID != value))
				{
					// Locked once the OperationStop reference is loaded or assigned.
					if (this._OperationStop.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOperationStopIDChanging(value);
                    this.SendPropertyChanging();
					this._OperationStopID = value;
                    this.SendPropertyChanged("OperationStopID");
					this.OnOperationStopIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationInfoID", DbType="Int")]
		public System.Nullable<int> OperationInfoID
		{
			get
			{
				return this._OperationInfoID;
			}
			set
			{
				if ((this._OperationInfoID != value))
				{
					// Locked once the OperationInfo reference is loaded or assigned.
					if (this._OperationInfo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOperationInfoIDChanging(value);
                    this.SendPropertyChanging();
					this._OperationInfoID = value;
                    this.SendPropertyChanged("OperationInfoID");
					this.OnOperationInfoIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(9,3) allows six digits before the point and three after, up to 999999.999.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCurrentConsumption", DbType="Decimal(9,3)")]
		public System.Nullable<decimal> TotalCurrentConsumption
		{
			get
			{
				return this._TotalCurrentConsumption;
			}
			set
			{
				if ((this._TotalCurrentConsumption != value))
				{
					this.OnTotalCurrentConsumptionChanging(value);
                    this.SendPropertyChanging();
					this._TotalCurrentConsumption = value;
                    this.SendPropertyChanged("TotalCurrentConsumption");
					this.OnTotalCurrentConsumptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorRunningMotorCount", DbType="Int")]
		public System.Nullable<int> ErrorRunningMotorCount
		{
			get
			{
				return this._ErrorRunningMotorCount;
			}
			set
			{
				if ((this._ErrorRunningMotorCount != value))
				{
					this.OnErrorRunningMotorCountChanging(value);
                    this.SendPropertyChanging();
					this._ErrorRunningMotorCount = value;
                    this.SendPropertyChanged("ErrorRunningMotorCount");
					this.OnErrorRunningMotorCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorNotRunningMotorCount", DbType="Int")]
		public System.Nullable<int> ErrorNotRunningMotorCount
		{
			get
			{
				return this._ErrorNotRunningMotorCount;
			}
			set
			{
				if ((this._ErrorNotRunningMotorCount != value))
				{
					this.OnErrorNotRunningMotorCountChanging(value);
                    this.SendPropertyChanging();
					this._ErrorNotRunningMotorCount = value;
                    this.SendPropertyChanged("ErrorNotRunningMotorCount");
					this.OnErrorNotRunningMotorCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorBurstPressureCount", DbType="Int")]
		public System.Nullable<int> ErrorBurstPressureCount
		{
			get
			{
				return this._ErrorBurstPressureCount;
			}
			set
			{
				if ((this._ErrorBurstPressureCount != value))
				{
					this.OnErrorBurstPressureCountChanging(value);
                    this.SendPropertyChanging();
					this._ErrorBurstPressureCount = value;
                    this.SendPropertyChanged("ErrorBurstPressureCount");
					this.OnErrorBurstPressureCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoleUserID", DbType="Int")]
		public System.Nullable<int> RoleUserID
		{
			get
			{
				return this._RoleUserID;
			}
			set
			{
				if ((this._RoleUserID != value))
				{
					// Locked once the RoleUser reference is loaded or assigned.
					if (this._RoleUser.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRoleUserIDChanging(value);
                    this.SendPropertyChanging();
					this._RoleUserID = value;
                    this.SendPropertyChanged("RoleUserID");
					this.OnRoleUserIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDeleted", DbType="TinyInt")]
		public System.Nullable<byte> IsDeleted
		{
			get
			{
				return this._IsDeleted;
			}
			set
			{
				if ((this._IsDeleted != value))
				{
					this.OnIsDeletedChanging(value);
                    this.SendPropertyChanging();
					this._IsDeleted = value;
                    this.SendPropertyChanged("IsDeleted");
					this.OnIsDeletedChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional parent, since OperationInfoID is nullable. The setter follows the two-way
		/// pattern and keeps the parent's ToolOperation set in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationInfo_ToolOperation", Storage="_OperationInfo", ThisKey="OperationInfoID", OtherKey="OperationInfoID", IsForeignKey=true)]
		public OperationInfo OperationInfo
		{
			get
			{
				return this._OperationInfo.Entity;
			}
			set
			{
				OperationInfo previousValue = this._OperationInfo.Entity;
				if (((previousValue != value) 
							|| (this._OperationInfo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OperationInfo.Entity = null;
						previousValue.ToolOperation.Remove(this);
					}
					this._OperationInfo.Entity = value;
					if ((value != null))
					{
						value.ToolOperation.Add(this);
						this._OperationInfoID = value.OperationInfoID;
					}
					else
					{
						this._OperationInfoID = default(Nullable<int>);
					}
					this.SendPropertyChanged("OperationInfo");
				}
			}
		}
		
		/// <summary>
		/// Optional parent through the nullable OperationStopID, kept in step the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationStop_ToolOperation", Storage="_OperationStop", ThisKey="OperationStopID", OtherKey="OperationStopID", IsForeignKey=true)]
		public OperationStop OperationStop
		{
			get
			{
				return this._OperationStop.Entity;
			}
			set
			{
				OperationStop previousValue = this._OperationStop.Entity;
				if (((previousValue != value) 
							|| (this._OperationStop.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OperationStop.Entity = null;
						previousValue.ToolOperation.Remove(this);
					}
					this._OperationStop.Entity = value;
					if ((value != null))
					{
						value.ToolOperation.Add(this);
						this._OperationStopID = value.OperationStopID;
					}
					else
					{
						this._OperationStopID = default(Nullable<int>);
					}
					this.SendPropertyChanged("OperationStop");
				}
			}
		}
		
		/// <summary>
		/// Required parent. DeleteOnNull means that setting this reference to null makes LINQ to
		/// SQL delete the ToolOperation at the next SubmitChanges instead of updating it.
		/// DeleteRule describes a cascading delete from Tool to its operations.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tool_ToolOperation", Storage="_Tool", ThisKey="ToolID", OtherKey="ToolID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						this._Tool.Entity = null;
						previousValue.ToolOperation.Remove(this);
					}
					this._Tool.Entity = value;
					if ((value != null))
					{
						value.ToolOperation.Add(this);
						// For example, assigning a Tool whose ToolID is 12 adds this operation to
						// that Tool's ToolOperation set and sets _ToolID to 12.
						this._ToolID = value.ToolID;
					}
					else
					{
						// Clearing the Tool stores 0 in the non-nullable key; under DeleteOnNull,
						// the row is then due for deletion.
						this._ToolID = default(int);
					}
					this.SendPropertyChanged("Tool");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RoleUser_ToolOperation", Storage="_RoleUser", ThisKey="RoleUserID", OtherKey="RoleUserID", IsForeignKey=true)]
		public RoleUser RoleUser
		{
			get
			{
				return this._RoleUser.Entity;
			}
			set
			{
				// Fourth parent, kept in step the same way as the others, through the nullable
				// RoleUserID.
				RoleUser previousValue = this._RoleUser.Entity;
				if (((previousValue != value) 
							|| (this._RoleUser.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RoleUser.Entity = null;
						previousValue.ToolOperation.Remove(this);
					}
					this._RoleUser.Entity = value;
					if ((value != null))
					{
						value.ToolOperation.Add(this);
						this._RoleUserID = value.RoleUserID;
					}
					else
					{
						this._RoleUserID = default(Nullable<int>);
					}
					this.SendPropertyChanged("RoleUser");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same notification pattern as in the other two classes: the static args are reused and
		/// nothing is raised without a handler.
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
	}
}
#pragma warning restore 1591
