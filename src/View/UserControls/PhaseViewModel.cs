/*
 * Drives the phase management screen: it lists stored phases by type, opens one dialog for
 * creating or modifying a phase, imports candidate phase definitions from the sheets of an .xlsx
 * workbook, and deletes phases. SetPhaseMode is the single switch for dialog state, and every
 * database action ends by calling it with MakeSelection, which raises change notifications so the
 * four per-type lists are queried again. The phase being edited lives in ipressPhase and is built
 * by AddNewPhaseAction or ModifySelectedPhaseAction, so one of them must run before the import,
 * sheet-selection or save actions, all of which read it. Each database action opens a fresh
 * context and commits with SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using ExtensionMethods;
using iPressNG2016.Desktop.Database;
using iPressNG2016.Desktop.Database.Models;
using iPressNG2016.Desktop.ViewModel;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;

namespace iPressNG2016.Desktop.View.UserControls
{
    public class PhaseViewModel : INotifyPropertyChanged
    {
        private string _excelFile;

        /// <summary>
        /// Working copy shown in the dialog, replaced whenever a phase is added or loaded for
        /// modification. The save, import and sheet-selection code dereference it, so one of the
        /// two dialog-opening actions must have run first.
        /// </summary>
        private PhaseInfo _ipressPhase;

        /// <summary>
        /// Sheet chosen from the imported workbook; its Definition is the one copied into
        /// ipressPhase.
        /// </summary>
        private PhaseInfo _selectedPhaseExcelSheet;
        private Visibility _phaseDialogVisibility;
        private Visibility _modifyPhaseVisibility = Visibility.Collapsed;
        private Visibility _createPhaseVisibility = Visibility.Collapsed;
        private ICommand _addNewPhaseCommand;
        private ICommand _createNewPhaseCommand;
        private ICommand _modifySelectedPhaseCommand;
        private ICommand _modifyCurrentPhaseCommand;
        private ICommand _cancelModifySelectedPhaseCommand;
        private ICommand _deleteSelectedPhaseCommand;
        private ICommand _selectExcelfileCommand;
        /// <summary>
        /// Backing list of every phase read from the last workbook, across all phase types; the
        /// public getter filters it on each read.
        /// </summary>
        private List<PhaseInfo> _availablePhasesExcelSheet = new List<PhaseInfo>();
        private ICommand _takeInformationCommand;

        /// <summary>
        /// Runs the same refresh used for licence level changes, so the lists are announced and the
        /// dialog starts collapsed; the subscription makes this instance refresh again on later
        /// level changes.
        /// </summary>
        public PhaseViewModel()
        {
            // Initial display
            Refresh(LicenceHelper.Level.LevelUnknown);

            // Register refresh action on "ProductLevelChanged" event for EventAggregator
            EventSystem.Subscribe<LicenceHelper.Level>(Refresh);
        }

        /// <summary>
        /// Notifies only when the whole object is replaced; TakeInformationAction raises this name
        /// again after copying fields into the existing object so bindings re-read it.
        /// </summary>
        public PhaseInfo ipressPhase
        {
            get { return _ipressPhase; }
            set
            {
                _ipressPhase = value;
                OnPropertyChanged("ipressPhase");
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification, so the code that sets it to null after
        /// a save or delete does not update bindings.
        /// </summary>
        public PhaseInfo SelectedPhase { get; set; }

        /// <summary>
        /// Selecting a sheet copies only its Definition into the phase being edited; name and note
        /// are copied separately by TakeInformationAction. No change notification is raised here.
        /// </summary>
        public PhaseInfo SelectedPhaseExcelSheet
        {
            get { return _selectedPhaseExcelSheet; }
            set
            {
                _selectedPhaseExcelSheet = value;
                // A null value leaves ipressPhase untouched, which lets the import clear the
                // selection safely; a non-null value needs ipressPhase to exist.
                if (value != null)
                {
                    ipressPhase.Definition = _selectedPhaseExcelSheet.Definition;
                }
            }
        }

        /// <summary>
        /// Each read runs a new database query through GetPhaseList and returns a fresh list;
        /// bindings re-read these only when SetPhaseMode raises their names.
        /// </summary>
        public List<PhaseInfo> AvailablePhasesStart => GetPhaseList(PhaseType_t.Start);

        public List<PhaseInfo> AvailablePhasesOpen => GetPhaseList(PhaseType_t.Open);

        public List<PhaseInfo> AvailablePhasesClose => GetPhaseList(PhaseType_t.Close);

        public List<PhaseInfo> AvailablePhasesError => GetPhaseList(PhaseType_t.Error);

        public List<PhaseInfo> AvailablePhasesExcelSheet
        {
            get
            {
                // Filters and sorts on every read, e.g. with sheets Beta (Open), Alpha (Open) and
                // Gamma (Close) and a working phase of type Open, it returns Alpha, Beta. With no
                // working phase the list is empty.
                return ipressPhase == null
                    ? new List<PhaseInfo>()
                    : _availablePhasesExcelSheet.Where(x => x.PhaseType == ipressPhase.PhaseType)
                        .OrderBy(x => x.PhaseName)
                        .ToList();
            }
            // The import passes back the same list instance it just filled, so the effect that
            // matters is the notification that makes bindings re-run the filtered getter.
            set
            {
                _availablePhasesExcelSheet = value;

                OnPropertyChanged("AvailablePhasesExcelSheet");
            }
        }

        public string ExcelFile
        {
            get { return _excelFile; }
            set
            {
                _excelFile = value;
                OnPropertyChanged("ExcelFile");
            }
        }

        public string ActionTitle { get; set; }

        /// <summary>
        /// Refresh phase lists and close the phase dialog
        /// </summary>
        /// <param name="level"></param>
        private void Refresh(LicenceHelper.Level level)
        {
            // The level argument is not used; every refresh re-announces the four phase lists and
            // collapses the dialog.
            SetPhaseMode(PhaseMode.MakeSelection);
        }

        /// <summary>
        /// Read phases from database
        /// </summary>
        /// <param name="selectedphase"></param>
        /// <returns></returns>
        private List<PhaseInfo> GetPhaseList(PhaseType_t selectedphase)
        {
            // Stays empty when the licence level test fails, so lower levels see no phases at all.
            var selectedPhaseTable = new List<PhaseInfo>();

            var status = LicenceHelper.CheckLicence(false);
            // Relies on the level enum ordering: LevelAdmin and any level with a greater value
            // pass.
            if (status.SelectedUserLevel >= LicenceHelper.Level.LevelAdmin)
            {
                using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
                {
                    // Phase types are stored as the enum name string, so the filter compares
                    // against ToString(); only rows with no StateTableID are listed.
                    IQueryable<Phase> queryPhase =
                        dbContext.Phase
                            .Where(p => p.PhaseType == selectedphase.ToString())
                            .Where(p => p.StateTableID == null);

                    // Only four columns are projected, so the Definition is not loaded and the
                    // PhaseInfo items built below carry none.
                    var result = (from p in queryPhase
                                     select new
                                     {
                                         p.PhaseID,
                                         p.PhaseName,
                                         p.Note,
                                         p.PhaseType
                                     }).ToList();

                    // Enum.Parse throws if a stored type string is not a PhaseType_t name, which
                    // aborts the whole list read.
                    selectedPhaseTable.AddRange(result.Select(p => new PhaseInfo()
                    {
                        Note = p.Note,
                        Id = p.PhaseID,
                        PhaseName = p.PhaseName,
                        PhaseType = (PhaseType_t)Enum.Parse(typeof(PhaseType_t), p.PhaseType)
                    }));
                }
            }

            return selectedPhaseTable;
        }

        #region PropertyChanged handling

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Visibility

        /// <summary>
        /// Central state switch for the dialog. Cancel only hides it; MakeSelection also
        /// re-announces the per-type lists so they are queried again; CreateNew and Modify show it
        /// and switch between the create and modify parts.
        /// </summary>
        private void SetPhaseMode(PhaseMode mode)
        {
            switch (mode)
            {
                case PhaseMode.Cancel:

                    PhaseDialogVisibility = Visibility.Collapsed;

                    break;

                case PhaseMode.MakeSelection:

                    OnPropertyChanged(nameof(AvailablePhasesStart));
                    OnPropertyChanged(nameof(AvailablePhasesClose));
                    OnPropertyChanged(nameof(AvailablePhasesOpen));
                    OnPropertyChanged(nameof(AvailablePhasesError));

                    PhaseDialogVisibility = Visibility.Collapsed;
                    break;

                case PhaseMode.CreateNew:

                    ActionTitle = "Create new phase";

                    PhaseDialogVisibility = Visibility.Visible;
                    ModifyPhaseVisibility = Visibility.Collapsed;
                    CreatePhaseVisibility = Visibility.Visible;

                    break;

                case PhaseMode.Modify:

                    // ModifySelectedPhaseAction has already read SelectedPhase before calling
                    // here, so it is non-null on this path.
                    ActionTitle = "Modify existing phase: " + SelectedPhase.PhaseName;

                    PhaseDialogVisibility = Visibility.Visible;
                    ModifyPhaseVisibility = Visibility.Visible;
                    CreatePhaseVisibility = Visibility.Collapsed;

                    break;
            }

            // ActionTitle has no notifying setter, so it is announced here for every mode,
            // including modes that leave it unchanged.
            OnPropertyChanged(nameof(ActionTitle));
        }

        public Visibility PhaseDialogVisibility
        {
            get { return _phaseDialogVisibility; }
            set
            {
                _phaseDialogVisibility = value;
                OnPropertyChanged(nameof(PhaseDialogVisibility));
            }
        }

        /// <summary>
        /// Each of the two part visibilities also raises the other's name, since SetPhaseMode sets
        /// them as a pair.
        /// </summary>
        public Visibility ModifyPhaseVisibility
        {
            get { return _modifyPhaseVisibility; }
            set
            {
                _modifyPhaseVisibility = value;
                OnPropertyChanged(nameof(ModifyPhaseVisibility));
                OnPropertyChanged(nameof(CreatePhaseVisibility));
            }
        }

        public Visibility CreatePhaseVisibility
        {
            get { return _createPhaseVisibility; }
            set
            {
                _createPhaseVisibility = value;
                OnPropertyChanged(nameof(CreatePhaseVisibility));
                OnPropertyChanged(nameof(ModifyPhaseVisibility));
            }
        }

        private enum PhaseMode
        {
            Cancel,
            MakeSelection,
            Modify,
            CreateNew
        }

        #endregion

        #region AddNewPhase command

        /// <summary>
        /// Commands are created on first read and reused; the CanExecute lambda reads the private
        /// property each time it is queried.
        /// </summary>
        public ICommand AddNewPhaseCommand => _addNewPhaseCommand ?? (_addNewPhaseCommand = new RelayCommand(param => AddNewPhaseAction(param), param => CanExecuteAddNewPhaseCommand));

        private bool CanExecuteAddNewPhaseCommand => true;

        /// <summary>
        /// Set visibility for creation of new phase
        /// </summary>
        /// <param name="obj"></param>
        public void AddNewPhaseAction(object obj)
        {
            ipressPhase = new PhaseInfo();
            SetPhaseMode(PhaseMode.CreateNew);
        }

        #endregion

        #region CreateNewPhase command

        public ICommand CreateNewPhaseCommand => _createNewPhaseCommand ?? (_createNewPhaseCommand = new RelayCommand(param => CreateNewPhaseAction(param), param => CanExecuteCreateNewPhaseCommand));

        private bool CanExecuteCreateNewPhaseCommand
        {
            get
            {
                // Requires a non-blank name and a Definition, which in this class is set by
                // selecting an imported sheet; e.g. a name of "   " trims to length 0 and disables
                // the command.
                return ipressPhase != null
                       && ipressPhase.PhaseName.Trim().Length > 0 && ipressPhase.Definition != null;
            }
        }

        /// <summary>
        /// Store new phase to database
        /// </summary>
        /// <param name="obj"></param>
        public async void CreateNewPhaseAction(object obj)
        {
            var metroWindow = Application.Current.MainWindow as MetroWindow;
            var mySettings = new MetroDialogSettings
            {
                AffirmativeButtonText = "OK"
            };

            // The duplicate check compares the trimmed name against phases whose StateTable is
            // null, e.g. "  Fill " is checked and later stored as "Fill".
            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // Phase with same name exists?
                if (dbContext.Phase.Where(x => x.PhaseName == ipressPhase.PhaseName.Trim() && x.StateTable == null).Count() > 0)
                {
                    await DialogManager.ShowMessageAsync(metroWindow, (string)Application.Current.FindResource("Attention"), "A phase with name " + ipressPhase.PhaseName.Trim() + " already exists! Please choose the modify option for " + ipressPhase.PhaseName.Trim() + " or change name of this phase.",
                        MessageDialogStyle.Affirmative, mySettings);
                   
                    // SetPhaseMode is not called on this path, so the dialog stays open and the
                    // name can be changed.
                    return;
                }

                var progressMsg = await DialogManager.ShowProgressAsync(metroWindow, (string)Application.Current.FindResource("MsgWaitTitle"), "Insert new phase " + ipressPhase.PhaseName, false);
                progressMsg.SetIndeterminate();

                // Yields 200 ms so the progress dialog can appear before the synchronous database
                // work that follows.
                await System.Threading.Tasks.Task.Delay(200);

                try
                {
                    // Update phase type
                    var phaseClass = ipressPhase.Definition.FromXElement<PhaseClass>();
                    // The stored XML also records the phase type, so it is rewritten to match the
                    // type chosen in the dialog; this also replaces ipressPhase.Definition.
                    phaseClass.Phasetype = ipressPhase.PhaseType;
                    ipressPhase.Definition = PhaseReader.ToXElement(phaseClass);

                    dbContext.Phase.InsertOnSubmit(new Phase()
                    {
                        Definition = ipressPhase.Definition,
                        Note = ipressPhase.Note,
                        PhaseName = ipressPhase.PhaseName.Trim(),
                        PhaseType = ipressPhase.PhaseType.ToString()
                    });

                    // Stops at the first conflict; any exception lands in the catch below, which
                    // shows the full exception text.
                    dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                }
                catch (Exception ex)
                {
                    // The progress dialog is closed before the error message is shown; the IsOpen
                    // test in finally then skips a second close.
                    await progressMsg.CloseAsync();
                    await DialogManager.ShowMessageAsync(metroWindow,
                        (string)Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                }
                finally
                {
                    // Runs on success and failure alike, hiding the dialog and re-querying the
                    // lists, so a failed insert also discards the dialog.
                    SetPhaseMode(PhaseMode.MakeSelection);

                    if (progressMsg.IsOpen)
                        await progressMsg.CloseAsync();
                }
            }
        }

        #endregion

        #region ModifySelectedPhase command

        public ICommand ModifySelectedPhaseCommand => _modifySelectedPhaseCommand ?? (_modifySelectedPhaseCommand = new RelayCommand(param => ModifySelectedPhaseAction(param), param => CanExecuteModifySelectedPhaseCommand));

        private bool CanExecuteModifySelectedPhaseCommand => SelectedPhase != null;

        /// <summary>
        /// Load selected phase for modification and set visibility
        /// </summary>
        /// <param name="obj"></param>
        public void ModifySelectedPhaseAction(object obj)
        {
            // Copies the selected phase into a new working object, so dialog edits do not touch
            // the list item until saved; IsModified starts false.
            ipressPhase = new PhaseInfo()
            {
                Id = SelectedPhase.Id,
                PhaseName = SelectedPhase.PhaseName,
                Note = SelectedPhase.Note,
                PhaseType = SelectedPhase.PhaseType,
                Definition = SelectedPhase.Definition,
                IsModified = false
            };

            SetPhaseMode(PhaseMode.Modify);
        }

        #endregion

        #region ModifyCurrentPhase command

        public ICommand ModifyCurrentPhaseCommand => _modifyCurrentPhaseCommand ?? (_modifyCurrentPhaseCommand = new RelayCommand(param => ModifyCurrentPhaseAction(param), param => CanExecuteModifyCurrentPhaseCommand));

        /// <summary>
        /// Since IsModified is reset when a phase is loaded, saving stays disabled until something
        /// sets IsModified on the working copy.
        /// </summary>
        private bool CanExecuteModifyCurrentPhaseCommand => ipressPhase != null && ipressPhase.IsModified;

        /// <summary>
        /// Store modified phase to database
        /// </summary>
        /// <param name="obj"></param>
        public async void ModifyCurrentPhaseAction(object obj)
        {
            var metroWindow = Application.Current.MainWindow as MetroWindow;
            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // Looks up the row by SelectedPhase.Id, the same value ModifySelectedPhaseAction
                // copied into ipressPhase.Id.
                var phase = dbContext.Phase.FirstOrDefault(x => x.PhaseID == SelectedPhase.Id);
                // A missing row returns without any message and without leaving modify mode.
                if (phase == null) return;

                // Set values
                phase.PhaseName = ipressPhase.PhaseName;
                phase.Note = ipressPhase.Note;
                phase.PhaseType = ipressPhase.PhaseType.ToString();
                // A null Definition keeps the stored one, e.g. a phase loaded from the lists
                // (which carry no definition) with no sheet selected keeps its current XML while
                // name, note and type change.
                if (ipressPhase.Definition != null) phase.Definition = ipressPhase.Definition;

                // Update phase type
                var phaseClass = phase.Definition.FromXElement<PhaseClass>();
                // As on create, the definition's embedded phase type is rewritten to match the
                // chosen type before the commit.
                phaseClass.Phasetype = ipressPhase.PhaseType;
                phase.Definition = PhaseReader.ToXElement(phaseClass);

                try
                {
                    dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                }
                catch (Exception ex)
                {
                    await DialogManager.ShowMessageAsync(metroWindow,
                       (string)Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                }
                finally
                {
                    // Clears the selection after success and failure alike, so another modify or
                    // delete needs a new selection.
                    SelectedPhase = null;
                    SetPhaseMode(PhaseMode.MakeSelection);
                }
            }
        }

        #endregion

        #region CancelModifySelectedPhase command

        public ICommand CancelModifySelectedPhaseCommand => _cancelModifySelectedPhaseCommand ?? (_cancelModifySelectedPhaseCommand = new RelayCommand(param => CancelModifyAction(param), param => CanExecuteCancelModifySelectedPhaseCommand));

        private bool CanExecuteCancelModifySelectedPhaseCommand => true;

        /// <summary>
        /// Param with visibility to cancel modification
        /// </summary>
        /// <param name="obj"></param>
        public void CancelModifyAction(object obj)
        {
            // Only hides the dialog; ipressPhase keeps its edits and the lists are not re-queried.
            SetPhaseMode(PhaseMode.Cancel);
        }

        #endregion

        #region DeleteSelectedPhase command

        public ICommand DeleteSelectedPhaseCommand => _deleteSelectedPhaseCommand ?? (_deleteSelectedPhaseCommand = new RelayCommand(param => DeleteSelectedPhaseAction(param), param => CanExecuteDeleteSelectedPhase));

        /// <summary>
        /// Requires a working phase as well as a selection.
        /// </summary>
        private bool CanExecuteDeleteSelectedPhase => ipressPhase != null && SelectedPhase != null;

        /// <summary>
        /// Delete selected phase in database
        /// </summary>
        /// <param name="obj"></param>
        public async void DeleteSelectedPhaseAction(object obj)
        {
            var metroWindow = Application.Current.MainWindow as MetroWindow;
            var mySettings = new MetroDialogSettings
            {
                AffirmativeButtonText = (string)Application.Current.FindResource("Yes"),
                NegativeButtonText = (string)Application.Current.FindResource("No")
            };

            // Any result other than Negative proceeds, so only an explicit No cancels the delete.
            if (await DialogManager.ShowMessageAsync(
                metroWindow, (string)Application.Current.FindResource("Attention"),
                "Phase " + SelectedPhase.PhaseName + " will be deleted permanently! Continue?",
                MessageDialogStyle.AffirmativeAndNegative, mySettings) == MessageDialogResult.Negative)
                return;

            var progressMsg = await DialogManager.ShowProgressAsync(metroWindow, (string)Application.Current.FindResource("MsgWaitTitle"), "Deleteing phase " + SelectedPhase.PhaseName, false);
            progressMsg.SetIndeterminate();

            await System.Threading.Tasks.Task.Delay(200);


            using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // If the row is already gone nothing is queued and SubmitChanges has nothing to
                // do, yet the flow still closes the progress dialog and refreshes as on success.
                var phase = dbContext.Phase.FirstOrDefault(x => x.PhaseID == SelectedPhase.Id);
                if (phase != null)
                    dbContext.Phase.DeleteOnSubmit(phase);

                try
                {
                    dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                }
                catch (Exception ex)
                {
                    await progressMsg.CloseAsync();
                    await DialogManager.ShowMessageAsync(metroWindow,
                        (string)Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                }
                finally
                {
                    // As after a modify, the selection is cleared and the lists are re-queried
                    // whether the delete succeeded or not.
                    SelectedPhase = null;
                    SetPhaseMode(PhaseMode.MakeSelection);
                    if (progressMsg.IsOpen)
                        await progressMsg.CloseAsync();
                }
            }
        }

        #endregion

        #region SelectExcelfile command

        /// <summary>
        /// Select Excel file
        /// </summary>
        public ICommand SelectExcelfileCommand => _selectExcelfileCommand ?? (_selectExcelfileCommand = new RelayCommand(param => SelectExcelfileAction(param), param => CanExecuteSelectExcelfileCommand));

        private bool CanExecuteSelectExcelfileCommand => true;

        /// <summary>
        /// Select excel file with phases to be stored in database
        /// </summary>
        /// <param name="obj"></param>
        public async void SelectExcelfileAction(object obj)
        {
            var metroWindow = Application.Current.MainWindow as MetroWindow;
            // The filter offers .xlsx files first, with an all-files fallback.
            var ofd = new OpenFileDialog
            {
                Filter = "Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*"
            };

            if (ofd.ShowDialog() == true)
            {
                var xlsdialog = await DialogManager.ShowProgressAsync(metroWindow, (string)Application.Current.FindResource("MsgWaitTitle"), "Reading Excel file");
                xlsdialog.SetIndeterminate();

                await System.Threading.Tasks.Task.Delay(200);

                // Any failure while reading ends the import with an error message. Sheets added
                // before the failure stay in the backing list.
                try
                {
                    // A missing file ends the import without a message, keeping the previous file
                    // name and sheets.
                    if (File.Exists(ofd.FileName))
                    {
                        ExcelFile = ofd.FileName;

                        // Old sheets and the old selection are dropped before reading; the null
                        // selection leaves ipressPhase's Definition as it is.
                        _availablePhasesExcelSheet.Clear();
                        SelectedPhaseExcelSheet = null;

                        // Open for read-only access
                        using (var spreadSheetDocument = SpreadsheetDocument.Open(ExcelFile, false))
                        {
                            // Sheets are visited in workbook order; the getter sorts them by name
                            // later.
                            foreach (Sheet s in spreadSheetDocument.WorkbookPart.Workbook.Sheets)
                            {
                                // Sheets with these three names are skipped and never parsed as
                                // phases.
                                if (s.Name == "Vorlage" || s.Name == "Aktionen" || s.Name == "Daten")
                                    continue;

                                // The sheet entry only holds a relationship id; GetPartById
                                // resolves it to the worksheet part with the cell data.
                                WorksheetPart worksheetPart =
                                    (WorksheetPart)(spreadSheetDocument.WorkbookPart.GetPartById(s.Id));
                                Worksheet worksheet = worksheetPart.Worksheet;

                                // Parsing is delegated to PhaseReader, which gets the workbook
                                // part as well as the sheet.
                                var phase = PhaseReader.ReadPhase(spreadSheetDocument.WorkbookPart, worksheet);

                                // Every imported sheet takes the type currently chosen in the
                                // dialog, so the filtered getter shows all of them until that type
                                // changes; ipressPhase must be non-null here.
                                _availablePhasesExcelSheet.Add(new PhaseInfo()
                                {
                                    PhaseName = phase.GeneralInformation.Name,
                                    Definition = PhaseReader.ToXElement(phase),
                                    Note = phase.GeneralInformation.Description,
                                    PhaseType = ipressPhase.PhaseType
                                });
                            }

                            // Reassigning the same list raises the notification for the filtered
                            // view; after a failure this line is skipped, so no notification is
                            // raised for the partial list.
                            AvailablePhasesExcelSheet = _availablePhasesExcelSheet;
                        }
                    }
                }
                catch (Exception ex)
                {
                    await xlsdialog.CloseAsync();
                    await DialogManager.ShowMessageAsync(metroWindow,
                        (string)Application.Current.FindResource("MsgErrorTitle"), ex.ToString());
                }
                finally
                {
                    if (xlsdialog.IsOpen)
                        await xlsdialog.CloseAsync();
                }
            }
        }

        #endregion

        #region TakeInformation command

        public ICommand TakeInformationCommand => _takeInformationCommand ?? (_takeInformationCommand = new RelayCommand(param => TakeInformationAction(param), param => CanExecuteTakeInformationCommand));

        /// <summary>
        /// Enabled only while a sheet is selected.
        /// </summary>
        private bool CanExecuteTakeInformationCommand => SelectedPhaseExcelSheet != null;

        /// <summary>
        /// Take name and description from the selected Excel sheet
        /// </summary>
        /// <param name="obj"></param>
        public void TakeInformationAction(object obj)
        {
            // Name and note are copied here; the Definition was already copied when the sheet was
            // selected.
            ipressPhase.PhaseName = SelectedPhaseExcelSheet.PhaseName;
            ipressPhase.Note = SelectedPhaseExcelSheet.Note;

            // Re-announces ipressPhase as a whole so bindings to its members re-read the copied
            // values.
            OnPropertyChanged(nameof(ipressPhase));
        }
        #endregion
    }
}
