/*
 * Builds a chart formula that draws price bands, an Ichimoku-style cloud and two short averages of
 * (H + L + C) / 3. It then colors each bar with one of several candle rules, picked by the DALDARA
 * parameter. The constructor registers one parameter per public field, and Run reads those fields.
 * Run builds every series in a single pass from the provider it is given. The bands and cloud
 * become lines and filled regions. Twenty volume-signed oscillators are reduced to 0/1 flags and
 * summed, and the flags, the sum, the short averages or the Tenkan/Kijun pair decide which of
 * sixteen candle series shows each bar.
 */
namespace VALLATRO.HK {
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class DALDARA_HK_OB20_VZO_3_Thru_60_IC_BB60_PL_Dots : FormulaBase {
		/// <summary>
		/// Window for both the band average and the deviation of CLOSE.
		/// </summary>
		public double BBN;
		/// <summary>
		/// P1 and P2 scale the deviation for the inner and outer band pairs. With the defaults 1
		/// and 2, the outer bands sit twice as far from MID as the inner ones.
		/// </summary>
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		/// <summary>
		/// Besides its own line, this window sets the forward shift of both Senkou spans, and
		/// doubled it sets the Senkou B window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Only the value 0 is tested: 0 blanks Chikou with NaN on every bar, and any other value
		/// plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Candle rule selector. 1 uses the change in Total, 2 to 21 use one flag each, 22 uses the
		/// DD/DD1 envelope and 23 uses the Tenkan/Kijun envelope. 0 matches no rule, so no AA
		/// series gets a value.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_VZO_3_Thru_60_IC_BB60_PL_Dots() {
			// In each call the first number lies between the next two, as 60 lies between 10 and
			// 100. The Ichimoku entries are registered with names whose case differs from the
			// fields.
			AddParam("BBN", "60", "10", "100", "");
			AddParam("P1", "1", ".8", "3", "");
			AddParam("P2", "2", "1.8", "4", "");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			AddParam("Chikou_Plt", "0", "0", "1", "");
			AddParam("DALDARA", "2", "0", "23", "");
			return;
		}

		public override FormulaPackage Run(IDataProvider DP) {
			// Assigned ahead of every series expression that follows, so all of them are built
			// from the DP passed to this call.
			DataProvider = DP;
			// Bollinger Bands
			var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			// Each band is MID plus or minus a multiple of the deviation of CLOSE over BBN bars.
			// With MID 100, deviation 2, P1 1 and P2 2, HL/LL are 102/98 and HL2/LL2 are 104/96.
			var HL = MID + P1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
			var LL = MID - P1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
			var HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);
			// Ichimoku cloud
			var Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2); Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			var Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2); Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// The offset is negated, -26 with the default, which is the opposite sign from the
			// positive shifts used for MID and the Senkou spans.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair. They drive the G1/R1 fills and the three
			// zones of mode 23.
			var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
			var BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
			var BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
			// Both spans are shifted by KIJUNPERIOD. Senkou B takes its midpoint over twice that
			// window, which is 52 bars with the default 26.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			var SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
			// These bounds let the fills below compare the whole Tenkan/Kijun pair against the
			// whole cloud, whichever span is on top.
			var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
			var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
			var BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
			var BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
			// G1 fills only where even the lower of Tenkan and Kijun is above the top of the
			// cloud, and R1 only where the upper one is below its bottom. A pair that overlaps the
			// cloud gets neither fill.
			var G1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); G1.SetAttrs("Brush#307FFF00");
			var R1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); R1.SetAttrs("Brush#30F4A460");
			// BKH and BKL pass the same two spans and split on which one is higher, using strict
			// comparisons. Each cloud bar gets at most one fill, and bars with equal spans get
			// none.
			var BKH = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); BKH.SetAttrs("Brush#300000FF");
			var BKL = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); BKL.SetAttrs("Brush#30FF0000");
			// Y and VT split the gap between Tenkan and Kijun in the same way, so equal lines
			// leave it unfilled.
			var Y = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); Y.SetAttrs("Brush#3500FFFF");
			var VT = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); VT.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);
			// Short and long typical price averages
			var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn form the envelope tested by mode 22. When DD equals DD1 they coincide,
			// and the gold zone of that mode is empty.
			var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
			// PL1 fills where DD is above DD1 and PL2 where it is below. Equal values leave the
			// gap unfilled.
			var PL1 = FILLRGN(DD > DD1, DD, DD1); PL1.SetAttrs("Brush#5000FF00");
			var PL2 = FILLRGN(DD < DD1, DD, DD1); PL2.SetAttrs("Brush#80008000");
			// Volume zone oscillators
			var R = IF(((C) > (REF(C, 1))), (V), -(V)); R.Name = "R";
			// Each oscillator divides the EMA of signed volume by the EMA of V over the same
			// period and scales the result by 100. The twenty periods run from 3 to 60 in steps of
			// 3. Because each R value has the size of V, the result for non-negative V stays
			// between -100 and 100.
			var VZO1 = 100 * (EMA(R, 3) / EMA(V, 3)); VZO1.Name = "VZO1";
			var VZO2 = 100 * (EMA(R, 6) / EMA(V, 6)); VZO2.Name = "VZO2";
			var VZO3 = 100 * (EMA(R, 9) / EMA(V, 9)); VZO3.Name = "VZO3";
			var VZO4 = 100 * (EMA(R, 12) / EMA(V, 12)); VZO4.Name = "VZO4";
			var VZO5 = 100 * (EMA(R, 15) / EMA(V, 15)); VZO5.Name = "VZO5";
			var VZO6 = 100 * (EMA(R, 18) / EMA(V, 18)); VZO6.Name = "VZO6";
			var VZO7 = 100 * (EMA(R, 21) / EMA(V, 21)); VZO7.Name = "VZO7";
			var VZO8 = 100 * (EMA(R, 24) / EMA(V, 24)); VZO8.Name = "VZO8";
			var VZO9 = 100 * (EMA(R, 27) / EMA(V, 27)); VZO9.Name = "VZO9";
			var VZO10 = 100 * (EMA(R, 30) / EMA(V, 30)); VZO10.Name = "VZO10";
			var VZO11 = 100 * (EMA(R, 33) / EMA(V, 33)); VZO11.Name = "VZO11";
			var VZO12 = 100 * (EMA(R, 36) / EMA(V, 36)); VZO12.Name = "VZO12";
			var VZO13 = 100 * (EMA(R, 39) / EMA(V, 39)); VZO13.Name = "VZO13";
			var VZO14 = 100 * (EMA(R, 42) / EMA(V, 42)); VZO14.Name = "VZO14";
			var VZO15 = 100 * (EMA(R, 45) / EMA(V, 45)); VZO15.Name = "VZO15";
			var VZO16 = 100 * (EMA(R, 48) / EMA(V, 48)); VZO16.Name = "VZO16";
			var VZO17 = 100 * (EMA(R, 51) / EMA(V, 51)); VZO17.Name = "VZO17";
			var VZO18 = 100 * (EMA(R, 54) / EMA(V, 54)); VZO18.Name = "VZO18";
			var VZO19 = 100 * (EMA(R, 57) / EMA(V, 57)); VZO19.Name = "VZO19";
			var VZO20 = 100 * (EMA(R, 60) / EMA(V, 60)); VZO20.Name = "VZO20";
			// Each flag is 1 when its oscillator is zero or above and 0 otherwise. Only the flags
			// go into the returned package, not the oscillators.
			var A1 = IF(VZO1 >= 0, 1, 0); A1.Name = "A1";
			var A2 = IF(VZO2 >= 0, 1, 0); A2.Name = "A2";
			var A3 = IF(VZO3 >= 0, 1, 0); A3.Name = "A3";
			var A4 = IF(VZO4 >= 0, 1, 0); A4.Name = "A4";
			var A5 = IF(VZO5 >= 0, 1, 0); A5.Name = "A5";
			var A6 = IF(VZO6 >= 0, 1, 0); A6.Name = "A6";
			var A7 = IF(VZO7 >= 0, 1, 0); A7.Name = "A7";
			var A8 = IF(VZO8 >= 0, 1, 0); A8.Name = "A8";
			var A9 = IF(VZO9 >= 0, 1, 0); A9.Name = "A9";
			var A10 = IF(VZO10 >= 0, 1, 0); A10.Name = "A10";
			var A11 = IF(VZO11 >= 0, 1, 0); A11.Name = "A11";
			var A12 = IF(VZO12 >= 0, 1, 0); A12.Name = "A12";
			var A13 = IF(VZO13 >= 0, 1, 0); A13.Name = "A13";
			var A14 = IF(VZO14 >= 0, 1, 0); A14.Name = "A14";
			var A15 = IF(VZO15 >= 0, 1, 0); A15.Name = "A15";
			var A16 = IF(VZO16 >= 0, 1, 0); A16.Name = "A16";
			var A17 = IF(VZO17 >= 0, 1, 0); A17.Name = "A17";
			var A18 = IF(VZO18 >= 0, 1, 0); A18.Name = "A18";
			var A19 = IF(VZO19 >= 0, 1, 0); A19.Name = "A19";
			var A20 = IF(VZO20 >= 0, 1, 0); A20.Name = "A20";
			// Total counts the non-negative oscillators, so it runs from 0 to 20. If 14 of the 20
			// are at or above zero, Total is 14. Mode 1 compares it with the bar before.
			var Total = ((((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20)); Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			// Candlesticks
			var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
			// AA1 to AA4 split on the DALDARA mode; within each series the nested IF picks the first
			// branch whose mode matches, and since DALDARA holds a single value only one branch can
			// fire. Mode 1 compares Total with the previous bar, and modes 2 to 21 test A1 to A20,
			// so mode n reads the flag of VZO(n-1), whose period is 3*(n-1). For example, DALDARA = 5
			// tests A4, the 12-bar oscillator. Any other mode gives NaN, which leaves the candle
			// undrawn in this series.
			var AA1 = IF(((DALDARA == 1) & Total < REF(Total, 1)) & Closeup, STOCK, IF(((DALDARA == 2) & A1 == 0) & Closeup, STOCK, IF(((DALDARA == 3) & A2 == 0) & Closeup, STOCK, IF(((DALDARA == 4) & A3 == 0) & Closeup, STOCK, IF(((DALDARA == 5) & A4 == 0) & Closeup, STOCK, IF(((DALDARA == 6) & A5 == 0) & Closeup, STOCK, IF(((DALDARA == 7) & A6 == 0) & Closeup, STOCK, IF(((DALDARA == 8) & A7 == 0) & Closeup, STOCK, IF(((DALDARA == 9) & A8 == 0) & Closeup, STOCK, IF(((DALDARA == 10) & A9 == 0) & Closeup, STOCK, IF(((DALDARA == 11) & A10 == 0) & Closeup, STOCK, IF(((DALDARA == 12) & A11 == 0) & Closeup, STOCK, IF(((DALDARA == 13) & A12 == 0) & Closeup, STOCK, IF(((DALDARA == 14) & A13 == 0) & Closeup, STOCK, IF(((DALDARA == 15) & A14 == 0) & Closeup, STOCK, IF(((DALDARA == 16) & A15 == 0) & Closeup, STOCK, IF(((DALDARA == 17) & A16 == 0) & Closeup, STOCK, IF(((DALDARA == 18) & A17 == 0) & Closeup, STOCK, IF(((DALDARA == 19) & A18 == 0) & Closeup, STOCK, IF(((DALDARA == 20) & A19 == 0) & Closeup, STOCK, IF(((DALDARA == 21) & A20 == 0) & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// The only difference from AA1 is the CloseDn test and the DarkRed brush in place of
			// White, so both colors mark the same rule.
			var AA2 = IF(((DALDARA == 1) & Total < REF(Total, 1)) & CloseDn, STOCK, IF(((DALDARA == 2) & A1 == 0) & CloseDn, STOCK, IF(((DALDARA == 3) & A2 == 0) & CloseDn, STOCK, IF(((DALDARA == 4) & A3 == 0) & CloseDn, STOCK, IF(((DALDARA == 5) & A4 == 0) & CloseDn, STOCK, IF(((DALDARA == 6) & A5 == 0) & CloseDn, STOCK, IF(((DALDARA == 7) & A6 == 0) & CloseDn, STOCK, IF(((DALDARA == 8) & A7 == 0) & CloseDn, STOCK, IF(((DALDARA == 9) & A8 == 0) & CloseDn, STOCK, IF(((DALDARA == 10) & A9 == 0) & CloseDn, STOCK, IF(((DALDARA == 11) & A10 == 0) & CloseDn, STOCK, IF(((DALDARA == 12) & A11 == 0) & CloseDn, STOCK, IF(((DALDARA == 13) & A12 == 0) & CloseDn, STOCK, IF(((DALDARA == 14) & A13 == 0) & CloseDn, STOCK, IF(((DALDARA == 15) & A14 == 0) & CloseDn, STOCK, IF(((DALDARA == 16) & A15 == 0) & CloseDn, STOCK, IF(((DALDARA == 17) & A16 == 0) & CloseDn, STOCK, IF(((DALDARA == 18) & A17 == 0) & CloseDn, STOCK, IF(((DALDARA == 19) & A18 == 0) & CloseDn, STOCK, IF(((DALDARA == 20) & A19 == 0) & CloseDn, STOCK, IF(((DALDARA == 21) & A20 == 0) & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// AA3 and AA4 mirror AA1 and AA2 with the flag equal to 1, and they use >= for mode 1.
			// On every bar exactly one of the four series is set when DALDARA is between 1 and 21, as
			// long as the inputs are not NaN.
			var AA3 = IF(((DALDARA == 1) & Total >= REF(Total, 1)) & Closeup, STOCK, IF(((DALDARA == 2) & A1 == 1) & Closeup, STOCK, IF(((DALDARA == 3) & A2 == 1) & Closeup, STOCK, IF(((DALDARA == 4) & A3 == 1) & Closeup, STOCK, IF(((DALDARA == 5) & A4 == 1) & Closeup, STOCK, IF(((DALDARA == 6) & A5 == 1) & Closeup, STOCK, IF(((DALDARA == 7) & A6 == 1) & Closeup, STOCK, IF(((DALDARA == 8) & A7 == 1) & Closeup, STOCK, IF(((DALDARA == 9) & A8 == 1) & Closeup, STOCK, IF(((DALDARA == 10) & A9 == 1) & Closeup, STOCK, IF(((DALDARA == 11) & A10 == 1) & Closeup, STOCK, IF(((DALDARA == 12) & A11 == 1) & Closeup, STOCK, IF(((DALDARA == 13) & A12 == 1) & Closeup, STOCK, IF(((DALDARA == 14) & A13 == 1) & Closeup, STOCK, IF(((DALDARA == 15) & A14 == 1) & Closeup, STOCK, IF(((DALDARA == 16) & A15 == 1) & Closeup, STOCK, IF(((DALDARA == 17) & A16 == 1) & Closeup, STOCK, IF(((DALDARA == 18) & A17 == 1) & Closeup, STOCK, IF(((DALDARA == 19) & A18 == 1) & Closeup, STOCK, IF(((DALDARA == 20) & A19 == 1) & Closeup, STOCK, IF(((DALDARA == 21) & A20 == 1) & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA4 = IF(((DALDARA == 1) & Total >= REF(Total, 1)) & CloseDn, STOCK, IF(((DALDARA == 2) & A1 == 1) & CloseDn, STOCK, IF(((DALDARA == 3) & A2 == 1) & CloseDn, STOCK, IF(((DALDARA == 4) & A3 == 1) & CloseDn, STOCK, IF(((DALDARA == 5) & A4 == 1) & CloseDn, STOCK, IF(((DALDARA == 6) & A5 == 1) & CloseDn, STOCK, IF(((DALDARA == 7) & A6 == 1) & CloseDn, STOCK, IF(((DALDARA == 8) & A7 == 1) & CloseDn, STOCK, IF(((DALDARA == 9) & A8 == 1) & CloseDn, STOCK, IF(((DALDARA == 10) & A9 == 1) & CloseDn, STOCK, IF(((DALDARA == 11) & A10 == 1) & CloseDn, STOCK, IF(((DALDARA == 12) & A11 == 1) & CloseDn, STOCK, IF(((DALDARA == 13) & A12 == 1) & CloseDn, STOCK, IF(((DALDARA == 14) & A13 == 1) & CloseDn, STOCK, IF(((DALDARA == 15) & A14 == 1) & CloseDn, STOCK, IF(((DALDARA == 16) & A15 == 1) & CloseDn, STOCK, IF(((DALDARA == 17) & A16 == 1) & CloseDn, STOCK, IF(((DALDARA == 18) & A17 == 1) & CloseDn, STOCK, IF(((DALDARA == 19) & A18 == 1) & CloseDn, STOCK, IF(((DALDARA == 20) & A19 == 1) & CloseDn, STOCK, IF(((DALDARA == 21) & A20 == 1) & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 splits closes into three zones by PLmn and PLmx: below PLmn is red, at or
			// above PLmx is blue, and in between is gold. With PLmn 99 and PLmx 101, a close of 98
			// is red, 100 is gold and 101 is blue.
			var AA5 = IF(((DALDARA == 22) & CLOSE < PLmn) & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6 = IF(((DALDARA == 22) & CLOSE < PLmn) & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7 = IF(((DALDARA == 22) & CLOSE >= PLmx) & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF(((DALDARA == 22) & CLOSE >= PLmx) & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold in mode 22.
			var AA9 = IF((((DALDARA == 22) & CLOSE >= PLmn) & CLOSE < PLmx) & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF((((DALDARA == 22) & CLOSE >= PLmn) & CLOSE < PLmx) & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 repeats the same three-zone split, using MnTK and MxTK in place of the DD
			// envelope.
			var AA11 = IF(((DALDARA == 23) & CLOSE < MnTK) & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 = IF(((DALDARA == 23) & CLOSE < MnTK) & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF(((DALDARA == 23) & CLOSE >= MxTK) & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF(((DALDARA == 23) & CLOSE >= MxTK) & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The same rule as in mode 22 applies here. A close exactly on MnTK, below MxTK, is
			// gold.
			var AA15 = IF((((DALDARA == 23) & CLOSE >= MnTK) & CLOSE < MxTK) & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF((((DALDARA == 23) & CLOSE >= MnTK) & CLOSE < MxTK) & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Text is turned off for all sixteen candle series, as it was for the line series
			// above.
			SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);
			// The package returns the bands, cloud lines, fills, short averages, the twenty flags
			// and the sixteen candle series in that order. The bounds, Total and the oscillators
			// are used only inside Run.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, G1, R1, BKH, BKL, Y, VT, DD, DD1, WD, PL1, PL2, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

		/// <summary>
		/// A fixed label that does not change with any parameter.
		/// </summary>
		public override string LongName {
			get {
				return "Clouds";
			}
		}

		public override string Description {
			get {
				return "";
			}
		}
	}
}
