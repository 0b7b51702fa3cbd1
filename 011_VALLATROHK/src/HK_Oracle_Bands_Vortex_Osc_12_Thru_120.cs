/*
 * Computes ten vortex-style oscillators over windows of 12 to 120 bars, in steps of 12. Each one
 * is reduced to an up or down flag, and the flags are drawn as a stack of colored horizontal
 * strips together with a 0–100 score line. The data provider is stored before any series helper is
 * called, and everything after that is one chain of FormulaData expressions. Each window's flag
 * decides which of two fixed band levels comes first in a pair. Two FILLRGN calls then color the
 * strip between those levels by the flag, with the longest window at the top and the shortest at
 * the bottom.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


    
   
namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator formula listed under the "HK" category. All of its work happens in Run, and the
    /// constructor does nothing.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_12_Thru_120 : FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_12_Thru_120()
        {
        }

        /// <summary>
        /// Builds every series from DP in one pass. For each window, the summed 1-period ATR is the
        /// denominator for the plus and minus movement sums, and the difference of the two gives a
        /// direction flag. The flags feed both the Total score and the colored strips. Only the
        /// series placed in the returned array are handed back to the caller.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series helper such as HIGH, ATR or SUM is used, so that every series
            // below is built from DP.
            DataProvider = DP;

            // Denominator for the 12-bar window: the 1-period ATR summed over the last 12 bars.
            // The numeric suffix in these names is half the window length (trSum5 covers 12 bars,
            // trSum50 covers 120), so the suffix is not the period.
            var trSum5 = SUM(ATR(1), 12); trSum5.Name = "trSum5";
            // Plus movement ratio: the sum over 12 bars of |current high − previous low|, divided
            // by trSum5. When the denominator is zero, the IF yields 0 instead of dividing.
            // Example: if the summed moves are 30 and trSum5 is 20, VtxP5 is 1.5.
            var VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 12) / trSum5); VtxP5.Name = "VtxP5"; VtxP5.SetAttrs("ColorGreen");
            // Minus movement ratio, mirrored: |current low − previous high| over the same
            // denominator, also forced to 0 when trSum5 is 0. When both ratios are 0, OST5 is 0,
            // which later counts as an up flag.
            var VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 12) / trSum5); VtxM5.Name = "VtxM5"; VtxM5.SetAttrs("ColorRed");
            // Difference of the two ratios; only its sign is used downstream. With VtxP5 = 1.5 and
            // VtxM5 = 1.2, OST5 = 0.3, so A5 becomes 1.
            var OST5 = VtxP5 - VtxM5; OST5.Name = "OST5"; OST5.SetAttrs("Colorstick");

            // The same three steps repeated over 24 bars. Each following block adds 12 bars, up to
            // 120, and only the window length changes between blocks.
            var trSum10 = SUM(ATR(1), 24); trSum10.Name = "trSum10";
            var VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trSum10); VtxP10.Name = "VtxP10"; VtxP10.SetAttrs("ColorGreen");
            var VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trSum10); VtxM10.Name = "VtxM10"; VtxM10.SetAttrs("ColorRed");
            var OST10 = VtxP10 - VtxM10; OST10.Name = "OST10"; OST10.SetAttrs("Colorstick");

            var trSum15 = SUM(ATR(1), 36); trSum15.Name = "trSum15";
            var VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / trSum15); VtxP15.Name = "VtxP15"; VtxP15.SetAttrs("ColorGreen");
            var VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / trSum15); VtxM15.Name = "VtxM15"; VtxM15.SetAttrs("ColorRed");
            var OST15 = VtxP15 - VtxM15; OST15.Name = "OST15"; OST15.SetAttrs("Colorstick");

            var trSum20 = SUM(ATR(1), 48); trSum20.Name = "trSum20";
            var VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / trSum20); VtxP20.Name = "VtxP20"; VtxP20.SetAttrs("ColorGreen");
            var VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / trSum20); VtxM20.Name = "VtxM20"; VtxM20.SetAttrs("ColorRed");
            var OST20 = VtxP20 - VtxM20; OST20.Name = "OST20"; OST20.SetAttrs("Colorstick");

            var trSum25 = SUM(ATR(1), 60); trSum25.Name = "trSum25";
            var VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 60) / trSum25); VtxP25.Name = "VtxP25"; VtxP25.SetAttrs("ColorGreen");
            var VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 60) / trSum25); VtxM25.Name = "VtxM25"; VtxM25.SetAttrs("ColorRed");
            var OST25 = VtxP25 - VtxM25; OST25.Name = "OST25"; OST25.SetAttrs("Colorstick");

            var trSum30 = SUM(ATR(1), 72); trSum30.Name = "trSum30";
            var VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / trSum30); VtxP30.Name = "VtxP30"; VtxP30.SetAttrs("ColorGreen");
            var VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / trSum30); VtxM30.Name = "VtxM30"; VtxM30.SetAttrs("ColorRed");
            var OST30 = VtxP30 - VtxM30; OST30.Name = "OST30"; OST30.SetAttrs("Colorstick");

            var trSum35 = SUM(ATR(1), 84); trSum35.Name = "trSum35";
            var VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 84) / trSum35); VtxP35.Name = "VtxP35"; VtxP35.SetAttrs("ColorGreen");
            var VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 84) / trSum35); VtxM35.Name = "VtxM35"; VtxM35.SetAttrs("ColorRed");
            var OST35 = VtxP35 - VtxM35; OST35.Name = "OST35"; OST35.SetAttrs("Colorstick");

            var trSum40 = SUM(ATR(1), 96); trSum40.Name = "trSum40";
            var VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 96) / trSum40); VtxP40.Name = "VtxP40"; VtxP40.SetAttrs("ColorGreen");
            var VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 96) / trSum40); VtxM40.Name = "VtxM40"; VtxM40.SetAttrs("ColorRed");
            var OST40 = VtxP40 - VtxM40; OST40.Name = "OST40"; OST40.SetAttrs("Colorstick");

            var trSum45 = SUM(ATR(1), 108); trSum45.Name = "trSum45";
            var VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 108) / trSum45); VtxP45.Name = "VtxP45"; VtxP45.SetAttrs("ColorGreen");
            var VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 108) / trSum45); VtxM45.Name = "VtxM45"; VtxM45.SetAttrs("ColorRed");
            var OST45 = VtxP45 - VtxM45; OST45.Name = "OST45"; OST45.SetAttrs("Colorstick");

            // Longest window, 120 bars. Its flag A50 drives the topmost strip, between band1 and
            // band2.
            var trSum50 = SUM(ATR(1), 120); trSum50.Name = "trSum50";
            var VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 120) / trSum50); VtxP50.Name = "VtxP50"; VtxP50.SetAttrs("ColorGreen");
            var VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 120) / trSum50); VtxM50.Name = "VtxM50"; VtxM50.SetAttrs("ColorRed");
            var OST50 = VtxP50 - VtxM50; OST50.Name = "OST50"; OST50.SetAttrs("Colorstick");



            // calculate BandWidth
            var width = (FormulaData)11; width.Name = "width" ;
            // The band grid is built from constants, not from price data: the range 0 to 110 split
            // into 11 steps.
            var lowest = (FormulaData)0; lowest.Name = "lowest";

            var highest = (FormulaData)110; highest.Name = "highest";
            // (110 − 0) / 11 = 10, so each strip is 10 units tall. With these values band1 is 100
            // and band11 is 0, which matches the 0–100 range of Total.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Draw 11 bands
            var band1 = highest - BandWidth; band1.Name = "band1";
            // Each band is the previous one minus BandWidth: band1 = 100, band2 = 90, and so on
            // down.
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            var band3 = band2 - BandWidth; band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            var band5 = band4 - BandWidth; band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            var band7 = band6 - BandWidth; band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            var band9 = band8 - BandWidth; band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            // band11 = 100 − 10 × 10 = 0, the bottom edge of the lowest strip.
            var band11 = band10 - BandWidth; band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // typical price

            var TYP = ((HIGH + LOW + CLOSE) / 3); TYP.Name = "TYP";


            // Direction of each Vortex Osc
            var A5 = IF((OST5 >= 0), 1, 0); A5.Name = "A5";
            // As with A5 above, each flag is 1 when its oscillator is zero or positive and 0 when
            // it is negative. Because the test is >=, a tie counts as up.
            var A10 = IF((OST10 >= 0), 1, 0); A10.Name = "A10";
            var A15 = IF((OST15 >= 0), 1, 0); A15.Name = "A15";
            var A20 = IF((OST20 >= 0), 1, 0); A20.Name = "A20";
            var A25 = IF((OST25 >= 0), 1, 0); A25.Name = "A25";
            var A30 = IF((OST30 >= 0), 1, 0); A30.Name = "A30";
            var A35 = IF((OST35 >= 0), 1, 0); A35.Name = "A35";
            var A40 = IF((OST40 >= 0), 1, 0); A40.Name = "A40";
            var A45 = IF((OST45 >= 0), 1, 0); A45.Name = "A45";
            var A50 = IF((OST50 >= 0), 1, 0); A50.Name = "A50";

            // Counts the up flags and scales by 10, so Total runs from 0 to 100 in steps of 10.
            // Example: seven windows up gives 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Averages Total over 3 bars, which smooths single-bar jumps in the count.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Draw color bars on the all bands
            // Band1 (AR50)
            var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50";
            // When A50 is 1, track1 is band1 (100) and track2 is band2 (90); when A50 is 0 the two
            // swap. Either way the pair spans the same strip from 90 to 100, and only the order of
            // the edges changes.
            track1_AR50.SetAttrs("width2,ColorBlack");

            // Mirror of track1_AR50: it always takes the other band of the pair, so the two tracks
            // never coincide.
            var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Fills between the two tracks only on bars where A50 is 1, using the first brush.
            var tmp_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            tmp_AR50.SetAttrs("Brush#70008000");

            // The complementary fill for bars where A50 is 0, using the second brush. Since A50 is
            // only ever 0 or 1, each bar gets exactly one of the two fills.
            var tmp1_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            tmp1_AR50.SetAttrs("Brush#70800000");
            // Band2 (AR45)
            var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45";
            // Same pattern one strip lower: A45 (108 bars) colors the strip between band2 and
            // band3, from 80 to 90.
            track1_AR45.SetAttrs("width2,ColorBlack");

            var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            var tmp_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            tmp_AR45.SetAttrs("Brush#70008000");

            var tmp1_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            tmp1_AR45.SetAttrs("Brush#70800000");
            // Band3 (AR40)
            var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40";
            // A40 (96 bars) colors the strip from 70 to 80. Each following group moves down one
            // band and to a window 12 bars shorter.
            track1_AR40.SetAttrs("width2,ColorBlack");

            var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            var tmp_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            tmp_AR40.SetAttrs("Brush#70008000");

            var tmp1_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            tmp1_AR40.SetAttrs("Brush#70800000");
            // Band4 (AR35)
            var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            var tmp_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            tmp_AR35.SetAttrs("Brush#70008000");

            var tmp1_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            tmp1_AR35.SetAttrs("Brush#70800000");
            // Band5 (AR30)
            var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            var tmp_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            tmp_AR30.SetAttrs("Brush#70008000");

            var tmp1_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            tmp1_AR30.SetAttrs("Brush#70800000");
            // Band6 (AR25)
            var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            var tmp_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            tmp_AR25.SetAttrs("Brush#70008000");

            var tmp1_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            tmp1_AR25.SetAttrs("Brush#70800000");

            // Band7 (AR20)
            var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            var tmp_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            tmp_AR20.SetAttrs("Brush#70008000");

            var tmp1_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            tmp1_AR20.SetAttrs("Brush#70800000");

            // Band8 (AR15)
            var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            var tmp_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            tmp_AR15.SetAttrs("Brush#70008000");

            var tmp1_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            tmp1_AR15.SetAttrs("Brush#70800000");

            // Band9 (AR10)
            var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            var tmp_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            tmp_AR10.SetAttrs("Brush#70008000");

            var tmp1_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            tmp1_AR10.SetAttrs("Brush#70800000");
            //Band10 (AR5)
            var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5";
            // Shortest window, 12 bars, colored on the bottom strip between band10 and band11,
            // from 0 to 10.
            track1_AR5.SetAttrs("width2,ColorBlack");

            var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            var tmp_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            tmp_AR5.SetAttrs("Brush#70008000");

            // Named tmp2 rather than tmp1, but it plays the same role as the tmp1 fills of the
            // other strips and is returned in that position.
            var tmp2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            tmp2_AR5.SetAttrs("Brush#70800000");


            // disable values
            SETTEXTVISIBLE(track1_AR5, false);
            // Hides the value text of each track series. The tracks only ever take fixed band
            // levels, so their numbers add nothing beyond the position of the strip.
            SETTEXTVISIBLE(track2_AR5, false);

            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);

            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);

            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);

            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);

            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);

            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);

            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);

            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);

            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);

            // Array order: Total and TotalA first, then for each strip from top (A50) to bottom
            // (A5) its two tracks followed by its two fills. The second argument is an empty
            // string.
            return new FormulaPackage(new[]
            { Total, TotalA, track1_AR50, track2_AR50, tmp_AR50, tmp1_AR50, track1_AR45, track2_AR45, tmp_AR45, tmp1_AR45, track1_AR40, track2_AR40, tmp_AR40, tmp1_AR40,
                track1_AR35, track2_AR35, tmp_AR35, tmp1_AR35, track1_AR30, track2_AR30, tmp_AR30, tmp1_AR30,
                track1_AR25, track2_AR25, tmp_AR25, tmp1_AR25, track1_AR20, track2_AR20, tmp_AR20, tmp1_AR20,
                track1_AR15, track2_AR15, tmp_AR15, tmp1_AR15, track1_AR10, track2_AR10, tmp_AR10, tmp1_AR10,
                track1_AR5, track2_AR5, tmp_AR5, tmp2_AR5 }, "");

        }



        public override string LongName
        {
            // Display name reported to the host, which differs from the class name.
            get { return "Bands"; }
        }

        public override string Description
        {
            // No description text is supplied.
            get { return ""; }
        }
    }
}
