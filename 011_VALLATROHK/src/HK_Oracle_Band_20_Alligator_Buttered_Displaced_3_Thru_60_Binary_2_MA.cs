/*
 * Draws a stack of twenty fixed-height rows that show, bar by bar, where the close sits relative
 * to pairs of displaced smoothed prices. Run smooths each bar's open/close midpoint with a
 * two-pole Butterworth filter at every period N1 through N22 and shifts each result by DISPLACE
 * bars. It then codes the close against each adjacent pair of filtered series as above both, below
 * both or between them. Next it builds constant horizontal levels from 40 down to 0 in steps of 2,
 * and fills each 2-unit row with one brush when the close is above its pair and another when
 * below, leaving it empty in between. The top row uses the longest pair of periods and the bottom
 * row the shortest.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Groups the indicator under the HK user category.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Band_20_Alligator_Buttered_Displaced_3_Thru_60_Binary_2_MA : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Number of bars that REF shifts every filtered series by before the comparisons;
		/// registered as "Displace" with default 3 and range 0 to 100.
		/// </summary>
		public double DISPLACE;
		/// <summary>
		/// Filter periods, declared in the same string-sorted order as their parameter names (N1,
		/// N10 to N19, N2, N20 and so on). Defaults rise by 3 from N1 = 3 to N22 = 66, each allowed
		/// 0 to 200; Run pairs N_j with N_(j+1) in its comparisons.
		/// </summary>
		public double N1;
		public double N10;
		public double N11;
		public double N12;
		public double N13;
		public double N14;
		public double N15;
		public double N16;
		public double N17;
		public double N18;
		public double N19;
		/// <summary>
		/// N2 pairs with N1 for the bottom row and with N3 for the row above it.
		/// </summary>
		public double N2;
		/// <summary>
		/// N20 enters the two top rows: with N21 in row 1 and with N19 in row 2.
		/// </summary>
		public double N20;
		/// <summary>
		/// N21 enters only the top row's comparison, paired with N20.
		/// </summary>
		public double N21;
		public double N22;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
		
		/// <summary>
		/// Each call passes a parameter name and three numeric strings: the default first, then the
		/// limits 0 and 100 or 200, followed by an empty string and the NONE type.
		/// </summary>
		public HK_Oracle_Band_20_Alligator_Buttered_Displaced_3_Thru_60_Binary_2_MA()
		{
			// With the default of 3, each filter value at a bar is the value computed 3 bars
			// earlier.
			AddParam("Displace", "3", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			// The defaults follow N_k = 3k even though the calls run in string-sorted order, so
			// N10 is 30 and N2 is 6.
			AddParam("N1", "3", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N10", "30", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N11", "33", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N12", "36", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N13", "39", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N14", "42", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N15", "45", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N16", "48", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N17", "51", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N18", "54", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N19", "57", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N2", "6", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N20", "60", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N21", "63", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N22", "66", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N3", "9", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N4", "12", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N5", "15", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N6", "18", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N7", "21", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N8", "24", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
			AddParam("N9", "27", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.NONE);
		}
		
		/// <summary>
		/// Builds every series afresh on each call from the provider's bars and returns the per-row
		/// tracks and fills; apart from DataProvider, no field is written here.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any price series is used, because every later series derives from OPEN
			// and CLOSE.
			DataProvider = DP;
			// Smooths the midpoint of each bar's open and close over N1 bars, then shifts the
			// result by DISPLACE; the same recipe repeats for every period through Butt22.
			// Example: open 10 and close 12 feed a midpoint of 11 to the filter.
			FormulaData Butt1 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N1)), DISPLACE); Butt1.Name = "Butt1";
			FormulaData Butt2 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N2)), DISPLACE); Butt2.Name = "Butt2";
			FormulaData Butt3 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N3)), DISPLACE); Butt3.Name = "Butt3";
			FormulaData Butt4 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N4)), DISPLACE); Butt4.Name = "Butt4";
			FormulaData Butt5 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N5)), DISPLACE); Butt5.Name = "Butt5";
			FormulaData Butt6 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N6)), DISPLACE); Butt6.Name = "Butt6";
			FormulaData Butt7 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N7)), DISPLACE); Butt7.Name = "Butt7";
			FormulaData Butt8 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N8)), DISPLACE); Butt8.Name = "Butt8";
			FormulaData Butt9 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N9)), DISPLACE); Butt9.Name = "Butt9";
			FormulaData Butt10 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N10)), DISPLACE); Butt10.Name = "Butt10";
			FormulaData Butt11 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N11)), DISPLACE); Butt11.Name = "Butt11";
			FormulaData Butt12 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N12)), DISPLACE); Butt12.Name = "Butt12";
			FormulaData Butt13 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N13)), DISPLACE); Butt13.Name = "Butt13";
			FormulaData Butt14 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N14)), DISPLACE); Butt14.Name = "Butt14";
			FormulaData Butt15 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N15)), DISPLACE); Butt15.Name = "Butt15";
			FormulaData Butt16 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N16)), DISPLACE); Butt16.Name = "Butt16";
			FormulaData Butt17 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N17)), DISPLACE); Butt17.Name = "Butt17";
			FormulaData Butt18 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N18)), DISPLACE); Butt18.Name = "Butt18";
			FormulaData Butt19 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N19)), DISPLACE); Butt19.Name = "Butt19";
			FormulaData Butt20 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N20)), DISPLACE); Butt20.Name = "Butt20";
			// Butt21 is read only by CP2t, which drives the top row.
			FormulaData Butt21 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N21)), DISPLACE); Butt21.Name = "Butt21";
			FormulaData Butt22 = REF((BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N22)), DISPLACE); Butt22.Name = "Butt22";
			// Codes the close against Butt1 and Butt2: 1 when at or above the higher one, 3 when
			// at or below the lower one, otherwise 2. With Butt1 = 10 and Butt2 = 12, a close of
			// 12.5 gives 1, 9 gives 3 and 11 gives 2. If both series equal the close, the first
			// test wins and the code is 1.
			FormulaData CP2a = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt1, Butt2)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt1, Butt2)), 3, 2)); CP2a.Name = "CP2a";
			// Each following code moves the pair up by one period: CP2b compares Butt2 with Butt3,
			// continuing up to CP2t with Butt20 and Butt21.
			FormulaData CP2b = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt2, Butt3)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt2, Butt3)), 3, 2)); CP2b.Name = "CP2b";
			FormulaData CP2c = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt3, Butt4)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt3, Butt4)), 3, 2)); CP2c.Name = "CP2c";
			FormulaData CP2d = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt4, Butt5)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt4, Butt5)), 3, 2)); CP2d.Name = "CP2d";
			FormulaData CP2e = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt5, Butt6)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt5, Butt6)), 3, 2)); CP2e.Name = "CP2e";
			FormulaData CP2f = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt6, Butt7)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt6, Butt7)), 3, 2)); CP2f.Name = "CP2f";
			FormulaData CP2g = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt7, Butt8)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt7, Butt8)), 3, 2)); CP2g.Name = "CP2g";
			FormulaData CP2h = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt8, Butt9)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt8, Butt9)), 3, 2)); CP2h.Name = "CP2h";
			FormulaData CP2i = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt9, Butt10)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt9, Butt10)), 3, 2)); CP2i.Name = "CP2i";
			FormulaData CP2j = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt10, Butt11)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt10, Butt11)), 3, 2)); CP2j.Name = "CP2j";
			FormulaData CP2k = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt11, Butt12)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt11, Butt12)), 3, 2)); CP2k.Name = "CP2k";
			FormulaData CP2l = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt12, Butt13)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt12, Butt13)), 3, 2)); CP2l.Name = "CP2l";
			FormulaData CP2m = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt13, Butt14)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt13, Butt14)), 3, 2)); CP2m.Name = "CP2m";
			FormulaData CP2n = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt14, Butt15)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt14, Butt15)), 3, 2)); CP2n.Name = "CP2n";
			FormulaData CP2o = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt15, Butt16)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt15, Butt16)), 3, 2)); CP2o.Name = "CP2o";
			FormulaData CP2p = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt16, Butt17)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt16, Butt17)), 3, 2)); CP2p.Name = "CP2p";
			FormulaData CP2q = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt17, Butt18)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt17, Butt18)), 3, 2)); CP2q.Name = "CP2q";
			FormulaData CP2r = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt18, Butt19)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt18, Butt19)), 3, 2)); CP2r.Name = "CP2r";
			FormulaData CP2s = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt19, Butt20)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt19, Butt20)), 3, 2)); CP2s.Name = "CP2s";
			// Twenty codes are built, one per row, and the rows use them in reverse order: CP2t at
			// the top and CP2a at the bottom.
			FormulaData CP2t = FormulaBase.IF(((CLOSE) >= FormulaBase.MAX(Butt20, Butt21)), 1, FormulaBase.IF(((CLOSE) <= FormulaBase.MIN(Butt20, Butt21)), 3, 2)); CP2t.Name = "CP2t";
			// The grid is built from constants, not prices, so the rows sit at the same heights on
			// every bar. width is the number of steps between highest and lowest, which gives 21
			// levels and 20 rows.
			FormulaData width = (FormulaData)21; width.Name = "width";
			FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
			FormulaData highest = (FormulaData)42; highest.Name = "highest";
			// (42 - 0) / 21 = 2, the height of every row.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Levels count down from the top: band1 = 42 - 2 = 40, band2 = 38, and in general band
			// k = 42 - 2k. The value 42 itself is never drawn, so the rows cover 40 down to 0.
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
			FormulaData band12 = band11 - BandWidth; band12.Name = "band12"; band12.SetAttrs("Width2,ColorBlack");
			FormulaData band13 = band12 - BandWidth; band13.Name = "band13"; band13.SetAttrs("Width2,ColorBlack");
			FormulaData band14 = band13 - BandWidth; band14.Name = "band14"; band14.SetAttrs("Width2,ColorBlack");
			FormulaData band15 = band14 - BandWidth; band15.Name = "band15"; band15.SetAttrs("Width2,ColorBlack");
			FormulaData band16 = band15 - BandWidth; band16.Name = "band16"; band16.SetAttrs("Width2,ColorBlack");
			FormulaData band17 = band16 - BandWidth; band17.Name = "band17"; band17.SetAttrs("Width2,ColorBlack");
			FormulaData band18 = band17 - BandWidth; band18.Name = "band18"; band18.SetAttrs("Width2,ColorBlack");
			FormulaData band19 = band18 - BandWidth; band19.Name = "band19"; band19.SetAttrs("Width2,ColorBlack");
			FormulaData band20 = band19 - BandWidth; band20.Name = "band20"; band20.SetAttrs("Width2,ColorBlack");
			// band21 = 42 - 21 × 2 = 0, which equals lowest and closes the bottom row.
			FormulaData band21 = band20 - BandWidth; band21.Name = "band21"; band21.SetAttrs("Width2,ColorBlack");
			// Row 1 spans band1 to band2 (40 to 38). CLOSE is the IF condition, and the two tracks
			// take the edges in opposite order, so whichever branch is chosen, the pair always
			// bounds the same row for FILLRGN to fill between.
			FormulaData track1_BR1 = FormulaBase.IF(CLOSE, band1, band2); track1_BR1.Name = "track1_BR1"; track1_BR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR1 = FormulaBase.IF(CLOSE, band2, band1); track2_BR1.Name = "track2_BR1"; track2_BR1.SetAttrs("width2,ColorBlack");
			// Hides the value labels of both edge lines, which serve only as row outlines and fill
			// boundaries.
			SETTEXTVISIBLE(track1_BR1, false);
			SETTEXTVISIBLE(track2_BR1, false);
			// Filled where CP2t is 1, meaning the close is at or above both Butt20 and Butt21
			// (periods 60 and 63 by default).
			FormulaData BR1 = FILLRGN(CP2t == 1, track1_BR1, track2_BR1); BR1.SetAttrs("extendLR,Brush#FF0000FF");
			// Filled with a second brush where CP2t is 3. Code 2 matches neither fill, so the row
			// stays empty while the close lies between the two series.
			FormulaData BR12 = FILLRGN(CP2t == 3, track1_BR1, track2_BR1); BR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 2, 38 to 36, coded by CP2s (Butt19 against Butt20; defaults 57 and 60).
			FormulaData track1_BR2 = FormulaBase.IF(CLOSE, band2, band3); track1_BR2.Name = "track1_BR2"; track1_BR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR2 = FormulaBase.IF(CLOSE, band3, band2); track2_BR2.Name = "track2_BR2"; track2_BR2.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR2, false);
			SETTEXTVISIBLE(track2_BR2, false);
			FormulaData BR2 = FILLRGN(CP2s == 1, track1_BR2, track2_BR2); BR2.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BR22 = FILLRGN(CP2s == 3, track1_BR2, track2_BR2); BR22.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 3, 36 to 34, coded by CP2r (Butt18 against Butt19; defaults 54 and 57).
			FormulaData track1_BR3 = FormulaBase.IF(CLOSE, band3, band4); track1_BR3.Name = "track1_BR3"; track1_BR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR3 = FormulaBase.IF(CLOSE, band4, band3); track2_BR3.Name = "track2_BR3"; track2_BR3.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR3, false);
			SETTEXTVISIBLE(track2_BR3, false);
			FormulaData BR3 = FILLRGN(CP2r == 1, track1_BR3, track2_BR3); BR3.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BR32 = FILLRGN(CP2r == 3, track1_BR3, track2_BR3); BR32.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 4, 34 to 32, coded by CP2q (Butt17 against Butt18; defaults 51 and 54).
			FormulaData track1_BR4 = FormulaBase.IF(CLOSE, band4, band5); track1_BR4.Name = "track1_BR4"; track1_BR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR4 = FormulaBase.IF(CLOSE, band5, band4); track2_BR4.Name = "track2_BR4"; track2_BR4.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR4, false);
			SETTEXTVISIBLE(track2_BR4, false);
			FormulaData BR4 = FILLRGN(CP2q == 1, track1_BR4, track2_BR4); BR4.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BR42 = FILLRGN(CP2q == 3, track1_BR4, track2_BR4); BR42.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 5, 32 to 30, coded by CP2p (Butt16 against Butt17; defaults 48 and 51).
			FormulaData track1_BR5 = FormulaBase.IF(CLOSE, band5, band6); track1_BR5.Name = "track1_BR5"; track1_BR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR5 = FormulaBase.IF(CLOSE, band6, band5); track2_BR5.Name = "track2_BR5"; track2_BR5.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR5, false);
			SETTEXTVISIBLE(track2_BR5, false);
			FormulaData BR5 = FILLRGN(CP2p == 1, track1_BR5, track2_BR5); BR5.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BR52 = FILLRGN(CP2p == 3, track1_BR5, track2_BR5); BR52.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 6, 30 to 28, coded by CP2o (Butt15 against Butt16; defaults 45 and 48).
			FormulaData track1_BR6 = FormulaBase.IF(CLOSE, band6, band7); track1_BR6.Name = "track1_BR6"; track1_BR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR6 = FormulaBase.IF(CLOSE, band7, band6); track2_BR6.Name = "track2_BR6"; track2_BR6.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR6, false);
			SETTEXTVISIBLE(track2_BR6, false);
			FormulaData BR6 = FILLRGN(CP2o == 1, track1_BR6, track2_BR6); BR6.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BR62 = FILLRGN(CP2o == 3, track1_BR6, track2_BR6); BR62.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 7, 28 to 26, coded by CP2n (Butt14 against Butt15; defaults 42 and 45).
			FormulaData track1_BR7 = FormulaBase.IF(CLOSE, band7, band8); track1_BR7.Name = "track1_BR7"; track1_BR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR7 = FormulaBase.IF(CLOSE, band8, band7); track2_BR7.Name = "track2_BR7"; track2_BR7.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR7, false);
			SETTEXTVISIBLE(track2_BR7, false);
			FormulaData BR7 = FILLRGN(CP2n == 1, track1_BR7, track2_BR7); BR7.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BR72 = FILLRGN(CP2n == 3, track1_BR7, track2_BR7); BR72.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 8, 26 to 24, coded by CP2m (Butt13 against Butt14; defaults 39 and 42).
			FormulaData track1_BR8 = FormulaBase.IF(CLOSE, band8, band9); track1_BR8.Name = "track1_BR8"; track1_BR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR8 = FormulaBase.IF(CLOSE, band9, band8); track2_BR8.Name = "track2_BR8"; track2_BR8.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR8, false);
			SETTEXTVISIBLE(track2_BR8, false);
			FormulaData BR8 = FILLRGN(CP2m == 1, track1_BR8, track2_BR8); BR8.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BR82 = FILLRGN(CP2m == 3, track1_BR8, track2_BR8); BR82.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 9, 24 to 22, coded by CP2l (Butt12 against Butt13; defaults 36 and 39).
			FormulaData track1_BR9 = FormulaBase.IF(CLOSE, band9, band10); track1_BR9.Name = "track1_BR9"; track1_BR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR9 = FormulaBase.IF(CLOSE, band10, band9); track2_BR9.Name = "track2_BR9"; track2_BR9.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR9, false);
			SETTEXTVISIBLE(track2_BR9, false);
			FormulaData BR9 = FILLRGN(CP2l == 1, track1_BR9, track2_BR9); BR9.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BR92 = FILLRGN(CP2l == 3, track1_BR9, track2_BR9); BR92.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 10, 22 to 20, coded by CP2k (Butt11 against Butt12; defaults 33 and 36); it is
			// the last row to use the first pair of brushes.
			FormulaData track1_BR10 = FormulaBase.IF(CLOSE, band10, band11); track1_BR10.Name = "track1_BR10"; track1_BR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR10 = FormulaBase.IF(CLOSE, band11, band10); track2_BR10.Name = "track2_BR10"; track2_BR10.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR10, false);
			SETTEXTVISIBLE(track2_BR10, false);
			FormulaData BR10 = FILLRGN(CP2k == 1, track1_BR10, track2_BR10); BR10.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BR102 = FILLRGN(CP2k == 3, track1_BR10, track2_BR10); BR102.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 11, 20 to 18, coded by CP2j (Butt10 against Butt11; defaults 30 and 33).
			FormulaData track1_BR11 = FormulaBase.IF(CLOSE, band11, band12); track1_BR11.Name = "track1_BR11"; track1_BR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR11 = FormulaBase.IF(CLOSE, band12, band11); track2_BR11.Name = "track2_BR11"; track2_BR11.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR11, false);
			SETTEXTVISIBLE(track2_BR11, false);
			// From this row down, the above and below fills switch to a second pair of brushes, so
			// the lower ten rows, built on the shorter periods, are drawn differently from the
			// upper ten.
			FormulaData BR11 = FILLRGN(CP2j == 1, track1_BR11, track2_BR11); BR11.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR112 = FILLRGN(CP2j == 3, track1_BR11, track2_BR11); BR112.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 12, 18 to 16, coded by CP2i (Butt9 against Butt10; defaults 27 and 30).
			FormulaData track1_BR12 = FormulaBase.IF(CLOSE, band12, band13); track1_BR12.Name = "track1_BR12"; track1_BR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR12 = FormulaBase.IF(CLOSE, band13, band12); track2_BR12.Name = "track2_BR12"; track2_BR12.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR12, false);
			SETTEXTVISIBLE(track2_BR12, false);
			// BR12 already names row 1's below fill, so this row's fills use a and b suffixes;
			// declaring a second local named BR12 would not compile.
			FormulaData BR12a = FILLRGN(CP2i == 1, track1_BR12, track2_BR12); BR12a.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR12b = FILLRGN(CP2i == 3, track1_BR12, track2_BR12); BR12b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 13, 16 to 14, coded by CP2h (Butt8 against Butt9; defaults 24 and 27).
			FormulaData track1_BR13 = FormulaBase.IF(CLOSE, band13, band14); track1_BR13.Name = "track1_BR13"; track1_BR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR13 = FormulaBase.IF(CLOSE, band14, band13); track2_BR13.Name = "track2_BR13"; track2_BR13.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR13, false);
			SETTEXTVISIBLE(track2_BR13, false);
			FormulaData BR13a = FILLRGN(CP2h == 1, track1_BR13, track2_BR13); BR13a.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR13b = FILLRGN(CP2h == 3, track1_BR13, track2_BR13); BR13b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 14, 14 to 12, coded by CP2g (Butt7 against Butt8; defaults 21 and 24).
			FormulaData track1_BR14 = FormulaBase.IF(CLOSE, band14, band15); track1_BR14.Name = "track1_BR14"; track1_BR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR14 = FormulaBase.IF(CLOSE, band15, band14); track2_BR14.Name = "track2_BR14"; track2_BR14.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR14, false);
			SETTEXTVISIBLE(track2_BR14, false);
			FormulaData BR14a = FILLRGN(CP2g == 1, track1_BR14, track2_BR14); BR14a.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR14b = FILLRGN(CP2g == 3, track1_BR14, track2_BR14); BR14b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 15, 12 to 10, coded by CP2f (Butt6 against Butt7; defaults 18 and 21).
			FormulaData track1_BR15 = FormulaBase.IF(CLOSE, band15, band16); track1_BR15.Name = "track1_BR15"; track1_BR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR15 = FormulaBase.IF(CLOSE, band16, band15); track2_BR15.Name = "track2_BR15"; track2_BR15.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR15, false);
			SETTEXTVISIBLE(track2_BR15, false);
			FormulaData BR15a = FILLRGN(CP2f == 1, track1_BR15, track2_BR15); BR15a.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR15b = FILLRGN(CP2f == 3, track1_BR15, track2_BR15); BR15b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 16, 10 to 8, coded by CP2e (Butt5 against Butt6; defaults 15 and 18).
			FormulaData track1_BR16 = FormulaBase.IF(CLOSE, band16, band17); track1_BR16.Name = "track1_BR16"; track1_BR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR16 = FormulaBase.IF(CLOSE, band17, band16); track2_BR16.Name = "track2_BR16"; track2_BR16.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR16, false);
			SETTEXTVISIBLE(track2_BR16, false);
			FormulaData BR16a = FILLRGN(CP2e == 1, track1_BR16, track2_BR16); BR16a.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR16b = FILLRGN(CP2e == 3, track1_BR16, track2_BR16); BR16b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 17, 8 to 6, coded by CP2d (Butt4 against Butt5; defaults 12 and 15).
			FormulaData track1_BR17 = FormulaBase.IF(CLOSE, band17, band18); track1_BR17.Name = "track1_BR17"; track1_BR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR17 = FormulaBase.IF(CLOSE, band18, band17); track2_BR17.Name = "track2_BR17"; track2_BR17.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR17, false);
			SETTEXTVISIBLE(track2_BR17, false);
			FormulaData BR17a = FILLRGN(CP2d == 1, track1_BR17, track2_BR17); BR17a.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR17b = FILLRGN(CP2d == 3, track1_BR17, track2_BR17); BR17b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 18, 6 to 4, coded by CP2c (Butt3 against Butt4; defaults 9 and 12).
			FormulaData track1_BR18 = FormulaBase.IF(CLOSE, band18, band19); track1_BR18.Name = "track1_BR18"; track1_BR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR18 = FormulaBase.IF(CLOSE, band19, band18); track2_BR18.Name = "track2_BR18"; track2_BR18.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR18, false);
			SETTEXTVISIBLE(track2_BR18, false);
			FormulaData BR18a = FILLRGN(CP2c == 1, track1_BR18, track2_BR18); BR18a.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR18b = FILLRGN(CP2c == 3, track1_BR18, track2_BR18); BR18b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 19, 4 to 2, coded by CP2b (Butt2 against Butt3; defaults 6 and 9).
			FormulaData track1_BR19 = FormulaBase.IF(CLOSE, band19, band20); track1_BR19.Name = "track1_BR19"; track1_BR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR19 = FormulaBase.IF(CLOSE, band20, band19); track2_BR19.Name = "track2_BR19"; track2_BR19.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR19, false);
			SETTEXTVISIBLE(track2_BR19, false);
			FormulaData BR19a = FILLRGN(CP2b == 1, track1_BR19, track2_BR19); BR19a.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR19b = FILLRGN(CP2b == 3, track1_BR19, track2_BR19); BR19b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Row 20, 2 to 0, coded by CP2a, the shortest pair (Butt1 against Butt2; defaults 3
			// and 6).
			FormulaData track1_BR20 = FormulaBase.IF(CLOSE, band20, band21); track1_BR20.Name = "track1_BR20"; track1_BR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_BR20 = FormulaBase.IF(CLOSE, band21, band20); track2_BR20.Name = "track2_BR20"; track2_BR20.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR20, false);
			SETTEXTVISIBLE(track2_BR20, false);
			FormulaData BR20a = FILLRGN(CP2a == 1, track1_BR20, track2_BR20); BR20a.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BR20b = FILLRGN(CP2a == 3, track1_BR20, track2_BR20); BR20b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			// Returns 80 series, four per row from top to bottom: the two edge tracks, then the
			// at-or-above fill, then the at-or-below fill. The filtered series, the codes and the
			// bare band levels are not returned themselves; they act only through these tracks and
			// fills.
			return new FormulaPackage(new FormulaData[] {
				track1_BR1,
				track2_BR1,
				BR1,
				BR12,
				track1_BR2,
				track2_BR2,
				BR2,
				BR22,
				track1_BR3,
				track2_BR3,
				BR3,
				BR32,
				track1_BR4,
				track2_BR4,
				BR4,
				BR42,
				track1_BR5,
				track2_BR5,
				BR5,
				BR52,
				track1_BR6,
				track2_BR6,
				BR6,
				BR62,
				track1_BR7,
				track2_BR7,
				BR7,
				BR72,
				track1_BR8,
				track2_BR8,
				BR8,
				BR82,
				track1_BR9,
				track2_BR9,
				BR9,
				BR92,
				track1_BR10,
				track2_BR10,
				BR10,
				BR102,
				track1_BR11,
				track2_BR11,
				BR11,
				BR112,
				track1_BR12,
				track2_BR12,
				BR12a,
				BR12b,
				track1_BR13,
				track2_BR13,
				BR13a,
				BR13b,
				track1_BR14,
				track2_BR14,
				BR14a,
				BR14b,
				track1_BR15,
				track2_BR15,
				BR15a,
				BR15b,
				track1_BR16,
				track2_BR16,
				BR16a,
				BR16b,
				track1_BR17,
				track2_BR17,
				BR17a,
				BR17b,
				track1_BR18,
				track2_BR18,
				BR18a,
				BR18b,
				track1_BR19,
				track2_BR19,
				BR19a,
				BR19b,
				track1_BR20,
				track2_BR20,
				BR20a,
				BR20b,
			}, "");
		}
		
		/// <summary>
		/// A fixed label that does not change with the parameter values.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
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
