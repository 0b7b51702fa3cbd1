/*
 * Builds a chart indicator that measures the percentage rate of change of the close over ten
 * look-backs, 5 to 50 bars in steps of 5, and turns each into a 1/0 flag for non-negative change.
 * The flags drive a stack of ten horizontal strips on a fixed scale, one 10-unit strip per
 * look-back with 50 on top and 5 at the bottom, each filled with the green or the red brush
 * according to its flag. The flags are also summed into a 0 to 100 score and a 3-bar average of
 * it, drawn on the same scale. Run does all of this in one pass and returns the score lines
 * followed by each strip's edges and fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using System.Drawing;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute places this formula under "LANDERA". LongName is the display name,
    /// "Bands".
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v1_5_Thru_50()
        {

        }

        /// <summary>
        /// Builds every series from the provider's close prices and returns them in one package.
        /// Each FormulaData here is a per-bar series, so the arithmetic, IF and comparisons below
        /// work bar by bar, not on single numbers.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series expression below is built, as CLOSE and REF
            // in those expressions take their values from the formula's data.
            this.DataProvider = DP;

            // #R1 roc
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 5)) / REF(CLOSE, 5) * 100;	ROC5.Name = "ROC5";
            // Each ROCn is the percent change of the close against the close n bars back. For
            // example, a close of 105 against 100 five bars earlier gives (105 - 100) / 100 * 100
            // = 5, and a close of 95 gives -5.
            FormulaData ROC10 = (CLOSE - REF(CLOSE, 10)) / REF(CLOSE, 10) * 100;	ROC10.Name = "ROC10";
            FormulaData ROC15 = (CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15) * 100;	ROC15.Name = "ROC15";
            FormulaData ROC20 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * 100;	ROC20.Name = "ROC20";
            FormulaData ROC25 = (CLOSE - REF(CLOSE, 25)) / REF(CLOSE, 25) * 100;	ROC25.Name = "ROC25";
            FormulaData ROC30 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100;	ROC30.Name = "ROC30";
            FormulaData ROC35 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100;	ROC35.Name = "ROC35";
            FormulaData ROC40 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100;	ROC40.Name = "ROC40";
            FormulaData ROC45 = (CLOSE - REF(CLOSE, 45)) / REF(CLOSE, 45) * 100;	ROC45.Name = "ROC45";
            FormulaData ROC50 = (CLOSE - REF(CLOSE, 50)) / REF(CLOSE, 50) * 100;	ROC50.Name = "ROC50";

            // #R2 generate the Y values for 11 graph lines
            FormulaData width = 11;         width.Name = "width";
            // The scale runs from lowest to highest, and the 11 steps of width split it into equal
            // strips.
            FormulaData lowest = 0;         lowest.Name = "lowest";
            FormulaData highest = 110;      highest.Name = "highest";

            // With the values above, (110 - 0) / 11 gives a strip height of 10.
            FormulaData intensity = (highest - lowest) / width;     intensity.Name = "BandWidth";
            // Each band is one strip height below the one before, so band1 is 100, band2 is 90 and
            // so on down to band11 at 0. These eleven levels are the edges of the ten strips.
            FormulaData band1 = highest - intensity; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - intensity; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - intensity; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - intensity; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - intensity; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - intensity; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - intensity; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - intensity; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - intensity; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - intensity; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - intensity; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // #R3
            FormulaData A5 = IF(ROC5 >= 0, 1, 0); A5.Name = "A5";
            // A flag is 1 when the change is zero or positive and 0 when it is negative, so an
            // unchanged close counts on the positive side.
            FormulaData A10 = IF(ROC10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(ROC15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(ROC20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(ROC25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(ROC30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(ROC35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(ROC40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(ROC45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(ROC50 >= 0, 1, 0); A50.Name = "A50";

            // #R4 Summation
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Total, set on the line above, is the count of raised flags times 10, so it runs from
            // 0 to 100 on the same scale as the bands; with 7 of 10 look-backs non-negative it is
            // 70. TotalA is a 3-bar moving average of it, drawn in red.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // #R5 mark the positive/negative grid
            // First ROC
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            // The two tracks always lie on band1 and band2, the edges of the top strip for the
            // 50-bar look-back. Only their order swaps with the flag: track1 is the upper edge
            // when A50 is 1 and the lower edge when it is 0.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");

            // FILLRGN paints between the two tracks on bars where its condition holds. Since the
            // positive and negative conditions are exact opposites, each bar of the strip gets
            // exactly one of the two fills.
            FormulaData AR50_positive = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50_positive.SetAttrs("Brush#70008000");   // Green
            // The negative fill uses the same two tracks, so a bar on which the 50-bar change
            // turns negative keeps its position in the stack and changes only its color.
            FormulaData AR50_negative = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50_negative.SetAttrs("Brush#70800000");   // Red

            // Every look-back from 45 down to 10 repeats the same pattern one strip lower, each
            // strip using the lower edge of the one above as its upper edge, so the ten strips
            // share edges and leave no gaps.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData AR45_positive = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45_positive.SetAttrs("Brush#70008000");     // Green
            FormulaData AR45_negative = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45_negative.SetAttrs("Brush#70800000");     // Red

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData AR40_positive = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40_positive.SetAttrs("Brush#70008000");     // Green
            FormulaData AR40_negative = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40_negative.SetAttrs("Brush#70800000");     // Red

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData AR35_positive = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35_positive.SetAttrs("Brush#70008000");     // Green
            FormulaData AR35_negative = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35_negative.SetAttrs("Brush#70800000");     // Red

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData AR30_positive = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30_positive.SetAttrs("Brush#70008000");     // Green
            FormulaData AR30_negative = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30_negative.SetAttrs("Brush#70800000");     // Red

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData AR25_positive = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25_positive.SetAttrs("Brush#70008000");     // Green
            FormulaData AR25_negative = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25_negative.SetAttrs("Brush#70800000");     // Red

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData AR20_positive = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20_positive.SetAttrs("Brush#70008000");     // Green
            FormulaData AR20_negative = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20_negative.SetAttrs("Brush#70800000");     // Red

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData AR15_positive = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15_positive.SetAttrs("Brush#70008000");     // Green
            FormulaData AR15_negative = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15_negative.SetAttrs("Brush#70800000");     // Red

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData AR10_positive = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10_positive.SetAttrs("Brush#70008000");     // Green
            FormulaData AR10_negative = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10_negative.SetAttrs("Brush#70800000");     // Red

            // The 5-bar look-back takes the bottom strip, between band10 at 10 and band11 at 0.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData AR5_positive = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5_positive.SetAttrs("Brush#70008000");     // Green
            FormulaData AR5_negative = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5_negative.SetAttrs("Brush#70800000");     // Red

            // #R6 Hidden Y-axis
            SETTEXTVISIBLE(track1_AR5, false);      // #Y
            // Every strip edge has its text turned off, so only the fills and the two score lines
            // carry visible labels. A track added to the return list without a matching call here
            // would show its text again.
            SETTEXTVISIBLE(track2_AR5, false);      // #Y
            SETTEXTVISIBLE(track1_AR10, false);     // #Y
            SETTEXTVISIBLE(track2_AR10, false);     // #Y
            SETTEXTVISIBLE(track1_AR15, false);     // #Y
            SETTEXTVISIBLE(track2_AR15, false);     // #Y
            SETTEXTVISIBLE(track1_AR20, false);     // #Y
            SETTEXTVISIBLE(track2_AR20, false);     // #Y
            SETTEXTVISIBLE(track1_AR25, false);     // #Y
            SETTEXTVISIBLE(track2_AR25, false);     // #Y
            SETTEXTVISIBLE(track1_AR30, false);     // #Y
            SETTEXTVISIBLE(track2_AR30, false);     // #Y
            SETTEXTVISIBLE(track1_AR35, false);     // #Y
            SETTEXTVISIBLE(track2_AR35, false);     // #Y
            SETTEXTVISIBLE(track1_AR40, false);     // #Y
            SETTEXTVISIBLE(track2_AR40, false);     // #Y
            SETTEXTVISIBLE(track1_AR45, false);     // #Y
            SETTEXTVISIBLE(track2_AR45, false);     // #Y
            SETTEXTVISIBLE(track1_AR50, false);     // #Y
            SETTEXTVISIBLE(track2_AR50, false);     // #Y

            // Total and TotalA come first, then each look-back's two tracks and two fills from 50
            // down to 5, in the same top-to-bottom order as the strips. The bands, flags and ROC
            // series themselves are not returned and serve only to build these.
            FormulaData[] ret = new FormulaData[] { Total, TotalA, 
                track1_AR50, track2_AR50, AR50_positive, AR50_negative,
                track1_AR45, track2_AR45, AR45_positive, AR45_negative,
                track1_AR40, track2_AR40, AR40_positive, AR40_negative,
                track1_AR35, track2_AR35, AR35_positive, AR35_negative,
                track1_AR30, track2_AR30, AR30_positive, AR30_negative,
                track1_AR25, track2_AR25, AR25_positive, AR25_negative,
                track1_AR20, track2_AR20, AR20_positive, AR20_negative,
                track1_AR15, track2_AR15, AR15_positive, AR15_negative,
                track1_AR10, track2_AR10, AR10_positive, AR10_negative,
                track1_AR5, track2_AR5, AR5_positive, AR5_negative };
            // The package carries the series array and an empty second argument.
            return new FormulaPackage(ret, "");
        }

        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// The description is left empty.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
