namespace iPressNG2016.Desktop.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Configuration;
    using System.Data.Common;
    using System.Data.Linq;
    using System.Linq;
    using iPressNG2016.Desktop.Database.Models;

    /// <summary>
    /// The program's access to its database: data contexts on the configured connection, the
    /// stored parameter sets the parameter mask lists, and the inserts of new sets, revisions and
    /// tools.
    /// </summary>
    public class ZenmebexDatabaseViewModel
    {
        public enum DatabaseMessages
        {
            NoError,
            UnknownError
        }

        private ZenmebexDatabaseDataContext _listContext;

        public ZenmebexDatabaseViewModel()
        {
            RefreshDatabase();
        }

        /// <summary>
        /// The stored parameter sets with their revisions; empty while the database does not
        /// answer.
        /// </summary>
        public ObservableCollection<Parameter> ParameterTemplateList { get; set; } = new ObservableCollection<Parameter>();

        /// <summary>
        /// A new data context on a connection made from the "ZenmebexDB" connection string by the
        /// provider its providerName names.
        /// </summary>
        public static ZenmebexDatabaseDataContext DatabaseContext()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ZenmebexDB"];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return new ZenmebexDatabaseDataContext(connection);
        }

        /// <summary>
        /// Loads each user's roles with the user.
        /// </summary>
        public static DataLoadOptions UserDataOptions()
        {
            var options = new DataLoadOptions();
            options.LoadWith<User>(u => u.RoleUser);
            options.LoadWith<RoleUser>(r => r.Role);
            return options;
        }

        /// <summary>
        /// Loads a revision with everything ZenmebexDBModel.LoadDatabaseEntity maps.
        /// </summary>
        public static DataLoadOptions ParameterRevisonDataOptions()
        {
            var options = new DataLoadOptions();
            options.LoadWith<ParameterRevision>(r => r.GeneralParameterization);
            options.LoadWith<ParameterRevision>(r => r.ToolProfile);
            options.LoadWith<ToolProfile>(p => p.ProfileParameterization);
            options.LoadWith<ToolProfile>(p => p.StateTable);
            options.LoadWith<StateTable>(s => s.Phase);
            options.LoadWith<ProfileParameterization>(p => p.CurrentProfile);
            options.LoadWith<ProfileParameterization>(p => p.PressureProfile);
            options.LoadWith<ProfileParameterization>(p => p.PressDataProfile);
            options.LoadWith<ProfileParameterization>(p => p.TimeoutSetProfile);
            options.LoadWith<TimeoutSetProfile>(t => t.Timeout);
            options.LoadWith<Timeout>(t => t.TimeoutType);
            options.LoadWith<Timeout>(t => t.TimeoutPosition);
            options.LoadWith<GeneralParameterization>(g => g.AccessCode);
            options.LoadWith<GeneralParameterization>(g => g.BatteryData);
            options.LoadWith<GeneralParameterization>(g => g.CurrentGeneral);
            options.LoadWith<GeneralParameterization>(g => g.DeviceConfiguration);
            options.LoadWith<GeneralParameterization>(g => g.PressDataGeneral);
            options.LoadWith<GeneralParameterization>(g => g.PressureGeneral);
            options.LoadWith<GeneralParameterization>(g => g.RealTimeClock);
            options.LoadWith<GeneralParameterization>(g => g.TimeoutSetGeneral);
            return options;
        }

        /// <summary>
        /// Stores a new parameter set with the revisions it holds.
        /// </summary>
        public DatabaseMessages AddParameter(Parameter parameter)
        {
            return Submit(db => db.Parameter.InsertOnSubmit(parameter));
        }

        /// <summary>
        /// Stores a new revision of a stored set, and the set's note as the caller changed it.
        /// </summary>
        public DatabaseMessages AddParameterRevision(ParameterRevision revision, Parameter parameter)
        {
            return Submit(db =>
            {
                Parameter stored = db.Parameter.Single(p => p.ParameterID == parameter.ParameterID);
                stored.Note = parameter.Note;
                stored.ParameterRevision.Add(revision);
            });
        }

        /// <summary>
        /// Records a programmed tool with its parameter revision. A tool whose counters were
        /// reset gets a service entry with a total counter of 0.
        /// </summary>
        public DatabaseMessages AddTool(Tool tool, bool resetCounter)
        {
            return Submit(db =>
            {
                if (resetCounter)
                {
                    tool.Service.Add(new Service { ServiceDate = DateTime.UtcNow, ServiceToolTotalCounter = 0 });
                }
                db.Tool.InsertOnSubmit(tool);
            });
        }

        /// <summary>
        /// Reloads the stored parameter sets; the list stays empty while the database does not
        /// answer. Their context stays open until the next reload, so a revision taken from the
        /// list loads its profiles when it is programmed or cloned.
        /// </summary>
        public void RefreshDatabase()
        {
            ParameterTemplateList.Clear();
            _listContext?.Dispose();
            try
            {
                _listContext = DatabaseContext();
                var options = new DataLoadOptions();
                options.LoadWith<Parameter>(p => p.ParameterRevision);
                _listContext.LoadOptions = options;
                foreach (Parameter parameter in _listContext.Parameter.OrderBy(p => p.ParameterSAPID).ToList())
                {
                    ParameterTemplateList.Add(parameter);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private static DatabaseMessages Submit(Action<ZenmebexDatabaseDataContext> change)
        {
            try
            {
                using (var db = DatabaseContext())
                {
                    change(db);
                    db.SubmitChanges();
                }
                return DatabaseMessages.NoError;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return DatabaseMessages.UnknownError;
            }
        }
    }
}
