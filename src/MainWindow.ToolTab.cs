/*
 * These are the tool-tab handlers of the main window. They build a new tool database record from a
 * cloned parameter set, the device ID string and an optional mobile identifier. They filter the
 * parameter template combo box by typed terms, run a timed Bluetooth discovery, read live sensor
 * values from the connected device, and export a range of device history records to a CSV file
 * under a progress dialog. filterSAPID carries the filter text from the text box handler to
 * FilterPredicate, and _readingToolData keeps device reads from overlapping.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MahApps.Metro.Controls.Dialogs;
using ExtensionMethods;
using iPressNG2016.Desktop.Database.Models;
using iPressNG2016.Desktop.ViewModel;

namespace iPressNG2016.Desktop
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// The last text typed into the filter box. filterSAPID_TextChanged writes it and
        /// FilterPredicate reads it each time the combo box view is refreshed.
        /// </summary>
        private string filterSAPID = "";

        /// <summary>
        /// create a new record in the database
        /// </summary>
        /// <param name="parameterSet"></param>
        /// <param name="resetCounter"></param>
        /// <param name="mobileSn"></param>
        /// <returns></returns>
        private ZenmebexDatabaseViewModel.DatabaseMessages CreateNewToolEntity(iPressNG2016.Desktop.Database.Models.ParameterRevision parameterSet, iPressNG16.core.DeviceModel.IPressData_Struct tempIPressData,
            iPressNG2016.Desktop.Database.Models.ToolCategory toolCategory, bool resetCounter = false,
            NG2016ViewModel.MobileIdentifierType mobileIdentifier = NG2016ViewModel.MobileIdentifierType.Unknown, 
            string mobileSn = "", string TptToolNumber = "")
        {


            // The new tool gets a clone of the passed-in set, with its default flag cleared. Its
            // serial number is the device IdString with all NUL characters removed, so a
            // zero-padded ID becomes a plain string.
            var clonedParameterSet = (ParameterRevision)parameterSet.Clone();
            clonedParameterSet.IsDefault = false;  // cloned parameter sets can't be default
            // create a new tool entity and add our parameter set to it (fk)

            Database.Models.Tool toolEntity = new Database.Models.Tool()
            {
                ManufacturingDate = DateTime.UtcNow,
                ToolSerialNumber = new string(tempIPressData.IdString).Replace("\0", String.Empty),
                TptToolName = string.Empty,
                TptToolNumber = TptToolNumber
            };
            // Only one of IMSI or ESN receives mobileSn, chosen by the identifier type. Any other
            // type, including Unknown, sets both to null and ignores mobileSn.
            switch (mobileIdentifier)
            {
                case NG2016ViewModel.MobileIdentifierType.Imsi:
                    toolEntity.IMSI = mobileSn;
                    break;

                case NG2016ViewModel.MobileIdentifierType.Esn:
                    toolEntity.ESN = mobileSn;
                    break;

                default:
                    toolEntity.IMSI = null;
                    toolEntity.ESN = null;
                    break;
            }

            toolEntity.ParameterRevision.Add(clonedParameterSet);
            // A category with ID 0 is attached as an object so AddTool saves it together with the
            // tool. A nonzero ID is linked only through the foreign key.
            if (toolCategory.ToolCategoryID != 0)
            {
                toolEntity.ToolCategoryID = toolCategory.ToolCategoryID;
            } else
            {                
                toolEntity.ToolCategory = toolCategory; // save new tool category
            }

            // The database status from AddTool is returned unchanged, and resetCounter is passed
            // straight through.
            return _databaseModel.AddTool(toolEntity, resetCounter);
        }

        /// <summary>
        /// Undoes button_selftestresult_click by hiding the result grid and showing the programming
        /// grid again.
        /// </summary>
        private void SelftestResultExit(object sender, RoutedEventArgs e)
        {
            SelftestResultGrid.Visibility = Visibility.Hidden;
            ProgrammingGrid.Visibility = Visibility.Visible;
            
        }
        private void button_selftestresult_click(Object sender, RoutedEventArgs e)
        {
            var selftest = new SelftestViewModel();
            try
            {
                selftest.GetSelftestData(_viewmodel.ImsiEsn);
            }
            catch (Exception)
            {
                // A database that does not answer keeps the placeholder record, as a tool that
                // is not found.
            }
            // The result grid is shown whether or not the lookup above threw, with whatever data
            // the view model then holds.
            SelftestResultGrid.DataContext = selftest;
            ProgrammingGrid.Visibility = Visibility.Hidden;
            SelftestResultGrid.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Every space-separated term must match, so the terms combine as AND. A term matches if
        /// the SAP ID contains it, ignoring case, or, when the include-note box is checked, if the
        /// note contains it; a null note never matches. For example, the filter "ab 12" keeps
        /// "AB-12" but drops "AB-34". Items that are not Parameter objects are always hidden.
        /// </summary>
        private bool FilterPredicate(object obj)
        {
            if (obj is Database.Models.Parameter)
            {
                foreach (string f in filterSAPID.Split(' '))
                {
                    if (!(((iPressNG2016.Desktop.Database.Models.Parameter)obj).ParameterSAPID.Contains(f, StringComparison.OrdinalIgnoreCase) ||
                        (cbFilterIncludeNote.IsChecked.GetValueOrDefault() == true && (((iPressNG2016.Desktop.Database.Models.Parameter)obj).Note?.Contains(f, StringComparison.OrdinalIgnoreCase) ?? false))))
                    {
                        return (false);
                    }
                }
                return (true);
            }
            else
            {
                return (false);
            }
        }

        private void filterSAPID_TextChanged(object sender, TextChangedEventArgs e)
        {
            { 
                // The text must be stored before Refresh, because the predicate reads filterSAPID
                // on every evaluation.
                CollectionViewSource.GetDefaultView(ComboParameterTemplatelist.ItemsSource).Filter = FilterPredicate;
                this.filterSAPID = ((TextBox)sender).Text;
                CollectionViewSource.GetDefaultView(ComboParameterTemplatelist.ItemsSource).Refresh();
            }
        }

        private void cbFilterIncludeNote_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.Save(); // save settings value

            // The predicate reads the checkbox state each time it runs, so a refresh is needed for
            // a change to take effect.
            CollectionViewSource.GetDefaultView(ComboParameterTemplatelist.ItemsSource).Filter = FilterPredicate;
            CollectionViewSource.GetDefaultView(ComboParameterTemplatelist.ItemsSource).Refresh();
        }

        private void combo_parameter_templatelist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Whenever the template changes, the revision combo is reset to its first entry, or to
            // no selection if it is empty.
            if (CbLoadParameterSetRevision.Items.Count > 0)
                CbLoadParameterSetRevision.SelectedIndex = 0; // select first item for revision combo box
            else
                CbLoadParameterSetRevision.SelectedIndex = -1;
        }

        /// <summary>
        ///     Stop the bluetooth discovery after a delay
        /// </summary>
        /// <returns></returns>
        private async Task<int> DisableDiscoveryTask()
        {
            // Discovery stays on for 10 seconds. The returned 0 is not used by the caller.
            await Task.Delay(10000);

            _com.DisableDiscovery();

            return 0;
        }

        /// <summary>
        ///     Helper method for the button click
        /// </summary>
        private async void ScanBluetooth()
        {
            // The scan button stays disabled for the whole discovery window, so the button cannot
            // start a second scan while one is running.
            _com.EnableDiscovery();

            ButtonScan.IsEnabled = false;
            ButtonScan.Content = "Scanning...";

            await DisableDiscoveryTask();

            ButtonScan.Content = "Scan";
            ButtonScan.IsEnabled = true;
        }

        private void ButtonScan_Click(object sender, RoutedEventArgs e)
        {
            // A value of "-" is treated as "no adapter", and the message is shown without awaiting
            // it.
            if (_viewmodel.DeviceInfoBluetooth.Equals("-"))
            {
                DialogManager.ShowMessageAsync(this, "Scan", "No compatible bluetooth adapter connected.");
                return;
            }

            ScanBluetooth();
        }

        /// <summary>
        ///     Refresh the NG16 data
        /// </summary>
        private async Task RefreshToolDataAsync()
        {
            // If a refresh is already running, the exchange returns 1 and this call exits at once.
            // The finally block puts the flag back to 0 so the next call can proceed.
            if (Interlocked.Exchange(ref _readingToolData, 1) == 1)
                return;

            try
            {
                // The five device requests are spaced 100 ms apart, which adds about half a second
                // before the view model is updated.
                await Task.Delay(100);

                var tempPcb = _com.HabemusTest(iPressNG16.core.Communication.HabemusTestIdent.TemperaturePcb);

                await Task.Delay(100);

                var tempBattery = _com.HabemusTest(iPressNG16.core.Communication.HabemusTestIdent.TemperatureBattery);

                await Task.Delay(100);

                var batteryVoltage = _com.HabemusTest(iPressNG16.core.Communication.HabemusTestIdent.BatteryVoltage);

                await Task.Delay(100);

                var hardware = _com.HabemusTest(iPressNG16.core.Communication.HabemusTestIdent.HardwareIdentifier);

                await Task.Delay(100);

                var rtc = _com.ReadBuffer(iPressNG16.core.Communication.NG2016DataBlock.RTC, 0);

                // Temperatures use the first byte as a signed value, so 0xF6 becomes -10. Voltage
                // and hardware ID are 16-bit values taken from the first two bytes in the
                // machine's byte order. The RTC value is a 32-bit Unix timestamp.
                _viewmodel.PcbTemperature = (sbyte) tempPcb[0];
                _viewmodel.BatteryTemperature = (sbyte) tempBattery[0];
                _viewmodel.BatteryVoltage = BitConverter.ToInt16(batteryVoltage, 0);
                _viewmodel.HardwareIdentifier = BitConverter.ToInt16(hardware, 0);
                _viewmodel.RtcValue = Helpers.DateHelper.UnixTimestampToDateTime(BitConverter.ToUInt32(rtc, 0)).ToString();
                _viewmodel.LastUpdate = DateTime.Now.ToLongTimeString();
            }
            catch (Exception)
            {
                // Any failure in any request resets every displayed value to 0 or null, so no
                // partial values are shown.
                _viewmodel.PcbTemperature = 0;
                _viewmodel.BatteryTemperature = 0;
                _viewmodel.BatteryVoltage = 0;
                _viewmodel.HardwareIdentifier = 0;
                _viewmodel.RtcValue = null;
                _viewmodel.LastUpdate = null;
            }
            finally
            {
                _readingToolData = 0;
            }
        }

        private void devicedata_tool_info_Click(object sender, RoutedEventArgs e)
        {
            // The refresh runs on a thread-pool thread, so the view model setters are called off
            // the UI thread.
            Task.Run(async () =>
            {
                await RefreshToolDataAsync();
            });
        }

        private async void btn_Export_Operations_Click(object sender, RoutedEventArgs e)
        {
            var exportDialog = new View.ExportPromptDialog();
            exportDialog.Owner = this;
            
            if (!exportDialog.ShowDialog().GetValueOrDefault(false))
                return;

            ushort startIndex;
            ushort endIndex;

            // Both indices must parse as ushort (0 to 65535), and the path must not be blank.
            // Otherwise nothing is exported.
            if (
                !(UInt16.TryParse(exportDialog.txtStartIndex.Text, out startIndex) &&
                  UInt16.TryParse(exportDialog.txtEndIndex.Text, out endIndex)) ||
                string.IsNullOrWhiteSpace(exportDialog.txtPath.Text))
            {
                await DialogManager.ShowMessageAsync(this, "", "Invalid input.");
                return;
            }

            var filePath = exportDialog.txtPath.Text;

            var success = false;
            var progress = await DialogManager.ShowProgressAsync(this, "Exporting history data ...", "");
            await Task.Run(() =>
            {
                // Formatting uses the "en" culture so that numbers and dates written into the CSV
                // use a period as the decimal separator, which keeps the columns from being split
                // by commas. The thread's culture is restored afterwards.
                var origCulture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en");

                try
                {
                    // Any exception is swallowed and leaves success false, so a failed export
                    // shows the failure message, and the file may stay partly written.
                    ExportHistoryData(startIndex, endIndex, filePath, progress);
                    success = true;
                }
                catch
                {

                }

                Thread.CurrentThread.CurrentCulture = origCulture;
            });

            await progress.CloseAsync();

            if (success)
            {
                await DialogManager.ShowMessageAsync(this, "Success", "All data successfully exported.");
            }
            else
            {
                await DialogManager.ShowMessageAsync(this, "Failure", "Failed to completely export the data.");
            }
        }

        private void ExportHistoryData(ushort startIndex, ushort endIndex, string filePath, ProgressDialogController progress)
        {
            // File.CreateText overwrites an existing file at this path.
            using (var writer = File.CreateText(filePath))
            {
                writer.WriteLine(
                    "Operation ID,Operation Date,Temperature,Pressure,Operating time,Battery voltage,Current consumption,Operation stop,Operation info,Precision,Latitude,Longitude");

                // The end index is exclusive: start 10 and end 20 read indices 10 to 19, giving 10
                // rows. A start that is equal to or greater than the end writes only the header.
                for (ushort i = startIndex; i < endIndex; i++)
                {
                    var data = ReadHistoryData(i);
                    if (data != null)
                    {
                        var historyData = data.Value;
                        var operationDate = Helpers.DateHelper.UnixTimestampToDateTime(historyData.OperationDate);

                        // The stored value is multiplied by 4 and then divided by 1000, so 250
                        // becomes 1000 and then 1.0.
                        double operatingTime = historyData.OperatingTime * 4u; // stroke time
                        operatingTime = operatingTime / 1000;

                        writer.WriteLine("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}",
                            historyData.ToolOperationID, operationDate, historyData.Temperature,
                            historyData.Pressure,
                            operatingTime, historyData.BatteryVoltageMain, historyData.CurrentConsumption,
                            historyData.OperationStop,
                            historyData.OperationInfo, historyData.Precision, historyData.Latitude,
                            historyData.Longitude);
                    }
                    else
                    {
                        // A missing record still writes a row of 12 empty columns, so each index
                        // keeps its own line.
                        writer.WriteLine(",,,,,,,,,,,");
                    }

                    // This method runs off the UI thread, so the progress dialog is updated
                    // through the dispatcher. The count is taken before the current entry is
                    // counted: with start 10 and end 20, the last entry shows 9 out of 10.
                    Dispatcher.Invoke(() =>
                    {
                        var prog = i - startIndex;
                        var total = endIndex - startIndex;

                        progress.SetProgress(((double)prog) / total);
                        progress.SetMessage($"Exporting entry {prog} out of {total} entries.");
                    });
                }
            }
        }

        private iPressNG16.core.DeviceModel.HistoryData_Struct? ReadHistoryData(ushort index)
        {
            var data = _com.ReadBuffer(iPressNG16.core.Communication.NG2016DataBlock.HistoryData, index);

            // A block made only of 0xFF bytes means there is no record at this index.
            if (data.All(b => b == 0xFF)) // only 0xFF bytes recognized as non-existing
                return null;

            // Any other block is converted byte by byte into the history structure.
            return iPressNG16.core.DeviceModel.DeviceModelNG2016.ByteArray2NG2016Struct<iPressNG16.core.DeviceModel.HistoryData_Struct>(data);
        }
    }
}
