/*
 * Builds a chart indicator that checks, for ten look-back windows of 6 to 60 bars in steps of 6,
 * whether the close sits above the midpoint of that window's high-low range. Run turns each window
 * into a position score and then into a 0 or 1 flag. It sums the flags into a 0 to 100 line with a
 * 3-bar moving average, and draws each flag as a filled horizontal strip on a fixed 0 to 100 grid.
 * Each strip's fill condition picks one of two brushes, so the chart shows, bar by bar, which
 * windows close above their midpoint. All series are built in one pass inside Run from the data
 * provider it is given.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula listed under the HK category; Run does all of its work, and LongName and
    /// Description supply the text shown for it.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60: FormulaBase
    {
        /// <summary>
        /// Has nothing to set up; the data comes from the provider passed to Run.
        /// </summary>
        public HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60()
        {
            
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider before any price series or window function below is used.
            this.DataProvider = DP;

            // Position of the close within the range of the last 6 bars, scaled to -100 at the
            // lowest low, 0 at the midpoint and +100 at the highest high. Example: high 110, low
            // 90 and close 105 give 100*(210-110-90)/20 = 50. When the high and low of the window
            // are equal, the denominator is zero.
            var B5 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 6) - LLV(L, 6)) / (HHV(H, 6) - LLV(L, 6)));
            B5.Name = "B5";
            B5.SetAttrs("ColorGreen");
            // The other nine scores repeat the same formula. The number in each name is not the
            // window length: the windows run 12, 18, and so on up to 60 bars, six more each time.
            var B10 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12)));
            B10.Name = "B10";
            B10.SetAttrs("ColorGreen");
            var B15 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 18) - LLV(L, 18)) / (HHV(H, 18) - LLV(L, 18)));
            B15.Name = "B15";
            B15.SetAttrs("ColorGreen");
            var B20 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24)));
            B20.Name = "B20";
            B20.SetAttrs("ColorGreen");
            var B25 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30)));
            B25.Name = "B25";
            B25.SetAttrs("ColorGreen");
            var B30 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 36) - LLV(L, 36)) / (HHV(H, 36) - LLV(L, 36)));
            B30.Name = "B30";
            B30.SetAttrs("ColorGreen");
            var B35 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 42) - LLV(L, 42)) / (HHV(H, 42) - LLV(L, 42)));
            B35.Name = "B35";
            B35.SetAttrs("ColorGreen");
            var B40 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)));
            B40.Name = "B40";
            B40.SetAttrs("ColorGreen");
            var B45 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 54) - LLV(L, 54)) / (HHV(H, 54) - LLV(L, 54)));
            B45.Name = "B45";
            B45.SetAttrs("ColorGreen");
            var B50 = (FormulaData)100 * (((FormulaData)2 * C - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60)));
            B50.Name = "B50";
            B50.SetAttrs("ColorGreen");

            // The flag is 1 only when the score is strictly positive, that is, when the close is
            // above the window midpoint. A close exactly on the midpoint, or below it, gives 0.
            var A5 = IF(B5 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";
            var A10 = IF(B10 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A10.Name = "A10";
            var A15 = IF(B15 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A15.Name = "A15";
            var A20 = IF(B20 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A20.Name = "A20";
            var A25 = IF(B25 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A25.Name = "A25";
            var A30 = IF(B30 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A30.Name = "A30";
            var A35 = IF(B35 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A35.Name = "A35";
            var A40 = IF(B40 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A40.Name = "A40";
            var A45 = IF(B45 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A45.Name = "A45";
            var A50 = IF(B50 > (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A50.Name = "A50";

            // Counts the windows whose close is above the midpoint and scales by 10, so Total runs
            // from 0 to 100 in steps of 10. For example, seven flags at 1 give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar moving average of Total, drawn as a second line so that single-bar jumps
            // in the count are smoothed.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Grid constants: eleven divisions between 0 and 110 make BandWidth (110-0)/11 = 10.
            var width = (FormulaData)11;
            width.Name = "width";
            var lowest = (FormulaData)0;
            lowest.Name = "lowest";
            var highest = (FormulaData)110;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Bands step down by BandWidth from 110, so band1 = 100, band2 = 90, and so on to
            // band11 = 0. Adjacent pairs bound ten strips of height 10 on the same 0 to 100 scale
            // that Total uses.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Strip for the 60-bar window, between band1 and band2 (90 to 100). Longer windows sit
            // higher, down to the 6-bar window at 0 to 10. The two tracks swap edges with the
            // flag: with A50 = 1, track1 is 100 and track2 is 90; with A50 = 0, track1 is 90 and
            // track2 is 100.
            var track1_AR50 = IF(A50 == (FormulaData)1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == (FormulaData)1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Both fills use the same pair of tracks but have complementary conditions. Since the
            // flag is only ever 0 or 1, only one of them applies on a given bar: the first brush
            // when the flag is 1, the second when it is 0.
            var AR50_1 = FILLRGN(A50 == (FormulaData)1, track1_AR50, track2_AR50);
            AR50_1.SetAttrs("Brush#70008000");
            var AR50_2 = FILLRGN(A50 == (FormulaData)0, track1_AR50, track2_AR50);
            AR50_2.SetAttrs("Brush#70800000");

            // The remaining nine blocks repeat the 60-bar pattern, each one band lower, pairing a
            // flag with the next two adjacent bands.
            var track1_AR45 = IF(A45 == (FormulaData)1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == (FormulaData)1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var AR45_1 = FILLRGN(A45 == (FormulaData)1, track1_AR45, track2_AR45);
            AR45_1.SetAttrs("Brush#70008000");
            var AR45_2 = FILLRGN(A45 == (FormulaData)0, track1_AR45, track2_AR45);
            AR45_2.SetAttrs("Brush#70800000");

            var track1_AR40 = IF(A40 == (FormulaData)1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == (FormulaData)1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var AR40_1 = FILLRGN(A40 == (FormulaData)1, track1_AR40, track2_AR40);
            AR40_1.SetAttrs("Brush#70008000");
            var AR40_2 = FILLRGN(A40 == (FormulaData)0, track1_AR40, track2_AR40);
            AR40_2.SetAttrs("Brush#70800000");

            var track1_AR35 = IF(A35 == (FormulaData)1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == (FormulaData)1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var AR35_1 = FILLRGN(A35 == (FormulaData)1, track1_AR35, track2_AR35);
            AR35_1.SetAttrs("Brush#70008000");
            var AR35_2 = FILLRGN(A35 == (FormulaData)0, track1_AR35, track2_AR35);
            AR35_2.SetAttrs("Brush#70800000");

            var track1_AR30 = IF(A30 == (FormulaData)1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == (FormulaData)1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var AR30_1 = FILLRGN(A30 == (FormulaData)1, track1_AR30, track2_AR30);
            AR30_1.SetAttrs("Brush#70008000");
            var AR30_2 = FILLRGN(A30 == (FormulaData)0, track1_AR30, track2_AR30);
            AR30_2.SetAttrs("Brush#70800000");

            var track1_AR25 = IF(A25 == (FormulaData)1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == (FormulaData)1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var AR25_1 = FILLRGN(A25 == (FormulaData)1, track1_AR25, track2_AR25);
            AR25_1.SetAttrs("Brush#70008000");
            var AR25_2 = FILLRGN(A25 == (FormulaData)0, track1_AR25, track2_AR25);
            AR25_2.SetAttrs("Brush#70800000");

            var track1_AR20 = IF(A20 == (FormulaData)1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == (FormulaData)1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var AR20_1 = FILLRGN(A20 == (FormulaData)1, track1_AR20, track2_AR20);
            AR20_1.SetAttrs("Brush#70008000");
            var AR20_2 = FILLRGN(A20 == (FormulaData)0, track1_AR20, track2_AR20);
            AR20_2.SetAttrs("Brush#70800000");

            var track1_AR15 = IF(A15 == (FormulaData)1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == (FormulaData)1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15_1 = FILLRGN(A15 == (FormulaData)1, track1_AR15, track2_AR15);
            AR15_1.SetAttrs("Brush#70008000");
            var AR15_2 = FILLRGN(A15 == (FormulaData)0, track1_AR15, track2_AR15);
            AR15_2.SetAttrs("Brush#70800000");

            var track1_AR10 = IF(A10 == (FormulaData)1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == (FormulaData)1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var AR10_1 = FILLRGN(A10 == (FormulaData)1, track1_AR10, track2_AR10);
            AR10_1.SetAttrs("Brush#70008000");
            var AR10_2 = FILLRGN(A10 == (FormulaData)0, track1_AR10, track2_AR10);
            AR10_2.SetAttrs("Brush#70800000");

            // The 6-bar window takes the lowest strip, from band10 to band11, which is 10 down to
            // 0.
            var track1_AR5 = IF(A5 == (FormulaData)1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == (FormulaData)1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var AR5_1 = FILLRGN(A5 == (FormulaData)1, track1_AR5, track2_AR5);
            AR5_1.SetAttrs("Brush#70008000");
            var AR5_2 = FILLRGN(A5 == (FormulaData)0, track1_AR5, track2_AR5);
            AR5_2.SetAttrs("Brush#70800000");

            // Turns off text visibility for each of the twenty track series; their lines and the
            // fills between them remain in the output.
            this.SETTEXTVISIBLE(track1_AR5, false);
            this.SETTEXTVISIBLE(track2_AR5, false);
            this.SETTEXTVISIBLE(track1_AR10, false);
            this.SETTEXTVISIBLE(track2_AR10, false);
            this.SETTEXTVISIBLE(track1_AR15, false);
            this.SETTEXTVISIBLE(track2_AR15, false);
            this.SETTEXTVISIBLE(track1_AR20, false);
            this.SETTEXTVISIBLE(track2_AR20, false);
            this.SETTEXTVISIBLE(track1_AR25, false);
            this.SETTEXTVISIBLE(track2_AR25, false);
            this.SETTEXTVISIBLE(track1_AR30, false);
            this.SETTEXTVISIBLE(track2_AR30, false);
            this.SETTEXTVISIBLE(track1_AR35, false);
            this.SETTEXTVISIBLE(track2_AR35, false);
            this.SETTEXTVISIBLE(track1_AR40, false);
            this.SETTEXTVISIBLE(track2_AR40, false);
            this.SETTEXTVISIBLE(track1_AR45, false);
            this.SETTEXTVISIBLE(track2_AR45, false);
            this.SETTEXTVISIBLE(track1_AR50, false);
            this.SETTEXTVISIBLE(track2_AR50, false);


            // Output order is Total and TotalA, then, for each window from 60 bars down to 6, its
            // two tracks and two fills: 42 series in all. The scores, flags and band constants
            // serve only to build these and are not in the package.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, track1_AR50, track2_AR50, AR50_1, AR50_2, track1_AR45, track2_AR45, AR45_1, AR45_2, track1_AR40, track2_AR40, AR40_1, AR40_2, track1_AR35, track2_AR35, AR35_1, AR35_2, track1_AR30, track2_AR30, AR30_1, AR30_2, track1_AR25, track2_AR25,
                AR25_1, AR25_2, track1_AR20, track2_AR20, AR20_1, AR20_2, track1_AR15, track2_AR15, AR15_1, AR15_2, track1_AR10, track2_AR10, AR10_1, AR10_2, track1_AR5,
                track2_AR5, AR5_1, AR5_2 }, "");
        }

        /// <summary>
        /// Name shown for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// The formula carries an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
