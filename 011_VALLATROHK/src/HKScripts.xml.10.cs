/*
 * Builds a chart of twenty Aroon trend flags stacked as horizontal colored strips, with one more
 * strip at the bottom for the direction of their combined score. Run reads the Aroon up and down
 * lines for periods 7 through 140 in steps of 7, turns each pair into a 0 or 1 flag, and sums the
 * flags into a score from 0 to 100. It then lays out 22 fixed levels, two units apart, from 40
 * down to -2. Each flag gets its own strip between two neighboring levels, filled with one of two
 * brushes chosen by the flag's value. The returned package holds the strip lines and fills, and
 * LongName and Description supply the indicator's display text.
 */
namespace VALLATRO.HK
{
  using System.ComponentModel;
  using System.Drawing;
  using JalveVel.Edge.Scripting;
  using JalveVel.Edge.Scripting.DataProvider;
  using JalveVel.Edge;

	/// <summary>
	/// Files the indicator under the "HK" user category. The class keeps no fields, so all of its
	/// state lives in the series that each Run call builds.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_Aroon_7_Thru_140 : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Empty constructor. Every series is built inside Run, so constructing the class does no
		/// work.
		/// </summary>
		public HK_Oracle_Bands_20_Aroon_7_Thru_140()
		{
		}

		/// <summary>
		/// Builds every series for the provider passed in, in three stages. First come the twenty
		/// flags and their score, then the fixed band levels, then the strips that map each flag
		/// onto its pair of levels. Later stages read the series made by earlier ones, so the order
		/// of the blocks matters.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider on the base class before any formula call below, so each FML,
			// IF, MA and FILLRGN call works on this provider's bars.
			base.DataProvider = DP;

			// A flag is 1 on a bar where the up line is at or above the down line, and 0
			// otherwise. A tie also counts as 1 because the test is >= 0. For example, up 71.4 and
			// down 42.9 give a difference of 28.5, so the flag is 1. A1 through A20 use periods 7,
			// 14, …, 140, so flag i uses period 7·i.
			FormulaData A1 = IF(FML("Aroon(7)[UP]") - FML("Aroon(7)[DOWN]") >= 0, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(FML("Aroon(14)[UP]") - FML("Aroon(14)[DOWN]") >= 0, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]") >= 0, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(FML("Aroon(28)[UP]") - FML("Aroon(28)[DOWN]") >= 0, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]") >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(FML("Aroon(49)[UP]") - FML("Aroon(49)[DOWN]") >= 0, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(FML("Aroon(56)[UP]") - FML("Aroon(56)[DOWN]") >= 0, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(FML("Aroon(63)[UP]") - FML("Aroon(63)[DOWN]") >= 0, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]") >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(FML("Aroon(77)[UP]") - FML("Aroon(77)[DOWN]") >= 0, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(FML("Aroon(84)[UP]") - FML("Aroon(84)[DOWN]") >= 0, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(FML("Aroon(91)[UP]") - FML("Aroon(91)[DOWN]") >= 0, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(FML("Aroon(98)[UP]") - FML("Aroon(98)[DOWN]") >= 0, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(FML("Aroon(105)[UP]") - FML("Aroon(105)[DOWN]") >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(FML("Aroon(112)[UP]") - FML("Aroon(112)[DOWN]") >= 0, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(FML("Aroon(119)[UP]") - FML("Aroon(119)[DOWN]") >= 0, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(FML("Aroon(126)[UP]") - FML("Aroon(126)[DOWN]") >= 0, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(FML("Aroon(133)[UP]") - FML("Aroon(133)[DOWN]") >= 0, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(FML("Aroon(140)[UP]") - FML("Aroon(140)[DOWN]") >= 0, 1, 0);
			A20.Name = "A20";
			// Each set flag adds 5, so twenty flags span 0 to 100. For example, 13 flags set gives
			// 13 × 5 = 65.
			FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Five-bar moving average of the score, with its own name and drawing attributes.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Bands

			FormulaData width = 21;
			// The three values below are constants. BandWidth divides the span from lowest to
			// highest into width equal steps.
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 42;
			highest.Name = "highest";
			// (42 − 0) / 21 = 2, so each strip is two units tall.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";	
			// Each band steps down one BandWidth from the one above, so band k = 42 − 2k. That
			// puts band1 at 40, band20 at 2, band21 at 0 and band22 at −2. The number of bands is
			// fixed at 22 whatever width is set to, so changing width or highest moves the levels
			// but not the number of strips.
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			FormulaData band12 = band11 - BandWidth;
			band12.Name = "band12";
			FormulaData band13 = band12 - BandWidth;
			band13.Name = "band13";
			FormulaData band14 = band13 - BandWidth;
			band14.Name = "band14";
			FormulaData band15 = band14 - BandWidth;
			band15.Name = "band15";
			FormulaData band16 = band15 - BandWidth;
			band16.Name = "band16";
			FormulaData band17 = band16 - BandWidth;
			band17.Name = "band17";
			FormulaData band18 = band17 - BandWidth;
			band18.Name = "band18";
			FormulaData band19 = band18 - BandWidth;
			band19.Name = "band19";
			FormulaData band20 = band19 - BandWidth;
			band20.Name = "band20";
			FormulaData band21 = band20 - BandWidth;
			band21.Name = "band21";
			FormulaData band22 = band21 - BandWidth;
			band22.Name = "band22";

			// Flag i is drawn between band(21−i) and band(22−i), so A20 (period 140) takes the top
			// strip from 40 to 38. When the flag is 1, track1 sits on the upper level and track2
			// on the lower. When the flag is 0 the two swap, so the pair always covers the same
			// two levels.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Two fills share the same pair of tracks, with conditions A20 == 1 and A20 == 0. The
			// flag is always 0 or 1, so exactly one of them matches on each bar and the strip
			// takes that fill's brush.
			FormulaData FILLRGN20A = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			FILLRGN20A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN20B = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			FILLRGN20B.SetAttrs("ExtendLR,Brush#FFFF0000");
			// The same pattern repeats one strip lower for each smaller period. A19 covers 38 to
			// 36, A18 covers 36 to 34, and so on down the stack.
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");	
			FormulaData FILLRGN19A = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			FILLRGN19A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN19B = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			FILLRGN19B.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN18A = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			FILLRGN18A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN18B = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			FILLRGN18B.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN17A = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			FILLRGN17A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN17B = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			FILLRGN17B.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN16A = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			FILLRGN16A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN16B = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			FILLRGN16B.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN15A = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			FILLRGN15A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN15B = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			FILLRGN15B.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN14A = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			FILLRGN14A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN14B = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			FILLRGN14B.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN13A = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			FILLRGN13A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN13B = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			FILLRGN13B.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN12A = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			FILLRGN12A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN12B = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			FILLRGN12B.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN11A = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			FILLRGN11A.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRGN11B = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			FILLRGN11B.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN10A = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            // Strips for A10 through A1 use a different pair of brushes from the strips for A20
            // through A11. This splits the stack into an upper group for longer periods and a
            // lower group for shorter ones.
            FILLRGN10A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN10B = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FILLRGN10B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN9A = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            FILLRGN9A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN9B = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            FILLRGN9B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN8A = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            FILLRGN8A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN8B = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            FILLRGN8B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN7A = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            FILLRGN7A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN7B = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            FILLRGN7B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN6A = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            FILLRGN6A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN6B = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            FILLRGN6B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN5A = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FILLRGN5A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN5B = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FILLRGN5B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN4A = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            FILLRGN4A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN4B = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            FILLRGN4B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN3A = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            FILLRGN3A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN3B = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            FILLRGN3B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN2A = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            FILLRGN2A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN2B = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            FILLRGN2B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// A1 (period 7) takes the lowest flag strip, from band20 (2) to band21 (0).
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN1A = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            FILLRGN1A.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRGN1B = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            FILLRGN1B.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom strip, from 0 down to −2, follows the score instead of a flag. Because
			// the test is >=, a bar whose score equals the previous bar's keeps track1 at band21,
			// the same as a rising bar.
			FormulaData track1_AR0 = IF(Total >= REF(Total,1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total,1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// Direction of the score from the previous bar: +1 when it rose, −1 when it fell, 0
			// when it is unchanged. For example, 60 after 55 gives 1, and 55 after 55 gives 0.
			FormulaData BSL = IF(Total > REF(Total,1), 1 ,IF(Total < REF(Total,1), -1,0));
			BSL.Name = "BSL";
			// The first argument marks a bar where BSL turns to 1 from any other value, and the
			// second marks a bar where it turns to −1. The bars-since count built from these two
			// events is the fill condition over the bottom strip's tracks.
			FormulaData BSLAR0 = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL,1) != 1 ,BSL == -1 & REF(BSL,1) != -1),track1_AR0, track2_AR0);
			BSLAR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Uses the same two events in reverse order, so this fill, with its own brush, is
			// keyed to falls where BSLAR0 is keyed to rises.
			FormulaData BSSAR0 = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL,1) != -1 ,BSL == 1 & REF(BSL,1) != 1),track1_AR0, track2_AR0);
			BSSAR0.SetAttrs("ExtendLR,Brush#FF800000");



			 // Passes false to SETTEXTVISIBLE for all 42 track series: the two tracks of each of
			 // the twenty flag strips plus the two bottom-strip tracks. No fill series is passed
			 // here.
			 SETTEXTVISIBLE (track1_AR1,false);
  			 SETTEXTVISIBLE (track2_AR1,false);
  			 SETTEXTVISIBLE (track1_AR2,false);
  			 SETTEXTVISIBLE (track2_AR2,false);
  			 SETTEXTVISIBLE (track1_AR3,false);
  			 SETTEXTVISIBLE (track2_AR3,false);
  			 SETTEXTVISIBLE (track1_AR4,false);
  			 SETTEXTVISIBLE (track2_AR4,false);
  			 SETTEXTVISIBLE (track1_AR5,false);
  			 SETTEXTVISIBLE (track2_AR5,false);
  			 SETTEXTVISIBLE (track1_AR6,false);
  			 SETTEXTVISIBLE (track2_AR6,false);
  			 SETTEXTVISIBLE (track1_AR7,false);
  			 SETTEXTVISIBLE (track2_AR7,false);
  			 SETTEXTVISIBLE (track1_AR8,false);
  			 SETTEXTVISIBLE (track2_AR8,false);
  			 SETTEXTVISIBLE (track1_AR9,false);
  			 SETTEXTVISIBLE (track2_AR9,false);
  			 SETTEXTVISIBLE (track1_AR10,false);
  			 SETTEXTVISIBLE (track2_AR10,false);
  			 SETTEXTVISIBLE (track1_AR11,false);
  			 SETTEXTVISIBLE (track2_AR11,false);
  			 SETTEXTVISIBLE (track1_AR12,false);
  			 SETTEXTVISIBLE (track2_AR12,false);
  			 SETTEXTVISIBLE (track1_AR13,false);
  			 SETTEXTVISIBLE (track2_AR13,false);
  			 SETTEXTVISIBLE (track1_AR14,false);
  			 SETTEXTVISIBLE (track2_AR14,false);
  			 SETTEXTVISIBLE (track1_AR15,false);
  			 SETTEXTVISIBLE (track2_AR15,false);
  			 SETTEXTVISIBLE (track1_AR16,false);
  			 SETTEXTVISIBLE (track2_AR16,false);
  			 SETTEXTVISIBLE (track1_AR17,false);
  			 SETTEXTVISIBLE (track2_AR17,false);
  			 SETTEXTVISIBLE (track1_AR18,false);
  			 SETTEXTVISIBLE (track2_AR18,false);
  			 SETTEXTVISIBLE (track1_AR19,false);
  			 SETTEXTVISIBLE (track2_AR19,false);
  			 SETTEXTVISIBLE (track1_AR20,false);
  			 SETTEXTVISIBLE (track2_AR20,false);
  			 SETTEXTVISIBLE (track1_AR0,false);
  			 SETTEXTVISIBLE (track2_AR0,false);
			// Lists the series strip by strip from the top (period 140) down to period 7, then the
			// bottom strip's tracks, then its two fills. Each flag strip is listed as its two
			// tracks followed by its two fills.
			return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]	{
		track1_AR20,track2_AR20,FILLRGN20A,FILLRGN20B
		,track1_AR19,track2_AR19,FILLRGN19A,FILLRGN19B
		,track1_AR18,track2_AR18,FILLRGN18A,FILLRGN18B
		,track1_AR17,track2_AR17,FILLRGN17A,FILLRGN17B
		,track1_AR16,track2_AR16,FILLRGN16A,FILLRGN16B
		,track1_AR15,track2_AR15,FILLRGN15A,FILLRGN15B
		,track1_AR14,track2_AR14,FILLRGN14A,FILLRGN14B
		,track1_AR13,track2_AR13,FILLRGN13A,FILLRGN13B
		,track1_AR12,track2_AR12,FILLRGN12A,FILLRGN12B
		,track1_AR11,track2_AR11,FILLRGN11A,FILLRGN11B
		,track1_AR10,track2_AR10,FILLRGN10A,FILLRGN10B
		,track1_AR9,track2_AR9,FILLRGN9A,FILLRGN9B
		,track1_AR8,track2_AR8,FILLRGN8A,FILLRGN8B
		,track1_AR7,track2_AR7,FILLRGN7A,FILLRGN7B
		,track1_AR6,track2_AR6,FILLRGN6A,FILLRGN6B
		,track1_AR5,track2_AR5,FILLRGN5A,FILLRGN5B
		,track1_AR4,track2_AR4,FILLRGN4A,FILLRGN4B
		,track1_AR3,track2_AR3,FILLRGN3A,FILLRGN3B
		,track1_AR2,track2_AR2,FILLRGN2A,FILLRGN2B
		,track1_AR1,track2_AR1,FILLRGN1A,FILLRGN1B
		,track1_AR0,track2_AR0
		,BSLAR0
		,BSSAR0
					},"");
		}

		/// <summary>
		/// Display name returned for the indicator.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}
		/// <summary>
		/// Description returned for the indicator, which is an empty string.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}

}
