/*
 * Holds nested groups of ZenmebexAttribute settings and derives battery threshold voltages and
 * remaining locating counts from them. Each of the five battery properties adds a different set of
 * reserve terms from BatteryData and PressDataGeneral and passes the sum to BatteryLevel.
 * BatteryLevel maps that sum through a piecewise linear curve chosen by
 * DeviceConfiguration.BatteryType. No derived value is cached, so every get reads the current
 * sub-objects again. UpdateRemainingIntervals raises change notifications for the seven derived
 * properties and then stores three of the voltages in BatteryData. ZenmebexDBDeviceConfiguration
 * keeps a logo object and its ID attribute in step through two setters that use the static
 * DisplayLogoList.
 */
using iPressNG16.core.Utilities;
using iPressNG2016.Desktop.ViewModel;
using System;
using System.ComponentModel;
using System.Linq;

namespace iPressNG2016.Desktop.Database.Models
{
    public partial class ZenmebexDBModel : INotifyPropertyChanged
    {
        public partial class ZenmebexDBGeneralParameterization : INotifyPropertyChanged
        {
            /// <summary>
            /// UpdateRemainingIntervals raises this event for the seven derived values below. The
            /// auto-property sub-objects in this class raise nothing when they are replaced.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Raises PropertyChanged with this object as sender. The null-conditional call does
            /// nothing when there are no subscribers. The name is not checked against real
            /// properties, so the nameof arguments used below are what keep bindings matching.
            /// </summary>
            public void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            /// <summary>
            /// Each sub-object is created on construction. The derived properties below dereference
            /// RealTimeClock, BatteryData, DeviceConfiguration and PressDataGeneral without null
            /// checks, so these setters must not receive null while those properties can be read.
            /// Replacing a sub-object raises no event, so dependent bindings refresh only when
            /// UpdateRemainingIntervals runs.
            /// </summary>
            public ZenmebexDBRealtimeClock RealTimeClock { get; set; } = new ZenmebexDBRealtimeClock();
            public ZenmebexDBAccessCode AccessCode { get; set; } = new ZenmebexDBAccessCode();
            /// <summary>
            /// BatteryData is both an input and an output. SleepReserves, AutoTrackingReserves,
            /// WarningReservesAutoTracking and TotalBatteryCapacity are read, and
            /// UpdateRemainingIntervals writes three computed voltages back into it.
            /// </summary>
            public ZenmebexDBBatteryData BatteryData { get; set; } = new ZenmebexDBBatteryData();
            /// <summary>
            /// Only BatteryType is read from DeviceConfiguration here. It picks the voltage curve
            /// in BatteryLevel, and a null BatteryType makes every battery voltage 0.
            /// </summary>
            public ZenmebexDBDeviceConfiguration DeviceConfiguration { get; set; } = new ZenmebexDBDeviceConfiguration();
            /// <summary>
            /// Supplies CrimpConsumption for the voltage sums and AutoTrackingConsumption as the
            /// divisor of both locating interval arrays.
            /// </summary>
            public ZenmebexDBPressDataGeneral PressDataGeneral { get; set; } = new ZenmebexDBPressDataGeneral();
            public ZenmebexDBPressureGeneral PressureGeneral { get; set; } = new ZenmebexDBPressureGeneral();
            public ZenmebexDBCurrentGeneral CurrentGeneral { get; set; } = new ZenmebexDBCurrentGeneral();
            public ZenmebexDBTimeoutSetGeneral TimeoutSetGeneral { get; set; } = new ZenmebexDBTimeoutSetGeneral();

            // Berechnung des Standortbestimmungsrestes:
            // Der Standortbestimmungsrest wird für die Akkukapazität sowie für 1,5 Ah, 2 Ah, 4 Ah und 5 Ah berechnet:
            // Standortrest = BSW.Restkapazitaet.Standortbestimmung * Ah * 24 / (Stromaufnahme_Standort * 1000) * 1500
            // Anzeige in Tage: statt 24 wird der Aktualisierungsintervall (Tag) verwendet.
            //
            // Berechnung des Akkustandes:
            // Schlafreserven + Crimpreserve + Standortbestimmungsrest

            #region ZenmebexInterface Battery_remaining

            #region ZenmebexInterface Db_Initial_Battery_remaining_functions

            /// <summary>
            /// Akkustand (Tag) Fehlermeldung Mindestrestkapazität
            /// </summary>
            /// <example>
            /// Zuweisung erfolgt über: UpdateRemainingIntervals()
            /// ProductionViewModel.cs: ExecDownloadParameterStrukt()/ExecUploadParameterStrukt()
            /// </example>
            public double BatteryLevelError
            {
                // This sums only SleepReserves. With non-negative reserve terms it is therefore
                // the lowest of the five thresholds, followed by BatteryLevelEmpty,
                // BatteryLevelWarn and BatteryLevelWarnToolTracking, with
                // BatteryLevelReservesToolTracking between BatteryLevelEmpty and
                // BatteryLevelWarnToolTracking. BatteryLevel never decreases as its input grows.
                // Example: SleepReserves 10 gives 17.5 + 5 * 2.75 / 95 ≈ 17.64 V on the
                // ZenmebexV2/V3 curve and ≈ 21.17 V for Elteza.
                get
                {
                    var reserveCapacity_mAh = (float)this.BatteryData.SleepReserves.Value;
                    return BatteryLevel(reserveCapacity_mAh);
                }
            }

            /// <summary>
            /// Aktustand (Tag) Warnung Akku sollte bald gewechselt werden // Warnung Mindestrestkapazität
            /// </summary>
            /// <example>
            /// Zuweisung erfolgt über: UpdateRemainingIntervals()
            /// ProductionViewModel.cs: ExecDownloadParameterStrukt()/ExecUploadParameterStrukt()
            /// </example>
            public double BatteryLevelEmpty
            {
                // Example: SleepReserves 10, CrimpConsumption 100 and a capacity of 2000 give a
                // sum of about 10.0014. That rounds to the same 17.64 V as BatteryLevelError on
                // the ZenmebexV2/V3 curve.
                get
                {
                    var reserveCapacity_mAh = (float)this.BatteryData.SleepReserves.Value;
                    var capacity_mAh = this.BatteryData.TotalBatteryCapacity.Value;
                    // This is the crimp consumption divided by capacity * 36, not a value in mAh.
                    // Example: 100 / (2000 * 36) is about 0.0014, so the crimp share barely moves
                    // the voltage. A capacity of 0 makes the quotient infinite or NaN. Infinity is
                    // clamped to 100, and NaN is taken as 0.
                    var crimp_mAh = this.PressDataGeneral.CrimpConsumption.Value / (capacity_mAh * 36);
                    return BatteryLevel(reserveCapacity_mAh + crimp_mAh);
                }
            }

            /// <summary>
            /// Akkustand (Tag) bis zum Verbot der Standortbestimmung, wenn wahrsccheinlich ein Crimpzyklus folgt.
            /// </summary>
            /// <example>
            /// Zuweisung erfolgt über: UpdateRemainingIntervals()
            /// ProductionViewModel.cs: ExecDownloadParameterStrukt()/ExecUploadParameterStrukt()
            /// </example>
            public double BatteryLevelReservesToolTracking
            {
                // Adds AutoTrackingReserves to the BatteryLevelEmpty sum. Example: SleepReserves
                // 10, AutoTrackingReserves 20 and the crimp share above give about 30.0014. That
                // maps to 17.5 + 25.0014 * 2.75 / 95 ≈ 18.22 V on the ZenmebexV2/V3 curve.
                get
                {
                    var reserveCapacity_mAh = (float)this.BatteryData.SleepReserves.Value;
                    var capacity_mAh = this.BatteryData.TotalBatteryCapacity.Value;
                    var crimp_mAh = this.PressDataGeneral.CrimpConsumption.Value;
                    var reserveAT_mAh = (float)this.BatteryData.AutoTrackingReserves.Value;
                    var crimpReserve_mAh = crimp_mAh / (capacity_mAh * 36);
                    return BatteryLevel(reserveCapacity_mAh + crimpReserve_mAh + reserveAT_mAh);
                }
            }

            /// <summary>
            /// Akkustand (Tag) bis zum Verbot der Standortbestimmung.
            /// </summary>
            /// <example>
            /// Zuweisung erfolgt über: UpdateRemainingIntervals()
            /// ProductionViewModel.cs: ExecDownloadParameterStrukt()/ExecUploadParameterStrukt()
            /// </example>
            public double BatteryLevelWarnToolTracking
            {
                // With non-negative terms this is the largest of the five sums: the
                // BatteryLevelReservesToolTracking sum plus WarningReservesAutoTracking. With the
                // numbers above and WarningReservesAutoTracking 15, the input is about 45.0014,
                // giving 17.5 + 40.0014 * 2.75 / 95 ≈ 18.66 V.
                get
                {
                    var reserveAT_mAh = (float)this.BatteryData.AutoTrackingReserves.Value;
                    var reserveCapacity_mAh = (float)this.BatteryData.SleepReserves.Value;
                    var crimp_mAh = this.PressDataGeneral.CrimpConsumption.Value;
                    var capacity_mAh = this.BatteryData.TotalBatteryCapacity.Value;
                    var crimpReserve_mAh = crimp_mAh / (capacity_mAh * 36);
                    var warningReserve_mAh = (float)this.BatteryData.WarningReservesAutoTracking.Value;
                    return BatteryLevel(reserveAT_mAh + reserveCapacity_mAh + crimpReserve_mAh + warningReserve_mAh);
                }
            }

            /// <summary>
            /// Akkustand Warnung Akku sollte bald gewechselt werden // Warnung Mindestrestkapazität per Tag
            /// </summary>
            /// <example>
            /// Zuweisung erfolgt über: UpdateRemainingIntervals()
            /// ProductionViewModel.cs: ExecDownloadParameterStrukt()/ExecUploadParameterStrukt()
            /// </example>
            public double BatteryLevelWarn
            {
                // Reads the same WarningReservesAutoTracking term as BatteryLevelWarnToolTracking,
                // so the two differ only by AutoTrackingReserves. Example: SleepReserves 10 and
                // WarningReservesAutoTracking 15 give about 25.0014, i.e. 17.5 + 20.0014 * 2.75 /
                // 95 ≈ 18.08 V.
                get
                {
                    var reserveCapacity_mAh = (float)this.BatteryData.SleepReserves.Value;
                    var crimp_mAh = this.PressDataGeneral.CrimpConsumption.Value;
                    var capacity_mAh = this.BatteryData.TotalBatteryCapacity.Value;
                    var crimpReserve_mAh = crimp_mAh / (capacity_mAh * 36);
                    var warningReserve_mAh = (float)this.BatteryData.WarningReservesAutoTracking.Value;
                    return BatteryLevel(reserveCapacity_mAh + crimpReserve_mAh + warningReserve_mAh);
                }
            }

            #endregion ZenmebexInterface Db_Initial_Battery_remaining_functions

            /// <summary>
            /// Berechnen der Akkuspannung aus der Kapazität der Batterie in %
            /// </summary>
            /// <param name="capacityInPercent">Kapazität in %</param>
            /// <returns>Akkuspannung [V]</returns>
            private double BatteryLevel(double capacityInPercent)
            {
                // Clamps the input to 0..100 before mapping, so a reserve sum above 100 yields the
                // full-scale voltage (20.25 V or 24.3 V) and a negative one, or NaN from a capacity
                // and crimp consumption of 0, yields the 0 % voltage (13.5 V or 16.2 V).
                if (capacityInPercent < 0 || double.IsNaN(capacityInPercent))
                {
                    capacityInPercent = 0.0;
                }

                if (capacityInPercent > 100)
                {
                    capacityInPercent = 100.0;
                }

                // Stays 0 when DeviceConfiguration.BatteryType is null. The method then returns 0
                // V, which lies below the 0 % end of both curves, instead of throwing.
                double batteryLevel = 0;

                if (this.DeviceConfiguration.BatteryType != null)
                {
                    // Any battery type number that matches no named case falls into the default
                    // branch and gets the ZenmebexV2/V3 curve.
                    switch ((BatteryTypes)this.DeviceConfiguration.BatteryType.BatteryTypeNumber)
                    {
                        case BatteryTypes.ZenmebexV3:
                        case BatteryTypes.ZenmebexV2:
                        default:
                            // Below 5 % the ZenmebexV2/V3 curve climbs 0.8 V per percent, and
                            // above it climbs 2.75 / 95 ≈ 0.0289 V per percent. For example, 2 %
                            // gives 15.1 V and 50 % gives 17.5 + 45 * 2.75 / 95 ≈ 18.80 V. Both
                            // branches give 17.5 V at exactly 5 %, so the curve has no jump.
                            if (capacityInPercent < 5)
                            {
                                // result between 13.5V and 17.5V for 0-5%
                                batteryLevel = (17.5f - 13.5f) / 5 * capacityInPercent + 13.5;
                            }
                            else
                            {
                                // result between 17.5V and 20.25V for 5-100%
                                batteryLevel = (20.25f - 17.5f) / 95 * (capacityInPercent - 5) + 17.5;
                            }

                            break;
                        case BatteryTypes.Elteza:
                            // Below 5 % the Elteza curve climbs 0.96 V per percent, and above it
                            // climbs 3.3 / 95 ≈ 0.0347 V per percent. For example, 2 % gives 16.2
                            // + 1.92 = 18.12 V and 50 % gives 21 + 45 * 3.3 / 95 ≈ 22.56 V. Both
                            // branches meet at 21 V at 5 %.
                            if (capacityInPercent < 5)
                            {
                                // result between 16.2V and 21V for 0-5%
                                batteryLevel = (21f - 16.2f) / 5 * capacityInPercent + 16.2f;
                            }
                            else
                            {
                                // result between 21V and 24.3V for 5-100%
                                batteryLevel = (24.3f - 21f) / 95 * (capacityInPercent - 5) + 21;
                            }

                            break;
                    }
                }

                // Rounds to two decimals with Math.Round's default midpoint-to-even rule. This
                // also drops the trailing digits carried by float constants such as 16.2f, so 2 %
                // on Elteza reads 18.12.
                return Math.Round(batteryLevel, 2);
            }

            #endregion ZenmebexInterface Battery_remaining

            #region intervall functions

            /// <summary>
            /// Returns five floored counts, one per capacity, in the order
            /// TotalBatteryCapacity.Value, 1.5, 2, 4, 5. The first entry uses
            /// TotalBatteryCapacity.Value as it stands. Operations run left to right. Example:
            /// AutoTrackingReserves 10, capacity 2 and AutoTrackingConsumption 5 give 10 * 2 * 24 =
            /// 480, then 480 / 5000 = 0.096, then 0.096 * 1500 = 144.
            /// </summary>
            public double[] LocatingRemainingIntervals
            {
                get
                {
                    // AutoTrackingConsumption may be 0, which its 0..500 arguments allow. The
                    // double division then yields an infinity signed like the numerator, or NaN
                    // when the numerator is also 0. Math.Floor passes both through unchanged
                    // instead of throwing.
                    return (
                        from Ah
                        in new double[] { this.BatteryData.TotalBatteryCapacity.Value, 1.5, 2, 4, 5 }
                        select Math.Floor(
                            this.BatteryData.AutoTrackingReserves.Value *
                            Ah *
                            24 /
                            (this.PressDataGeneral.AutoTrackingConsumption.Value * 1000) * 1500)).ToArray();
                }
            }

            /// <summary>
            /// Same five-entry computation as LocatingRemainingIntervals, with
            /// RealTimeClock.AutoTrackingPeriod.Value in place of 24. With the numbers above and a
            /// period of 12, the entry becomes 10 * 2 * 12 / 5000 * 1500 = 72. A period of exactly
            /// 24 makes both arrays equal.
            /// </summary>
            public double[] LocatingRemainingIntervalsDays
            {
                get
                {
                    return (
                        from Ah in new double[] { this.BatteryData.TotalBatteryCapacity.Value, 1.5, 2, 4, 5 }
                        select Math.Floor(
                            this.BatteryData.AutoTrackingReserves.Value *
                            Ah *
                            this.RealTimeClock.AutoTrackingPeriod.Value /
                            (this.PressDataGeneral.AutoTrackingConsumption.Value * 1000) * 1500)).ToArray();
                }
            }

            /// <summary>
            /// Notifications go out first. Any listener that reads a property in response gets a
            /// value computed from the current sub-objects, because none of the seven is cached.
            /// Afterwards, BatteryLevelEmpty, BatteryLevelWarn and BatteryLevelError are stored in
            /// BatteryData. The two tool-tracking voltages and both interval arrays are only
            /// announced, not stored.
            /// </summary>
            public void UpdateRemainingIntervals()
            {
                this.OnPropertyChanged(nameof(BatteryLevelError));
                this.OnPropertyChanged(nameof(BatteryLevelEmpty));
                this.OnPropertyChanged(nameof(BatteryLevelReservesToolTracking));
                this.OnPropertyChanged(nameof(BatteryLevelWarn));
                this.OnPropertyChanged(nameof(BatteryLevelWarnToolTracking));
                this.OnPropertyChanged(nameof(LocatingRemainingIntervals));
                this.OnPropertyChanged(nameof(LocatingRemainingIntervalsDays));

                // Each getter is evaluated again here rather than reused from the notifications
                // above. None of the three targets is an input of the getters, so the order of
                // these writes does not change the results.
                this.BatteryData.BatteryLevelEmpty.Value = this.BatteryLevelEmpty;
                this.BatteryData.BatteryLevelWarn.Value = this.BatteryLevelWarn;
                this.BatteryData.BatteryLevelError.Value = this.BatteryLevelError;
            }

            #endregion intervall functions
        }

        /// <summary>
        /// Plain holder for a timeout Min/Max pair. Both attributes are built with the full
        /// 0..uint.MaxValue arguments, and nothing in this file reads them.
        /// </summary>
        public class ZenmebexDBTimeoutSetGeneral
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<uint> TimeoutValueMin { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue, null, null);
            public ZenmebexAttribute<uint> TimeoutValueMax { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue, null, null);
        }

        /// <summary>
        /// Groups Min/Max pairs for the lower and upper current borders, the fuse current and three
        /// calibration values. Each double is built with the arguments 0 and 60, each sample count
        /// with 1 and 255. Nothing in this file reads these values.
        /// </summary>
        public class ZenmebexDBCurrentGeneral
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<double> CurrentBorderLowerMin { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<double> CurrentBorderLowerMax { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            /// <summary>
            /// The sample counts are typed short, although their arguments span only 1..255.
            /// </summary>
            public ZenmebexAttribute<short> CurrentBorderLowerSamplesMin { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<short> CurrentBorderLowerSamplesMax { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<double> CurrentBorderUpperMin { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<double> CurrentBorderUpperMax { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<short> CurrentBorderUpperSamplesMin { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<short> CurrentBorderUpperSamplesMax { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<double> CurrentFuseMin { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<double> CurrentFuseMax { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<short> CurrentFuseSamplesMin { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<short> CurrentFuseSamplesMax { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<double> CalibrationMinMin { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<double> CalibrationMinMax { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<double> CalibrationMaxMin { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<double> CalibrationMaxMax { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<double> CalibrationOffsetMin { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
            public ZenmebexAttribute<double> CalibrationOffsetMax { get; set; } = new ZenmebexAttribute<double>(0, 60, null, null);
        }

        /// <summary>
        /// Same Min/Max layout as ZenmebexDBCurrentGeneral for the pressure borders, history
        /// offset, minimum, burst, hold and one custom border. The double values use 0 and 800 as
        /// arguments, and PressureUnit is a byte pair built with 0 and 1.
        /// </summary>
        public class ZenmebexDBPressureGeneral
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<double> PressureBorderLowerMin { get; set; } = new ZenmebexAttribute<double>(0, 800, 256, null);
            public ZenmebexAttribute<double> PressureBorderLowerMax { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<short> PressureBorderLowerSamplesMin { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<short> PressureBorderLowerSamplesMax { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<double> PressureBorderUpperMin { get; set; } = new ZenmebexAttribute<double>(0, 800, 256, null);
            public ZenmebexAttribute<double> PressureBorderUpperMax { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<short> PressureBorderUpperSamplesMin { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<short> PressureBorderUpperSamplesMax { get; set; } = new ZenmebexAttribute<short>(1, 255, null, null);
            public ZenmebexAttribute<short> PressureHistoryOffsetMin { get; set; } = new ZenmebexAttribute<short>(1, 150, null, null);
            public ZenmebexAttribute<short> PressureHistoryOffsetMax { get; set; } = new ZenmebexAttribute<short>(1, 150, null, null);
            public ZenmebexAttribute<double> MinPressureMin { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<double> MinPressureMax { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<double> BurstPressureMin { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<double> BurstPressureMax { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<double> HoldPressureMin { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<double> HoldPressureMax { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<double> CustomPressureBorder1Min { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<double> CustomPressureBorder1Max { get; set; } = new ZenmebexAttribute<double>(0, 800, null, null);
            public ZenmebexAttribute<byte> PressureUnitMin { get; set; } = new ZenmebexAttribute<byte>(0, 1, null, null);
            public ZenmebexAttribute<byte> PressureUnitMax { get; set; } = new ZenmebexAttribute<byte>(0, 1, null, null);
        }

        /// <summary>
        /// Mostly plain press settings. Only CrimpConsumption and AutoTrackingConsumption are read
        /// in this file, by the battery voltages and locating intervals of
        /// ZenmebexDBGeneralParameterization.
        /// </summary>
        public class ZenmebexDBPressDataGeneral
        {
            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<int> PresampleDelayMin { get; set; } = new ZenmebexAttribute<int>(0, int.MaxValue, 256, null);
            public ZenmebexAttribute<int> PresampleDelayMax { get; set; } = new ZenmebexAttribute<int>(0, int.MaxValue, 256, null);
            /// <summary>
            /// CrimpsBonus, EndSwitchDelay, BurstCurrentBorder and BurstCurrentHysteresis are int
            /// attributes whose second argument is ushort.MaxValue (65535).
            /// </summary>
            public ZenmebexAttribute<int> CrimpsBonus { get; set; } = new ZenmebexAttribute<int>(0, ushort.MaxValue, null, null);
            public ZenmebexAttribute<uint> CrimpsMax { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue, 256, null);
            public ZenmebexAttribute<short> PcbTemperatureHysteresis { get; set; } = new ZenmebexAttribute<short>(0, 127, 256, null);
            public ZenmebexAttribute<short> PcbTemperatureMax { get; set; } = new ZenmebexAttribute<short>(0, 127, 256, null);
            public ZenmebexAttribute<byte> ErrorSignalsInOperationMin { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<byte> ErrorSignalsInOperationMax { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<byte> ErrorSignalsNotInOperationMin { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<byte> ErrorSignalsNotInOperationMax { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<uint> SleepTimeMax { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue, null, null);
            public ZenmebexAttribute<uint> SleepTimeMin { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue, null, null);
            public ZenmebexAttribute<uint> WhiteLEDDurationMax { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue, null, null);
            public ZenmebexAttribute<uint> WhiteLEDDurationMin { get; set; } = new ZenmebexAttribute<uint>(0, uint.MaxValue, null, null);
            public ZenmebexAttribute<byte> PWMDutyCycle { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<ushort> PWMValveTime { get; set; } = new ZenmebexAttribute<ushort>(0, ushort.MaxValue, null, null);
            public ZenmebexAttribute<bool> WhiteLEDConfigurableMax { get; set; } = new ZenmebexAttribute<bool>(false, true, null, null);
            public ZenmebexAttribute<bool> WhiteLEDConfigurableMin { get; set; } = new ZenmebexAttribute<bool>(false, true, null, null);
            public ZenmebexAttribute<float> BendDetectionMinPressure { get; set; } = new ZenmebexAttribute<float>(0, 800, null, null);
            public ZenmebexAttribute<float> BendDetectionStepHeight { get; set; } = new ZenmebexAttribute<float>(0, 800, null, null);
            public ZenmebexAttribute<byte> BendDetectionStepCount { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<byte> BendDetectionPlateauLength { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<byte> BendDetectionActivate { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            /// <summary>
            /// OffsetRunback is the only attribute in this file whose first argument is negative.
            /// </summary>
            public ZenmebexAttribute<float> OffsetRunback { get; set; } = new ZenmebexAttribute<float>(-20, 20, null, null);

            /// <summary>
            /// Crimpverbrauch [mAh]
            /// </summary>
            public ZenmebexAttribute<float> CrimpConsumption { get; set; } = new ZenmebexAttribute<float>(0, float.MaxValue, null, null);

            /// <summary>
            /// Standortbestimmungsverbrauch [mA]
            /// </summary>
            public ZenmebexAttribute<double> AutoTrackingConsumption { get; set; } = new ZenmebexAttribute<double>(0, 500, null, null);

            public ZenmebexAttribute<byte> EnergyIntegralMinutes { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<int> EnergyIntegralLimitLower { get; set; } = new ZenmebexAttribute<int>(0, int.MaxValue, null, null);
            public ZenmebexAttribute<int> EnergyIntegralLimitUpper { get; set; } = new ZenmebexAttribute<int>(0, int.MaxValue, null, null);
            public ZenmebexAttribute<short> EnergyIntegralTemperatureLower { get; set; } = new ZenmebexAttribute<short>(0, short.MaxValue, null, null);
            public ZenmebexAttribute<short> EnergyIntegralTemperatureUpper { get; set; } = new ZenmebexAttribute<short>(0, short.MaxValue, null, null);
            public ZenmebexAttribute<byte> MaxFailedOperationsRunningMotor { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<int> EndSwitchDelay { get; set; } = new ZenmebexAttribute<int>(0, ushort.MaxValue, null, null);
            public ZenmebexAttribute<bool> ForbidSingleCycleAfterBonus { get; set; } = new ZenmebexAttribute<bool>(false, true, null, null);
            public ZenmebexAttribute<byte> BLEAdvertisement { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<int> BurstCurrentBorder { get; set; } = new ZenmebexAttribute<int>(0, ushort.MaxValue, null, null);
            public ZenmebexAttribute<int> BurstCurrentHysteresis { get; set; } = new ZenmebexAttribute<int>(0, ushort.MaxValue, null, null);
            public ZenmebexAttribute<byte> BurstCurrentCounterMax { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
            public ZenmebexAttribute<byte> AllowedPressureUnits { get; set; } = new ZenmebexAttribute<byte>(0, 255, null, null);
        }

        /// <summary>
        /// Holds hardware module selections plus two linked references, a display logo and a
        /// battery type. Unlike the plain groups, it raises PropertyChanged. Its own calls to
        /// OnPropertyChanged come from the DisplayLogo, DisplayLogoID and BatteryType setters.
        /// </summary>
        public class ZenmebexDBDeviceConfiguration : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;

            public void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Setting a logo copies its DisplayLogoID into the existing attribute's Value. This
            /// bypasses the DisplayLogoID setter and its list lookup, so no fallback logo is
            /// chosen. Setting null clears the logo but keeps the previous ID, and only DisplayLogo
            /// is announced.
            /// </summary>
            public ZenmebexDBDisplayLogo DisplayLogo
            {
                get
                {
                    return _displayLogo;
                }
                set
                {
                    _displayLogo = value;
                    if (_displayLogo != null)
                    {
                        this.DisplayLogoID.Value = _displayLogo.DisplayLogoID;
                    }
                    this.OnPropertyChanged(nameof(this.DisplayLogo));
                }
            }

            /// <summary>
            /// Verbildung  mit der DisplayLogoTable
            /// </summary>
            private ZenmebexDBDisplayLogo _displayLogo;

            /// <summary>
            /// Created without a lookup, so _displayLogo stays null until one of the two setters
            /// runs.
            /// </summary>
            private ZenmebexAttribute<int> _displayLogoId = new ZenmebexAttribute<int>(0, int.MaxValue, 2048, null);

            /// <summary>
            /// Only replacing the whole attribute resolves the logo from the static
            /// ZenmebexDBModel.DisplayLogoList. Assigning DisplayLogoID.Value directly skips this
            /// lookup and leaves DisplayLogo unchanged.
            /// </summary>
            public ZenmebexAttribute<int> DisplayLogoID
            {
                get
                {
                    return this._displayLogoId;
                }
                set
                {
                    this._displayLogoId = value;
                    this._displayLogo = ZenmebexDBModel.DisplayLogoList.FirstOrDefault(x => x.DisplayLogoID == this._displayLogoId.Value);
                    // An ID with no match falls back to the first list entry and rewrites the ID
                    // to that entry's. For example, ID 7 against a list with IDs 1 and 2 ends as
                    // logo 1 with ID 1. With an empty list both lookups yield null, and the
                    // unmatched ID is kept.
                    if (this._displayLogo == null)
                    {
                        this._displayLogo = ZenmebexDBModel.DisplayLogoList.FirstOrDefault();
                        if (this._displayLogo != null)
                        {
                            this._displayLogoId.Value = this._displayLogo.DisplayLogoID;
                        }
                    }
                    // Only DisplayLogo is announced, so bindings to DisplayLogoID itself get no
                    // event from this setter.
                    this.OnPropertyChanged(nameof(this.DisplayLogo));
                }
            }

            /// <summary>
            /// noMapping
            /// </summary>
            public byte[] DisplayLogoByteArray
            {
                // Each read opens a new database context and queries by the current
                // DisplayLogoID.Value. Repeated reads therefore mean repeated queries, and the
                // cached _displayLogo is not used. When no row has that ID, the ?. operator stops
                // the chain and the result is null.
                get
                {
                    byte[] result;
                    using (var dbContext = ZenmebexDatabaseViewModel.DatabaseContext())
                    {
                        // ToArray runs inside the using block, so the bytes are taken out before
                        // the context is disposed.
                        result = dbContext.DisplayLogo.FirstOrDefault(x => x.DisplayLogoID == this.DisplayLogoID.Value)?.DisplayLogoBinary.ToArray();
                    }
                    return result;
                }
            }

            /// <summary>
            /// Verbildung mit der BatteryType
            /// </summary>
            private ZenmebexDBBatteryType _batteryType;

            /// <summary>
            /// Verbildung mit der BatteryType
            /// </summary>
            public ZenmebexDBBatteryType BatteryType
            {
                // The event is raised on this object only. The battery voltages in
                // ZenmebexDBGeneralParameterization read BatteryType afresh on each get. Their
                // bindings see a new type once UpdateRemainingIntervals raises their
                // notifications.
                get
                {
                    return this._batteryType;
                }
                set
                {
                    this._batteryType = value;
                    this.OnPropertyChanged(nameof(this.BatteryType));
                }
            }

            public ZenmebexAttribute<string> Note { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            public ZenmebexAttribute<string> Name { get; set; } = new ZenmebexAttribute<string>(null, null, 256, null);
            /// <summary>
            /// The module selections are byte attributes with small second arguments: 3 for Valve,
            /// 2 for GSMModule and 1 for PressureSensor, BluetoothModule, OLEDModule, RealTimeClock
            /// and ProductionMode.
            /// </summary>
            public ZenmebexAttribute<byte> Valve { get; set; } = new ZenmebexAttribute<byte>(0, 3, null, null);
            public ZenmebexAttribute<byte> PressureSensor { get; set; } = new ZenmebexAttribute<byte>(0, 1, null, null);
            public ZenmebexAttribute<byte> BluetoothModule { get; set; } = new ZenmebexAttribute<byte>(0, 1, null, null);
            public ZenmebexAttribute<byte> GSMModule { get; set; } = new ZenmebexAttribute<byte>(0, 2, null, null);
            public ZenmebexAttribute<byte> OLEDModule { get; set; } = new ZenmebexAttribute<byte>(0, 1, null, null);
            public ZenmebexAttribute<byte> RealTimeClock { get; set; } = new ZenmebexAttribute<byte>(0, 1, null, null);
            public ZenmebexAttribute<bool> ActivationState { get; set; } = new ZenmebexAttribute<bool>(false, true, null, null);
            public ZenmebexAttribute<byte> ProductionMode { get; set; } = new ZenmebexAttribute<byte>(0, 1, null, null);
            public ZenmebexAttribute<float> PressureEffectiveArea { get; set; } = new ZenmebexAttribute<float>(0, float.MaxValue, null, null);
        }
    }
}
