/*
 * Code-behind for a user control that collapses its InfoHeader element when the bool DeviceData
 * dependency property, false by default, is true at the time a Loaded handler runs.
 */
using System.Windows;
using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for DatabaseMaskPressDataProfile.xaml
    /// </summary>
    public partial class DatabaseMaskPressDataProfile : UserControl
    {
        public static readonly DependencyProperty DeviceDataProperty
            = DependencyProperty.Register("DeviceData", typeof(bool), typeof(DatabaseMaskPressDataProfile), new PropertyMetadata(false));

        public DatabaseMaskPressDataProfile()
        {
            InitializeComponent();
        }

        public bool DeviceData
        {
            get { return (bool)GetValue(DeviceDataProperty); }
            set { SetValue(DeviceDataProperty, value); }
        }

        private void info_header_Loaded(object sender, RoutedEventArgs e)
        {
            // Read only here, so a later change of DeviceData has no effect, and nothing ever
            // makes the header visible again.
            if (DeviceData)
            {
                this.InfoHeader.Visibility = Visibility.Collapsed;
            }
        }
    }
}
