/*
 * Draws a stack of 21 horizontal strips. Each of the first 20 stands for one look-back window from
 * 4 to 80 bars in steps of 4, and the bottom strip follows a count taken over all windows. For
 * each window of N bars, the close is compared with the N-bar average of highs, which gives a
 * 0-or-1 flag per bar. Those flags add up to Total. Fixed band levels from 40 down to -2, in steps
 * of 2, give every strip an upper and a lower edge. Each strip has two fills with opposite
 * conditions, so every bar shows exactly one of two brushes. All of this happens in Run, which
 * sets the data provider before building anything and returns the tracks and fills as one package,
 * strip by strip from the 80-bar row down.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

#pragma warning disable 0219

namespace VALLATRO.HK
{
   /// <summary>
   /// Formula class that declares no fields of its own: every series is a local built fresh on each
   /// call to Run, so nothing carries over between runs except what the base class holds.
   /// </summary>
   [UserCategory("HK")]
   public class HK_Oracle_Bands_20_Flip_It_4_Thru_80_Bands : FormulaBase
   {
#region Automatically Generated Code - Do not Modify

		/// <summary>
		/// Needs no setup, because every value the formula uses is created inside Run.
		/// </summary>
		public HK_Oracle_Bands_20_Flip_It_4_Thru_80_Bands()
		{ 
		}
		/// <summary>
		/// Builds every series from the provider's bars and returns the drawable ones. Each call
		/// recomputes everything from scratch, since no intermediate result is kept in a field.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The assignment comes before any series is built, so the HIGH, LOW and CLOSE series
			// used below come from this provider's bars.
			DataProvider = DP;

			// Mean of the highs over the last 4 bars, found by summing the window and dividing by
			// its length. For highs 10, 11, 12 and 13 the sum is 46 and D1 is 11.5. Each D/E/F
			// triplet below repeats this with a window 4 bars longer, so triplet k averages 4k
			// bars.
			FormulaData D1 = SUM(HIGH, 4)/4;
			D1.Name = "D1";

			// Mean of the lows over the same 4-bar window, computed the same way as D1 but from
			// LOW.
			FormulaData E1 = SUM(LOW, 4)/4;
			E1.Name = "E1";

			// Midpoint of the 4-bar average high and average low. For example, D1 of 11.5 and E1
			// of 9.5 give 10.5.
			FormulaData F1 = (D1+E1)/2;
			F1.Name = "F1";

			// Same construction with an 8-bar window. The divisor must match the SUM window, or
			// the result is no longer a mean: summing 8 bars and dividing by 4 would double it.
			FormulaData D2 = SUM(HIGH, 8)/8;
			D2.Name = "D2";

			FormulaData E2 = SUM(LOW, 8)/8;
			E2.Name = "E2";

			FormulaData F2 = (D2+E2)/2;
			F2.Name = "F2";

			FormulaData D3 = SUM(HIGH, 12)/12;
			D3.Name = "D3";

			FormulaData E3 = SUM(LOW, 12)/12;
			E3.Name = "E3";

			FormulaData F3 = (D3+E3)/2;
			F3.Name = "F3";

			FormulaData D4 = SUM(HIGH, 16)/16;
			D4.Name = "D4";

			FormulaData E4 = SUM(LOW, 16)/16;
			E4.Name = "E4";

			FormulaData F4 = (D4+E4)/2;
			F4.Name = "F4";

			// The 20-bar triplet sits halfway through the series of windows. From here on the
			// windows keep growing by 4 up to 80.
			FormulaData D5 = SUM(HIGH, 20)/20;
			D5.Name = "D5";

			FormulaData E5 = SUM(LOW, 20)/20;
			E5.Name = "E5";

			FormulaData F5 = (D5+E5)/2;
			F5.Name = "F5";

			FormulaData D6 = SUM(HIGH, 24)/24;
			D6.Name = "D6";

			FormulaData E6 = SUM(LOW, 24)/24;
			E6.Name = "E6";

			FormulaData F6 = (D6+E6)/2;
			F6.Name = "F6";

			FormulaData D7 = SUM(HIGH, 28)/28;
			D7.Name = "D7";

			FormulaData E7 = SUM(LOW, 28)/28;
			E7.Name = "E7";

			FormulaData F7 = (D7+E7)/2;
			F7.Name = "F7";

			FormulaData D8 = SUM(HIGH, 32)/32;
			D8.Name = "D8";

			FormulaData E8 = SUM(LOW, 32)/32;
			E8.Name = "E8";

			FormulaData F8 = (D8+E8)/2;
			F8.Name = "F8";

			FormulaData D9 = SUM(HIGH, 36)/36;
			D9.Name = "D9";

			FormulaData E9 = SUM(LOW, 36)/36;
			E9.Name = "E9";

			FormulaData F9 = (D9+E9)/2;
			F9.Name = "F9";

			// 40-bar window. Its flag A10 drives the strip where the fills switch to the second
			// pair of brushes.
			FormulaData D10 = SUM(HIGH, 40)/40;
			D10.Name = "D10";

			FormulaData E10 = SUM(LOW, 40)/40;
			E10.Name = "E10";

			FormulaData F10 = (D10+E10)/2;
			F10.Name = "F10";

			FormulaData D11 = SUM(HIGH, 44)/44;
			D11.Name = "D11";

			FormulaData E11 = SUM(LOW, 44)/44;
			E11.Name = "E11";

			FormulaData F11 = (D11+E11)/2;
			F11.Name = "F11";

			FormulaData D12 = SUM(HIGH, 48)/48;
			D12.Name = "D12";

			FormulaData E12 = SUM(LOW, 48)/48;
			E12.Name = "E12";

			FormulaData F12 = (D12+E12)/2;
			F12.Name = "F12";

			FormulaData D13 = SUM(HIGH, 52)/52;
			D13.Name = "D13";

			FormulaData E13 = SUM(LOW, 52)/52;
			E13.Name = "E13";

			FormulaData F13 = (D13+E13)/2;
			F13.Name = "F13";

			FormulaData D14 = SUM(HIGH, 56)/56;
			D14.Name = "D14";

			FormulaData E14 = SUM(LOW, 56)/56;
			E14.Name = "E14";

			FormulaData F14 = (D14+E14)/2;
			F14.Name = "F14";

			FormulaData D15 = SUM(HIGH, 60)/60;
			D15.Name = "D15";

			FormulaData E15 = SUM(LOW, 60)/60;
			E15.Name = "E15";

			FormulaData F15 = (D15+E15)/2;
			F15.Name = "F15";

			FormulaData D16 = SUM(HIGH, 64)/64;
			D16.Name = "D16";

			FormulaData E16 = SUM(LOW, 64)/64;
			E16.Name = "E16";

			FormulaData F16 = (D16+E16)/2;
			F16.Name = "F16";

			FormulaData D17 = SUM(HIGH, 68)/68;
			D17.Name = "D17";

			FormulaData E17 = SUM(LOW, 68)/68;
			E17.Name = "E17";

			FormulaData F17 = (D17+E17)/2;
			F17.Name = "F17";

			FormulaData D18 = SUM(HIGH, 72)/72;
			D18.Name = "D18";

			FormulaData E18 = SUM(LOW, 72)/72;
			E18.Name = "E18";

			FormulaData F18 = (D18+E18)/2;
			F18.Name = "F18";

			FormulaData D19 = SUM(HIGH, 76)/76;
			D19.Name = "D19";

			FormulaData E19 = SUM(LOW, 76)/76;
			E19.Name = "E19";

			FormulaData F19 = (D19+E19)/2;
			F19.Name = "F19";

			// Longest window, 80 bars. D20 feeds A20, the flag behind the topmost strip.
			FormulaData D20 = SUM(HIGH, 80)/80;
			D20.Name = "D20";

			FormulaData E20 = SUM(LOW, 80)/80;
			E20.Name = "E20";

			FormulaData F20 = (D20+E20)/2;
			F20.Name = "F20";


			#region A1

			// A1 is 1 when the close is strictly above the 4-bar average high, and 0 otherwise.
			// With D1 at 11.5, a close of 12 gives 1, while a close of exactly 11.5 gives 0
			// because the test is strict. Only 0 and 1 are produced, so the later A == 1 and A ==
			// 0 tests put every bar in exactly one case.
			FormulaData A1 = IF(D1 < CLOSE, 1, 0);
			A1.Name = "A1";

			#endregion

			#region A2

			// Same test against the 8-bar average high. The flags run from A1, the shortest
			// window, to A20, the longest, and each one later drives its own strip.
			FormulaData A2 = IF(D2 < CLOSE, 1, 0);
			A2.Name = "A2";

			#endregion

			#region A3

			FormulaData A3 = IF(D3 < CLOSE, 1, 0);
			A3.Name = "A3";

			#endregion

			#region A4

			FormulaData A4 = IF(D4 < CLOSE, 1, 0);
			A4.Name = "A4";

			#endregion

			#region A5

			FormulaData A5 = IF(D5 < CLOSE, 1, 0);
			A5.Name = "A5";

			#endregion

			#region A6

			FormulaData A6 = IF(D6 < CLOSE, 1, 0);
			A6.Name = "A6";

			#endregion

			#region A7

			FormulaData A7 = IF(D7 < CLOSE, 1, 0);
			A7.Name = "A7";

			#endregion

			#region A8

			FormulaData A8 = IF(D8 < CLOSE, 1, 0);
			A8.Name = "A8";

			#endregion

			#region A9

			FormulaData A9 = IF(D9 < CLOSE, 1, 0);
			A9.Name = "A9";

			#endregion

			#region A10

			// 40-bar flag. A close above a long average of highs is harder to reach than one above
			// a short average, but each flag is tested on its own, so any mix of 0s and 1s across
			// windows can appear.
			FormulaData A10 = IF(D10 < CLOSE, 1, 0);
			A10.Name = "A10";

			#endregion

			#region A11

			FormulaData A11 = IF(D11 < CLOSE, 1, 0);
			A11.Name = "A11";

			#endregion

			#region A12

			FormulaData A12 = IF(D12 < CLOSE, 1, 0);
			A12.Name = "A12";

			#endregion

			#region A13

			FormulaData A13 = IF(D13 < CLOSE, 1, 0);
			A13.Name = "A13";

			#endregion

			#region A14

			FormulaData A14 = IF(D14 < CLOSE, 1, 0);
			A14.Name = "A14";

			#endregion

			#region A15

			FormulaData A15 = IF(D15 < CLOSE, 1, 0);
			A15.Name = "A15";

			#endregion

			#region A16

			FormulaData A16 = IF(D16 < CLOSE, 1, 0);
			A16.Name = "A16";

			#endregion

			#region A17

			FormulaData A17 = IF(D17 < CLOSE, 1, 0);
			A17.Name = "A17";

			#endregion

			#region A18

			FormulaData A18 = IF(D18 < CLOSE, 1, 0);
			A18.Name = "A18";

			#endregion

			#region A19

			FormulaData A19 = IF(D19 < CLOSE, 1, 0);
			A19.Name = "A19";

			#endregion

			#region A20

			// A20 compares the close with the 80-bar average high and controls the top strip,
			// between band1 and band2.
			FormulaData A20 = IF(D20 < CLOSE, 1, 0);
			A20.Name = "A20";

			#endregion

			#region Total

			// Counts how many of the 20 windows have the close above their average high, so the
			// value ranges from 0 to 20. A close above D1 through D5 only gives 5. Total drives
			// the bottom strip through its bar-to-bar change rather than its level.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			#endregion
			#region TotalA

			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			#endregion
			#region width

			// width, lowest and highest set the vertical scale: 21 equal steps spanning 0 to 42.
			FormulaData width = 21;
			width.Name = "width";

			#endregion

			#region lowest

			FormulaData lowest = 0;
			lowest.Name = "lowest";

			#endregion

			#region highest

			FormulaData highest = 42;
			highest.Name = "highest";

			#endregion

			#region BandWidth

			// Height of one strip: (42 - 0) / 21 = 2. Changing width, lowest or highest rescales
			// every band below, because each band is derived from the one before it.
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";

			#endregion

			#region band1

			// band1 = 42 - 2 = 40. Each following band drops by BandWidth, so band k equals 42 -
			// 2k, which gives band21 = 0 and band22 = -2.
			FormulaData band1 = highest-BandWidth;
			band1.Name = "band1";

			#endregion

			#region band2

			// band2 = 38. Together with band1 it bounds the 80-bar strip.
			FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";

			#endregion

			#region band3

			FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";

			#endregion

			#region band4

			FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";

			#endregion

			#region band5

			FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";

			#endregion

			#region band6

			FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";

			#endregion

			#region band7

			FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";

			#endregion

			#region band8

			FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";

			#endregion

			#region band9

			FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";

			#endregion

			#region band10

			FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";

			#endregion

			#region band11

			FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";

			#endregion

			#region band12

			FormulaData band12 = band11-BandWidth;
			band12.Name = "band12";

			#endregion

			#region band13

			// band13 = 16. The bands keep falling by 2, so no two strips overlap and none leaves a
			// gap.
			FormulaData band13 = band12-BandWidth;
			band13.Name = "band13";

			#endregion

			#region band14

			FormulaData band14 = band13-BandWidth;
			band14.Name = "band14";

			#endregion

			#region band15

			FormulaData band15 = band14-BandWidth;
			band15.Name = "band15";

			#endregion

			#region band16

			FormulaData band16 = band15-BandWidth;
			band16.Name = "band16";

			#endregion

			#region band17

			FormulaData band17 = band16-BandWidth;
			band17.Name = "band17";

			#endregion

			#region band18

			FormulaData band18 = band17-BandWidth;
			band18.Name = "band18";

			#endregion

			#region band19

			FormulaData band19 = band18-BandWidth;
			band19.Name = "band19";

			#endregion

			#region band20

			FormulaData band20 = band19-BandWidth;
			band20.Name = "band20";

			#endregion

			#region band21

			// band21 = 0, the same as lowest. It is the lower edge of the 4-bar strip and the
			// upper edge of the Total strip.
			FormulaData band21 = band20-BandWidth;
			band21.Name = "band21";

			#endregion

			#region band22

			// band22 = -2, one step below lowest, so the Total strip lies beneath the zero line.
			FormulaData band22 = band21-BandWidth;
			band22.Name = "band22";

			#endregion
			#region track1_AR20

			// The strip for the 80-bar flag spans band1 (40) to band2 (38). When A20 is 1, track1
			// takes the upper edge and track2 the lower; when A20 is 0 they swap. Either way the
			// pair covers the same 2-unit strip.
			FormulaData track1_AR20 = IF(A20==1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR20

			// Mirror of track1_AR20: track2 takes whichever band track1 does not, so on every bar
			// the two tracks are the two edges of the strip in some order.
			FormulaData track2_AR20 = IF(A20==1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR20

			// Fills between the two tracks only on bars where A20 is 1, using the first brush. The
			// next fill covers bars where A20 is 0 with the second brush, and since A20 is only 0
			// or 1, each bar gets exactly one fill.
			FormulaData BandFill_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			BandFill_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR20negative

			// Counterpart of the fill above: same tracks, opposite condition and a different brush
			// string.
			FormulaData BandFill_AR20negative = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			BandFill_AR20negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR19

			// Next strip down, for the 76-bar flag, between band2 (38) and band3 (36). Each strip
			// takes the lower edge of the one above as its upper edge, so the strips stack without
			// gaps.
			FormulaData track1_AR19 = IF(A19==1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR19

			FormulaData track2_AR19 = IF(A19==1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR19

			FormulaData BandFill_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			BandFill_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR19negative

			FormulaData BandFill_AR19negative = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			BandFill_AR19negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR18

			// 72-bar strip, between band3 (36) and band4 (34), built in the same four steps: two
			// swapping tracks, then two fills with opposite conditions.
			FormulaData track1_AR18 = IF(A18==1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR18

			FormulaData track2_AR18 = IF(A18==1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR18

			FormulaData BandFill_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			BandFill_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR18negative

			FormulaData BandFill_AR18negative = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			BandFill_AR18negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR17

			// The strip for flag Ak always lies between band(21 - k) and band(22 - k). Here k = 17
			// gives band4 (34) and band5 (32).
			FormulaData track1_AR17 = IF(A17==1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR17

			FormulaData track2_AR17 = IF(A17==1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR17

			FormulaData BandFill_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			BandFill_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR17negative

			FormulaData BandFill_AR17negative = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			BandFill_AR17negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR16

			FormulaData track1_AR16 = IF(A16==1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR16

			FormulaData track2_AR16 = IF(A16==1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR16

			FormulaData BandFill_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			BandFill_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR16negative

			FormulaData BandFill_AR16negative = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			BandFill_AR16negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR15

			// 60-bar strip, between band6 (30) and band7 (28). The track order again follows A15.
			FormulaData track1_AR15 = IF(A15==1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR15

			FormulaData track2_AR15 = IF(A15==1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR15

			FormulaData BandFill_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			BandFill_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR15negative

			FormulaData BandFill_AR15negative = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			BandFill_AR15negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR14

			FormulaData track1_AR14 = IF(A14==1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR14

			FormulaData track2_AR14 = IF(A14==1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR14

			FormulaData BandFill_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			BandFill_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR14negative

			FormulaData BandFill_AR14negative = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			BandFill_AR14negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR13

			FormulaData track1_AR13 = IF(A13==1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR13

			FormulaData track2_AR13 = IF(A13==1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR13

			FormulaData BandFill_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			BandFill_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR13negative

			FormulaData BandFill_AR13negative = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			BandFill_AR13negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR12

			// 48-bar strip, between band9 (24) and band10 (22).
			FormulaData track1_AR12 = IF(A12==1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR12

			FormulaData track2_AR12 = IF(A12==1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR12

			FormulaData BandFill_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			BandFill_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR12negative

			FormulaData BandFill_AR12negative = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			BandFill_AR12negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR11

			FormulaData track1_AR11 = IF(A11==1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR11

			FormulaData track2_AR11 = IF(A11==1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR11

			FormulaData BandFill_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			BandFill_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			#endregion
			#region BandFill_AR11negative

			FormulaData BandFill_AR11negative = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			BandFill_AR11negative.SetAttrs("ExtendLR,Brush#FFFF0000");
			#endregion
			#region track1_AR10

			// 40-bar strip, between band11 (20) and band12 (18). It is the upper of the two strips
			// that share band11, so A10 and A11 can be shown independently on neighbouring rows.
			FormulaData track1_AR10 = IF(A10==1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR10

			FormulaData track2_AR10 = IF(A10==1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR10

			// From this 40-bar strip down to the 4-bar strip, the fills use a different pair of
			// brush strings than the strips for 44 to 80 bars. This splits the stack into two
			// groups of ten strips.
			FormulaData BandFill_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			BandFill_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR10negative

			FormulaData BandFill_AR10negative = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			BandFill_AR10negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR9

			FormulaData track1_AR9 = IF(A9==1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR9

			FormulaData track2_AR9 = IF(A9==1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR9

			FormulaData BandFill_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			BandFill_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR9negative

			FormulaData BandFill_AR9negative = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			BandFill_AR9negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR8

			FormulaData track1_AR8 = IF(A8==1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR8

			FormulaData track2_AR8 = IF(A8==1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR8

			FormulaData BandFill_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			BandFill_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR8negative

			FormulaData BandFill_AR8negative = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			BandFill_AR8negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR7

			FormulaData track1_AR7 = IF(A7==1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR7

			FormulaData track2_AR7 = IF(A7==1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR7

			FormulaData BandFill_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			BandFill_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR7negative

			FormulaData BandFill_AR7negative = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			BandFill_AR7negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR6

			// 24-bar strip, between band15 (12) and band16 (10).
			FormulaData track1_AR6 = IF(A6==1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR6

			FormulaData track2_AR6 = IF(A6==1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR6

			FormulaData BandFill_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			BandFill_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR6negative

			FormulaData BandFill_AR6negative = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			BandFill_AR6negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR5

			FormulaData track1_AR5 = IF(A5==1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR5

			FormulaData track2_AR5 = IF(A5==1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR5

			FormulaData BandFill_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			BandFill_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR5negative

			FormulaData BandFill_AR5negative = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			BandFill_AR5negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR4

			FormulaData track1_AR4 = IF(A4==1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR4

			FormulaData track2_AR4 = IF(A4==1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR4

			FormulaData BandFill_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			BandFill_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR4negative

			FormulaData BandFill_AR4negative = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			BandFill_AR4negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR3

			// 12-bar strip, between band18 (6) and band19 (4).
			FormulaData track1_AR3 = IF(A3==1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR3

			FormulaData track2_AR3 = IF(A3==1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR3

			FormulaData BandFill_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			BandFill_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR3negative

			FormulaData BandFill_AR3negative = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			BandFill_AR3negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR2

			FormulaData track1_AR2 = IF(A2==1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR2

			FormulaData track2_AR2 = IF(A2==1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR2

			FormulaData BandFill_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			BandFill_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR2negative

			FormulaData BandFill_AR2negative = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			BandFill_AR2negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR1

			// Lowest flag strip, for the 4-bar window, between band20 (2) and band21 (0).
			FormulaData track1_AR1 = IF(A1==1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR1

			FormulaData track2_AR1 = IF(A1==1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR1

			FormulaData BandFill_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			BandFill_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			#endregion
			#region BandFill_AR1negative

			FormulaData BandFill_AR1negative = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			BandFill_AR1negative.SetAttrs("ExtendLR,Brush#FFFF00FF");
			#endregion
			#region track1_AR0

			// Bottom strip, between band21 (0) and band22 (-2), follows Total instead of a single
			// flag. The condition holds when Total equals or exceeds its value one bar earlier,
			// such as 7 after 5 or 6 after 6, and fails when Total falls, such as 4 after 5.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			#endregion
			#region track2_AR0

			// Swaps the two edges on the same Total comparison as track1_AR0, matching the way the
			// flag strips swap.
			FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			#endregion
			#region BandFill_AR0

			// Filled on bars where Total did not fall, with a brush pair used by no other strip.
			FormulaData BandFill_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
			BandFill_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			#endregion
			#region BandFill_AR0negative

			// Filled on bars where Total fell. Because greater-or-equal and less-than are opposite
			// tests, each bar gets exactly one of the two bottom fills.
			FormulaData BandFill_AR0negative = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
			BandFill_AR0negative.SetAttrs("ExtendLR,Brush#FF800000");
			#endregion

			#region Hiding Bands
			#region Hiding Track AR20
			// Turns off text display for both tracks of the top strip. The track series themselves
			// are still returned in the package below.
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			#endregion
			#region Hiding Track AR19
			SETTEXTVISIBLE(track1_AR19, false);
			SETTEXTVISIBLE(track2_AR19, false);
			#endregion
			#region Hiding Track AR18
			SETTEXTVISIBLE(track1_AR18, false);
			SETTEXTVISIBLE(track2_AR18, false);
			#endregion
			#region Hiding Track AR17
			SETTEXTVISIBLE(track1_AR17, false);
			SETTEXTVISIBLE(track2_AR17, false);
			#endregion
			#region Hiding Track AR16
			SETTEXTVISIBLE(track1_AR16, false);
			SETTEXTVISIBLE(track2_AR16, false);
			#endregion
			#region Hiding Track AR15
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			#endregion
			#region Hiding Track AR14
			SETTEXTVISIBLE(track1_AR14, false);
			SETTEXTVISIBLE(track2_AR14, false);
			#endregion
			#region Hiding Track AR13
			SETTEXTVISIBLE(track1_AR13, false);
			SETTEXTVISIBLE(track2_AR13, false);
			#endregion
			#region Hiding Track AR12
			SETTEXTVISIBLE(track1_AR12, false);
			SETTEXTVISIBLE(track2_AR12, false);
			#endregion
			#region Hiding Track AR11
			SETTEXTVISIBLE(track1_AR11, false);
			SETTEXTVISIBLE(track2_AR11, false);
			#endregion
			#region Hiding Track AR10
			// Hides the text of the 40-bar tracks. Every strip gets the same pair of calls, one
			// per track.
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			#endregion
			#region Hiding Track AR9
			SETTEXTVISIBLE(track1_AR9, false);
			SETTEXTVISIBLE(track2_AR9, false);
			#endregion
			#region Hiding Track AR8
			SETTEXTVISIBLE(track1_AR8, false);
			SETTEXTVISIBLE(track2_AR8, false);
			#endregion
			#region Hiding Track AR7
			SETTEXTVISIBLE(track1_AR7, false);
			SETTEXTVISIBLE(track2_AR7, false);
			#endregion
			#region Hiding Track AR6
			SETTEXTVISIBLE(track1_AR6, false);
			SETTEXTVISIBLE(track2_AR6, false);
			#endregion
			#region Hiding Track AR5
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			#endregion
			#region Hiding Track AR4
			SETTEXTVISIBLE(track1_AR4, false);
			SETTEXTVISIBLE(track2_AR4, false);
			#endregion
			#region Hiding Track AR3
			SETTEXTVISIBLE(track1_AR3, false);
			SETTEXTVISIBLE(track2_AR3, false);
			#endregion
			#region Hiding Track AR2
			SETTEXTVISIBLE(track1_AR2, false);
			SETTEXTVISIBLE(track2_AR2, false);
			#endregion
			#region Hiding Track AR1
			SETTEXTVISIBLE(track1_AR1, false);
			SETTEXTVISIBLE(track2_AR1, false);
			#endregion
			#region Hiding Track AR0
			// The bottom strip's tracks are hidden the same way as the flag strips.
			SETTEXTVISIBLE(track1_AR0, false);
			SETTEXTVISIBLE(track2_AR0, false);
			#endregion
			#endregion
			// Returns 84 series, four per strip (track1, track2, the fill on the condition and the
			// fill on its opposite) for 21 strips, ordered from the 80-bar strip down to the Total
			// strip. The averages, flags and Total feed these series but are not listed.
			return new FormulaPackage(
				new FormulaData[]
			{track1_AR20,track2_AR20,BandFill_AR20,BandFill_AR20negative,track1_AR19,track2_AR19,BandFill_AR19,BandFill_AR19negative,track1_AR18,track2_AR18,BandFill_AR18,BandFill_AR18negative,track1_AR17,track2_AR17,BandFill_AR17,BandFill_AR17negative,track1_AR16,track2_AR16,BandFill_AR16,BandFill_AR16negative,track1_AR15,track2_AR15,BandFill_AR15,BandFill_AR15negative,track1_AR14,track2_AR14,BandFill_AR14,BandFill_AR14negative,track1_AR13,track2_AR13,BandFill_AR13,BandFill_AR13negative,track1_AR12,track2_AR12,BandFill_AR12,BandFill_AR12negative,track1_AR11,track2_AR11,BandFill_AR11,BandFill_AR11negative,track1_AR10,track2_AR10,BandFill_AR10,BandFill_AR10negative,track1_AR9,track2_AR9,BandFill_AR9,BandFill_AR9negative,track1_AR8,track2_AR8,BandFill_AR8,BandFill_AR8negative,track1_AR7,track2_AR7,BandFill_AR7,BandFill_AR7negative,track1_AR6,track2_AR6,BandFill_AR6,BandFill_AR6negative,track1_AR5,track2_AR5,BandFill_AR5,BandFill_AR5negative,track1_AR4,track2_AR4,BandFill_AR4,BandFill_AR4negative,track1_AR3,track2_AR3,BandFill_AR3,BandFill_AR3negative,track1_AR2,track2_AR2,BandFill_AR2,BandFill_AR2negative,track1_AR1,track2_AR1,BandFill_AR1,BandFill_AR1negative,track1_AR0,track2_AR0,BandFill_AR0,BandFill_AR0negative}
			, "");
		}

#endregion

		/// <summary>
		/// Fixed long name of the formula. Description returns an empty string.
		/// </summary>
		public override string LongName { get { return "Bands";}}

		public override string Description { get { return "";}}

	}
}
