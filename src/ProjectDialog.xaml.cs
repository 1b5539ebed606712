namespace iPressNG2016.Desktop
{
    using System.Windows;

    using ExtensionMethods;
    using iPressNG16.core.DeviceModel;

    /// <summary>
    /// Shows and edits the project fields of the tool's project data (name, company, operator,
    /// client, remark). On OK they are stored in the device model's projectData, which the caller
    /// then writes to the tool; Cancel leaves the model as it was.
    /// </summary>
    public partial class ProjectDialog
    {
        private readonly DeviceModelNG2016 _deviceModel;

        public ProjectDialog(DeviceModelNG2016 deviceModel)
        {
            InitializeComponent();
            _deviceModel = deviceModel;

            var data = deviceModel.projectData;
            ProjectName.Text = FieldText(data.ProjectName);
            ProjectCompany.Text = FieldText(data.ProjectCompany);
            ProjectOperator.Text = FieldText(data.ProjectOperator);
            ProjectClient.Text = FieldText(data.ProjectClient);
            ProjectRemark.Text = FieldText(data.ProjectRemark);
        }

        /// <summary>
        /// The text of a fixed-length field: NUL and the erased-memory fill U+00FF are left out.
        /// </summary>
        private static string FieldText(char[] field)
        {
            return new string(field).Replace("\0", string.Empty).Replace("\u00FF", string.Empty);
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            var data = _deviceModel.projectData;
            data.ProjectName = ProjectName.Text.StringToCharArray(data.ProjectName.Length);
            data.ProjectCompany = ProjectCompany.Text.StringToCharArray(data.ProjectCompany.Length);
            data.ProjectOperator = ProjectOperator.Text.StringToCharArray(data.ProjectOperator.Length);
            data.ProjectClient = ProjectClient.Text.StringToCharArray(data.ProjectClient.Length);
            data.ProjectRemark = ProjectRemark.Text.StringToCharArray(data.ProjectRemark.Length);
            _deviceModel.projectData = data;
            DialogResult = true;
            Close();
        }
    }
}
