/*
 * Gives the application one LINQ to SQL entry point to the production database: it opens a
 * connection, holds the attribute-based mapping of every entity class, and exposes each mapped
 * table as a property. A caller creates a context, queries or changes rows through these Table
 * properties, and then submits pending changes through the base DataContext. Entity classes such
 * as BatteryType and UserSettings raise PropertyChanging and PropertyChanged, which the context
 * uses to track their edits. Relations between tables, for example BatteryType to
 * DeviceConfiguration or UserSettings to User, come from the association attributes on the
 * entities, not from this class.
 */
namespace iPressNG2016.Desktop.Database.Models {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.Configuration;
	
	/// <summary>
	/// Maps this context to the ZenmebexDB_Production database. Each entity's TableAttribute
	/// supplies its schema-qualified table, such as "UserAdministration.UserSettings".
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="ZenmebexDB_Production")]
	public class ZenmebexDatabaseDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Built once per process and shared by every context made through the first three
		/// constructors, so the mapping is read from the entity attributes once instead of on each
		/// new context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Reads the "ZenmebexDB" entry from the application configuration. If the entry is absent,
		/// the indexer returns null and this constructor throws a NullReferenceException.
		/// </summary>
		public ZenmebexDatabaseDataContext() : 
				base(ConfigurationManager.ConnectionStrings["ZenmebexDB"].ConnectionString, mappingSource)
		{
        }
		
		/// <summary>
		/// The string goes straight to DataContext, which accepts a connection string, a server
		/// name or a database file path; no configuration lookup takes place.
		/// </summary>
		public ZenmebexDatabaseDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Uses a connection the caller has already built, which lets several pieces of code share
		/// one connection or transaction.
		/// </summary>
		public ZenmebexDatabaseDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// The parameter named mappingSource shadows the static field, so this overload and the
		/// next use the caller's mapping instead of the shared attribute mapping.
		/// </summary>
		public ZenmebexDatabaseDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public ZenmebexDatabaseDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Each property returns the table for its entity type through GetTable; a query on it runs
		/// only when it is enumerated, and rows added through it are written only when changes are
		/// submitted.
		/// </summary>
		public System.Data.Linq.Table<AccessCode> AccessCode
		{
			get
			{
				return this.GetTable<AccessCode>();
			}
		}

		public System.Data.Linq.Table<UserSettings> UserSettings
		{
			get
			{
				return this.GetTable<UserSettings>();
			}
		}
		
		public System.Data.Linq.Table<BatteryData> BatteryData
		{
			get
			{
				return this.GetTable<BatteryData>();
			}
		}
		
		/// <summary>
		/// Rows here carry the DeviceConfiguration sets defined on BatteryType, so loading a
		/// battery type can reach its configurations through that association.
		/// </summary>
		public System.Data.Linq.Table<BatteryType> BatteryType
		{
			get
			{
				return this.GetTable<BatteryType>();
			}
		}
		
		public System.Data.Linq.Table<CurrentGeneral> CurrentGeneral
		{
			get
			{
				return this.GetTable<CurrentGeneral>();
			}
		}
		
		public System.Data.Linq.Table<CurrentProfile> CurrentProfile
		{
			get
			{
				return this.GetTable<CurrentProfile>();
			}
		}
		
		/// <summary>
		/// Holds the child rows that a BatteryType refers to through BatteryTypeID.
		/// </summary>
		public System.Data.Linq.Table<DeviceConfiguration> DeviceConfiguration
		{
			get
			{
				return this.GetTable<DeviceConfiguration>();
			}
		}
		
		public System.Data.Linq.Table<GeneralParameterization> GeneralParameterization
		{
			get
			{
				return this.GetTable<GeneralParameterization>();
			}
		}
		
		public System.Data.Linq.Table<Parameter> Parameter
		{
			get
			{
				return this.GetTable<Parameter>();
			}
		}
		
		public System.Data.Linq.Table<ParameterRevision> ParameterRevision
		{
			get
			{
				return this.GetTable<ParameterRevision>();
			}
		}
		
		public System.Data.Linq.Table<Phase> Phase
		{
			get
			{
				return this.GetTable<Phase>();
			}
		}
		
		public System.Data.Linq.Table<PressDataGeneral> PressDataGeneral
		{
			get
			{
				return this.GetTable<PressDataGeneral>();
			}
		}
		
		public System.Data.Linq.Table<PressDataProfile> PressDataProfile
		{
			get
			{
				return this.GetTable<PressDataProfile>();
			}
		}
		
		public System.Data.Linq.Table<PressureGeneral> PressureGeneral
		{
			get
			{
				return this.GetTable<PressureGeneral>();
			}
		}
		
		public System.Data.Linq.Table<PressureProfile> PressureProfile
		{
			get
			{
				return this.GetTable<PressureProfile>();
			}
		}
		
		public System.Data.Linq.Table<ProfileParameterization> ProfileParameterization
		{
			get
			{
				return this.GetTable<ProfileParameterization>();
			}
		}
		
		/// <summary>
		/// The property name is also the entity type name; inside each getter the generic argument
		/// still names the type, so every property reads the table of the class with the same name.
		/// </summary>
		public System.Data.Linq.Table<RealTimeClock> RealTimeClock
		{
			get
			{
				return this.GetTable<RealTimeClock>();
			}
		}
		
		public System.Data.Linq.Table<StateTable> StateTable
		{
			get
			{
				return this.GetTable<StateTable>();
			}
		}
		
		public System.Data.Linq.Table<Timeout> Timeout
		{
			get
			{
				return this.GetTable<Timeout>();
			}
		}
		
		public System.Data.Linq.Table<TimeoutPosition> TimeoutPosition
		{
			get
			{
				return this.GetTable<TimeoutPosition>();
			}
		}
		
		public System.Data.Linq.Table<TimeoutSetGeneral> TimeoutSetGeneral
		{
			get
			{
				return this.GetTable<TimeoutSetGeneral>();
			}
		}
		
		public System.Data.Linq.Table<TimeoutSetProfile> TimeoutSetProfile
		{
			get
			{
				return this.GetTable<TimeoutSetProfile>();
			}
		}
		
		public System.Data.Linq.Table<TimeoutType> TimeoutType
		{
			get
			{
				return this.GetTable<TimeoutType>();
			}
		}
		
		public System.Data.Linq.Table<ToolProfile> ToolProfile
		{
			get
			{
				return this.GetTable<ToolProfile>();
			}
		}
		
		public System.Data.Linq.Table<DisplayLogo> DisplayLogo
		{
			get
			{
				return this.GetTable<DisplayLogo>();
			}
		}
		
		public System.Data.Linq.Table<Firmware> Firmware
		{
			get
			{
				return this.GetTable<Firmware>();
			}
		}
		
		public System.Data.Linq.Table<Manufacturer> Manufacturer
		{
			get
			{
				return this.GetTable<Manufacturer>();
			}
		}
		
		public System.Data.Linq.Table<OperationInfo> OperationInfo
		{
			get
			{
				return this.GetTable<OperationInfo>();
			}
		}
		
		public System.Data.Linq.Table<OperationStop> OperationStop
		{
			get
			{
				return this.GetTable<OperationStop>();
			}
		}
		
		public System.Data.Linq.Table<ProductionMode> ProductionMode
		{
			get
			{
				return this.GetTable<ProductionMode>();
			}
		}
		
		public System.Data.Linq.Table<Service> Service
		{
			get
			{
				return this.GetTable<Service>();
			}
		}
		
		public System.Data.Linq.Table<Tool> Tool
		{
			get
			{
				return this.GetTable<Tool>();
			}
		}
		
		public System.Data.Linq.Table<ToolArticle> ToolArticle
		{
			get
			{
				return this.GetTable<ToolArticle>();
			}
		}
		
		public System.Data.Linq.Table<ToolCategory> ToolCategory
		{
			get
			{
				return this.GetTable<ToolCategory>();
			}
		}
		
		public System.Data.Linq.Table<ToolLogo> ToolLogo
		{
			get
			{
				return this.GetTable<ToolLogo>();
			}
		}
		
		public System.Data.Linq.Table<ToolOperation> ToolOperation
		{
			get
			{
				return this.GetTable<ToolOperation>();
			}
		}
		
		/// <summary>
		/// The remaining properties cover customers, roles and users, and their link tables.
		/// </summary>
		public System.Data.Linq.Table<ChangePasswordRequest> ChangePasswordRequest
		{
			get
			{
				return this.GetTable<ChangePasswordRequest>();
			}
		}
		
		public System.Data.Linq.Table<Customer> Customer
		{
			get
			{
				return this.GetTable<Customer>();
			}
		}
		
		public System.Data.Linq.Table<Role> Role
		{
			get
			{
				return this.GetTable<Role>();
			}
		}
		
		/// <summary>
		/// RoleUser and ToolUser have their own tables, so links between users and roles or tools
		/// are rows that are inserted and deleted like any other entity.
		/// </summary>
		public System.Data.Linq.Table<RoleUser> RoleUser
		{
			get
			{
				return this.GetTable<RoleUser>();
			}
		}
		
		public System.Data.Linq.Table<ToolUser> ToolUser
		{
			get
			{
				return this.GetTable<ToolUser>();
			}
		}
		
		/// <summary>
		/// The users table is the other side of the UserSettings association: each User row refers
		/// to one UserSettings row through UserSettingsID.
		/// </summary>
		public System.Data.Linq.Table<User> User
		{
			get
			{
				return this.GetTable<User>();
			}
		}
	}
}
