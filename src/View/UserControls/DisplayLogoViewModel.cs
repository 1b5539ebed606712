/*
 * Manages display logos stored in the database: listing them, loading one on selection, and
 * creating, editing or deleting a logo through a dialog. The list is re-read from the database
 * whenever the view returns to selection mode, including when a licence level event arrives.
 * Selecting a list entry fills in its image, note and delete permission on first use. The modify
 * action copies that entry into IpressDisplayLogo, which the dialog edits, so the list entry stays
 * untouched until a save. Every successful or failed save or delete ends in
 * SetEditMode(MakeSelection), which reloads the list and hides the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using iPressNG2016.Desktop.Database.Models;
using iPressNG2016.Desktop.ViewModel;
using iPressNG16.core;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using ImageConverter = System.Drawing.ImageConverter;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;



namespace iPressNG2016.Desktop.View.UserControls
{
    public class DisplayLogoViewModel : CRUDViewModel
    {
        /// <summary>
        /// Starts in selection mode so the list is loaded at once, then re-enters it whenever a
        /// licence level event is published, since the list's contents depend on the licence level.
        /// </summary>
        public  DisplayLogoViewModel()
        {
            // The level argument is ignored by Refresh; LevelUnknown only satisfies the signature.
            Refresh(LicenceHelper.Level.LevelUnknown);
            EventSystem.Subscribe<LicenceHelper.Level>((Refresh));
        }

        /// <summary>
        /// Editable copy of one logo row. Name and image changes raise notifications; Note, Id,
        /// CanDelete and IsModified change silently.
        /// </summary>
        public class iPressDisplayLogo : INotifyPropertyChanged
        {
            #region Private Fields

            private byte[] _displayLogoBinary;
            private string _displayLogoName;
            private string _note;
            /// <summary>
            /// Public fields rather than properties, so bindings are not told when they change; the
            /// command checks read them on each query instead.
            /// </summary>
            public bool CanDelete;
            /// <summary>
            /// -1 marks an item not yet stored. The selection setter only loads data for Id greater
            /// than zero.
            /// </summary>
            public int Id;
            public bool IsModified;

            #endregion

            #region Constructor

            /// <summary>
            /// DisplayLogoName is assigned before IsModified is reset, because its setter sets
            /// IsModified to true; reversing the order would mark every new item as modified.
            /// </summary>
            public iPressDisplayLogo()
            {
                DisplayLogoName = string.Empty;

                Id = -1;
                IsModified = false;
                CanDelete = false;
            }

            #endregion

            #region Public Properties (Fields)

            public string DisplayLogoName
            {
                get { return _displayLogoName; }
                // Any assignment, even of the same value, marks the item modified and enables the
                // save command once other checks pass.
                set
                {
                    _displayLogoName = value;
                    IsModified = true;
                    OnPropertyChanged("DisplayLogoName");
                }
            }

            public string Note
            {
                get { return _note; }
                set
                {
                    _note = value;
                    IsModified = true;
                }
            }

            /// <summary>
            /// Raising DisplayLogoPreview rather than DisplayLogoBinary makes the view rebuild the
            /// image from the new bytes.
            /// </summary>
            public byte[] DisplayLogoBinary
            {
                get { return _displayLogoBinary; }
                set
                {
                    _displayLogoBinary = value;
                    IsModified = true;
                    OnPropertyChanged("DisplayLogoPreview");
                }
            }

            /// <summary>
            /// Builds a new BitmapImage from the bytes on every read. Null or undecodable bytes
            /// give null, so an empty array set after a failed file load shows no image instead of
            /// throwing.
            /// </summary>
            public ImageSource DisplayLogoPreview
            {
                get
                {
                    if (DisplayLogoBinary == null) return null;
                    try
                    {
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        image.StreamSource = new MemoryStream(DisplayLogoBinary);
                        image.EndInit();

                        return image;
                    }
                    catch
                    {
                        return null;
                    }
                }
            }

            #endregion

            #region Interface INotifyPropertyChanged

            public event PropertyChangedEventHandler PropertyChanged;

            public void OnPropertyChanged(string propertyName)
            {
                // The handler is copied first so an unsubscribe between the null check and the
                // call cannot cause a null invocation.
                var handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
            }

            #endregion
        }

        #region Private Fields

        /// <summary>
        /// The copy the dialog edits; set fresh by the add and modify actions.
        /// </summary>
        private iPressDisplayLogo _ipressDisplayLogo;
        /// <summary>
        /// The list entry the user picked; it also supplies the database Id for the modify and
        /// delete actions.
        /// </summary>
        private iPressDisplayLogo _selectedDisplayLogo;

        private ICommand _deleteSelectedDisplayLogoCommand;
        private ICommand _addNewDisplayLogoCommand;
        private ICommand _modifyCurrentDisplayLogoCommand;
        private ICommand _modifySelectedDisplayLogoCommand;
        private ICommand _newDisplayLogoCommand;
        private ICommand _cancelModifySelectedDisplayLogoCommand;
        private ICommand _selectBitmap;

        #endregion

        #region Public Fields (Properties)

        // ReSharper disable once PossibleNullReferenceException
        public iPressDisplayLogo SelectedDisplayLogo
        {
            get { return _selectedDisplayLogo; }
            set
            {
                _selectedDisplayLogo = value;
                // List entries come from AvailableDisplayLogos with only name and Id, so the
                // image, note and delete permission are fetched here on first selection and kept
                // on the entry afterwards.
                if (_selectedDisplayLogo != null && _selectedDisplayLogo.Id > 0)
                {
                    if (_selectedDisplayLogo.DisplayLogoBinary == null || _selectedDisplayLogo.DisplayLogoBinary.Length == 0)
                    {
                        // ReSharper disable once UseObjectOrCollectionInitializer
                        using (ZenmebexDatabaseDataContext dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
                        {
                            // First throws if the row was removed since the list was read; nothing
                            // here catches it.
                            DisplayLogo displayLogo =
                                dbContext.DisplayLogo.First(x => x.DisplayLogoID == _selectedDisplayLogo.Id);
                            _selectedDisplayLogo.DisplayLogoBinary = displayLogo.DisplayLogoBinary.ToArray();
                            _selectedDisplayLogo.Note = displayLogo.Note;
                            // A logo can be deleted only when no device configuration references
                            // it.
                            _selectedDisplayLogo.CanDelete = !displayLogo.DeviceConfiguration.Any();
                        }
                    }
                }
                OnPropertyChanged("SelectedDisplayLogo");
            }
        }

        public iPressDisplayLogo IpressDisplayLogo
        {
            get { return _ipressDisplayLogo; }
            set
            {
                _ipressDisplayLogo = value;
                OnPropertyChanged("IpressDisplayLogo");
            }
        }

        /// <summary>
        /// Each read runs a new query and returns a new list, so raising this property's change
        /// notification reloads it from the database.
        /// </summary>
        public List<iPressDisplayLogo> AvailableDisplayLogos
        {
            get
            {
                List<iPressDisplayLogo> logosList = new List<iPressDisplayLogo>();
                try
                {
                    // The list is filled only for ProductionAdvanced level or above; lower levels, or any
                    // failure reading the licence or the database, yield an empty list rather than
                    // an error.
                    LicenceHelper.Userinfo admin = LicenceHelper.CheckLicence(false);
                    if (admin.SelectedUserLevel >= LicenceHelper.Level.LevelProductionAdvanced)
                    {
                        // Only name and Id are projected so the image bytes are not loaded for
                        // every row. The ToList runs the query before the context is disposed, and
                        // the second Select builds the items in memory.
                        using (ZenmebexDatabaseDataContext dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
                        {
                            // ReSharper disable once AccessToDisposedClosure
                            logosList.AddRange(dbContext.DisplayLogo.Select(a => new { a.DisplayLogoName, a.DisplayLogoID }).ToList().Select(logo => new iPressDisplayLogo()
                            {
                                DisplayLogoName = logo.DisplayLogoName,
                                Id = logo.DisplayLogoID,
                            }));
                        }
                    }
                }
                catch
                {
                    // Entries added before the failure are dropped so a partial list is never
                    // shown.
                    logosList.Clear();
                }

                return logosList;
            }
        }

        #endregion

        #region Private Methods (Functions)

        private void Refresh(LicenceHelper.Level level)
        {
            SetEditMode(EditMode.MakeSelection);
        }

        /// <summary>
        /// MakeSelection reloads and resets; CreateNew and Modify open the dialog and choose which
        /// button set it shows. Modify reads SelectedDisplayLogo, so a selection must exist before
        /// that mode is entered.
        /// </summary>
        private void SetEditMode(EditMode mode)
        {
            switch (mode)
            {
                case EditMode.MakeSelection:
                    ZenmebexDBModel.RefreshDisplayLogoList();
                    // Clearing the selection also stops the modify command until the user picks
                    // again.
                    SelectedDisplayLogo = null;
                    OnPropertyChanged("AvailableDisplayLogos");

                    DialogVisibility = Visibility.Collapsed;
                    break;
                case EditMode.CreateNew:
                    ActionTitle = "Create new display logo";

                    DialogVisibility = Visibility.Visible;
                    ModifyVisibility = Visibility.Collapsed;
                    CreateVisibility = Visibility.Visible;
                    break;
                case EditMode.Modify:
                    // Example: a selected logo named Front gives the title "Modify existing
                    // display logo: Front".
                    ActionTitle = "Modify existing display logo: " + SelectedDisplayLogo.DisplayLogoName;

                    DialogVisibility = Visibility.Visible;
                    ModifyVisibility = Visibility.Visible;
                    CreateVisibility = Visibility.Collapsed;
                    break;
            }

            // Raised in every mode; MakeSelection leaves the previous title text unchanged.
            OnPropertyChanged("ActionTitle");
        }

        #endregion

        #region Commands

        public ICommand DeleteSelectedDisplayLogoCommand
        {
            get
            {
                // Each command is built on first read and cached, so every binding receives the
                // same instance.
                return _deleteSelectedDisplayLogoCommand ?? (_deleteSelectedDisplayLogoCommand =
                           new RelayCommand(DeleteSelectedDisplayLogoAction,
                                            param => CanExecuteDeleteSelectedDisplayLogo));
            }
        }

        private bool CanExecuteDeleteSelectedDisplayLogo
        {
            get
            {
                bool result = false;

                if (IpressDisplayLogo != null)
                {
                    result = IpressDisplayLogo.CanDelete;
                }

                return result;
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the row with SelectedDisplayLogo's Id, and returns to
        /// selection mode whether the submit succeeds or fails.
        /// </summary>
        public async void DeleteSelectedDisplayLogoAction(object obj)
        {
            var metroWindow = (Application.Current.MainWindow as MetroWindow);
            var settings = new MetroDialogSettings
            {
                AffirmativeButtonText = Application.Current.FindResource("Yes") as string,
                NegativeButtonText = Application.Current.FindResource("No") as string
            };

            var result = await metroWindow.ShowMessageAsync(Application.Current.FindResource("Attention") as string,
                                                            "Display logo " + SelectedDisplayLogo.DisplayLogoName +
                                                            " will be deleted permanently! Continue?",
                                                            MessageDialogStyle.AffirmativeAndNegative, settings);

            // Only an explicit No cancels; any other result goes on to delete.
            if (result == MessageDialogResult.Negative) return;

            using (ZenmebexDatabaseDataContext dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                var selected =
                    dbContext.DisplayLogo.FirstOrDefault(x => x.DisplayLogoID == SelectedDisplayLogo.Id);
                // If the row is already gone, nothing is queued, the submit has no changes, and
                // the view still resets.
                if (selected != null) dbContext.DisplayLogo.DeleteOnSubmit(selected);

                try
                {
                    dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                }
                catch (Exception exception)
                {
                    await metroWindow.ShowMessageAsync(Application.Current.FindResource("MsgErrorTitle") as string,
                                                       exception.ToString(), MessageDialogStyle.Affirmative);
                }
                finally
                {
                    // Runs after the error dialog finishes, so the list reloads even after a
                    // failed delete.
                    SetEditMode(EditMode.MakeSelection);
                }
            }
        }

        public ICommand AddNewDisplayLogoCommand
        {
            get
            {
                return _addNewDisplayLogoCommand ?? (_addNewDisplayLogoCommand =
                           new RelayCommand(AddNewDisplayLogoAction, param => true));
            }
        }

        /// <summary>
        /// Starts from an empty item with Id -1, an empty name, no image and IsModified false.
        /// </summary>
        public void AddNewDisplayLogoAction(object obj)
        {
            IpressDisplayLogo = new iPressDisplayLogo();
            SetEditMode(EditMode.CreateNew);
        }

        public ICommand ModifyCurrentDisplayLogoCommand
        {
            get
            {
                return _modifyCurrentDisplayLogoCommand ?? (_modifyCurrentDisplayLogoCommand =
                           new RelayCommand(ModifyCurrentDisplayLogoAction,
                                            param => CanExecuteModifyCurrentDisplayLogoCommand));
            }
        }

        /// <summary>
        /// Saving an edit needs a non-blank name, image bytes that BitmapHelper.BitmapToByteArray
        /// accepts, and at least one change since the dialog opened.
        /// </summary>
        private bool CanExecuteModifyCurrentDisplayLogoCommand
        {
            get
            {
                if (IpressDisplayLogo != null)
                {
                    if (IpressDisplayLogo.DisplayLogoName.Trim() == string.Empty) return false;
                    if (BitmapHelper.BitmapToByteArray(IpressDisplayLogo.DisplayLogoBinary) == null) return false;
                    return IpressDisplayLogo.IsModified;
                }
                return false;
            }
        }

        /// <summary>
        /// Writes the dialog's trimmed name, note and image back to the row whose Id matches the
        /// selected list entry.
        /// </summary>
        public async void ModifyCurrentDisplayLogoAction(object obj)
        {
            using (ZenmebexDatabaseDataContext dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                MetroWindow metroWindow = (Application.Current.MainWindow as MetroWindow);

                DisplayLogo displayLogo = dbContext.DisplayLogo.FirstOrDefault(x => x.DisplayLogoID == SelectedDisplayLogo.Id);
                // If the row no longer exists, nothing is written and the dialog stays open.
                if (displayLogo != null)
                {
                    // The entry's own row is excluded from the name check. Example: editing logo 5
                    // named Front and keeping that name matches only row 5, so the count is 0 and
                    // the save proceeds; renaming it to a name held by logo 7 counts 1 and is
                    // refused.
                    if (dbContext.DisplayLogo.Where(x => x.DisplayLogoName == IpressDisplayLogo.DisplayLogoName.Trim()).Count(x => x.DisplayLogoID != SelectedDisplayLogo.Id) != 0)
                    {
                        await metroWindow.ShowMessageAsync(Application.Current.FindResource("Attention") as string,
                                                           "A display logo with name " + IpressDisplayLogo.DisplayLogoName.Trim() + " already exists! Please choose the modify option for " + IpressDisplayLogo.DisplayLogoName.Trim() + " or change name of this display logo.", MessageDialogStyle.Affirmative);
                        // Leaving here without SetEditMode keeps the dialog open so the user can
                        // change the name.
                        return;
                    }
                    // Names are stored trimmed, which keeps the trimmed comparisons in both
                    // duplicate checks consistent.
                    displayLogo.DisplayLogoName = IpressDisplayLogo.DisplayLogoName.Trim();
                    displayLogo.Note = IpressDisplayLogo.Note;
                    displayLogo.DisplayLogoBinary = IpressDisplayLogo.DisplayLogoBinary;

                    try
                    {
                        dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                    }
                    catch (Exception exception)
                    {
                        await metroWindow.ShowMessageAsync(Application.Current.FindResource("MsgErrorTitle") as string,
                                                           exception.ToString(), MessageDialogStyle.Affirmative);
                    }
                    finally
                    {
                        // Reached after a successful or failed submit, reloading the list and
                        // closing the dialog either way.
                        SetEditMode(EditMode.MakeSelection);
                    }
                }
            }
        }

        public ICommand ModifySelectedDisplayLogoCommand
        {
            get
            {
                return _modifySelectedDisplayLogoCommand ?? (_modifySelectedDisplayLogoCommand =
                           new RelayCommand(ModifySelectedDisplayLogoAction,
                                            param => CanExecuteModifySelectedDisplayLogoCommand));
            }
        }

        private bool CanExecuteModifySelectedDisplayLogoCommand
        {
            get { return SelectedDisplayLogo != null; }
        }

        /// <summary>
        /// Edits a copy so that cancelling leaves the list entry unchanged.
        /// </summary>
        public void ModifySelectedDisplayLogoAction(object obj)
        {
            // IsModified is assigned last because the name and image setters above set it to true.
            // That leaves the save command disabled until the user changes something.
            IpressDisplayLogo = new iPressDisplayLogo
            {
                DisplayLogoName = SelectedDisplayLogo.DisplayLogoName,
                DisplayLogoBinary = SelectedDisplayLogo.DisplayLogoBinary,
                Note = SelectedDisplayLogo.Note,
                CanDelete = SelectedDisplayLogo.CanDelete,
                IsModified = false
            };

            SetEditMode(EditMode.Modify);
        }

        public ICommand NewDisplayLogoCommand
        {
            get
            {
                return _newDisplayLogoCommand ?? (_newDisplayLogoCommand =
                           new RelayCommand(AddDisplayLogoAction, param => CanExecuteAddDisplayLogo));
            }
        }

        /// <summary>
        /// Checks run in order: the null and length checks come before the Trim and BitmapHelper
        /// calls that would otherwise read a null item, name or byte array.
        /// </summary>
        private bool CanExecuteAddDisplayLogo
        {
            get
            {
                if (IpressDisplayLogo == null) return false;
                if (IpressDisplayLogo.DisplayLogoName.Trim() == string.Empty) return false;
                if (IpressDisplayLogo.DisplayLogoBinary == null) return false;
                // An empty array is what SelectBitmapAction stores after a failed load, so a
                // failed file pick keeps this command disabled.
                if(IpressDisplayLogo.DisplayLogoBinary.Length == 0) return false;
                if (BitmapHelper.BitmapToByteArray(IpressDisplayLogo.DisplayLogoBinary) == null) return false;

                return true;
            }
        }

        /// <summary>
        /// Inserts a new row from the dialog's trimmed name, note and image, unless the name is
        /// already taken.
        /// </summary>
        public async void AddDisplayLogoAction(object obj)
        {
            using (ZenmebexDatabaseDataContext dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                MetroWindow metroWindow = (Application.Current.MainWindow as MetroWindow);
                var settings = new MetroDialogSettings
                {
                    AffirmativeButtonText = "OK"
                };

                // Creating has no existing row to exclude, so any stored logo with the same
                // trimmed name blocks the insert.
                if (dbContext.DisplayLogo.Count(x => x.DisplayLogoName == IpressDisplayLogo.DisplayLogoName.Trim()) != 0)
                {
                    await metroWindow.ShowMessageAsync(Application.Current.FindResource("Attention") as string,
                                                       "A display logo with name " + IpressDisplayLogo.DisplayLogoName.Trim() + " already exists! Please choose the modify option for " + IpressDisplayLogo.DisplayLogoName.Trim() + " or change name of this display logo.", MessageDialogStyle.Affirmative, settings);
                    return;
                }

                DisplayLogo displayLogo = new DisplayLogo
                {
                    DisplayLogoName = IpressDisplayLogo.DisplayLogoName.Trim(),
                    Note = IpressDisplayLogo.Note,
                    DisplayLogoBinary = IpressDisplayLogo.DisplayLogoBinary
                };
                // The insert only takes effect on the SubmitChanges below; a failure there leaves
                // nothing stored.
                dbContext.DisplayLogo.InsertOnSubmit(displayLogo);

                try
                {
                    dbContext.SubmitChanges(ConflictMode.FailOnFirstConflict);
                }
                catch (Exception exception)
                {
                    await metroWindow.ShowMessageAsync(Application.Current.FindResource("MsgErrorTitle") as string,
                                                       exception.ToString(), MessageDialogStyle.Affirmative);
                }
                finally
                {
                    // As with edit and delete, the view returns to selection mode even when the
                    // submit failed.
                    SetEditMode(EditMode.MakeSelection);
                }
            }
        }

        public ICommand CancelModifySelectedDisplayLogoCommand
        {
            get
            {
                return _cancelModifySelectedDisplayLogoCommand ??
                       (_cancelModifySelectedDisplayLogoCommand = new RelayCommand(CancelModifyAction, param => true));
            }
        }

        /// <summary>
        /// Discards the dialog's copy by returning to selection mode; nothing is written.
        /// </summary>
        public void CancelModifyAction(object obj)
        {
            SetEditMode(EditMode.MakeSelection);
        }

        public ICommand SelectBitmap
        {
            get
            {
                return _selectBitmap ??
                       (_selectBitmap = new RelayCommand(SelectBitmapAction, param => CanExecuteSelectBitmap));
            }
        }

        private bool CanExecuteSelectBitmap
        {
            get { return true; }
        }

        /// <summary>
        /// Loads a file chosen by the user into the dialog's item as image bytes and uses the file
        /// name as the logo name.
        /// </summary>
        public void SelectBitmapAction(object obj)
        {
            OpenFileDialog ofd = new OpenFileDialog
            {
                Filter = "bmp files (*.bmp)|*.bmp|All files (*.*)|*.*"
            };
            var result = ofd.ShowDialog();
            try
            {
                // ShowDialog returns a nullable bool; a cancelled or closed dialog gives false or
                // null, and both leave the item unchanged.
                if (result.GetValueOrDefault())
                {
                    // The using disposes the Bitmap as soon as the bytes are copied. The cast
                    // throws for an image that is not a Bitmap, which sends control to the catch
                    // below.
                    using (var displayLogoBitmap = (Bitmap)Image.FromFile(ofd.FileName, true))
                    {
                        IpressDisplayLogo.DisplayLogoBinary = (byte[])new ImageConverter().ConvertTo(displayLogoBitmap, typeof(byte[]));
                    }
                    // The name is set only after the image loads. Example: a file at
                    // C:\logos\Front.bmp sets the name to Front.
                    IpressDisplayLogo.DisplayLogoName = Path.GetFileNameWithoutExtension(ofd.FileName);
                }
            }
            catch
            {
                // On any failure the image becomes an empty array. The preview then shows nothing
                // and the add command stays disabled, while the name keeps its previous value.
                IpressDisplayLogo.DisplayLogoBinary = new byte[]{};
            }
        }

        #endregion
    }
}
