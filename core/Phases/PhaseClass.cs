namespace iPressNG2016.Desktop
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using iPressNG2016.Desktop.PhaseModel;

    /// <summary>
    /// Where a phase stands in a state table; stored by name in the Phase table.
    /// </summary>
    public enum PhaseType_t
    {
        Start,
        Open,
        Close,
        Error
    }

    /// <summary>
    /// A phase definition as it is stored as XML: its name and description, its type, the actions
    /// it runs in order and the parameters they use.
    /// </summary>
    public class PhaseClass
    {
        [XmlAttribute]
        public PhaseType_t Phasetype { get; set; }

        public PhaseGeneralInformation GeneralInformation { get; set; } = new PhaseGeneralInformation();

        [XmlArrayItem("Action")]
        public List<PhaseAction> Actions { get; set; } = new List<PhaseAction>();

        [XmlArrayItem("Parameter")]
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();
    }

    public class PhaseGeneralInformation
    {
        [XmlAttribute]
        public string Name { get; set; } = "";

        [XmlAttribute]
        public string Description { get; set; } = "";
    }
}
