/*
 * Handles the main window's tool buttons: disconnecting, switching the operating log, resetting
 * counters, writing firmware and loading device data. The log and counter handlers send a command
 * through the shared _com connection and then call NG2016_InitRead so the display is refreshed
 * from the tool. The firmware handler builds a write queue, shows a progress dialog, runs
 * WriteData on a long-running task and reports failure after the dialog closes.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using iPressNG16.core.Communication;
using iPressNG2016.Desktop.Database.Models;
using iPressNG2016.Desktop.View.UserControls;

using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace iPressNG2016.Desktop
{
    public partial class MainWindow : MetroWindow
    {
        #region button functions


        private void button_disconnect_Click(object sender, RoutedEventArgs e)
        {
            _com.Disconnect();
        }

        private void button_operating_log_switch_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            int state;
            // The state depends on which button raised the event: the start button gives 1, and
            // any other button gives 0.
            if (btn.Name == btnStartOperatingLog.Name)
                state = 1;
            else
                state = 0;

            // The four-byte write request is the op code, the address, then the bytes below; for
            // example, the start button sends {write_request, OperatingLogCommand, 1, 1}.
            byte paket_length = 4;
            byte[] data = new byte[paket_length];
            data[0] = (byte)iPressNG16.core.Communication.OP_Code.write_request;
            data[1] = (byte)DataAddress_Connectivity.OperatingLogCommand;
            data[2] = 1;
            data[3] = (byte)state;
            _com.Write(data, paket_length);
            // The tool's data is read again right after the command so that the display matches
            // the new log state.
            _com.NG2016_InitRead();
        }

        #endregion

        #region update data

        /// <summary>
        /// The firmware screen's chosen revision (RequestClose) is written to the connected tool.
        /// </summary>
        private async void button_update_firmware_Click(object sender, EventArgs e)
        {
            // The sender must be a FirmwareViewModel, or the cast throws before any dialog is
            // shown.
            var writeDataQueue = Com.Communication.FirmwareWriteQueue(((FirmwareViewModel)sender).IpressFirmwareRevision.FirmwareBinary);

            _controller = await this.ShowProgressAsync((string)Application.Current.FindResource("MsgWaitTitle"), (string)Application.Current.FindResource("ProgressInPercent"), false);

            // WriteData runs off the UI thread so the progress dialog stays responsive, and its
            // bool result tells whether the write succeeded.
            var runtask = Task.Factory.StartNew(() => WriteData(writeDataQueue, true, true, false), TaskCreationOptions.LongRunning);
            await runtask;

            await _controller.CloseAsync();

            // Result is read after the await, so it does not block, and any error shows only after
            // the progress dialog has closed.
            if (!runtask.Result)
            {
                await this.ShowMessageAsync((string)Application.Current.FindResource("MsgErrorTitle"), "Error while writing the firmware");
            }
        }

        private void button_reset_counter_total_Click(object sender, RoutedEventArgs e)
        {
            _com.ResetDataCounter(ResetMode.Total);
            // The tool is read again after the reset so that the shown counters match it.
            _com.NG2016_InitRead();
        }

        private void button_reset_counter_delta_Click(object sender, RoutedEventArgs e)
        {
            _com.ResetDataCounter(ResetMode.Delta);
            _com.NG2016_InitRead();
        }

        /// <summary>
        /// Loads the connected tool's data into the masks of the Database tab.
        /// </summary>
        private async void button_load_device_data_Click(object sender, RoutedEventArgs e)
        {
            // The tab's DataContext must be a ZenmebexDBModel, and a false result from
            // LoadDeviceData shows the error dialog.
            if (!((ZenmebexDBModel)TabItem_Database_Model.DataContext).LoadDeviceData(_viewmodel.DeviceModel))
            {
                await this.ShowMessageAsync((string)Application.Current.FindResource("MsgErrorTitle"), "The tool's data could not be loaded.");
            }
        }

        #endregion
    }
}
