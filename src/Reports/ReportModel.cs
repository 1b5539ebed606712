using System;

namespace iPressNG2016.Desktop.Reports.ReportModel
{
    /// <summary>
    /// Pressure unit of a report, in the order of GlobalSettings.Pressure_Unit (0 = bar, 1 = PSI).
    /// </summary>
    public enum PressureUnit
    {
        BAR,
        PSI
    }

    /// <summary>
    /// Head of a report: who made it, for whom and when.
    /// </summary>
    public struct HeaderDaten_struct
    {
        public string Firma;
        public string Bediener;
        public string Kunde;
        public string Projekt;
        public string ReportDatum;
        public string ReportUhrzeit;
        public string Bemerkung;
        public string Kommentar;
    }

    /// <summary>
    /// Data of the tool the report is about.
    /// </summary>
    public struct MaschinenDaten_struct
    {
        public uint AnzahlPressungen;
        public string DruckEinheit;
        public string Seriennummer;
        public float MindestSollwertDruck;
        public uint ServiceIntervall;
    }

    /// <summary>
    /// Summary of one counter set (total, since maintenance or project); pressures in bar.
    /// </summary>
    public struct Auswertung_struct
    {
        public string Titel;
        public uint AnzahlPressungen;
        public float Betriebsstunden;
        public uint FehlpressungenLaufenderMotor;
        public uint FehlpressungenStehenderMotor;
        public float StatistikMin;
        public float StatistikMax;
        public float StatistikMittel;
        public float StatistikStandardAbweichung;
        public float StromaufnahmeInAh;
        public string ProjektStartDatumUhrzeit;
        public string ProjektEndeDatumUhrzeit;
    }

    /// <summary>
    /// One pressing of the tool's history; Value is the pressure in bar.
    /// </summary>
    public class PressData
    {
        public uint Counter { get; set; }
        public float Value { get; set; }
        public DateTime Timestamp { get; set; }
    }

    /// <summary>
    /// Titles of the report's head.
    /// </summary>
    public class ReportHeaderTitels
    {
        public string Firma { get; set; } = "Firma";
        public string Bediener { get; set; } = "Bediener";
        public string Kunde { get; set; } = "Kunde";
        public string Projekt { get; set; } = "Projekt";
        public string Datum { get; set; } = "Datum";
        public string Uhrzeit { get; set; } = "Uhrzeit";
        public string Bemerkung { get; set; } = "Bemerkung";
        public string Kommentar { get; set; } = "Kommentar";
    }

    /// <summary>
    /// Titles of the tool's data.
    /// </summary>
    public class DeviceDataTitels
    {
        public string Titel { get; set; } = "Gerätedaten";
        public string Seriennummer { get; set; } = "Seriennummer";
        public string AnzahlPressungen { get; set; } = "Anzahl Pressungen";
        public string DruckEinheit { get; set; } = "Druckeinheit";
        public string MindestSollwertDruck { get; set; }
        public string ServiceIntervall { get; set; } = "Serviceintervall (Pressungen)";
    }

    /// <summary>
    /// Titles of a summary and of the pressings' table.
    /// </summary>
    public class ProjectResultHeaderTitels
    {
        public string Titel { get; set; } = "Projektergebnis";
        public string Projektbeginn { get; set; } = "Projektbeginn";
        public string Projektende { get; set; } = "Projektende";
        public string AnzahlPressungen { get; set; } = "Anzahl Pressungen";
        public string Betriebsstunden { get; set; } = "Betriebsstunden";
        public string FehlpressungenLaufenderMotor { get; set; } = "Fehlpressungen bei laufendem Motor";
        public string FehlpressungenStehenderMotor { get; set; } = "Fehlpressungen bei stehendem Motor";
        public string StatistikMin { get; set; }
        public string StatistikMax { get; set; }
        public string StatistikMittel { get; set; }
        public string StatistikStandardAbweichung { get; set; }
        public string StromaufnahmeInAh { get; set; } = "Stromaufnahme (Ah)";
        public string Pressungen { get; set; } = "Pressungen";
        public string Zaehler { get; set; } = "Zähler";
        public string Zeitpunkt { get; set; } = "Zeitpunkt";
        public string Druck { get; set; }
    }

    /// <summary>
    /// The titles of a report, with the pressure unit in the pressure titles.
    /// </summary>
    public class ReportProjectModel
    {
        public ReportProjectModel(PressureUnit pressureUnit)
        {
            var unit = " (" + pressureUnit.ToString().ToLowerInvariant() + ")";
            DeviceData_Titels.MindestSollwertDruck = "Mindest-Solldruck" + unit;
            ProjectResultHeader_Titels.StatistikMin = "Druck Minimum" + unit;
            ProjectResultHeader_Titels.StatistikMax = "Druck Maximum" + unit;
            ProjectResultHeader_Titels.StatistikMittel = "Druck Mittelwert" + unit;
            ProjectResultHeader_Titels.StatistikStandardAbweichung = "Druck Standardabweichung" + unit;
            ProjectResultHeader_Titels.Druck = "Druck" + unit;
        }

        public string ProjectReportTitel { get; } = "Projektprotokoll";
        public string OperatingReportTitel { get; } = "Betriebsprotokoll";
        public ReportHeaderTitels ReportHeader_Titels { get; } = new ReportHeaderTitels();
        public DeviceDataTitels DeviceData_Titels { get; } = new DeviceDataTitels();
        public ProjectResultHeaderTitels ProjectResultHeader_Titels { get; } = new ProjectResultHeaderTitels();
    }
}
