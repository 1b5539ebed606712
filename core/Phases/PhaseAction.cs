/*
 * Names a phase action and its identifier, both serialized as XML attributes.
 */
namespace iPressNG2016.Desktop
{

  public class PhaseAction
  {
    [System.Xml.Serialization.XmlAttribute]
    public int Ident { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string Name { get; set; } = ""; 
  }
}
