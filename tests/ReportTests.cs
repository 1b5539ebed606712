/*
 * Generates the project report and the operating (service) report as Word documents in a temporary
 * folder and checks their table rows and body text. Filled supplies the shared header and device
 * data; each test adds its summaries and pressings, writes the document and reads every table row
 * back as an array of cell texts. Expected numbers use the current culture's N2 format, matching
 * what the report writes into its cells.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Wordprocessing;
    using iPressNG2016.Desktop.Reports;
    using iPressNG2016.Desktop.Reports.ReportModel;
    using Xunit;

    public class ReportTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, and
        /// Dispose deletes it with its documents.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));

        public ReportTests() { Directory.CreateDirectory(_folder); }

        public void Dispose() { Directory.Delete(_folder, true); }

        /// <summary>
        /// The same header and device data go into both reports, which lets AssertHeadAndDevice
        /// check both.
        /// </summary>
        private static ReportGenerator Filled(PressureUnit unit)
        {
            return new ReportGenerator(unit)
            {
                ReportHeaderData = new HeaderDaten_struct { Firma = "ACME GmbH", Bediener = "Meier", Kunde = "Kunde AG", Projekt = "Halle 3", ReportDatum = "01. Juni 2024", ReportUhrzeit = "12:34:56", Bemerkung = "2 Fehler", Kommentar = "ok" },
                DeviceData = new MaschinenDaten_struct { AnzahlPressungen = 4711, DruckEinheit = unit.ToString(), Seriennummer = "SN-0815", MindestSollwertDruck = 300, ServiceIntervall = 40000 },
            };
        }

        // Rows of the document's tables, each row its cells' texts.
        private List<string[]> Rows(string name)
        {
            // The generator is given a path without an extension and writes name.docx there.
            using (var document = WordprocessingDocument.Open(Path.Combine(_folder, name + ".docx"), false))
                return document.MainDocumentPart.Document.Body.Descendants<TableRow>()
                    .Select(row => row.Elements<TableCell>().Select(cell => cell.InnerText).ToArray()).ToList();
        }

        private static void AssertHeadAndDevice(List<string[]> rows)
        {
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Firma", "ACME GmbH" }));
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Projekt", "Halle 3" }));
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Uhrzeit", "12:34:56" }));
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Seriennummer", "SN-0815" }));
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Serviceintervall (Pressungen)", "40000" }));
        }

        [Fact]
        public void Project_report_holds_head_device_project_summary_and_pressings()
        {
            // In bar, values appear unconverted; 300 bar shows as 300.00 in the N2 format.
            var report = Filled(PressureUnit.BAR);
            report.PressDataSummaryProject = new Auswertung_struct { AnzahlPressungen = 2, FehlpressungenLaufenderMotor = 1, StatistikMax = 612.5f, ProjektStartDatumUhrzeit = "Projektbeginn: 01. Juni 2024, Uhrzeit: 08:00" };
            report.PressdataList = new List<PressData>
            {
                new PressData { Counter = 4710, Value = 598.25f, Timestamp = new DateTime(2024, 6, 1, 9, 15, 0) },
                new PressData { Counter = 4711, Value = 612.5f, Timestamp = new DateTime(2024, 6, 1, 9, 16, 30) },
            };

            // The document is written without an extension, and Rows adds ".docx" when it opens
            // it.
            report.CreateProjectProtocoll(Path.Combine(_folder, "project"));

            var rows = Rows("project");
            AssertHeadAndDevice(rows);
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Mindest-Solldruck (bar)", 300f.ToString("N2") }));
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Anzahl Pressungen", "2" }));
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Druck Maximum (bar)", 612.5f.ToString("N2") }));
            // A pressing row holds the counter, the timestamp as dd.MM.yyyy HH:mm:ss and the
            // pressure.
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "4711", "01.06.2024 09:16:30", 612.5f.ToString("N2") }));
            // The second pressing is only checked for presence by its counter.
            Assert.Contains(rows, r => r[0] == "4710");
            using (var document = WordprocessingDocument.Open(Path.Combine(_folder, "project.docx"), false))
                Assert.Contains("Projektbeginn: 01. Juni 2024, Uhrzeit: 08:00", document.MainDocumentPart.Document.Body.InnerText);
        }

        [Fact]
        public void Service_report_holds_both_summaries_and_failed_pressings_in_psi()
        {
            // The data stay in bar while the report prints psi, so each pressure is converted at
            // about 14.5038 psi per bar.
            var report = Filled(PressureUnit.PSI);
            report.PressDataSummaryTotal = new Auswertung_struct { Titel = "Gesamtwerte", AnzahlPressungen = 4711, StatistikMin = 10 };
            report.PressDataSummaryDelta = new Auswertung_struct { Titel = "Seit Wartung", AnzahlPressungen = 311 };
            report.PressdataListMotorInOperation = new List<PressData> { new PressData { Counter = 4000, Value = 100, Timestamp = new DateTime(2024, 5, 2, 14, 0, 0) } };
            report.PressdataListMotorNotInOperation = new List<PressData> { new PressData { Counter = 4100, Value = 1, Timestamp = new DateTime(2024, 5, 3, 7, 5, 9) } };

            report.CreateOperatingProtocoll(Path.Combine(_folder, "service"));

            var rows = Rows("service");
            AssertHeadAndDevice(rows);
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Anzahl Pressungen", "4711" }));
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Anzahl Pressungen", "311" }));
            // A minimum of 10 bar prints as 145.04 psi.
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "Druck Minimum (psi)", 145.04.ToString("N2") }));
            // A pressing with the motor running at 100 bar prints as 1450.38 psi.
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "4000", "02.05.2024 14:00:00", 1450.38.ToString("N2") }));
            // A pressing with the motor not running at 1 bar prints as 14.50 psi, so failed
            // pressings of both kinds are listed.
            Assert.Contains(rows, r => r.SequenceEqual(new[] { "4100", "03.05.2024 07:05:09", 14.50.ToString("N2") }));
            using (var document = WordprocessingDocument.Open(Path.Combine(_folder, "service.docx"), false))
                Assert.Contains("Seit Wartung", document.MainDocumentPart.Document.Body.InnerText);
        }
    }
}
