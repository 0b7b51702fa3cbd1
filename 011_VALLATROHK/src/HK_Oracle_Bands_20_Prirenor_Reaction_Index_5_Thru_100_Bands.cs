/*
 * Builds a chart pane of twenty-one horizontal stripes from price and volume series. For each
 * lookback n from 5 to 100, in steps of 5, it makes a 0/1 signal from the sign of the n-bar close
 * change scaled by a range-to-volume factor, and sums the twenty signals into Total. Fixed levels
 * 2 units apart place one stripe per signal, with the longest lookback at the top, and each stripe
 * is filled in one of two brushes by its signal's value. The bottom stripe is filled by whether
 * Total rose or fell from the prior bar. Run returns only the track lines and fills, in
 * top-to-bottom stripe order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator listed under the LANDERA category. It stacks one two-unit stripe per signal, plus
	/// a bottom stripe for the change in Total.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Prirenor_Reaction_Index_5_Thru_100_Bands : FormulaBase
	{
		public HK_Oracle_Bands_20_Prirenor_Reaction_Index_5_Thru_100_Bands() :
			base()
		{
		}
		
		public override string LongName { get { return "Bands"; } }
		
		public override string Description { get { return ""; } }

		/// <summary>
		/// Every series is built in one pass, and each value depends only on values built before
		/// it. The statements therefore follow the data: signals, Total, levels, tracks, fills,
		/// label hiding, then the returned package.
		/// </summary>
		public override FormulaPackage Run(DataProvider.IDataProvider DP)
		{
			// Assigned before any series expression is built, so that H, L, C, V and the functions
			// below work on the data passed in as DP.
			DataProvider = DP;
			// The first factor is the bar range relative to its 5-bar EMA, divided by the volume
			// relative to its 5-bar EMA. When that factor is positive, the product takes the sign
			// of C minus the close 5 bars back. A product of exactly zero, such as from an
			// unchanged close, counts as 1, so A1 is 0 only on a negative result. Example: range
			// ratio 1.2 and volume ratio 0.8 give 1.5; a close change of -0.5 makes the product
			// -0.75, so A1 is 0.
			FormulaData A1 = IF((((H - L)/EMA(H - L, 5))/(V/EMA(V, 5)))*(C - REF(C, 5)) >= 0, 1, 0);
			A1.Name = ("A1");
			// Same test as A1 with every period set to 10. A3 through A20 repeat it with 15, 20
			// and so on up to 100, so signal A_k uses period 5k.
			FormulaData A2 = IF((((H - L)/EMA(H - L, 10))/(V/EMA(V, 10)))*(C - REF(C, 10)) >= 0, 1, 0);
			A2.Name = ("A2");
			FormulaData A3 = IF((((H - L)/EMA(H - L, 15))/(V/EMA(V, 15)))*(C - REF(C, 15)) >= 0, 1, 0);
			A3.Name = ("A3");
			FormulaData A4 = IF((((H - L)/EMA(H - L, 20))/(V/EMA(V, 20)))*(C - REF(C, 20)) >= 0, 1, 0);
			A4.Name = ("A4");
			FormulaData A5 = IF((((H - L)/EMA(H - L, 25))/(V/EMA(V, 25)))*(C - REF(C, 25)) >= 0, 1, 0);
			A5.Name = ("A5");
			FormulaData A6 = IF((((H - L)/EMA(H - L, 30))/(V/EMA(V, 30)))*(C - REF(C, 30)) >= 0, 1, 0);
			A6.Name = ("A6");
			FormulaData A7 = IF((((H - L)/EMA(H - L, 35))/(V/EMA(V, 35)))*(C - REF(C, 35)) >= 0, 1, 0);
			A7.Name = ("A7");
			FormulaData A8 = IF((((H - L)/EMA(H - L, 40))/(V/EMA(V, 40)))*(C - REF(C, 40)) >= 0, 1, 0);
			A8.Name = ("A8");
			FormulaData A9 = IF((((H - L)/EMA(H - L, 45))/(V/EMA(V, 45)))*(C - REF(C, 45)) >= 0, 1, 0);
			A9.Name = ("A9");
			FormulaData A10 = IF((((H - L)/EMA(H - L, 50))/(V/EMA(V, 50)))*(C - REF(C, 50)) >= 0, 1, 0);
			A10.Name = ("A10");
			FormulaData A11 = IF((((H - L)/EMA(H - L, 55))/(V/EMA(V, 55)))*(C - REF(C, 55)) >= 0, 1, 0);
			A11.Name = ("A11");
			FormulaData A12 = IF((((H - L)/EMA(H - L, 60))/(V/EMA(V, 60)))*(C - REF(C, 60)) >= 0, 1, 0);
			A12.Name = ("A12");
			FormulaData A13 = IF((((H - L)/EMA(H - L, 65))/(V/EMA(V, 65)))*(C - REF(C, 65)) >= 0, 1, 0);
			A13.Name = ("A13");
			FormulaData A14 = IF((((H - L)/EMA(H - L, 70))/(V/EMA(V, 70)))*(C - REF(C, 70)) >= 0, 1, 0);
			A14.Name = ("A14");
			FormulaData A15 = IF((((H - L)/EMA(H - L, 75))/(V/EMA(V, 75)))*(C - REF(C, 75)) >= 0, 1, 0);
			A15.Name = ("A15");
			FormulaData A16 = IF((((H - L)/EMA(H - L, 80))/(V/EMA(V, 80)))*(C - REF(C, 80)) >= 0, 1, 0);
			A16.Name = ("A16");
			FormulaData A17 = IF((((H - L)/EMA(H - L, 85))/(V/EMA(V, 85)))*(C - REF(C, 85)) >= 0, 1, 0);
			A17.Name = ("A17");
			FormulaData A18 = IF((((H - L)/EMA(H - L, 90))/(V/EMA(V, 90)))*(C - REF(C, 90)) >= 0, 1, 0);
			A18.Name = ("A18");
			FormulaData A19 = IF((((H - L)/EMA(H - L, 95))/(V/EMA(V, 95)))*(C - REF(C, 95)) >= 0, 1, 0);
			A19.Name = ("A19");
			// Longest lookback; its stripe is the topmost one in the pane.
			FormulaData A20 = IF((((H - L)/EMA(H - L, 100))/(V/EMA(V, 100)))*(C - REF(C, 100)) >= 0, 1, 0);
			A20.Name = ("A20");
			// Counts how many signals are 1 on each bar, from 0 when every product is negative up
			// to 20 when none is. Only its bar-to-bar change reaches the returned output, through
			// the bottom stripe.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = ("Total");
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = ("TotalA");
			TotalA.SetAttrs("Width3,ColorRed");
			// width, lowest and highest fix the vertical scale. Splitting 0 to 42 into 21 parts
			// gives BandWidth = (42 - 0) / 21 = 2. Changing any of the three moves or resizes
			// every stripe together.
			FormulaData width = 21;
			width.Name = ("width");
			FormulaData lowest = 0;
			lowest.Name = ("lowest");
			FormulaData highest = 42;
			highest.Name = ("highest");
			FormulaData BandWidth = (highest - lowest)/width;
			BandWidth.Name = ("BandWidth");
			// Each band sits BandWidth below the previous one, so band k is at 42 - 2k: band1 =
			// 40, band2 = 38, band21 = 0, band22 = -2. Adjacent pairs bound the stripes:
			// band1/band2 for A20 down to band20/band21 for A1, then band21/band22 for the Total
			// stripe. No stripe covers the strip from 42 to 40.
			FormulaData band1 = highest - BandWidth;
			band1.Name = ("band1");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = ("band2");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = ("band3");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = ("band4");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = ("band5");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = ("band6");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = ("band7");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = ("band8");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = ("band9");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = ("band10");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = ("band11");
			FormulaData band12 = band11 - BandWidth;
			band12.Name = ("band12");
			FormulaData band13 = band12 - BandWidth;
			band13.Name = ("band13");
			FormulaData band14 = band13 - BandWidth;
			band14.Name = ("band14");
			FormulaData band15 = band14 - BandWidth;
			band15.Name = ("band15");
			FormulaData band16 = band15 - BandWidth;
			band16.Name = ("band16");
			FormulaData band17 = band16 - BandWidth;
			band17.Name = ("band17");
			FormulaData band18 = band17 - BandWidth;
			band18.Name = ("band18");
			FormulaData band19 = band18 - BandWidth;
			band19.Name = ("band19");
			FormulaData band20 = band19 - BandWidth;
			band20.Name = ("band20");
			FormulaData band21 = band20 - BandWidth;
			band21.Name = ("band21");
			FormulaData band22 = band21 - BandWidth;
			band22.Name = ("band22");
			// The two tracks of a stripe trade places with the signal. When A20 is 1, track1 is at
			// the upper edge 40 and track2 at the lower edge 38; when A20 is 0 they swap to 38 and
			// 40. Both lines stay on the stripe's edges, so the area between them is the same
			// 2-unit strip either way.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = ("track1_AR20");
			track1_AR20.SetAttrs("width2,ColorBlack");
			// Mirror of track1_AR20. Keeping the two tracks on opposite edges gives FILLRGN a
			// non-empty area between them on every bar.
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = ("track2_AR20");
			track2_AR20.SetAttrs("width2,ColorBlack");
			// FILLRGN fills between the two tracks on bars where its condition holds. The two
			// fills test A20 == 1 and A20 == 0, and A20 only takes 0 or 1, so each bar of the
			// stripe gets exactly one of the two brushes. ExtendLR and the brush value are passed
			// as attribute text.
			FormulaData FILLBLUE_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			FILLBLUE_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			FILLRED_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// A19 gets the next stripe down, 38 to 36. Each following block shifts one band lower
			// as the signal number drops by one, so the stripe for A_k spans band(21-k) to
			// band(22-k), e.g. A1 spans band20 to band21.
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = ("track1_AR19");
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = ("track2_AR19");
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			FILLBLUE_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			FILLRED_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = ("track1_AR18");
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = ("track2_AR18");
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			FILLBLUE_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			FILLRED_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = ("track1_AR17");
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = ("track2_AR17");
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			FILLBLUE_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			FILLRED_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = ("track1_AR16");
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = ("track2_AR16");
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			FILLBLUE_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			FILLRED_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = ("track1_AR15");
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = ("track2_AR15");
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			FILLBLUE_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			FILLRED_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = ("track1_AR14");
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = ("track2_AR14");
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			FILLBLUE_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			FILLRED_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = ("track1_AR13");
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = ("track2_AR13");
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			FILLBLUE_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			FILLRED_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = ("track1_AR12");
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = ("track2_AR12");
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			FILLBLUE_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			FILLRED_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = ("track1_AR11");
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = ("track2_AR11");
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			FILLBLUE_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FILLRED_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			FILLRED_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = ("track1_AR10");
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = ("track2_AR10");
			track2_AR10.SetAttrs("width2,ColorBlack");
			// From A10 down to A1, the two fills use a different pair of brush values than the
			// upper ten stripes. This shades the stripes for lookbacks 5 to 50 apart from those
			// for 55 to 100, while the variable names keep the BLUE and RED pattern.
			FormulaData FILLBLUE_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			FILLBLUE_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			FILLRED_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = ("track1_AR9");
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = ("track2_AR9");
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			FILLBLUE_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			FILLRED_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = ("track1_AR8");
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = ("track2_AR8");
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			FILLBLUE_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			FILLRED_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = ("track1_AR7");
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = ("track2_AR7");
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			FILLBLUE_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			FILLRED_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = ("track1_AR6");
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = ("track2_AR6");
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			FILLBLUE_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			FILLRED_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = ("track1_AR5");
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = ("track2_AR5");
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			FILLBLUE_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			FILLRED_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = ("track1_AR4");
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = ("track2_AR4");
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			FILLBLUE_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			FILLRED_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = ("track1_AR3");
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = ("track2_AR3");
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			FILLBLUE_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			FILLRED_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = ("track1_AR2");
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = ("track2_AR2");
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			FILLBLUE_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			FILLRED_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Lowest signal stripe, 2 down to 0, for the 5-bar lookback.
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = ("track1_AR1");
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = ("track2_AR1");
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData FILLBLUE_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			FILLBLUE_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData FILLRED_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			FILLRED_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Bottom stripe, 0 down to -2, keyed on whether Total is at least its value one bar
			// earlier rather than on a single signal. A tie, such as 12 after 12, counts as
			// rising. Example: Total 11 after 13 fails the test, so track1 is at -2, track2 at 0,
			// and the maroon fill draws.
			FormulaData track1_AR0 = IF((Total >= REF(Total,1)), band21, band22);
			track1_AR0.Name = ("track1_AR0");
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF((Total >= REF(Total,1)), band22, band21);
			track2_AR0.Name = ("track2_AR0");
			track2_AR0.SetAttrs("width2,ColorBlack");
			// The green and maroon conditions are the >= and < forms of the same comparison, so
			// they split the bars between the two brushes just as the signal stripes do.
			FormulaData FILLGREEN_AR0 = FILLRGN((Total >= REF(Total,1)), track1_AR0, track2_AR0);
			FILLGREEN_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData FILLMAROON_AR0 = FILLRGN((Total < REF(Total,1)), track1_AR0, track2_AR0);
			FILLMAROON_AR0.SetAttrs("ExtendLR,Brush#FF800000");
			// SETTEXTVISIBLE is called with false once for each of the 42 track series, two per
			// stripe across all 21 stripes. The fill series get no such call.
			SETTEXTVISIBLE(track1_AR1, false);
			SETTEXTVISIBLE(track2_AR1, false);
			SETTEXTVISIBLE(track1_AR2, false);
			SETTEXTVISIBLE(track2_AR2, false);
			SETTEXTVISIBLE(track1_AR3, false);
			SETTEXTVISIBLE(track2_AR3, false);
			SETTEXTVISIBLE(track1_AR4, false);
			SETTEXTVISIBLE(track2_AR4, false);
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR6, false);
			SETTEXTVISIBLE(track2_AR6, false);
			SETTEXTVISIBLE(track1_AR7, false);
			SETTEXTVISIBLE(track2_AR7, false);
			SETTEXTVISIBLE(track1_AR8, false);
			SETTEXTVISIBLE(track2_AR8, false);
			SETTEXTVISIBLE(track1_AR9, false);
			SETTEXTVISIBLE(track2_AR9, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR11, false);
			SETTEXTVISIBLE(track2_AR11, false);
			SETTEXTVISIBLE(track1_AR12, false);
			SETTEXTVISIBLE(track2_AR12, false);
			SETTEXTVISIBLE(track1_AR13, false);
			SETTEXTVISIBLE(track2_AR13, false);
			SETTEXTVISIBLE(track1_AR14, false);
			SETTEXTVISIBLE(track2_AR14, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR16, false);
			SETTEXTVISIBLE(track2_AR16, false);
			SETTEXTVISIBLE(track1_AR17, false);
			SETTEXTVISIBLE(track2_AR17, false);
			SETTEXTVISIBLE(track1_AR18, false);
			SETTEXTVISIBLE(track2_AR18, false);
			SETTEXTVISIBLE(track1_AR19, false);
			SETTEXTVISIBLE(track2_AR19, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR0, false);
			SETTEXTVISIBLE(track2_AR0, false);
			// The package holds 84 series, four per stripe in the same pattern: track1, track2,
			// the fill for the true condition and the fill for the false one. They are listed from
			// the A20 stripe at the top to the Total stripe at the bottom. A1 to A20, Total and
			// the band levels are not in it, so they shape the pane only through the tracks and
			// fills. Adding or removing a stripe means keeping its track, fill and SETTEXTVISIBLE
			// lines and this array in step.
			return new FormulaPackage(new FormulaData[] {track1_AR20, track2_AR20, FILLBLUE_AR20, FILLRED_AR20, track1_AR19, track2_AR19, FILLBLUE_AR19, FILLRED_AR19, track1_AR18, track2_AR18, FILLBLUE_AR18, FILLRED_AR18, track1_AR17, track2_AR17, FILLBLUE_AR17, FILLRED_AR17, track1_AR16, track2_AR16, FILLBLUE_AR16, FILLRED_AR16, track1_AR15, track2_AR15, FILLBLUE_AR15, FILLRED_AR15, track1_AR14, track2_AR14, FILLBLUE_AR14, FILLRED_AR14, track1_AR13, track2_AR13, FILLBLUE_AR13, FILLRED_AR13, track1_AR12, track2_AR12, FILLBLUE_AR12, FILLRED_AR12, track1_AR11, track2_AR11, FILLBLUE_AR11, FILLRED_AR11, track1_AR10, track2_AR10, FILLBLUE_AR10, FILLRED_AR10, track1_AR9, track2_AR9, FILLBLUE_AR9, FILLRED_AR9, track1_AR8, track2_AR8, FILLBLUE_AR8, FILLRED_AR8, track1_AR7, track2_AR7, FILLBLUE_AR7, FILLRED_AR7, track1_AR6, track2_AR6, FILLBLUE_AR6, FILLRED_AR6, track1_AR5, track2_AR5, FILLBLUE_AR5, FILLRED_AR5, track1_AR4, track2_AR4, FILLBLUE_AR4, FILLRED_AR4, track1_AR3, track2_AR3, FILLBLUE_AR3, FILLRED_AR3, track1_AR2, track2_AR2, FILLBLUE_AR2, FILLRED_AR2, track1_AR1, track2_AR1, FILLBLUE_AR1, FILLRED_AR1, track1_AR0, track2_AR0, FILLGREEN_AR0, FILLMAROON_AR0}, "");
		}
	}
}
