/*
 * Builds a chart indicator that measures how many of ten exponential moving averages of the close
 * are rising, using periods 7 through 70 in steps of 7. Each average's two-bar ROR is tested for a
 * non-negative value to give a 0/1 flag. The ten flags are summed into a 0–100 score with a 3-bar
 * average, and they also set the fill of ten stacked strips on a fixed 0–110 scale. Run builds
 * every series in one pass and returns them together in a FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;
using VALLATRO.HK;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_7_Thru_70 : FormulaBase
    {

        public HK_Oracle_Bands_MINOZO_Slope_7_Thru_70()
        {
        }

        /// <summary>
        /// Run is one straight-line pass: moving averages, then ROR slopes, then fixed band levels,
        /// then 0/1 flags, then the score series, and last one strip per flag. Each later stage
        /// reads only series built in an earlier stage, so the blocks must stay in this order.
        /// Series names are set right after each is created.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is assigned first, ahead of every series built from C.
            this.DataProvider = DP;

            // The number in each name is not the period: EMA5 uses 7 bars, EMA10 uses 14, and so
            // on up to EMA50 with 70. Each pair runs ROR over 2 bars on its average, and only the
            // sign of that result is used later.
            var EMA5 = EMA(C, 7); EMA5.Name = "EMA5";
            var SLOPE5 = ROR(EMA5, 2); SLOPE5.Name = "SLOPE5";
            var EMA10 = EMA(C, 14); EMA10.Name = "EMA10";
            var SLOPE10 = ROR(EMA10, 2); SLOPE10.Name = "SLOPE10";
            var EMA15 = EMA(C, 21); EMA15.Name = "EMA15";
            var SLOPE15 = ROR(EMA15, 2); SLOPE15.Name = "SLOPE15";
            var EMA20 = EMA(C, 28); EMA20.Name = "EMA20";
            var SLOPE20 = ROR(EMA20, 2); SLOPE20.Name = "SLOPE20";
            var EMA25 = EMA(C, 35); EMA25.Name = "EMA25";
            var SLOPE25 = ROR(EMA25, 2); SLOPE25.Name = "SLOPE25";
            var EMA30 = EMA(C, 42); EMA30.Name = "EMA30";
            var SLOPE30 = ROR(EMA30, 2); SLOPE30.Name = "SLOPE30";
            var EMA35 = EMA(C, 49); EMA35.Name = "EMA35";
            var SLOPE35 = ROR(EMA35, 2); SLOPE35.Name = "SLOPE35";
            var EMA40 = EMA(C, 56); EMA40.Name = "EMA40";
            var SLOPE40 = ROR(EMA40, 2); SLOPE40.Name = "SLOPE40";
            var EMA45 = EMA(C, 63); EMA45.Name = "EMA45";
            var SLOPE45 = ROR(EMA45, 2); SLOPE45.Name = "SLOPE45";
            var EMA50 = EMA(C, 70); EMA50.Name = "EMA50";
            var SLOPE50 = ROR(EMA50, 2); SLOPE50.Name = "SLOPE50";

            // These three constants fix the strip scale: a 0–110 range split into width parts.
            var width = (FormulaData) 11d; width.Name = "width";
            var lowest = (FormulaData) 0d; lowest.Name = "lowest";
            var highest = (FormulaData) 110d; highest.Name = "highest";
            // With the values above, (110 - 0) / 11 gives 10, so each strip is 10 units tall.
            // Changing width, lowest or highest moves every band line.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";


            // Each band is 10 below the one before it: band1 = 100, band2 = 90, down to band11 =
            // 0. With eleven lines there are ten strips between neighbours, one per flag; band1's
            // 100 is one step below highest, so the top 10 units stay empty.
            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // A zero slope counts as rising, because the test is >= 0. Each flag is only ever 0 or
            // 1, which the equality tests in the strip blocks depend on.
            var A5 = FormulaBase.IF(SLOPE5 >= 0d, 1d, 0d); A5.Name = "A5";
            var A10 = FormulaBase.IF(SLOPE10 >= 0d, 1d, 0d); A10.Name = "A10";
            var A15 = FormulaBase.IF(SLOPE15 >= 0d, 1d, 0d); A15.Name = "A15";
            var A20 = FormulaBase.IF(SLOPE20 >= 0d, 1d, 0d); A20.Name = "A20";
            var A25 = FormulaBase.IF(SLOPE25 >= 0d, 1d, 0d); A25.Name = "A25";
            var A30 = FormulaBase.IF(SLOPE30 >= 0d, 1d, 0d); A30.Name = "A30";
            var A35 = FormulaBase.IF(SLOPE35 >= 0d, 1d, 0d); A35.Name = "A35";
            var A40 = FormulaBase.IF(SLOPE40 >= 0d, 1d, 0d); A40.Name = "A40";
            var A45 = FormulaBase.IF(SLOPE45 >= 0d, 1d, 0d); A45.Name = "A45";
            var A50 = FormulaBase.IF(SLOPE50 >= 0d, 1d, 0d); A50.Name = "A50";

            // The sum counts how many of the ten slopes are non-negative, and the factor 10 maps
            // it onto 0–100. For example, if seven flags are 1, Total is 7 * 10 = 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar moving average of the score, drawn with a different colour so it can be told
            // apart from Total.
            var TotalA = FormulaBase.MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Strip for the 70-bar average, between band1 (100) and band2 (90). The two tracks
            // take the same two levels in either case and only swap which one is track1. When A50
            // is 1, track1 is 100 and track2 is 90; when it is 0, they trade places.
            var track1_AR50 = FormulaBase.IF(A50 == 1d, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = FormulaBase.IF(A50 == 1d, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use opposite conditions on the same flag and different brushes. Since
            // the flag is only 0 or 1, exactly one of them applies on each bar. These fill series
            // have no Name assigned.
            var FILL_AR50 = FILLRGN(A50 == 1d, track1_AR50, track2_AR50); FILL_AR50.SetAttrs("Brush#70008000");
            var FILL_AR50_2 = FILLRGN(A50 == 0d, track1_AR50, track2_AR50); FILL_AR50_2.SetAttrs("Brush#70800000");

            // Each following block repeats the same pattern one strip lower, pairing flag A45 with
            // band2 and band3.
            var track1_AR45 = FormulaBase.IF(A45 == 1d, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = FormulaBase.IF(A45 == 1d, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            var FILL_AR45 = FILLRGN(A45 == 1d, track1_AR45, track2_AR45); FILL_AR45.SetAttrs("Brush#70008000");
            var FILL_AR45_2 = FILLRGN(A45 == 0d, track1_AR45, track2_AR45); FILL_AR45_2.SetAttrs("Brush#70800000");

            var track1_AR40 = FormulaBase.IF(A40 == 1d, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = FormulaBase.IF(A40 == 1d, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            var FILL_AR40 = FILLRGN(A40 == 1d, track1_AR40, track2_AR40); FILL_AR40.SetAttrs("Brush#70008000");
            var FILL_AR40_2 = FILLRGN(A40 == 0d, track1_AR40, track2_AR40); FILL_AR40_2.SetAttrs("Brush#70800000");

            var track1_AR35 = FormulaBase.IF(A35 == 1d, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = FormulaBase.IF(A35 == 1d, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            var FILL_AR35 = FILLRGN(A35 == 1d, track1_AR35, track2_AR35); FILL_AR35.SetAttrs("Brush#70008000");
            var FILL_AR35_2 = FILLRGN(A35 == 0d, track1_AR35, track2_AR35); FILL_AR35_2.SetAttrs("Brush#70800000");

            var track1_AR30 = FormulaBase.IF(A30 == 1d, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = FormulaBase.IF(A30 == 1d, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            var FILL_AR30 = FILLRGN(A30 == 1d, track1_AR30, track2_AR30); FILL_AR30.SetAttrs("Brush#70008000");
            var FILL_AR30_2 = FILLRGN(A30 == 0d, track1_AR30, track2_AR30); FILL_AR30_2.SetAttrs("Brush#70800000");

            var track1_AR25 = FormulaBase.IF(A25 == 1d, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = FormulaBase.IF(A25 == 1d, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            var FILL_AR25 = FILLRGN(A25 == 1d, track1_AR25, track2_AR25); FILL_AR25.SetAttrs("Brush#70008000");
            var FILL_AR25_2 = FILLRGN(A25 == 0d, track1_AR25, track2_AR25); FILL_AR25_2.SetAttrs("Brush#70800000");

            var track1_AR20 = FormulaBase.IF(A20 == 1d, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = FormulaBase.IF(A20 == 1d, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            var FILL_AR20 = FILLRGN(A20 == 1d, track1_AR20, track2_AR20); FILL_AR20.SetAttrs("Brush#70008000");
            var FILL_AR20_2 = FILLRGN(A20 == 0d, track1_AR20, track2_AR20); FILL_AR20_2.SetAttrs("Brush#70800000");

            var track1_AR15 = FormulaBase.IF(A15 == 1d, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = FormulaBase.IF(A15 == 1d, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var FILL_AR15 = FILLRGN(A15 == 1d, track1_AR15, track2_AR15); FILL_AR15.SetAttrs("Brush#70008000");
            var FILL_AR15_2 = FILLRGN(A15 == 0d, track1_AR15, track2_AR15); FILL_AR15_2.SetAttrs("Brush#70800000");

            var track1_AR10 = FormulaBase.IF(A10 == 1d, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = FormulaBase.IF(A10 == 1d, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            var FILL_AR10 = FILLRGN(A10 == 1d, track1_AR10, track2_AR10); FILL_AR10.SetAttrs("Brush#70008000");
            var FILL_AR10_2 = FILLRGN(A10 == 0d, track1_AR10, track2_AR10); FILL_AR10_2.SetAttrs("Brush#70800000");

            // Bottom strip, between band10 (10) and band11 (0), shows the shortest average, with
            // its 7-bar period. The strip order from top to bottom is therefore longest period to
            // shortest.
            var track1_AR5 = FormulaBase.IF(A5 == 1d, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = FormulaBase.IF(A5 == 1d, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var FILL_AR5 = FILLRGN(A5 == 1d, track1_AR5, track2_AR5); FILL_AR5.SetAttrs("Brush#70008000");
            var FILL_AR5_2 = FILLRGN(A5 == 0d, track1_AR5, track2_AR5); FILL_AR5_2.SetAttrs("Brush#70800000");

            // Called with false on all twenty track series; the fills and the two score series are
            // not passed here.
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
            // Output order is Total and TotalA first, then for each strip from top (A50) to bottom
            // (A5) its two tracks followed by its two fills. The second argument is an empty
            // string.
            return
                new FormulaPackage(new[]
                {
                    Total, TotalA,
                    track1_AR50, track2_AR50, FILL_AR50, FILL_AR50_2,
                    track1_AR45, track2_AR45, FILL_AR45, FILL_AR45_2,
                    track1_AR40, track2_AR40, FILL_AR40, FILL_AR40_2,
                    track1_AR35, track2_AR35, FILL_AR35, FILL_AR35_2,
                    track1_AR30, track2_AR30, FILL_AR30, FILL_AR30_2,
                    track1_AR25, track2_AR25, FILL_AR25, FILL_AR25_2,
                    track1_AR20, track2_AR20, FILL_AR20, FILL_AR20_2,
                    track1_AR15, track2_AR15, FILL_AR15, FILL_AR15_2,
                    track1_AR10, track2_AR10, FILL_AR10, FILL_AR10_2,
                    track1_AR5, track2_AR5, FILL_AR5, FILL_AR5_2
                }, "");
        }

        /// <summary>
        /// Display name for the indicator; Description returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
