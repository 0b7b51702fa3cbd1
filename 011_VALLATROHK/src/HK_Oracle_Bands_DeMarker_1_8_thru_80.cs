/*
 * Builds a chart indicator from highs and lows. For ten look-back lengths, 8 to 80 bars in steps
 * of 8, it compares the average rise of the high with the average fall of the low. Each comparison
 * becomes a 0-or-1 flag with a threshold of 50. Run does all the work in one pass: it derives the
 * per-bar moves, averages and thresholds them for each length, and adds the flags into a 0–100
 * score plus a 3-bar smoothed copy. It also lays out eleven fixed levels 10 apart and fills one
 * row per length between adjacent levels, with a brush chosen by that length's flag, so the score
 * line moves across the same grid of rows.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
/// <summary>
/// Formula class listed under the "HK" category; it keeps no state of its own between calls, and
/// every series is rebuilt inside Run.
/// </summary>
[UserCategory("HK")]
    
    public class HK_Oracle_Bands_DeMarker_1_8_thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_8_thru_80 () { }

        /// <summary>
        /// Computes every series from the supplied data provider and returns the 42 series to draw:
        /// the score, its average, and four series for each of the ten rows.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is built, because H, L and the series functions below are used
            // right after it.
            DataProvider = DP;
        
            // Per-bar rise of the high: the gap to the previous high when the high went up, else
            // 0, so A is never negative. For example, a high of 105 after 102 gives 3, and a high
            // of 100 after 102 gives 0.
            FormulaData A = IF((H > REF(H, 1)), H - REF(H, 1), 0);
            A.Name = "A";
            // Per-bar fall of the low, mirroring A: the previous low minus the current low when
            // the low did not rise, else 0. An equal low also gives 0, and a low of 98 after 100
            // gives 2.
            FormulaData B = IF((L > REF(L, 1)), 0, REF(L, 1) - L);
            B.Name = "B";
            // Share of the combined average move that came from rising highs, scaled to 0–100. For
            // example, MA(A,8)=0.6 and MA(B,8)=0.4 give 100*0.6/1.0 = 60. The numerator and the
            // denominator must use the same length for the result to stay in that range.
            FormulaData D5 = 100 * (MA(A, 8) / (MA(A, 8) + MA(B, 8)));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");
            // The names step by 5 while the averaging length steps by 8. D10 uses 16 bars, and so
            // on up to D50 with 80 bars. Keep that mapping when adding or changing a length,
            // because the A-flags and the rows follow the names, not the lengths.
            FormulaData D10 = 100 * (MA(A, 16) / (MA(A, 16) + MA(B, 16)));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");
            FormulaData D15 = 100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24)));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");
            FormulaData D20 = 100 * (MA(A, 32) / (MA(A, 32) + MA(B, 32)));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");
            FormulaData D25 = 100 * (MA(A, 40) / (MA(A, 40) + MA(B, 40)));
            D25.Name = "D25";
            D25.SetAttrs("ColorGreen");
            FormulaData D30 = 100 * (MA(A, 48) / (MA(A, 48) + MA(B, 48)));
            D30.Name = "D30";
            D30.SetAttrs("ColorGreen");
            FormulaData D35 = 100 * (MA(A, 56) / (MA(A, 56) + MA(B, 56)));
            D35.Name = "D35";
            D35.SetAttrs("ColorGreen");
            FormulaData D40 = 100 * (MA(A, 64) / (MA(A, 64) + MA(B, 64)));
            D40.Name = "D40";
            D40.SetAttrs("ColorGreen");
            FormulaData D45 = 100 * (MA(A, 72) / (MA(A, 72) + MA(B, 72)));
            D45.Name = "D45";
            D45.SetAttrs("ColorGreen");
            FormulaData D50 = 100 * (MA(A, 80) / (MA(A, 80) + MA(B, 80)));
            D50.Name = "D50";
            D50.SetAttrs("ColorGreen");
            // Each flag is 1 when its ratio is at least 50, so a ratio of exactly 50 counts as 1.
            // In the example above, D5 = 60 makes A5 = 1. These flags drive both the score and the
            // row brushes.
            FormulaData A5 = IF((D5 >= 50), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((D10 >= 50), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((D15 >= 50), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((D20 >= 50), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((D25 >= 50), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((D30 >= 50), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((D35 >= 50), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((D40 >= 50), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((D45 >= 50), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((D50 >= 50), 1, 0);
            A50.Name = "A50";
            // Fixed constants, not price data. With 110 at the top, 0 at the bottom and 11 steps,
            // the grid below becomes whole numbers.
            FormulaData Highest = 110;
            Highest.Name = "Highest";
            FormulaData Lowest = 0;
            Lowest.Name = "Lowest";
            FormulaData Width = 11;
            Width.Name = "Width";
            // (110 - 0) / 11 = 10, the height of each row.
            FormulaData BandWidth = (Highest - Lowest) / Width;
            BandWidth.Name = "BandWidth";
            // Each band sits one step below the previous one: band1 = 100, band2 = 90, down to
            // band11 = 0. Changing Highest, Lowest or Width moves every band together.
            FormulaData band1 = Highest - BandWidth;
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
            // Counts the flags that are 1 and multiplies by 10. For example, seven flags at 1 give
            // 70. The score therefore moves in steps of 10 from 0 to 100, which are the same
            // heights as the band levels.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Three-bar simple average of the score. For example, scores of 60, 70 and 80 give 70,
            // so this line can sit between grid levels while Total cannot.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The top row, from 100 to 90, belongs to the longest length (80 bars, flag A50). The
            // two tracks always hold the same pair of levels and only swap which one is which.
            // When the flag is 1, track1 is the upper level, and when it is 0, track1 is the lower
            // level.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills cover the same span but have opposite conditions, so on each bar
            // exactly one of them applies. The brush therefore shows whether A50 was 1 or 0 on
            // that bar.
            FormulaData AR50_1 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            AR50_1.SetAttrs("Brush#70008000");
            FormulaData AR50_0 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            AR50_0.SetAttrs("Brush#70800000");
            // The remaining rows repeat the same pattern one step lower each time. A45 uses
            // band2–band3, A40 uses band3–band4, and so on, so the length shrinks by 8 bars for
            // each row moving down.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45_1 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            AR45_1.SetAttrs("Brush#70008000");
            FormulaData AR45_0 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            AR45_0.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40_1 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            AR40_1.SetAttrs("Brush#70008000");
            FormulaData AR40_0 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            AR40_0.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35_1 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            AR35_1.SetAttrs("Brush#70008000");
            FormulaData AR35_0 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            AR35_0.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30_1 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            AR30_1.SetAttrs("Brush#70008000");
            FormulaData AR30_0 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            AR30_0.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25_1 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            AR25_1.SetAttrs("Brush#70008000");
            FormulaData AR25_0 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            AR25_0.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20_1 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            AR20_1.SetAttrs("Brush#70008000");
            FormulaData AR20_0 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            AR20_0.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15_1 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            AR15_1.SetAttrs("Brush#70008000");
            FormulaData AR15_0 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            AR15_0.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10_1 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            AR10_1.SetAttrs("Brush#70008000");
            FormulaData AR10_0 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            AR10_0.SetAttrs("Brush#70800000");
            // The bottom row, from 10 to 0, belongs to the shortest length (8 bars, flag A5). This
            // row's order matches the order of the terms in Total, so a score of 10·k lines up
            // with the edge of a row.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5_1 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            AR5_1.SetAttrs("Brush#70008000");
            FormulaData AR5_0 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            AR5_0.SetAttrs("Brush#70800000");
            // Turns off the text display for all 20 track series. Total and TotalA are not passed
            // here, so they keep their default text setting.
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
          

            // Series are returned in drawing order: Total and TotalA first, then the rows from the
            // top (AR50) down to the bottom (AR5), each row as its two tracks followed by its two
            // fills. The D ratios, the A flags and the bands are used only to build these series
            // and are not returned themselves.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, AR50_1, AR50_0, track1_AR45, track2_AR45, AR45_1, AR45_0, track1_AR40, track2_AR40, AR40_1, AR40_0, track1_AR35, track2_AR35, AR35_1, AR35_0, track1_AR30, track2_AR30, AR30_1, AR30_0, track1_AR25, track2_AR25, AR25_1, AR25_0, track1_AR20, track2_AR20, AR20_1, AR20_0, track1_AR15, track2_AR15, AR15_1, AR15_0, track1_AR10, track2_AR10, AR10_1, AR10_0, track1_AR5, track2_AR5, AR5_1, AR5_0},"");
           
        }


        /// <summary>
        /// Fixed display name for the formula; Run does not depend on it.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns the same constant text on every call.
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
