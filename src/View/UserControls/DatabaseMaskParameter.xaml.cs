/*
 * Code-behind for a WPF user control for choosing a stored parameter set and one of its revisions.
 * It can load that revision, store the name and note, delete a revision together with its
 * dependent records, and filter the parameter list. Loading and storing fill or read the name and
 * note text boxes but hand the real work to whoever subscribes to SelectedRevisionChanged and
 * StoreParameter. Deletion asks for confirmation in a MahApps dialog and runs the database cascade
 * on a worker task. It then re-selects the template list and calls RefreshDatabase on the view
 * model in DataContext. Filtering installs FilterPredicate on the default collection view of
 * ComboParameterTemplatelist's items, and the predicate reads the filterSAPID field.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MahApps.Metro.Controls.Dialogs;
using iPressNG2016.Desktop.Database;
using iPressNG2016.Desktop.Database.Models;
using Microsoft.Win32;
using ExtensionMethods;

// ReSharper disable PossibleNullReferenceException
// ReSharper disable SpecifyACultureInStringComparison

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaktionslogik für DatabaseMaskParameter.xaml
    /// </summary>
    public partial class DatabaseMaskParameter
    {
        #region Define Event Handler

        public delegate void ValueChangedEventHandler(object sender, ParameterRevisionEventArgs e);
        /// <summary>
        /// Raised by the load button with a ParameterRevisionID, or -1 when the lookup failed, so
        /// subscribers must handle -1.
        /// </summary>
        public event ValueChangedEventHandler SelectedRevisionChanged;

        public delegate void StoreParameterEventHandler(object sender, StoreParameterEventArgs e);
        /// <summary>
        /// Raised by the store button with the current texts of the name and note boxes.
        /// </summary>
        public event StoreParameterEventHandler StoreParameter;

        #endregion

        /// <summary>
        /// Implements the constructor of the user control
        /// </summary>
        public DatabaseMaskParameter()
        {
            InitializeComponent();
        }

        #region Methods

        private void Button_LoadParameterRevision_Click(object sender, RoutedEventArgs e)
        {
            // Without a subscriber the click does nothing, not even filling the text boxes.
            if (SelectedRevisionChanged != null)
            {
                int id;
                try
                {
                    // With no selection the cast yields null and .Parameter throws, which the
                    // catch turns into id -1; the text boxes may already be filled when a later
                    // step fails.
                    DatabaseParameterName.Text = ((ParameterRevision) CbLoadParameterSetRevision.SelectedItem).Parameter.ParameterSAPID;
                    DatabaseParameterNote.Text = ((ParameterRevision) CbLoadParameterSetRevision.SelectedItem).Parameter.Note;
                    using (var ctx = ViewModel.ZenmebexDatabaseViewModel.DatabaseContext())
                    {
                        // Finds the default revision that has no tool and the same ParameterID and
                        // revision number as the selection; for example, ParameterID 7 and
                        // revision 3 give the row with 7, 3, IsDefault true and ToolID null. First
                        // throws when no row matches, which also leads to -1.
                        id = ctx.ParameterRevision.Where(x => x.ParameterID == ((ParameterRevision)CbLoadParameterSetRevision.SelectedItem).ParameterID)
                            .Where(x => x.IsDefault == true)
                            .Where(x => x.ToolID == null)
                            .Where(x => x.ParameterRevision1 == ((ParameterRevision) CbLoadParameterSetRevision.SelectedItem).ParameterRevision1).First()
                            .ParameterRevisionID;
                    }
                }
                catch
                {
                    id = -1;
                }
                SelectedRevisionChanged(this, new ParameterRevisionEventArgs(id));
            }
        }
        
        private void Button_StoreParameter_Click(object sender, RoutedEventArgs e)
        {
            if (StoreParameter != null)
            {
                StoreParameter(this, new StoreParameterEventArgs(DatabaseParameterName.Text, DatabaseParameterNote.Text));
            }
        }
        #endregion

        private void combo_parameter_templatelist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selects the first revision entry when there is one, and clears the selection
            // otherwise.
            if (CbLoadParameterSetRevision.Items.Count != 0)
            {
                CbLoadParameterSetRevision.SelectedIndex = 0;
            }
            else
            {
                CbLoadParameterSetRevision.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Refresh the template listbox 
        /// </summary>
        public void RefreshTemplateListSelection()
        {
            var i = ComboParameterTemplatelist.SelectedIndex;
            // Going through -1 and back forces selection-change notifications even though the
            // index ends where it started; when nothing was selected (i is -1), neither assignment
            // changes anything.
            ComboParameterTemplatelist.SelectedIndex = -1;
            ComboParameterTemplatelist.SelectedIndex = i;
        }

        private async void Button_DeleteParameterRevision_Click(object sender, RoutedEventArgs e)
        {
            var mainWindow = Application.Current.MainWindow as MahApps.Metro.Controls.MetroWindow;
            var mySettings = new MetroDialogSettings()
            {
                AffirmativeButtonText = (string)Application.Current.FindResource("Yes"),
                NegativeButtonText = (string)Application.Current.FindResource("No"),
            };

            var selectedParameterSet = (ParameterRevision) CbLoadParameterSetRevision.SelectedItem;
            var selectedParameter= selectedParameterSet.Parameter;

            var resultYes = await mainWindow.ShowMessageAsync((string)Application.Current.FindResource("Attention"), $"The revision {selectedParameterSet.ParameterRevision1.ToString()} of the parameter set {selectedParameter.ParameterSAPID} will be de deleted permanently! Continue?",
                MessageDialogStyle.AffirmativeAndNegative, mySettings);
            // Only an explicit Negative answer stops here; nothing has been deleted at this point.
            if (resultYes == MessageDialogResult.Negative)
            {
                return;
            }
            // Only the id crosses into the worker task, where a fresh context loads its own copy
            // of the row.
            var selecedParameterSetId = selectedParameterSet.ParameterRevisionID;
            ProgressDialogController dbSuccessDialogController = null;
            try
            {
                dbSuccessDialogController = await mainWindow.ShowProgressAsync((string)Application.Current.FindResource("MsgWaitTitle"), $"Delete revision {selectedParameterSet.ParameterRevision1.ToString()} of the parameter set {selectedParameterSet.Parameter.ParameterSAPID}", false, null);
                // Indeterminate, because the delete reports no step count.
                dbSuccessDialogController.SetIndeterminate();
                await System.Threading.Tasks.Task.Delay(200);
                // The database work runs on the thread pool, so the UI stays responsive while the
                // dialog shows.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    using (var kDatabaseDataContext = ViewModel.ZenmebexDatabaseViewModel.DatabaseContext())
                    {
                        ParameterRevision parameterRevision2Delete = kDatabaseDataContext.ParameterRevision.FirstOrDefault(x => x.ParameterRevisionID == selecedParameterSetId);

                        // If the row is already gone, nothing is queued and SubmitChanges below
                        // has nothing to commit.
                        if (parameterRevision2Delete != null)
                        {
                            // For each tool profile, dependent rows are queued before their
                            // parents: profile data, then each timeout with its type and position,
                            // then the timeout set, parameterization, phases, state table and
                            // finally the tool profile itself.
                            foreach (ToolProfile toolProfile in parameterRevision2Delete.ToolProfile)
                            {
                                kDatabaseDataContext.CurrentProfile.DeleteOnSubmit(toolProfile.ProfileParameterization.CurrentProfile);
                                kDatabaseDataContext.PressureProfile.DeleteOnSubmit(toolProfile.ProfileParameterization.PressureProfile);
                                kDatabaseDataContext.PressDataProfile.DeleteOnSubmit(toolProfile.ProfileParameterization.PressDataProfile);
                                foreach (Timeout toimeout in toolProfile.ProfileParameterization.TimeoutSetProfile.Timeout)
                                {
                                    kDatabaseDataContext.TimeoutType.DeleteOnSubmit(toimeout.TimeoutType);
                                    kDatabaseDataContext.TimeoutPosition.DeleteOnSubmit(toimeout.TimeoutPosition);
                                    kDatabaseDataContext.Timeout.DeleteOnSubmit(toimeout);
                                }
                                kDatabaseDataContext.TimeoutSetProfile.DeleteOnSubmit(toolProfile.ProfileParameterization.TimeoutSetProfile);
                                kDatabaseDataContext.ProfileParameterization.DeleteOnSubmit(toolProfile.ProfileParameterization);
                                kDatabaseDataContext.Phase.DeleteAllOnSubmit(toolProfile.StateTable.Phase);
                                kDatabaseDataContext.StateTable.DeleteOnSubmit(toolProfile.StateTable);
                                kDatabaseDataContext.ToolProfile.DeleteOnSubmit(toolProfile);
                            }
                            // The general parameterization's child records are queued first, then
                            // the parameterization and then the revision.
                            kDatabaseDataContext.DeviceConfiguration.DeleteOnSubmit(parameterRevision2Delete.GeneralParameterization.DeviceConfiguration);
                            kDatabaseDataContext.RealTimeClock.DeleteOnSubmit(parameterRevision2Delete.GeneralParameterization.RealTimeClock);
                            kDatabaseDataContext.PressDataGeneral.DeleteOnSubmit(parameterRevision2Delete.GeneralParameterization.PressDataGeneral);
                            kDatabaseDataContext.BatteryData.DeleteOnSubmit(parameterRevision2Delete.GeneralParameterization.BatteryData);
                            kDatabaseDataContext.TimeoutSetGeneral.DeleteOnSubmit(parameterRevision2Delete.GeneralParameterization.TimeoutSetGeneral);
                            kDatabaseDataContext.CurrentGeneral.DeleteOnSubmit(parameterRevision2Delete.GeneralParameterization.CurrentGeneral);
                            kDatabaseDataContext.PressureGeneral.DeleteOnSubmit(parameterRevision2Delete.GeneralParameterization.PressureGeneral);
                            kDatabaseDataContext.AccessCode.DeleteOnSubmit(parameterRevision2Delete.GeneralParameterization.AccessCode);
                            kDatabaseDataContext.GeneralParameterization.DeleteOnSubmit(parameterRevision2Delete.GeneralParameterization);
                            kDatabaseDataContext.ParameterRevision.DeleteOnSubmit(parameterRevision2Delete);

                            // Passes the UI-side objects taken from the combo box to
                            // DetachParameterRevision.
                            selectedParameter.DetachParameterRevision(selectedParameterSet);

                            // Deletes the parent parameter when this was its only revision; for
                            // example, a parameter with revisions 1 and 2 keeps existing after 2
                            // is deleted (count 1), but one with only revision 2 is queued for
                            // deletion (count 0).
                            if (parameterRevision2Delete.Parameter.ParameterRevision.Count(x => x.ParameterRevisionID != parameterRevision2Delete.ParameterRevisionID) == 0)
                            {
                                kDatabaseDataContext.Parameter.DeleteOnSubmit(parameterRevision2Delete.Parameter);
                            }
                        }
                        // Commits all queued deletes in one call; an exception here propagates out
                        // of Task.Run into the catch below.
                        kDatabaseDataContext.SubmitChanges();
                    }
                });
            }
            catch (Exception x)
            {
                // The controller is still null when ShowProgressAsync itself failed.
                if (dbSuccessDialogController != null)
                {
                    await dbSuccessDialogController.CloseAsync();
                }
                // Shows the full exception text, including its stack trace.
                await mainWindow.ShowMessageAsync((string)Application.Current.FindResource("MsgErrorTitle"), x.ToString(), MessageDialogStyle.Affirmative);
            }
            finally
            {
                // Runs after both success and error; a dialog the catch already closed is not
                // closed a second time.
                if (dbSuccessDialogController != null && dbSuccessDialogController.IsOpen)
                {
                    await dbSuccessDialogController.CloseAsync();
                }
                // Runs after both success and failure, so the revision combo and the view model's
                // data are reloaded either way.
                RefreshTemplateListSelection();
                ((iPressNG2016.Desktop.ViewModel.ZenmebexDatabaseViewModel)DataContext).RefreshDatabase();
            }
        }
        /// <summary>
        /// Splits the filter on single spaces and keeps a Parameter only when every term occurs in
        /// its SAPID, ignoring case. A term missing from the SAPID may instead match the Note when
        /// the include-note box is checked. For example, "AB 12" keeps SAPID "ab-12x", while SAPID
        /// "AB-7" with note "v12" passes only with the box checked. Items that are not Parameter
        /// are always hidden.
        /// </summary>
        private bool FilterPredicate(object obj)
        {
            if (!(obj is Parameter item))
                return false;
            var splitString = filterSAPID.Split(' ');
            foreach (var filterstring in splitString)
            {
                if (item.ParameterSAPID.Contains(filterstring, StringComparison.OrdinalIgnoreCase) == false)
                {
                    if (cbFilterIncludeNote.IsChecked != true ||
                        item.Note == null || 
                        item.Note.Contains(filterstring, StringComparison.OrdinalIgnoreCase) == false)
                        return false;
                }
            }
            return true;
        }

        private void filterSAPID_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning Filter refreshes the view with the previous text, so the explicit Refresh
            // after updating filterSAPID is what applies the new text.
            CollectionViewSource.GetDefaultView(ComboParameterTemplatelist.ItemsSource).Filter =
                FilterPredicate;
            filterSAPID = ((TextBox) sender).Text;
            CollectionViewSource.GetDefaultView(ComboParameterTemplatelist.ItemsSource).Refresh();
        }
        /// <summary>
        /// Current filter text that FilterPredicate reads; it is updated only by
        /// filterSAPID_TextChanged.
        /// </summary>
        string filterSAPID = "";

        private void cbFilterIncludeNote_Click(object sender, RoutedEventArgs e)
        {
            // Persists the application settings before the filter is reapplied.
            Properties.Settings.Default.Save();
            // Reapplies the predicate so a change to the include-note option takes effect at once.
            CollectionViewSource.GetDefaultView(ComboParameterTemplatelist.ItemsSource).Filter =
                FilterPredicate;
            CollectionViewSource.GetDefaultView(ComboParameterTemplatelist.ItemsSource).Refresh();
        }
    }
}
