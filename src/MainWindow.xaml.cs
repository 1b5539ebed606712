namespace iPressNG2016.Desktop
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using iPressNG2016.Desktop.Database.Models;
    using iPressNG2016.Desktop.ViewModel;
    using iPressNG16.core.Communication;
    using iPressNG16.core.DeviceModel;
    using System.IO.Ports;
    using MahApps.Metro.Controls.Dialogs;

    public partial class MainWindow
    {
        private SerialPort _barcodeComPort;
        private bool _snScannedBeforArticleNumber;

        private byte _indexForRunbackMarkPga1;
        private byte _indexForCurrentBorderPga1;

        private readonly Com.Communication _com;

        private readonly ZenmebexDatabaseViewModel _databaseModel;
        private readonly NG2016ViewModel _viewmodel;

        private bool _readProcessActive;

        #region enum

        private enum ReadDataResult
        {
            Failed,
            OK,
            DeviceNotSupported,
            DataModelOlderThanFirmware,
            FirmwareOlderThanDataModel
        }

        enum AfterReadeMode
        {
            None,
            Search,
            SearchOnFailOnly
        }

        #endregion

        private ReadData_struct _currentReadEntry;
        private ReadData_struct _lastReadEntry;

        private WriteData_struct _currentWriteEntry;
        private WriteData_struct _lastWriteEntry;

        private async void Database_StoreParameter(object sender, iPressNG2016.Desktop.View.UserControls.StoreParameterEventArgs e)
        {
            var dbmodel = (ZenmebexDBModel)TabItem_Database_Model.DataContext;

            bool createNewRevision = false;
            int revisionId = 1;

            Parameter template = null;

            MetroDialogSettings mds = new MetroDialogSettings();
            mds.AffirmativeButtonText = (string)Application.Current.FindResource("Yes");
            mds.NegativeButtonText = (string)Application.Current.FindResource("No");
            // check if dataset with same sapid already exists
            var parameterList = _databaseModel.ParameterTemplateList.Where(x => x.ParameterSAPID == e.ParameterName.Trim()).ToList();
            // ask if new revision shall be created
            if (parameterList.Count > 0)
            {
                // Any result other than Negative, including a dismissed dialog, goes on to create
                // a new revision.
                if (await this.ShowMessageAsync((string)Application.Current.FindResource("Attention"), "Dataset with name " + e.ParameterName.Trim() + " already exists. Do you want to create a new revision?", MessageDialogStyle.AffirmativeAndNegative, mds) != MessageDialogResult.Negative)
                {
                    //calc next revision
                    using (var context = ZenmebexDatabaseViewModel.DatabaseContext())
                    {
                        // Max() throws if this parameter has no revision rows. The next revision
                        // is one more than the highest stored, for example 3 becomes 4.
                        revisionId = (from r in context.ParameterRevision
                                      where r.ParameterID == parameterList[0].ParameterID
                                      select r.ParameterRevision1).Max();
                        revisionId++;
                    }
                    // If several templates share the SAP id, only the first one found gets the new
                    // revision.
                    template = parameterList[0];
                    createNewRevision = true;
                }
                else
                {
                    return;
                }
            }

            // show progress
            var dbdialog = await this.ShowProgressAsync((string)Application.Current.FindResource("MsgWaitTitle"), "Write to database", false, null);
            // If the database call throws, the empty catch below leaves this value, so the user
            // sees UnknownError instead of an exception.
            var dbresult = ZenmebexDatabaseViewModel.DatabaseMessages.UnknownError;

            try
            {
                // get revision object for the database
                ParameterRevision rev = dbmodel.SetDB_ParameterRevision(revisionId);

                if (createNewRevision)
                {
                    template.Note = e.Note;
                    rev.Parameter = template;

                    // A clone is stored so that the object returned by SetDB_ParameterRevision is
                    // not attached to the database context.
                    rev = (ParameterRevision)rev.Clone();

                    rev.CreatorID = LicenceHelper.GetUserInfo.ID;

                    var runtask = Task.Factory.StartNew(() => _databaseModel.AddParameterRevision(rev, template), TaskCreationOptions.LongRunning);
                    await runtask;
                    dbresult = runtask.Result;
                }
                else
                {
                    template = new Parameter()
                    {
                        ParameterSAPID = e.ParameterName.Trim(),
                        Note = e.Note
                    };

                    var revision = (ParameterRevision)rev.Clone();
                    revision.CreatorID = LicenceHelper.GetUserInfo.ID;

                    template.ParameterRevision.Add(revision);

                    var runtask = Task.Factory.StartNew(() => _databaseModel.AddParameter(template), TaskCreationOptions.LongRunning);
                    await runtask;
                    dbresult = runtask.Result;
                }
            }
            catch
            {
            }

            await dbdialog.CloseAsync();
            await this.ShowMessageAsync("Result", dbresult.ToString());

            // A new set joins the list only when the list is read again.
            _databaseModel.RefreshDatabase();
            ((iPressNG2016.Desktop.View.UserControls.DatabaseMaskParameter)sender).RefreshTemplateListSelection();
        }

        private ProgressDialogController _controller;

        private int _readingToolData;

        /// <summary>
        /// Creates the link to the tool from the settings, the database and tool view models and
        /// the edited parameter set, and joins the window's parts to them.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            _com = new Com.Communication(Properties.Settings.Default.ToolComPort);
            _databaseModel = new ZenmebexDatabaseViewModel();
            _viewmodel = new NG2016ViewModel
            {
                DeviceInfoBluetooth = _com.LinkName,
                PressureUnit = (NG2016ViewModel.PressureUnits)Properties.GlobalSettings.Default.Pressure_Unit
            };
            DataContext = _viewmodel;
            // The programming list gets a view of its own, so that its filter leaves the database
            // mask's list of the same sets alone.
            ComboParameterTemplatelist.ItemsSource = new ListCollectionView(_databaseModel.ParameterTemplateList);
            databaseParameterMask.DataContext = _databaseModel;

            var dbModel = new ZenmebexDBModel();
            TabItem_Database_Model.DataContext = dbModel;
            databaseParameterMask.SelectedRevisionChanged += (sender, e) => dbModel.LoadDatabaseEntity(e.SelectedParameterRevisionId);
            databaseMenu.ValueChanged += (sender, e) => ShowMask(databaseMaskHost, e.SelectedItem);
            administrationMenu.ValueChanged += (sender, e) => ShowMask(administrationMaskHost, e.SelectedItem);
            ((View.UserControls.FirmwareViewModel)administrationMaskFirmware.DataContext).RequestClose += button_update_firmware_Click;

            InitBarcodeScanner();

            // The tool's events come on the link's threads.
            _com.BlockRead += (block, data) =>
            {
                StoreToolBlock(block, 0, data);
                Dispatcher.BeginInvoke(new Action(() => _viewmodel.OnPropertyChanged(string.Empty)));
            };
            _com.ToolConnected += (sender, e) =>
            {
                // The last five pressures shown are the newest five history entries.
                ReadData(Enumerable.Range(0, 5).Select(i => new ReadData_struct { KindOfData = NG2016DataBlock.HistoryData, Offset = (ushort)i }).ToList(), false, AfterReadeMode.None);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    _viewmodel.ConnectedVia = e.Link;
                    _viewmodel.ConnectedDeviceClass = e.HardwareIdentifier.ToString();
                    _viewmodel.DeviceInfoBluetooth = _com.LinkName;
                    _viewmodel.DeviceConnected = true;
                    _viewmodel.OnPropertyChanged(string.Empty);
                    ShowSampleChannels();
                }));
            };
            _com.ToolDisconnected += (sender, e) => Dispatcher.BeginInvoke(new Action(() =>
            {
                _viewmodel.DeviceConnected = false;
                _viewmodel.ConnectedVia = "-";
                _viewmodel.ConnectedDeviceClass = "-";
            }));
            _com.SampleReceived += AddSampleData_Bluetooth;

            graph.ContextMenuBuilder += graph_ContextMenuBuilder;
            GraphSetTitle("Samples", "Sample", "Value");
            GraphAddLine("Data", System.Drawing.Color.Blue, "Data");
            GraphAddLine("Lower border", System.Drawing.Color.Red, "BorderLower");
            GraphAddLine("Upper border", System.Drawing.Color.DarkRed, "BorderUpper");
            GraphAddLine("Fuse", System.Drawing.Color.Black, "BorderFuse");
            GraphAddLine("Step height", System.Drawing.Color.Green, "StepHeight");
            GraphAddLine("Step count", System.Drawing.Color.Purple, "StepCount");
            EventSystem.Subscribe<LicenceHelper.Level>(level => ShowSampleChannels());

            // The lookup lists are read once the database answers, and again for each user level
            // (they are read only from the Production level on). A database that does not answer
            // ends the task with its error, and the lists stay empty.
            Task.Run(() =>
            {
                using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
                {
                    db.Connection.Open();
                    Dispatcher.Invoke(() =>
                    {
                        _viewmodel.DatabaseConnectionInfo = db.Connection.Database;
                        ZenmebexDBModel.RefreshStateTableList(true);
                        EventSystem.Subscribe<LicenceHelper.Level>(level => ZenmebexDBModel.RefreshStateTableList(true, true));
                    });
                }
            });
        }

        /// <summary>
        /// Shows the mask whose class the menu item names; a menu item without one hides them all.
        /// </summary>
        private static void ShowMask(Panel host, string maskName)
        {
            foreach (FrameworkElement mask in host.Children)
            {
                mask.Visibility = mask.GetType().Name == maskName ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Selects the parameter set recorded for a tool article (by its material number); an
        /// article not recorded yet leaves the selection as it is.
        /// </summary>
        private void SelectToolArticle(string materialNumber)
        {
            int? parameterId;
            using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                parameterId = db.ToolCategory.Where(category => category.ToolArticle.SapMaterialNumberName == materialNumber).Select(category => category.ParameterID).FirstOrDefault();
            }
            var parameter = _databaseModel.ParameterTemplateList.FirstOrDefault(p => p.ParameterID == parameterId);
            if (parameter != null)
                ComboParameterTemplatelist.SelectedItem = parameter;
        }

        private async void ButtonProgram_Click(object sender, RoutedEventArgs e)
        {
            await ProgramParameterSet();
        }

        /// <summary>
        /// Puts a block read from the tool into the device model.
        /// </summary>
        private void StoreToolBlock(NG2016DataBlock block, ushort offset, byte[] data)
        {
            var model = _viewmodel.DeviceModel;
            switch (block)
            {
                case NG2016DataBlock.First128Byte:
                    model.First128Byte = data;
                    break;
                case NG2016DataBlock.ImsiEsm:
                    model.ImsiEsm = data;
                    break;
                case NG2016DataBlock.iPressData:
                    model.iPressData = DeviceModelNG2016.ByteArray2NG2016Struct<IPressData_Struct>(data);
                    model.iPressDataOriginal = DeviceModelNG2016.ByteArray2NG2016Struct<IPressData_Struct>(data);
                    break;
                case NG2016DataBlock.CounterData:
                    model.counterData = DeviceModelNG2016.ByteArray2NG2016Struct<CounterData_Struct>(data);
                    break;
                case NG2016DataBlock.ProjectData:
                    model.projectData = DeviceModelNG2016.ByteArray2NG2016Struct<ProjectData_Struct>(data);
                    break;
                case NG2016DataBlock.HistoryData:
                    model.SetHistoryData(offset, DeviceModelNG2016.ByteArray2NG2016Struct<HistoryData_Struct>(data));
                    break;
                case NG2016DataBlock.ValueLimitsUpper:
                    model.ValueLimitsUpper = DeviceModelNG2016.ByteArray2NG2016Struct<UserProfileParameter_Struct>(data);
                    break;
                case NG2016DataBlock.ValueLimitsLower:
                    model.ValueLimitsLower = DeviceModelNG2016.ByteArray2NG2016Struct<UserProfileParameter_Struct>(data);
                    break;
                default:
                    // The default profile and the four user profiles.
                    model.UserProfileData[block - NG2016DataBlock.UserProfileDefault] = DeviceModelNG2016.ByteArray2NG2016Struct<UserProfile_Struct>(data);
                    break;
            }
        }

        /// <summary>
        /// Reads the queued blocks from the tool into the device model, one after the other. With
        /// showProgress each entry's ProgressShare (percent) is shown on the open progress dialog.
        /// afterReadMode Search looks for the tool again after the reads (SearchOnFailOnly only
        /// after a failed one).
        /// </summary>
        private ReadDataResult ReadData(List<ReadData_struct> readDataQueue, bool showProgress, AfterReadeMode afterReadMode)
        {
            var result = ReadDataResult.OK;
            try
            {
                foreach (var entry in readDataQueue)
                {
                    StoreToolBlock(entry.KindOfData, entry.Offset, _com.ReadBuffer(entry.KindOfData, entry.Offset));
                    if (showProgress)
                        ShowProgressShare(entry.ProgressShare);
                }
            }
            catch (Exception)
            {
                result = ReadDataResult.Failed;
            }

            if (afterReadMode == AfterReadeMode.Search || (afterReadMode == AfterReadeMode.SearchOnFailOnly && result != ReadDataResult.OK))
                _com.EnableDiscovery();

            Dispatcher.BeginInvoke(new Action(() => _viewmodel.OnPropertyChanged(string.Empty)));
            return result;
        }

        /// <summary>
        /// Writes the queued blocks to the tool, one after the other; true when the tool took them
        /// all. With showProgress each entry's ProgressShare (percent) is shown on the open progress
        /// dialog. readToolDataAfterWrite reads the tool's data again afterwards (NG2016_InitRead),
        /// searchAfterWrite looks for the tool again.
        /// </summary>
        private bool WriteData(List<WriteData_struct> writeDataQueue, bool readToolDataAfterWrite, bool showProgress, bool searchAfterWrite)
        {
            var result = true;
            try
            {
                foreach (var entry in writeDataQueue)
                {
                    _com.WriteBuffer(entry.KindOfData, entry.Data);
                    if (showProgress)
                        ShowProgressShare(entry.ProgressShare);
                }
            }
            catch (Exception)
            {
                result = false;
            }

            if (searchAfterWrite)
                _com.EnableDiscovery();
            if (result && readToolDataAfterWrite)
                _com.NG2016_InitRead();
            return result;
        }

        private void ShowProgressShare(byte percent)
        {
            Dispatcher.Invoke(() =>
            {
                _controller.SetMessage((string)Application.Current.FindResource("ProgressInPercent") + ":\t\t" + percent);
                _controller.SetProgress(percent / 100d);
            });
        }

        #region Barcode scanner
        /// <summary>
        /// Returns true when the scanner is disabled in the settings. It returns false only when
        /// port setup or opening fails.
        /// </summary>
        private bool InitBarcodeScanner()
        {
            bool result = true;

            if (Properties.Settings.Default.BarcodeScannerEnabled)
            {
                // Initialize the SerialPort object for the scanner
                this._barcodeComPort = new SerialPort();

                // Initialize an event-handler delegate method for the scanner
                this._barcodeComPort.DataReceived += new SerialDataReceivedEventHandler(this.BarcodeCom_DataReceived);

                result = SetupScanner();
            }

            return result;
        }

        private void BarcodeCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Show all the incoming data in the port's buffer
            string data = _barcodeComPort.ReadExisting();
            // DataReceived runs on a thread-pool thread. UI controls and ScanInput are only
            // touched through the Dispatcher, which also keeps the chunks in arrival order.
            Dispatcher.BeginInvoke(new Action(() => ProcessComData(data)));
        }

        public string ScanInput;

        private async void ProcessComData(string input)
        {
            // check if barcode scan is already finished (rest input)
            if (input.Contains('\r'))
            {
                // A chunk ending in '\r' without '\n' is still part of the same scan, so only the
                // carriage return is dropped and the text is buffered below.
                input = input.TrimEnd('\r');
            }

            //check for end of barcode
            if (input.Contains('\n'))
            {
                input = input.TrimEnd('\r', '\n');
                // A barcode can arrive split across several DataReceived events, so the fragments
                // buffered in ScanInput are joined here with the final piece. Example: "HE.12"
                // then "34\r\n" gives "HE.1234".
                ScanInput += input; //add rest input for same oredr

                //trigger programming
                if (ScanInput.StartsWith("HE.") && ScanInput.Length > 3)
                {
                    // only start if device is connected
                    if (_viewmodel.DeviceConnected)
                    {
                        // A tool is programmed only when a serial number was scanned first. An
                        // "HE." scan without one does nothing but clear the flag, so the next
                        // article scan needs a new serial scan.
                        if (_snScannedBeforArticleNumber)
                        {
                            tbProgramMaterialNumber.Text = ScanInput;
                            SelectToolArticle(tbProgramMaterialNumber.Text.Trim());

                            await ProgramParameterSet();
                        }
                        // The flag is reset after every article scan while a device is connected,
                        // whether or not programming ran. With no device connected it stays set.
                        _snScannedBeforArticleNumber = false;
                    }
                }
                else //bei 2d scanner gleich um Elteza SN und Material ergänzen.
                {
                    // Any scan not starting with "HE." counts as a serial number and replaces the
                    // serial field.
                    tbProgramSerialNumber.Text = ScanInput;
                    tbProgramMaterialNumber.Text = string.Empty;
                    _snScannedBeforArticleNumber = true;
                }

                // The buffer is emptied only after a full line ending in '\n', so partial input
                // stays until the terminator arrives.
                ScanInput = "";
            }
            else
            {
                // add input to scaninputstring
                ScanInput += input;
            }
        }


        private bool SetupScanner()
        {
            bool result = true;

            // Update the properties of the SerialPort object
            string comPort = "COM" + Properties.Settings.Default.BarcodeScanner.ToString();

            // Update the port name
            try
            {
                // Setting PortName throws InvalidOperationException while the port is open, so a
                // second setup on an open port fails here without reopening it.
                this._barcodeComPort.PortName = comPort;
            }
            catch (InvalidOperationException)
            {
                // Port is already open.
                result = false;
            }

            if (result)
            {
                // Update the receive byte threshold
                this._barcodeComPort.ReceivedBytesThreshold = 1;

                // Update the baudrate
                this._barcodeComPort.BaudRate = 9600;

                // Update the stop bits
                this._barcodeComPort.StopBits = StopBits.One;

                // Update the parity bits
                this._barcodeComPort.Parity = Parity.None;

                // Update the data bits
                this._barcodeComPort.DataBits = 8;

                // Update the flow control for handshaking
                this._barcodeComPort.Handshake = Handshake.None;

                // Set encoding to ASCII
                this._barcodeComPort.Encoding = System.Text.Encoding.ASCII;

                // Open the port
                try
                {
                    // Only IOException is caught here. Other exceptions from Open, such as access
                    // denied or a bad port name, reach the caller.
                    this._barcodeComPort.Open();
                }
                catch (System.IO.IOException)
                {
                    // Port disconnected
                    result = false;
                }
            }

            return result;
        }
        #endregion
    }
}
