namespace iPressNG2016.Desktop
{
    using System;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;

    using iPressNG2016.Desktop.Database.Models;
    using iPressNG2016.Desktop.Helper;
    using iPressNG2016.Desktop.ViewModel;
    using iPressNG16.core.Communication;
    using System.IO.Ports;
    using iPressNG2016.Desktop.Com;
    using iPressNG16.core;
    using MahApps.Metro.Controls.Dialogs;
    using MahApps.Metro.Controls;
    using System.IO;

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

        private ProgressDialogController _pairingProgressController;
        private bool _cancelPairingProgress;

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
                    // A new set keeps the name exactly as entered, while the duplicate check above
                    // compares the trimmed name.
                    template = new Parameter()
                    {
                        ParameterSAPID = e.ParameterName,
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

            ((iPressNG2016.Desktop.View.UserControls.DatabaseMaskParameter)sender).RefreshTemplateListSelection();
        }

        private ProgressDialogController _controller;

        private bool _readingToolData;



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
                    // Any scan not starting with "HE." counts as a serial number. It is appended,
                    // not replaced, so several non-article scans pile up in the serial field until
                    // it is cleared elsewhere.
                    tbProgramSerialNumber.Text += ScanInput;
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
