/*
 * Builds a chart indicator that turns a per-bar buying-pressure percentage into ten on/off flags
 * and draws each flag as a filled horizontal strip. Each flag uses a different first smoothing
 * period, from 7 to 70 bars in steps of 7. Eleven band levels split a fixed 0 to 110 range into
 * steps of 10, so the strips stack from 0 up to 100, with the 70-bar flag on top and the 7-bar
 * flag at the bottom. In each strip, two track lines swap places when the flag changes, and a pair
 * of fills keyed on the flag colours the strip one of two ways. Total counts the set flags on the
 * same 0 to 100 scale, and TotalA smooths it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_7_Thru_70 : FormulaBase
    {

        #region 

        /// <summary>
        /// Does no setup; every series is built afresh on each call to Run.
        /// </summary>
        public HK_Oracle_Bands_Pct_Buyers_7_Thru_70()

        {
        }

        /// <summary>
        /// Builds every series from the provider's bars on each call and returns 42 of them: Total,
        /// TotalA, and four series for each of the ten strips.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any of HIGH, OPEN, LOW or CLOSE is used below, so it comes ahead of
            // all the formulas.
            DataProvider = DP;
            // Per bar, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100 is a buying-pressure percentage;
            // e.g. O=10, H=12, L=9, C=11.5 gives (2+2.5)/3/2*100 = 75. A bar with HIGH equal to
            // LOW counts as 50 here.
            var AB5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 7), 2), 2) > 50, 1, 0); AB5.Name = "AB5";
            // Same formula as AB5 with a 14-bar first average. The ten flags differ only in that
            // first period, 7 times their position (7, 14, ..., 70), and each is then averaged
            // twice more over 2 bars. A flag is 1 only when the smoothed value is strictly above
            // 50, so a run of bars with HIGH equal to LOW, which all score 50, gives 0.
            var AB10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 14), 2), 2) > 50, 1, 0); AB10.Name = "AB10";
            var AB15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 21), 2), 2) > 50, 1, 0); AB15.Name = "AB15";
            var AB20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 28), 2), 2) > 50, 1, 0); AB20.Name = "AB20";
            var AB25 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 35), 2), 2) > 50, 1, 0); AB25.Name = "AB25";
            var AB30 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 42), 2), 2) > 50, 1, 0); AB30.Name = "AB30";
            var AB35 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 49), 2), 2) > 50, 1, 0); AB35.Name = "AB35";
            var AB40 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 56), 2), 2) > 50, 1, 0); AB40.Name = "AB40";
            var AB45 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 63), 2), 2) > 50, 1, 0); AB45.Name = "AB45";
            // The 70-bar flag is the slowest of the ten and drives the top strip below.
            var AB50 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100), 70), 2), 2) > 50, 1, 0); AB50.Name = "AB50";
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // BandWidth is (110 - 0) / 11 = 10, so band1 to band11 step down 100, 90, ..., 0.
            // Changing width, lowest or highest moves every strip, but Total below stays on its
            // fixed 0 to 100 scale in steps of 10.
            var BandWidth = (highest - lowest) / (width); BandWidth.Name = "BandWidth";
            // The band series get a style but are not in the returned package; only the track
            // series built from them are returned.
            var band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Each flag is 0 or 1, so Total is the number of set flags times 10, from 0 to 100.
            // For example, seven flags set gives 70, which matches band4.
            var Total = ((AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10); Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");
            // Three-bar average of Total; for example, Totals of 70, 80 and 90 give 80.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // For the 70-bar flag the strip lies between band1 (100) and band2 (90). When AB50 is
            // 1, track1 is the upper edge and track2 the lower; when it is 0 the two edges swap,
            // so the pair always bounds the same strip.
            var track1_AR50 = IF(AB50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(AB50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions on the same tracks, so on each bar
            // exactly one of them is active. The Green-named fill is active when the flag is 1,
            // the Red-named one when it is 0.
            var AR50_Green = FILLRGN((AB50 == 1), track1_AR50, track2_AR50); AR50_Green.SetAttrs("Brush#70008000");
            var AR50_Red = FILLRGN((AB50 == 0), track1_AR50, track2_AR50); AR50_Red.SetAttrs("Brush#70800000");
            // Same pattern one strip lower, 90 to 80, for the 63-bar flag. Each later block moves
            // down one band and one period step.
            var track1_AR45 = IF(AB45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(AB45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            var AR45_Green = FILLRGN((AB45 == 1), track1_AR45, track2_AR45); AR45_Green.SetAttrs("Brush#70008000");
            var AR45_Red = FILLRGN((AB45 == 0), track1_AR45, track2_AR45); AR45_Red.SetAttrs("Brush#70800000");
            var track1_AR40 = IF(AB40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(AB40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            var AR40_Green = FILLRGN((AB40 == 1), track1_AR40, track2_AR40); AR40_Green.SetAttrs("Brush#70008000");
            var AR40_Red = FILLRGN((AB40 == 0), track1_AR40, track2_AR40); AR40_Red.SetAttrs("Brush#70800000");
            var track1_AR35 = IF(AB35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(AB35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            var AR35_Green = FILLRGN((AB35 == 1), track1_AR35, track2_AR35); AR35_Green.SetAttrs("Brush#70008000");
            var AR35_Red = FILLRGN((AB35 == 0), track1_AR35, track2_AR35); AR35_Red.SetAttrs("Brush#70800000");
            var track1_AR30 = IF(AB30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(AB30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            var AR30_Green = FILLRGN((AB30 == 1), track1_AR30, track2_AR30); AR30_Green.SetAttrs("Brush#70008000");
            var AR30_Red = FILLRGN((AB30 == 0), track1_AR30, track2_AR30); AR30_Red.SetAttrs("Brush#70800000");
            var track1_AR25 = IF(AB25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(AB25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            var AR25_Green = FILLRGN((AB25 == 1), track1_AR25, track2_AR25); AR25_Green.SetAttrs("Brush#70008000");
            var AR25_Red = FILLRGN((AB25 == 0), track1_AR25, track2_AR25); AR25_Red.SetAttrs("Brush#70800000");
            var track1_AR20 = IF(AB20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(AB20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            var AR20_Green = FILLRGN((AB20 == 1), track1_AR20, track2_AR20); AR20_Green.SetAttrs("Brush#70008000");
            var AR20_Red = FILLRGN((AB20 == 0), track1_AR20, track2_AR20); AR20_Red.SetAttrs("Brush#70800000");
            var track1_AR15 = IF(AB15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(AB15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15_Green = FILLRGN((AB15 == 1), track1_AR15, track2_AR15); AR15_Green.SetAttrs("Brush#70008000");
            var AR15_Red = FILLRGN((AB15 == 0), track1_AR15, track2_AR15); AR15_Red.SetAttrs("Brush#70800000");
            var track1_AR10 = IF(AB10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(AB10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            var AR10_Green = FILLRGN((AB10 == 1), track1_AR10, track2_AR10); AR10_Green.SetAttrs("Brush#70008000");
            var AR10_Red = FILLRGN((AB10 == 0), track1_AR10, track2_AR10); AR10_Red.SetAttrs("Brush#70800000");
            // The 7-bar flag, the fastest, fills the bottom strip between band10 (10) and band11
            // (0).
            var track1_AR5 = IF(AB5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(AB5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var AR5_Green = FILLRGN((AB5 == 1), track1_AR5, track2_AR5); AR5_Green.SetAttrs("Brush#70008000");
            var AR5_Red = FILLRGN((AB5 == 0), track1_AR5, track2_AR5); AR5_Red.SetAttrs("Brush#70800000");
            // Passes false to SETTEXTVISIBLE for each of the twenty track series; Total, TotalA
            // and the fills are not passed.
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

            // Returned in order: Total and TotalA first, then for each strip, top to bottom, its
            // two tracks and its two fills, ending with the 7-bar strip.
            return new FormulaPackage(
                new FormulaData[]
                {
            Total
            ,TotalA
            ,track1_AR50
            ,track2_AR50
            ,AR50_Green
            ,AR50_Red
            ,track1_AR45
            ,track2_AR45
            ,AR45_Green
            ,AR45_Red
            ,track1_AR40
            ,track2_AR40
            ,AR40_Green
            ,AR40_Red
            ,track1_AR35
            ,track2_AR35
            ,AR35_Green
            ,AR35_Red
            ,track1_AR30
            ,track2_AR30
            ,AR30_Green
            ,AR30_Red
            ,track1_AR25
            ,track2_AR25
            ,AR25_Green
            ,AR25_Red
            ,track1_AR20
            ,track2_AR20
            ,AR20_Green
            ,AR20_Red
            ,track1_AR15
            ,track2_AR15
            ,AR15_Green
            ,AR15_Red
            ,track1_AR10
            ,track2_AR10
            ,AR10_Green
            ,AR10_Red
            ,track1_AR5
            ,track2_AR5
            ,AR5_Green
            ,AR5_Red

                }, string.Empty); ;
            #endregion
        }
        /// <summary>
        /// Short display name for the indicator; the description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
