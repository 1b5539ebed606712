/*
 * Code-behind for an access-code database mask whose DeviceData flag (default false) hides the
 * info header when it is true.
 */
using System.Windows;
using System.Windows.Controls;

namespace iPressNG2016.Desktop.View.UserControls
{
    /// <summary>
    /// Interaction logic for DatabaseMaskAccessCode.xaml
    /// </summary>
    public partial class DatabaseMaskAccessCode : UserControl
    {
        public bool DeviceData
        {
            get { return (bool)GetValue(DeviceDataProperty); }
            set { SetValue(DeviceDataProperty, value); }
        }

        public static readonly DependencyProperty DeviceDataProperty =
            DependencyProperty.Register("DeviceData", typeof(bool), typeof(DatabaseMaskAccessCode), new PropertyMetadata(false));

        public DatabaseMaskAccessCode()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// DeviceData is read only here, when the header loads. No change callback is registered,
        /// so setting it afterwards neither hides nor shows the header.
        /// </summary>
        private void info_header_Loaded(object sender, RoutedEventArgs e)
        {
            if (DeviceData) InfoHeader.Visibility = Visibility.Collapsed;
        }
    }
}
