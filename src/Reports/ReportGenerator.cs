using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using iPressNG2016.Desktop.Reports.ReportModel;

namespace iPressNG2016.Desktop.Reports
{
    /// <summary>
    /// Writes the project report and the operating (service) report of a tool as Word documents.
    /// The tool's pressures come in bar and are written in the report's pressure unit.
    /// </summary>
    public class ReportGenerator
    {
        private readonly ReportProjectModel _titels;

        public ReportGenerator(PressureUnit pressureUnit)
        {
            PressureUnit = pressureUnit;
            _titels = new ReportProjectModel(pressureUnit);
        }

        public PressureUnit PressureUnit { get; }
        public HeaderDaten_struct ReportHeaderData { get; set; }
        public MaschinenDaten_struct DeviceData { get; set; }
        public Auswertung_struct PressDataSummaryTotal { get; set; }
        public Auswertung_struct PressDataSummaryDelta { get; set; }
        public Auswertung_struct PressDataSummaryProject { get; set; }
        public List<PressData> PressdataList { get; set; } = new List<PressData>();
        public List<PressData> PressdataListMotorInOperation { get; set; } = new List<PressData>();
        public List<PressData> PressdataListMotorNotInOperation { get; set; } = new List<PressData>();

        /// <summary>
        /// Writes the project report: head, tool data, the project's summary and its pressings.
        /// </summary>
        public void CreateProjectProtocoll(string filename)
        {
            var r = _titels.ProjectResultHeader_Titels;
            Write(filename, _titels.ProjectReportTitel, body =>
            {
                body.Append(Heading(r.Titel, 28));
                body.Append(Text(PressDataSummaryProject.ProjektStartDatumUhrzeit));
                body.Append(Text(PressDataSummaryProject.ProjektEndeDatumUhrzeit));
                body.Append(Summary(PressDataSummaryProject));
                body.Append(Heading(r.Pressungen, 28));
                body.Append(PressTable(PressdataList));
            });
        }

        /// <summary>
        /// Writes the operating report: head, tool data, the summaries since production and since
        /// the last maintenance, and the failed pressings with the motor running and not running.
        /// </summary>
        public void CreateOperatingProtocoll(string filename)
        {
            var r = _titels.ProjectResultHeader_Titels;
            Write(filename, _titels.OperatingReportTitel, body =>
            {
                body.Append(Heading(PressDataSummaryTotal.Titel, 28));
                body.Append(Summary(PressDataSummaryTotal));
                body.Append(Heading(PressDataSummaryDelta.Titel, 28));
                body.Append(Summary(PressDataSummaryDelta));
                body.Append(Heading(r.FehlpressungenLaufenderMotor, 28));
                body.Append(PressTable(PressdataListMotorInOperation));
                body.Append(Heading(r.FehlpressungenStehenderMotor, 28));
                body.Append(PressTable(PressdataListMotorNotInOperation));
            });
        }

        // The file goes to the user's documents folder as <filename>.docx; the caller's name has
        // no extension.
        private void Write(string filename, string titel, Action<Body> appendResults)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), filename + ".docx");
            using (var document = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                var body = new Body();
                document.AddMainDocumentPart().Document = new Document(body);

                var h = _titels.ReportHeader_Titels;
                body.Append(Heading(titel, 36));
                body.Append(Table(
                    new[] { h.Firma, ReportHeaderData.Firma },
                    new[] { h.Bediener, ReportHeaderData.Bediener },
                    new[] { h.Kunde, ReportHeaderData.Kunde },
                    new[] { h.Projekt, ReportHeaderData.Projekt },
                    new[] { h.Datum, ReportHeaderData.ReportDatum },
                    new[] { h.Uhrzeit, ReportHeaderData.ReportUhrzeit },
                    new[] { h.Bemerkung, ReportHeaderData.Bemerkung },
                    new[] { h.Kommentar, ReportHeaderData.Kommentar }));

                var d = _titels.DeviceData_Titels;
                body.Append(Heading(d.Titel, 28));
                body.Append(Table(
                    new[] { d.Seriennummer, DeviceData.Seriennummer },
                    new[] { d.AnzahlPressungen, DeviceData.AnzahlPressungen.ToString() },
                    new[] { d.DruckEinheit, DeviceData.DruckEinheit },
                    new[] { d.MindestSollwertDruck, Pressure(DeviceData.MindestSollwertDruck) },
                    new[] { d.ServiceIntervall, DeviceData.ServiceIntervall.ToString() }));

                appendResults(body);
                document.MainDocumentPart.Document.Save();
            }
        }

        private Table Summary(Auswertung_struct summary)
        {
            var r = _titels.ProjectResultHeader_Titels;
            return Table(
                new[] { r.AnzahlPressungen, summary.AnzahlPressungen.ToString() },
                new[] { r.Betriebsstunden, summary.Betriebsstunden.ToString("N2") },
                new[] { r.FehlpressungenLaufenderMotor, summary.FehlpressungenLaufenderMotor.ToString() },
                new[] { r.FehlpressungenStehenderMotor, summary.FehlpressungenStehenderMotor.ToString() },
                new[] { r.StatistikMin, Pressure(summary.StatistikMin) },
                new[] { r.StatistikMax, Pressure(summary.StatistikMax) },
                new[] { r.StatistikMittel, Pressure(summary.StatistikMittel) },
                new[] { r.StatistikStandardAbweichung, Pressure(summary.StatistikStandardAbweichung) },
                new[] { r.StromaufnahmeInAh, summary.StromaufnahmeInAh.ToString("N2") });
        }

        private Table PressTable(IEnumerable<PressData> pressings)
        {
            var r = _titels.ProjectResultHeader_Titels;
            var rows = new List<string[]> { new[] { r.Zaehler, r.Zeitpunkt, r.Druck } };
            foreach (var press in pressings ?? new List<PressData>())
                rows.Add(new[] { press.Counter.ToString(), press.Timestamp.ToString("dd.MM.yyyy HH:mm:ss"), Pressure(press.Value) });
            return Table(rows.ToArray());
        }

        private string Pressure(float bar)
        {
            return (PressureUnit == PressureUnit.PSI ? bar * 14.5037738f : bar).ToString("N2");
        }

        private static Paragraph Heading(string text, int halfPoints)
        {
            return new Paragraph(new Run(new RunProperties(new Bold(), new FontSize { Val = halfPoints.ToString() }), new Text(text ?? string.Empty)));
        }

        private static Paragraph Text(string text)
        {
            return new Paragraph(new Run(new Text(text ?? string.Empty)));
        }

        private static Table Table(params string[][] rows)
        {
            var table = new Table(new TableProperties(new TableBorders(
                new TopBorder { Val = BorderValues.Single, Size = 4 },
                new BottomBorder { Val = BorderValues.Single, Size = 4 },
                new InsideHorizontalBorder { Val = BorderValues.Single, Size = 4 })),
                new TableGrid(rows[0].Select(cell => new GridColumn())));
            foreach (var cells in rows)
            {
                var row = new TableRow();
                foreach (var cell in cells)
                    row.Append(new TableCell(Text(cell)));
                table.Append(row);
            }
            return table;
        }
    }
}
