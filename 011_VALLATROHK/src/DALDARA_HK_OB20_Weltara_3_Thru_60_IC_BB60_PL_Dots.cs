/*
 * Draws a price overlay from bar data. It draws a band around a one-bar-lagged typical-price
 * average with standard-deviation envelopes. It also draws an Ichimoku-style set of Tenkan, Kijun,
 * Chikou and two forward-shifted Senkou lines, with shaded regions between them, plus a pair of
 * short lagged averages. The DALDARA parameter selects one rule that colours each bar red, blue or
 * gold, hollow on up closes and filled on down closes. That rule reads either a vote of twenty
 * EMAs of a volume-weighted price change, or where the close sits against the short pair, or
 * against Tenkan and Kijun. Run reads every series from the provider it is given and returns the
 * drawn ones in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Weltara_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// BBN is the bar count for both the band average and its standard deviation.
		/// </summary>
		public double BBN;
		/// <summary>
		/// P1 and P2 multiply the standard deviation for the inner and outer envelopes.
		/// </summary>
		public double P1;
		public double P2;
		/// <summary>
		/// KIJUNPERIOD sets the Kijun window, the forward shift of both Senkou lines, the Chikou
		/// look-ahead, and half of the Senkou B window.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		public double DALDARA;

		public DALDARA_HK_OB20_Weltara_3_Thru_60_IC_BB60_PL_Dots()
		{
			AddParam("BBN",	"60", "10", "100", "", FormulaParamType.Normal);
			AddParam("P1", 	"1", ".8", "3", "", FormulaParamType.Normal);
			AddParam("P2", 	"2", "1.8", "4", "", FormulaParamType.Normal);
			AddParam("TenkanPeriod",	"9", "0", "100", "", FormulaParamType.Normal);
			AddParam("KijunPeriod",	"26", "0", "100", "", FormulaParamType.Normal);
			AddParam("Chikou_Plt",	"0", "0", "1", "", FormulaParamType.Normal);
			// DALDARA 0 or any value not matched below leaves every bar uncoloured.
			AddParam("DALDARA",	"2", "0", "23", "", FormulaParamType.Normal);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The price series used below are built only after the provider is stored here.
			DataProvider = DP;
			// REF(..., 1) moves the BBN-bar average of (H+L+C)/3 back one bar, so the current bar
			// shows the previous bar's average.
			var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			// The envelopes are centred on the lagged MID but use the unlagged population
			// deviation of the close. Example: MID 100, STDP 2, P1 1 and P2 2 give 102/98 and
			// 104/96.
			var HL  = MID + P1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
			var LL  = MID - P1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
			var HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			// Midpoint of the highest high and lowest low over the window. Example: over 9 bars, a
			// high of 110 and a low of 100 give 105.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// A negative offset reads ahead, so the value at a bar is the close KIJUNPERIOD bars
			// later.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -1 * KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan–Kijun pair on each bar. They feed RGN1, RGN2 and the
			// DALDARA 23 rule.
			var MnTK = MIN(new FormulaData[]{Tenkan, Kijun}); MnTK.Name = "MnTK";
			var MxTK = MAX(new FormulaData[]{Tenkan, Kijun}); MxTK.Name = "MxTK";
			var BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
			var BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
			// The average of Tenkan and Kijun is pushed KIJUNPERIOD bars later. With 26, the value
			// shown at a bar was computed 26 bars earlier.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			// Uses a 2×KIJUNPERIOD high-low window, 52 bars with the defaults, with the same
			// forward shift as SenkouA.
			var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
			var MnSAB = MIN(new FormulaData[]{SenkouA, SenkouB}); MnSAB.Name = "MnSAB";
			var MxSAB = MAX(new FormulaData[]{SenkouA, SenkouB}); MxSAB.Name = "MxSAB";
			var BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
			var BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
			// Shades where both Tenkan and Kijun sit above the whole cloud. RGN2 covers the case
			// where both sit below it.
			var RGN1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); RGN1.SetAttrs("Brush#307FFF00");
			var RGN2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); RGN2.SetAttrs("Brush#30F4A460");
			// RGN3 and RGN4 split the cloud by which Senkou line is higher. On bars where the two
			// are equal, neither region fills.
			var RGN3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); RGN3.SetAttrs("Brush#300000FF");
			var RGN4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); RGN4.SetAttrs("Brush#30FF0000");
			// The same split applied to Tenkan against Kijun. Equal values leave that bar
			// unshaded.
			var RGN5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); RGN5.SetAttrs("Brush#3500FFFF");
			var RGN6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); RGN6.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// DD is the 3-bar typical-price average lagged one bar. DD1 is DD one bar further
			// back, and WD is a 15-bar average lagged the same way.
			var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn order DD and DD1 into a band. Example: DD 101 and DD1 100 give PLmx
			// 101 and PLmn 100.
			var PLmx = MAX(new FormulaData[]{DD, DD1}); PLmx.Name = "PLmx";
			var PLmn = MIN(new FormulaData[]{DD, DD1}); PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// RGN7 fills while DD is above DD1 and RGN8 while it is below. When DD equals DD1,
			// neither fills.
			var RGN7 = FILLRGN((DD > DD1), DD, DD1); RGN7.SetAttrs("Brush#5000FF00");
			var RGN8 = FILLRGN((DD < DD1), DD, DD1); RGN8.SetAttrs("Brush#80008000");
			// A is the one-bar close change scaled by the two-bar high-low range, times the
			// average volume of the two bars. Example: close 101 after 100, range 4, volumes 1000
			// and 3000 gives 0.25 * 2000 = 500. If the two bars share one price, the range is zero
			// and A is taken as 0.
			var A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * ((V + REF(V, 1)) / 2)); A.Name = "A";
			// A1 to A20 each test whether an EMA of A is at or above zero. The EMA lengths run
			// from 3 to 60 bars in steps of 3.
			var A1 = IF((EMA(A, 3) >= 0), 1, 0); A1.Name = "A1";
			var A2 = IF((EMA(A, 6) >= 0), 1, 0); A2.Name = "A2";
			var A3 = IF((EMA(A, 9) >= 0), 1, 0); A3.Name = "A3";
			var A4 = IF((EMA(A, 12) >= 0), 1, 0); A4.Name = "A4";
			var A5 = IF((EMA(A, 15) >= 0), 1, 0); A5.Name = "A5";
			var A6 = IF((EMA(A, 18) >= 0), 1, 0); A6.Name = "A6";
			var A7 = IF((EMA(A, 21) >= 0), 1, 0); A7.Name = "A7";
			var A8 = IF((EMA(A, 24) >= 0), 1, 0); A8.Name = "A8";
			var A9 = IF((EMA(A, 27) >= 0), 1, 0); A9.Name = "A9";
			var A10 = IF((EMA(A, 30) >= 0), 1, 0); A10.Name = "A10";
			var A11 = IF((EMA(A, 33) >= 0), 1, 0); A11.Name = "A11";
			var A12 = IF((EMA(A, 36) >= 0), 1, 0); A12.Name = "A12";
			var A13 = IF((EMA(A, 39) >= 0), 1, 0); A13.Name = "A13";
			var A14 = IF((EMA(A, 42) >= 0), 1, 0); A14.Name = "A14";
			var A15 = IF((EMA(A, 45) >= 0), 1, 0); A15.Name = "A15";
			var A16 = IF((EMA(A, 48) >= 0), 1, 0); A16.Name = "A16";
			var A17 = IF((EMA(A, 51) >= 0), 1, 0); A17.Name = "A17";
			var A18 = IF((EMA(A, 54) >= 0), 1, 0); A18.Name = "A18";
			var A19 = IF((EMA(A, 57) >= 0), 1, 0); A19.Name = "A19";
			var A20 = IF((EMA(A, 60) >= 0), 1, 0); A20.Name = "A20";
			// Counts how many of the twenty EMAs are non-negative, so Total lies between 0 and 20.
			// Example: if only the EMAs of 3 to 24 bars are non-negative, A1 to A8 are 1 and Total
			// is 8.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			// Five-bar simple average of the vote count.
			var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			// An unchanged close counts as up, so on each bar at most one of Closeup and CloseDn
			// holds.
			var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
			// AA1 to AA4 split bars four ways: the vote condition picks red (falling) or blue
			// (rising), and Closeup or CloseDn picks hollow or filled. DALDARA 1 compares Total with
			// the previous bar, DALDARA 2 to 21 read A1 to A20 in turn (DALDARA n uses A(n-1)). Any other
			// DALDARA leaves all four NaN, so no bar is coloured by them.
			var AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// The falling vote with a down close. For DALDARA n from 2 to 21, the vote reads the
			// EMA of 3×(n−1) bars. Example: DALDARA 5 uses A4, the 12-bar EMA, and colours the bar
			// when that EMA is negative.
			var AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The rising vote with an up close. Under DALDARA 1, a Total equal to the previous
			// bar's counts as rising, because the test is >=.
			var AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Filled counterpart of AA3 for down closes, so AA3 and AA4 together cover every bar
			// that has a rising vote.
			var AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// With DALDARA 22 the close is checked against the band between DD and DD1. Below PLmn is
			// red, at or above PLmx is blue, strictly inside is gold. A close equal to PLmn while
			// under PLmx matches none of the three, so that bar stays uncoloured.
			var AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Filled red for bars below PLmn whose close fell.
			var AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// At or above PLmx wins even when DD equals DD1. In that case a close exactly on the
			// single line is blue.
			var AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Both bounds are strict, so a close exactly on PLmx is handled by AA7 or AA8 instead.
			var AA9 = IF((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 uses the same three-way test against MnTK and MxTK. When Tenkan equals Kijun,
			// the inside test can never hold, so any close is either red or blue.
			var AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Filled red for bars below MnTK whose close fell.
			var AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close equal to MxTK counts as blue, because the test is >=.
			var AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// As with DALDARA 22, a close equal to MnTK but below MxTK falls into none of the
			// three tests and is left uncoloured.
			var AA15 = IF((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Turns off the text for all sixteen colouring series.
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
			// Only these 37 series are returned. The intermediate series, such as A, A1 to A20,
			// Total, TotalA, MnTK and PLmx, are computed but left out of the package.
			return new FormulaPackage(new FormulaData[] {
				MID,
				HL,
				LL,
				HL2,
				LL2,
				Tenkan,
				Kijun,
				Chikou,
				SenkouA,
				SenkouB,
				RGN1,
				RGN2,
				RGN3,
				RGN4,
				RGN5,
				RGN6,
				DD,
				DD1,
				WD,
				RGN7,
				RGN8,
				AA1,
				AA2,
				AA3,
				AA4,
				AA5,
				AA6,
				AA7,
				AA8,
				AA9,
				AA10,
				AA11,
				AA12,
				AA13,
				AA14,
				AA15,
				AA16
				}, "");
		}

		/// <summary>
		/// Fixed display name, the same whatever the parameter values.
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
