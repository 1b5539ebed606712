/*
 * Shows a dialog where the user edits service report details, and hands the edited values back to
 * the caller once Continue is pressed.
 */
namespace iPressNG2016.Desktop
{
    public struct ServiceReportParameter
    {
        public string Filename { get; set; }
        public string Company { get; set; }
        public string Originator { get; set; }
        public string Project { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Interaction logic for ServicelogDialog.xaml
    /// </summary>
    public partial class ServicelogDialog
    {
        public ServiceReportParameter Parameter { get; set; }

        public ServicelogDialog(ServiceReportParameter parameter)
        {
            InitializeComponent();
            Parameter = parameter;
            // Parameter is a struct, so DataContext holds its own boxed copy, and Parameter
            // changes only when Continue copies that box back.
            DataContext = Parameter;
        }

        private void btn_Continue_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Closing the dialog any other way leaves Parameter as it was passed in.
            Parameter = (ServiceReportParameter)DataContext;
            DialogResult = true;
            Close();
        }

        private void MetroWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window window = System.Windows.Application.Current.MainWindow;
            // Centres the dialog on the main window: with a main Left of 100, a main Width of 1000
            // and a dialog ActualWidth of 400, Left is 100 + 300 = 400.
            Left = window.Left + (window.Width - this.ActualWidth) / 2;
            Top = window.Top + (window.Height - this.ActualHeight) / 2;
        }
    }
}
