/*
 * Draws a stacked strip chart that shows, bar by bar, which of twenty Aroon lookbacks (6 to 120 in
 * steps of 6) have Up at or above Down, plus one bottom strip for whether their combined score is
 * rising. Run turns each lookback into a 0/1 series, sums them into a 0 to 100 score, and builds
 * 22 fixed levels two units apart from 40 down to -2. Each strip is two lines on adjacent levels
 * with a pair of fills, and only one fill of the pair matches on any bar. All series are built
 * inside the single Run call and returned together as one package.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_Aroon_6_Thru_120 : JalveVel.Edge.Scripting.FormulaBase
	{
		// Constructors
		public HK_Oracle_Bands_20_Aroon_6_Thru_120()
		{
		}

		// Member Methods
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any formula call so that the named indicator lookups, averages and
			// references below all work over the series the caller passes in.
			base.DataProvider = DP;
			// Each A series is 1 where Up minus Down is zero or more and 0 otherwise, so a tie
			// counts as up. Example: Up 80 and Down 40 give 40, so the result is 1; Up 30 and Down
			// 70 give -40, so the result is 0. A1 through A20 repeat this with lookbacks 6, 12,
			// ... 120, and each later step reads its own A by that index.
			JalveVel.Edge.Scripting.FormulaData A1 = FormulaBase.IF((base.FML("Aroon(6)[UP]") - base.FML("Aroon(6)[DOWN]") >= 0), 1, 0);
			A1.Name = "A1";
			JalveVel.Edge.Scripting.FormulaData A2 = FormulaBase.IF((base.FML("Aroon(12)[UP]") - base.FML("Aroon(12)[DOWN]") >= 0), 1, 0);
			A2.Name = "A2";
			JalveVel.Edge.Scripting.FormulaData A3 = FormulaBase.IF((base.FML("Aroon(18)[UP]") - base.FML("Aroon(18)[DOWN]") >= 0), 1, 0);
			A3.Name = "A3";
			JalveVel.Edge.Scripting.FormulaData A4 = FormulaBase.IF((base.FML("Aroon(24)[UP]") - base.FML("Aroon(24)[DOWN]") >= 0), 1, 0);
			A4.Name = "A4";
			JalveVel.Edge.Scripting.FormulaData A5 = FormulaBase.IF((base.FML("Aroon(30)[UP]") - base.FML("Aroon(30)[DOWN]") >= 0), 1, 0);
			A5.Name = "A5";
			JalveVel.Edge.Scripting.FormulaData A6 = FormulaBase.IF((base.FML("Aroon(36)[UP]") - base.FML("Aroon(36)[DOWN]") >= 0), 1, 0);
			A6.Name = "A6";
			JalveVel.Edge.Scripting.FormulaData A7 = FormulaBase.IF((base.FML("Aroon(42)[UP]") - base.FML("Aroon(42)[DOWN]") >= 0), 1, 0);
			A7.Name = "A7";
			JalveVel.Edge.Scripting.FormulaData A8 = FormulaBase.IF((base.FML("Aroon(48)[UP]") - base.FML("Aroon(48)[DOWN]") >= 0), 1, 0);
			A8.Name = "A8";
			JalveVel.Edge.Scripting.FormulaData A9 = FormulaBase.IF((base.FML("Aroon(54)[UP]") - base.FML("Aroon(54)[DOWN]") >= 0), 1, 0);
			A9.Name = "A9";
			JalveVel.Edge.Scripting.FormulaData A10 = FormulaBase.IF((base.FML("Aroon(60)[UP]") - base.FML("Aroon(60)[DOWN]") >= 0), 1, 0);
			A10.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData A11 = FormulaBase.IF((base.FML("Aroon(66)[UP]") - base.FML("Aroon(66)[DOWN]") >= 0), 1, 0);
			A11.Name = "A11";
			JalveVel.Edge.Scripting.FormulaData A12 = FormulaBase.IF((base.FML("Aroon(72)[UP]") - base.FML("Aroon(72)[DOWN]") >= 0), 1, 0);
			A12.Name = "A12";
			JalveVel.Edge.Scripting.FormulaData A13 = FormulaBase.IF((base.FML("Aroon(78)[UP]") - base.FML("Aroon(78)[DOWN]") >= 0), 1, 0);
			A13.Name = "A13";
			JalveVel.Edge.Scripting.FormulaData A14 = FormulaBase.IF((base.FML("Aroon(84)[UP]") - base.FML("Aroon(84)[DOWN]") >= 0), 1, 0);
			A14.Name = "A14";
			JalveVel.Edge.Scripting.FormulaData A15 = FormulaBase.IF((base.FML("Aroon(90)[UP]") - base.FML("Aroon(90)[DOWN]") >= 0), 1, 0);
			A15.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData A16 = FormulaBase.IF((base.FML("Aroon(96)[UP]") - base.FML("Aroon(96)[DOWN]") >= 0), 1, 0);
			A16.Name = "A16";
			JalveVel.Edge.Scripting.FormulaData A17 = FormulaBase.IF((base.FML("Aroon(102)[UP]") - base.FML("Aroon(102)[DOWN]") >= 0), 1, 0);
			A17.Name = "A17";
			JalveVel.Edge.Scripting.FormulaData A18 = FormulaBase.IF((base.FML("Aroon(108)[UP]") - base.FML("Aroon(108)[DOWN]") >= 0), 1, 0);
			A18.Name = "A18";
			JalveVel.Edge.Scripting.FormulaData A19 = FormulaBase.IF((base.FML("Aroon(114)[UP]") - base.FML("Aroon(114)[DOWN]") >= 0), 1, 0);
			A19.Name = "A19";
			JalveVel.Edge.Scripting.FormulaData A20 = FormulaBase.IF((base.FML("Aroon(120)[UP]") - base.FML("Aroon(120)[DOWN]") >= 0), 1, 0);
			A20.Name = "A20";
			// Counts how many of the twenty lookbacks read 1 and scales the count by 5, so Total
			// runs from 0 to 100. Example: 13 of 20 at 1 gives 65. Only the bottom strip reads
			// Total, through its change from the bar before.
			JalveVel.Edge.Scripting.FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData TotalA = FormulaBase.MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			JalveVel.Edge.Scripting.FormulaData width = 21;
			width.Name = "width";
			JalveVel.Edge.Scripting.FormulaData lowest = 0;
			lowest.Name = "lowest";
			JalveVel.Edge.Scripting.FormulaData highest = 42;
			highest.Name = "highest";
			// With highest 42, lowest 0 and width 21, BandWidth is (42 - 0) / 21 = 2. Each band
			// below steps down by that amount, so band k sits at 42 - 2k.
			JalveVel.Edge.Scripting.FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// The chain gives band1 = 40, band2 = 38, and so on down to band21 = 0 and band22 =
			// -2. Changing highest, lowest or width moves every level at once, because each band
			// is derived from the one above it.
			JalveVel.Edge.Scripting.FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			JalveVel.Edge.Scripting.FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			JalveVel.Edge.Scripting.FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			JalveVel.Edge.Scripting.FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			JalveVel.Edge.Scripting.FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			JalveVel.Edge.Scripting.FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			JalveVel.Edge.Scripting.FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			JalveVel.Edge.Scripting.FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			JalveVel.Edge.Scripting.FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			JalveVel.Edge.Scripting.FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			JalveVel.Edge.Scripting.FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			JalveVel.Edge.Scripting.FormulaData band12 = band11 - BandWidth;
			band12.Name = "band12";
			JalveVel.Edge.Scripting.FormulaData band13 = band12 - BandWidth;
			band13.Name = "band13";
			JalveVel.Edge.Scripting.FormulaData band14 = band13 - BandWidth;
			band14.Name = "band14";
			JalveVel.Edge.Scripting.FormulaData band15 = band14 - BandWidth;
			band15.Name = "band15";
			JalveVel.Edge.Scripting.FormulaData band16 = band15 - BandWidth;
			band16.Name = "band16";
			JalveVel.Edge.Scripting.FormulaData band17 = band16 - BandWidth;
			band17.Name = "band17";
			JalveVel.Edge.Scripting.FormulaData band18 = band17 - BandWidth;
			band18.Name = "band18";
			JalveVel.Edge.Scripting.FormulaData band19 = band18 - BandWidth;
			band19.Name = "band19";
			JalveVel.Edge.Scripting.FormulaData band20 = band19 - BandWidth;
			band20.Name = "band20";
			// band22 lies below lowest. The 22 levels bound 21 strips: twenty for the lookbacks
			// and one, between 0 and -2, for the direction of Total.
			JalveVel.Edge.Scripting.FormulaData band21 = band20 - BandWidth;
			band21.Name = "band21";
			JalveVel.Edge.Scripting.FormulaData band22 = band21 - BandWidth;
			band22.Name = "band22";
			// Each strip is two lines on the same pair of adjacent levels, and the A value only
			// sets which line takes which level. Example: with A20 = 1, track1 is 40 and track2 is
			// 38; with A20 = 0 they swap. The band drawn is the same on every bar, and the A value
			// shows through the fill that matches.
			JalveVel.Edge.Scripting.FormulaData track1_AR20 = FormulaBase.IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR20 = FormulaBase.IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// The two fills cover the space between the same two tracks, one on bars where A20 is
			// 1 and the other where it is 0. Because A is only ever 0 or 1, exactly one of the
			// pair applies on a given bar.
			JalveVel.Edge.Scripting.FormulaData q50 = base.FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			q50.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q51 = base.FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			q51.SetAttrs("ExtendLR,Brush#FFFF0000");
			// The same pattern moves down one strip for each shorter lookback. A_i uses band(21 -
			// i) and band(22 - i), which are the levels 2i and 2i - 2. Example: A19 spans 38 to
			// 36, and A1 spans 2 to 0. The longest lookback is therefore on top.
			JalveVel.Edge.Scripting.FormulaData track1_AR19 = FormulaBase.IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR19 = FormulaBase.IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q54 = base.FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			q54.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q55 = base.FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			q55.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1_AR18 = FormulaBase.IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR18 = FormulaBase.IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q58 = base.FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			q58.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q59 = base.FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			q59.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1_AR17 = FormulaBase.IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR17 = FormulaBase.IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q62 = base.FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			q62.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q63 = base.FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			q63.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1_AR16 = FormulaBase.IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR16 = FormulaBase.IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q66 = base.FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			q66.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q67 = base.FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			q67.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1_AR15 = FormulaBase.IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR15 = FormulaBase.IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q70 = base.FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			q70.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q71 = base.FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			q71.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1_AR14 = FormulaBase.IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR14 = FormulaBase.IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q74 = base.FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			q74.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q75 = base.FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			q75.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1_AR13 = FormulaBase.IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR13 = FormulaBase.IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q78 = base.FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			q78.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q79 = base.FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			q79.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1_AR12 = FormulaBase.IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR12 = FormulaBase.IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q82 = base.FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			q82.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q83 = base.FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			q83.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1_AR11 = FormulaBase.IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR11 = FormulaBase.IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q86 = base.FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			q86.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q87 = base.FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			q87.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1_AR10 = FormulaBase.IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR10 = FormulaBase.IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q90 = base.FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			// From A10 down (lookbacks 60 to 6), the fills use a different pair of brushes from
			// the upper ten strips. This splits the chart visually into a longer-lookback half and
			// a shorter-lookback half.
			q90.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q91 = base.FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			q91.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1_AR9 = FormulaBase.IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR9 = FormulaBase.IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q94 = base.FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			q94.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q95 = base.FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			q95.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1_AR8 = FormulaBase.IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR8 = FormulaBase.IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q98 = base.FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			q98.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q99 = base.FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			q99.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1_AR7 = FormulaBase.IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR7 = FormulaBase.IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q102 = base.FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			q102.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q103 = base.FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			q103.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1_AR6 = FormulaBase.IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR6 = FormulaBase.IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q106 = base.FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			q106.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q107 = base.FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			q107.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1_AR5 = FormulaBase.IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR5 = FormulaBase.IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q110 = base.FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			q110.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q111 = base.FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			q111.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1_AR4 = FormulaBase.IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR4 = FormulaBase.IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q114 = base.FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			q114.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q115 = base.FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			q115.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1_AR3 = FormulaBase.IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR3 = FormulaBase.IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q118 = base.FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			q118.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q119 = base.FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			q119.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1_AR2 = FormulaBase.IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR2 = FormulaBase.IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q122 = base.FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			q122.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q123 = base.FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			q123.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Bottom lookback strip: A1 (lookback 6) fills between band20 (2) and band21 (0), just
			// above the strip for the direction of Total.
			JalveVel.Edge.Scripting.FormulaData track1_AR1 = FormulaBase.IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR1 = FormulaBase.IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q126 = base.FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			q126.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q127 = base.FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			q127.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The last strip sits between band21 (0) and band22 (-2) and compares Total with its
			// value one bar back. An equal value counts as rising, as in the A series. Example: 60
			// then 60 picks band21 for track1, the same as 60 then 65.
			JalveVel.Edge.Scripting.FormulaData track1_AR0 = FormulaBase.IF((Total >= FormulaBase.REF(Total, 1)), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2_AR0 = FormulaBase.IF((Total >= FormulaBase.REF(Total, 1)), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// BSL gives the direction as +1 for a rise, -1 for a fall and 0 for no change. Unlike
			// the track selection above, a flat bar is kept apart from a rise. Example: 65 then 60
			// gives -1.
			JalveVel.Edge.Scripting.FormulaData BSL = FormulaBase.IF((Total > FormulaBase.REF(Total, 1)), 1, FormulaBase.IF((Total < FormulaBase.REF(Total, 1)), -1, 0));
			BSL.Name = "BSL";
			// The first condition is true on a bar where BSL turns to 1 from anything else, such
			// as the sequence -1, 0, 1 at its last bar. The second condition is true where BSL
			// turns to -1. The count returned by BARSSINCEWITHRESET from these two events is the
			// fill condition here.
			JalveVel.Edge.Scripting.FormulaData q131 = base.FILLRGN(FormulaBase.BARSSINCEWITHRESET(BSL == 1 & FormulaBase.REF(BSL, 1) != 1, BSL == -1 & FormulaBase.REF(BSL, 1) != -1), track1_AR0, track2_AR0);
			q131.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Takes the same two events as the fill above, with their roles swapped, and fills the
			// same pair of bottom tracks with the other brush.
			JalveVel.Edge.Scripting.FormulaData q132 = base.FILLRGN(FormulaBase.BARSSINCEWITHRESET(BSL == -1 & FormulaBase.REF(BSL, 1) != -1, BSL == 1 & FormulaBase.REF(BSL, 1) != 1), track1_AR0, track2_AR0);
			q132.SetAttrs("ExtendLR,Brush#FF800000");
			// Hides the value text of every track line, 21 pairs in all including the bottom
			// strip. The fills are left as they are.
			base.SETTEXTVISIBLE(track1_AR1, false);
			base.SETTEXTVISIBLE(track2_AR1, false);
			base.SETTEXTVISIBLE(track1_AR2, false);
			base.SETTEXTVISIBLE(track2_AR2, false);
			base.SETTEXTVISIBLE(track1_AR3, false);
			base.SETTEXTVISIBLE(track2_AR3, false);
			base.SETTEXTVISIBLE(track1_AR4, false);
			base.SETTEXTVISIBLE(track2_AR4, false);
			base.SETTEXTVISIBLE(track1_AR5, false);
			base.SETTEXTVISIBLE(track2_AR5, false);
			base.SETTEXTVISIBLE(track1_AR6, false);
			base.SETTEXTVISIBLE(track2_AR6, false);
			base.SETTEXTVISIBLE(track1_AR7, false);
			base.SETTEXTVISIBLE(track2_AR7, false);
			base.SETTEXTVISIBLE(track1_AR8, false);
			base.SETTEXTVISIBLE(track2_AR8, false);
			base.SETTEXTVISIBLE(track1_AR9, false);
			base.SETTEXTVISIBLE(track2_AR9, false);
			base.SETTEXTVISIBLE(track1_AR10, false);
			base.SETTEXTVISIBLE(track2_AR10, false);
			base.SETTEXTVISIBLE(track1_AR11, false);
			base.SETTEXTVISIBLE(track2_AR11, false);
			base.SETTEXTVISIBLE(track1_AR12, false);
			base.SETTEXTVISIBLE(track2_AR12, false);
			base.SETTEXTVISIBLE(track1_AR13, false);
			base.SETTEXTVISIBLE(track2_AR13, false);
			base.SETTEXTVISIBLE(track1_AR14, false);
			base.SETTEXTVISIBLE(track2_AR14, false);
			base.SETTEXTVISIBLE(track1_AR15, false);
			base.SETTEXTVISIBLE(track2_AR15, false);
			base.SETTEXTVISIBLE(track1_AR16, false);
			base.SETTEXTVISIBLE(track2_AR16, false);
			base.SETTEXTVISIBLE(track1_AR17, false);
			base.SETTEXTVISIBLE(track2_AR17, false);
			base.SETTEXTVISIBLE(track1_AR18, false);
			base.SETTEXTVISIBLE(track2_AR18, false);
			base.SETTEXTVISIBLE(track1_AR19, false);
			base.SETTEXTVISIBLE(track2_AR19, false);
			base.SETTEXTVISIBLE(track1_AR20, false);
			base.SETTEXTVISIBLE(track2_AR20, false);
			base.SETTEXTVISIBLE(track1_AR0, false);
			base.SETTEXTVISIBLE(track2_AR0, false);
			// The package lists the strips from top (AR20) to bottom (AR0), each as track1,
			// track2, then its two fills. Only track lines and fills are returned; the A series,
			// Total and the band levels are inputs to them. Keep each fill after the two tracks it
			// refers to when reordering.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{track1_AR20, track2_AR20, q50, q51, track1_AR19, track2_AR19, q54, q55, track1_AR18, track2_AR18, q58, q59, track1_AR17, track2_AR17, q62, q63, track1_AR16, track2_AR16, q66, q67, track1_AR15, track2_AR15, q70, q71, track1_AR14, track2_AR14, q74, q75, track1_AR13, track2_AR13, q78, q79, track1_AR12, track2_AR12, q82, q83, track1_AR11, track2_AR11, q86, q87, track1_AR10, track2_AR10, q90, q91, track1_AR9, track2_AR9, q94, q95, track1_AR8, track2_AR8, q98, q99, track1_AR7, track2_AR7, q102, q103, track1_AR6, track2_AR6, q106, q107, track1_AR5, track2_AR5, q110, q111, track1_AR4, track2_AR4, q114, q115, track1_AR3, track2_AR3, q118, q119, track1_AR2, track2_AR2, q122, q123, track1_AR1, track2_AR1, q126, q127, track1_AR0, track2_AR0, q131, q132}, "");
		}
		// Properties
		public override string LongName
		{
			// The display name that the platform reads for this formula.
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
