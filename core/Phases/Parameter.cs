/*
 * Describes a parameter by identifier, name and default value, each serialized as an XML
 * attribute.
 */
namespace iPressNG2016.Desktop.PhaseModel
{
  public class Parameter
  {
    [System.Xml.Serialization.XmlAttribute]
    public int Ident { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string Name { get; set; } = "";
    [System.Xml.Serialization.XmlAttribute]
    public double DefaultValue { get; set; }
  }
}
