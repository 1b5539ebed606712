using System.Windows;
using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for DatabaseMaskBatteryData.xaml
    /// </summary>
    public partial class DatabaseMaskBatteryData : UserControl
    {
        /// <summary>
        /// True when the mask shows a tool's own data; it defaults to false.
        /// </summary>
        public bool DeviceData
        {
            get { return (bool)GetValue(DeviceDataProperty); }
            set { SetValue(DeviceDataProperty, value); }
        }

        public static readonly DependencyProperty DeviceDataProperty =
            DependencyProperty.Register("DeviceData", typeof(bool), typeof(DatabaseMaskBatteryData), new PropertyMetadata(false));

        public DatabaseMaskBatteryData()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// DeviceData is read only when the header loads; changing it later does not restore the
        /// header.
        /// </summary>
        private void info_header_Loaded(object sender, RoutedEventArgs e)
        {
            if (DeviceData) InfoHeader.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// A change to any number or to the battery type recomputes the remaining service
        /// intervals; DataContext must be a ZenmebexDBGeneralParameterization or the cast throws.
        /// </summary>
        private void NumericUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double?> e)
        {
            ((Database.Models.ZenmebexDBModel.ZenmebexDBGeneralParameterization)DataContext).UpdateRemainingIntervals();
        }

        private void BatteryTypeValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((Database.Models.ZenmebexDBModel.ZenmebexDBGeneralParameterization)DataContext).UpdateRemainingIntervals();
        }
    }
}
