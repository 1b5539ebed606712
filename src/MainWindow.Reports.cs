/*
 * Builds the operating log and project reports, and starts or stops a project on the connected
 * press, all as handlers on the main window. Each report path first shows a progress dialog. It
 * then reads the needed history records from the device one offset at a time, through ReadData on
 * a background task. Next it fills a ReportGenerator from the device model's counter, device and
 * project data, and writes the document on another background task. Starting and stopping a
 * project instead serializes changed structs into a WriteData queue that ends with a save entry;
 * stopping then chains into the project report and finally calls NG2016_InitRead. The handlers
 * share the _controller field for the open progress dialog, so each closes its dialog before
 * opening the next one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using iPressNG16.core.Communication;
using System.Text.RegularExpressions;
using Application = System.Windows.Application;
using Clipboard = System.Windows.Clipboard;
using MessageBox = System.Windows.MessageBox;
using MessageDialogStyle = MahApps.Metro.Controls.Dialogs.MessageDialogStyle;
using ReportGenerator = iPressNG2016.Desktop.Reports.ReportGenerator;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using iPressNG16.core.DeviceModel;
using iPressNG2016.Desktop.Reports.ReportModel;
using iPressNG2016.Desktop.Helpers;

namespace iPressNG2016.Desktop
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Builds the operating log in three steps: the service dialog supplies the header fields,
        /// then the history records of the recorded failed crimps are read from the device, then a
        /// report lists them split by whether the motor was running. If any read fails, the loop
        /// stops and an error message appears instead of a report.
        /// </summary>
        private async void button_operating_log_Click(object sender, RoutedEventArgs e)
        {
            // These empty defaults prefill the dialog; Filename starts as "1" and later becomes
            // the prefix of the output name.
            ServiceReportParameter parameter = new ServiceReportParameter() { Comment = "", Company = "", Filename = "1", Originator = "", Project = "" };
                    
            ServicelogDialog dialog = new ServicelogDialog(parameter);
            // ShowDialog returns a nullable bool, so only an explicit false cancels; a null result
            // goes on with the dialog's parameter.
            if (dialog.ShowDialog() == false)
                return;
            parameter = dialog.Parameter;
            // The progress dialog stays in _controller until CloseAsync after the read loop; the
            // final true makes it cancelable.
            _controller = await this.ShowProgressAsync((string)System.Windows.Application.Current.FindResource("MsgReadingDataTitle"), (string)System.Windows.Application.Current.FindResource("MsgReadingProjectData"), true);

            // The combined list holds the running-motor offsets first and then the stopped-motor
            // ones, and history blocks are read in that order.
            List<ushort> historyListFailPressAll = new List<ushort>();
            List<ushort> historyListFailPressMotorInOperation = new List<ushort>();
            List<ushort> historyListFailPressMotorNotInOperation = new List<ushort>();

            // Each stored pointer becomes an offset back from the newest crimp: with
            // Total.Crimpcount 1500, a pointer of 1490 gives offset 10. A zero pointer is skipped.
            foreach (uint pointer in _viewmodel.DeviceModel.counterData.FailedCrimpsPointerNotRunningMotor)
            {
                if (pointer != 0)
                {
                    // Pointers above the current total crimp count are skipped so the unsigned
                    // subtraction cannot wrap around, and so are pointers beyond the history the
                    // device keeps, whose offset would not fit the ushort.
                    if (_viewmodel.DeviceModel.counterData.Total.Crimpcount >= pointer && _viewmodel.DeviceModel.counterData.Total.Crimpcount - pointer < DeviceModelNG2016.MAX_HISTORY_DATA)
                    {
                        historyListFailPressMotorNotInOperation.Add((ushort)(_viewmodel.DeviceModel.counterData.Total.Crimpcount - pointer));
                    }
                }
            }

            // After this, every offset in the list is below MAX_HISTORY_DATA.
            historyListFailPressMotorNotInOperation.RemoveAll(item => item >= DeviceModelNG2016.MAX_HISTORY_DATA);

            // Same conversion as above, for the failed crimps recorded while the motor was
            // running.
            foreach (uint pointer in _viewmodel.DeviceModel.counterData.FailedCrimpsPointerRunningMotor)
            {
                if (pointer != 0)
                {
                    if (_viewmodel.DeviceModel.counterData.Total.Crimpcount >= pointer && _viewmodel.DeviceModel.counterData.Total.Crimpcount - pointer < DeviceModelNG2016.MAX_HISTORY_DATA)
                    {
                        historyListFailPressMotorInOperation.Add((ushort)(_viewmodel.DeviceModel.counterData.Total.Crimpcount - pointer));
                    }
                }
            }
            historyListFailPressMotorInOperation.RemoveAll(item => item >= DeviceModelNG2016.MAX_HISTORY_DATA);

            historyListFailPressAll.AddRange(historyListFailPressMotorInOperation);
            historyListFailPressAll.AddRange(historyListFailPressMotorNotInOperation);



            // Starts as Failed, so a loop that never runs would count as failure; the empty case
            // is handled after the loop.
            ReadDataResult success = ReadDataResult.Failed;
            AfterReadeMode afterReadeMode = AfterReadeMode.None;

           
            // One history block is read per offset. Each read is its own single-entry queue and is
            // awaited before the next starts, so the bar advances once per record.
            for (ushort historyIndex = 0; historyIndex < historyListFailPressAll.Count; historyIndex++)
            {
                var readDataQueue = new List<ReadData_struct>
                {
                   new ReadData_struct
                    {
                        // ProgressShare is the integer percent of the whole loop: with three
                        // offsets it is 33, 66 and 100.
                        KindOfData = NG2016DataBlock.HistoryData,
                        ProgressShare = (byte) ((historyIndex + 1) * 100 / historyListFailPressAll.Count),
                        Offset = historyListFailPressAll[historyIndex]
                    }
                };

                // Only the final read gets AfterReadeMode.Search; earlier reads use None. The
                // lambda captures this variable, but each task is awaited before the next
                // iteration changes it, so each read sees the value set for its own index.
                if (historyIndex == (historyListFailPressAll.Count - 1))
                {
                    afterReadeMode = AfterReadeMode.Search;
                }
                var runReadTask = Task.Factory.StartNew(() => ReadData(readDataQueue,false, afterReadeMode),TaskCreationOptions.LongRunning);
                
                await runReadTask;
                // Result is taken after the await, so reading it does not block the UI thread.
                success = runReadTask.Result;
                // The message shows the same fraction as the bar, rounded to two decimals: after
                // the first of three reads it shows 33.33.
                _controller.SetMessage((string)System.Windows.Application.Current.FindResource("ProgressInPercent") + ":\t\t" + Math.Round((double)(historyIndex + 1) / historyListFailPressAll.Count * 100, 2).ToString("N2"));
                _controller.SetProgress((double)(historyIndex + 1) / historyListFailPressAll.Count);
                // The first failed read stops the loop and leaves success at that failure, so no
                // report is built.
                if (success != ReadDataResult.OK)
                {
                    break;
                }
            }

            // With no failed crimps the loop never ran, so success is set to OK and a report with
            // empty lists is still produced.
            if (historyListFailPressAll.Count == 0)
            {
                success = ReadDataResult.OK;
            }

            // This dialog is closed before the report branch, which opens its own progress dialog
            // into _controller.
            await _controller.CloseAsync();

            if (success == ReadDataResult.OK)
            {
                // The pressure unit comes from the saved global setting, cast to the report's
                // enum.
                var report = new iPressNG2016.Desktop.Reports.ReportGenerator((Reports.ReportModel.PressureUnit)Properties.GlobalSettings.Default.Pressure_Unit);

                // In this report Kunde stays empty, and the dialog's comment fills both Bemerkung
                // and Kommentar.
                report.ReportHeaderData = new HeaderDaten_struct()
                {
                    Firma = parameter.Company,
                    Bediener = parameter.Originator,
                    Kunde = "",
                    Projekt = parameter.Project,
                    ReportDatum = DateTime.Now.ToString("dd. MMMM yyyy"),
                    ReportUhrzeit = DateTime.Now.ToString("HH:mm:ss"),
                    Bemerkung = parameter.Comment,
                    Kommentar = parameter.Comment,
                };
                // The serial number is the device id with NUL padding characters removed; the same
                // treatment is used in the project report.
                report.DeviceData = new MaschinenDaten_struct()
                {
                    AnzahlPressungen = this._viewmodel.DeviceModel.counterData.Total.Crimpcount,
                    DruckEinheit = report.PressureUnit.ToString(),
                    Seriennummer = (new string(this._viewmodel.DeviceModel.iPressData.IdString)).Replace("\0", string.Empty),
                    MindestSollwertDruck = this._viewmodel.DeviceModel.iPressData.UserProfileParameter.MinPressure,
                    ServiceIntervall = this._viewmodel.DeviceModel.iPressData.CrimpsMax,
                };
                DateTime dateProduction;
                // The production date is stored as ddMMyy characters. If parsing fails,
                // TryParseExact leaves dateProduction at DateTime.MinValue, and the title shows
                // that date.
                DateTime.TryParseExact(new string(this._viewmodel.DeviceModel.iPressData.DateProduction), "ddMMyy",
                    new CultureInfo("de-DE"), DateTimeStyles.None, out dateProduction);

                DateTime dateMaintenance = DateHelper.GetMaintenanceDate(this._viewmodel.DeviceModel.iPressData, this._viewmodel.DeviceModel.counterData);

                // Lifetime totals. The title appends the production date, formatted with the
                // current culture as "dd. MMMM yyyy".
                report.PressDataSummaryTotal = new Auswertung_struct()
                {
                    AnzahlPressungen = this._viewmodel.DeviceModel.counterData.Total.Crimpcount,
                    Betriebsstunden = this._viewmodel.DeviceModel.counterData.Total.OperatingHours,
                    FehlpressungenLaufenderMotor = this._viewmodel.DeviceModel.counterData.Total.ErrorRunningMotorCount,
                    FehlpressungenStehenderMotor = this._viewmodel.DeviceModel.counterData.Total.ErrorNotRunningMotorCount,
                    StatistikMin = this._viewmodel.DeviceModel.counterData.Total.PressureMin,
                    StatistikMax = this._viewmodel.DeviceModel.counterData.Total.PressureMax,
                    StatistikMittel = this._viewmodel.DeviceModel.counterData.Total.PressureMean,
                    StatistikStandardAbweichung = this._viewmodel.DeviceModel.counterData.Total.PressureStandardDeviation,
                    StromaufnahmeInAh = this._viewmodel.DeviceModel.counterData.Total.CurrentConsumptionInAh,
                    Titel = (string)System.Windows.Application.Current.FindResource("Report_GesamtwerteSeitHerstellung") + " (" + (string)System.Windows.Application.Current.FindResource("Report_HergestelltAm") + " " + dateProduction.ToString("dd. MMMM yyyy") + ")",
                };
                // Values since the last maintenance, taken from the Delta counters and titled with
                // the date from DateHelper.
                report.PressDataSummaryDelta = new Auswertung_struct()
                {
                    AnzahlPressungen = this._viewmodel.DeviceModel.counterData.Delta.Crimpcount,
                    Betriebsstunden = this._viewmodel.DeviceModel.counterData.Delta.OperatingHours,
                    FehlpressungenLaufenderMotor = this._viewmodel.DeviceModel.counterData.Delta.ErrorRunningMotorCount,
                    FehlpressungenStehenderMotor = this._viewmodel.DeviceModel.counterData.Delta.ErrorNotRunningMotorCount,
                    StatistikMin = this._viewmodel.DeviceModel.counterData.Delta.PressureMin,
                    StatistikMax = this._viewmodel.DeviceModel.counterData.Delta.PressureMax,
                    StatistikMittel = this._viewmodel.DeviceModel.counterData.Delta.PressureMean,
                    StatistikStandardAbweichung = this._viewmodel.DeviceModel.counterData.Delta.PressureStandardDeviation,
                    StromaufnahmeInAh = this._viewmodel.DeviceModel.counterData.Delta.CurrentConsumptionInAh,
                    Titel = (string)System.Windows.Application.Current.FindResource("Report_WerteSeitLetzterWartung") + " (" + (string)System.Windows.Application.Current.FindResource("Report_GewartetAm") + " " + dateMaintenance.ToString("dd. MMMM yyyy") + ")",
                };
                

                // Each offset that was read above is looked up in the device model to get the
                // operation id, pressure and timestamp for one row of the report table.
                var pressDataListMotorInOperation = new List<PressData>();
                foreach (ushort historyPointer in historyListFailPressMotorInOperation)
                {
                    var historyPress = this._viewmodel.DeviceModel.GetHistoryData(historyPointer);
                    pressDataListMotorInOperation.Add(new PressData()
                    {
                        Counter = historyPress.ToolOperationID,
                        Value = historyPress.Pressure,
                        Timestamp = historyPress.OperationDateTime,
                    });

                }
                report.PressdataListMotorInOperation = pressDataListMotorInOperation;

                // Same lookup for the failed crimps with the motor stopped, kept in a separate
                // list for its own table.
                var pressDataListMotorNotInOperation = new List<PressData>();
                foreach (ushort historyPointer in historyListFailPressMotorNotInOperation)
                {
                    var historyPress = this._viewmodel.DeviceModel.GetHistoryData(historyPointer);
                    pressDataListMotorNotInOperation.Add(new PressData()
                    {
                        Counter = historyPress.ToolOperationID,
                        Value = historyPress.Pressure,
                        Timestamp = historyPress.OperationDateTime,
                    });

                }
                report.PressdataListMotorNotInOperation = pressDataListMotorNotInOperation;

                // Creating the report runs on a background task behind an indeterminate,
                // non-cancelable progress dialog.
                try
                {
                    _controller = await this.ShowProgressAsync((string)System.Windows.Application.Current.FindResource("MsgInfoTitle"), (string)System.Windows.Application.Current.FindResource("GenerateReport"), false);
                    _controller.SetIndeterminate();

                    // The output name is the dialog's filename followed by the current time as
                    // HHmmss.
                    await Task.Factory.StartNew(() => report.CreateOperatingProtocoll(parameter.Filename + "_" + DateTime.Now.ToString("HHmmss")));
                }
                catch (Exception ex)
                {
                    // Any exception from creating the document is shown as its full text; the
                    // finally block closes the progress dialog in both cases.
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    await _controller.CloseAsync();
                }
            }
            else
            {
                // Reached when a history read failed; no report is written.
                await this.ShowMessageAsync((string)System.Windows.Application.Current.FindResource("MsgErrorTitle"), (string)System.Windows.Application.Current.FindResource("MsgErrorReadingHistoryData"));
            }
        }




        /// <summary>
        /// Starts a project: the project dialog collects the project fields, then the device's
        /// project counters are zeroed and the project is marked running with the current start
        /// date and time.
        /// </summary>
        private async void btn_Start_Project_Click(object sender, RoutedEventArgs e)
        {
            var deviceModel = this._viewmodel.DeviceModel;

            // Project data is reset before the dialog, so the dialog starts with empty project
            // fields; Cancel puts the previous data back.
            var previousProjectData = deviceModel.projectData;
            deviceModel.projectData = new ProjectData_Struct();
            var dialog = new ProjectDialog(deviceModel);
            if (dialog.ShowDialog() == false)
            {
                deviceModel.projectData = previousProjectData;
                return;
            }


            // One timestamp supplies both the start date and the start time, so the two always
            // match.
            DateTime startTime = DateTime.Now;


            List<WriteData_struct> writeDataQueue = new List<WriteData_struct>();

            // counterData.Project is replaced with a zeroed struct before serializing, so the
            // written counter block starts the project statistics from zero while Total and Delta
            // stay as read.
            CounterData_Struct counterData = _viewmodel.DeviceModel.counterData;
            counterData.Project = new CounterStatistic_Struct();
            var couterDataRowArray = DeviceModelNG2016.NG2016Struct2ByteArray(counterData);

            // ProjectEnabled 1 marks the project as running, and the stop handler writes 0. The
            // date and time are stored as ddMMyy and HHmmss character arrays.
            var projData = deviceModel.projectData;
            projData.ProjectEnabled = 1;
            projData.DateProjectStart = startTime.ToString("ddMMyy").ToCharArray();
            projData.TimeProjectStart = startTime.ToString("HHmmss").ToCharArray();
            var projDataRowArray = DeviceModelNG2016.NG2016Struct2ByteArray(projData);

            // The queue holds the counter block, then the project block, then a one-byte SaveData
            // entry; the ProgressShare values rise to 100 with the last entry.
            writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.CounterData, 25, couterDataRowArray));
            writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.ProjectData, 75, projDataRowArray));
            writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.SaveData, 100, new byte[1]));

            _controller = await this.ShowProgressAsync((string)System.Windows.Application.Current.FindResource("MsgWaitTitle"), (string)System.Windows.Application.Current.FindResource("ProgressInPercent"), true);

            // WriteData runs on a long-running task and returns a bool, which is checked only
            // after the progress dialog has closed.
            var runtask = Task.Factory.StartNew(() => WriteData(writeDataQueue, true,true,false), TaskCreationOptions.LongRunning);
            await runtask;

            await _controller.CloseAsync();

            // A failed write only shows an error message, with a fixed English text instead of a
            // resource.
            if (!runtask.Result)
            {
                await this.ShowMessageAsync((string)System.Windows.Application.Current.FindResource("MsgErrorTitle"), "Error while writing project data");
            }
        }

        /// <summary>
        /// Stops the running project: the dialog shows the current project data, then the project
        /// is marked ended, written and saved. After a successful write, the project report is read
        /// and created.
        /// </summary>
        private async void btn_Stopp_Project_Click(object sender, RoutedEventArgs e)
        {
            var deviceData = _viewmodel.DeviceModel;
            var dialog = new ProjectDialog(_viewmodel.DeviceModel);
            if (dialog.ShowDialog() == false)
                return;

            List<WriteData_struct> writeDataQueue = new List<WriteData_struct>();

      

          

            // One timestamp supplies both the end date and the end time.
            DateTime endTime = DateTime.Now;

            // The changed struct is assigned back to the device model before serializing, so the
            // model and the bytes written both hold the ended project.
            var projData = deviceData.projectData;
            projData.ProjectEnabled = 0;
            projData.DateProjectEnd = endTime.ToString("ddMMyy").ToCharArray();
            projData.TimeProjectEnd = endTime.ToString("HHmmss").ToCharArray();
            deviceData.projectData = projData;

            var projDataRowArray = DeviceModelNG2016.NG2016Struct2ByteArray(projData);
            // Only the project block and the save entry are written here, at 50 and 100 percent;
            // the counters stay untouched.
            writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.ProjectData, 50, projDataRowArray));
            writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.SaveData, 100, new byte[1]));

            _controller = await this.ShowProgressAsync((string)System.Windows.Application.Current.FindResource("MsgWaitTitle"), (string)System.Windows.Application.Current.FindResource("ProgressInPercent"), true);

            var runtask = Task.Factory.StartNew(() => WriteData(writeDataQueue, false, true, false), TaskCreationOptions.LongRunning);
            await runtask;

            await _controller.CloseAsync();

            if (!runtask.Result)
            {
                await this.ShowMessageAsync((string)System.Windows.Application.Current.FindResource("MsgErrorTitle"), (string)System.Windows.Application.Current.FindResource("MsgErrorWritingProjectData"));
            }
            else
            {
                // After a successful write, the handler waits 500 ms, then reads the history and
                // creates the report under a name from GenerateReportProjectFilename.
                await Task.Delay(500);
                await ReadAndCreateProjectProtocol(GenerateReportProjectFilename());
            }
            // Runs after either branch, once the error message or the report creation has
            // finished.
            _com.NG2016_InitRead();



        }

        /// <summary>
        /// Creates the project report from the current device data without writing anything to the
        /// device.
        /// </summary>
        private async void btn_Report_Project_Click(object sender, RoutedEventArgs e)
        {
            await ReadAndCreateProjectProtocol(GenerateReportProjectFilename());
        }
        /// <summary>
        /// Builds the project report name. The regex keeps only characters from '0' to 'z', so
        /// spaces, NUL padding and punctuation below '0' are dropped, while characters in that
        /// range such as '_' or '@' remain. Example: the id "AB 12" followed by NULs becomes
        /// "AB12", giving "AB12_ddMMyy_HHmmss" with the current date and time.
        /// </summary>
        private string GenerateReportProjectFilename()
        {
            var iPressId = new string(_viewmodel.DeviceModel.iPressData.IdString);
            iPressId = Regex.Replace(iPressId, "[^\\u0030-\\u007A]", string.Empty);

            // The name is the device id, then the date as ddMMyy, then the time as HHmmss.
            return iPressId + "_" + DateTime.Now.ToString("ddMMyy") + "_" + DateTime.Now.ToString("HHmmss");
        }

        /// <summary>
        /// Reads the project's history records and writes the project protocol under
        /// reportFilename. HistoryDataHelper supplies the offsets from three values: the crimp
        /// count at project start, the project crimp count and the total crimp count.
        /// </summary>
        private async Task ReadAndCreateProjectProtocol(string reportFilename)
        {
            _controller = await this.ShowProgressAsync((string) System.Windows.Application.Current.FindResource("MsgReadingProjectData"), (string) System.Windows.Application.Current.FindResource("ProgressInPercent"), true);

            var historyList = HistoryDataHelper.GetHistoryOffsetListForProject(_viewmodel.DeviceModel.projectData.ProjectCrimpcountStart, _viewmodel.DeviceModel.counterData.Project.Crimpcount, _viewmodel.DeviceModel.counterData.Total.Crimpcount);

            ReadDataResult success = ReadDataResult.Failed;
            AfterReadeMode afterReadMode = AfterReadeMode.None;

            // Same read loop as in the operating log: one record per awaited task, Search only on
            // the last read, and the loop stops at the first failure.
            for (ushort historyIndex = 0; historyIndex < historyList.Count; historyIndex++)
            {
                var readDataQueue = new List<ReadData_struct>
                {
                   new ReadData_struct
                    {
                        KindOfData = NG2016DataBlock.HistoryData,
                        ProgressShare = (byte) ((historyIndex + 1) * 100 / historyList.Count),
                        Offset = historyList[historyIndex]
                    }
                };

                if (historyIndex == (historyList.Count - 1))
                {
                    afterReadMode = AfterReadeMode.Search;
                }
                var runReadTask = Task.Factory.StartNew(() => ReadData(readDataQueue,false, afterReadMode),TaskCreationOptions.LongRunning);
                
                await runReadTask;
                success = runReadTask.Result;
                _controller.SetMessage((string)Application.Current.FindResource("ProgressInPercent") + ":\t\t" + Math.Round((double)(historyIndex + 1) / historyList.Count * 100, 2).ToString("N2"));
                _controller.SetProgress((double)(historyIndex + 1) / historyList.Count);
                if (success != ReadDataResult.OK)
                {
                    break;
                }
            }

            // A project without history records still gets a report, with an empty table.
            if (historyList.Count == 0)
            {
                success = ReadDataResult.OK;
            }



            await _controller.CloseAsync();


            if (success == ReadDataResult.OK)
            {
                var report = new iPressNG2016.Desktop.Reports.ReportGenerator((Reports.ReportModel.PressureUnit)Properties.GlobalSettings.Default.Pressure_Unit);

                
                // The fixed comment resource holds an [[ANZAHL]] placeholder. It is replaced by
                // the project's total error count: 2 running-motor and 3 stopped-motor errors give
                // "5". With no errors, the Project_Comment_fix_None text goes in instead; the
                // null-conditional leaves a null resource value as null.
                string projectComment  = (string)Application.Current.FindResource("Project_Comment_fix");
                // Both counts are widened to uint before they are added.
                uint   numberOfError = (uint)_viewmodel.DeviceModel.counterData.Project.ErrorRunningMotorCount + (uint)_viewmodel.DeviceModel.counterData.Project.ErrorNotRunningMotorCount;
                if (numberOfError > 0)
                {
                    projectComment = projectComment?.Replace("[[ANZAHL]]", numberOfError.ToString());
                }
                else
                {
                    projectComment = projectComment?.Replace("[[ANZAHL]]", (string)Application.Current.FindResource("Project_Comment_fix_None"));
                    
                }

                // The header fields come from the project's char arrays with NUL padding removed.
                // The built comment goes to Bemerkung and the user's project remark to Kommentar.
                report.ReportHeaderData = new HeaderDaten_struct()
                {
                    Firma = (new string(this._viewmodel.DeviceModel.projectData.ProjectCompany)).Replace("\0", string.Empty),
                    Bediener = (new string(this._viewmodel.DeviceModel.projectData.ProjectOperator)).Replace("\0", string.Empty),
                    Kunde = (new string(this._viewmodel.DeviceModel.projectData.ProjectClient)).Replace("\0", string.Empty),
                    Projekt = (new string(this._viewmodel.DeviceModel.projectData.ProjectName)).Replace("\0", string.Empty),
                    ReportDatum = DateTime.Now.ToString("dd. MMMM yyyy"),
                    ReportUhrzeit = DateTime.Now.ToString("HH:mm:ss"),
                    Bemerkung = projectComment,
                    Kommentar = (new string(this._viewmodel.DeviceModel.projectData.ProjectRemark)).Replace("\0", string.Empty),
                };
                report.DeviceData = new MaschinenDaten_struct()
                {
                    AnzahlPressungen = this._viewmodel.DeviceModel.counterData.Total.Crimpcount,
                    DruckEinheit = report.PressureUnit.ToString(),
                    Seriennummer = (new string(this._viewmodel.DeviceModel.iPressData.IdString)).Replace("\0", string.Empty),
                    MindestSollwertDruck = this._viewmodel.DeviceModel.iPressData.UserProfileParameter.MinPressure,
                    ServiceIntervall = this._viewmodel.DeviceModel.iPressData.CrimpsMax,
                };
                // Project statistics. The start and end lines take their labels from a
                // ReportProjectModel built with BAR, which is used here only to read title texts;
                // dates are formatted "dd. MMMM yyyy" and times "HH:mm".
                report.PressDataSummaryProject = new Auswertung_struct
                {
                    AnzahlPressungen = this._viewmodel.DeviceModel.counterData.Project.Crimpcount,
                    Betriebsstunden = this._viewmodel.DeviceModel.counterData.Project.OperatingHours,
                    FehlpressungenLaufenderMotor = this._viewmodel.DeviceModel.counterData.Project.ErrorRunningMotorCount,
                    FehlpressungenStehenderMotor = this._viewmodel.DeviceModel.counterData.Project.ErrorNotRunningMotorCount,
                    StatistikMin = this._viewmodel.DeviceModel.counterData.Project.PressureMin,
                    StatistikMax = this._viewmodel.DeviceModel.counterData.Project.PressureMax,
                    StatistikMittel = this._viewmodel.DeviceModel.counterData.Project.PressureMean,
                    StatistikStandardAbweichung = this._viewmodel.DeviceModel.counterData.Project.PressureStandardDeviation,
                    ProjektStartDatumUhrzeit = new ReportProjectModel(Reports.ReportModel.PressureUnit.BAR).ProjectResultHeader_Titels.Projektbeginn + ": " + this._viewmodel.DeviceModel.projectData.DateProjectStartTimestamp.ToString("dd. MMMM yyyy") + ", " +
                                               new ReportProjectModel(Reports.ReportModel.PressureUnit.BAR).ReportHeader_Titels.Uhrzeit + ": " + this._viewmodel.DeviceModel.projectData.DateProjectStartTimestamp.ToString("HH:mm"),
                    ProjektEndeDatumUhrzeit = new ReportProjectModel(Reports.ReportModel.PressureUnit.BAR).ProjectResultHeader_Titels.Projektende + ": " + this._viewmodel.DeviceModel.projectData.DateProjectEndTimestamp.ToString("dd. MMMM yyyy") + ", " +
                                              new ReportProjectModel(Reports.ReportModel.PressureUnit.BAR).ReportHeader_Titels.Uhrzeit + ": " + this._viewmodel.DeviceModel.projectData.DateProjectEndTimestamp.ToString("HH:mm") ,
                    StromaufnahmeInAh = this._viewmodel.DeviceModel.counterData.Project.CurrentConsumptionInAh,
                };
                // Each offset in historyList is looked up in the device model for one report row,
                // in the order the helper returned.
                var pressDataList = new List<PressData>();
                foreach (ushort historyPointer in historyList)
                {
                    var historyPress = this._viewmodel.DeviceModel.GetHistoryData(historyPointer);
                    pressDataList.Add(new PressData()
                    {
                        Counter = historyPress.ToolOperationID,
                        Value = historyPress.Pressure,
                        Timestamp = historyPress.OperationDateTime,
                    });

                }
                report.PressdataList = pressDataList;

                try
                {
                    _controller = await this.ShowProgressAsync((string)System.Windows.Application.Current.FindResource("MsgInfoTitle"), (string)System.Windows.Application.Current.FindResource("GenerateReport"), false);
                    _controller.SetIndeterminate();

                    // The name is passed in unchanged, so the stop handler and the report button
                    // both use the id-date-time name.
                    await Task.Factory.StartNew(() => report.CreateProjectProtocoll(reportFilename));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    await _controller.CloseAsync();
                }
            }
            else
            {
                // Reached when a history read failed; no project report is written.
                await this.ShowMessageAsync((string)System.Windows.Application.Current.FindResource("MsgErrorTitle"), (string)System.Windows.Application.Current.FindResource("MsgErrorReadingProjectHistory"));
            }

        }
    }
}
