/*
 * Tests reading phase definitions from Excel workbooks and their XML round trip. MakeWorkbook
 * writes a real .xlsx file into the temp folder, and ReadAsTheScreenDoes opens it and turns every
 * sheet except three catalogue sheets into a PhaseInfo through PhaseReader. The tests then check
 * names, notes, actions, parameters and the phase type. Each test deletes its file in finally, so
 * a failed assertion leaves no file behind.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Spreadsheet;
    using ExtensionMethods;
    using Parameter = iPressNG2016.Desktop.PhaseModel.Parameter;
    using iPressNG2016.Desktop.ViewModel;
    using Xunit;

    public class PhaseTests
    {
        /// <summary>
        /// A workbook as Excel writes it: text in the shared string table, numbers as numbers,
        /// cells only where there is a value. Rows are given as cell values from column A on; null
        /// leaves the cell out.
        /// </summary>
        private static string MakeWorkbook(params (string Name, object[][] Rows)[] sheets)
        {
            // A random file name per call keeps workbooks from different tests apart.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            using (var document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook(new Sheets());
                var strings = new List<string>();
                // Sheet ids start at 1 and rise by one for each sheet.
                uint sheetId = 1;
                foreach (var sheet in sheets)
                {
                    var data = new SheetData();
                    uint rowIndex = 1;
                    foreach (var values in sheet.Rows)
                    {
                        var row = new Row { RowIndex = rowIndex };
                        for (var column = 0; column < values.Length; column++)
                        {
                            if (values[column] == null) continue;
                            // The column letter comes from the index, so index 2 in row 3 gives
                            // "C3"; this only reaches column Z.
                            var cell = new Cell { CellReference = (char)('A' + column) + rowIndex.ToString() };
                            if (values[column] is string text)
                            {
                                // Each distinct text appears once in the table, and the cell holds
                                // its position, so text repeated across sheets shares one entry.
                                if (!strings.Contains(text)) strings.Add(text);
                                cell.DataType = CellValues.SharedString;
                                cell.CellValue = new CellValue(strings.IndexOf(text).ToString());
                            }
                            else
                            {
                                // Every non-text value is written as a double, so an ident of 3 is
                                // stored as the number 3.
                                cell.CellValue = new CellValue(System.Convert.ToDouble(values[column]));
                            }
                            row.Append(cell);
                        }
                        data.Append(row);
                        rowIndex++;
                    }

                    var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    worksheetPart.Worksheet = new Worksheet(data);
                    workbookPart.Workbook.Sheets.Append(new Sheet { Name = sheet.Name, SheetId = sheetId++, Id = workbookPart.GetIdOfPart(worksheetPart) });
                }

                // The shared string table is written after the loop because it collects the texts
                // of every sheet.
                var stringPart = workbookPart.AddNewPart<SharedStringTablePart>();
                stringPart.SharedStringTable = new SharedStringTable(strings.Select(s => new SharedStringItem(new Text(s))));
            }
            return path;
        }

        /// <summary>
        /// What the phase screen does with a chosen workbook (PhaseViewModel.SelectExcelfileAction).
        /// </summary>
        private static List<PhaseInfo> ReadAsTheScreenDoes(string file, PhaseType_t dialogType)
        {
            var result = new List<PhaseInfo>();
            using (var spreadSheetDocument = SpreadsheetDocument.Open(file, false))
            {
                foreach (Sheet s in spreadSheetDocument.WorkbookPart.Workbook.Sheets)
                {
                    // The three catalogue sheets are skipped by name wherever they stand in the
                    // workbook.
                    if (s.Name == "Vorlage" || s.Name == "Aktionen" || s.Name == "Daten")
                        continue;
                    var worksheet = ((WorksheetPart)spreadSheetDocument.WorkbookPart.GetPartById(s.Id)).Worksheet;
                    var phase = PhaseReader.ReadPhase(spreadSheetDocument.WorkbookPart, worksheet);
                    result.Add(new PhaseInfo
                    {
                        PhaseName = phase.GeneralInformation.Name,
                        Definition = PhaseReader.ToXElement(phase),
                        Note = phase.GeneralInformation.Description,
                        PhaseType = dialogType
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Content for the catalogue sheets, which the reader skips by name and never parses.
        /// </summary>
        private static readonly object[][] Catalogue =
        {
            new object[] { "Name", "Vorlage" },
            new object[] { "Aktion", 1, "Motor an" },
        };

        [Fact]
        public void Workbook_gives_one_phase_a_sheet_with_name_description_and_definition_and_skips_the_catalogue_sheets()
        {
            // The catalogue sheets sit before, between and after the phase sheets, so skipping
            // them by name is checked at every position; the header row leaves column B empty to
            // test a missing cell.
            var file = MakeWorkbook(
                ("Vorlage", Catalogue),
                ("Anlauf", new[]
                {
                    new object[] { "Phase", null, "Anlauf mit Druckaufbau" },
                    new object[] { "Name", "Anlauf 400 bar" },
                    new object[] { "Beschreibung", "Motor bis 400 bar" },
                    new object[] { "Typ", "Kennung", "Bezeichnung", "Vorgabe" },
                    new object[] { "Aktion", 3, "Motor an" },
                    new object[] { "Parameter", 12, "Druck", 400.5 },
                    new object[] { "Aktion", 7, "Ventil zu" },
                    new object[] { "Parameter", 13, "Zeit" },
                }),
                ("Aktionen", Catalogue),
                ("Halten", new[]
                {
                    new object[] { "Name", "Halten" },
                    new object[] { "Aktion", 9, "Halten" },
                }),
                ("Daten", Catalogue));
            try
            {
                var phases = ReadAsTheScreenDoes(file, PhaseType_t.Open);

                // Only the two phase sheets produce phases, in the order they appear in the
                // workbook.
                Assert.Equal(new[] { "Anlauf 400 bar", "Halten" }, phases.Select(p => p.PhaseName));
                // "Halten" has no description row, and its note comes back as an empty string, not
                // null.
                Assert.Equal(new[] { "Motor bis 400 bar", "" }, phases.Select(p => p.Note));
                Assert.All(phases, p => Assert.Equal(PhaseType_t.Open, p.PhaseType));

                var definition = phases[0].Definition;
                Assert.Equal("PhaseClass", definition.Name.LocalName);
                Assert.Equal(new[] { "3:Motor an", "7:Ventil zu" },
                    definition.Element("Actions").Elements("Action").Select(a => (string)a.Attribute("Ident") + ":" + (string)a.Attribute("Name")));
                // Parameter 13 has no value in the default column, so its default is 0, while
                // 400.5 is kept exactly.
                Assert.Equal(new[] { "12:Druck:400.5", "13:Zeit:0" },
                    definition.Element("Parameters").Elements("Parameter").Select(a => (string)a.Attribute("Ident") + ":" + (string)a.Attribute("Name") + ":" + (string)a.Attribute("DefaultValue")));
                Assert.Equal("Anlauf 400 bar", (string)definition.Element("GeneralInformation").Attribute("Name"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void A_definition_read_back_from_its_xml_is_unchanged_and_takes_the_type_the_screen_writes_into_it()
        {
            // The name holds "ß" and the description "&", so the XML round trip must keep
            // non-ASCII and escaped characters.
            var phase = new PhaseClass { Phasetype = PhaseType_t.Start };
            phase.GeneralInformation.Name = "Schließen";
            phase.GeneralInformation.Description = "Ventil & Motor";
            phase.Actions.Add(new PhaseAction { Ident = 4, Name = "Ventil zu" });
            phase.Parameters.Add(new Parameter { Ident = 21, Name = "Druck", DefaultValue = 0.125 });
            var definition = PhaseReader.ToXElement(phase);

            // As saving a phase does (PhaseViewModel.CreateNewPhaseAction).
            var stored = definition.FromXElement<PhaseClass>();
            // The type is changed after reading from XML, as the screen does, and it must survive
            // the next write and read.
            stored.Phasetype = PhaseType_t.Close;
            var back = PhaseReader.ToXElement(stored).FromXElement<PhaseClass>();

            Assert.Equal(PhaseType_t.Close, back.Phasetype);
            Assert.Equal("Schließen", back.GeneralInformation.Name);
            Assert.Equal("Ventil & Motor", back.GeneralInformation.Description);
            Assert.Equal("4:Ventil zu", string.Join(",", back.Actions.Select(a => a.Ident + ":" + a.Name)));
            // Invariant culture makes 0.125 print with a point on any machine.
            Assert.Equal("21:Druck:0.125", string.Join(",", back.Parameters.Select(p => p.Ident + ":" + p.Name + ":" + p.DefaultValue.ToString(System.Globalization.CultureInfo.InvariantCulture))));
            // With the type set back, the XML must equal the first definition exactly, so nothing
            // but the type changed.
            back.Phasetype = PhaseType_t.Start;
            Assert.True(System.Xml.Linq.XNode.DeepEquals(definition, PhaseReader.ToXElement(back)));
        }

        [Fact]
        public void An_action_row_without_a_number_for_its_ident_fails_the_sheet()
        {
            // "drei" is text in the ident column, written as a shared string where a number is
            // expected.
            var file = MakeWorkbook(("Anlauf", new[] { new object[] { "Aktion", "drei", "Motor an" } }));
            try
            {
                // ThrowsAny also accepts exceptions derived from FormatException.
                Assert.ThrowsAny<System.FormatException>(() => ReadAsTheScreenDoes(file, PhaseType_t.Start));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
