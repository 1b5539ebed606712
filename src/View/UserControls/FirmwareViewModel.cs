/*
 * Backs a firmware-management view by reading firmware rows from the database into a four-level
 * tree (hardware revision, major, major.minor, build) and running commands that create, modify,
 * delete or pick a firmware revision. Two instances of the nested revision class are shared:
 * SelectedFirmwareRevision is the node picked in the tree, and IpressFirmwareRevision is the
 * working copy edited in the dialog or handed out. SetEditMode is the hub. Each action that ends
 * an edit calls it with MakeSelection, which clears the selection and re-announces
 * AvailableFirmwareRevisions so the bound tree re-queries. The latest-revision dictionary is
 * filled only as a side effect of reading that list, and the update actions raise RequestClose
 * after storing their result in IpressFirmwareRevision.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using iPressNG2016.Desktop.Database.Models;
using iPressNG2016.Desktop.ViewModel;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Each ICommand is created lazily on first read and then cached in its backing field, so
    /// bindings always get the same RelayCommand instance.
    /// </summary>
    public class FirmwareViewModel : CRUDViewModel
    {
        /// <summary>
        /// Serves both as a tree node and as an editable revision record. Group nodes carry only a
        /// name and children; leaf nodes carry the version bytes and the database Id.
        /// </summary>
        public class iPressFirmwareRevision: INotifyPropertyChanged
        {
            /// <summary>
            /// Set to true only by the copy built in ModifySelectedFirmwareRevisionAction; nothing
            /// in this class reads it.
            /// </summary>
            public bool CanDelete;
            /// <summary>
            /// Database FirmwareID for leaf nodes. The constructor sets it to -1, so group nodes
            /// and new, unsaved revisions keep -1, and the Id &gt; 0 checks in the command guards
            /// reject them.
            /// </summary>
            public int Id;
            private byte _datastructVersionMajor;

            private byte _datastructVersionMinor;

            private string _firmwareRevisionName;
            private byte _fwVersionBuild;

            private byte _fwVersionMajor;

            private byte _fwVersionMinor;

            private byte _hwRevision;

            private string _note;

            private DateTime _releaseDate;
            /// <summary>
            /// Set to true by the FirmwareRevisionName and Note setters, including when those
            /// setters run inside an object initializer.
            /// CanExecuteModifyCurrentFirmwareRevisionCommand depends on this flag.
            /// </summary>
            public bool IsModified;
            public string FirmwareRevisionName
            {
                get => _firmwareRevisionName;
                set
                {
                    _firmwareRevisionName = value;
                    IsModified = true;
                    OnPropertyChanged("FirmwareRevisionName");
                }
            }


            /// <summary>
            /// Marks the record as modified but raises no change notification, unlike the name
            /// setter.
            /// </summary>
            public string Note
            {
                get => _note;
                set
                {
                    _note = value;
                    IsModified = true;
                }
            }

            /// <summary>
            /// The three version setters and the other byte setters raise notifications for the
            /// derived string properties only, so bindings to the composite strings refresh, while
            /// bindings to the raw bytes do not.
            /// </summary>
            public byte FwVersionMajor
            {
                get => _fwVersionMajor;
                set
                {
                    _fwVersionMajor = value;
                    OnPropertyChanged("FwVersionString");
                }
            }

            public byte FwVersionMinor
            {
                get => _fwVersionMinor;
                set
                {
                    _fwVersionMinor = value;
                    OnPropertyChanged("FwVersionString");
                }
            }

            public byte FwVersionBuild
            {
                get => _fwVersionBuild;
                set
                {
                    _fwVersionBuild = value;
                    OnPropertyChanged("FwVersionString");
                }
            }

            public byte HwRevision
            {
                get => _hwRevision;
                set
                {
                    _hwRevision = value;
                    OnPropertyChanged("HwRevisionString");
                }
            }

            public byte DatastructVersionMajor
            {
                get => _datastructVersionMajor;
                set
                {
                    _datastructVersionMajor = value;
                    OnPropertyChanged("DatastructVersionString");
                }
            }

            public byte DatastructVersionMinor
            {
                get => _datastructVersionMinor;
                set
                {
                    _datastructVersionMinor = value;
                    OnPropertyChanged("DatastructVersionString");
                }
            }


            public DateTime ReleaseDate
            {
                get => _releaseDate;
                set
                {
                    _releaseDate = value;
                    OnPropertyChanged("ReleaseDate");
                }
            }

            /// <summary>
            /// Payload bytes with the file header already removed. The setter raises no
            /// notification, so callers that change it raise
            /// OnPropertyChanged("IpressFirmwareRevision") themselves when bindings must update.
            /// </summary>
            public byte[] FirmwareBinary { get; set; }

            /// <summary>
            /// Joins the three bytes with dots, so major 1, minor 3 and build 7 give "1.3.7".
            /// </summary>
            public string FwVersionString => FwVersionMajor + "." + FwVersionMinor + "." + FwVersionBuild;

            public string HwRevisionString => HwRevision.ToString() ?? "";

            public string DatastructVersionString => DatastructVersionMajor + "." + DatastructVersionMinor;

            /// <summary>
            /// Children of a group node; empty for leaves. AvailableFirmwareRevisions nests these
            /// three levels deep.
            /// </summary>
            public List<iPressFirmwareRevision> FirmwareRevisions { get; set; }

            /// <summary>
            /// The ReleaseDate setter raises PropertyChanged here, but no handler can be attached
            /// yet, so only the value is stored.
            /// </summary>
            public iPressFirmwareRevision()
            {
                _firmwareRevisionName = string.Empty;
                _note = string.Empty;
                IsModified = false;
                FirmwareRevisions = new List<iPressFirmwareRevision>();
                // UTC time, so a new revision defaults to the current UTC moment rather than local
                // time.
                ReleaseDate = DateTime.UtcNow;
                Id = -1;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Written only by SetEditMode; CanExecuteSelectFirmwareRevision reads it to allow file
        /// selection only while creating.
        /// </summary>
        private EditMode _currentMode;
        private iPressFirmwareRevision _ipressFirmwareRevision;
        /// <summary>
        /// Newest leaf per hardware revision (null hardware stored as 0). It is rebuilt only inside
        /// the AvailableFirmwareRevisions getter, so it stays null until that list has been read
        /// and after any read by a user below the required licence level.
        /// </summary>
        private Dictionary<byte, iPressFirmwareRevision> _latestFirmwareRevision;
        private iPressFirmwareRevision _selectedFirmwareRevision;
        private byte _selectedHardwareRevision;
        /// <summary>
        /// Acts as a filter for AvailableFirmwareRevisions: 0 shows every hardware revision, and
        /// any other value keeps only rows whose HardwareRevision equals it. It is also the key
        /// used by UpdateToLatestRevisionAction.
        /// </summary>
        public byte SelectedHardwareRevision
        {
            get => _selectedHardwareRevision;
            set
            {
                _selectedHardwareRevision = value;
                OnPropertyChanged("AvailableFirmwareRevisions");
            }
            
        }


        /// <summary>
        /// Sets the filter first so the initial Refresh builds the list against "all hardware",
        /// then subscribes so each published licence level re-runs Refresh and re-checks list
        /// access and button visibility.
        /// </summary>
        public FirmwareViewModel()
        {
            SelectedHardwareRevision = 0;
            //Load all available firmware revisions from the database
            Refresh(LicenceHelper.Level.LevelUnknown);
            // Refresh ignores its level argument; the event only triggers a re-evaluation that
            // reads the current licence state again.
            EventSystem.Subscribe<LicenceHelper.Level>(Refresh);
        }

        public iPressFirmwareRevision IpressFirmwareRevision
        {
            get => _ipressFirmwareRevision;
            set
            {
                _ipressFirmwareRevision = value;
                OnPropertyChanged("IpressFirmwareRevision");
            }
        }

        public iPressFirmwareRevision SelectedFirmwareRevision
        {
            get => _selectedFirmwareRevision;
            set
            {
                _selectedFirmwareRevision = value;
                OnPropertyChanged("SelectedFirmwareRevision");
            }
        }

        /// <summary>
        /// Every read runs a fresh database query and rebuilds both the tree and
        /// _latestFirmwareRevision, so the list reflects the database at the moment the binding
        /// reads it.
        /// </summary>
        public List<iPressFirmwareRevision> AvailableFirmwareRevisions
        {
            get
            {
                var firmwareRevisions = new List<iPressFirmwareRevision>();
                // Cleared before the licence check, so a user below the level keeps a null
                // dictionary and the update-to-latest command stays disabled.
                _latestFirmwareRevision = null;
                try
                {
                    // Users below LevelProductionAdvanced get an empty list and no latest
                    // revision.
                    if (LicenceHelper.CheckLicence().SelectedUserLevel >= LicenceHelper.Level.LevelProductionAdvanced)
                    {
                        // The context lives only for this read; the anonymous projection leaves
                        // out FirmwareBinary, so the binary payloads are not loaded for the tree.
                        using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
                        {
                            // Hardware revision descending puts the highest hardware group first;
                            // versions ascending put builds in increasing order within each group,
                            // and later rows replace earlier ones in the latest-revision
                            // dictionary.
                            var firmwares = from fw in dbContext.Firmware
                                orderby fw.HardwareRevision descending, fw.RevisionMajor, fw.RevisionMinor,
                                    fw.RevisionBuild
                                select new
                                {
                                    fw.RevisionMajor,
                                    fw.RevisionMinor,
                                    fw.RevisionBuild,
                                    fw.HardwareRevision,
                                    fw.FirmwareID,
                                    fw.Note,
                                    fw.ReleaseDate,
                                    fw.DataStructureVersionMajor,
                                    fw.DataStructureVersionMinor
                                };
                            foreach (var fw in firmwares)
                            {
                                // With a filter set, a row with null HardwareRevision also fails
                                // this comparison and is skipped.
                                if (SelectedHardwareRevision != 0 && SelectedHardwareRevision != fw.HardwareRevision)
                                    continue;
                                // Group nodes are found again by their display name, so the name
                                // strings act as keys. A row with hardware 2 and version 1.3.7
                                // lands under "HW Rev. V2" > "1.x" > "1.3.x" as leaf "1.3.7".
                                if (firmwareRevisions.Count(x => x.FirmwareRevisionName == "HW Rev. V" + fw.HardwareRevision) == 0)
                                    firmwareRevisions.Add(new iPressFirmwareRevision
                                    {
                                        FirmwareRevisionName = "HW Rev. V" + fw.HardwareRevision
                                    });
                                // First cannot fail here because the group was added just above
                                // when it was missing.
                                var groupNode = firmwareRevisions.First(x => x.FirmwareRevisionName == "HW Rev. V" + fw.HardwareRevision);
                                if (groupNode.FirmwareRevisions.Count(x => x.FirmwareRevisionName == fw.RevisionMajor + ".x") == 0)
                                    groupNode.FirmwareRevisions.Add(new iPressFirmwareRevision
                                    {
                                        FirmwareRevisionName = fw.RevisionMajor + ".x"
                                    });
                                // Each step moves groupNode one level deeper, so the leaf ends up
                                // under the major.minor group.
                                groupNode = groupNode.FirmwareRevisions.First(x => x.FirmwareRevisionName == fw.RevisionMajor+".x");
                                if (groupNode.FirmwareRevisions.Count(x => x.FirmwareRevisionName == fw.RevisionMajor + "." + fw.RevisionMinor + ".x") == 0)
                                    groupNode.FirmwareRevisions.Add(new iPressFirmwareRevision
                                    {
                                        FirmwareRevisionName = fw.RevisionMajor + "." + fw.RevisionMinor + ".x"
                                    });
                                groupNode = groupNode.FirmwareRevisions.First(x => x.FirmwareRevisionName == fw.RevisionMajor + "."+fw.RevisionMinor+ ".x");
                                // Because FirmwareRevisionName and Note are set in the
                                // initializer, the leaf comes out with IsModified true; nullable
                                // columns default to 0 and a missing release date becomes
                                // DateTime's default value.
                                var leafNode = new iPressFirmwareRevision
                                {
                                    FirmwareRevisionName = fw.RevisionMajor + "." + fw.RevisionMinor + "." + fw.RevisionBuild,
                                    Id = fw.FirmwareID,
                                    Note = fw.Note,
                                    FwVersionBuild = fw.RevisionBuild,
                                    HwRevision = fw.HardwareRevision ?? 0,
                                    DatastructVersionMinor = fw.DataStructureVersionMinor ?? 0,
                                    DatastructVersionMajor = fw.DataStructureVersionMajor ?? 0,
                                    FwVersionMajor = fw.RevisionMajor,
                                    FwVersionMinor = fw.RevisionMinor,
                                    ReleaseDate = fw.ReleaseDate.GetValueOrDefault()
                                };
                                groupNode.FirmwareRevisions.Add(leafNode);
                                // The dictionary is rebuilt with the list. The key is the
                                // hardware revision, with null stored as 0.
                                if (_latestFirmwareRevision == null)
                                {
                                    _latestFirmwareRevision = new Dictionary<byte, iPressFirmwareRevision>();
                                    _latestFirmwareRevision.Add(leafNode.HwRevision, leafNode);
                                }
                                else if (!_latestFirmwareRevision.ContainsKey(leafNode.HwRevision))
                                {
                                    _latestFirmwareRevision.Add(leafNode.HwRevision, leafNode);
                                }
                                else
                                {
                                    // Compares major, then minor, then build, and replaces the
                                    // entry only when the new leaf is strictly newer. For example,
                                    // 1.3.7 replaces 1.2.9, but an equal version keeps the first
                                    // entry.
                                    var latestRevision = _latestFirmwareRevision[leafNode.HwRevision];
                                    if (latestRevision.FwVersionMajor < leafNode.FwVersionMajor)
                                        _latestFirmwareRevision[leafNode.HwRevision] = leafNode;
                                    else if (latestRevision.FwVersionMajor == leafNode.FwVersionMajor && latestRevision.FwVersionMinor < leafNode.FwVersionMinor)
                                        _latestFirmwareRevision[leafNode.HwRevision] = leafNode;
                                    else if (latestRevision.FwVersionMajor == leafNode.FwVersionMajor && latestRevision.FwVersionMinor == leafNode.FwVersionMinor && latestRevision.FwVersionBuild < leafNode.FwVersionBuild)
                                        _latestFirmwareRevision[leafNode.HwRevision] = leafNode;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure, whether in the licence check, the connection or the query,
                    // yields an empty tree rather than a partial one.
                    firmwareRevisions.Clear();
                }
                return firmwareRevisions;
            }
        }

        /// <summary>
        /// Subscribed to licence-level events; the level argument is unused.
        /// </summary>
        private void Refresh(LicenceHelper.Level level)
        {
            SetEditMode(EditMode.MakeSelection);
            // Visibility is computed from the current licence state on read, so announcing the
            // property is enough to update it.
            OnPropertyChanged("UpdateFromFileVisability");
        }

        /// <summary>
        /// Records the mode for the command guards and switches which dialog panels are shown.
        /// ActionTitle is announced in every mode, though MakeSelection does not change it.
        /// </summary>
        private void SetEditMode(EditMode mode)
        {
            _currentMode = mode;
            switch (mode)
            {
                case EditMode.MakeSelection:
                    // Clearing the selection disables the delete, modify and update-to-selected
                    // commands until the user picks a node again.
                    SelectedFirmwareRevision = null;
                    // Raising this makes the bound tree re-read the getter, which re-queries the
                    // database and rebuilds the latest-revision dictionary.
                    OnPropertyChanged("AvailableFirmwareRevisions");
                    DialogVisibility = Visibility.Collapsed;
                    break;
                case EditMode.CreateNew:
                    ActionTitle = "Create new firmware revision";
                    DialogVisibility = Visibility.Visible;
                    ModifyVisibility = Visibility.Collapsed;
                    CreateVisibility = Visibility.Visible;
                    break;
                case EditMode.Modify:
                    // Reads SelectedFirmwareRevision, so Modify mode expects a selection to be
                    // present when it is entered.
                    ActionTitle = "Modify existing firmwre revision: " + SelectedFirmwareRevision.FirmwareRevisionName;
                    DialogVisibility = Visibility.Visible;
                    ModifyVisibility = Visibility.Visible;
                    CreateVisibility = Visibility.Collapsed;
                    break;
            }

            OnPropertyChanged("ActionTitle");
        }

        #region DeleteSelectedFirmwareRevisionCommand

        #region private members

        private RelayCommand _deleteSelectedFirmwareRevisionCommand;

        /// <summary>
        /// A group node also passes this check; its Id of -1 matches no row, so the delete action
        /// then submits no change.
        /// </summary>
        private bool CanExecuteDeleteSelectedFirmwareRevision => SelectedFirmwareRevision != null;


        /// <summary>
        /// Asks for confirmation, deletes the row whose FirmwareID equals the selected node's Id,
        /// and always returns to selection mode afterwards so the tree is reloaded.
        /// </summary>
        public async void DeleteSelectedFirmwareRevisionAction(object obj)
        {
            var metroWindow = Application.Current.MainWindow as MetroWindow;
            var mySettings = new MetroDialogSettings
            {
                AffirmativeButtonText = (string) Application.Current.FindResource("Yes"),
                NegativeButtonText = (string) Application.Current.FindResource("No")
            };

            // The dialog button texts come from application resources, which the cast expects to
            // be strings.
            var result = await DialogManager.ShowMessageAsync(metroWindow,
                (string) Application.Current.FindResource("Attention"),
                "Firmware revison "+ SelectedFirmwareRevision.FirmwareRevisionName+" will be deleted permanently! Continue?",
                MessageDialogStyle.AffirmativeAndNegative, mySettings);
            // Only an explicit Negative answer stops the delete; any other result continues.
            if (result == MessageDialogResult.Negative)
                return;
            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // The row is looked up again in a fresh context instead of reusing the tree data,
                // because the tree holds plain copies and not tracked entities.
                var fw = dbContext.Firmware.FirstOrDefault(x => x.FirmwareID == SelectedFirmwareRevision.Id);
                if (fw != null)
                    dbContext.Firmware.DeleteOnSubmit(fw);
                try
                {
                    // Submission stops at the first conflict, and the exception text is shown to
                    // the user instead of being thrown further.
                    dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                }
                catch (Exception ex)
                {
                    await DialogManager.ShowMessageAsync(metroWindow,
                        (string) Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                }
                finally
                {
                    // Runs whether or not the submit succeeded, so the dialog closes and the tree
                    // reflects the current database state.
                    SetEditMode(EditMode.MakeSelection);
                }
            }
        }

        #endregion

        #region public members

        public ICommand DeleteSelectedFirmwareRevisionCommand
        {
            get
            {
                // Enablement follows CanExecuteDeleteSelectedFirmwareRevision, which depends on
                // whether a node is selected.
                return _deleteSelectedFirmwareRevisionCommand ??
                (_deleteSelectedFirmwareRevisionCommand = new RelayCommand(param => DeleteSelectedFirmwareRevisionAction(param),
                param => CanExecuteDeleteSelectedFirmwareRevision));
            }
        }

        #endregion

        #endregion

        #region AddNewFirmwareRevision

        #region private members

        private RelayCommand _addNewFirmwareRevisionCommand;
        public void AddNewFirmwareRevisionAction(object obj)
        {
            // A fresh record has Id -1, empty name and note, zero version bytes and no binary, so
            // the save command stays disabled until a valid file is loaded.
            IpressFirmwareRevision = new iPressFirmwareRevision();
            SetEditMode(EditMode.CreateNew);
        }

        #endregion

        #region public members

        public ICommand AddNewFirmwareRevisionCommand
        {
            get
            {
                return _addNewFirmwareRevisionCommand ?? (_addNewFirmwareRevisionCommand = new RelayCommand(param => AddNewFirmwareRevisionAction(param),
                    param => true));
            }
        }

        #endregion

        #endregion

        #region ModifyCurrentFirmwareRevisionCommand

        #region private members
        private RelayCommand _modifyCurrentFirmwareRevisionCommand;

        /// <summary>
        /// Requires a working copy, a non-blank name and at least one change through the name or
        /// note setters.
        /// </summary>
        private bool CanExecuteModifyCurrentFirmwareRevisionCommand
        {
            get
            {
                if (IpressFirmwareRevision == null)
                    return false;
                if (IpressFirmwareRevision.FirmwareRevisionName.Trim() == string.Empty)
                {
                    return false;
                }
                // ModifySelectedFirmwareRevisionAction resets this flag after copying, so the
                // button only enables after the user edits the name or note.
                return IpressFirmwareRevision.IsModified;
            }
        }

        /// <summary>
        /// Rejects a name already used by another row, then writes back only the Note column; the
        /// name and version fields of the working copy are not stored.
        /// </summary>
        public async void ModifyCurrentFirmwareRevisionAction(object obj)
        {
            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                var metroWindow = Application.Current.MainWindow as MetroWindow;
                // If the selected Id no longer exists, the method does nothing and stays in Modify
                // mode.
                var fw = dbContext.Firmware.FirstOrDefault(x => x.FirmwareID == SelectedFirmwareRevision.Id);
                if (fw != null)
                {
                    // Excludes the row being edited, so keeping its own name does not count as a
                    // duplicate; the name is trimmed before comparison.
                    if (dbContext.Firmware.Where(x => x.FirmwareName == IpressFirmwareRevision.FirmwareRevisionName.Trim()).Where(x => x.FirmwareID != SelectedFirmwareRevision.Id).Count() != 0)
                    {
                        await DialogManager.ShowMessageAsync(metroWindow,
                            (string) Application.Current.FindResource("Attention"),
                            "A firmware revision with name " + IpressFirmwareRevision.FirmwareRevisionName.Trim() +
                            " already exists! Please choose the modify option for " +
                            IpressFirmwareRevision.FirmwareRevisionName.Trim() +
                            " or change name of this firmware revision.");
                        return;
                    }
                    // Assigning to the tracked entity is what SubmitChanges detects and writes.
                    fw.Note = IpressFirmwareRevision.Note;
                    try
                    {
                        dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                    }
                    catch (Exception ex)
                    {
                        await DialogManager.ShowMessageAsync(metroWindow,
                            (string) Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                    }
                    finally
                    {
                        SetEditMode(EditMode.MakeSelection);
                    }
                }
            }
        }
        #endregion

        #region public members
        public ICommand ModifyCurrentFirmwareRevisionCommand
        {
            get
            {
                return _modifyCurrentFirmwareRevisionCommand ??
                    (_modifyCurrentFirmwareRevisionCommand = new RelayCommand(param => ModifyCurrentFirmwareRevisionAction(param),
                param => CanExecuteModifyCurrentFirmwareRevisionCommand));
            }
        }

        #endregion
        #endregion

        #region ModifySelectedFirmwareRevision

        #region private members
        private RelayCommand _modifySelectedFirmwareRevisionCommand;

        #endregion
        #region public members

        /// <summary>
        /// The Id &gt; 0 check limits this to leaf nodes; groups carry -1 and a null selection
        /// yields false through the null-conditional.
        /// </summary>
        private bool CanExecuteModifySelectedFirmwareRevisionCommand => SelectedFirmwareRevision?.Id > 0;
        /// <summary>
        /// Copies the selected leaf into a separate working object so dialog edits do not touch the
        /// tree node until saved.
        /// </summary>
        public void ModifySelectedFirmwareRevisionAction(object obj)
        {
            {
                // Id is not copied, so the copy keeps -1; ModifyCurrentFirmwareRevisionAction
                // locates the row through SelectedFirmwareRevision.Id instead.
                IpressFirmwareRevision = new iPressFirmwareRevision
                {
                    FirmwareRevisionName = SelectedFirmwareRevision.FirmwareRevisionName,
                    FwVersionBuild = SelectedFirmwareRevision.FwVersionBuild,
                    FwVersionMajor = SelectedFirmwareRevision.FwVersionMajor,
                    DatastructVersionMinor = SelectedFirmwareRevision.DatastructVersionMinor,
                    DatastructVersionMajor = SelectedFirmwareRevision.DatastructVersionMajor,
                    FwVersionMinor = SelectedFirmwareRevision.FwVersionMinor,
                    HwRevision = SelectedFirmwareRevision.HwRevision,
                    Note = SelectedFirmwareRevision.Note,
                    ReleaseDate = SelectedFirmwareRevision.ReleaseDate,
                    CanDelete = true,
                    IsModified = false,
                };
                SetEditMode(EditMode.Modify);
            }
        }

        public ICommand ModifySelectedFirmwareRevisionCommand
        {
            get
            {
                return _modifySelectedFirmwareRevisionCommand ??
                    (_modifySelectedFirmwareRevisionCommand = new RelayCommand(param => ModifySelectedFirmwareRevisionAction(param),
                param => CanExecuteModifySelectedFirmwareRevisionCommand));
            }
        }
        #endregion
        #endregion

        #region NewFirmwareRevision

        #region private members
        private RelayCommand _newFirmwareRevisionCommand;

        /// <summary>
        /// Enabled only after SelectFirmwareRevisionAction has stored a non-empty payload; the name
        /// is not checked here.
        /// </summary>
        private bool CanExecuteAddFirmwareRevision
        {
            get
            {
                if (IpressFirmwareRevision == null)
                    return false;
                return IpressFirmwareRevision.FirmwareBinary!=null&&IpressFirmwareRevision.FirmwareBinary.Length!=0;
            }
        }
        /// <summary>
        /// Rejects a revision whose version and hardware match an existing row, otherwise inserts a
        /// new Firmware row built from the working copy and returns to selection mode.
        /// </summary>
        public async void AddFirmwareRevisionAction(object obj)
        {
            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                var metroWindow = Application.Current.MainWindow as MetroWindow;
                var mySettings = new MetroDialogSettings {AffirmativeButtonText = "OK"};
                // The duplicate key is major, minor, build and hardware revision together, so the
                // same version may exist once per hardware revision.
                var firmware = dbContext.Firmware.Where(fw => fw.RevisionMajor == IpressFirmwareRevision.FwVersionMajor)
                        .Where(fw => fw.RevisionMinor == IpressFirmwareRevision.FwVersionMinor)
                        .Where(fw => fw.RevisionBuild == IpressFirmwareRevision.FwVersionBuild)
                        .Where(fw => fw.HardwareRevision == IpressFirmwareRevision.HwRevision);
                // Count runs the composed query on the database; returning here leaves the dialog
                // open in CreateNew mode.
                if (firmware.Count() != 0)
                    {
                        await DialogManager.ShowMessageAsync(metroWindow,
                            (string) Application.Current.FindResource("Attention"),
                            "A firmware revision V" + IpressFirmwareRevision.FwVersionString.Trim() + " for hardware revison V" + IpressFirmwareRevision.HwRevisionString +
                            " already exists! Please choose the modify option for V" +
                            IpressFirmwareRevision.FwVersionString.Trim() +", hardware revison V" + IpressFirmwareRevision.HwRevisionString+
                            " or select an other firmware binary file.", MessageDialogStyle.Affirmative, mySettings);
                        return;
                    }
                    var newFirmware = new Firmware
                    {
                        HardwareRevision = IpressFirmwareRevision.HwRevision,
                        RevisionMajor = IpressFirmwareRevision.FwVersionMajor,
                        RevisionMinor = IpressFirmwareRevision.FwVersionMinor,
                        RevisionBuild = IpressFirmwareRevision.FwVersionBuild,
                        FirmwareName = IpressFirmwareRevision.FirmwareRevisionName?.Trim(),
                        Note = IpressFirmwareRevision.Note,
                        FirmwareBinary = IpressFirmwareRevision.FirmwareBinary,
                        ReleaseDate = IpressFirmwareRevision.ReleaseDate,
                        DataStructureVersionMajor = IpressFirmwareRevision.DatastructVersionMajor,
                        DataStructureVersionMinor = IpressFirmwareRevision.DatastructVersionMinor
                    };
                    try
                    {
                        dbContext.Firmware.InsertOnSubmit(newFirmware);
                        dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                    }
                    catch (Exception ex)
                    {
                        await DialogManager.ShowMessageAsync(metroWindow,
                            (string) Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                    }
                    finally
                    {
                        // Runs after success or failure, closing the dialog and reloading the
                        // tree.
                        SetEditMode(EditMode.MakeSelection);
                    }
            }
        }
        #endregion

        #region public members
        public ICommand NewFirmwareRevisionCommand
        {
            get
            {
                return _newFirmwareRevisionCommand ??
                       (_newFirmwareRevisionCommand = new RelayCommand(param => AddFirmwareRevisionAction(param),
                           param => CanExecuteAddFirmwareRevision));
            }
        }

        #endregion
        #endregion

        #region CancelModifySelectedFirmwareRevision

        #region private members
        private RelayCommand _cancelModifySelectedFirmwareRevisionCommand;
        /// <summary>
        /// Discards the working copy's edits simply by leaving edit mode; nothing is written.
        /// </summary>
        public void CancelModifyAction(object obj)
        {
            SetEditMode(EditMode.MakeSelection);
        }

        #endregion
        #region public members

        public ICommand CancelModifySelectedFirmwareRevisionCommand
        {
            get
            {
                return _cancelModifySelectedFirmwareRevisionCommand ?? (_cancelModifySelectedFirmwareRevisionCommand = new RelayCommand(param => CancelModifyAction(param),
                    param => true));
            }
        }


        #endregion
        #endregion

        #region SelectFirmwareRevision

        #region private members
        private RelayCommand _selectFirmwareRevision;

        /// <summary>
        /// File selection is only offered while a new revision is being created.
        /// </summary>
        private bool CanExecuteSelectFirmwareRevision
        {
            get
            {
                if (_currentMode == EditMode.CreateNew)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Reads a file and, if it begins with the marker, fills the working copy's version fields
        /// and payload from the header; otherwise it resets those fields and warns. Both paths end
        /// by re-announcing the working copy.
        /// </summary>
        public async void SelectFirmwareRevisionAction(object obj)
        {
            var ofd = new OpenFileDialog {Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*"};
            if (ofd.ShowDialog().GetValueOrDefault())
            {
                // A buffer counts as valid when the leading bytes decoded as ASCII equal the
                // marker string.
                Func<byte[], string, bool> check_firmware_file = (firmwarebuffer, magicnumber) =>
                {
                    var bcontainsng16 = false;
                    // The file must be longer than the marker and the six header bytes, so a file
                    // holding only those is rejected.
                    if ((firmwarebuffer.Length > magicnumber.Length + 6) &&
                        (System.Text.Encoding.ASCII.GetString(firmwarebuffer, 0, magicnumber.Length) == magicnumber))
                    {
                        // Both conditions are needed, and the length test comes first so GetString
                        // never reads past the buffer end.
                        bcontainsng16 = true;
                    }
                    return bcontainsng16;
                };
                // FileShare.ReadWrite allows the file to be opened even while another process has
                // it open for writing.
                var reader = new BinaryReader(File.Open(ofd.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                var fw = new byte[reader.BaseStream.Length];
                reader.Read(fw, 0, fw.Length);
                reader.Close();
                // The marker is 16 characters, so the header bytes sit at offsets 16 to 21 and the
                // payload starts at offset 22. A 1000-byte file yields a 978-byte payload.
                var fw_magic_number = "ng16versionsinfo";
                if (check_firmware_file(fw, fw_magic_number))
                {
                    // Header byte order is major, minor, build, hardware revision, data-structure
                    // major, data-structure minor.
                    IpressFirmwareRevision.FwVersionMajor = fw.Skip(fw_magic_number.Length).ToArray()[0];
                    IpressFirmwareRevision.FwVersionMinor = fw.Skip(fw_magic_number.Length).ToArray()[1];
                    IpressFirmwareRevision.FwVersionBuild = fw.Skip(fw_magic_number.Length).ToArray()[2];
                    IpressFirmwareRevision.HwRevision = fw.Skip(fw_magic_number.Length).ToArray()[3];
                    IpressFirmwareRevision.DatastructVersionMajor = fw.Skip(fw_magic_number.Length).ToArray()[4];
                    IpressFirmwareRevision.DatastructVersionMinor = fw.Skip(fw_magic_number.Length).ToArray()[5];
                    // The stored payload leaves out both the marker and the six header bytes.
                    IpressFirmwareRevision.FirmwareBinary = fw.Skip(fw_magic_number.Length + 6).ToArray();
                }
                else
                {
                    var metroWindow = Application.Current.MainWindow as MetroWindow;
                    var mySettings = new MetroDialogSettings {AffirmativeButtonText = "OK"};
                    // Clearing the binary disables the save command, so an invalid file cannot be
                    // stored alongside values from an earlier file.
                    IpressFirmwareRevision.FirmwareBinary = null;
                    IpressFirmwareRevision.FwVersionMajor = 0;
                    IpressFirmwareRevision.FwVersionMinor = 0;
                    IpressFirmwareRevision.FwVersionBuild = 0;
                    IpressFirmwareRevision.HwRevision = 0;
                    IpressFirmwareRevision.DatastructVersionMajor = 0;
                    IpressFirmwareRevision.DatastructVersionMinor = 0;
                    await DialogManager.ShowMessageAsync(metroWindow,
                        (string)Application.Current.FindResource("Attention"),
                        "The selected file is no valid firmware file. Please choose another file.", MessageDialogStyle.Affirmative, mySettings);
                }

                // Needed because FirmwareBinary has no notification of its own; this refreshes
                // bindings to the whole working copy and lets command guards be re-queried.
                OnPropertyChanged("IpressFirmwareRevision");
            }
        }

        #endregion
        #region public members

        public ICommand SelectFirmwareRevision
        {
            get
            {
                return _selectFirmwareRevision ?? (_selectFirmwareRevision = new RelayCommand(param => SelectFirmwareRevisionAction(param),
                    param => CanExecuteSelectFirmwareRevision));
            }
        }

        #endregion
        #endregion

        #region UpdateToSelectedRevision

        #region private members

        private RelayCommand _updateToSelectedRevisionCommand;

        /// <summary>
        /// The same test as the modify-selected guard: a leaf node with a database Id must be
        /// selected.
        /// </summary>
        private bool CanExecuteUpdateToSelectedRevisionCommand
        {
            get
            { {
                    if (SelectedFirmwareRevision == null)
                        return false;
                    if (SelectedFirmwareRevision.Id <= 0)
                        return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Builds a working copy including the database Id, loads its binary, and raises
        /// RequestClose with the result left in IpressFirmwareRevision.
        /// </summary>
        public void UpdateToSelectedRevisionAction(object obj)
        {
            {
                    IpressFirmwareRevision = new iPressFirmwareRevision
                    {
                        FirmwareRevisionName = SelectedFirmwareRevision.FirmwareRevisionName,
                        FwVersionBuild = SelectedFirmwareRevision.FwVersionBuild,
                        FwVersionMajor = SelectedFirmwareRevision.FwVersionMajor,
                        DatastructVersionMinor = SelectedFirmwareRevision.DatastructVersionMinor,
                        DatastructVersionMajor = SelectedFirmwareRevision.DatastructVersionMajor,
                        FwVersionMinor = SelectedFirmwareRevision.FwVersionMinor,
                        HwRevision = SelectedFirmwareRevision.HwRevision,
                        Note = SelectedFirmwareRevision.Note,
                        ReleaseDate = SelectedFirmwareRevision.ReleaseDate,
                        Id = SelectedFirmwareRevision.Id
                    };
                    // The tree never holds binaries, so the payload is fetched from the database
                    // by Id here.
                    IpressFirmwareRevision.FirmwareBinary = LoadBinary(IpressFirmwareRevision);
                    OnRequestClose();
                }
            }

        public ICommand UpdateToSelectedRevisionCommand
        {
            get
            {
                return _updateToSelectedRevisionCommand ??
                    (_updateToSelectedRevisionCommand = new RelayCommand(param => UpdateToSelectedRevisionAction(param),
                param => CanExecuteUpdateToSelectedRevisionCommand));
            }
        }
        #endregion
        #endregion

        #region UpdateToLatestRevision

        #region private members

        private RelayCommand _updateToLatestRevisionCommand;

        /// <summary>
        /// Depends on the AvailableFirmwareRevisions getter having run with
        /// SelectedHardwareRevision as its filter; with the filter at 0, the key 0 exists only for
        /// rows whose hardware revision is null.
        /// </summary>
        private bool CanExecuteUpdateToLatestRevisionCommand
        {
            get
            {
                if (_latestFirmwareRevision == null)
                    return false;
                if (!_latestFirmwareRevision.ContainsKey(SelectedHardwareRevision))
                    return false;
                return true;
            }
        }
        /// <summary>
        /// Hands out the newest build for the selected hardware revision.
        /// </summary>
        public void UpdateToLatestRevisionAction(object obj)
        {
            // This is the dictionary's own leaf object, not a copy, so loading the binary below
            // also changes the cached entry.
            IpressFirmwareRevision = _latestFirmwareRevision[SelectedHardwareRevision];
            IpressFirmwareRevision.FirmwareBinary = LoadBinary(IpressFirmwareRevision);
            OnRequestClose();
        }

        #endregion
        #region public members

        public ICommand UpdateToLatestRevisionCommand
        {
            get
            {
                return _updateToLatestRevisionCommand ??
                    (_updateToLatestRevisionCommand = new RelayCommand(param => UpdateToLatestRevisionAction(param),
                param => CanExecuteUpdateToLatestRevisionCommand));
            }
        }
        #endregion
        #endregion

        #region Common Related

        #region private members
        /// <summary>
        /// Fetches one stored payload by FirmwareID using a short-lived context.
        /// </summary>
        private byte[] LoadBinary(iPressFirmwareRevision fwrev)
        {
            byte[] bin;
            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // First throws when no row has that Id; the caller does not catch it.
                bin =  dbContext.Firmware.First(x => x.FirmwareID == fwrev.Id).FirmwareBinary.ToArray();
            }
            return bin;
        }
        #endregion
        #endregion

        public event EventHandler RequestClose;
        private RelayCommand _updateFirmwareFromFile;

        /// <summary>
        /// Copying the delegate to a local before the null check keeps a handler that unsubscribes
        /// between the check and the call from causing a null invocation.
        /// </summary>
        private void OnRequestClose()
        {
            var handler = RequestClose;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the file-update control only for the admin and production-advanced levels, read
        /// from GetUserInfo; the tree uses a &gt;= comparison through CheckLicence instead.
        /// </summary>
        public Visibility UpdateFromFileVisability
        {
            get
            {
                if (LicenceHelper.GetUserInfo.SelectedUserLevel == LicenceHelper.Level.LevelAdmin || LicenceHelper.GetUserInfo.SelectedUserLevel == LicenceHelper.Level.LevelProductionAdvanced)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        public ICommand UpdateFirmwareFromFile
        {
            get
            {
                return _updateFirmwareFromFile ?? (_updateFirmwareFromFile = new RelayCommand(param => UpdateFirmwareFromFileAction(param),
                    param => CanExecuteUpdateFirmwareFromFile));
            }
        }

        /// <summary>
        /// Same two-level rule as UpdateFromFileVisability, so a hidden button is also disabled.
        /// </summary>
        private bool CanExecuteUpdateFirmwareFromFile
        {
            get
            {
                if (LicenceHelper.GetUserInfo.SelectedUserLevel == LicenceHelper.Level.LevelAdmin || LicenceHelper.GetUserInfo.SelectedUserLevel == LicenceHelper.Level.LevelProductionAdvanced)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Loads a firmware file directly, without the database, and on success places it in a new
        /// working copy and raises RequestClose. An invalid file only shows a warning, and the
        /// previous IpressFirmwareRevision stays in place.
        /// </summary>
        public async void UpdateFirmwareFromFileAction(object obj)
        {
            var ofd = new OpenFileDialog { Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*" };
            if (ofd.ShowDialog().GetValueOrDefault())
            {
                Func<byte[], string, bool> check_firmware_file = (firmwarebuffer, magicnumber) =>
                {
                    var bcontainsng16 = false;
                    // The same rule as in SelectFirmwareRevisionAction: the file must be longer
                    // than the marker plus six header bytes and must start with the marker.
                    if ((firmwarebuffer.Length > magicnumber.Length + 6) && (System.Text.Encoding.ASCII.GetString(firmwarebuffer, 0, magicnumber.Length) == magicnumber))
                    {
                        bcontainsng16 = true;
                    }
                    return bcontainsng16;
                };
                var reader = new BinaryReader(File.Open(ofd.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                var fw = new byte[reader.BaseStream.Length];
                reader.Read(fw, 0, fw.Length);
                reader.Close();
                var fw_magic_number = "ng16versionsinfo";
                if (check_firmware_file(fw, fw_magic_number))
                { 
                    // The new record keeps Id -1 and an empty name, since it corresponds to no
                    // database row; the header byte layout matches SelectFirmwareRevisionAction.
                    IpressFirmwareRevision = new iPressFirmwareRevision
                    {
                        FwVersionMajor = fw.Skip(fw_magic_number.Length).ToArray()[0],
                        FwVersionMinor = fw.Skip(fw_magic_number.Length).ToArray()[1],
                        FwVersionBuild = fw.Skip(fw_magic_number.Length).ToArray()[2],
                        HwRevision = fw.Skip(fw_magic_number.Length).ToArray()[3],
                        DatastructVersionMajor = fw.Skip(fw_magic_number.Length).ToArray()[4],
                        DatastructVersionMinor = fw.Skip(fw_magic_number.Length).ToArray()[5],
                        FirmwareBinary = fw.Skip(fw_magic_number.Length + 6).ToArray()
                    };
                    // Raised only after IpressFirmwareRevision holds the parsed file.
                    OnRequestClose();
                }
                else
                {
                    // Unlike SelectFirmwareRevisionAction, nothing is reset here because no
                    // working copy was changed.
                    var metroWindow = Application.Current.MainWindow as MetroWindow;
                    var mySettings = new MetroDialogSettings { AffirmativeButtonText = "OK" };
                    await DialogManager.ShowMessageAsync(metroWindow,
                        (string)Application.Current.FindResource("Attention"),
                        "The selected file is no valid firmware file. Please choose another file.", MessageDialogStyle.Affirmative, mySettings);
                }
            }
        }
    }
}
