/*
 * Scores how well two groups of four Butterworth-smoothed price lines line up, and plots the
 * result as shaded bands. Run picks a price source from the Type1 parameter and filters it at
 * eight periods. Each group of four gets a rank from the strict ordering of its lines: the short
 * periods 3 to 12 score -5 to 5, and the longer periods 15 to 60 score -50 to 50. The sum TRank
 * and the long-period rank WRank are drawn, with fill layers showing how far above or below zero
 * they sit and which side of WRank TRank lies.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
	[UserCategory("HK")]
	public class HK_4_MA_Buttered_Rank_w_MTF : FormulaBase{
		/// <summary>
		/// Price-source selector that Run compares against 1 to 7; any other value, including a
		/// fraction such as 5.5, falls through to the four-price average.
		/// </summary>
		public double TYPE1;
		public HK_4_MA_Buttered_Rank_w_MTF(){
			AddParam("Type1", "5", "1" ,"8", "" , FormulaParamType.Double);
		}
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		// Nested IF chain: 1 open, 2 high, 3 low, 4 close, 5 (O+C)/2, 6 (H+L)/2, 7 (H+L+C)/3, else
		// (O+H+L+C)/4. Example: Type1 5 with open 10 and close 12 gives 11.
		FormulaData Price = IF((TYPE1 == 1), OPEN, IF((TYPE1 == 2), HIGH, IF((TYPE1 == 3), LOW, IF((TYPE1 == 4), CLOSE, IF((TYPE1 == 5), (OPEN + CLOSE) / 2, IF((TYPE1 == 6), (HIGH + LOW) / 2, IF((TYPE1 == 7), (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
		Price.Name = "Price";
		// D1 to D4 use periods 3, 6, 9 and 12 and feed DRank; W1 to W4 below use 15, 30, 45 and 60
		// and feed WRank.
		FormulaData D1 = BUTTERWORTHFILTER_2POLE(Price, 3);
			D1.Name = "D1";
		FormulaData D2 = BUTTERWORTHFILTER_2POLE(Price, 6);
			D2.Name = "D2";
		FormulaData D3 = BUTTERWORTHFILTER_2POLE(Price, 9);
			D3.Name = "D3";
		FormulaData D4 = BUTTERWORTHFILTER_2POLE(Price, 12);
			D4.Name = "D4";
		FormulaData W1 = BUTTERWORTHFILTER_2POLE(Price, 15);
			W1.Name = "W1";
		FormulaData W2 = BUTTERWORTHFILTER_2POLE(Price, 30);
			W2.Name = "W2";
		FormulaData W3 = BUTTERWORTHFILTER_2POLE(Price, 45);
			W3.Name = "W3";
		FormulaData W4 = BUTTERWORTHFILTER_2POLE(Price, 60);
			W4.Name = "W4";
		// Each IF tests one strict ordering of the four lines, so on any bar at most one case
		// fires and the sums below equal that single score. Full rising order D1>D2>D3>D4 scores
		// 5. Of the 24 orderings, 22 have a case; D2>D4>D1>D3, D3>D1>D4>D2 and any tie between
		// lines score 0.
		FormulaData DP5 = IF((D1 > D2) & (D2 > D3) & (D3 > D4), 5, 0);
			DP5.Name = "DP5";
		FormulaData DP4C1 = IF((D1 > D2) & (D2 > D4) & (D4 > D3), 4, 0);
			DP4C1.Name = "DP4C1";
		FormulaData DP4C2 = IF((D1 > D3) & (D3 > D2) & (D2 > D4), 4, 0);
			DP4C2.Name = "DP4C2";
		FormulaData DP4C3 = IF((D2 > D1) & (D1 > D3) & (D3 > D4), 4, 0);
			DP4C3.Name = "DP4C3";
		FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
			DP4.Name = "DP4";
		FormulaData DP3 = IF((D2 > D1) & (D1 > D4) & (D4 > D3), 3, 0);
			DP3.Name = "DP3";
		FormulaData DP2C1 = IF((D1 > D3) & (D3 > D4) & (D4 > D2), 2, 0);
			DP2C1.Name = "DP2C1";
		FormulaData DP2C2 = IF((D1 > D4) & (D4 > D2) & (D2 > D3), 2, 0);
			DP2C2.Name = "DP2C2";
		FormulaData DP2C3 = IF((D2 > D3) & (D3 > D1) & (D1 > D4), 2, 0);
			DP2C3.Name = "DP2C3";
		FormulaData DP2C4 = IF((D3 > D1) & (D1 > D2) & (D2 > D4), 2, 0);
			DP2C4.Name = "DP2C4";
		FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
			DP2.Name = "DP2";
		FormulaData DP1C1 = IF((D1 > D4) & (D4 > D3) & (D3 > D2), 1, 0);
			DP1C1.Name = "DP1C1";
		FormulaData DP1C2 = IF((D3 > D2) & (D2 > D1) & (D1 > D4), 1, 0);
			DP1C2.Name = "DP1C2";
		FormulaData DP1 = DP1C1 + DP1C2;
			DP1.Name = "DP1";
		// Each negative case is the reverse ordering of a positive case with the same magnitude,
		// so flipping the order of the lines flips the sign.
		FormulaData DM5 = IF((D4 > D3) & (D3 > D2) & (D2 > D1), -5, 0);
			DM5.Name = "DM5";
		FormulaData DM4C1 = IF((D3 > D4) & (D4 > D2) & (D2 > D1), -4, 0);
			DM4C1.Name = "DM4C1";
		FormulaData DM4C2 = IF((D4 > D2) & (D2 > D3) & (D3 > D1), -4, 0);
			DM4C2.Name = "DM4C2";
		FormulaData DM4C3 = IF((D4 > D3) & (D3 > D1) & (D1 > D2), -4, 0);
			DM4C3.Name = "DM4C3";
		FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
			DM4.Name = "DM4";
		FormulaData DM3 = IF((D3 > D4) & (D4 > D1) & (D1 > D2), -3, 0);
			DM3.Name = "DM3";
		FormulaData DM2C1 = IF((D2 > D4) & (D4 > D3) & (D3 > D1), -2, 0);
			DM2C1.Name = "DM2C1";
		FormulaData DM2C2 = IF((D3 > D2) & (D2 > D4) & (D4 > D1), -2, 0);
			DM2C2.Name = "DM2C2";
		FormulaData DM2C3 = IF((D4 > D1) & (D1 > D3) & (D3 > D2), -2, 0);
			DM2C3.Name = "DM2C3";
		FormulaData DM2C4 = IF((D4 > D2) & (D2 > D1) & (D1 > D3), -2, 0);
			DM2C4.Name = "DM2C4";
		FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
			DM2.Name = "DM2";
		FormulaData DM1C1 = IF((D2 > D3) & (D3 > D4) & (D4 > D1), -1, 0);
			DM1C1.Name = "DM1C1";
		FormulaData DM1C2 = IF((D4 > D1) & (D1 > D2) & (D2 > D3), -1, 0);
			DM1C2.Name = "DM1C2";
		FormulaData DM1 = DM1C1 + DM1C2;
			DM1.Name = "DM1";
		// Ranges from -5 to 5.
		FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
			DRank.Name = "DRank";
		// Same ordering table applied to W1 to W4, with every score multiplied by ten, so WRank
		// ranges from -50 to 50 and outweighs DRank in TRank.
		FormulaData WP5 = IF((W1 > W2) & (W2 > W3) & (W3 > W4), 50, 0);
			WP5.Name = "WP5";
		FormulaData WP4C1 = IF((W1 > W2) & (W2 > W4) & (W4 > W3), 40, 0);
			WP4C1.Name = "WP4C1";
		FormulaData WP4C2 = IF((W1 > W3) & (W3 > W2) & (W2 > W4), 40, 0);
			WP4C2.Name = "WP4C2";
		FormulaData WP4C3 = IF((W2 > W1) & (W1 > W3) & (W3 > W4), 40, 0);
			WP4C3.Name = "WP4C3";
		FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
			WP4.Name = "WP4";
		FormulaData WP3 = IF((W2 > W1) & (W1 > W4) & (W4 > W3), 30, 0);
			WP3.Name = "WP3";
		FormulaData WP2C1 = IF((W1 > W3) & (W3 > W4) & (W4 > W2), 20, 0);
			WP2C1.Name = "WP2C1";
		FormulaData WP2C2 = IF((W1 > W4) & (W4 > W2) & (W2 > W3), 20, 0);
			WP2C2.Name = "WP2C2";
		FormulaData WP2C3 = IF((W2 > W3) & (W3 > W1) & (W1 > W4), 20, 0);
			WP2C3.Name = "WP2C3";
		FormulaData WP2C4 = IF((W3 > W1) & (W1 > W2) & (W2 > W4), 20, 0);
			WP2C4.Name = "WP2C4";
		FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
			WP2.Name = "WP2";
		FormulaData WP1C1 = IF((W1 > W4) & (W4 > W3) & (W3 > W2), 10, 0);
			WP1C1.Name = "WP1C1";
		FormulaData WP1C2 = IF((W3 > W2) & (W2 > W1) & (W1 > W4), 10, 0);
			WP1C2.Name = "WP1C2";
		FormulaData WP1 = WP1C1 + WP1C2;
			WP1.Name = "WP1";
		FormulaData WM5 = IF((W4 > W3) & (W3 > W2) & (W2 > W1), -50, 0);
			WM5.Name = "WM5";
		FormulaData WM4C1 = IF((W3 > W4) & (W4 > W2) & (W2 > W1), -40, 0);
			WM4C1.Name = "WM4C1";
		FormulaData WM4C2 = IF((W4 > W2) & (W2 > W3) & (W3 > W1), -40, 0);
			WM4C2.Name = "WM4C2";
		FormulaData WM4C3 = IF((W4 > W3) & (W3 > W1) & (W1 > W2), -40, 0);
			WM4C3.Name = "WM4C3";
		FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
			WM4.Name = "WM4";
		FormulaData WM3 = IF((W3 > W4) & (W4 > W1) & (W1 > W2), -30, 0);
			WM3.Name = "WM3";
		FormulaData WM2C1 = IF((W2 > W4) & (W4 > W3) & (W3 > W1), -20, 0);
			WM2C1.Name = "WM2C1";
		FormulaData WM2C2 = IF((W3 > W2) & (W2 > W4) & (W4 > W1), -20, 0);
			WM2C2.Name = "WM2C2";
		FormulaData WM2C3 = IF((W4 > W1) & (W1 > W3) & (W3 > W2), -20, 0);
			WM2C3.Name = "WM2C3";
		FormulaData WM2C4 = IF((W4 > W2) & (W2 > W1) & (W1 > W3), -20, 0);
			WM2C4.Name = "WM2C4";
		FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
			WM2.Name = "WM2";
		FormulaData WM1C1 = IF((W2 > W3) & (W3 > W4) & (W4 > W1), -10, 0);
			WM1C1.Name = "WM1C1";
		FormulaData WM1C2 = IF((W4 > W1) & (W1 > W2) & (W2 > W3), -10, 0);
			WM1C2.Name = "WM1C2";
		FormulaData WM1 = WM1C1 + WM1C2;
			WM1.Name = "WM1";
		FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
			WRank.Name = "WRank";
		// Ranges from -55 to 55 and differs from WRank by exactly DRank. Example: D lines in full
		// rising order (DRank 5) and W2>W1>W3>W4 (WRank 40) give TRank 45.
		FormulaData TRank = DRank + WRank;
		TRank.Name = "TRank";
		TRank.SetAttrs("width2,ColorBlack");
		// MXR and MNR bracket both plotted lines, so the level fills below run from the nearer
		// line to each level.
		FormulaData MXR = MAX(WRank, TRank);
			MXR.Name = "MXR";
		FormulaData MNR = MIN(WRank, TRank);
			MNR.Name = "MNR";
		// Stacked layers share one brush. Each fills from MNR down to its level only while MNR is
		// at or above that level, so the overlap deepens as the rank rises. With MNR 40 all five
		// positive layers draw; with MNR 15 only the 10 and 0 layers draw.
		FormulaData h125 = FILLRGN(MNR >= 40, MNR ,40);
		h125.SetAttrs("Brush#30008000");
		FormulaData h625 = FILLRGN(MNR >= 30, MNR ,30);
		h625.SetAttrs("Brush#30008000");
		FormulaData d625 = FILLRGN(MNR >= 20, MNR ,20);
		d625.SetAttrs("Brush#30008000");
		FormulaData d125 = FILLRGN(MNR >= 10, MNR ,10);
		d125.SetAttrs("Brush#30008000");
		FormulaData m0 = FILLRGN(MNR >= 0, MNR ,0);
		m0.SetAttrs("Brush#30008000");
		// Mirror set for the negative side, using MXR and a second brush. A layer draws only while
		// the higher of the two lines is at or below its level.
		FormulaData h0 = FILLRGN(MXR <= 0, MXR ,0);
		h0.SetAttrs("Brush#308B008B");
		FormulaData h10 = FILLRGN(MXR <= -10, MXR ,-10);
		h10.SetAttrs("Brush#308B008B");
		FormulaData h20 = FILLRGN(MXR <= -20, MXR ,-20);
		h20.SetAttrs("Brush#308B008B");
		FormulaData h30 = FILLRGN(MXR <= -30, MXR ,-30);
		h30.SetAttrs("Brush#308B008B");
		FormulaData h40 = FILLRGN(MXR <= -40, MXR ,-40);
		h40.SetAttrs("Brush#308B008B");
		// Fills the gap between TRank and WRank, with one brush when DRank is positive and another
		// when it is negative; nothing draws when DRank is 0.
		FormulaData up = FILLRGN(TRank > WRank, TRank, WRank);
		up.SetAttrs("Brush#FF0000FF");
		FormulaData dn = FILLRGN(TRank < WRank, TRank, WRank);
		dn.SetAttrs("Brush#FFFF0000");
		SETTEXTVISIBLE(WRank,false);
		SETTEXTVISIBLE(TRank,false);

		// Returned order: the two rank lines, the ten level fills, then the two gap fills. DRank
		// is not returned and shows only as the gap between the lines.
		return new FormulaPackage(new [] {WRank, TRank, h125, h625, d625, d125, m0, h0, h10, h20, h30, h40, up, dn},"");
		}
		public override string LongName {get { return "";}}
		public override string Description {get { return "";}}
		}
}
