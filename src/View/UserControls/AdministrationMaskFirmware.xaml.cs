using System.Windows;
using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for AdministrationMaskFirmware.xaml; the view creates its
    /// <see cref="FirmwareViewModel"/>.
    /// </summary>
    public partial class AdministrationMaskFirmware : UserControl
    {
        public AdministrationMaskFirmware()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A tree's selection cannot be bound, so it is handed to the view model here.
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ((FirmwareViewModel)DataContext).SelectedFirmwareRevision = e.NewValue as FirmwareViewModel.iPressFirmwareRevision;
        }
    }
}
