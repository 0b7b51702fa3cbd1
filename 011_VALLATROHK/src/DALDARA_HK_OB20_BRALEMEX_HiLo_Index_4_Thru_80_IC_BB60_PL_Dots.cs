/*
 * Draws a price overlay and repaints bars according to the DALDARA mode. The overlay has a band
 * around a lagged typical-price average, an Ichimoku set with shaded fills, a short three-bar
 * band, and twenty scores that compare close with lagged high/low midpoints. The constructor
 * registers seven parameters, and Run reads the seven public double fields to build every series
 * in one pass. Each series is built only from price data and from series made before it. The
 * scores become 0/1 flags and a Total, and on each bar these decide which of the sixteen STOCK
 * series AA1–AA16 carries the bar, with the others left NaN.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The indicator carries no state of its own beyond the seven parameter fields, and Run
	/// rebuilds every series from scratch on each call.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BRALEMEX_HiLo_Index_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// BBN is the window length for both the MID average and the STDP deviation that sets the
		/// width of all four band lines.
		/// </summary>
		public double BBN;
		/// <summary>
		/// P1 is the deviation multiplier for the inner HL/LL lines. For example, with MID 100 and
		/// STDP 5, P1 = 1 gives lines at 105 and 95.
		/// </summary>
		public double P1;
		/// <summary>
		/// P2 is the multiplier for the outer HL2/LL2 lines. With the same MID 100 and STDP 5, the
		/// default 2 puts them at 110 and 90.
		/// </summary>
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Only a value of 0 hides Chikou, because Run tests CHIKOU_PLT == 0, so any other value
		/// draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Run compares this only with the whole numbers 1 to 23, so any other value, a fractional
		/// one included, matches no colouring branch and leaves AA1–AA16 all NaN.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_BRALEMEX_HiLo_Index_4_Thru_80_IC_BB60_PL_Dots()
		{
			// In every row the first of the three numeric strings lies between the other two, for
			// example BBN 60 within 10..100 and P1 1 within .8..3.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
			// DALDARA chooses the colouring mode. 1 uses the change in Total, 2 to 21 use a single
			// flag from A1 to A20, 22 uses the DD band, and 23 uses the Tenkan/Kijun pair. A value
			// of 0 paints no bars.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, and every expression below draws
			// on HIGH, LOW, CLOSE or STOCK.
			this.DataProvider = DP;

			FormulaData MID;
			// MID averages the typical price (high+low+close)/3 over BBN bars and is passed
			// through REF with offset 1. The band lines below add and subtract multiples of
			// STDP(CLOSE, BBN) from it.
			MID = REF(MA((HIGH + LOW + CLOSE) / (FormulaData)3, BBN), 1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
			FormulaData HL;
			HL = MID + (FormulaData)P1 * STDP(CLOSE, BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL;
			LL = MID - (FormulaData)P1 * STDP(CLOSE, BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2;
			HL2 = MID + (FormulaData)P2 * STDP(CLOSE, BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2;
			LL2 = MID - (FormulaData)P2 * STDP(CLOSE, BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			FormulaData Tenkan;
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
			// For example, with a highest high of 110 and a lowest low of 100 over 9 bars, Tenkan
			// is 105. Kijun does the same over KIJUNPERIOD bars.
			Tenkan = (HHV(HIGH, TENKANPERIOD) + LLV(LOW, TENKANPERIOD)) / (FormulaData)2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun;
			Kijun = (HHV(HIGH, KIJUNPERIOD) + LLV(LOW, KIJUNPERIOD)) / (FormulaData)2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			FormulaData Chikou;
			// When CHIKOU_PLT is 0, every bar is NaN and nothing is drawn. Otherwise close goes
			// through REF with a negative KIJUNPERIOD offset, the opposite sign to the positive
			// offsets used everywhere else in Run.
			Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(CLOSE, -KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK;
			// MnTK and MxTK give the lower and upper of the Tenkan/Kijun pair on each bar. UMOCP
			// and UMOCN use them, and DALDARA 23 uses them as its band.
			MnTK = MIN(Tenkan, Kijun); MnTK.Name="MnTK";
			FormulaData MxTK;
			MxTK = MAX(Tenkan, Kijun); MxTK.Name="MxTK";
			FormulaData BLTK;
			BLTK = (Tenkan >= Kijun); BLTK.Name="BLTK";
			FormulaData BRTK;
			BRTK = (Tenkan < Kijun); BRTK.Name="BRTK";
			FormulaData SenkouA;
			// SenkouA averages Tenkan and Kijun, and SenkouB takes the high/low midpoint over
			// twice KIJUNPERIOD bars (52 at the default 26). Both go through REF with offset
			// KIJUNPERIOD.
			SenkouA = REF((Tenkan + Kijun) / (FormulaData)2, KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB;
			SenkouB = REF((HHV(HIGH, 2 * KIJUNPERIOD) + LLV(LOW, 2 * KIJUNPERIOD)) / (FormulaData)2, KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB;
			MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name="MnSAB";
			FormulaData MxSAB;
			MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name="MxSAB";
			FormulaData BLSAB;
			BLSAB = (SenkouA >= SenkouB); BLSAB.Name="BLSAB";
			FormulaData BRSAB;
			BRSAB = (SenkouA < SenkouB); BRSAB.Name="BRSAB";
			FormulaData UMOCP;
			// UMOCP shades only where even the lower of Tenkan/Kijun sits above the higher Senkou
			// line, that is, where the whole pair clears the cloud. UMOCN shades where the upper
			// of the pair sits below the lower Senkou line.
			UMOCP = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); UMOCP.SetAttrs("Brush#307FFF00");
			FormulaData UMOCN;
			UMOCN = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); UMOCN.SetAttrs("Brush#30F4A460");
			FormulaData UMOCbP;
			// UMOCbP and UMOCbN use strict > in opposite directions, so on any bar at most one of
			// them shades the cloud. When SenkouA equals SenkouB, neither does.
			UMOCbP = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); UMOCbP.SetAttrs("Brush#300000FF");
			FormulaData UMOCbN;
			UMOCbN = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); UMOCbN.SetAttrs("Brush#30FF0000");
			FormulaData UMOCtP;
			// The Tenkan/Kijun fills follow the same rule: one colour when Tenkan > Kijun, the
			// other when Kijun > Tenkan, and none on a tie.
			UMOCtP = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); UMOCtP.SetAttrs("Brush#3500FFFF");
			FormulaData UMOCtN;
			UMOCtN = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); UMOCtN.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			FormulaData DD;
			// DD is a 3-bar typical-price MA lagged one bar, and DD1 lags it one more bar. Their
			// max and min, PLmx and PLmn, set the band that DALDARA 22 tests close against.
			DD = REF(MA((HIGH + LOW + CLOSE) / (FormulaData)3, 3), 1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1;
			DD1 = REF(DD, 1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD;
			// WD applies the DD construction with a 15-bar average and is only drawn, never tested
			// by the colouring conditions.
			WD = REF(MA((HIGH + LOW + CLOSE) / (FormulaData)3, 15), 1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx;
			PLmx = MAX(DD, DD1); PLmx.Name="PLmx";
			FormulaData PLmn;
			PLmn = MIN(DD, DD1); PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			FormulaData PL_BGP;
			// PL_BGP shades while DD is above DD1 and PL_BGN while DD is below it. A bar where the
			// two are equal gets neither fill.
			PL_BGP = FILLRGN((DD > DD1), DD, DD1); PL_BGP.SetAttrs("Brush#5000FF00");
			FormulaData PL_BGN;
			PL_BGN = FILLRGN((DD < DD1), DD, DD1); PL_BGN.SetAttrs("Brush#80008000");
			FormulaData B1;
			// Each B series takes the high/low midpoint over n bars, passes it through REF with
			// the same n, and divides close by it. B = (LOG(ratio) + 1) × 50, so the 50 line is
			// where close equals that reference. For example, close 102 against a reference of 100
			// gives a ratio of 1.02, a positive LOG and a B above 50. Windows run from 4 to 80 in
			// steps of 4, giving twenty scores.
			B1 = (LOG(CLOSE / REF((HHV(HIGH, 4) + LLV(LOW, 4)) / (FormulaData)2, 4)) + (FormulaData)1) * (FormulaData)(50); B1.Name="B1";
			FormulaData B2;
			B2 = (LOG(CLOSE / REF((HHV(HIGH, 8) + LLV(LOW, 8)) / (FormulaData)2, 8)) + (FormulaData)1) * (FormulaData)(50); B2.Name="B2";
			FormulaData B3;
			B3 = (LOG(CLOSE / REF((HHV(HIGH, 12) + LLV(LOW, 12)) / (FormulaData)2, 12)) + (FormulaData)1) * (FormulaData)(50); B3.Name="B3";
			FormulaData B4;
			B4 = (LOG(CLOSE / REF((HHV(HIGH, 16) + LLV(LOW, 16)) / (FormulaData)2, 16)) + (FormulaData)1) * (FormulaData)(50); B4.Name="B4";
			FormulaData B5;
			B5 = (LOG(CLOSE / REF((HHV(HIGH, 20) + LLV(LOW, 20)) / (FormulaData)2, 20)) + (FormulaData)1) * (FormulaData)(50); B5.Name="B5";
			FormulaData B6;
			B6 = (LOG(CLOSE / REF((HHV(HIGH, 24) + LLV(LOW, 24)) / (FormulaData)2, 24)) + (FormulaData)1) * (FormulaData)(50); B6.Name="B6";
			FormulaData B7;
			B7 = (LOG(CLOSE / REF((HHV(HIGH, 28) + LLV(LOW, 28)) / (FormulaData)2, 28)) + (FormulaData)1) * (FormulaData)(50); B7.Name="B7";
			FormulaData B8;
			B8 = (LOG(CLOSE / REF((HHV(HIGH, 32) + LLV(LOW, 32)) / (FormulaData)2, 32)) + (FormulaData)1) * (FormulaData)(50); B8.Name="B8";
			FormulaData B9;
			B9 = (LOG(CLOSE / REF((HHV(HIGH, 36) + LLV(LOW, 36)) / (FormulaData)2, 36)) + (FormulaData)1) * (FormulaData)(50); B9.Name="B9";
			FormulaData B10;
			B10 = (LOG(CLOSE / REF((HHV(HIGH, 40) + LLV(LOW, 40)) / (FormulaData)2, 40)) + (FormulaData)1) * (FormulaData)(50); B10.Name="B10";
			FormulaData B11;
			B11 = (LOG(CLOSE / REF((HHV(HIGH, 44) + LLV(LOW, 44)) / (FormulaData)2, 44)) + (FormulaData)1) * (FormulaData)(50); B11.Name="B11";
			FormulaData B12;
			B12 = (LOG(CLOSE / REF((HHV(HIGH, 48) + LLV(LOW, 48)) / (FormulaData)2, 48)) + (FormulaData)1) * (FormulaData)(50); B12.Name="B12";
			FormulaData B13;
			B13 = (LOG(CLOSE / REF((HHV(HIGH, 52) + LLV(LOW, 52)) / (FormulaData)2, 52)) + (FormulaData)1) * (FormulaData)(50); B13.Name="B13";
			FormulaData B14;
			B14 = (LOG(CLOSE / REF((HHV(HIGH, 56) + LLV(LOW, 56)) / (FormulaData)2, 56)) + (FormulaData)1) * (FormulaData)(50); B14.Name="B14";
			FormulaData B15;
			B15 = (LOG(CLOSE / REF((HHV(HIGH, 60) + LLV(LOW, 60)) / (FormulaData)2, 60)) + (FormulaData)1) * (FormulaData)(50); B15.Name="B15";
			FormulaData B16;
			B16 = (LOG(CLOSE / REF((HHV(HIGH, 64) + LLV(LOW, 64)) / (FormulaData)2, 64)) + (FormulaData)1) * (FormulaData)(50); B16.Name="B16";
			FormulaData B17;
			B17 = (LOG(CLOSE / REF((HHV(HIGH, 68) + LLV(LOW, 68)) / (FormulaData)2, 68)) + (FormulaData)1) * (FormulaData)(50); B17.Name="B17";
			FormulaData B18;
			B18 = (LOG(CLOSE / REF((HHV(HIGH, 72) + LLV(LOW, 72)) / (FormulaData)2, 72)) + (FormulaData)1) * (FormulaData)(50); B18.Name="B18";
			FormulaData B19;
			B19 = (LOG(CLOSE / REF((HHV(HIGH, 76) + LLV(LOW, 76)) / (FormulaData)2, 76)) + (FormulaData)1) * (FormulaData)(50); B19.Name="B19";
			FormulaData B20;
			B20 = (LOG(CLOSE / REF((HHV(HIGH, 80) + LLV(LOW, 80)) / (FormulaData)2, 80)) + (FormulaData)1) * (FormulaData)(50); B20.Name="B20";
			FormulaData A1;
			// B ≥ 50 exactly when LOG(ratio) ≥ 0, that is, when close is at or above that score's
			// lagged midpoint. So each A flag is 1 on that condition and 0 otherwise.
			A1 = IF(B1 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A1.Name="A1";
			FormulaData A2;
			A2 = IF(B2 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A2.Name="A2";
			FormulaData A3;
			A3 = IF(B3 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A3.Name="A3";
			FormulaData A4;
			A4 = IF(B4 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A4.Name="A4";
			FormulaData A5;
			A5 = IF(B5 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A5.Name="A5";
			FormulaData A6;
			A6 = IF(B6 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A6.Name="A6";
			FormulaData A7;
			A7 = IF(B7 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A7.Name="A7";
			FormulaData A8;
			A8 = IF(B8 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A8.Name="A8";
			FormulaData A9;
			A9 = IF(B9 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A9.Name="A9";
			FormulaData A10;
			A10 = IF(B10 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A10.Name="A10";
			FormulaData A11;
			A11 = IF(B11 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A11.Name="A11";
			FormulaData A12;
			A12 = IF(B12 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A12.Name="A12";
			FormulaData A13;
			A13 = IF(B13 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A13.Name="A13";
			FormulaData A14;
			A14 = IF(B14 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A14.Name="A14";
			FormulaData A15;
			A15 = IF(B15 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A15.Name="A15";
			FormulaData A16;
			A16 = IF(B16 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A16.Name="A16";
			FormulaData A17;
			A17 = IF(B17 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A17.Name="A17";
			FormulaData A18;
			A18 = IF(B18 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A18.Name="A18";
			FormulaData A19;
			A19 = IF(B19 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A19.Name="A19";
			FormulaData A20;
			A20 = IF(B20 >= (FormulaData)50, (FormulaData)1, (FormulaData)0); A20.Name="A20";
			FormulaData Total;
			// Total counts how many of the twenty flags are set, so it ranges from 0 to 20.
			// DALDARA 1 compares it with the previous bar. For example, a Total of 12 followed by
			// 11 is a drop and takes the DarkRed AA1/AA2, while 12 followed by 12 counts as >= and
			// takes the blue AA3/AA4.
			Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
			FormulaData Closeup;
			// A close equal to the previous close counts as Closeup, so an unchanged bar is drawn
			// in the hollow White-brush style.
			Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name="Closeup";
			FormulaData CloseDn;
			CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name="CloseDn";
			FormulaData AA1;
			// Each AA1–AA4 chain is a nested IF keyed on DALDARA, so at most one branch can match and
			// any DALDARA outside 1..21 falls through to NaN, leaving that series blank on every bar.
			// DALDARA 1 compares Total with the previous bar's Total, and DALDARA n from 2 to 21 tests the
			// single flag A(n-1).
			AA1 = IF((DALDARA == 1) & (Total < (REF(Total, 1))) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2;
			// This mirrors AA1 with CloseDn in place of Closeup. Because Closeup and CloseDn are
			// complements, each bar that meets the DALDARA condition lands in exactly one of AA1 or
			// AA2, which draw as a hollow and a filled DarkRed bar.
			AA2 = IF((DALDARA == 1) & (Total < (REF(Total, 1))) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3;
			// This is the bullish counterpart of AA1. DALDARA 1 uses Total >= its previous value, the
			// exact complement of AA1's <, and the flag tests use == 1 against AA1's == 0, so for
			// DALDARA 1..21 each bar with a previous close is painted by exactly one of AA1–AA4.
			AA3 = IF((DALDARA == 1) & (Total >= (REF(Total, 1))) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4;
			// This is the filled blue half of the bullish pair. For example, DALDARA 5 tests A4,
			// the flag from the 16-bar midpoint lagged 16 bars, so a bar with A4 = 1 that closes
			// below the previous close lands here.
			AA4 = IF((DALDARA == 1) & (Total >= (REF(Total, 1))) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA5;
			// DALDARA 22 colours bars against the short band built from DD and DD1. Red means close is
			// below both, blue means at or above both, and gold means between them (or on PLmn). A
			// close exactly equal to PLmn, or equal to both when DD equals DD1, matches only where >=
			// applies; a close exactly on PLmn, below PLmx, is gold.
			AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6;
			AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7;
			AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8;
			AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9;
			// For example, with DD 101 and DD1 99, PLmn is 99 and PLmx is 101. A close of 98 is
			// red, 100 is gold, and 101 or above is blue. The hollow or filled style is then
			// picked by Closeup or CloseDn.
			AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10;
			AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData AA11;
			// DALDARA 23 applies the same red, blue and gold split, this time measured against the
			// Tenkan/Kijun pair through MnTK and MxTK.
			AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12;
			AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13;
			AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14;
			AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15;
			// For example, with Tenkan 50 and Kijun 52, MnTK is 50 and MxTK is 52, so a close of
			// 51 is gold, 49 is red and 52 is blue. Because MnTK never exceeds MxTK, the three
			// ranges do not overlap.
			AA15 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16;
			AA16 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Text visibility is switched off for all sixteen bar series, as it is for the band
			// and Ichimoku lines above.
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);
			// The package returns 57 series: five band lines, five Ichimoku lines, six Ichimoku
			// fills, DD, DD1, WD, two DD fills, B1–B20 and AA1–AA16. Helpers such as the A flags,
			// Total, MnTK, PLmx and Closeup act only through the conditions that use them.
			return new FormulaPackage(new FormulaData[] { MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,UMOCP,UMOCN,UMOCbP,UMOCbN,UMOCtP,UMOCtN,DD,DD1,WD,PL_BGP,PL_BGN,B1,B2,B3,B4,B5,B6,B7,B8,B9,B10,B11,B12,B13,B14,B15,B16,B17,B18,B19,B20,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16 }, "");
		}

		/// <summary>
		/// LongName is a constant, so every DALDARA mode and parameter setting reports the same
		/// name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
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
