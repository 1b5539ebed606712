using System.Windows;
using System.Windows.Controls;

namespace iPressNG2016.Desktop {
    /// <summary>
    /// Interaktionslogik für AboutDialog.xaml
    /// </summary>
    public partial class AboutDialog {
        public AboutDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// Centers the window when it has fully loaded.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e) {
            // Centering uses the main window's Width and Height together with this dialog's
            // ActualWidth and ActualHeight, which are only final after load. For example, a main
            // window 1000 wide at Left 100 and a dialog 400 wide give Left 400.
            Window window = Application.Current.MainWindow;
            Left = window.Left + ((window.Width - ActualWidth) / 2);
            Top = window.Top + ((window.Height - ActualHeight) / 2);
        }
    }
}
