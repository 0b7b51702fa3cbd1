/*
 * Builds one chart indicator from ten copies of the same test, each run on SLOPELR of C over a
 * different lookback: 8, 16, 24 and so on up to 80 bars, a step of 8. Each block divides that
 * slope by C, compares the result with its own 3-bar MA, and turns the BARSSINCE counts of the
 * above and below conditions into a Long flag. Run adds the ten flags into a score with a 3-bar
 * MA. It also stacks the flags as ten shaded strips, one per lookback, between fixed lines from
 * 100 down to 0. Every series is built in one pass inside Run, in dependency order, and returned
 * in a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the indicator under the "LANDERA" group in the formula list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v4_8_Thru_80 : FormulaBase
    {
		public HK_Oracle_Bands_PS_Division_v4_8_Thru_80()
        {

        }		
        /// <summary>
        /// Each series below is built from earlier ones, so the statements must keep this order.
        /// Moving a line above a series it reads will not compile.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any series is computed, so every formula call below
            // runs after DP is in place.
            DataProvider = DP;


			// First block, lookback 8. Dividing the slope by C gives a ratio to C rather than a
			// value in C's own units, so the ten blocks stay comparable across instruments.
			FormulaData Var5 = SLOPELR(C, 8) / C; Var5.Name = "Var5";
			// A5 and B5 use strict comparisons with the 3-bar MA of Var5. A bar where Var5 equals
			// its average belongs to neither condition.
			FormulaData A5 = Var5 > MA(Var5, 3); A5.Name = "A5";
			FormulaData B5 = Var5 < MA(Var5, 3); B5.Name = "B5";
			// Long5 holds where the BARSSINCE count for A5 is smaller than the one for B5, and
			// Short5 holds where it is larger. When both counts are equal, neither holds. Example:
			// counts of 2 for A5 and 6 for B5 give 2 < 6, so Long5 holds and Short5 does not.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

			// The next nine blocks repeat the first one, changing only the lookback: 16 here, then
			// 8 more per block up to 80. The number in each name is the block index times 5, not
			// the lookback; for example, block 2 is named 10 and uses 16 bars.
			FormulaData Var10 = SLOPELR(C, 16) / C; Var10.Name = "Var10";
			FormulaData A10 = Var10 > MA(Var10, 3); A10.Name = "A10";
			FormulaData B10 = Var10 < MA(Var10, 3); B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

			FormulaData Var15 = SLOPELR(C, 24) / C; Var15.Name = "Var15";
			FormulaData A15 = Var15 > MA(Var15, 3); A15.Name = "A15";
			FormulaData B15 = Var15 < MA(Var15, 3); B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

			FormulaData Var20 = SLOPELR(C, 32) / C; Var20.Name = "Var20";
			FormulaData A20 = Var20 > MA(Var20, 3); A20.Name = "A20";
			FormulaData B20 = Var20 < MA(Var20, 3); B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

			FormulaData Var25 = SLOPELR(C, 40) / C; Var25.Name = "Var25";
			FormulaData A25 = Var25 > MA(Var25, 3); A25.Name = "A25";
			FormulaData B25 = Var25 < MA(Var25, 3); B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

			FormulaData Var30 = SLOPELR(C, 48) / C; Var30.Name = "Var30";
			FormulaData A30 = Var30 > MA(Var30, 3); A30.Name = "A30";
			FormulaData B30 = Var30 < MA(Var30, 3); B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

			FormulaData Var35 = SLOPELR(C, 56) / C; Var35.Name = "Var35";
			FormulaData A35 = Var35 > MA(Var35, 3); A35.Name = "A35";
			FormulaData B35 = Var35 < MA(Var35, 3); B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

			FormulaData Var40 = SLOPELR(C, 64) / C; Var40.Name = "Var40";
			FormulaData A40 = Var40 > MA(Var40, 3); A40.Name = "A40";
			FormulaData B40 = Var40 < MA(Var40, 3); B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

			FormulaData Var45 = SLOPELR(C, 72) / C; Var45.Name = "Var45";
			FormulaData A45 = Var45 > MA(Var45, 3); A45.Name = "A45";
			FormulaData B45 = Var45 < MA(Var45, 3); B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

			// Last block, lookback 80. Its Long50 drives the bottom strip.
			FormulaData Var50 = SLOPELR(C, 80) / C; Var50.Name = "Var50";
			FormulaData A50 = Var50 > MA(Var50, 3); A50.Name = "A50";
			FormulaData B50 = Var50 < MA(Var50, 3); B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");



			// Total adds the ten Long flags and scales the sum by 10. If each flag is 0 or 1, as
			// the == 1 and == 0 tests below treat them, Total runs from 0 to 100 in steps of 10.
			// Example: seven blocks holding Long give 70.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Three-bar MA of the score, drawn with Total so the two lines can be compared.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// width, lowest and highest together fix the grid of strips. Changing any of them
			// moves every band line and every strip below.
			FormulaData width = 11; width.Name = "width";

			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";

			// With the values above, BandWidth = (110 - 0) / 11 = 10.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

			// Each band is the one above it minus BandWidth, so they must be built top to bottom.
			// This gives band1 = 100, band2 = 90, down to band11 = 0, which equals lowest. Ten
			// strips need these eleven boundary lines.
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


			// When Long5 is 1, track1 takes band1 (100) and track2 takes band2 (90). Otherwise the
			// two swap. Either way the pair spans the strip from 90 to 100, and only which track
			// is the upper edge changes.
			FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
			// Two fills cover the same strip, one under Long5 == 1 and one under Long5 == 0, each
			// with its own brush. The strip's shading therefore follows Long5 bar by bar.
			FormulaData Long5Shade = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); Long5Shade.SetAttrs("Brush#70008000");
			FormulaData Short5Shade = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); Short5Shade.SetAttrs("Brush#70800000");

			// Each later block moves down one band: block k uses band k and band k + 1. Here
			// Long10 spans 80 to 90, directly under the Long5 strip.
			FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData Long10Shade = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); Long10Shade.SetAttrs("Brush#70008000");
			FormulaData Short10Shade = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); Short10Shade.SetAttrs("Brush#70800000");

			// Long15 uses band3 and band4, the strip from 70 to 80.
			FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData Long15Shade = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); Long15Shade.SetAttrs("Brush#70008000");
			FormulaData Short15Shade = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); Short15Shade.SetAttrs("Brush#70800000");

			// Long20 uses band4 and band5, the strip from 60 to 70.
			FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData Long20Shade = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); Long20Shade.SetAttrs("Brush#70008000");
			FormulaData Short20Shade = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); Short20Shade.SetAttrs("Brush#70800000");

			// Long25 uses band5 and band6, the strip from 50 to 60.
			FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData Long25Shade = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); Long25Shade.SetAttrs("Brush#70008000");
			FormulaData Short25Shade = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); Short25Shade.SetAttrs("Brush#70800000");

			// Long30 uses band6 and band7, the strip from 40 to 50.
			FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData Long30Shade = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); Long30Shade.SetAttrs("Brush#70008000");
			FormulaData Short30Shade = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); Short30Shade.SetAttrs("Brush#70800000");

			// Long35 uses band7 and band8, the strip from 30 to 40.
			FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData Long35Shade = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); Long35Shade.SetAttrs("Brush#70008000");
			FormulaData Short35Shade = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); Short35Shade.SetAttrs("Brush#70800000");

			// Long40 uses band8 and band9, the strip from 20 to 30.
			FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData Long40Shade = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); Long40Shade.SetAttrs("Brush#70008000");
			FormulaData Short40Shade = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); Short40Shade.SetAttrs("Brush#70800000");

			// Long45 uses band9 and band10, the strip from 10 to 20.
			FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData Long45Shade = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); Long45Shade.SetAttrs("Brush#70008000");
			FormulaData Short45Shade = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); Short45Shade.SetAttrs("Brush#70800000");

			// Long50 uses band10 (10) and band11 (0), so the stack of ten strips ends exactly at
			// lowest.
			FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData Long50Shade = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); Long50Shade.SetAttrs("Brush#70008000");
			FormulaData Short50Shade = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); Short50Shade.SetAttrs("Brush#70800000");

			// Called for all twenty track series, two per block. The shade series are not passed
			// here.
			SETTEXTVISIBLE(track1_Long5, false); SETTEXTVISIBLE(track2_Long5, false);
			SETTEXTVISIBLE(track1_Long10, false); SETTEXTVISIBLE(track2_Long10, false);
			SETTEXTVISIBLE(track1_Long15, false); SETTEXTVISIBLE(track2_Long15, false);
			SETTEXTVISIBLE(track1_Long20, false); SETTEXTVISIBLE(track2_Long20, false);
			SETTEXTVISIBLE(track1_Long25, false); SETTEXTVISIBLE(track2_Long25, false);
			SETTEXTVISIBLE(track1_Long30, false); SETTEXTVISIBLE(track2_Long30, false);
			SETTEXTVISIBLE(track1_Long35, false); SETTEXTVISIBLE(track2_Long35, false);
			SETTEXTVISIBLE(track1_Long40, false); SETTEXTVISIBLE(track2_Long40, false);
			SETTEXTVISIBLE(track1_Long45, false); SETTEXTVISIBLE(track2_Long45, false);
			SETTEXTVISIBLE(track1_Long50, false); SETTEXTVISIBLE(track2_Long50, false);


			// The package holds 42 series: Total and TotalA first, then, for each block in order,
			// its two tracks and its two shades. The Var, A, B, Long, Short and band series are
			// computed above but are not placed in the package.
			return new FormulaPackage(new FormulaData[] { Total, TotalA,
				track1_Long5, track2_Long5, Long5Shade, Short5Shade,										  
				track1_Long10, track2_Long10, Long10Shade, Short10Shade,
				track1_Long15, track2_Long15, Long15Shade, Short15Shade,
				track1_Long20, track2_Long20, Long20Shade, Short20Shade,
				track1_Long25, track2_Long25, Long25Shade, Short25Shade,
				track1_Long30, track2_Long30, Long30Shade, Short30Shade,
				track1_Long35, track2_Long35, Long35Shade, Short35Shade,
				track1_Long40, track2_Long40, Long40Shade, Short40Shade,
				track1_Long45, track2_Long45, Long45Shade, Short45Shade,
				track1_Long50, track2_Long50, Long50Shade, Short50Shade
			}, "");
        }
		/// <summary>
		/// Name reported for the indicator. It differs from the class name.
		/// </summary>
		public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
