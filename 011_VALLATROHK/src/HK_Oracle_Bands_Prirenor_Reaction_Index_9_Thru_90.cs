/*
 * Builds a chart indicator from price bars: for each of ten lookbacks from 9 to 90 bars it sets a
 * 0/1 flag per bar, then draws those flags as ten stacked horizontal strips and plots their scaled
 * sum. Run is the only entry point and is linear: set the provider, derive fixed band levels,
 * compute the flags, turn each flag into a pair of edge lines plus two conditional fills, then
 * return everything in one package. The band levels are constants, so strip positions never depend
 * on the data; only the fills and the Total line do.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System.Drawing;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Charting formula listed under the HK category. Its plotted output comes only from Run;
    /// LongName and Description supply display text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_9_Thru_90 : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_9_Thru_90() { }
        /// <summary>
        /// Builds every series on each call and shares no state between calls except the assigned
        /// provider.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned before any series expression so that the H, L, C and V used below come from
            // this call's data.
            DataProvider = DP;
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            // With the values above, BandWidth = (110 - 0) / 11 = 10. Changing width, lowest or
            // highest moves every band, because each band is derived from the one above it.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Bands step down by BandWidth from highest, giving band1 = 100, band2 = 90 and so on
            // down to band11 = 0. Adjacent pairs bound the ten strips; band lines themselves are
            // not returned.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Flag is 1 when (range / 9-bar EMA of range) divided by (volume / 9-bar EMA of
            // volume), times the 9-bar close change, is at least zero. With positive range and
            // volume ratios the sign comes from the close change, and a zero range or unchanged
            // close also yields 1. Example: range ratio 2, volume ratio 2, change -0.5 gives 1 *
            // -0.5 < 0, so 0.
            FormulaData A5 = IF((((H - L) / EMA(H - L, 9)) / (V / (EMA(V, 9))) * (C - REF(C, 9)) >= 0), 1, 0); A5.Name = "A5";
            // The same test repeats with the period growing by 9 per flag. The name suffix is not
            // the period: A10 uses 18, A15 uses 27, up to A50 using 90.
            FormulaData A10 = IF((((H - L) / EMA(H - L, 18)) / (V / (EMA(V, 18))) * (C - REF(C, 18)) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((((H - L) / EMA(H - L, 27)) / (V / (EMA(V, 27))) * (C - REF(C, 27)) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((((H - L) / EMA(H - L, 36)) / (V / (EMA(V, 36))) * (C - REF(C, 36)) >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((((H - L) / EMA(H - L, 45)) / (V / (EMA(V, 45))) * (C - REF(C, 45)) >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((((H - L) / EMA(H - L, 54)) / (V / (EMA(V, 54))) * (C - REF(C, 54)) >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((((H - L) / EMA(H - L, 63)) / (V / (EMA(V, 63))) * (C - REF(C, 63)) >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((((H - L) / EMA(H - L, 72)) / (V / (EMA(V, 72))) * (C - REF(C, 72)) >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((((H - L) / EMA(H - L, 81)) / (V / (EMA(V, 81))) * (C - REF(C, 81)) >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((((H - L) / EMA(H - L, 90)) / (V / (EMA(V, 90))) * (C - REF(C, 90)) >= 0), 1, 0); A50.Name = "A50";

            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; seven flags set
            // gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total with a 3-bar moving average, drawn in a separate colour from Total.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The longest lookback, A50, gets the top strip between band1 (100) and band2 (90).
            // The two tracks trade edges with the flag, but between them they always span the same
            // strip.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // A50 is 1 or 0 on each bar, so the two fills below use complementary conditions and
            // each bar gets exactly one of the two brushes in this strip.
            FormulaData P50_1 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            P50_1.SetAttrs("Brush#70008000");
            FormulaData P50_2 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            P50_2.SetAttrs("Brush#70800000");

            // Each following flag repeats the pattern one strip lower; A45 sits between 90 and 80.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData P45_1 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            P45_1.SetAttrs("Brush#70008000");
            FormulaData P45_2 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            P45_2.SetAttrs("Brush#70800000");

            // A40 uses the strip between 80 and 70.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData P40_1 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            P40_1.SetAttrs("Brush#70008000");
            FormulaData P40_2 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            P40_2.SetAttrs("Brush#70800000");

            // A35 uses the strip between 70 and 60.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData P35_1 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            P35_1.SetAttrs("Brush#70008000");
            FormulaData P35_2 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            P35_2.SetAttrs("Brush#70800000");

            // A30 uses the strip between 60 and 50.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData P30_1 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            P30_1.SetAttrs("Brush#70008000");
            FormulaData P30_2 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            P30_2.SetAttrs("Brush#70800000");

            // A25 uses the strip between 50 and 40.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData P25_1 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            P25_1.SetAttrs("Brush#70008000");
            FormulaData P25_2 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            P25_2.SetAttrs("Brush#70800000");

            // A20 uses the strip between 40 and 30.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData P20_1 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            P20_1.SetAttrs("Brush#70008000");
            FormulaData P20_2 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            P20_2.SetAttrs("Brush#70800000");

            // A15 uses the strip between 30 and 20.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData P15_1 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            P15_1.SetAttrs("Brush#70008000");
            FormulaData P15_2 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            P15_2.SetAttrs("Brush#70800000");

            // A10 uses the strip between 20 and 10.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData P10_1 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            P10_1.SetAttrs("Brush#70008000");
            FormulaData P10_2 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            P10_2.SetAttrs("Brush#70800000");

            // The shortest lookback, A5, takes the bottom strip from 10 down to 0, so strips run
            // from longest period at the top to shortest at the bottom.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData P5_1 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            P5_1.SetAttrs("Brush#70008000");
            FormulaData P5_2 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            P5_2.SetAttrs("Brush#70800000");

            // Turns off text display for all twenty track lines, which only bound the fills; Total
            // and TotalA keep theirs.
            SETTEXTVISIBLE(track1_AR5, false);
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

            // Total and TotalA come first, then each strip's two tracks and two fills, listed from
            // the top strip down. Any new strip must be added here to be output.
            return new FormulaPackage(new[] {
                                        Total, TotalA, 
                                        track1_AR50,track2_AR50, P50_1, P50_2,
                                        track1_AR45,track2_AR45, P45_1, P45_2,
                                        track1_AR40,track2_AR40, P40_1, P40_2,
                                        track1_AR35,track2_AR35, P35_1, P35_2,
                                        track1_AR30,track2_AR30, P30_1, P30_2,
                                        track1_AR25,track2_AR25, P25_1, P25_2,
                                        track1_AR20,track2_AR20, P20_1, P20_2,
                                        track1_AR15,track2_AR15, P15_1, P15_2,
                                        track1_AR10,track2_AR10, P10_1, P10_2,
                                        track1_AR5,track2_AR5, P5_1, P5_2,
                                        

			}, "");


        }

        /// <summary>
        /// Name shown for the formula; it differs from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
