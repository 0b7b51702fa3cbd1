/*
 * Builds a pane of ten stacked strips, one for each period from 7 to 70 in steps of 7. Each strip
 * is coloured by whether the latest bar with LRC(C, n) above MA(C, n) is more recent than the
 * latest bar with it below. Run computes every series in one pass: a 0/1 Long flag per period,
 * their scaled sum Total and TotalA, eleven fixed band levels, and for each period a pair of track
 * lines plus two fill regions between adjacent bands. DataProvider is set before any series is
 * built. The returned package lists Total and TotalA first, then the strips from top to bottom.
 */
using System.Drawing;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_7_Thru_70 : FormulaBase
    {

        public HK_Oracle_Bands_PS_Linear_Regression_Crossover_7_Thru_70()
        {
        }

        /// <summary>
        /// Builds every output series from the provider's data and returns them together as one
        /// package. The ten per-period blocks are identical except for their period and the pair of
        /// bands they use, so a change to one block's logic has to be repeated in all ten.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built from C, so that all of the calls below work from
            // the provider passed in.
            DataProvider = DP;
            // A5 holds on bars where LRC(C, 7) is above MA(C, 7), and B5 on the next line holds
            // where it is below. The two can never hold on the same bar. When the two values are
            // equal, neither holds.
            FormulaData A5 = LRC(C, 7) > MA(C, 7);
            A5.Name = "A5";
            FormulaData B5 = LRC(C, 7) < MA(C, 7);
            B5.Name = "B5";
            // BARSSINCE counts the bars since its condition last held, so a smaller count means
            // more recent. Example: if A5 last held 2 bars ago and B5 5 bars ago, then 2 < 5 and
            // Long5 is 1. On a bar where LRC equals MA, both counts grow by one, so Long5 keeps
            // its previous state until the other side next holds.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the mirror test, using >, and gets its own name and colour here. Only the
            // Long flags feed the sum and the strips below.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The numeric suffix is not the period. Suffix 5 uses period 7, suffix 10 uses 14, and
            // so on in steps of 7, up to suffix 50 with period 70.
            FormulaData A10 = LRC(C, 14) > MA(C, 14);
            A10.Name = "A10";
            FormulaData b10 = LRC(C, 14) < MA(C, 14);
            b10.Name = "b10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(b10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(b10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData A15 = LRC(C, 21) > MA(C, 21);
            A15.Name = "A15";
            FormulaData b15 = LRC(C, 21) < MA(C, 21);
            b15.Name = "b15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(b15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(b15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData A20 = LRC(C, 28) > MA(C, 28);
            A20.Name = "A20";
            FormulaData b20 = LRC(C, 28) < MA(C, 28);
            b20.Name = "b20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(b20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(b20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData A25 = LRC(C, 35) > MA(C, 35);
            A25.Name = "A25";
            FormulaData B25 = LRC(C, 35) < MA(C, 35);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData A30 = LRC(C, 42) > MA(C, 42);
            A30.Name = "A30";
            FormulaData b30 = LRC(C, 42) < MA(C, 42);
            b30.Name = "b30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(b30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(b30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData A35 = LRC(C, 49) > MA(C, 49);
            A35.Name = "A35";
            FormulaData b35 = LRC(C, 49) < MA(C, 49);
            b35.Name = "b35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(b35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(b35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData A40 = LRC(C, 56) > MA(C, 56);
            A40.Name = "A40";
            FormulaData b40 = LRC(C, 56) < MA(C, 56);
            b40.Name = "b40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(b40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(b40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData A45 = LRC(C, 63) > MA(C, 63);
            A45.Name = "A45";
            FormulaData B45 = LRC(C, 63) < MA(C, 63);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // Last and longest block, with period 70. Its flag ends up in the bottom strip.
            FormulaData A50 = LRC(C, 70) > MA(C, 70);
            A50.Name = "A50";
            FormulaData B50 = LRC(C, 70) < MA(C, 70);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // The code treats each Long flag as 1 or 0, as the == 1 and == 0 tests below show, so
            // Total runs from 0 to 100 in steps of 10. Example: seven of the ten periods long
            // gives 7 × 10 = 70. Changing the number of periods changes this range and the band
            // layout that is sized to it.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA applies MA with length 3 to Total and is drawn as a second line beside it.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // These three constants fix the band grid rather than taking it from the data. Editing
            // any of them moves every strip.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // With highest 110, lowest 0 and width 11, BandWidth is 110 / 11 = 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band steps down one BandWidth from the one above. This gives band1 = 100, band2
            // = 90, and so on down to band11 = 0. The bands are used only to position the tracks
            // and are not themselves returned.
            FormulaData band1 = highest - BandWidth;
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
            // band11 = 100 − 10 × 10 = 0, the floor of the grid. Long50's strip between band10 and
            // band11 therefore spans 10 down to 0.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Long5 owns the top strip, between band1 (100) and band2 (90). Each following period
            // takes the next strip down, so each pair of adjacent bands is used by exactly one
            // period.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            // track2 is the reverse of track1. When Long5 is 1 the tracks are band1 and band2;
            // otherwise they are band2 and band1. The filled strip spans the same two levels
            // either way; only which track is the upper one changes.
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // FILLRGN shades between the two tracks on bars where its condition holds. This region
            // covers the bars where Long5 is 1.
            FormulaData Long5Region_G = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            Long5Region_G.SetAttrs("Brush#70008000");
            // This region covers the complementary bars where Long5 is 0, with a different brush
            // colour. Together with the region above, it covers every bar on which Long5 is either
            // 0 or 1.
            FormulaData Long5Region_R = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            Long5Region_R.SetAttrs("Brush#70800000");
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData Long10Region_G = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            Long10Region_G.SetAttrs("Brush#70008000");
            FormulaData Long10Region_R = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            Long10Region_R.SetAttrs("Brush#70800000");
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData Long15Region_G = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            Long15Region_G.SetAttrs("Brush#70008000");
            FormulaData Long15Region_R = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            Long15Region_R.SetAttrs("Brush#70800000");
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData Long20Region_G = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            Long20Region_G.SetAttrs("Brush#70008000");
            FormulaData Long20Region_R = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            Long20Region_R.SetAttrs("Brush#70800000");
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData Long25Region_G = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            Long25Region_G.SetAttrs("Brush#70008000");
            FormulaData Long25Region_R = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            Long25Region_R.SetAttrs("Brush#70800000");
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData Long30Region_G = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            Long30Region_G.SetAttrs("Brush#70008000");
            FormulaData Long30Region_R = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            Long30Region_R.SetAttrs("Brush#70800000");
            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData Long35Region_G = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            Long35Region_G.SetAttrs("Brush#70008000");
            FormulaData Long35Region_R = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            Long35Region_R.SetAttrs("Brush#70800000");
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData Long40Region_G = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            Long40Region_G.SetAttrs("Brush#70008000");
            FormulaData Long40Region_R = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            Long40Region_R.SetAttrs("Brush#70800000");
            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData Long45Region_G = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            Long45Region_G.SetAttrs("Brush#70008000");
            FormulaData Long45Region_R = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            Long45Region_R.SetAttrs("Brush#70800000");
            // Bottom strip, for the period-70 flag, between band10 (10) and band11 (0).
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData Long50Region_G = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            Long50Region_G.SetAttrs("Brush#70008000");
            FormulaData Long50Region_R = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            Long50Region_R.SetAttrs("Brush#70800000");
            // Turns off text display for all twenty track series. Only Total and TotalA are left
            // without this call.
            SETTEXTVISIBLE(track1_Long5, false);
            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10, false);
            SETTEXTVISIBLE(track2_Long10, false);
            SETTEXTVISIBLE(track1_Long15, false);
            SETTEXTVISIBLE(track2_Long15, false);
            SETTEXTVISIBLE(track1_Long20, false);
            SETTEXTVISIBLE(track2_Long20, false);
            SETTEXTVISIBLE(track1_Long25, false);
            SETTEXTVISIBLE(track2_Long25, false);
            SETTEXTVISIBLE(track1_Long30, false);
            SETTEXTVISIBLE(track2_Long30, false);
            SETTEXTVISIBLE(track1_Long35, false);
            SETTEXTVISIBLE(track2_Long35, false);
            SETTEXTVISIBLE(track1_Long40, false);
            SETTEXTVISIBLE(track2_Long40, false);
            SETTEXTVISIBLE(track1_Long45, false);
            SETTEXTVISIBLE(track2_Long45, false);
            SETTEXTVISIBLE(track1_Long50, false);
            SETTEXTVISIBLE(track2_Long50, false);
            // Output order: Total and TotalA first, then, for each period from 7 to 70, its two
            // tracks followed by its two regions. Any series not listed here, such as the Short
            // flags and the bands, is computed but not part of the package.
            return new FormulaPackage(
                new FormulaData[] {
                    Total, TotalA, track1_Long5,  track2_Long5, Long5Region_G, Long5Region_R, track1_Long10,  track2_Long10, Long10Region_G, Long10Region_R, track1_Long15,  track2_Long15, Long15Region_G, Long15Region_R, track1_Long20,  track2_Long20, Long20Region_G, Long20Region_R, track1_Long25,  track2_Long25, Long25Region_G, Long25Region_R, track1_Long30,  track2_Long30, Long30Region_G, Long30Region_R, track1_Long35,  track2_Long35, Long35Region_G, Long35Region_R, track1_Long40,  track2_Long40, Long40Region_G, Long40Region_R, track1_Long45,  track2_Long45, Long45Region_G, Long45Region_R, track1_Long50,  track2_Long50, Long50Region_G, Long50Region_R},
"" );
        }

		/// <summary>
		/// Short display name returned for this formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string  Description
		{
			get { return ""; }
		}
	}
}
