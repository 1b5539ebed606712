/*
 * Exposes the data of a connected crimping device to a WPF window and runs the main-menu commands.
 * The constructor creates one DeviceModelNG2016. Most getters below read that model's char and
 * byte arrays on every access and turn them into display text or a Visibility value. Simple stored
 * properties raise PropertyChanged when set, but the derived getters raise nothing themselves, so
 * their bindings refresh only when OnPropertyChanged is called for their names. The user's licence
 * level is resolved lazily from LicenceHelper, cached, and cleared again by the licence dialog and
 * the settings flow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using iPressNG16.core.DeviceModel;
using iPressNG2016.Desktop.SettingOptions;
using iPressNG2016.Desktop.ViewModel;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace iPressNG2016.Desktop
{
    /// <summary>
    /// Because OnPropertyChanged is internal, other code in the assembly can announce changes to
    /// derived properties such as ParameterInfo or Last5Pressures after it has updated DeviceModel.
    /// </summary>
    public class NG2016ViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Created once and get-only, so bindings always see the same ToolInfoViewModel instance.
        /// </summary>
        public ToolInfoViewModel ToolInfo { get; } = new ToolInfoViewModel();

        #region Informations
        /// <summary>
        /// Information about the database containing the saved values
        /// </summary>
        private string _databaseConnectionInfo = "-";

        public String DatabaseConnectionInfo
        {
            get { return _databaseConnectionInfo; }
            // This setter and the ones like it raise PropertyChanged on every assignment, even
            // when the value has not changed, unlike the Set-based properties at the end of the
            // class.
            set
            {
                _databaseConnectionInfo = value;
                OnPropertyChanged("DatabaseConnectionInfo");
            }
        }

        private string _connectedDeviceClass = "-";

        public String ConnectedDeviceClass
        {
            get { return _connectedDeviceClass; }
            set
            {
                _connectedDeviceClass = value;
                OnPropertyChanged("ConnectedDeviceClass");
            }
        }

        private string _connectedVia = "-";

        public string ConnectedVia
        {
            get { return _connectedVia; }
            set
            {
                _connectedVia = value;
                OnPropertyChanged("ConnectedVia");
            }
        }

        private string _deviceInfoBluetooth = "-";

        public string DeviceInfoBluetooth
        {
            // A null assigned through the setter is shown as "-", the same text as the initial
            // value.
            get
            {
                if (_deviceInfoBluetooth == null)
                    return "-";
                return _deviceInfoBluetooth;
            }
            set
            {
                _deviceInfoBluetooth = value;
                OnPropertyChanged("DeviceInfoBluetooth");
            }
        }

        private string _deviceInfoPga1 = "-";

        public string DeviceInfoPga1
        {
            get
            {
                if (_deviceInfoPga1 == null)
                    return "-";
                return _deviceInfoPga1;
            }
            set
            {
                _deviceInfoPga1 = value;
                OnPropertyChanged("DeviceInfoPga1");
            }
        }

        public string ParameterInfo
        {
            // Returns "-" when the first char is NUL. Otherwise it removes every NUL anywhere in
            // the array, so the chars A,B,NUL,NUL give "AB". The getter reads DeviceModel on each
            // access and raises no notification.
            get {
                if (DeviceModel.iPressData.ParameterString[0] == 0)
                    return "-";
                return new String(DeviceModel.iPressData.ParameterString).Replace("\0", string.Empty);
            }
        }

        #region FileVersions

        public string ConnectedDeviceFirmwareVersion
        {
            // Joins the first three bytes as decimal numbers with dots, so the bytes 2, 1, 7 give
            // "2.1.7". The result is "-" until First128Byte has been filled.
            get
            {
                if (DeviceModel.First128Byte == null)
                    return "-";
                return (string.Join(".", DeviceModel.First128Byte.Take(3).ToArray()));
            }
        }

        public string ConnectedDeviceHardwareVersion
        {
            get
            {
                if (DeviceModel.First128Byte == null)
                    return "-";
                // The byte at index 3 is turned into its decimal text by concatenation with an
                // empty string.
                return DeviceModel.First128Byte[3] + string.Empty;
            }
        }

        public string IPressVersionInfo
        {
            get
            {
                // Reports the four-part version of the executing assembly, which is the desktop
                // application and not the device.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        #endregion

        #endregion Informations

        #region Main Menu ContextMenu

        /// <summary>
        /// Info->About
        /// </summary>
        private ICommand _showAboutDialog;
        public ICommand ShowAboutDialog
        {
            get
            {
                // The command is created on first access and then cached, so the same RelayCommand
                // object is returned to every binding.
                return this._showAboutDialog ?? (this._showAboutDialog = new RelayCommand(ShowAboutDialogAction, param => this.CanExecuteShowAboutDialog));
            }
        }
        private bool CanExecuteShowAboutDialog
        {
            get { return true; }
        }
        public void ShowAboutDialogAction(object obj)
        {
            // ShowDialog is modal, so this call returns only after the About window has been
            // closed.
            new AboutDialog().ShowDialog();
        }

        /// <summary>
        /// Settings->Settings
        /// </summary>
        private ICommand _showSettingsDialog;
        public ICommand ShowSettingsDialog
        {
            get
            {
                return this._showSettingsDialog ?? (this._showSettingsDialog = new RelayCommand(ShowSettingsDialogAction, param => this.CanExecuteShowSettingsDialog));
            }
        }
        private bool CanExecuteShowSettingsDialog
        {
            get { return true; }
        }
        public void ShowSettingsDialogAction(object obj)
        {
            // Reading UserLevel here can trigger a licence check if the cached level is still
            // unknown.
            new SettingsDialog(UserLevel).ShowDialog();

            // reload old user-settings
            iPressNG2016.Desktop.Properties.Settings.Default.Reload();
            // Reload discards any in-memory settings values and re-reads the stored ones, so only
            // the values the dialog saved are kept.
            Properties.GlobalSettings.Default.Reload();

            // apply new pressure unit
            PressureUnit = (PressureUnits)Properties.GlobalSettings.Default.Pressure_Unit;
        }

        /// <summary>
        /// Settings->Login
        /// </summary>
        private ICommand _showLicenceDialog;
        public ICommand ShowLicenceDialog
        {
            get
            {
                return this._showLicenceDialog ?? (this._showLicenceDialog = new RelayCommand(ShowLicenceDialogAction, param => this.CanExecuteShowLicenceDialog));
            }
        }
        private bool CanExecuteShowLicenceDialog
        {
            get { return true; }
        }
        /// <summary>
        /// Runs only when the licence dialog returns true. Roles come from a fresh
        /// CheckLicence(true) call. A single role is taken without asking, several roles open a
        /// selection dialog, and no roles or a cancelled selection leave the placeholder role in
        /// place.
        /// </summary>
        public async void ShowLicenceDialogAction(object obj)
        {
            var licwin = new LicenceDialog();

            if (licwin.ShowDialog() == true)
            {
                // user-level is set properly by internal licence helper, 
                // only role has to be selected if more than 1 is applicable

                var roles = LicenceHelper.CheckLicence(true).UserRoles;

                // The placeholder with RoleID -1 fails the RoleID > 0 test below, so it sends the
                // flow to the error branch.
                var selectedRole = new LicenceHelper.RoleInfo() { RoleID = -1, RoleName = string.Empty };

                if (roles.Count == 1)
                {
                    selectedRole = roles[0];
                }
                else if (roles.Count > 1)
                {
                    var rolesel = new SelectUserRoleDialog(roles);

                    if (rolesel.ShowDialog() == true)
                    {
                        selectedRole = rolesel.SelectedUserRole;
                    }
                }

                var metroWin = (Application.Current.MainWindow as MetroWindow);

                // Only positive ids count as a valid selection, so a RoleID of 0 is also treated
                // as invalid.
                if (selectedRole.RoleID > 0)
                {
                    var initmsg = await DialogManager.ShowProgressAsync(
                    metroWin,
                    (string)App.Current.FindResource("MsgWaitTitle"),
                    "Preparing application.",
                    false);
                    initmsg.SetIndeterminate();

                    // Gives the progress dialog time to render before SelectRole runs on the UI
                    // thread.
                    await Task.Delay(200); // wait for dialog to be shown

                    LicenceHelper.SelectRole(selectedRole);
                    // The value assigned to UserLevel is ignored. The setter clears the cached
                    // level and raises UserLevel, and the next read runs CheckLicence again so it
                    // picks up the newly selected role.
                    UserLevel = LicenceHelper.Level.LevelUnknown;

                    await initmsg.CloseAsync(); // close the message dialog
                }
                else
                {
                    await DialogManager.ShowMessageAsync(
                    metroWin,
                    (string)App.Current.FindResource("MsgErrorTitle"),
                    "Invalid credentials.",
                    MessageDialogStyle.Affirmative);

                    // The failure branch still passes the placeholder role to SelectRole and
                    // clears the cached level, so the next read of UserLevel rechecks the licence.
                    LicenceHelper.SelectRole(selectedRole);
                    UserLevel = LicenceHelper.Level.LevelUnknown;
                }
            }
        }

        /// <summary>
        /// Settings->Language->German
        /// </summary>
        private ICommand _setLanguageGerman;
        public ICommand SetLanguageGerman
        {
            get
            {
                // German and English are always executable, and the change itself is handled by
                // App.Instance.SwitchLanguage.
                return this._setLanguageGerman ?? (this._setLanguageGerman = new RelayCommand(SetLanguageGermanAction, param => true));
            }
        }
        public void SetLanguageGermanAction(object obj)
        {
            App.Instance.SwitchLanguage(Languages.German);
        }

        /// <summary>
        /// Settings->Language->English
        /// </summary>
        private ICommand _setLanguageEnglish;
        public ICommand SetLanguageEnglish
        {
            get
            {
                return this._setLanguageEnglish ?? (this._setLanguageEnglish = new RelayCommand(SetLanguageEnglishAction, param => true));
            }
        }
        public void SetLanguageEnglishAction(object obj)
        {
            App.Instance.SwitchLanguage(Languages.English);
        }

        /// <summary>
        /// Settings->Language->French
        /// </summary>
        private ICommand _setLanguageFrench;
        public ICommand SetLanguageFrench
        {
            get
            {
                // CanExecute always returns false for French and Spanish, so their menu items stay
                // disabled and the empty actions are never invoked through the command.
                return this._setLanguageFrench ?? (this._setLanguageFrench = new RelayCommand(SetLanguageFrenchAction, param => false));
            }
        }
        public void SetLanguageFrenchAction(object obj)
        {
        }

        /// <summary>
        /// Settings->Language->Spanish        
        /// </summary>
        private ICommand _setLanguageSpanish;
        public ICommand SetLanguageSpanish
        {
            get
            {
                return this._setLanguageSpanish ?? (this._setLanguageSpanish = new RelayCommand(SetLanguageSpanishAction, param => false));
            }
        }
        public void SetLanguageSpanishAction(object obj)
        {
        }
        #endregion Main Menu

        #region data bindings for DataGrid TabControlInformation

        public String ProjectDataName
        {
            get {
                // Removes NUL chars and every U+00FF char ('ÿ') from the project name array,
                // wherever they appear.
                return new String(DeviceModel.projectData.ProjectName).Replace("\0", string.Empty).Replace(new String('ÿ', 1), string.Empty);
            }
        }

        public Visibility ProjectDataProjectStart
        {
            get
            {
                Visibility showLink = Visibility.Hidden;
                // Start is visible for any ProjectEnabled value other than 1, and Stop only for
                // exactly 1, so exactly one of the two links is shown.
                if (this.DeviceModel.projectData.ProjectEnabled != 1)
                {
                    showLink = Visibility.Visible;
                }

                return showLink;
            }
        }

        public Visibility ProjectDataProjectStop
        {
            get
            {
                Visibility showLink = Visibility.Hidden;
                if (this.DeviceModel.projectData.ProjectEnabled == 1)
                {
                    showLink = Visibility.Visible;
                }

                return showLink;
            }
        }

        public Visibility ProjectDataProjectReport
        {
            get
            {
                Visibility showLink = Visibility.Hidden;
                // The report link needs ProjectEnabled to be exactly 0 and a project crimp count
                // above zero. For example, ProjectEnabled 2 shows Start but hides Report.
                if (this.DeviceModel.projectData.ProjectEnabled == 0x00)
                {
                    if (this.DeviceModel.counterData.Project.Crimpcount > 0x0)
                    {
                        showLink = Visibility.Visible;
                    }
                }

                return showLink;
            }
        }
        #endregion

        /// <summary>
        /// Indicates, if the device was connected
        /// </summary>
        private bool _deviceConnected;

        public bool DeviceConnected
        {
            get
            {
                return _deviceConnected;
            }
            set
            {
                _deviceConnected = value;
                OnPropertyChanged("DeviceConnected");
                // RtcSetEnabled depends on DeviceConnected, so both names are raised to let
                // bindings to RtcSetEnabled re-evaluate.
                OnPropertyChanged("RtcSetEnabled");
            }
        }

        private bool _rtcSetenabled = true;
        public bool RtcSetEnabled
        {
            get
            {
                // The RTC setting is enabled only while a device is connected and the flag is set.
                // The flag starts as true.
                return DeviceConnected && _rtcSetenabled;
            }
            set
            {
                _rtcSetenabled = value;
                OnPropertyChanged("RtcSetEnabled");
            }
        }

        /// <summary>
        /// the unit of pressures displayed on the GUI: "Bar" or "PSI"
        /// </summary>
        private PressureUnits _pressureUinit;

        public PressureUnits PressureUnit
        {
            get
            {
                return _pressureUinit;
            }
            set
            {
                _pressureUinit = value;
                // Announces Last5Pressures, whose values are converted by this unit.
                OnPropertyChanged("Last5Pressures");
            }
        }

        private LicenceHelper.Level _userLevel = LicenceHelper.Level.LevelUnknown;
        private string _usermode = string.Empty;
        private string _userName = string.Empty;

        #region DeviceProperties

        public DeviceModelNG2016 DeviceModel { get; internal set; }

        public string UserMode
        {
            get { return _usermode; }
            set
            {
                _usermode = value;
                OnPropertyChanged("UserMode");
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public LicenceHelper.Level UserLevel
        {
            get
            {
                // Resolves the level lazily: it caches the licence's selected level, fills
                // UserMode and UserName (which raise their own notifications) and publishes the
                // level on EventSystem. If the licence still reports LevelUnknown, this check runs
                // again on every read.
                if (_userLevel == LicenceHelper.Level.LevelUnknown)
                {
                    var licinfo = LicenceHelper.CheckLicence(false);
                    _userLevel = licinfo.SelectedUserLevel;
                    UserMode = licinfo.Rolename;
                    UserName = licinfo.Username;


                    EventSystem.Publish<LicenceHelper.Level>(_userLevel);
                }

                return _userLevel;
            }
            set
            {
                // The assigned value is discarded. Any assignment only resets the cache, so the
                // next get queries LicenceHelper again.
                _userLevel = LicenceHelper.Level.LevelUnknown;
                OnPropertyChanged("UserLevel");
            }
        }

        public String IdString
        {
            get
            {
                // keep only ascii chars from '0' to 'z'
                return Regex.Replace(new String(DeviceModel.iPressData.IdString), @"[^\u0030-\u007A]", string.Empty);
            }
            set
            {
                var data = DeviceModel.iPressData;
                // A null value becomes empty. The text is padded with NUL to the array length and
                // then cut to exactly that length, so with length 8, "ABC" becomes ABC plus five
                // NULs and a longer value keeps only its first 8 chars. The changed data is
                // assigned back to DeviceModel.iPressData.
                data.IdString = (value ?? string.Empty)
                    .PadRight(DeviceModel.iPressData.IdString.Length, '\0')
                    .ToCharArray(0, DeviceModel.iPressData.IdString.Length);
                DeviceModel.iPressData = data;
            }
        }

        /// <summary>
        /// Reads the same IdString array as IdString with the same filter. Its setter discards the
        /// value, so this binding is effectively read-only.
        /// </summary>
        public String TptIdString
        {
            get
            {
                // keep only ascii chars from '0' to 'z'
                return Regex.Replace(new String(DeviceModel.iPressData.IdString), @"[^\u0030-\u007A]", string.Empty);
            }
            set
            {
            }
        }

        public String MaterialNumber
        {
            get { return Regex.Replace(new String(DeviceModel.iPressData.MaterialNumber), @"[^\u0030-\u007A]", string.Empty); }
            set
            {
                var data = DeviceModel.iPressData;
                // Same padding and truncation rule as IdString, applied to the MaterialNumber
                // array length.
                data.MaterialNumber = (value ?? string.Empty)
                    .PadRight(DeviceModel.iPressData.MaterialNumber.Length, '\0')
                    .ToCharArray(0, DeviceModel.iPressData.MaterialNumber.Length);
                DeviceModel.iPressData = data;
            }
        }

        public String TptMaterialNumber
        {
            get
            {
                return Regex.Replace(new String(DeviceModel.iPressData.MaterialNumber), @"[^\u0030-\u007A]", string.Empty);
            }
            set
            {
            }
        }

        #region special displays

        public float[] Last5Pressures
        {
            get
            {
                // Builds a new array on each read from history entries 0 to 4 of the device model.
                var last5pressures = new float[] {
                    DeviceModel.GetHistoryData(0).Pressure,
                    DeviceModel.GetHistoryData(1).Pressure,
                    DeviceModel.GetHistoryData(2).Pressure,
                    DeviceModel.GetHistoryData(3).Pressure,
                    DeviceModel.GetHistoryData(4).Pressure
                };

                // calc psi if needed
                if (PressureUnit == PressureUnits.PSI)
                {
                    for (int i = 0; i < last5pressures.Length; i++)
                    {
                        // Converts bar to PSI with the factor 14.5038 and rounds to 2 decimals, so
                        // 2.0 bar becomes 29.0076, shown as 29.01. In Bar mode the raw values are
                        // returned unchanged.
                        last5pressures[i] = (float)Math.Round(last5pressures[i] * 14.5038F, 2);
                    }
                }

                return last5pressures;
            }
        }
        #endregion

        public CounterData CounterDataTotal
        {
            get
            {
                // Copies the Total counters into a new CounterData on each read. The rounding of
                // the float fields happens in the CounterData getters.
                return new CounterData
                {
                    CrimpCount = DeviceModel.counterData.Total.Crimpcount,
                    CurrentConsumptionInAh = DeviceModel.counterData.Total.CurrentConsumptionInAh,
                    OperatingHours = DeviceModel.counterData.Total.OperatingHours,
                    ErrorRunningMotorCount = DeviceModel.counterData.Total.ErrorRunningMotorCount,
                    ErrorNotRunningMotorCount = DeviceModel.counterData.Total.ErrorNotRunningMotorCount
                };
            }
        }

        public CounterData CounterDataDelta
        {
            get
            {
                return new CounterData
                {
                    CrimpCount = DeviceModel.counterData.Delta.Crimpcount,
                    CurrentConsumptionInAh = DeviceModel.counterData.Delta.CurrentConsumptionInAh,
                    OperatingHours = DeviceModel.counterData.Delta.OperatingHours,
                    ErrorRunningMotorCount = DeviceModel.counterData.Delta.ErrorRunningMotorCount,
                    ErrorNotRunningMotorCount = DeviceModel.counterData.Delta.ErrorNotRunningMotorCount
                };
            }
        }

        public CounterData CounterDataProject
        {
            get
            {
                return new CounterData
                {
                    CrimpCount = DeviceModel.counterData.Project.Crimpcount,
                    CurrentConsumptionInAh = DeviceModel.counterData.Project.CurrentConsumptionInAh,
                    OperatingHours = DeviceModel.counterData.Project.OperatingHours,
                    ErrorRunningMotorCount = DeviceModel.counterData.Project.ErrorRunningMotorCount,
                    ErrorNotRunningMotorCount = DeviceModel.counterData.Project.ErrorNotRunningMotorCount
                };
            }
        }

        public Visibility SampleChannelVisibilityPressure
        {
            get
            {
                Visibility showChannel = Visibility.Hidden;
                // The pressure channel is shown when the configured PressureSensor value is
                // nonzero.
                if (this.DeviceModel.iPressData.DeviceConfiguration.PressureSensor != 0x00)
                {
                    showChannel = Visibility.Visible;
                }

                return showChannel;
            }
        }

        public Visibility SampleChannelVisibilityPressureStepheight
        {
            get
            {
                Visibility showChannel = Visibility.Hidden;
                // The step-height channel also requires the admin level. Reading UserLevel here
                // may trigger a licence check.
                if (this.DeviceModel.iPressData.DeviceConfiguration.PressureSensor != 0x00 && UserLevel == LicenceHelper.Level.LevelAdmin)
                {
                    showChannel = Visibility.Visible;
                }

                return showChannel;
            }
        }

        public string ImsiEsnLabel { get; set; }
        public MobileIdentifierType MobileIdentifier { get; set; }
        /// <summary>
        /// The first byte tags the identifier: 1 is IMSI, 2 is ESN, anything else is unknown with
        /// an empty label. The bytes after it, up to the first zero, are decoded as ASCII, so {1,
        /// '1', '2', '3', 0} gives "123" with the IMSI label. A null or empty array gives "" and
        /// Unknown.
        /// </summary>
        public string ImsiEsn
        {
            get
            {
                string result = "";
                ImsiEsnLabel = "";
                MobileIdentifier = MobileIdentifierType.Unknown;
                if (DeviceModel.ImsiEsm != null && DeviceModel.ImsiEsm.Length > 0)
                {
                    switch (DeviceModel.ImsiEsm[0])
                    {
                        case 1:
                            ImsiEsnLabel = "IMSI (GSM):";
                            MobileIdentifier = MobileIdentifierType.Imsi;
                            break;
                        case 2:
                            ImsiEsnLabel = "ESN (CDMA):";
                            MobileIdentifier = MobileIdentifierType.Esn;
                            break;
                        default:
                            ImsiEsnLabel = "";
                            MobileIdentifier = MobileIdentifierType.Unknown;
                            break;
                    }
                    result = Encoding.ASCII.GetString(DeviceModel.ImsiEsm.Skip(1).TakeWhile(c => !c.Equals((byte)0)).ToArray());
                }
                // Reading ImsiEsn also sets ImsiEsnLabel and MobileIdentifier as side effects.
                // Only ImsiEsnLabel is announced, so the label binding updates whenever ImsiEsn is
                // read.
                OnPropertyChanged("ImsiEsnLabel");
                return result;
            }
        }

        #endregion DeviceModeBindings

        #region DotmatixDatas
        /// <summary>
        /// Constructor
        /// </summary>
        public NG2016ViewModel()
        {
            this.DeviceModel = new DeviceModelNG2016();
        }

        /// <summary>
        /// Holds one set of counters for display. The float getters round to 3 decimals while the
        /// stored field keeps full precision, so 1.23456 Ah is shown as 1.235.
        /// </summary>
        public struct CounterData
        {
            public uint CrimpCount
            {
                get { return this._crimpCount; }
                set { this._crimpCount = value; }
            }

            public float CurrentConsumptionInAh
            {
                get { return (float)Math.Round(this._currentConsumptionInAh, 3); }
                set { this._currentConsumptionInAh = value; }
            }

            public float OperatingHours
            {
                get { return (float)Math.Round(this._operatingHours, 3); }
                set { this._operatingHours = value; }
            }

            public UInt32 ErrorRunningMotorCount
            {
                get { return this._errorRunningMotorCount; }
                set { this._errorRunningMotorCount = value; }
            }

            public UInt32 ErrorNotRunningMotorCount
            {
                get { return this._errorNotRunningMotorCount; }
                set { this._errorNotRunningMotorCount = value; }
            }

            #region Backing fields
            private uint _crimpCount;
            private float _currentConsumptionInAh;
            private float _operatingHours;
            private uint _errorRunningMotorCount;
            private uint _errorNotRunningMotorCount;
            #endregion Backing fields

        }

        /// <summary>
        /// Byte-backed so the stored Pressure_Unit setting can be cast straight to it.
        /// </summary>
        public enum PressureUnits : byte
        {
            Bar = 0,
            PSI = 1
        }

        public enum MobileIdentifierType : int
        {
            Unknown = 0,
            Imsi = 1,
            Esn = 2
        }
        #endregion DotmatixDatas

        #region AdditionalStuff

        #region OnPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        internal void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate into a local first means a handler removed between the null
            // check and the call cannot cause a null invocation.
            var handler = this.PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #endregion

        #region LittleHelpers
        /// <summary>
        /// Compares with the default equality comparer and returns false without notifying when the
        /// value is unchanged. CallerMemberName fills in the calling property's name, so each
        /// setter below raises its own name.
        /// </summary>
        private bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;

            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        private int _batteryVoltage;
        public int BatteryVoltage
        {
            get { return this._batteryVoltage; }
            // Unlike the string properties at the top of the class, these Set-based setters raise
            // PropertyChanged only when the value actually differs.
            set { this.Set(ref this._batteryVoltage, value); }
        }

        private int _batteryTemperature;
        public int BatteryTemperature
        {
            get { return this._batteryTemperature; }
            set { this.Set(ref this._batteryTemperature, value); }
        }

        private int _pcbTemperature;
        public int PcbTemperature
        {
            get { return this._pcbTemperature; }
            set { this.Set(ref this._pcbTemperature, value); }
        }

        private int _hardwareIdentifier;
        public int HardwareIdentifier
        {
            get { return this._hardwareIdentifier; }
            set { this.Set(ref this._hardwareIdentifier, value); }
        }

        private string _rtcValue;
        public string RtcValue
        {
            get { return this._rtcValue; }
            set { this.Set(ref this._rtcValue, value); }
        }

        private string _lastUpdate;
        public string LastUpdate
        {
            get { return this._lastUpdate; }
            set { this.Set(ref this._lastUpdate, value); }
        }
        #endregion
    }
}
