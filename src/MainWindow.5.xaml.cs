using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using iPressNG16.core.Communication;
using iPressNG16.core.ProfileEvaluation;
using i_press_ZedGraph;
using IOLib.src.winapiExtended;
using iPressNG16.core.Converters;
using iPressNG2016.Desktop.Database.Models;
using iPressNG2016.Desktop.Helpers;
using iPressNG2016.Desktop.Helpers.Command;
using iPressNG2016.Desktop.ViewModels;
using Microsoft.Win32;
using ZedGraph;

using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

using ZenmebexControlLibrary;
using iPressNG16.desktop.local;
using iPressNG16.core.SapWebService;
using HidSharp;
using iPressNG16.desktop.local.EltezaWebService;
using System.Data.SqlClient;
using iPressNG2016.Desktop.View.UserControls;
using iPressNG2016.Desktop.Database.Models.ZenmebexDBModel;
using iPressNG16.core.OTAupgrade;
using System.Net.NetworkInformation;
using iPressNG2016.Desktop.Controls;
using log4net;
using System.Runtime.CompilerServices;

namespace iPressNG2016.Desktop
{
    public partial class MainWindow : MetroWindow
    {
        #region declaration

        #region device
            
        Device device = null;
        UInt32 device_count = 0;
        UInt32 device_index = 0;

        #endregion

        #region ProgressControl

        private bool _mayClose = false;
        private bool _cancelPairingProgress = false;
        private ProgressDialogController _pairingProgressController;

        #endregion

        #region report

        knReport myreport = new knReport();
        knReport myreportmodel = new knReport();

        #endregion

        #endregion

        public void CloseProgressDialog(bool hide)
        {
            // The async lambda returns to Invoke at its first await, so this call does not wait
            // for the dialog to open or close.
            Dispatcher.Invoke(new Action(async () =>
            {
                if (hide)
                {
                    // The cancel flag is set before the dialog closes, so anything polling
                    // _cancelPairingProgress sees the cancel even while CloseAsync is still
                    // running.
                    _cancelPairingProgress = true;
                    await _pairingProgressController.CloseAsync();
                }
                else
                {
                    _cancelPairingProgress = false;
                    SetConnectionProgress(0, ConnectionMode.ReadMode);

                    _pairingProgressController = await DialogManager.ShowProgressAsync(this, "Bluetooth pairing", "");
                    _pairingProgressController.SetProgress(0);
                    _pairingProgressController.SetCancelable(true);
                    // The pairing message and its timeout of pairingtimeoutinseconds run on a pool
                    // thread, which keeps the dispatcher free to animate the dialog.
                    await Task.Run(() => PairingProgressMessage("Please check your device.", pairingtimeoutinseconds));
                }
            }));
        }


        #region ZedGraph event handler

        private void graph_ContextMenuBuilder(object sender, ZedGraphControl sender1, System.Windows.Controls.ContextMenu menuStrip, System.Windows.Point mousePt, i_press_ZedGraph.ZedGraphControl.ContextMenuObjectState state)
        {
            ContextMenu cm = new ContextMenu();

            MenuItem dividerOne = new MenuItem();
            dividerOne.Header = "-";
            cm.Items.Add(dividerOne);

            MenuItem resetItem = new MenuItem();
            resetItem.Click += new RoutedEventHandler(resetItem_Click);
            resetItem.Header = "Reset Zoom";
            cm.Items.Add(resetItem);

            // The library builder gets the original menu. The menu built here then replaces the
            // graph's context menu.
            grp.ZED_OnContextMenuBuilding(graph, sender1, menuStrip, mousePt, ZedGraphControl.ContextMenuObjectState.None);

            graph.ContextMenu = cm;
        }

        public void resetItem_Click(object sender, RoutedEventArgs e)
        {
            // Auto scaling is switched back on for both axes. AxisChange recomputes the ranges
            // before Invalidate redraws.
            graph.GraphPane.XAxis.Scale.MinAuto = true;
            graph.GraphPane.XAxis.Scale.MaxAuto = true;
            graph.GraphPane.YAxis.Scale.MinAuto = true;
            graph.GraphPane.YAxis.Scale.MaxAuto = true;

            graph.AxisChange();
            graph.Invalidate();
        }

        #endregion
        
        private void Rectangle_Initialized(object sender, EventArgs e)
        {
            System.Windows.Shapes.Rectangle ellipse = sender as System.Windows.Shapes.Rectangle;

            ellipse.Height = this.Height;
            ellipse.Width = this.Width;
        }

        #region button functions


        private void button_disconnect_Click(object sender, RoutedEventArgs e)
        {
            // In demo mode there is no device, so these buttons do nothing.
            if (_DEMO)
                return;

            comm.Disconnect();
            SetConnectionProgress(0, ConnectionMode.ReadMode);
        }

        private void btn_Start_Project_Click(object sender, RoutedEventArgs e)
        {
            if (_DEMO)
                return;
            if (myFormManager.Data == null)
                CheckMessageBox();

            // Only a true result (confirmed countdown) continues. Cancel or close returns null or
            // false.
            var ret = new DialogCountDown(myFormManager.CountDown).ShowDialog();

            if (ret == true)
            {
                if (!comm.CheckConnection())
                    return;

                try
                {
                    // Everything is read before the project starts. If reading throws, the error
                    // is logged and the project is not started.
                    myFormManager.ReadAll();
                    UpdateToolProfiles();
                }
                catch (Exception exception)
                {
                    logger.Fatal(exception);

                    return;
                }

                //this would be more performant when we build a whole package first and ship this in only one write command.
                myFormManager.startProject(myFormManager.Data);
                // History and graphs are refreshed only after the start command has been sent.
                UpdateHistoryData();
                UpdateGraphProfiles();
            }
        }

        private void btn_Stopp_Project_Click(object sender, RoutedEventArgs e)
        {
            if (_DEMO)
                return;
            if (myFormManager.Data == null)
                CheckMessageBox();

            myFormManager.stopProject(myFormManager.Data);

        }

        private async void btn_Report_Project_Click(object sender, RoutedEventArgs e)
        {
            if (_DEMO)
                return;
            if (myFormManager.Data == null)
                CheckMessageBox();

            // Come Online
            if (myFormManager.IsReportOnlineModeSupported)
            {
                // Connect to get DB
                if (device.isSerial() && device_count > 1)
                {
                    MessageBox.Show("Please disconnect all other iPress devices.", "Report", MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    return;
                }

                if (!comm.CheckConnection())
                    return;

                // History is read and searched before the report is built. Only after that are the
                // surplus material datasets trimmed.
                await PerformHistoryDataGraphReport(AfterReadeMode.Search);

                //if for whatever reason lots of tools were loaded more than we can fit on the matrix - remove this
                myFormManager.Removedatasetsthatdotfint("Materialnummer");
            }

            // Offline Mode
            bool filterSAPID = filterSAPID_active(true);

            string filter;
            if (myFormManager.IsOfflineMode)
            {
                // Filter by parameter set and (optional) filter by Projeknummer
                StringBuilder sb = new StringBuilder();
                // Single quotes are doubled so the name stays one DataTable filter literal. For
                // example, O'Neil becomes 'O''Neil'.
                sb.Append($"(ParameterFileName = '{myFormManager.Data.ParameterFileName?.Replace("'", "''")}' and ParameterFileRevision = {myFormManager.Data.ParameterFileRevision})");

                filter = sb.ToString();
            }
            else
            {
                // Filter to actual tools
                var listofMaterialnummer = myFormManager.Data.Reportdata.Columns[ReportDescription.MaterialnummerColumname].DataType == typeof(Int64) || myFormManager.Data.Reportdata.Columns[ReportDescription.MaterialnummerColumname].DataType == typeof(Decimal)
                    ? string.Join(",", myFormManager.Data.Reportdata.AsEnumerable().Select(x => Convert.ToDecimal(x.Field<object>(ReportDescription.MaterialnummerColumname))))
                    : string.Join(",", myFormManager.Data.Reportdata.AsEnumerable().Select(x => $"'{x.Field<string>(ReportDescription.MaterialnummerColumname)?.Replace("'", "''")}'"));
                filter = ProfileDescription.Columns[ProfileDescription.Materialnummer] + $" IN ({listofMaterialnummer})";
            }

            if (filterSAPID)
            {

                // " and " is added only when an earlier clause exists, so the filter never starts
                // with a conjunction.
                filter += filter.Length == 0 ? "" : " and ";

                filter += ProfileDescription.Columns[ProfileDescription.ProjektNr] + filterSAPID_getCommand();
            }
            //Do not filter for IncludeNote on offline mode. Note is not included
            if(!myFormManager.IsOfflineMode)
                filterIncludeNote(ref filter);

            //Save history data from memory to database

            bool savefilesuccess = await SaveReportDataAndGraphAsync(myFormManager.Data);

            if (savefilesuccess)
            {
                DialogManager.ShowMessageAsync(this, "Information", "Report data and graphs are saved and added to the report.");

                //Call report window
                DialogReport xdlg = new DialogReport(this, myreport, filter);
                xdlg.ShowDialog();
            }

        }

        private void button_operating_log_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            int state;
            if (btn.Name == btnStartOperatingLog.Name)
                state = 1;
            else
                state = 0;

            // The packet is 4 bytes: write opcode, operating-log address, payload length 1, and
            // then the state byte. The state is 1 for the start button and 0 for any other button.
            byte paket_length = 4;
            byte[] data = new byte[paket_length];
            data[0] = (byte)iPressNG16.core.Communication.OP_Code.write_request;
            data[1] = (byte)DataAddress_Connectivity.OperatingLogCommand;
            data[2] = 1;
            data[3] = (byte)state;
            comm.Write(data, paket_length);
            // History is read again right after the command so that the display matches the new
            // log state.
            UpdateHistoryData();
        }

        #endregion

        #region other

        private void CheckMessageBox()
        {
            if (System.Windows.MessageBox.Show("Errors occurred. Should I continue?",
                "Continue?", MessageBoxButton.YesNo) ==
                MessageBoxResult.No)
            {
                return;
            }
        }

        #endregion

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControl == null)
                return;

            // 50 is the status bar height. For example, an ActualHeight of 600 gives a detail tab
            // height of 550.
            double d = tabControl.ActualHeight - 50; /* Height - StatusBar.Height */
                TabItem_Detail.Height = d;
        }

        #region read data

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion
        
        #region update data

        private void button_update_firmware_Click(object sender, RoutedEventArgs e)
        {
            CarrySD crd = new CarrySD();
            crd.Run(ModeofOperation.Update, null, iPressNG16.core.Communication.ConnectionMode.ReadMode);
        }

        private void button_reset_counter_total_Click(object sender, RoutedEventArgs e)
        {
            comm.ResetDataCounter(ResetMode.Total);
        }

        private void button_reset_counter_delta_Click(object sender, RoutedEventArgs e)
        {
            comm.ResetDataCounter(ResetMode.Delta);
        }

        private void button_selftestresult_click(object sender, RoutedEventArgs e)
        {
            DialogSelftestResult xdlg = new DialogSelftestResult(myFormManager);
            xdlg.ShowDialog();
        }

        #endregion

        #region write data to device

        private void button_write_userprofiles_Click(object sender, RoutedEventArgs e)
        {
            if (myFormManager.ToolProfiles == null)
            {
                MessageBox.Show("No Profiles to send.");
                return;
            }

            if (!comm.CheckConnection())
                return;

            bool ret = myFormManager.SendUserProfilespackage();
            if (ret == true)
            {
                MessageBox.Show("finished");
            }
            else
            {
                MessageBox.Show("failed");
            }

            MessageBox.Show("Programming tool profiles into device not yet implemented.", "Programming", MessageBoxButton.OK);
        }

        private void button_demo_write_data_Click(object sender, RoutedEventArgs e)
        {
            if (!comm.CheckConnection())
                return;

            comm.writeGlobalDataToDevice();
            comm.writeCurrentDataToDevice();
            comm.writePressureDataToDevice();
            comm.writePressdataToDevice();
            comm.writeOtherDataToDevice();
            comm.writeTimeoutDataToDevice();

            // Formatting comes last, after all parameter groups have been written.
            comm.FormatDevice();

            MessageBox.Show("done");
        }

        #endregion

        #region tab change events

        private async void UserControl_Update_Event(UserControl uc)
        {
            if (uc is DatabaseMaskSearch)
            {
                // load data from database, if connection is available!

                if (await ConnectToDatabase())
                {
                    // data found ...
                    DatabaseMaskSearch dms = uc as DatabaseMaskSearch;
                    dms.SearchResultString = getSQLSearchCommand(); // erstelle SQL
                    dms.Seriennummer = ""; // lösche SN
                    dms.search_data(); // sql suchen
                }
                else
                {
                    // no data in database!
                    DatabaseSearch_ErrorEvent(uc);
                }
                return;
            }


            if (uc is DatabaseMaskInfo || uc is DatabaseMaskParameterRevision)
            {
                bool search = false;

                if (uc is DatabaseMaskInfo)
                {
                    if (((DatabaseMaskInfo)uc).DataContext != null)
                        search = true;
                }
                else if (uc is DatabaseMaskParameterRevision)
                {
                    if (((DatabaseMaskParameterRevision)uc).DataContext != null)
                        search = true;
                }

                // update all/menu summary
                if ((uc is DatabaseMaskInfo) && (((DatabaseMaskInfo)uc).Category == "ALL"))
                {
                    if (uc.DataContext != null)
                    {
                        update_summary_overview(uc as DatabaseMaskInfo);
                    }
                }
                else if (search)
                    search_data(uc);
            }

            Commonaction(uc, ReadWriteMode.ModelMode);
        }
        

        Action<UserControl> action_load_firmware_changelog = null;

        public void Userttester_Info_Get_Firm(UserControl uc)
        {
            if (action_load_firmware_changelog == null)
            {
                action_load_firmware_changelog = new Action<UserControl>(this._asyncMethod_LOAD_FIRMWARE_CHANGELOG);
            }

            if (action_load_firmware_changelog != null)
            {
                // The delegate's BeginInvoke runs the method on a thread pool thread. This works
                // on .NET Framework.
                var ret = action_load_firmware_changelog.BeginInvoke(uc, null, null); // this is a background job
            }
        }

        public void _asyncMethod_LOAD_FIRMWARE_CHANGELOG(UserControl uc2)
        {
            

        }

        Action<UserControl> action_load_firmware_information_block = null;

        public void Userttester_Info_Present_Firm(UserControl uc)
        {
            if (action_load_firmware_information_block == null)
            {
                action_load_firmware_information_block = new Action<UserControl>(this._asyncMethod_INFO_BLOCK);
            }

            if (action_load_firmware_information_block != null)
            {
                var ret = action_load_firmware_information_block.BeginInvoke(uc, null, null); // this is a background job
            }
            
        }

        public void _asyncMethod_INFO_BLOCK(UserControl uc)
        {
            // This method runs on a pool thread, so all grid changes are marshalled to the
            // control's dispatcher.
            Action InvokeDelegate = delegate ()
            {
                Grid informationgrid = (uc as InformationDeviceControl).grid_info_fw;

                // Children are cleared first, but existing row definitions stay, so rows pile up
                // across calls.
                informationgrid.Children.Clear();

                // insert firmware information
                if (this.database_firmware_model.DataContext != null)
                {
                    List<Label> labels = this.database_firmware_model.CreateFirmwareControls();

                    int current_row = 0;

                    foreach (var item in labels)
                    {
                        informationgrid.Children.Add(item); // update device firmware information if found
                        Grid.SetRow(item,current_row);

                        // Each label gets a 35 px row, and one more row is added after the list.
                        // Three labels give four rows.
                        informationgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(35, GridUnitType.Pixel) });

                        current_row += 1;
                    }

                    informationgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(35, GridUnitType.Pixel) });
                }
                else
                {
                    informationgrid.Children.Add(new DatabaseConnectionLabel()); // error
                    informationgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(35, GridUnitType.Pixel) });
                }

                // insert display information
                if (this.database_displaylogo_model.DataContext != null)
                {
                    List<Label> labels = this.database_displaylogo_model.CreateDisplayLogoControls();

                    int current_row = 0;

                    foreach (var item in labels)
                    {
                        informationgrid.Children.Add(item); // update device firmware information if found

                        informationgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(35, GridUnitType.Pixel) });

                        current_row += 1;
                    }

                    informationgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(35, GridUnitType.Pixel) });
                }
                else
                {
                    informationgrid.Children.Add(new DatabaseConnectionLabel()); // error
                    informationgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(35, GridUnitType.Pixel) });
                }
            };

            // With a null control there is no dispatcher to use, so nothing is built.
            if (uc != null)
                uc.Dispatcher.Invoke(InvokeDelegate);
        }
        
        /// <summary>
        /// Keyed by control instance, so each mask has its own throttle window.
        /// </summary>
        private Dictionary<UserControl, DateTime> lastUpdateTime = new Dictionary<UserControl, DateTime>();

        public async void Commonaction(UserControl uc, ReadWriteMode mode)
        {
            // The timestamp is stored before any reading starts, so a read that fails still blocks
            // a retry for the same control until the wait window has passed.
            bool ret = lastUpdateTime.TryGetValue(uc, out DateTime updateTime);
            if (ret)
            {
                // A control is skipped if it was updated within the last syncwaittime seconds.
                // With syncwaittime = 2, an update at 10:00:00.0 blocks a second one at
                // 10:00:01.5, but one at 10:00:02.1 goes through.
                if (updateTime >= DateTime.UtcNow.AddSeconds(-syncwaittime /* seconds */))
                {
                    return; /* block too many request packages */
                }
            }

            /* update or create update time */
            lastUpdateTime[uc] = DateTime.UtcNow;

            bool iscurrent = false;
            bool ispressure = false;
            bool ispressdata = false;

            bool isshortrtc = false;
            bool isglobal = true;

            // ignore duplicated data masks
            // info page
            if (uc is DatabaseMaskInfo)
            {
                DatabaseMaskInfo tmp = (DatabaseMaskInfo)uc;
                if (tmp.ObjectType != ObjectEnumType.OBJECT_PARAMETERIZATIONINFO)
                {
                    return;
                }
            }

            // ignore state table
            if (uc is StatetableMaskPhase || uc is StatetableMaskStatetableList || uc is DatabaseMaskToolProfile || uc is DisplayLogoMask || uc is FirmwareMask)
            {
                return;
            }

            if (uc is DatabaseMaskRealTimeClock)
            {
                DatabaseMaskRealTimeClock tmp = (DatabaseMaskRealTimeClock)uc;
                isshortrtc = tmp.isshort;
                isglobal = tmp.isglobal;
            }

            if (uc is DatabaseMaskCurrentProfile)
            {
                iscurrent = true;
            }

            if (uc is DatabaseMaskPressureProfile)
            {
                ispressure = true;
            }

            if (uc is DatabaseMaskPressDataProfile)
            {
                ispressdata = true;
            }

            if (uc is DatabaseMaskPressDataGeneral)
            {
                ispressdata = true;
            }

            iPressNG16.core.Communication.Data data = null;

            if (mode == ReadWriteMode.DeviceMode)
            {
                // 1. read data from device
                Task t = Task.Factory.StartNew(() =>
                        {
                            // The device conversion runs off the UI thread. An exception in it is
                            // kept in the task and checked below instead of being thrown here.
                            data = comm.ConvertDeviceToData();
                        });

                // task - read completed device
                await Task.WhenAny(t);

                // check exceptions
                if (t.Exception != null)
                {
                    // t.Exception is an AggregateException that wraps the real cause.
                    logger.Fatal(t.Exception);
                    MessageBox.Show("Reading from device failed!");
                    return;
                }
            }
            else
            {
                // if model mode, use additional data
                if (uc is DatabaseMaskCurrentProfile)
                {
                    data = (uc as DatabaseMaskCurrentProfile).Data;
                }

                if (uc is DatabaseMaskPressureProfile)
                {
                    data = (uc as DatabaseMaskPressureProfile).Data;
                }

                if (uc is DatabaseMaskPressDataProfile)
                {
                    data = (uc as DatabaseMaskPressDataProfile).Data;
                }

                if (uc is DatabaseMaskAccessCode)
                {
                    data = (uc as DatabaseMaskAccessCode).Data;
                }

                if (uc is DatabaseMaskToolProfile)
                {
                    data = (uc as DatabaseMaskToolProfile).Data;
                }

                if (uc is DatabaseMaskPressDataGeneral)
                {
                    data = (uc as DatabaseMaskPressDataGeneral).Data;
                }

                if (uc is DatabaseMaskCurrentGeneral)
                {
                    data = (uc as DatabaseMaskCurrentGeneral).Data;
                }

                if (uc is DatabaseMaskPressureGeneral)
                {
                    data = (uc as DatabaseMaskPressureGeneral).Data;
                }

                if (uc is DatabaseMaskBatteryData)
                {
                    data = (uc as DatabaseMaskBatteryData).Data;
                }

                // middle screens can not send their state!
                // update entire form

                if (data == null)
                {
                    // This is reached only when the mask has no data of its own. It falls back to
                    // the stored record for model_id.
                    data = DatabaseConnection.GetInstance().getData(model_id);
                }
            }

            // if we have data here, send to view

            // 2. send data to user control

            if (data != null)
            {
                DatabaseDependencies_dependenciesEvent db = new DatabaseDependencies_dependenciesEvent(data, true); // show warnings!

                // if we request short format, set the internal variable of control
                if ((uc is DatabaseMaskRealTimeClock))
                {
                    DatabaseMaskRealTimeClock tmp = (DatabaseMaskRealTimeClock)uc;
                    tmp.isshort = isshortrtc;
                    tmp.isglobal = isglobal;
                }

                // The control's values are read first and then written back, so the dependency
                // object holds them before the control is refreshed.
                db.get_user_control_data_object(uc, mode);
                db.set_user_control_data_object(uc, mode);

                // In model mode, data whose profile number is not model_id is dropped after
                // display. Nothing further is cascaded from it.
                if ((data.ProfileDescription.Profile.Profil_Nr != model_id) && (mode == ReadWriteMode.ModelMode))
                {
                    return; // ignore, is older than my control data!
                }
            }

            // 3. update other user control data, if refered by the data
            if (data != null)
            {
                bool success = true;
                if (success)
                {
                    if ((uc is DatabaseMaskCurrentProfile) && iscurrent == false)
                    {
                        if (data.DataDescription.Profile.Profil_Flags_Invalid_Current == false)
                        {
                            this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)(() => Commonaction((UserControl)database_parameter_current, mode)));
                        }
                    }

                    if ((uc is DatabaseMaskPressureProfile) && ispressure == false)
                    {
                        if (data.DataDescription.Profile.Profil_Flags_Invalid_Pressure == false)
                        {
                            this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)(() => Commonaction((UserControl)database_parameter_pressure, mode)));
                        }
                    }

                    if (((uc is DatabaseMaskPressDataProfile) || (uc is DatabaseMaskPressDataGeneral)) && ispressdata == false)
                    {
                        if (data.DataDescription.Profile.Profil_Flags_Invalid_Pressdata == false)
                        {
                            this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)(() => Commonaction((UserControl)database_parameter_pressdataprofile, mode)));
                        }
                    }
                }
            }
        }

        #endregion

        #region history data

        private void UpdateGraphProfiles()
        {
            PointPairList[,] listp = myFormManager.GetOperationLog();
            if (listp != null)
            {
                if (p_i != null)
                {
                    for (int i = 0; i < MyGraphConfig.GRAPH_IP_ID_SIZE; i++)
                    {
                        // The current log fills only sample types below SampleTypePressure.
                        if (listp[CURRENTLOG, i] != null && (i >= 0 && i < (int)Graph_SampleType.SampleTypePressure))
                        {
                            ZedGraphControl zdc = (ZedGraphControl)p_i.FindName(MyGraphConfig.GetTitleName((int)Graph_ProgramType.ProgramCurrentRun, i));
                            // A graph that is not found by name is skipped without error.
                            if (zdc != null)
                            {
                                zed_master_set_curves(ref zdc, listp[CURRENTLOG, i], (Graph_SampleType)i, Graph_ProgramType.ProgramCurrentRun);
                            }
                        }

                        // Pressure logs fill types from SampleTypePressure through SampleTypeAll
                        // inclusive.
                        if (listp[PRESSURELOG, i] != null && ((i >= (int)Graph_SampleType.SampleTypePressure && i < (int)Graph_SampleType.SampleTypeAll) || i == (int)Graph_SampleType.SampleTypeAll))
                        {
                            // The program type is offset by the log index, which picks the
                            // matching Press0..Press4 graph name.
                            ZedGraphControl zdc = (ZedGraphControl)p_i.FindName(MyGraphConfig.GetTitleName((int)Graph_ProgramType.ProgramPress0Run + PRESSURELOG, i));
                            if (zdc != null)
                            {
                                zed_master_set_curves(ref zdc, listp[PRESSURELOG, i], (Graph_SampleType)i, Graph_ProgramType.ProgramPress0Run + PRESSURELOG);
                            }
                        }

                        if (listp[PRESSURELOG1, i] != null && ((i >= (int)Graph_SampleType.SampleTypePressure && i < (int)Graph_SampleType.SampleTypeAll) || i == (int)Graph_SampleType.SampleTypeAll))
                        {
                            ZedGraphControl zdc = (ZedGraphControl)p_i.FindName(MyGraphConfig.GetTitleName((int)Graph_ProgramType.ProgramPress0Run + PRESSURELOG1, i));
                            if (zdc != null)
                            {
                                zed_master_set_curves(ref zdc, listp[PRESSURELOG1, i], (Graph_SampleType)i, Graph_ProgramType.ProgramPress0Run + PRESSURELOG1);
                            }
                        }

                        if (listp[PRESSURELOG2, i] != null && ((i >= (int)Graph_SampleType.SampleTypePressure && i < (int)Graph_SampleType.SampleTypeAll) || i == (int)Graph_SampleType.SampleTypeAll))
                        {
                            ZedGraphControl zdc = (ZedGraphControl)p_i.FindName(MyGraphConfig.GetTitleName((int)Graph_ProgramType.ProgramPress0Run + PRESSURELOG2, i));
                            if (zdc != null)
                            {
                                zed_master_set_curves(ref zdc, listp[PRESSURELOG2, i], (Graph_SampleType)i, Graph_ProgramType.ProgramPress0Run + PRESSURELOG2);
                            }
                        }

                        if (listp[PRESSURELOG3, i] != null && ((i >= (int)Graph_SampleType.SampleTypePressure && i < (int)Graph_SampleType.SampleTypeAll) || i == (int)Graph_SampleType.SampleTypeAll))
                        {
                            ZedGraphControl zdc = (ZedGraphControl)p_i.FindName(MyGraphConfig.GetTitleName((int)Graph_ProgramType.ProgramPress0Run + PRESSURELOG3, i));
                            if (zdc != null)
                            {
                                zed_master_set_curves(ref zdc, listp[PRESSURELOG3, i], (Graph_SampleType)i, Graph_ProgramType.ProgramPress0Run + PRESSURELOG3);
                            }
                        }

                        if (listp[PRESSURELOG4, i] != null && ((i >= (int)Graph_SampleType.SampleTypePressure && i < (int)Graph_SampleType.SampleTypeAll) || i == (int)Graph_SampleType.SampleTypeAll))
                        {
                            ZedGraphControl zdc = (ZedGraphControl)p_i.FindName(MyGraphConfig.GetTitleName((int)Graph_ProgramType.ProgramPress0Run + PRESSURELOG4, i));
                            if (zdc != null)
                            {
                                zed_master_set_curves(ref zdc, listp[PRESSURELOG4, i], (Graph_SampleType)i, Graph_ProgramType.ProgramPress0Run + PRESSURELOG4);
                            }
                        }
                    }
                }
            }
        }

        private void UpdateHistoryData()
        {
            // check if data is available
            if (!myFormManager.ReadHistData(comm, myFormManager.Data))
                return;

            myFormManager.AddHistDataToMemory(myFormManager.Data);
            myFormManager.AddHistDataToReport(myFormManager.Data);
            // The report view is refreshed only after the new rows have been added.
            myreport.rb.ReportRefresh();

            if (!_DEMO)
            {
                // In demo mode the full-report memory is not filled. It is also skipped when no
                // tool rows exist.
                if (myFormManager.Data.HistEltezaTool.Rows.Count > 0)
                    myFormManager.AddHistDataTOMemoryAllReport(0, myFormManager.Data.HistEltezaTool.Rows.Count);
            }

            UpdateSAPIDCombobox();
            setUpperLowerSampleValuesOnGraph();
        }
        #endregion
    }
}
