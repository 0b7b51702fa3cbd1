/*
 * Scores price trend over ten look-back windows of 9, 18, … 90 bars. It draws the result as a
 * 0–100 line plus ten colored strips. For each window, Run counts up-closes and down-closes and
 * marks which side held a strict majority. It then uses BARSSINCE to decide whether the more
 * recent majority was up (a Long flag of 1) or not (0). The ten Long flags are summed and scaled
 * into Total, smoothed into TotalA, and each flag also picks the fill of its own strip between two
 * fixed band levels from 100 down to 0.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Cycle_Progression_9_Thru_90 : JalveVel.Edge.Scripting.FormulaBase
	{
	    /// <summary>
	    /// Does no setup of its own; all of the series are built in Run.
	    /// </summary>
	    public HK_Oracle_Bands_PS_Cycle_Progression_9_Thru_90() : base()
        {
            
        }

        /// <summary>
        /// Builds every series anew on each call from the given provider, and nothing is kept in
        /// fields between calls. The windows are multiples of 9, and each window's strip sits one
        /// band lower than the one before. Adding an eleventh window would therefore also need a
        /// twelfth band, through a different width or range.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built from C, so every expression below works on this
            // call's provider.
            base.DataProvider = DP;
            // SUM over 9 bars of IF(C > REF(C,1)) counts up-closes among the last nine bar-to-bar
            // changes, and the mirrored term counts down-closes; unchanged closes count in
            // neither. B5 holds where down-closes outnumber up-closes, so 3 up, 5 down and 1 flat
            // makes it true.
            var B5 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 9.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 9.0);
			B5.Name = "B5";
			// A5 is the strict opposite test, so A5 and B5 are never true on the same bar. With 5
			// up, 3 down and 1 flat A5 is true. With 4 up, 4 down and 1 flat neither holds, and
			// the Long state below carries over from whichever majority came last.
			var A5 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 9.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 9.0);
			A5.Name = "A5";
			// BARSSINCE gives how many bars back each condition was last true, so Long5 is 1 when
			// the latest strict majority was of up-closes. Example: A5 last true 2 bars ago and B5
			// last true 7 bars ago gives 2 < 7, so Long5 is 1.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// Same test as the 9-bar block with an 18-bar window. The following blocks step the
			// window by 9 each time up to 90, and only the window length differs between them.
			var B10 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 18.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 18.0);
			B10.Name = "B10";
			var A10 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 18.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 18.0);
			A10.Name = "A10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			var B15 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 27.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 27.0);
			B15.Name = "B15";
			var A15 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 27.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 27.0);
			A15.Name = "A15";
			var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			var B20 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 36.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 36.0);
			B20.Name = "B20";
			var A20 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 36.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 36.0);
			A20.Name = "A20";
			var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			var B25 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 45.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 45.0);
			B25.Name = "B25";
			var A25 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 45.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 45.0);
			A25.Name = "A25";
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			var B30 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 54.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 54.0);
			B30.Name = "B30";
			var A30 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 54.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 54.0);
			A30.Name = "A30";
			var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			var B35 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 63.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 63.0);
			B35.Name = "B35";
			var A35 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 63.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 63.0);
			A35.Name = "A35";
			var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			var B40 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 72.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 72.0);
			B40.Name = "B40";
			var A40 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 72.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 72.0);
			A40.Name = "A40";
			var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			var B45 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 81.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 81.0);
			B45.Name = "B45";
			var A45 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 81.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 81.0);
			A45.Name = "A45";
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			// Widest window, 90 bars; its flag drives the lowest strip, between band10 and band11.
			var B50 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 90.0) < SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 90.0);
			B50.Name = "B50";
			var A50 = SUM((IF((C > REF(C, 1.0)), 1.0, 0.0)), 90.0) > SUM((IF((C < REF(C, 1.0)), 1.0, 0.0)), 90.0);
			A50.Name = "A50";
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// Each Long flag is a comparison result of 0 or 1, so Total is ten times the number of
			// long windows, from 0 to 100 in steps of 10. For instance, the six shortest windows
			// long and the other four not gives 60.
			var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.0;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
            // Simple 3-bar average of Total, so totals of 60, 70 and 80 on the last three bars
            // give 70; the average can fall between the steps of 10.
            var TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            var width = (FormulaData)11.0;
            width.Name = "width";
            var lowest = (FormulaData)0.0;
            lowest.Name = "lowest";
            var highest = (FormulaData)110.0;
            highest.Name = "highest";
            // (110 − 0) / 11 = 10, which matches Total's step, so each band line sits on one value
            // Total can take.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Bands step down by BandWidth: band1 is 100, band2 is 90, and so on to band11 at 0.
            // Changing highest, lowest or width moves all eleven together, and the strips below
            // move with them.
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
            // Window k's strip is bounded by band k and band k+1, here 100 and 90. When Long5 is
            // 1, track1 is the upper bound and track2 the lower; otherwise they swap. Either way
            // the pair spans the same strip, and only their order follows the flag.
            var track1_Long5 = IF(Long5 == 1.0, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            var track2_Long5 = IF(Long5 == 1.0, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // FILLRGN fills between the two tracks on bars where its condition holds. Because
            // Long5 only takes 0 or 1, the two conditions split every bar between the first brush
            // and the second.
            var fillrgn_Long5_lt_1_0 = FILLRGN(Long5 == 1.0, track1_Long5, track2_Long5);
            fillrgn_Long5_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long5_lt_0_0 = FILLRGN(Long5 == 0.0, track1_Long5, track2_Long5);
            fillrgn_Long5_lt_0_0.SetAttrs("Brush#70800000");
            // The 18-bar flag gets the next strip down, band2 to band3 (90 to 80). Each later
            // window shifts both band indexes by one, keeping the same track and fill pattern.
            var track1_Long10 = IF(Long10 == 1.0, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            var track2_Long10 = IF(Long10 == 1.0, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            var fillrgn_Long10_lt_1_0 = FILLRGN(Long10 == 1.0, track1_Long10, track2_Long10);
            fillrgn_Long10_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long10_lt_0_0 = FILLRGN(Long10 == 0.0, track1_Long10, track2_Long10);
            fillrgn_Long10_lt_0_0.SetAttrs("Brush#70800000");
            var track1_Long15 = IF(Long15 == 1.0, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            var track2_Long15 = IF(Long15 == 1.0, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            var fillrgn_Long15_lt_1_0 = FILLRGN(Long15 == 1.0, track1_Long15, track2_Long15);
            fillrgn_Long15_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long15_lt_0_0 = FILLRGN(Long15 == 0.0, track1_Long15, track2_Long15);
            fillrgn_Long15_lt_0_0.SetAttrs("Brush#70800000");
            var track1_Long20 = IF(Long20 == 1.0, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            var track2_Long20 = IF(Long20 == 1.0, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            var fillrgn_Long20_lt_1_0 = FILLRGN(Long20 == 1.0, track1_Long20, track2_Long20);
            fillrgn_Long20_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long20_lt_0_0 = FILLRGN(Long20 == 0.0, track1_Long20, track2_Long20);
            fillrgn_Long20_lt_0_0.SetAttrs("Brush#70800000");
            var track1_Long25 = IF(Long25 == 1.0, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            var track2_Long25 = IF(Long25 == 1.0, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            var fillrgn_Long25_lt_1_0 = FILLRGN(Long25 == 1.0, track1_Long25, track2_Long25);
            fillrgn_Long25_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long25_lt_0_0 = FILLRGN(Long25 == 0.0, track1_Long25, track2_Long25);
            fillrgn_Long25_lt_0_0.SetAttrs("Brush#70800000");
            var track1_Long30 = IF(Long30 == 1.0, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            var track2_Long30 = IF(Long30 == 1.0, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            var fillrgn_Long30_lt_1_0 = FILLRGN(Long30 == 1.0, track1_Long30, track2_Long30);
            fillrgn_Long30_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long30_lt_0_0 = FILLRGN(Long30 == 0.0, track1_Long30, track2_Long30);
            fillrgn_Long30_lt_0_0.SetAttrs("Brush#70800000");
            var track1_Long35 = IF(Long35 == 1.0, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            var track2_Long35 = IF(Long35 == 1.0, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            var fillrgn_Long35_lt_1_0 = FILLRGN(Long35 == 1.0, track1_Long35, track2_Long35);
            fillrgn_Long35_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long35_lt_0_0 = FILLRGN(Long35 == 0.0, track1_Long35, track2_Long35);
            fillrgn_Long35_lt_0_0.SetAttrs("Brush#70800000");
            var track1_Long40 = IF(Long40 == 1.0, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            var track2_Long40 = IF(Long40 == 1.0, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            var fillrgn_Long40_lt_1_0 = FILLRGN(Long40 == 1.0, track1_Long40, track2_Long40);
            fillrgn_Long40_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long40_lt_0_0 = FILLRGN(Long40 == 0.0, track1_Long40, track2_Long40);
            fillrgn_Long40_lt_0_0.SetAttrs("Brush#70800000");
            var track1_Long45 = IF(Long45 == 1.0, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            var track2_Long45 = IF(Long45 == 1.0, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            var fillrgn_Long45_lt_1_0 = FILLRGN(Long45 == 1.0, track1_Long45, track2_Long45);
            fillrgn_Long45_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long45_lt_0_0 = FILLRGN(Long45 == 0.0, track1_Long45, track2_Long45);
            fillrgn_Long45_lt_0_0.SetAttrs("Brush#70800000");
            // Last strip, from band10 at 10 down to band11 at 0, for the 90-bar window.
            var track1_Long50 = IF(Long50 == 1.0, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            var track2_Long50 = IF(Long50 == 1.0, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            var fillrgn_Long50_lt_1_0 = FILLRGN(Long50 == 1.0, track1_Long50, track2_Long50);
            fillrgn_Long50_lt_1_0.SetAttrs("Brush#70008000");
            var fillrgn_Long50_lt_0_0 = FILLRGN(Long50 == 0.0, track1_Long50, track2_Long50);
            fillrgn_Long50_lt_0_0.SetAttrs("Brush#70800000");
            // Turns off text for all twenty track series. Total, TotalA and the fills are not
            // passed to SETTEXTVISIBLE.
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
            // Package order is Total, TotalA, then four series per window from 9 to 90 bars:
            // track1, track2, the fill for Long equal to 1 and the fill for Long equal to 0, for
            // 42 series in all. The band lines reach the output only as the values inside the
            // tracks, and A and B only through the Long flags.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, fillrgn_Long5_lt_1_0, fillrgn_Long5_lt_0_0, track1_Long10, track2_Long10, fillrgn_Long10_lt_1_0, fillrgn_Long10_lt_0_0, track1_Long15, track2_Long15, fillrgn_Long15_lt_1_0, fillrgn_Long15_lt_0_0, track1_Long20, track2_Long20, fillrgn_Long20_lt_1_0, fillrgn_Long20_lt_0_0, track1_Long25, track2_Long25, fillrgn_Long25_lt_1_0, fillrgn_Long25_lt_0_0, track1_Long30, track2_Long30, fillrgn_Long30_lt_1_0, fillrgn_Long30_lt_0_0, track1_Long35, track2_Long35, fillrgn_Long35_lt_1_0, fillrgn_Long35_lt_0_0, track1_Long40, track2_Long40, fillrgn_Long40_lt_1_0, fillrgn_Long40_lt_0_0, track1_Long45, track2_Long45, fillrgn_Long45_lt_1_0, fillrgn_Long45_lt_0_0, track1_Long50, track2_Long50, fillrgn_Long50_lt_1_0, fillrgn_Long50_lt_0_0 }, "");
        }

		/// <summary>
		/// Name reported through LongName; Description below is an empty string.
		/// </summary>
		public override string LongName => "Bands";

		public override string Description => "";
	}
}
