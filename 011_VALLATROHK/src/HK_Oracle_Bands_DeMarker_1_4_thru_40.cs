/*
 * Builds a chart formula that turns ten ratio series into a stack of filled strips and a summary
 * line. Run derives A and B from H and L compared against REF(H, 1) and REF(L, 1). For each of ten
 * window lengths from 4 to 40 it computes a D series and passes it to IF with a 50 threshold and
 * branches of 1 and 0. Each resulting A-series then picks the order of two fixed band levels and
 * the fill drawn between them. The ten 1/0 values are also summed and scaled into Total, so the
 * strips and Total share the same 0 to 100 scale.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the "HK" category; all work happens in Run, and the empty constructor
    /// sets no state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeMarker_1_4_thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_4_thru_40()
        {

        }

        /// <summary>
        /// Works as one straight pipeline: source series, then D ratios, then 1/0 values, then
        /// fixed band levels, then per-row tracks and fills, then the returned package. Each step
        /// reads only values built above it, so the order of these statements matters.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider passed in on the instance before any expression below is built
            // from H or L.
            this.DataProvider = DP;
            // One IF branch is the difference H - REF(H, 1) and the other is 0.
            FormulaData A = IF(H > REF(H, 1), H - REF(H, 1), 0);
            A.Name = "A";
            // Mirrors A for L, but the branches are swapped: the difference REF(L, 1) - L is in
            // the second branch, and it is taken in the opposite order to A's.
            FormulaData B = IF(L > REF(L, 1), 0, REF(L, 1) - L);
            B.Name = "B";
            // Divides the A window by the sum of the A and B windows, then scales by 100. For
            // example, 3 and 1 give 100 * 3 / 4 = 75. The number in each D name is not the window
            // length: D5 uses 4, D10 uses 8 and so on up to D50 with 40. A denominator of zero is
            // not guarded here.
            FormulaData D5 = 100 * (MA(A, 4) / (MA(A, 4) + MA(B, 4)));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");
            FormulaData D10 = 100 * (MA(A, 8) / (MA(A, 8) + MA(B, 8)));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");
            FormulaData D15 = 100 * (MA(A, 12) / (MA(A, 12) + MA(B, 12)));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");
            FormulaData D20 = 100 * (MA(A, 16) / (MA(A, 16) + MA(B, 16)));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");
            FormulaData D25 = 100 * (MA(A, 20) / (MA(A, 20) + MA(B, 20)));
            D25.Name = "D25";
            D25.SetAttrs("ColorGreen");
            FormulaData D30 = 100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24)));
            D30.Name = "D30";
            D30.SetAttrs("ColorGreen");
            FormulaData D35 = 100 * (MA(A, 28) / (MA(A, 28) + MA(B, 28)));
            D35.Name = "D35";
            D35.SetAttrs("ColorGreen");
            FormulaData D40 = 100 * (MA(A, 32) / (MA(A, 32) + MA(B, 32)));
            D40.Name = "D40";
            D40.SetAttrs("ColorGreen");
            FormulaData D45 = 100 * (MA(A, 36) / (MA(A, 36) + MA(B, 36)));
            D45.Name = "D45";
            D45.SetAttrs("ColorGreen");
            FormulaData D50 = 100 * (MA(A, 40) / (MA(A, 40) + MA(B, 40)));
            D50.Name = "D50";
            D50.SetAttrs("ColorGreen");
            // The comparison is >=, so a D of exactly 50 takes the 1 branch, and 75 from the
            // example above also gives 1. Lines further down test these values with == 1 and == 0,
            // so the branch values must stay 1 and 0.
            FormulaData A5 = IF(D5 >= 50, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(D10 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(D15 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(D20 >= 50, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(D25 >= 50, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(D30 >= 50, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(D35 >= 50, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(D40 >= 50, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(D45 >= 50, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(D50 >= 50, 1, 0);
            A50.Name = "A50";
            // Fixed scale: (110 - 0) / 11 gives a BandWidth of 10. Changing Highest, Lowest or
            // Width moves every band level and every strip.
            FormulaData Highest = 110;
            Highest.Name = "Highest";
            FormulaData Lowest = 0;
            Lowest.Name = "Lowest";
            FormulaData Width = 11;
            Width.Name = "Width";
            FormulaData BandWidth = (Highest - Lowest) / Width;
            BandWidth.Name = "BandWidth";
            // band1 is 110 - 10 = 100, and each following band is 10 lower, so band11 lands on 0.
            // Adjacent bands bound one strip, which gives ten strips from the top at 100 to the
            // bottom at 0.
            FormulaData band1 = (Highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Adds the ten 1/0 values and multiplies by 10. With seven values at 1 the result is
            // 70, which puts Total on the same 0 to 100 range as the bands.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // A second line derived from Total with window 3. It is drawn with its own width and
            // color attributes.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Top strip, driven by A50 and spanning band1 (100) to band2 (90). When A50 is 1,
            // track1 is 100 and track2 is 90; otherwise the two swap. Either way the pair covers
            // the same strip, and only their order changes.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions, so for each value exactly one of rect
            // and rect2 applies across the same pair of tracks. The brush attribute differs
            // between the two.
            FormulaData rect = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            rect.SetAttrs("Brush#70008000");
            FormulaData rect2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            rect2.SetAttrs("Brush#70800000");
            // Same pattern one strip lower: A45 drives band2 to band3 (90 to 80). Each following
            // block steps down one band, with a flag from the next shorter window.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData rect3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            rect3.SetAttrs("Brush#70008000");
            FormulaData rect4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            rect4.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData rect5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            rect5.SetAttrs("Brush#70008000");
            FormulaData rect6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            rect6.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData rect7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            rect7.SetAttrs("Brush#70008000");
            FormulaData rect8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            rect8.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData rect9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            rect9.SetAttrs("Brush#70008000");
            FormulaData rect10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            rect10.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData rect11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            rect11.SetAttrs("Brush#70008000");
            FormulaData rect12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            rect12.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData rect13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            rect13.SetAttrs("Brush#70008000");
            FormulaData rect14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            rect14.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData rect15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            rect15.SetAttrs("Brush#70008000");
            FormulaData rect16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            rect16.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData rect17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            rect17.SetAttrs("Brush#70008000");
            FormulaData rect18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            rect18.SetAttrs("Brush#70800000");
            // Bottom strip: A5, from the 4-length window, spans band10 (10) to band11 (0). The row
            // order therefore runs from the longest window at the top to the shortest at the
            // bottom.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData rect19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            rect19.SetAttrs("Brush#70008000");
            FormulaData rect20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            rect20.SetAttrs("Brush#70800000");
            // Turns text visibility off for all twenty track lines. Total and TotalA are not
            // included in these calls.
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
            // Only Total, TotalA and the per-row tracks and fills are returned. The D series, the
            // 1/0 series and the band levels are inputs to these and are not returned themselves.
            // Rows are listed from the A50 strip down to the A5 strip, with each pair of tracks
            // followed by its two fills.
            return new FormulaPackage(new FormulaData[] { 
            Total, TotalA, track1_AR50, track2_AR50, rect, rect2, track1_AR45, track2_AR45, rect3, rect4, track1_AR40, track2_AR40, rect5, rect6, track1_AR35, track2_AR35, rect7, rect8, track1_AR30, track2_AR30, rect9, rect10, track1_AR25, track2_AR25, 
            rect11, rect12, track1_AR20, track2_AR20, rect13, rect14, track1_AR15, track2_AR15, rect15, rect16, track1_AR10, track2_AR10, rect17, rect18, track1_AR5, track2_AR5, rect19, rect20
            }, "");
        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }


    }
}
