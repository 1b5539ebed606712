/*
 * Code-behind for a device-configuration database mask that, once its header loads, hides one of
 * two control sets depending on the DeviceData flag (default false).
 */
using System.Windows;
using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for DatabaseMaskDeviceConfiguration.xaml
    /// </summary>
    public partial class DatabaseMaskDeviceConfiguration : UserControl
    {
        public bool DeviceData
        {
            get { return (bool)GetValue(DeviceDataProperty); }
            set { SetValue(DeviceDataProperty, value); }
        }

        public static readonly DependencyProperty DeviceDataProperty =
            DependencyProperty.Register("DeviceData", typeof(bool), typeof(DatabaseMaskDeviceConfiguration), new PropertyMetadata(false));

        public DatabaseMaskDeviceConfiguration()
        {
            InitializeComponent();
            
        }

        private void info_header_Loaded(object sender, RoutedEventArgs e)
        {
            // True hides the info header and the display-logo combo box and label. False hides the
            // production-mode control and its header. This runs only on Loaded and nothing
            // re-shows a collapsed control, so the flag must be set before loading.
            if (DeviceData)
            {
                InfoHeader.Visibility = Visibility.Collapsed;
                DisplayLogoCombo.Visibility = Visibility.Collapsed;
                DisplayLogoLabel.Visibility = Visibility.Collapsed;
            }
            else
            {
                ProductionMode.Visibility = Visibility.Collapsed;
                ProductionModeHeader.Visibility = Visibility.Collapsed;


            }
        }
    }
}
