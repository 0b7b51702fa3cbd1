/*
 * Builds a chart indicator from price series. Each bar gets a score for where its close sits
 * between a high and a low: the high is the larger of the bar's high and the close four bars back,
 * and the low is the smaller of its low and that same close. The score is smoothed with weighted
 * averages over ten lengths, from 5 to 50, and each length gives a 0/1 flag that is 1 when its
 * average is positive. The flags are summed into Total and smoothed into TotalA. The same flags
 * colour eleven stacked strips through FILLRGN, and Run returns the two lines and 22 fill series
 * in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using static JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Coffee_4 : FormulaBase
    {
        /// <summary>
        /// Builds every series in a single pass; no state is kept between calls except the
        /// DataProvider assignment on the base class.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {


			// Assigned before any series expression below is built, so every CLOSE, HIGH, LOW and
			// REF refers to the provider passed in.
			DataProvider = DP;												// global

            FormulaData MaxHigh = MAX(REF(CLOSE, 4), HIGH);
            MaxHigh.Name = "MaxHigh";
            // Because MaxHigh is at least HIGH and MinLow is at most LOW, a close inside its own
            // bar lies in the range from MinLow to MaxHigh.
            FormulaData MinLow = MIN(REF(CLOSE, 4), LOW);
            MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow;
            Range.Name = "Range";
            // Replaces a zero range with a tiny divisor so the division never divides by zero. A
            // zero range means MaxHigh equals MinLow, so a close within its bar equals both, and
            // the numerator below is 0, making Coffee 0 on such bars.
            FormulaData Divisor = IF(Range == 0, 0.0001, Range);
            Divisor.Name = "Divisor";
            // The numerator simplifies to 2*CLOSE - MaxHigh - MinLow, so a close inside the range
            // gives a value from -1 to 1. Example: MaxHigh 110, MinLow 100 and CLOSE 108 give (8 -
            // 2) / 10 = 0.6, and a close at the midpoint of 105 gives 0.
            FormulaData Coffee = ((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor;
            Coffee.Name = "Coffee";
            // The flag is 1 only when the weighted average is strictly above zero; an average of
            // exactly 0 counts as 0. The nine flags below repeat this for lengths 10 through 50.
            FormulaData A5 = IF(WMA(Coffee, 5) > 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(WMA(Coffee, 10) > 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(WMA(Coffee, 15) > 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(WMA(Coffee, 20) > 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(WMA(Coffee, 25) > 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(WMA(Coffee, 30) > 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(WMA(Coffee, 35) > 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(WMA(Coffee, 40) > 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(WMA(Coffee, 45) > 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(WMA(Coffee, 50) > 0, 1, 0);
            A50.Name = "A50";
            // Each of the ten flags adds 10, so Total runs from 0 to 100 in steps of 10. Example:
            // seven positive averages give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs ("Width2,ColorBlack");

            // A simple 3-bar average of Total. Example: Totals of 70, 80 and 90 give 80, so TotalA
            // can take values between the steps of 10.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 gives strips 10 units tall. Each band below steps down by that
            // amount, so band1 is 100 and band11 is 0, and the 0 to 100 range of Total lies inside
            // the 0 to 110 frame.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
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
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            //========================================================================
            // Each A channels displaying as color coded
            //========================================================================

            //............................................... Start A5 channel
            FormulaData track1_AR5 = IF(A5 == 1, highest, band1);
            // Whatever the flag's value, the two tracks bound the same strip, here from highest
            // (110) down to band1 (100); the flag only swaps which track holds the upper edge.
            track1_AR5.Name = "track1_AR5";
            FormulaData track2_AR5 = IF(A5 == 1, band1, highest);
            track2_AR5.Name = "track2_AR5";

            // The top strip shows the 5-bar flag. Exactly one fill of the pair has a true
            // condition on any bar, because the flag is always 0 or 1, so each bar's strip takes
            // one of the two brushes.
            FormulaData fillsAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fillsAR5.SetAttrs("Brush#70008000");
            FormulaData fillsAR5b = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fillsAR5b.SetAttrs("Brush#70800000");
            //............................................... Startt A50 channel
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            // The strip from band1 (100) to band2 (90) carries the 50-bar flag. From here down the
            // lengths descend, 45, 40 and onward to 10, each one strip lower.
            track1_AR50.Name = "track1_AR50";
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";

            FormulaData fillsAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fillsAR50.SetAttrs("Brush#70008000");
            FormulaData fillsAR50b = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fillsAR50b.SetAttrs("Brush#70800000");
            //............................................... Startt A45 channel
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            // The 45-bar flag fills band2 to band3 (90 to 80).
            track1_AR45.Name = "track1_AR45";
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";

            FormulaData fillsAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fillsAR45.SetAttrs("Brush#70008000");
            FormulaData fillsAR45b = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fillsAR45b.SetAttrs("Brush#70800000");
            //............................................... Startt A40 channel
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            // The 40-bar flag fills band3 to band4 (80 to 70).
            track1_AR40.Name = "track1_AR40";
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";

            FormulaData fillsAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fillsAR40.SetAttrs("Brush#70008000");
            FormulaData fillsAR40b = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fillsAR40b.SetAttrs("Brush#70800000");
            //............................................... Startt A35 channel
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            // The 35-bar flag fills band4 to band5 (70 to 60).
            track1_AR35.Name = "track1_AR35";
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";

            FormulaData fillsAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fillsAR35.SetAttrs("Brush#70008000");
            FormulaData fillsAR35b = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fillsAR35b.SetAttrs("Brush#70800000");
            //............................................... Startt A30 channel
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            // The 30-bar flag fills band5 to band6 (60 to 50).
            track1_AR30.Name = "track1_AR30";
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";

            FormulaData fillsAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fillsAR30.SetAttrs("Brush#70008000");
            FormulaData fillsAR30b = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fillsAR30b.SetAttrs("Brush#70800000");
            //............................................... Startt A25 channel
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            // The 25-bar flag fills band6 to band7 (50 to 40).
            track1_AR25.Name = "track1_AR25";
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";

            FormulaData fillsAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fillsAR25.SetAttrs("Brush#70008000");
            FormulaData fillsAR25b = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fillsAR25b.SetAttrs("Brush#70800000");
            //............................................... Startt A20 channel
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            // The 20-bar flag fills band7 to band8 (40 to 30).
            track1_AR20.Name = "track1_AR20";
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";

            FormulaData fillsAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fillsAR20.SetAttrs("Brush#70008000");
            FormulaData fillsAR20b = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fillsAR20b.SetAttrs("Brush#70800000");
            //............................................... Startt A15 channel
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            // The 15-bar flag fills band8 to band9 (30 to 20).
            track1_AR15.Name = "track1_AR15";
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";

            FormulaData fillsAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fillsAR15.SetAttrs("Brush#70008000");
            FormulaData fillsAR15b = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fillsAR15b.SetAttrs("Brush#70800000");
            //............................................... Startt A10 channel
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            // The 10-bar flag fills band9 to band10 (20 to 10).
            track1_AR10.Name = "track1_AR10";
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";

            FormulaData fillsAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fillsAR10.SetAttrs("Brush#70008000");
            FormulaData fillsAR10b = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fillsAR10b.SetAttrs("Brush#70800000");
            //............................................... Startt A5 channel
            track1_AR5 = IF(A5 == 1, band10, band11);
            // The track1_AR5 and track2_AR5 locals are reused for the bottom strip, band10 to
            // band11 (10 to 0). Reassigning a local does not change what was already passed to
            // fillsAR5 and fillsAR5b, so the top strip keeps its 110 to 100 bounds.
            track1_AR5.Name = "track1_AR5";
            track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";

            // The bottom strip repeats the 5-bar flag, so that flag is shown at both ends of the
            // stack.
            FormulaData fillsAR5_2 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fillsAR5_2.SetAttrs("Brush#70008000");
            FormulaData fillsAR5b_2 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fillsAR5b_2.SetAttrs("Brush#70800000");
            // Only the fills are returned, and the track series reach the chart only through them.
            // These calls hide the text for the tracks, and the track1_AR5 and track2_AR5 names
            // now refer to the bottom-strip pair.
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

            // The array holds the two lines followed by the 22 fills, in the same top-to-bottom
            // strip order used above. The band and flag series are not listed, so they appear only
            // through the expressions that use them.
            return new FormulaPackage(
                   new FormulaData[] {
                        Total,
                        TotalA,
							fillsAR5,
							fillsAR5b,
							fillsAR50,
							fillsAR50b,
							fillsAR45,
							fillsAR45b,
							fillsAR40,
							fillsAR40b,
							fillsAR35,
							fillsAR35b,
							fillsAR30,
							fillsAR30b,
							fillsAR25,
							fillsAR25b,
							fillsAR20,
							fillsAR20b,
							fillsAR15,
							fillsAR15b,
							fillsAR10,
							fillsAR10b,
							fillsAR5_2,
							fillsAR5b_2
                   },
                   ""
                   );
        }

		/// <summary>
		/// The display name returned for this formula; the description is left empty.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
