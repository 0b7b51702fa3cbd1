/*
 * Builds a price-chart overlay from the bars in the data provider. It draws ATR-scaled bands
 * around a slow, lagged typical-price average, an Ichimoku-style set of Tenkan, Kijun, Chikou and
 * Senkou lines with shaded fills, and a short DD/DD1 ribbon. It also repaints bars. Twenty EMAs of
 * a force-index series, with periods 4 to 80 in steps of 4, each give a 0/1 vote, and the DALDARA
 * field picks which measure drives sixteen AA series. Each AA series holds the bar only where its
 * rule matches and NaN elsewhere. The constructor registers the parameters, and Run then reads the
 * fields and builds every series in one pass.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using System;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Force_Index_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Period of the typical-price average that MID smooths; Run also reads TENKANPERIOD,
		/// KIJUNPERIOD, CHIKOU_PLT and DALDARA as inputs.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero hides the Chikou line by making it NaN; any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Chooses the bar-colouring rule; only the values 1 to 23 colour anything.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_Force_Index_4_Thru_80_IC_ATR_Bands_PL_Dots() : base()
		{
			// DALDARA ranges from 0 to 23 to match the rule numbers tested below. P1 and P2 are
			// declared with their ranges but are not read anywhere in Run.
			AddParam("BBN", "60", "10", "100", "");
			AddParam("P1", "1", ".8", "3", "");
			AddParam("P2", "2", "1.8", "4", "");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			AddParam("Chikou_Plt", "0", "0", "1", "");
			AddParam("DALDARA", "2", "0", "23", "");
		}

		/// <summary>
		/// Builds every series from the provider's bars and returns the drawable ones; nothing is
		/// kept between calls.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, so that H, L, C, V, CLOSE and ATR read this provider's bars.
			DataProvider = DP;


			// Typical price (H+L+C)/3 averaged over BBN bars and shifted back one bar, so each bar
			// sees only the previous bar's average.
			FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1.0);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The band centre is a further 60-bar average of MID, fixed at 60 whatever BBN is.
			FormulaData Base = MA(MID, 60); Base.Name = "Base";
			FormulaData A = 1.0 * ATR(10.0); A.Name = "A";
			// TR is a 60-bar average of the 10-bar ATR, so the band width changes slowly. For
			// example, with Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4
			// 113.7, with LB1 to LB4 the mirror images below 100.
			FormulaData TR = MA(A, 60); TR.Name = "TR";
			FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			// Cen is a clone of Base, so it carries its own name and style and is the copy that
			// gets drawn.
			FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);


			// Midpoint of the highest high and lowest low over TENKANPERIOD bars; for example, a
			// high of 110 and a low of 100 give 105.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// The test is on the parameter, so the whole line is either NaN or shown. The negative
			// offset gives each bar the close KIJUNPERIOD bars after it.
			FormulaData Chikou = IF((CHIKOU_PLT == 0.0), double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair, used by the
			// fills below and by DALDARA 23.
			FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
			FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
			FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
			// Average of Tenkan and Kijun, taken from KIJUNPERIOD bars back, so each bar shows the
			// value computed that many bars earlier.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			// Midpoint of the high/low range over twice KIJUNPERIOD bars (52 with the default 26),
			// shifted by KIJUNPERIOD like SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2.0 * (KIJUNPERIOD)) + LLV(L, 2.0 * (KIJUNPERIOD))) / 2.0, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
			FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
			FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
			// Shaded only where both Tenkan and Kijun are above the whole cloud; NW2 is the same
			// case below the cloud.
			FormulaData NW1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); NW1.SetAttrs("Brush#307FFF00");
			FormulaData NW2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); NW2.SetAttrs("Brush#30F4A460");
			// NW3 and NW4 shade the cloud in two colours, depending on whether SenkouA or SenkouB
			// is on top; where they are equal neither fills.
			FormulaData NW3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); NW3.SetAttrs("Brush#300000FF");
			FormulaData NW4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); NW4.SetAttrs("Brush#30FF0000");
			// NW5 and NW6 shade between Tenkan and Kijun, one colour each for which line is
			// higher.
			FormulaData NW5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); NW5.SetAttrs("Brush#3500FFFF");
			FormulaData NW6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); NW6.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);


			// Three-bar typical-price average lagged one bar; DD1 lags it one bar more, so the
			// pair forms a ribbon that shows the direction of DD.
			FormulaData DD = REF(MA((H + L + C) / 3.0, 3), 1.0); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1.0); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			// A 15-bar typical-price average with the same one-bar lag, drawn but not used by any
			// rule.
			FormulaData WD = REF(MA((H + L + C) / 3.0, 15), 1.0); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the upper and lower edges of the DD/DD1 ribbon, tested by DALDARA
			// 22.
			FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// NW7 fills the ribbon while DD is rising and NW8 while it is falling.
			FormulaData NW7 = FILLRGN((DD > DD1), DD, DD1); NW7.SetAttrs("Brush#5000FF00");
			FormulaData NW8 = FILLRGN((DD < DD1), DD, DD1); NW8.SetAttrs("Brush#80008000");
			// Force index: volume times the change in close. For example, 1000 shares and a close
			// going from 50.0 to 50.5 give 500.
			FormulaData RAW = V * (C - REF(C, 1)); RAW.Name = "RAW";
			// Each flag is 1 when its EMA of RAW is zero or above and 0 otherwise; the periods
			// grow by 4, from 4 for A1 to 80 for A20.
			FormulaData A1 = IF((EMA(RAW, 4.0) >= 0.0), 1.0, 0.0); A1.Name = "A1";
			FormulaData A2 = IF((EMA(RAW, 8.0) >= 0.0), 1.0, 0.0); A2.Name = "A2";
			FormulaData A3 = IF((EMA(RAW, 12.0) >= 0.0), 1.0, 0.0); A3.Name = "A3";
			FormulaData A4 = IF((EMA(RAW, 16.0) >= 0.0), 1.0, 0.0); A4.Name = "A4";
			FormulaData A5 = IF((EMA(RAW, 20.0) >= 0.0), 1.0, 0.0); A5.Name = "A5";
			FormulaData A6 = IF((EMA(RAW, 24.0) >= 0.0), 1.0, 0.0); A6.Name = "A6";
			FormulaData A7 = IF((EMA(RAW, 28.0) >= 0.0), 1.0, 0.0); A7.Name = "A7";
			FormulaData A8 = IF((EMA(RAW, 32.0) >= 0.0), 1.0, 0.0); A8.Name = "A8";
			FormulaData A9 = IF((EMA(RAW, 36.0) >= 0.0), 1.0, 0.0); A9.Name = "A9";
			FormulaData A10 = IF((EMA(RAW, 40.0) >= 0.0), 1.0, 0.0); A10.Name = "A10";
			FormulaData A11 = IF((EMA(RAW, 44.0) >= 0.0), 1.0, 0.0); A11.Name = "A11";
			FormulaData A12 = IF((EMA(RAW, 48.0) >= 0.0), 1.0, 0.0); A12.Name = "A12";
			FormulaData A13 = IF((EMA(RAW, 52.0) >= 0.0), 1.0, 0.0); A13.Name = "A13";
			FormulaData A14 = IF((EMA(RAW, 56.0) >= 0.0), 1.0, 0.0); A14.Name = "A14";
			FormulaData A15 = IF((EMA(RAW, 60.0) >= 0.0), 1.0, 0.0); A15.Name = "A15";
			FormulaData A16 = IF((EMA(RAW, 64.0) >= 0.0), 1.0, 0.0); A16.Name = "A16";
			FormulaData A17 = IF((EMA(RAW, 68.0) >= 0.0), 1.0, 0.0); A17.Name = "A17";
			FormulaData A18 = IF((EMA(RAW, 72.0) >= 0.0), 1.0, 0.0); A18.Name = "A18";
			FormulaData A19 = IF((EMA(RAW, 76.0) >= 0.0), 1.0, 0.0); A19.Name = "A19";
			FormulaData A20 = IF((EMA(RAW, 80.0) >= 0.0), 1.0, 0.0); A20.Name = "A20";
			// Total counts how many of the twenty EMAs are non-negative, from 0 to 20. For
			// example, if the EMAs up to 36 bars are positive and the longer ones negative, Total
			// is 9.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9
			+ A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			// Five-bar moving average of Total.
			FormulaData TotalA = MA(Total, 5.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");


			// Closeup uses >= and CloseDn uses <, so a bar whose close equals the previous close
			// counts as up. Each rule below splits on these two.
			FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
			FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";
			// DALDARA chooses the bar-colouring rule. 1 compares Total with the previous bar, 2 to 21
			// test flags A1 to A20 (DALDARA n reads A(n-1), so 2 means the 4-bar EMA and 21 the 80-bar
			// one), 22 uses the DD ribbon, and 23 uses Tenkan/Kijun. Any other value, including
			// the allowed 0, leaves AA1 to AA4 NaN, so those bars are not repainted. AA1 is an
			// up-close bar while the chosen measure reads bearish, drawn hollow with a white
			// brush.
			FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & (Closeup), STOCK, IF((DALDARA == 2) & (A1 == 0) & (Closeup), STOCK, IF((DALDARA == 3) & (A2 == 0) & (Closeup), STOCK, IF((DALDARA == 4) & (A3 == 0) & (Closeup), STOCK, IF((DALDARA == 5) & (A4 == 0) & (Closeup), STOCK, IF((DALDARA == 6) & (A5 == 0) & (Closeup), STOCK, IF((DALDARA == 7) & (A6 == 0) & (Closeup), STOCK, IF((DALDARA == 8) & (A7 == 0) & (Closeup), STOCK, IF((DALDARA == 9) & (A8 == 0) & (Closeup), STOCK, IF((DALDARA == 10) & (A9 == 0) & (Closeup), STOCK, IF((DALDARA == 11) & (A10 == 0) & (Closeup), STOCK, IF((DALDARA == 12) & (A11 == 0) & (Closeup), STOCK, IF((DALDARA == 13) & (A12 == 0) & (Closeup), STOCK, IF((DALDARA == 14) & (A13 == 0) & (Closeup), STOCK, IF((DALDARA == 15) & (A14 == 0) & (Closeup), STOCK, IF((DALDARA == 16) & (A15 == 0) & (Closeup), STOCK, IF((DALDARA == 17) & (A16 == 0) & (Closeup), STOCK, IF((DALDARA == 18) & (A17 == 0) & (Closeup), STOCK, IF((DALDARA == 19) & (A18 == 0) & (Closeup), STOCK, IF((DALDARA == 20) & (A19 == 0) & (Closeup), STOCK, IF((DALDARA == 21) & (A20 == 0) & (Closeup), STOCK, Double.NaN)))))))))))))))))))));
			// Every AA series uses MONOSTOCK and holds STOCK only on matching bars. For example,
			// with DALDARA 1, Total falling from 12 to 11 on an up close paints the bar hollow
			// with a dark-red outline.
			AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


			// The down-close counterpart of AA1: a bearish reading on a falling close, filled dark
			// red.
			FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & (CloseDn), STOCK, IF((DALDARA == 2) & (A1 == 0) & (CloseDn), STOCK, IF((DALDARA == 3) & (A2 == 0) & (CloseDn), STOCK, IF((DALDARA == 4) & (A3 == 0) & (CloseDn), STOCK, IF((DALDARA == 5) & (A4 == 0) & (CloseDn), STOCK, IF((DALDARA == 6) & (A5 == 0) & (CloseDn), STOCK, IF((DALDARA == 7) & (A6 == 0) & (CloseDn), STOCK, IF((DALDARA == 8) & (A7 == 0) & (CloseDn), STOCK, IF((DALDARA == 9) & (A8 == 0) & (CloseDn), STOCK, IF((DALDARA == 10) & (A9 == 0) & (CloseDn), STOCK, IF((DALDARA == 11) & (A10 == 0) & (CloseDn), STOCK, IF((DALDARA == 12) & (A11 == 0) & (CloseDn), STOCK, IF((DALDARA == 13) & (A12 == 0) & (CloseDn), STOCK, IF((DALDARA == 14) & (A13 == 0) & (CloseDn), STOCK, IF((DALDARA == 15) & (A14 == 0) & (CloseDn), STOCK, IF((DALDARA == 16) & (A15 == 0) & (CloseDn), STOCK, IF((DALDARA == 17) & (A16 == 0) & (CloseDn), STOCK, IF((DALDARA == 18) & (A17 == 0) & (CloseDn), STOCK, IF((DALDARA == 19) & (A18 == 0) & (CloseDn), STOCK, IF((DALDARA == 20) & (A19 == 0) & (CloseDn), STOCK, IF((DALDARA == 21) & (A20 == 0) & (CloseDn), STOCK, Double.NaN)))))))))))))))))))));
			AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


			// This mirrors AA1 with the bullish test (flag equal to 1, or Total not falling).
			// Together AA1 to AA4 cover every bar for DALDARA 1 to 21.
			FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & (Closeup), STOCK, IF((DALDARA == 2) & (A1 == 1) & (Closeup), STOCK, IF((DALDARA == 3) & (A2 == 1) & (Closeup), STOCK, IF((DALDARA == 4) & (A3 == 1) & (Closeup), STOCK, IF((DALDARA == 5) & (A4 == 1) & (Closeup), STOCK, IF((DALDARA == 6) & (A5 == 1) & (Closeup), STOCK, IF((DALDARA == 7) & (A6 == 1) & (Closeup), STOCK, IF((DALDARA == 8) & (A7 == 1) & (Closeup), STOCK, IF((DALDARA == 9) & (A8 == 1) & (Closeup), STOCK, IF((DALDARA == 10) & (A9 == 1) & (Closeup), STOCK, IF((DALDARA == 11) & (A10 == 1) & (Closeup), STOCK, IF((DALDARA == 12) & (A11 == 1) & (Closeup), STOCK, IF((DALDARA == 13) & (A12 == 1) & (Closeup), STOCK, IF((DALDARA == 14) & (A13 == 1) & (Closeup), STOCK, IF((DALDARA == 15) & (A14 == 1) & (Closeup), STOCK, IF((DALDARA == 16) & (A15 == 1) & (Closeup), STOCK, IF((DALDARA == 17) & (A16 == 1) & (Closeup), STOCK, IF((DALDARA == 18) & (A17 == 1) & (Closeup), STOCK, IF((DALDARA == 19) & (A18 == 1) & (Closeup), STOCK, IF((DALDARA == 20) & (A19 == 1) & (Closeup), STOCK, IF((DALDARA == 21) & (A20 == 1) & (Closeup), STOCK, Double.NaN)))))))))))))))))))));
			// Up close with a bullish reading, drawn hollow with a blue outline.
			AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


			// Down close with a bullish reading, filled blue.
			FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & (CloseDn), STOCK, IF((DALDARA == 2) & (A1 == 1) & (CloseDn), STOCK, IF((DALDARA == 3) & (A2 == 1) & (CloseDn), STOCK, IF((DALDARA == 4) & (A3 == 1) & (CloseDn), STOCK, IF((DALDARA == 5) & (A4 == 1) & (CloseDn), STOCK, IF((DALDARA == 6) & (A5 == 1) & (CloseDn), STOCK, IF((DALDARA == 7) & (A6 == 1) & (CloseDn), STOCK, IF((DALDARA == 8) & (A7 == 1) & (CloseDn), STOCK, IF((DALDARA == 9) & (A8 == 1) & (CloseDn), STOCK, IF((DALDARA == 10) & (A9 == 1) & (CloseDn), STOCK, IF((DALDARA == 11) & (A10 == 1) & (CloseDn), STOCK, IF((DALDARA == 12) & (A11 == 1) & (CloseDn), STOCK, IF((DALDARA == 13) & (A12 == 1) & (CloseDn), STOCK, IF((DALDARA == 14) & (A13 == 1) & (CloseDn), STOCK, IF((DALDARA == 15) & (A14 == 1) & (CloseDn), STOCK, IF((DALDARA == 16) & (A15 == 1) & (CloseDn), STOCK, IF((DALDARA == 17) & (A16 == 1) & (CloseDn), STOCK, IF((DALDARA == 18) & (A17 == 1) & (CloseDn), STOCK, IF((DALDARA == 19) & (A18 == 1) & (CloseDn), STOCK, IF((DALDARA == 20) & (A19 == 1) & (CloseDn), STOCK, IF((DALDARA == 21) & (A20 == 1) & (CloseDn), STOCK, Double.NaN)))))))))))))))))))));
			AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


			// With DALDARA 22 the close is judged against the band between DD and DD1. Below the lower
			// edge is painted red, at or above the upper edge blue, and inside (or on PLmn) gold.
			FormulaData AA5 = IF(((DALDARA == 22) & (CLOSE < PLmn) & Closeup), STOCK, Double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


			// For example, with DD 101 and DD1 100, PLmn is 100 and PLmx is 101. A close of 99.9
			// lands in AA5 or AA6, a close of 101 in AA7 or AA8, and a close of 100.5 in AA9 or
			// AA10.
			FormulaData AA6 = IF(((DALDARA == 22) & (CLOSE < PLmn) & CloseDn), STOCK, Double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


			// Uses >=, so a close exactly on PLmx counts as blue, not gold.
			FormulaData AA7 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & Closeup), STOCK, Double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


			FormulaData AA8 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn), STOCK, Double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


			// When DD equals DD1 the gold range is empty, so every close is either red or blue.
			FormulaData AA9 = IF(((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup), STOCK, Double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


			FormulaData AA10 = IF(((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn), STOCK, Double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// With DALDARA 23 the close is judged the same way against the band between Tenkan and
			// Kijun instead of the DD ribbon.
			FormulaData AA11 = IF(((DALDARA == 23) & (CLOSE < MnTK) & Closeup), STOCK, Double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


			// Red here means the close is below both Tenkan and Kijun; hollow or filled again
			// follows Closeup and CloseDn.
			FormulaData AA12 = IF(((DALDARA == 23) & (CLOSE < MnTK) & CloseDn), STOCK, Double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


			FormulaData AA13 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & Closeup), STOCK, Double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


			FormulaData AA14 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn), STOCK, Double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


			// The gold pair catches closes between the two lines; on bars where Tenkan equals
			// Kijun it is empty.
			FormulaData AA15 = IF(((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup), STOCK, Double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


			FormulaData AA16 = IF(((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn), STOCK, Double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Text display is turned off for all sixteen colouring series.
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

			// Only the series listed here are returned; intermediates such as MID, Base, TR, RAW,
			// Total and the flags feed them but are not drawn themselves.
			return new FormulaPackage(new FormulaData[] {
	UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
	Tenkan,Kijun,Chikou,
	SenkouA,SenkouB,NW1,NW2,NW3,NW4,
	NW5,NW6,DD,DD1,WD,NW7,NW8,
	AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
			}, "");
		}

		/// <summary>
		/// The name shown for this formula is Clouds; the description is left empty.
		/// </summary>
		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
	}
}
