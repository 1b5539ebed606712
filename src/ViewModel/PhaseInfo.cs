namespace iPressNG2016.Desktop.ViewModel
{
    using System.ComponentModel;
    using System.Xml.Linq;

    /// <summary>
    /// A phase as the phase screen lists and edits it. Setting any value marks it modified, so a
    /// copy made with an initializer that ends with IsModified = false becomes modified only by a
    /// later edit.
    /// </summary>
    public class PhaseInfo : INotifyPropertyChanged
    {
        private int _id;
        private string _phaseName = "";
        private string _note = "";
        private PhaseType_t _phaseType;
        private XElement _definition;
        private bool _isModified;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get { return _id; } set { _id = value; Changed(nameof(Id)); } }

        public string PhaseName { get { return _phaseName; } set { _phaseName = value; Changed(nameof(PhaseName)); } }

        public string Note { get { return _note; } set { _note = value; Changed(nameof(Note)); } }

        public PhaseType_t PhaseType { get { return _phaseType; } set { _phaseType = value; Changed(nameof(PhaseType)); } }

        /// <summary>
        /// The phase's XML definition, a serialised PhaseClass.
        /// </summary>
        public XElement Definition { get { return _definition; } set { _definition = value; Changed(nameof(Definition)); } }

        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsModified))); }
        }

        private void Changed(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            IsModified = true;
        }
    }
}
