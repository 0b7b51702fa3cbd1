/*
 * Picks a price series by TYPE1, smooths it with eight two-pole Butterworth filters, and scores
 * how the short group (3 to 12) and the long group (15 to 60) are ordered into a combined rank,
 * with the long group weighted tenfold. The sign of that rank decides whether seven 20-bar stop
 * levels trail highs or lows, each offset by the average two-bar range plus whole multiples of its
 * deviation, and it fills the bands between neighbouring levels. Separately it draws bands around
 * a lagged BBN-bar typical-price average, lagged 3- and 15-bar averages with a direction fill, and
 * bar markers coloured by the sign of the short rank and the close's change.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	// 4 Ma Price range; 7 MTF Buttered Bar Ranker with MTFs; 7 Deviation Stop; BB60 PL Bands; Dots Indicator
	[UserCategory("HK")]
	public class DALDARA_HK_4_MA_Buttered_Rank_w_MTF_7_Dev_Stop_Centered_BB60_PL_Dots : FormulaBase
	{
		#region ParamInputs
		/// <summary>
		/// Chooses the price source in Run: 1 to 7 pick a field or blend, and any other value, such
		/// as 8, falls through to the four-price mean.
		/// </summary>
		public double TYPE1;
		/// <summary>
		/// Bar count for the MID average and for the close deviation that sets the four bands
		/// around it.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiplier for the inner bands HL and LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Deviation multiplier for the outer bands HL2 and LL2.
		/// </summary>
		public double PZ2;
		#endregion

		/// <summary>
		/// Registers the four inputs; the Type1 bounds of 1 and 8 match the seven explicit cases
		/// plus the fallback in Run.
		/// </summary>
		public DALDARA_HK_4_MA_Buttered_Rank_w_MTF_7_Dev_Stop_Centered_BB60_PL_Dots()
		{
			AddParam("Type1", "5", "1", "8", "", FormulaParamType.DEFAULT);
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// Worked case: TYPE1 = 5 gives (OPEN + CLOSE) / 2, and TYPE1 = 8 matches no test and
			// gives (OPEN + HIGH + LOW + CLOSE) / 4.
			FormulaData PRICE1 = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
			PRICE1.Name = "Price";
			// D1 to D4 use periods 3, 6, 9 and 12, and W1 to W4 use 15, 30, 45 and 60, all
			// filtering the same PRICE1.
			FormulaData D1 = BUTTERWORTHFILTER_2POLE(PRICE1, 3);
			D1.Name = "D1";
			FormulaData D2 = BUTTERWORTHFILTER_2POLE(PRICE1, 6);
			D2.Name = "D2";
			FormulaData D3 = BUTTERWORTHFILTER_2POLE(PRICE1, 9);
			D3.Name = "D3";
			FormulaData D4 = BUTTERWORTHFILTER_2POLE(PRICE1, 12);
			D4.Name = "D4";
			FormulaData W1 = BUTTERWORTHFILTER_2POLE(PRICE1, 15);
			W1.Name = "W1";
			FormulaData W2 = BUTTERWORTHFILTER_2POLE(PRICE1, 30);
			W2.Name = "W2";
			FormulaData W3 = BUTTERWORTHFILTER_2POLE(PRICE1, 45);
			W3.Name = "W3";
			FormulaData W4 = BUTTERWORTHFILTER_2POLE(PRICE1, 60);
			W4.Name = "W4";
			// Each term tests one strict ordering of D1 to D4, and no two terms test the same
			// ordering, so at most one is nonzero per bar and DRank stays within -5 to 5. Of the
			// 24 orderings, 22 are scored. D2>D4>D1>D3, D3>D1>D4>D2 and any tie between lines
			// score 0, because every test uses a strict comparison. Example: D1 > D2 > D3 > D4
			// gives 5.
			FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
			DP5.Name = "DP5";
			FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
			DP4C1.Name = "DP4C1";
			FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
			DP4C2.Name = "DP4C2";
			FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
			DP4C3.Name = "DP4C3";
			FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
			DP4.Name = "DP4";
			FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
			DP3.Name = "DP3";
			FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
			DP2C1.Name = "DP2C1";
			FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
			DP2C2.Name = "DP2C2";
			FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
			DP2C3.Name = "DP2C3";
			FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
			DP2C4.Name = "DP2C4";
			FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
			DP2.Name = "DP2";
			FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
			DP1C1.Name = "DP1C1";
			FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
			DP1C2.Name = "DP1C2";
			FormulaData DP1 = DP1C1 + DP1C2;
			DP1.Name = "DP1";
			FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
			DM5.Name = "DM5";
			FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
			DM4C1.Name = "DM4C1";
			FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
			DM4C2.Name = "DM4C2";
			FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
			DM4C3.Name = "DM4C3";
			FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
			DM4.Name = "DM4";
			FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
			DM3.Name = "DM3";
			FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
			DM2C1.Name = "DM2C1";
			FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
			DM2C2.Name = "DM2C2";
			FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
			DM2C3.Name = "DM2C3";
			FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
			DM2C4.Name = "DM2C4";
			FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
			DM2.Name = "DM2";
			FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
			DM1C1.Name = "DM1C1";
			FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
			DM1C2.Name = "DM1C2";
			FormulaData DM1 = DM1C1 + DM1C2;
			DM1.Name = "DM1";
			FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
			DRank.Name = "DRank";
			// Same ordering table applied to W1 to W4 with values times ten, so WRank lies within
			// -50 to 50.
			FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
			WP5.Name = "WP5";
			FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
			WP4C1.Name = "WP4C1";
			FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
			WP4C2.Name = "WP4C2";
			FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
			WP4C3.Name = "WP4C3";
			FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
			WP4.Name = "WP4";
			FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
			WP3.Name = "WP3";
			FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
			WP2C1.Name = "WP2C1";
			FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
			WP2C2.Name = "WP2C2";
			FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
			WP2C3.Name = "WP2C3";
			FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
			WP2C4.Name = "WP2C4";
			FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
			WP2.Name = "WP2";
			FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
			WP1C1.Name = "WP1C1";
			FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
			WP1C2.Name = "WP1C2";
			FormulaData WP1 = WP1C1 + WP1C2;
			WP1.Name = "WP1";
			FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
			WM5.Name = "WM5";
			FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
			WM4C1.Name = "WM4C1";
			FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
			WM4C2.Name = "WM4C2";
			FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
			WM4C3.Name = "WM4C3";
			FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
			WM4.Name = "WM4";
			FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
			WM3.Name = "WM3";
			FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
			WM2C1.Name = "WM2C1";
			FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
			WM2C2.Name = "WM2C2";
			FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
			WM2C3.Name = "WM2C3";
			FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
			WM2C4.Name = "WM2C4";
			FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
			WM2.Name = "WM2";
			FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
			WM1C1.Name = "WM1C1";
			FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
			WM1C2.Name = "WM1C2";
			FormulaData WM1 = WM1C1 + WM1C2;
			WM1.Name = "WM1";
			FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
			WRank.Name = "WRank";
			// WRank sets the sign unless it is 0. Example: DRank = -4 and WRank = 20 give TRank =
			// 16, so the stop levels below take the HHV branch. TRank = 0 takes the LLV branch.
			FormulaData TRank = DRank + WRank;
			TRank.Name = "TRank";
			TRank.SetAttrs("width2,ColorBlack");
			// Range per bar is the two-bar highest high minus the two-bar lowest low. AVTR is its
			// 20-bar mean and SD its 20-bar standard deviation.
			FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			// When TRank > 0 each level is the 20-bar highest of H - AVTR + k*SD, with k running
			// from -3 for Val7 to +3 for Val1. Otherwise it is the 20-bar lowest of L + AVTR -
			// k*SD. SD is non-negative and HHV and LLV keep order, so Val1 >= ... >= Val7 in the
			// first case and the reverse in the second.
			FormulaData Val7 = IF(TRank > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
			Val7.Name = "Val7";
			Val7.SetAttrs("colorBLack");
			FormulaData Val6 = IF(TRank > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
			Val6.Name = "Val6";
			Val6.SetAttrs("colorBlue");
			FormulaData Val5 = IF(TRank > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
			Val5.Name = "Val5";
			Val5.SetAttrs("colorCyan");
			FormulaData Val4 = IF(TRank > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
			Val4.Name = "Val4";
			Val4.SetAttrs("colorRed");
			FormulaData Val3 = IF(TRank > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
			Val3.Name = "Val3";
			Val3.SetAttrs("colorGreen");
			FormulaData Val2 = IF(TRank > 0, HHV(H - AVTR + 2 * SD, 20), LLV(L + AVTR - 2 * SD, 20));
			Val2.Name = "Val2";
			Val2.SetAttrs("colorLime");
			FormulaData Val1 = IF(TRank > 0, HHV(H - AVTR + 3 * SD, 20), LLV(L + AVTR - 3 * SD, 20));
			Val1.Name = "Val1";
			Val1.SetAttrs("colorGold");
			// A condition of 1 fills every bar, and the six fills cover the six gaps between
			// adjacent levels from Val1 to Val7.
			FormulaData RGN5 = FILLRGN(1, Val1, Val2);
			RGN5.SetAttrs("Brush#45FFD700");
			FormulaData RGN4 = FILLRGN(1, Val2, Val3);
			RGN4.SetAttrs("Brush#55ADFF2F");
			FormulaData RGN3 = FILLRGN(1, Val3, Val4);
			RGN3.SetAttrs("Brush#35008000");
			FormulaData RGN2 = FILLRGN(1, Val4, Val5);
			RGN2.SetAttrs("Brush#30FF0000");
			FormulaData RGN1 = FILLRGN(1, Val5, Val6);
			RGN1.SetAttrs("Brush#2000FFFF");
			FormulaData RGNDN = FILLRGN(1, Val6, Val7);
			RGNDN.SetAttrs("Brush#30D3D3D3");
			// Typical-price average over BBN bars, shifted back one bar so the current bar does
			// not affect it.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The band width uses the population deviation of CLOSE, not of the typical price used
			// for MID. Example: MID 100, deviation 2, PZ1 1 and PZ2 2 give HL 102, LL 98, HL2 104
			// and LL2 96.
			FormulaData HL = (MID + PZ1 * STDP(CLOSE, BBN)); HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = (MID - PZ1 * STDP(CLOSE, BBN)); LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = (MID + PZ2 * STDP(CLOSE, BBN)); HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = (MID - PZ2 * STDP(CLOSE, BBN)); LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// DD is the 3-bar typical-price average lagged one bar, and DD1 is DD lagged one more
			// bar, so comparing them shows DD's direction.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Green fill while DD is rising and darker fill while it is falling. When DD equals
			// DD1, neither fills.
			FormulaData DRGN = FILLRGN(DD > DD1, DD, DD1);
			DRGN.SetAttrs("Brush#5000FF00");
			FormulaData WRGN = FILLRGN(DD < DD1, DD, DD1);
			WRGN.SetAttrs("Brush#80008000");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			// TRank is DRank + WRank, so WRank > TRank holds exactly when DRank < 0 and WRank <
			// TRank exactly when DRank > 0. Each marker draws the bar where its test holds and NaN
			// elsewhere. On a given bar at most one of the four applies, and none applies when
			// DRank is 0. The white brush marks bars whose close is at or above the previous
			// close.
			FormulaData ARED = IF(WRank > TRank & CLOSE < REF(CLOSE, 1), STOCK, double.NaN);
			ARED.Name = "A1";
			ARED.SetAttrs("MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData A_IRED = IF(WRank > TRank & CLOSE >= REF(CLOSE, 1), STOCK, double.NaN);
			A_IRED.Name = "A2";
			A_IRED.SetAttrs("MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData A_IBLUE = IF(WRank < TRank & CLOSE >= REF(CLOSE, 1), STOCK, double.NaN);
			A_IBLUE.Name = "A3";
			A_IBLUE.SetAttrs("MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData ABLUE = IF(WRank < TRank & CLOSE < REF(CLOSE, 1), STOCK, double.NaN);
			ABLUE.Name = "A4";
			ABLUE.SetAttrs("MONOSTOCK,BRUSHBlue,COLORBlue");
			SETTEXTVISIBLE(ARED, false);
			SETTEXTVISIBLE(A_IRED, false);
			SETTEXTVISIBLE(A_IBLUE, false);
			SETTEXTVISIBLE(ABLUE, false);
			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);
			// TRank, DRank and WRank only drive the levels and markers and are not among the
			// returned series.
			return new FormulaPackage(new FormulaData[] { Val7, Val6, Val5, Val4, Val3, Val2, Val1, RGN5, RGN4, RGN3, RGN2, RGN1, RGNDN, MID, HL, LL, HL2, LL2, DD, DD1, WD, DRGN, WRGN, ARED, A_IRED, A_IBLUE, ABLUE }, "");
		}

		#region Tooltip & Description
		/// <summary>
		/// Returns a fixed name that does not follow the class name.
		/// </summary>
		public override string LongName
		{
			get
			{ return "clouds"; }
		}

		public override string Description
		{
			get
			{
				return @"";
			}
		}
		#endregion
	}
}
