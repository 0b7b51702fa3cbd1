/*
 * Builds a chart indicator from bar open and close prices. For ten averaging periods (10, 20, …
 * 100 bars) it flags whether the mean of close minus open is zero or above. It turns the flags
 * into a 0–100 score, Total, plus a three-bar smoothing of that score. It also draws ten
 * horizontal strips, each ten units tall, one per period, filled with one brush when that period's
 * flag is set and another when it is not. All series are built in one pass inside Run and returned
 * together in a single package.
 */
using System.Collections.Generic;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using TarghetPairType = System.Collections.Generic.KeyValuePair<JalveVel.Edge.Scripting.DataProvider.IDataProvider, JalveVel.Edge.Scripting.FormulaData>;

namespace VALLATRO.HK
{
    /// <summary>
    /// Groups the indicator under the "HK" user category; the class keeps no state of its own
    /// between calls.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_10_Thru_100 : JalveVel.Edge.Scripting.FormulaBase
    {

        public HK_Oracle_Bands_Qstick_10_Thru_100()
        {
        }

        /// <summary>
        /// Builds every series from the provider and returns them in the order they will be
        /// plotted; nothing is cached between runs.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is assigned before any series is built, so every expression below (C,
            // O, MA) is evaluated against this call's data.
            DataProvider = DP;
            // Integer constants convert to constant FormulaData series, so the band arithmetic
            // below is series arithmetic.
            FormulaData Width = 11;
            Width.Name = ("width");
            FormulaData Lowest = 0;
            Lowest.Name = ("lowest");
            FormulaData Highest = 110;
            Highest.Name = ("highest");
            // (110 - 0) / 11 = 10, so each strip is ten units tall. The eleven band lines are
            // hardcoded, so changing Width alone changes the spacing but not how many lines exist.
            FormulaData BandWidth = (Highest - Lowest) / Width;
            BandWidth.Name = ("BandWidth");
            // Bands step down from the top: band1 = 110 - 10 = 100, band2 = 90, and so on to
            // band11 = 100 - 10 * 10 = 0, which equals Lowest. Adjacent pairs bound the ten strips
            // from 90–100 at the top to 0–10 at the bottom.
            FormulaData band1 = Highest - BandWidth;
            band1.Name = ("band1");
            band1.SetAttrs(@"Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = ("band2");
            band2.SetAttrs(@"Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = ("band3");
            band3.SetAttrs(@"Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = ("band4");
            band4.SetAttrs(@"Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = ("band5");
            band5.SetAttrs(@"Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = ("band6");
            band6.SetAttrs(@"Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = ("band7");
            band7.SetAttrs(@"Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = ("band8");
            band8.SetAttrs(@"Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = ("band9");
            band9.SetAttrs(@"Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = ("band10");
            band10.SetAttrs(@"Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = ("band11");
            band11.SetAttrs(@"Width2,ColorBlack");
            // Each flag is 1 when the moving average of close minus open over its period is zero
            // or positive, and 0 otherwise. A zero average counts as 1. The periods run from 10
            // bars here to 100 bars for A50, each twice the number in the flag's name.
            FormulaData A5 = IF(MA(C - O, 10) >= 0, 1, 0);
            A5.Name = ("A5");
            FormulaData A10 = IF(MA(C - O, 20) >= 0, 1, 0);
            A10.Name = ("A10");
            FormulaData A15 = IF(MA(C - O, 30) >= 0, 1, 0);
            A15.Name = ("A15");
            FormulaData A20 = IF(MA(C - O, 40) >= 0, 1, 0);
            A20.Name = ("A20");
            FormulaData A25 = IF(MA(C - O, 50) >= 0, 1, 0);
            A25.Name = ("A25");
            FormulaData A30 = IF(MA(C - O, 60) >= 0, 1, 0);
            A30.Name = ("A30");
            FormulaData A35 = IF(MA(C - O, 70) >= 0, 1, 0);
            A35.Name = ("A35");
            FormulaData A40 = IF(MA(C - O, 80) >= 0, 1, 0);
            A40.Name = ("A40");
            FormulaData A45 = IF(MA(C - O, 90) >= 0, 1, 0);
            A45.Name = ("A45");
            FormulaData A50 = IF(MA(C - O, 100) >= 0, 1, 0);
            A50.Name = ("A50");
            // Each flag is 0 or 1, so the sum is 0 to 10 and Total is 0 to 100 in steps of 10. For
            // example, seven set flags give 70, on the same scale as the band lines (band4 is 70).
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = ("Total");
            Total.SetAttrs(@"Width2,ColorBlack");
            // Three-bar simple average of Total. Scores of 60, 70 and 80 on the last three bars
            // give 70, so this line lags and softens the stepwise Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = ("TotalA");
            TotalA.SetAttrs(@"Width2,ColorRed");
            // The longest period, 100 bars, owns the top strip between band1 (100) and band2 (90).
            // When A50 is 1, track1 follows the upper edge and track2 the lower; when it is 0 they
            // swap. Either way the pair spans the same strip and only which series holds the upper
            // edge changes.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = ("track1_AR50");
            track1_AR50.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = ("track2_AR50");
            track2_AR50.SetAttrs(@"width2,ColorBlack");
            // Fills between the two tracks on bars where A50 is 1, using the first brush. The next
            // fill covers the bars where A50 is 0 with the second brush. Every bar is therefore
            // filled by exactly one of the two.
            FormulaData FILLRGN_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FILLRGN_AR50.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR50_Down = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FILLRGN_AR50_Down.SetAttrs(@"Brush#70800000");
            // Same pattern one strip lower, between band2 and band3 (90–80), driven by the 90-bar
            // flag.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = ("track1_AR45");
            track1_AR45.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = ("track2_AR45");
            track2_AR45.SetAttrs(@"width2,ColorBlack");
            FormulaData FILLRGN_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FILLRGN_AR45.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR45_Down = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FILLRGN_AR45_Down.SetAttrs(@"Brush#70800000");
            // Strip between band3 and band4 (80–70), driven by the 80-bar flag.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = ("track1_AR40");
            track1_AR40.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = ("track2_AR40");
            track2_AR40.SetAttrs(@"width2,ColorBlack");
            FormulaData FILLRGN_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FILLRGN_AR40.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR40_Down = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FILLRGN_AR40_Down.SetAttrs(@"Brush#70800000");
            // Strip between band4 and band5 (70–60), driven by the 70-bar flag.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = ("track1_AR35");
            track1_AR35.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = ("track2_AR35");
            track2_AR35.SetAttrs(@"width2,ColorBlack");
            FormulaData FILLRGN_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FILLRGN_AR35.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR35_Down = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FILLRGN_AR35_Down.SetAttrs(@"Brush#70800000");
            // Strip between band5 and band6 (60–50), driven by the 60-bar flag.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = ("track1_AR30");
            track1_AR30.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = ("track2_AR30");
            track2_AR30.SetAttrs(@"width2,ColorBlack");
            FormulaData FILLRGN_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FILLRGN_AR30.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR30_Down = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FILLRGN_AR30_Down.SetAttrs(@"Brush#70800000");
            // Strip between band6 and band7 (50–40), driven by the 50-bar flag.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = ("track1_AR25");
            track1_AR25.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = ("track2_AR25");
            track2_AR25.SetAttrs(@"width2,ColorBlack");
            FormulaData FILLRGN_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FILLRGN_AR25.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR25_Down = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FILLRGN_AR25_Down.SetAttrs(@"Brush#70800000");
            // Strip between band7 and band8 (40–30), driven by the 40-bar flag.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = ("track1_AR20");
            track1_AR20.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = ("track2_AR20");
            track2_AR20.SetAttrs(@"width2,ColorBlack");
            FormulaData FILLRGN_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FILLRGN_AR20.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR20_Down = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FILLRGN_AR20_Down.SetAttrs(@"Brush#70800000");
            // Strip between band8 and band9 (30–20), driven by the 30-bar flag.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = ("track1_AR15");
            track1_AR15.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = ("track2_AR15");
            track2_AR15.SetAttrs(@"width2,ColorBlack");
            FormulaData FILLRGN_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FILLRGN_AR15.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR15_Down = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FILLRGN_AR15_Down.SetAttrs(@"Brush#70800000");
            // Strip between band9 and band10 (20–10), driven by the 20-bar flag.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = ("track1_AR10");
            track1_AR10.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = ("track2_AR10");
            track2_AR10.SetAttrs(@"width2,ColorBlack");
            FormulaData FILLRGN_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FILLRGN_AR10.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR10_Down = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FILLRGN_AR10_Down.SetAttrs(@"Brush#70800000");
            // The shortest period, 10 bars, owns the bottom strip between band10 (10) and band11
            // (0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = ("track1_AR5");
            track1_AR5.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = ("track2_AR5");
            track2_AR5.SetAttrs(@"width2,ColorBlack");
            FormulaData FILLRGN_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FILLRGN_AR5.SetAttrs(@"Brush#70008000");
            FormulaData FILLRGN_AR5_Down = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FILLRGN_AR5_Down.SetAttrs(@"Brush#70800000");
            // Called with false for all twenty track series. Total, TotalA and the fills are left
            // at their default.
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

            // Forty-two series are returned: Total and TotalA first, then four per strip (two
            // tracks and the up and down fills), from the 100-bar strip at the top down to the
            // 10-bar strip. The band lines themselves are not in the package, only the tracks that
            // copy them. Adding or removing a strip means keeping this list and the SETTEXTVISIBLE
            // calls in step.
            return new FormulaPackage(new FormulaData[]
			{Total
			,TotalA
			,track1_AR50
			,track2_AR50
			,FILLRGN_AR50
			,FILLRGN_AR50_Down
			,track1_AR45
			,track2_AR45
			,FILLRGN_AR45
			,FILLRGN_AR45_Down
			,track1_AR40
			,track2_AR40
			,FILLRGN_AR40
			,FILLRGN_AR40_Down
			,track1_AR35
			,track2_AR35
			,FILLRGN_AR35
			,FILLRGN_AR35_Down
			,track1_AR30
			,track2_AR30
			,FILLRGN_AR30
			,FILLRGN_AR30_Down
			,track1_AR25
			,track2_AR25
			,FILLRGN_AR25
			,FILLRGN_AR25_Down
			,track1_AR20
			,track2_AR20
			,FILLRGN_AR20
			,FILLRGN_AR20_Down
			,track1_AR15
			,track2_AR15
			,FILLRGN_AR15
			,FILLRGN_AR15_Down
			,track1_AR10
			,track2_AR10
			,FILLRGN_AR10
			,FILLRGN_AR10_Down
			,track1_AR5
			,track2_AR5
			,FILLRGN_AR5
			,FILLRGN_AR5_Down
			}, "");
        }

        /// <summary>
        /// Fixed display name, independent of the provider or data.
        /// </summary>
        public override string LongName
        {
            get
            {
                return ("Bands");
            }
        }

        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description
        {
            get
            {
                return (@"");
            }
        }

    }

}
