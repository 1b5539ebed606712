namespace iPressNG2016.Desktop
{
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Spreadsheet;
    using Parameter = iPressNG2016.Desktop.PhaseModel.Parameter;

    /// <summary>
    /// Reads a phase from one worksheet of a phase workbook. Column A of a row names what the row
    /// holds, the next columns hold its values:
    /// "Name" | name; "Beschreibung" | description; "Aktion" | ident | name;
    /// "Parameter" | ident | name | default value. Other rows (headings, notes) are left out;
    /// actions and parameters keep the order of their rows.
    /// </summary>
    public static class PhaseReader
    {
        public static PhaseClass ReadPhase(WorkbookPart workbookPart, Worksheet worksheet)
        {
            var phase = new PhaseClass();
            foreach (var row in worksheet.Descendants<Row>())
            {
                var cells = new string[4];
                foreach (var cell in row.Elements<Cell>())
                {
                    var column = ColumnIndex(cell.CellReference?.Value);
                    if (column < cells.Length) cells[column] = CellText(workbookPart, cell);
                }

                switch (cells[0]?.Trim())
                {
                    case "Name":
                        phase.GeneralInformation.Name = cells[1] ?? "";
                        break;
                    case "Beschreibung":
                        phase.GeneralInformation.Description = cells[1] ?? "";
                        break;
                    case "Aktion":
                        phase.Actions.Add(new PhaseAction { Ident = int.Parse(cells[1], CultureInfo.InvariantCulture), Name = cells[2] ?? "" });
                        break;
                    case "Parameter":
                        phase.Parameters.Add(new Parameter
                        {
                            Ident = int.Parse(cells[1], CultureInfo.InvariantCulture),
                            Name = cells[2] ?? "",
                            DefaultValue = string.IsNullOrEmpty(cells[3]) ? 0 : double.Parse(cells[3], CultureInfo.InvariantCulture)
                        });
                        break;
                }
            }

            return phase;
        }

        /// <summary>
        /// The phase as the XML element the Phase table stores; FromXElement&lt;PhaseClass&gt;
        /// reads it back.
        /// </summary>
        public static XElement ToXElement(PhaseClass phase)
        {
            var document = new XDocument();
            using (var writer = document.CreateWriter())
            {
                var namespaces = new XmlSerializerNamespaces();
                namespaces.Add("", "");
                new XmlSerializer(typeof(PhaseClass)).Serialize(writer, phase, namespaces);
            }

            return document.Root;
        }

        /// <summary>
        /// Zero-based column of a reference such as "C7".
        /// </summary>
        private static int ColumnIndex(string cellReference)
        {
            var index = 0;
            foreach (var c in (cellReference ?? "A").TakeWhile(char.IsLetter))
                index = index * 26 + (char.ToUpperInvariant(c) - 'A' + 1);
            return index - 1;
        }

        private static string CellText(WorkbookPart workbookPart, Cell cell)
        {
            if (cell.DataType?.Value == CellValues.InlineString)
                return cell.InlineString?.InnerText;

            var value = cell.CellValue?.Text;
            if (value != null && cell.DataType?.Value == CellValues.SharedString)
                return workbookPart.SharedStringTablePart.SharedStringTable
                    .Elements<SharedStringItem>().ElementAt(int.Parse(value, CultureInfo.InvariantCulture)).InnerText;
            return value;
        }
    }
}
