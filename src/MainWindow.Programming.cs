/*
 * Programs a connected tool with the parameter revision picked in the window, then records the
 * tool in the database. It loads the revision and checks the device's firmware and hardware
 * against the revision's minimums. It then builds an ordered queue of data blocks (identity and
 * dates, the default and extra user profiles, value limits, state tables, the logo) and hands the
 * queue to WriteData on a background task. Only a successful write leads to CreateNewToolEntity,
 * which receives the written data and a tool category that was either found or built in memory
 * beforehand. Progress dialogs bracket each phase, and the auto serial-number counter in the
 * settings advances only after both steps succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System.Threading.Tasks;

using iPressNG16.core;
using iPressNG16.core.Communication;
using iPressNG16.core.DeviceModel;
using iPressNG16.statecharts;

using iPressNG2016.Desktop.Database.Models;
using iPressNG2016.Desktop.Helper;

using ExtensionMethods;
using BitmapSource = System.Windows.Media.Imaging.BitmapSource;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

using iPressNG2016.Desktop.ViewModel;

namespace iPressNG2016.Desktop
{
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Does nothing when no revision is selected. Failures end in message dialogs: the inner
        /// catch reports database insert errors as a result code, and the outer catch turns other
        /// exceptions into a generic error message.
        /// </summary>
        private async Task ProgramParameterSet()
        {
            if (CbLoadParameterSetRevision.SelectedItem != null)
            {
                // This dialog cannot be cancelled. It stays open through the lookups, the version
                // checks and the queue building, and is closed just before the write starts, or by
                // the outer finally after an early return or exception.
                var dbdialog = await this.ShowProgressAsync(
                    (string)Application.Current.FindResource("MsgWaitTitle"),
                    "Loading data", false, null);
                await Task.Delay(200);
                try
                {
                    var parameterSet = (ParameterRevision)CbLoadParameterSetRevision.SelectedItem;
                    // These three stay empty throughout this method, so the Elteza fields below
                    // are always written as empty char arrays and the new article gets empty
                    // names.
                    string TptSerialNumber = string.Empty;
                    string TptArticleName = string.Empty;
                    string TptArticleNumber = string.Empty;

                    ToolCategory toolCategory;
                    ToolArticle toolarticle;
                    // Both lookups use the text in tbProgramMaterialNumber. The context is
                    // disposed straight after, so the entities found here are used outside it and
                    // later passed to CreateNewToolEntity.
                    using (var db = ZenmebexDatabaseViewModel.DatabaseContext())
                    {
                        // Finds a category whose article has this material number and whose
                        // ParameterID matches the selected revision. The result is null if that
                        // article has never been linked to this parameter.
                        toolCategory = db.ToolCategory.Where(category => category.ToolArticle.SapMaterialNumberName == tbProgramMaterialNumber.Text).FirstOrDefault(category => category.ParameterID == parameterSet.ParameterID);
                        toolarticle = db.ToolArticle.FirstOrDefault(ta => ta.SapMaterialNumberName == tbProgramMaterialNumber.Text);
                    }
                    // A missing article is only built in memory here; nothing is saved until
                    // CreateNewToolEntity runs after a successful write.
                    if (toolarticle == null)
                    {
                        toolarticle = new ToolArticle { SapMaterialNumberName = tbProgramMaterialNumber.Text, TptToolArticleName = TptArticleName, TptToolArticleNumber = TptArticleNumber };
                    }
                    if (toolCategory == null)
                    {
                        toolCategory = new ToolCategory { ParameterID = parameterSet.ParameterID };

                        // An ID of 0 means the article was just built above and has no key yet, so
                        // it is attached as an object instead of by ToolArticleID.
                        if (toolarticle.ToolArticleID != 0)
                            toolCategory.ToolArticleID = toolarticle.ToolArticleID;
                        else
                            toolCategory.ToolArticle = toolarticle;
                    }

                    #region Check Firmware & Hardware Version
                    // Null minimum versions are passed as 0. The hardware revision is checked only
                    // once the firmware check passes.
                    if (_viewmodel.DeviceModel.CheckMinFirmwareVersion(parameterSet.MinimumReqiuredFirmwareVersionMajor.GetValueOrDefault(), parameterSet.MinimumReqiuredFirmwareVersionMinor.GetValueOrDefault(), parameterSet.MinimumReqiuredFirmwareVersionBuild.GetValueOrDefault()))
                    {
                        // Byte 3 of First128Byte is compared as the device's hardware revision.
                        // For example, a required revision 2 against a device value of 1 fails and
                        // aborts with a message.
                        if (!(parameterSet.MinimumReqiuredHardwareRevision.GetValueOrDefault() <= _viewmodel.DeviceModel.First128Byte[3]))
                        {
                            await this.ShowMessageAsync((string)Application.Current.FindResource("MsgErrorTitle"),
                                "Hardware revision " + parameterSet.MinimumReqiuredHardwareRevision + " or higher neccessary");

                            // Returning inside the try still runs the finally below, which closes
                            // dbdialog.
                            return;
                        }
                    }
                    else
                    {
                        await this.ShowMessageAsync((string)Application.Current.FindResource("MsgErrorTitle"),
                                "Firmware version " + parameterSet.MinimumReqiuredFirmwareVersionMajor + "." +
                                                        parameterSet.MinimumReqiuredFirmwareVersionMinor + "." +
                                                        parameterSet.MinimumReqiuredFirmwareVersionBuild + " or higher neccessary");

                        return;
                    }
                    #endregion

                    #region Parameter Referenz setzen

                    // parameterModel holds the revision's data. SetDevice_ParameterRevision fills
                    // dm from it, and dm later supplies the upper and lower value limits.
                    ZenmebexDBModel parameterModel = new ZenmebexDBModel();
                    parameterModel.LoadDatabaseEntity(parameterSet);
                    DeviceModelNG2016 dm = new DeviceModelNG2016();
                    var blankIPressData = new IPressData_Struct();
                    {
                        // iPressData is read into a local, changed, and assigned back to
                        // dm.iPressData before dm is filled.
                        var iPressData = dm.iPressData;

                        // Builds the SAP ID, then ".rev", then the revision number; for example,
                        // ID 1234 and revision 3 give "1234.rev3". The result is fitted to the
                        // ParameterString length of a freshly constructed struct.
                        iPressData.ParameterString = (parameterSet.Parameter.ParameterSAPID + ".rev" + parameterSet.ParameterRevision1).StringToCharArray(blankIPressData.ParameterString.Length);
                        dm.iPressData = iPressData;
                    }
                    dm = parameterModel.SetDevice_ParameterRevision(ref dm);
                    #endregion

                    // tempIPressData collects the dates, IDs and default profile set below. It is
                    // written to the device and also passed to CreateNewToolEntity, so the
                    // database records what was sent.
                    var tempIPressData = dm.iPressData;


                    UserProfile_Struct lastUserProfile = new UserProfile_Struct();
                    lastUserProfile.Ident = 0;
                    lastUserProfile.Information = new UserProfileInformation_Struct();
                    lastUserProfile.Parameter = new UserProfileParameter_Struct();

                    // toolProfileCount numbers the extra profiles from 1 and later the state
                    // tables from 0. In the branch without Bluetooth or OLED it stays 0.
                    int toolProfileCount = 0;


                    // Each entry carries a data block, a byte value and a payload. Along the queue
                    // the byte values never fall: 5, 15, 20, 21, 30 and upward, ending at 100.
                    List<WriteData_struct> writeDataQueue = new List<WriteData_struct>();

                    #region Write Data

                    // When checked, a zeroed counter block is queued and the production and
                    // maintenance stamps take the current UTC time. When unchecked, those stamps
                    // and DaysStarted are kept from the data originally read from the device.
                    if (cbProgramResetCounter.IsChecked == true)
                    {
                        #region Reset Counter
                        var writeCounterData = DeviceModelNG2016.NG2016Struct2ByteArray(new CounterData_Struct());

                        writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.CounterData, 5, writeCounterData));
                        #endregion


                        var now = DateTime.UtcNow;
                        tempIPressData.DateProduction = now.DateTimeToDateCharArray();
                        tempIPressData.TimeProduction = now.DateTimeToTimeCharArray();

                        // Maintenance is set to the same moment as production.
                        tempIPressData.DateMaintenance = tempIPressData.DateProduction;
                        tempIPressData.TimeMaintenance = tempIPressData.TimeProduction;

                        tempIPressData.DaysStarted = 0;
                    }
                    else
                    {
                        tempIPressData.DateProduction = _viewmodel.DeviceModel.iPressDataOriginal.DateProduction;
                        tempIPressData.TimeProduction = _viewmodel.DeviceModel.iPressDataOriginal.TimeProduction;

                        tempIPressData.DateMaintenance = _viewmodel.DeviceModel.iPressDataOriginal.DateMaintenance;
                        tempIPressData.TimeMaintenance = _viewmodel.DeviceModel.iPressDataOriginal.TimeMaintenance;

                        tempIPressData.DaysStarted = _viewmodel.DeviceModel.iPressDataOriginal.DaysStarted;
                    }

                    // Both fields are replaced with zero-filled arrays of their existing length,
                    // then filled either from the text boxes or from the original device data.
                    tempIPressData.IdString = new char[tempIPressData.IdString.Length];
                    tempIPressData.MaterialNumber = new char[tempIPressData.MaterialNumber.Length];

                    // A non-empty serial is the prefix followed by the serial number; for example,
                    // prefix "AB" and serial "100" give "AB100". With AutoSN on, the spinner's
                    // value is appended after that. An empty serial keeps the ID string read from
                    // the device.
                    if (tbProgramSerialNumber.Text != string.Empty)
                    {
                        string serialnumberWithoutRev = tbProgramMilalioPrefix.Text + tbProgramSerialNumber.Text;
                        if (Properties.Settings.Default.AutoSN)
                            serialnumberWithoutRev = serialnumberWithoutRev + nudProgramAutoIncrement.Value;

                        tempIPressData.IdString = serialnumberWithoutRev.StringToCharArray(tempIPressData.IdString.Length);
                    }
                    else
                        Array.Copy(_viewmodel.DeviceModel.iPressDataOriginal.IdString, tempIPressData.IdString, tempIPressData.IdString.Length);

                    // An empty material number keeps the one already on the device.
                    if (tbProgramMaterialNumber.Text != string.Empty)
                        tempIPressData.MaterialNumber = tbProgramMaterialNumber.Text.StringToCharArray(tempIPressData.MaterialNumber.Length);
                    else
                        Array.Copy(_viewmodel.DeviceModel.iPressDataOriginal.MaterialNumber, tempIPressData.MaterialNumber, tempIPressData.MaterialNumber.Length);


                    tempIPressData.EltezaArticleName = TptArticleName.StringToCharArray(tempIPressData.EltezaArticleName.Length);
                    tempIPressData.EltezaArticleNumber = TptArticleNumber.StringToCharArray(tempIPressData.EltezaArticleNumber.Length);
                    tempIPressData.EltezaSerialNumber = TptSerialNumber.StringToCharArray(tempIPressData.EltezaSerialNumber.Length);

                    // The iPressData block, all user profiles, the value limits and the state
                    // tables are queued only when a default profile exists. Without one, the queue
                    // holds just the counter block (if chosen), the select and save blocks, and
                    // the logo.
                    var profileDefault = parameterModel.ParameterRevision.ToolProfiles.FirstOrDefault(x => x.ToolProfileDefault.Value);
                    if (profileDefault != null)
                    {
                        lastUserProfile = new UserProfile_Struct();
                        lastUserProfile.Ident = 0;
                        lastUserProfile.Information = new UserProfileInformation_Struct();
                        // A missing note or name falls back to "Description" or "Name".
                        // Environment.NewLine in names becomes "\n" before the text is fitted to
                        // the struct's field length.
                        lastUserProfile.Information.Description = (profileDefault.Note.Value ?? "Description").StringToCharArray(lastUserProfile.Information.Description.Length);
                        lastUserProfile.Information.Name = (profileDefault.Name.Value != null ? profileDefault.Name.Value.Replace(Environment.NewLine, "\n") : "Name").StringToCharArray(lastUserProfile.Information.Name.Length);
                        lastUserProfile.Parameter = parameterModel.DbMap_GetUserProfileParameter(profileDefault.ToolProfilePosition.Value);

                        // The default profile's parameters are stored in iPressData too, so they
                        // travel in the iPressData block as well as in UserProfileDefault.
                        tempIPressData.UserProfileParameter = lastUserProfile.Parameter;

                        byte[] writeTempData = DeviceModelNG2016.NG2016Struct2ByteArray(tempIPressData);
                        writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.iPressData, 15, writeTempData));


                        #region Reset ProjectData
                        var writeProjectData = DeviceModelNG2016.NG2016Struct2ByteArray(new ProjectData_Struct());

                        writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.ProjectData, 20, writeProjectData));
                        #endregion


                        #region Set RTC
                        // The RTC block is queued only when the device configuration reports an
                        // RTC. Its payload is the BitConverter bytes, in the host's byte order, of
                        // RTCHelper.DateTimeToUnixTimeStamp for the current UTC time.
                        if (tempIPressData.DeviceConfiguration.RTC > 0)
                        {
                            writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.RTC, 21, BitConverter.GetBytes(RTCHelper.DateTimeToUnixTimeStamp(DateTime.UtcNow))));
                        }
                        #endregion


                        var writeUserProfileData = DeviceModelNG2016.NG2016Struct2ByteArray(lastUserProfile);
                        writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.UserProfileDefault, 30, writeUserProfileData));


                        var tmp_DeviceConfig = tempIPressData.DeviceConfiguration;
                        // Extra profiles, value limits and per-profile state tables are queued
                        // only when the configuration reports a Bluetooth or OLED module.
                        // Otherwise only the default state table follows.
                        if (tmp_DeviceConfig.BluetoothModule != 0 ||
                            tmp_DeviceConfig.OLEDModule != 0)
                        {
                            toolProfileCount = 1;

                            // Non-default profiles are sorted by position. The state-table list
                            // below uses the same filter and order, so profile k and state table k
                            // come from the same tool profile.
                            var userProfileList = parameterModel.ParameterRevision.ToolProfiles.Where(x => x.ToolProfileDefault.Value == false).OrderBy(x => x.ToolProfilePosition.Value);

                            foreach (var profile in userProfileList)
                            {
                                lastUserProfile = new UserProfile_Struct();
                                lastUserProfile.Ident = (UInt16)toolProfileCount;
                                lastUserProfile.Information = new UserProfileInformation_Struct();
                                lastUserProfile.Information.Description = (profile.Note.Value ?? "Description").StringToCharArray(lastUserProfile.Information.Description.Length);
                                lastUserProfile.Information.Name = (profile.Name.Value != null ? profile.Name.Value.Replace(Environment.NewLine, "\n") : "Name").StringToCharArray(lastUserProfile.Information.Name.Length);
                                lastUserProfile.Parameter = parameterModel.DbMap_GetUserProfileParameter(profile.ToolProfilePosition.Value);

                                #region Write User Profile
                                var writeUserProfileData2 = DeviceModelNG2016.NG2016Struct2ByteArray(lastUserProfile);
                                // Block and byte value are offset by the profile number: profile 1
                                // goes to UserProfileDefault + 1 with 35, and profile 4 to
                                // UserProfileDefault + 4 with 50.
                                writeDataQueue.Add(new WriteData_struct((NG2016DataBlock)((int)NG2016DataBlock.UserProfileDefault + toolProfileCount), (byte)(30 + (toolProfileCount * 5)), writeUserProfileData2));
                                #endregion
                                toolProfileCount++;

                                // The check after the increment stops after profile 4, so at most
                                // four extra profiles are queued however many the revision holds.
                                if (toolProfileCount > 4)
                                    break;
                            }


                            #region Write Upper Values
                            // Both limit structs come from dm as filled by
                            // SetDevice_ParameterRevision.
                            var writeUpperValueLimit = DeviceModelNG2016.NG2016Struct2ByteArray(dm.ValueLimitsUpper);
                            writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.ValueLimitsUpper, 62, writeUpperValueLimit));
                            #endregion

                            #region Write Lower Values
                            var writeLowerValueLimit = DeviceModelNG2016.NG2016Struct2ByteArray(dm.ValueLimitsLower);
                            writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.ValueLimitsLower, 64, writeLowerValueLimit));
                            #endregion

                            #region Write Statetable

                            StatetableGenerator stateTableGenerator = new StatetableGenerator();

                            List<ZenmebexDBModel.ZenmebexDBStateTable> stateTablesToWrite = new List<ZenmebexDBModel.ZenmebexDBStateTable>();

                            // The default profile's table goes first, so it lands at
                            // StatetableDefault. First cannot fail here, because profileDefault
                            // was found above.
                            stateTablesToWrite.Add(parameterModel.ParameterRevision.ToolProfiles.First(x => x.ToolProfileDefault.Value).OriginalStateTable);

                            var userProfileWithStateTableList = parameterModel.ParameterRevision.ToolProfiles.Where(x => x.ToolProfileDefault.Value == false).OrderBy(x => x.ToolProfilePosition.Value);

                            foreach (var toolprofile in userProfileWithStateTableList)
                            {
                                stateTablesToWrite.Add(toolprofile.OriginalStateTable);
                            }

                            toolProfileCount = 0;
                            foreach (var stateTable in stateTablesToWrite)
                            {
                                PhaseClass stateTableData;
                                // When no full table is stored, it is rebuilt by deserializing
                                // each phase's XML definition, setting its type from the stored
                                // enum name and combining the phases. Enum.Parse throws on an
                                // unknown name, which ends in the outer catch.
                                if (stateTable.FullStateTable.Value == null)
                                {
                                    PhaseCombiner phaseCombiner = new PhaseCombiner();
                                    foreach (var item in stateTable.Phases)
                                    {
                                        var phaseClass = item.Definition.Value.FromXElement<PhaseClass>();
                                        phaseClass.Phasetype = (PhaseType_t)(Enum.Parse(typeof(PhaseType_t), item.PhaseType.Value));
                                        phaseCombiner.AddPhase(phaseClass);
                                    }

                                    stateTableData = phaseCombiner.Combine();
                                }
                                else
                                    stateTableData = stateTable.FullStateTable.Value.FromXElement<PhaseClass>();


                                // The generator is reused for every table; each LoadData call is
                                // followed at once by GenerateByteArray for that table.
                                stateTableGenerator.LoadData(stateTableData);
                                var data = stateTableGenerator.GenerateByteArray();

                                // The byte value is 64 + 7.5·k, truncated by the byte cast: k = 0
                                // to 4 give 64, 71, 79, 86 and 94.
                                writeDataQueue.Add(new WriteData_struct((NG2016DataBlock)((int)NG2016DataBlock.StatetableDefault + toolProfileCount), (byte)(64 + (7.5 * toolProfileCount)), data));

                                toolProfileCount++;

                                // Stops after five tables, the default plus four, matching the
                                // four-profile limit above.
                                if (toolProfileCount > 4)
                                    break;
                            }

                            #endregion

                        }
                        else
                        {
                            #region Write Statetable

                            StatetableGenerator stateTableGenerator = new StatetableGenerator();

                            List<ZenmebexDBModel.ZenmebexDBStateTable> stateTablesToWrite = new List<ZenmebexDBModel.ZenmebexDBStateTable>();

                            // Only the default table is listed, so the loop runs once. With
                            // toolProfileCount still 0, the table is queued at StatetableDefault
                            // with byte value 64.
                            stateTablesToWrite.Add(parameterModel.ParameterRevision.ToolProfiles.First(x => x.ToolProfileDefault.Value).OriginalStateTable);


                            foreach (var stateTable in stateTablesToWrite)
                            {
                                PhaseClass stateTableData;

                                if (stateTable.FullStateTable.Value == null)
                                {
                                    PhaseCombiner phaseCombiner = new PhaseCombiner();
                                    foreach (var item in stateTable.Phases)
                                    {
                                        var phaseClass = item.Definition.Value.FromXElement<PhaseClass>();
                                        phaseClass.Phasetype = (PhaseType_t)(Enum.Parse(typeof(PhaseType_t), item.PhaseType.Value));
                                        phaseCombiner.AddPhase(phaseClass);
                                    }

                                    stateTableData = phaseCombiner.Combine();
                                }
                                else
                                    stateTableData = stateTable.FullStateTable.Value.FromXElement<PhaseClass>();

                                stateTableGenerator.LoadData(stateTableData);

                                var data = stateTableGenerator.GenerateByteArray();

                                writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.StatetableDefault, (byte)(64 + (7.5 * toolProfileCount)), data));
                            }

                            #endregion
                        }
                    }


                    // Both closing blocks carry a single zero byte and are queued on every path,
                    // including when no default profile exists.
                    writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.SelectUserProfil, 100, new byte[1]));
                    writeDataQueue.Add(new WriteData_struct(NG2016DataBlock.SaveData, 100, new byte[1]));

                    // The logo is inserted at the front, so it comes ahead of the counter reset
                    // and every other block in the queue.
                    writeDataQueue.Insert(0, new WriteData_struct(NG2016DataBlock.ToolLogo, 100, BitmapHelper.BitmapToByteArray(parameterModel.ParameterRevision.GeneralParameterization.DeviceConfiguration.DisplayLogoByteArray)));

                    await dbdialog.CloseAsync();


                    // _controller is a field and is set, as a cancellable dialog, before the write
                    // task starts.
                    _controller = await this.ShowProgressAsync((string)Application.Current.FindResource("MsgWaitTitle"), (string)Application.Current.FindResource("ProgressInPercent"), true);
                    await Task.Delay(200);

                    // WriteData runs on a long-running task off the UI thread. A false result
                    // aborts here, before any database change.
                    var runtask = Task.Factory.StartNew(() => WriteData(writeDataQueue, true, true, false), TaskCreationOptions.LongRunning);
                    await runtask;
                    await _controller.CloseAsync();

                    if (!runtask.Result)
                    {
                        await this.ShowMessageAsync((string)Application.Current.FindResource("MsgErrorTitle"),
                            "Error while writing data to device");

                        return;
                    }

                    var dbProgressController = await this.ShowProgressAsync((string)Application.Current.FindResource("MsgWaitTitle"),
                            "Insert new tool in database ", false);
                    dbProgressController.SetIndeterminate();
                    await Task.Delay(100);

                    ZenmebexDatabaseViewModel.DatabaseMessages dbresult;
                    try
                    {

                        // The checkbox is read here on the UI thread, because WPF controls cannot
                        // be accessed from the background task that follows.
                        var resetCounter = cbProgramResetCounter.IsChecked == true;
                        // The new tool record gets the values just written to the device and the
                        // category found or built at the start.
                        var insertDbTask = Task.Factory.StartNew(() => CreateNewToolEntity(parameterSet, tempIPressData, toolCategory, resetCounter, _viewmodel.MobileIdentifier, _viewmodel.ImsiEsn, TptSerialNumber), TaskCreationOptions.LongRunning);
                        await insertDbTask;

                        dbresult = insertDbTask.Result;
                    }
                    catch
                    {
                        // Any exception from the insert is reported as UnknownError instead of
                        // reaching the outer catch.
                        dbresult = ZenmebexDatabaseViewModel.DatabaseMessages.UnknownError;
                    }
                    finally
                    {
                        await dbProgressController.CloseAsync();
                    }

                    if (dbresult == ZenmebexDatabaseViewModel.DatabaseMessages.NoError)
                    {

                        // The settings SN counter advances only after both the write and the
                        // insert succeed, so a failed run leaves it unchanged.
                        if (Properties.Settings.Default.AutoSN)
                        {
                            Properties.Settings.Default.SN++;
                            Properties.Settings.Default.Save();
                        }
                        await this.ShowMessageAsync("Success", "Please reset tool");
                    }
                    else
                        await this.ShowMessageAsync("Error (Database)", dbresult.ToString());
                    #endregion
                }
                catch (Exception ex)
                {
                    // Exceptions not handled above, such as deserialization or parse errors,
                    // produce only this generic message; the exception's details are not shown.
                    await this.ShowMessageAsync((string)Application.Current.FindResource("MsgErrorTitle"), "Error while writing data");
                }
                finally
                {
                    // dbdialog is already closed once the queue is built. The IsOpen check closes
                    // it only after an early return or an exception that came before that point.
                    if (dbdialog.IsOpen)
                        await dbdialog.CloseAsync();
                }
            }
        }
    }
}
