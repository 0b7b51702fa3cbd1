/*
 * Scores trend agreement across twenty look-back lengths and draws it as a ladder of coloured
 * strips. For each length from 5 to 100 bars in steps of 5, it takes the summed distance from HIGH
 * to the previous LOW and from LOW to the previous HIGH, divides each by the summed ATR(1) over
 * the same length, and subtracts them into a difference series. Each difference becomes a 0/1
 * flag. The twenty flags fill twenty fixed strips, one per length, and their sum, Total, fills a
 * twenty-first strip by whether it rose or fell from the prior bar. Run builds every series in one
 * pass and returns only the strip lines and fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace    VALLATRO.HK
{
    #region HK_Oracle_Bands_20_Vortex_Osc_5_Thru_100_Bands
    /// <summary>
    /// Description: Bands
    /// Category: HK
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Vortex_Osc_5_Thru_100_Bands : FormulaBase
    {
        /// <summary>
        /// Takes no arguments and only calls the base constructor; all work happens in Run, which
        /// the host calls with a data provider.
        /// </summary>
        public HK_Oracle_Bands_20_Vortex_Osc_5_Thru_100_Bands() : base()
        {
        }

        /// <summary>
        /// Builds the whole output from the bar data in DP and returns it as a FormulaPackage. The
        /// steps depend on each other in order: the twenty difference series feed the flags A1–A20,
        /// the flags feed Total, and both feed the strip pairs placed on the fixed band levels.
        /// Only the track and fill series are returned. The difference series and Total are
        /// intermediate values and are not plotted.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is built, because every expression below is
            // made from inherited bar members (HIGH, LOW, ATR, REF) that this assignment supplies.
            DataProvider = DP;

            // Length 5 is the shortest window, and this group's flag ends up in the bottom period
            // strip. trSum1 is the denominator for both ratios in the group. Summing ATR(1) over 5
            // bars gives the total range covered by those bars.
            FormulaData trSum1 = SUM(ATR(1), 5); trSum1.Name = "trSum1";
            // Upward ratio: the sum of |HIGH − previous LOW| over 5 bars, divided by trSum1. If
            // trSum1 is zero, for example on five flat bars, the ratio is forced to 0 instead of
            // dividing by zero. The series' own colour attribute is set, but the series is not in
            // the returned package.
            FormulaData VtxP1 = IF(trSum1 == 0, 0, SUM(ABS(HIGH - REF(LOW,1)),5) / trSum1); VtxP1.Name = "VtxP1";   VtxP1.SetAttrs("ColorGreen");
            // Downward ratio is the mirror image: the sum of |LOW − previous HIGH| over 5 bars,
            // over the same trSum1 and with the same zero guard. Because both ratios share one
            // denominator, only their difference matters for the flag below.
            FormulaData VtxM1 = IF(trSum1 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 5) / trSum1); VtxM1.Name = "VtxM1";   VtxM1.SetAttrs("ColorRed");
            // The difference is positive when upward reach beat downward reach over the window.
            // Example: with sums of 12 and 8 and a trSum1 of 10, VtxP1 = 1.2, VtxM1 = 0.8, and
            // OST1 = 0.4. When trSum1 is zero, both ratios are 0 and OST1 is exactly 0.
            FormulaData OST1 = VtxP1 - VtxM1; OST1.Name = "OST1"; OST1.SetAttrs("Colorstick");

            // Each later group repeats the same three steps with its length 5 larger. Group k uses
            // 5k bars, so group 20 uses 100. The number in a name matches the group and not the
            // bar count.
            FormulaData trSum2 = SUM(ATR(1), 10); trSum2.Name = "trSum2";
            FormulaData VtxP2 = IF(trSum2 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 10) / trSum2); VtxP2.Name = "VtxP2";   VtxP2.SetAttrs("ColorGreen");
            FormulaData VtxM2 = IF(trSum2 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 10) / trSum2); VtxM2.Name = "VtxM2";   VtxM2.SetAttrs("ColorRed");
            FormulaData OST2 = VtxP2 - VtxM2; OST2.Name = "OST2"; OST2.SetAttrs("Colorstick");

            FormulaData trSum3 = SUM(ATR(1), 15); trSum3.Name = "trSum3";
            FormulaData VtxP3 = IF(trSum3 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 15) / trSum3); VtxP3.Name = "VtxP3";   VtxP3.SetAttrs("ColorGreen");
            FormulaData VtxM3 = IF(trSum3 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 15) / trSum3); VtxM3.Name = "VtxM3";   VtxM3.SetAttrs("ColorRed");
            FormulaData OST3 = VtxP3 - VtxM3; OST3.Name = "OST3"; OST3.SetAttrs("Colorstick");

            FormulaData trSum4 = SUM(ATR(1), 20); trSum4.Name = "trSum4";
            FormulaData VtxP4 = IF(trSum4 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 20) / trSum4); VtxP4.Name = "VtxP4";   VtxP4.SetAttrs("ColorGreen");
            FormulaData VtxM4 = IF(trSum4 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 20) / trSum4); VtxM4.Name = "VtxM4";   VtxM4.SetAttrs("ColorRed");
            FormulaData OST4 = VtxP4 - VtxM4; OST4.Name = "OST4"; OST4.SetAttrs("Colorstick");

            FormulaData trSum5 = SUM(ATR(1), 25); trSum5.Name = "trSum5";
            FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 25) / trSum5); VtxP5.Name = "VtxP5";   VtxP5.SetAttrs("ColorGreen");
            FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 25) / trSum5); VtxM5.Name = "VtxM5";   VtxM5.SetAttrs("ColorRed");
            FormulaData OST5 = VtxP5 - VtxM5; OST5.Name = "OST5"; OST5.SetAttrs("Colorstick");

            // Group 6 (30 bars). Every ratio in a group must use the same length in its numerator
            // sum and in its trSum denominator, or the upward and downward ratios stop being
            // comparable.
            FormulaData trSum6 = SUM(ATR(1), 30); trSum6.Name = "trSum6";
            FormulaData VtxP6 = IF(trSum6 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 30) / trSum6); VtxP6.Name = "VtxP6";   VtxP6.SetAttrs("ColorGreen");
            FormulaData VtxM6 = IF(trSum6 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 30) / trSum6); VtxM6.Name = "VtxM6";   VtxM6.SetAttrs("ColorRed");
            FormulaData OST6 = VtxP6 - VtxM6; OST6.Name = "OST6"; OST6.SetAttrs("Colorstick");

            FormulaData trSum7 = SUM(ATR(1), 35); trSum7.Name = "trSum7";
            FormulaData VtxP7 = IF(trSum7 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 35) / trSum7); VtxP7.Name = "VtxP7";   VtxP7.SetAttrs("ColorGreen");
            FormulaData VtxM7 = IF(trSum7 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 35) / trSum7); VtxM7.Name = "VtxM7";   VtxM7.SetAttrs("ColorRed");
            FormulaData OST7 = VtxP7 - VtxM7; OST7.Name = "OST7"; OST7.SetAttrs("Colorstick");

            FormulaData trSum8 = SUM(ATR(1), 40); trSum8.Name = "trSum8";
            FormulaData VtxP8 = IF(trSum8 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 40) / trSum8); VtxP8.Name = "VtxP8";   VtxP8.SetAttrs("ColorGreen");
            FormulaData VtxM8 = IF(trSum8 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 40) / trSum8); VtxM8.Name = "VtxM8";   VtxM8.SetAttrs("ColorRed");
            FormulaData OST8 = VtxP8 - VtxM8; OST8.Name = "OST8"; OST8.SetAttrs("Colorstick");

            FormulaData trSum9 = SUM(ATR(1), 45); trSum9.Name = "trSum9";
            FormulaData VtxP9 = IF(trSum9 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 45) / trSum9); VtxP9.Name = "VtxP9";   VtxP9.SetAttrs("ColorGreen");
            FormulaData VtxM9 = IF(trSum9 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 45) / trSum9); VtxM9.Name = "VtxM9";   VtxM9.SetAttrs("ColorRed");
            FormulaData OST9 = VtxP9 - VtxM9; OST9.Name = "OST9"; OST9.SetAttrs("Colorstick");

            FormulaData trSum10 = SUM(ATR(1), 50); trSum10.Name = "trSum10";
            FormulaData VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 50) / trSum10); VtxP10.Name = "VtxP10";   VtxP10.SetAttrs("ColorGreen");
            FormulaData VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 50) / trSum10); VtxM10.Name = "VtxM10";   VtxM10.SetAttrs("ColorRed");
            FormulaData OST10 = VtxP10 - VtxM10; OST10.Name = "OST10"; OST10.SetAttrs("Colorstick");

            // Group 11 (55 bars) is the first of the longer half. From here on, the flags are
            // drawn with the brush pair used for groups 11–20 rather than the pair for groups
            // 1–10.
            FormulaData trSum11 = SUM(ATR(1), 55); trSum11.Name = "trSum11";
            FormulaData VtxP11 = IF(trSum11 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 55) / trSum11); VtxP11.Name = "VtxP11";   VtxP11.SetAttrs("ColorGreen");
            FormulaData VtxM11 = IF(trSum11 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 55) / trSum11); VtxM11.Name = "VtxM11";   VtxM11.SetAttrs("ColorRed");
            FormulaData OST11 = VtxP11 - VtxM11; OST11.Name = "OST11"; OST11.SetAttrs("Colorstick");

            FormulaData trSum12 = SUM(ATR(1), 60); trSum12.Name = "trSum12";
            FormulaData VtxP12 = IF(trSum12 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 60) / trSum12); VtxP12.Name = "VtxP12";   VtxP12.SetAttrs("ColorGreen");
            FormulaData VtxM12 = IF(trSum12 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 60) / trSum12); VtxM12.Name = "VtxM12";   VtxM12.SetAttrs("ColorRed");
            FormulaData OST12 = VtxP12 - VtxM12; OST12.Name = "OST12"; OST12.SetAttrs("Colorstick");

            FormulaData trSum13 = SUM(ATR(1), 65); trSum13.Name = "trSum13";
            FormulaData VtxP13 = IF(trSum13 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 65) / trSum13); VtxP13.Name = "VtxP13";   VtxP13.SetAttrs("ColorGreen");
            FormulaData VtxM13 = IF(trSum13 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 65) / trSum13); VtxM13.Name = "VtxM13";   VtxM13.SetAttrs("ColorRed");
            FormulaData OST13 = VtxP13 - VtxM13; OST13.Name = "OST13"; OST13.SetAttrs("Colorstick");

            FormulaData trSum14 = SUM(ATR(1), 70); trSum14.Name = "trSum14";
            FormulaData VtxP14 = IF(trSum14 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 70) / trSum14); VtxP14.Name = "VtxP14";   VtxP14.SetAttrs("ColorGreen");
            FormulaData VtxM14 = IF(trSum14 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 70) / trSum14); VtxM14.Name = "VtxM14";   VtxM14.SetAttrs("ColorRed");
            FormulaData OST14 = VtxP14 - VtxM14; OST14.Name = "OST14"; OST14.SetAttrs("Colorstick");

            FormulaData trSum15 = SUM(ATR(1), 75); trSum15.Name = "trSum15";
            FormulaData VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 75) / trSum15); VtxP15.Name = "VtxP15";   VtxP15.SetAttrs("ColorGreen");
            FormulaData VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 75) / trSum15); VtxM15.Name = "VtxM15";   VtxM15.SetAttrs("ColorRed");
            FormulaData OST15 = VtxP15 - VtxM15; OST15.Name = "OST15"; OST15.SetAttrs("Colorstick");

            FormulaData trSum16 = SUM(ATR(1), 80); trSum16.Name = "trSum16";
            FormulaData VtxP16 = IF(trSum16 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 80) / trSum16); VtxP16.Name = "VtxP16";   VtxP16.SetAttrs("ColorGreen");
            FormulaData VtxM16 = IF(trSum16 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 80) / trSum16); VtxM16.Name = "VtxM16";   VtxM16.SetAttrs("ColorRed");
            FormulaData OST16 = VtxP16 - VtxM16; OST16.Name = "OST16"; OST16.SetAttrs("Colorstick");

            FormulaData trSum17 = SUM(ATR(1), 85); trSum17.Name = "trSum17";
            FormulaData VtxP17 = IF(trSum17 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 85) / trSum17); VtxP17.Name = "VtxP17";   VtxP17.SetAttrs("ColorGreen");
            FormulaData VtxM17 = IF(trSum17 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 85) / trSum17); VtxM17.Name = "VtxM17";   VtxM17.SetAttrs("ColorRed");
            FormulaData OST17 = VtxP17 - VtxM17; OST17.Name = "OST17"; OST17.SetAttrs("Colorstick");

            FormulaData trSum18 = SUM(ATR(1), 90); trSum18.Name = "trSum18";
            FormulaData VtxP18 = IF(trSum18 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 90) / trSum18); VtxP18.Name = "VtxP18";   VtxP18.SetAttrs("ColorGreen");
            FormulaData VtxM18 = IF(trSum18 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 90) / trSum18); VtxM18.Name = "VtxM18";   VtxM18.SetAttrs("ColorRed");
            FormulaData OST18 = VtxP18 - VtxM18; OST18.Name = "OST18"; OST18.SetAttrs("Colorstick");

            FormulaData trSum19 = SUM(ATR(1), 95); trSum19.Name = "trSum19";
            FormulaData VtxP19 = IF(trSum19 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 95) / trSum19); VtxP19.Name = "VtxP19";   VtxP19.SetAttrs("ColorGreen");
            FormulaData VtxM19 = IF(trSum19 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 95) / trSum19); VtxM19.Name = "VtxM19";   VtxM19.SetAttrs("ColorRed");
            FormulaData OST19 = VtxP19 - VtxM19; OST19.Name = "OST19"; OST19.SetAttrs("Colorstick");

            // Group 20, the longest window (100 bars). Its flag fills the top strip, band1 to
            // band2.
            FormulaData trSum20 = SUM(ATR(1), 100); trSum20.Name = "trSum20";
            FormulaData VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 100) / trSum20); VtxP20.Name = "VtxP20";   VtxP20.SetAttrs("ColorGreen");
            FormulaData VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 100) / trSum20); VtxM20.Name = "VtxM20";   VtxM20.SetAttrs("ColorRed");
            FormulaData OST20 = VtxP20 - VtxM20; OST20.Name = "OST20"; OST20.SetAttrs("Colorstick");

            // Turns each difference into a 0/1 flag. The comparison is >= 0, so a tie counts as 1.
            // That tie includes the zero-denominator case, where both ratios are 0 and the flag is
            // therefore 1.
            FormulaData A1 = IF((OST1 >= 0), 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((OST2 >= 0), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((OST3 >= 0), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((OST4 >= 0), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((OST5 >= 0), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((OST6 >= 0), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((OST7 >= 0), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((OST8 >= 0), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((OST9 >= 0), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((OST10 >= 0), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((OST11 >= 0), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((OST12 >= 0), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((OST13 >= 0), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((OST14 >= 0), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((OST15 >= 0), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((OST16 >= 0), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((OST17 >= 0), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((OST18 >= 0), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((OST19 >= 0), 1, 0); A19.Name = "A19";
            FormulaData A20 = IF((OST20 >= 0), 1, 0); A20.Name = "A20";

            // Counts how many of the twenty windows currently show a non-negative difference, so
            // Total ranges from 0 to 20. Example: if windows 1–13 are non-negative and 14–20
            // negative, Total = 13. Only its bar-to-bar change is used for drawing, in the bottom
            // strip.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";  Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";  TotalA.SetAttrs("Width3,ColorRed");

            // width is the number of strips the 0–42 range is cut into. Twenty-one strips cover
            // the twenty period rows plus the Total direction row.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            // With lowest at 0 and highest at 42, BandWidth below comes out to 42 / 21 = 2.
            // Changing any of these three constants moves every strip at once.
            FormulaData highest = 42; highest.Name = "highest";

            // These are constant series, so every band level is the same on each bar. BandWidth =
            // (42 − 0) / 21 = 2.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Levels step down from the top by BandWidth: band1 = 42 − 2 = 40, and in general
            // bandk = 42 − 2k. The topmost line drawn is therefore 40, not highest itself.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
            // band21 = 42 − 42 = 0, equal to lowest. It is the lower edge of the group 1 strip and
            // the upper edge of the Total row.
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 = −2 sits one BandWidth below lowest. It exists only to give the Total
            // direction row its lower edge, so the plotted ladder spans −2 to 40.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";

            // Strip for group 20 lies between band1 (40) and band2 (38). track1 takes the upper
            // level when the flag is 1 and the lower level when it is 0. In both cases the strip
            // occupies the same 38–40 band, and only which line is first changes.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            // track2 always holds the level track1 does not. The pair therefore always brackets
            // the same strip, and the fills below can span it whichever way the flag points.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks only on bars where A20 is 1. The brush named here marks
            // the flag-is-1 state for groups 11–20.
            FormulaData UtoD20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); UtoD20.SetAttrs("ExtendLR,Brush#FF0000FF");
            // Complementary fill for bars where A20 is 0, with a different brush. Since A20 is
            // always exactly 0 or 1, each bar gets exactly one of the two fills in this strip.
            FormulaData DtoU20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); DtoU20.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Group 19 moves one strip down, band2 to band3 (38 to 36). Each group k from 20 down
            // to 1 uses band(21 − k) and band(22 − k), so adjacent strips share an edge and never
            // overlap.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData UtoD19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); UtoD19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DtoU19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); DtoU19.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData UtoD18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); UtoD18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DtoU18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); DtoU18.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData UtoD17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); UtoD17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DtoU17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); DtoU17.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData UtoD16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); UtoD16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DtoU16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); DtoU16.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData UtoD15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); UtoD15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DtoU15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); DtoU15.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData UtoD14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); UtoD14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DtoU14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); DtoU14.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData UtoD13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); UtoD13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DtoU13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); DtoU13.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData UtoD12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); UtoD12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DtoU12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); DtoU12.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData UtoD11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); UtoD11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DtoU11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); DtoU11.SetAttrs("ExtendLR,Brush#FFFF0000");

            // From group 10 downward, the strips sit in the lower half of the ladder, between
            // band11 (20) and band21 (0).
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // Groups 1–10 use a different pair of brushes from groups 11–20. This visually
            // separates the shorter windows from the longer ones while keeping the same flag
            // logic.
            FormulaData UtoD10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); UtoD10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); DtoU10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData UtoD9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); UtoD9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); DtoU9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData UtoD8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); UtoD8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); DtoU8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData UtoD7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); UtoD7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); DtoU7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData UtoD6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); UtoD6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); DtoU6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData UtoD5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); UtoD5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); DtoU5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData UtoD4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); UtoD4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); DtoU4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData UtoD3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); UtoD3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); DtoU3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData UtoD2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); UtoD2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); DtoU2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Group 1 (5-bar window) occupies the lowest period strip, band20 to band21 (2 to 0).
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData UtoD1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); UtoD1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DtoU1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); DtoU1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The Total direction row uses band21 to band22 (0 to −2). It is keyed on whether
            // Total is at least its previous bar's value, so an unchanged count is treated the
            // same as a rise.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // This fill covers bars where Total did not drop. Its brush is distinct from those of
            // all twenty period rows.
            FormulaData UtoD0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); UtoD0.SetAttrs("ExtendLR,Brush#FF00FF00");
            // The condition is the exact complement of the one above, so each bar with a prior
            // Total gets one of the two direction fills.
            FormulaData DtoU0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); DtoU0.SetAttrs("ExtendLR,Brush#FF800000");

            // Turns off text display for every track series. Each row's two tracks carry only
            // fixed band levels, so their values carry no information beyond the fills.
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            // The group 20 and Total-row tracks are switched off last, after groups 19 down to 1.
            // All forty-two track series are covered regardless of order.
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);

            // The package holds four series per row, from the longest window at the top to the
            // Total row at the bottom, for eighty-four in all. Each row lists both tracks first,
            // then its flag-is-1 fill, then its flag-is-0 fill. Intermediate series such as the
            // ratios, flags and Total are computed but left out, so only the strips reach the
            // chart.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20, track2_AR20, UtoD20, DtoU20
                , track1_AR19, track2_AR19, UtoD19, DtoU19
                , track1_AR18, track2_AR18, UtoD18, DtoU18
                , track1_AR17, track2_AR17, UtoD17, DtoU17
                , track1_AR16, track2_AR16, UtoD16, DtoU16
                , track1_AR15, track2_AR15, UtoD15, DtoU15
                , track1_AR14, track2_AR14, UtoD14, DtoU14
                , track1_AR13, track2_AR13, UtoD13, DtoU13
                , track1_AR12, track2_AR12, UtoD12, DtoU12
                , track1_AR11, track2_AR11, UtoD11, DtoU11
                , track1_AR10, track2_AR10, UtoD10, DtoU10
                , track1_AR9, track2_AR9, UtoD9, DtoU9
                , track1_AR8, track2_AR8, UtoD8, DtoU8
                , track1_AR7, track2_AR7, UtoD7, DtoU7
                , track1_AR6, track2_AR6, UtoD6, DtoU6
                , track1_AR5, track2_AR5, UtoD5, DtoU5
                , track1_AR4, track2_AR4, UtoD4, DtoU4
                , track1_AR3, track2_AR3, UtoD3, DtoU3
                , track1_AR2, track2_AR2, UtoD2, DtoU2
                , track1_AR1, track2_AR1, UtoD1, DtoU1
                , track1_AR0, track2_AR0, UtoD0, DtoU0
            }, "");
        }

        
        /// <summary>
        /// Display name reported to the host for this formula.
        /// </summary>
        public override string LongName   { get { return "Bands"; } }
        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description { get { return ""; } }
        
    }
    #endregion

}
