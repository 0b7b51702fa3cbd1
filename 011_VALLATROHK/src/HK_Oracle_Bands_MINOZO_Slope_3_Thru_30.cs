/*
 * Draws a stack of ten horizontal strips, each colored by whether one exponential moving average
 * of C is rising, and adds a score series from the same signals. Run first builds ten EMAs of C
 * with periods 3 through 30 and applies ROR(…, 2) to each. It turns each result's sign into a 0/1
 * flag. Each flag picks the fill for one strip between fixed band levels and also feeds a 0–100
 * total and its 3-bar average. Every output is computed fresh on each call, and nothing is kept
 * between runs.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

#nullable disable
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_3_Thru_30 : FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_3_Thru_30()
        	: base()
        {
        }

        /// <summary>
        /// The name shown for this formula is "Bands", and its description is left empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }


        /// <summary>
        /// Builds every series in a fixed order: averages, then band levels, then flags, then
        /// strips. The order holds because each step reads only series created above it. It returns
        /// them as one package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so that the calls below run against the provider
            // passed to this run.
            this.DataProvider = DP;

            // There are ten EMAs of C with periods 3, 6, 9 … 30, each followed by ROR(…, 2); only
            // the sign of the ROR result is used later. The numeric suffix in each name is not the
            // period: EMA5 uses period 3 and EMA50 uses period 30.
            FormulaData EMA5 = EMA(C, 3); EMA5.Name = "EMA5";
            FormulaData SLOPE5 = ROR(EMA5, 2); SLOPE5.Name = "SLOPE5";
            FormulaData EMA10 = EMA(C, 6); EMA10.Name = "EMA10";
            FormulaData SLOPE10 = ROR(EMA10, 2); SLOPE10.Name = "SLOPE10";
            FormulaData EMA15 = EMA(C, 9); EMA15.Name = "EMA15";
            FormulaData SLOPE15 = ROR(EMA15, 2); SLOPE15.Name = "SLOPE15";
            FormulaData EMA20 = EMA(C, 12); EMA20.Name = "EMA20";
            FormulaData SLOPE20 = ROR(EMA20, 2); SLOPE20.Name = "SLOPE20";
            FormulaData EMA25 = EMA(C, 15); EMA25.Name = "EMA25";
            FormulaData SLOPE25 = ROR(EMA25, 2); SLOPE25.Name = "SLOPE25";
            FormulaData EMA30 = EMA(C, 18); EMA30.Name = "EMA30";
            FormulaData SLOPE30 = ROR(EMA30, 2); SLOPE30.Name = "SLOPE30";
            FormulaData EMA35 = EMA(C, 21); EMA35.Name = "EMA35";
            FormulaData SLOPE35 = ROR(EMA35, 2); SLOPE35.Name = "SLOPE35";
            FormulaData EMA40 = EMA(C, 24); EMA40.Name = "EMA40";
            FormulaData SLOPE40 = ROR(EMA40, 2); SLOPE40.Name = "SLOPE40";
            FormulaData EMA45 = EMA(C, 27); EMA45.Name = "EMA45";
            FormulaData SLOPE45 = ROR(EMA45, 2); SLOPE45.Name = "SLOPE45";
            FormulaData EMA50 = EMA(C, 30); EMA50.Name = "EMA50";
            FormulaData SLOPE50 = ROR(EMA50, 2); SLOPE50.Name = "SLOPE50";

            // These are the fixed band levels that do not depend on price. BandWidth = (110 − 0) /
            // 11 = 10, so band1 = 100, band2 = 90, and so on down to band11 = 0. The eleven levels
            // bound ten strips of height 10. Changing width, lowest or highest moves every strip,
            // because each band is derived from the one above.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            FormulaData band1 = (highest - (BandWidth)); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - (BandWidth)); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - (BandWidth)); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - (BandWidth)); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - (BandWidth)); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - (BandWidth)); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - (BandWidth)); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - (BandWidth)); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - (BandWidth)); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - (BandWidth)); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - (BandWidth)); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 when its ROR result is zero or positive and 0 otherwise, so a flat
            // value counts as rising. A50 is 1 only when SLOPE50 >= 0.
            FormulaData A5 = IF(SLOPE5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(SLOPE15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(SLOPE20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(SLOPE25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(SLOPE30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(SLOPE35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(SLOPE40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(SLOPE45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(SLOPE50 >= 0, 1, 0); A50.Name = "A50";

            // Counts the rising flags and scales by 10, so Total runs from 0 to 100 in steps of 10
            // and shares the 0–100 span of the strip stack. For example, 7 rising flags give 70.
            // TotalA is MA over 3 bars of Total, drawn in red against Total in black.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // This is the top strip, between band1 (100) and band2 (90), driven by the period-30
            // average. When A50 is 1, track1 is 100 and track2 is 90; when A50 is 0, the two swap.
            // Either way the pair spans the same strip. Only one of the two FILLRGN conditions,
            // A50 == 1 or A50 == 0, holds on each bar, so each bar gets exactly one of the two
            // fills.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two brushes differ only in color, and both use the same alpha prefix of 70.
            FormulaData fillGreen_50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); fillGreen_50.SetAttrs("Brush#70008000");
            FormulaData fillRed_50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); fillRed_50.SetAttrs("Brush#70800000");

            // Each block below steps down one band and one average: the period-27 average drives
            // the strip from 90 to 80, and so on. The pattern of two tracks and two fills is the
            // same in each block.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillGreen_45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); fillGreen_45.SetAttrs("Brush#70008000");
            FormulaData fillRed_45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); fillRed_45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillGreen_40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); fillGreen_40.SetAttrs("Brush#70008000");
            FormulaData fillRed_40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); fillRed_40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillGreen_35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); fillGreen_35.SetAttrs("Brush#70008000");
            FormulaData fillRed_35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); fillRed_35.SetAttrs("Brush#70800000");

            // The period-18 average drives the middle strip, from band5 (60) down to band6 (50).
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillGreen_30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); fillGreen_30.SetAttrs("Brush#70008000");
            FormulaData fillRed_30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); fillRed_30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillGreen_25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); fillGreen_25.SetAttrs("Brush#70008000");
            FormulaData fillRed_25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); fillRed_25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillGreen_20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); fillGreen_20.SetAttrs("Brush#70008000");
            FormulaData fillRed_20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); fillRed_20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillGreen_15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); fillGreen_15.SetAttrs("Brush#70008000");
            FormulaData fillRed_15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); fillRed_15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillGreen_10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); fillGreen_10.SetAttrs("Brush#70008000");
            FormulaData fillRed_10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); fillRed_10.SetAttrs("Brush#70800000");

            // This is the bottom strip, between band10 (10) and band11 (0), driven by the shortest
            // average (period 3). The shortest average sits at the bottom and the longest at the
            // top.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillGreen_5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); fillGreen_5.SetAttrs("Brush#70008000");
            FormulaData fillRed_5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); fillRed_5.SetAttrs("Brush#70800000");

            // Text display is turned off for all twenty track series. The tracks serve only as
            // fill boundaries.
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
            

            // Returns 42 series: Total and TotalA first, then four per strip from the top strip to
            // the bottom. The EMAs, ROR results, flags and band levels are not in the package;
            // they only feed the returned series, so their SetAttrs settings on the bands do not
            // show up as separate lines.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, track1_AR50, track2_AR50, fillGreen_50, fillRed_50, track1_AR45, track2_AR45, fillGreen_45, fillRed_45, track1_AR40, track2_AR40, fillGreen_40, fillRed_40, track1_AR35, track2_AR35, fillGreen_35, fillRed_35, track1_AR30, track2_AR30, fillGreen_30, fillRed_30, track1_AR25, track2_AR25, fillGreen_25, fillRed_25, track1_AR20, track2_AR20, fillGreen_20, fillRed_20, track1_AR15, track2_AR15, fillGreen_15, fillRed_15, track1_AR10, track2_AR10, fillGreen_10, fillRed_10, track1_AR5, track2_AR5, fillGreen_5, fillRed_5 }, "");
        }
    }
}
