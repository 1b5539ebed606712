namespace iPressNG2016.Desktop.View
{
    using System.Windows;

    /// <summary>
    /// Asks for the range of history entries and the CSV file to export them to. The caller reads
    /// and checks the three text boxes after ShowDialog returned true.
    /// </summary>
    public partial class ExportPromptDialog
    {
        public ExportPromptDialog()
        {
            InitializeComponent();
        }

        private void btn_Export_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
