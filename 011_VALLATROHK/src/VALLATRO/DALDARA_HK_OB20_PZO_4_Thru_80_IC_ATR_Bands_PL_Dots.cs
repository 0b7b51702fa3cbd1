/*
 * Draws a price-chart overlay on each call to Run. It plots eight bands, four above and four below
 * a centre line; the centre is a typical-price average smoothed twice, and the band spacing is a
 * 60-bar average of the 10-bar ATR. It also plots Ichimoku lines with shaded regions, a short
 * typical-price pair with a fill between them, and bar-colouring series. Twenty PZO-style
 * oscillators, with lengths 4 to 80, become 0/1 flags that are summed into Total. DALDARA then
 * picks what drives the bar colours: Total, one flag, the DD/DD1 span or the Tenkan/Kijun range.
 * The constructor registers the parameters, and Run builds each series from earlier ones in order
 * and returns the plotted ones in one FormulaPackage.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO
{
	namespace LANDERA
	{
		/// <summary>
		/// The class holds no state besides the parameter fields and the DataProvider set at the
		/// top of Run, and every series is a local that is rebuilt on each call.
		/// </summary>
		[UserCategory("LANDERA")]
		public class DALDARA_HK_OB20_PZO_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
		{
	    /// <summary>
	    /// BBN is the averaging length for MID, the typical-price line that the band centre is
	    /// built from.
	    /// </summary>
	    public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// TENKANPERIOD and KIJUNPERIOD are the Ichimoku look-back lengths. KIJUNPERIOD also sets
		/// the Chikou and Senkou shifts and, doubled, the SenkouB window.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// CHIKOU_PLT is a switch: 0 blanks the Chikou line, and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Each colouring series requires DALDARA to equal one exact value from 1 to 23, so any
		/// value outside that set, or any fraction, leaves every bar uncoloured.
		/// </summary>
		public double DALDARA;

			public DALDARA_HK_OB20_PZO_4_Thru_80_IC_ATR_Bands_PL_Dots()
			{
				// Each AddParam gives a name, then a default, a lower and an upper bound as
				// strings, then an empty string and the value type; for BBN that is a default of
				// 60 within 10 to 100.
				AddParam("BBN","60","10","100","",FormulaParamType.DOUBLE);
				AddParam("P1","1",".8","3","",FormulaParamType.DOUBLE);
				AddParam("P2","2","1.8","4","",FormulaParamType.DOUBLE);
				AddParam("TenkanPeriod","9","0","100","",FormulaParamType.DOUBLE);
				AddParam("KijunPeriod","26","0","100","",FormulaParamType.DOUBLE);
				AddParam("Chikou_Plt","0","0","1","",FormulaParamType.DOUBLE);
				// DALDARA picks the bar-colouring mode: 1 uses the Total trend, 2..21 use a single PZO
				// flag, 22 uses the price line and 23 uses the Tenkan/Kijun range.
				AddParam("DALDARA","2","0","23","",FormulaParamType.DOUBLE);
			}

			public override FormulaPackage Run(IDataProvider DP)
			{
				// This is set first so that every price series used below (H, L, C, CLOSE) comes
				// from the provider passed to this call.
				DataProvider = DP;
                // MID is the BBN-bar average of typical price (H+L+C)/3, moved back one bar so
                // that the current bar's own prices are not part of it.
                FormulaData F1 = REF(MA((H + L + C) / 3, BBN), 1);
                F1.Name = "MID";
                F1.SetAttrs("Width3,ColorBlue");
                // Base smooths MID again over a fixed 60 bars, whatever BBN is, so the band centre
                // lags by both windows.
                FormulaData F2 = MA(F1, 60);
                F2.Name = "Base";
                // TR, built just below, is the 60-bar average of this 10-bar ATR and serves as the
                // band unit; the factor of 1 leaves the ATR unscaled.
                FormulaData F3 = 1 * ATR(10);
                F3.Name = "A";
                FormulaData F4 = MA(F3, 60);
                F4.Name = "TR";
                // The bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 TR. With Base
                // 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4
                // mirror them at 96.764, 94.764, 91.5 and 86.3.
                FormulaData F5 = F2 + 6.85 * F4;
                F5.Name = "UB4";
                F5.SetAttrs("width2,colorGray");
                SETTEXTVISIBLE(F5, false);
                FormulaData F6 = F2 + 4.25 * F4;
                F6.Name = "UB3";
                F6.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(F6, false);
                FormulaData F7 = F2 + 2.618 * F4;
                F7.Name = "UB2";
                F7.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(F7, false);
                FormulaData F8 = F2 + 1.618 * F4;
                F8.Name = "UB1";
                F8.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(F8, false);
                // Cen plots the Base values under its own name and style, which puts the centre
                // line among the returned bands.
                FormulaData F9 = F2.Clone();
                F9.Name = "Cen";
                F9.SetAttrs("Width3,ColorBlue");
                SETTEXTVISIBLE(F9, false);
                FormulaData F10 = F2 - 1.618 * F4;
                F10.Name = "LB1";
                F10.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(F10, false);
                FormulaData F11 = F2 - 2.618 * F4;
                F11.Name = "LB2";
                F11.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(F11, false);
                FormulaData F12 = F2 - 4.25 * F4;
                F12.Name = "LB3";
                F12.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(F12, false);
                FormulaData F13 = F2 - 6.85 * F4;
                F13.Name = "LB4";
                F13.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(F13, false);
                // Ichimoku Clouds Plot
                FormulaData F14 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
                // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD
                // bars; a 9-bar high of 110 and low of 100 gives 105. Kijun below does the same
                // over KIJUNPERIOD bars.
                F14.Name = "Tenkan";
                F14.SetAttrs("ColorCyan");
                FormulaData F15 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
                F15.Name = "Kijun";
                F15.SetAttrs("ColorMagenta");
                // When CHIKOU_PLT is 0, every value is NaN and nothing draws. Otherwise the
                // negative offset reverses the look-back that REF(C, 1) uses elsewhere, so each
                // bar carries the close from KIJUNPERIOD bars later, which draws each close
                // KIJUNPERIOD bars back.
                FormulaData F16 = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
                F16.Name = "Chikou";
                F16.SetAttrs("ColorBlack");
                // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They
                // bound the overlap fills below and the DALDARA 23 colouring.
                FormulaData F17 = MIN(F14, F15);
                F17.Name = "MnTK";
                FormulaData F18 = MAX(F14, F15);
                F18.Name = "MxTK";
                FormulaData F19 = F14 >= F15;
                F19.Name = "BLTK";
                FormulaData F20 = F14 < F15;
                F20.Name = "BRTK";
                // SenkouA is the Tenkan/Kijun midpoint taken from KIJUNPERIOD bars earlier, so
                // with the defaults it lags by 26 bars.
                FormulaData F21 = REF((F14 + F15) / 2, KIJUNPERIOD);
                F21.Name = "SenkouA";
                F21.SetAttrs("colorBlue");
                // SenkouB takes the high/low midpoint over 2 * KIJUNPERIOD bars (52 by default)
                // and lags it by the same KIJUNPERIOD bars as SenkouA.
                FormulaData F22 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
                F22.Name = "SenkouB";
                F22.SetAttrs("Colorred");
                // MnSAB and MxSAB are the cloud's bottom and top on each bar, whichever Senkou
                // line is lower or higher.
                FormulaData F23 = MIN(F21, F22);
                F23.Name = "MnSAB";
                FormulaData F24 = MAX(F21, F22);
                F24.Name = "MxSAB";
                FormulaData F25 = F21 >= F22;
                F25.Name = "BLSAB";
                FormulaData F26 = F21 < F22;
                F26.Name = "BRSAB";
                // This shades only where the whole Tenkan/Kijun pair sits above the cloud top,
                // filling from MnTK down to MxSAB. The next fill covers the mirror case, where the
                // pair lies entirely below the cloud bottom. Bars where the pair overlaps the
                // cloud get neither fill.
                FormulaData F27 = FILLRGN((F17 > F24), F17, F24);
                F27.SetAttrs("Brush#307FFF00");
                FormulaData F28 = FILLRGN((F18 < F23), F18, F23);
                F28.SetAttrs("Brush#30F4A460");
                // The cloud takes one brush when SenkouA is above SenkouB and another when it is
                // below, and bars where the two are equal get no fill. The last two fills do the
                // same for Tenkan against Kijun.
                FormulaData F29 = FILLRGN((F21 > F22), F21, F22);
                F29.SetAttrs("Brush#300000FF");
                FormulaData F30 = FILLRGN((F22 > F21), F21, F22);
                F30.SetAttrs("Brush#30FF0000");
                FormulaData F31 = FILLRGN((F14 > F15), F14, F15);
                F31.SetAttrs("Brush#3500FFFF");
                FormulaData F32 = FILLRGN((F15 > F14), F14, F15);
                F32.SetAttrs("Brush#30FF00FF");
                // End of Graph Clouds Plot
                SETTEXTVISIBLE(F14, false); // Hide Plot Values
                SETTEXTVISIBLE(F15, false); // Hide Plot Values
                SETTEXTVISIBLE(F16, false); // Hide Plot Values
                SETTEXTVISIBLE(F21, false); // Hide Plot Values
                SETTEXTVISIBLE(F22, false); // Hide Plot Values
                // DD is a 3-bar typical-price average taken through the prior bar, and DD1 is that
                // same line one bar further back. PLmx and PLmn bound the span between them for
                // the DALDARA 22 colouring.
                FormulaData F33 = REF(MA((H + L + C) / 3, 3), 1);
                F33.Name = "DD";
                F33.SetAttrs("Width2,ColorDarkGreen");
                FormulaData F34 = REF(F33, 1);
                F34.Name = "DD1";
                F34.SetAttrs("Width2,ColorDarkGreen");
                // WD is the same typical-price average over 15 bars, also taken through the prior
                // bar. It is only plotted and feeds no condition.
                FormulaData F35 = REF(MA((H + L + C) / 3, 15), 1);
                F35.Name = "WD";
                F35.SetAttrs("Width3,ColorRed");
                // When DD equals DD1, PLmx equals PLmn, and the span between them has zero width.
                FormulaData F36 = MAX(F33, F34);
                F36.Name = "PLmx";
                FormulaData F37 = MIN(F33, F34);
                F37.Name = "PLmn";
                SETTEXTVISIBLE(F33, false);
                SETTEXTVISIBLE(F34, false);
                SETTEXTVISIBLE(F35, false);
                // This shades between DD and DD1 with one brush while DD is above its value of a
                // bar earlier and with another while it is below. Bars where the two are equal
                // stay unshaded.
                FormulaData F38 = FILLRGN((F33 > F34), F33, F34);
                F38.SetAttrs("Brush#5000FF00");
                FormulaData F39 = FILLRGN((F33 < F34), F33, F34);
                F39.SetAttrs("Brush#80008000");
                // PZO Total (4-80)
                FormulaData F40 = IF((C > REF(C, 1)), C, -C);
                // R signs each close: +C when the close rose over the prior close and -C
                // otherwise. An unchanged close therefore counts as negative here, although
                // Closeup below treats it as up.
                F40.Name = "R";
                // Each PZO divides an EMA of the signed close by the EMA of the close over the
                // same length and scales the result by 100. The lengths run from 4 to 80 in steps
                // of 4. If every close in the window rose, R equals C and the PZO is 100.
                FormulaData F41 = 100 * (EMA(F40, 4) / EMA(C, 4));
                F41.Name = "PZO1";
                FormulaData F42 = 100 * (EMA(F40, 8) / EMA(C, 8));
                F42.Name = "PZO2";
                FormulaData F43 = 100 * (EMA(F40, 12) / EMA(C, 12));
                F43.Name = "PZO3";
                FormulaData F44 = 100 * (EMA(F40, 16) / EMA(C, 16));
                F44.Name = "PZO4";
                FormulaData F45 = 100 * (EMA(F40, 20) / EMA(C, 20));
                F45.Name = "PZO5";
                FormulaData F46 = 100 * (EMA(F40, 24) / EMA(C, 24));
                F46.Name = "PZO6";
                FormulaData F47 = 100 * (EMA(F40, 28) / EMA(C, 28));
                F47.Name = "PZO7";
                FormulaData F48 = 100 * (EMA(F40, 32) / EMA(C, 32));
                F48.Name = "PZO8";
                FormulaData F49 = 100 * (EMA(F40, 36) / EMA(C, 36));
                F49.Name = "PZO9";
                FormulaData F50 = 100 * (EMA(F40, 40) / EMA(C, 40));
                F50.Name = "PZO10";
                FormulaData F51 = 100 * (EMA(F40, 44) / EMA(C, 44));
                F51.Name = "PZO11";
                FormulaData F52 = 100 * (EMA(F40, 48) / EMA(C, 48));
                F52.Name = "PZO12";
                FormulaData F53 = 100 * (EMA(F40, 52) / EMA(C, 52));
                F53.Name = "PZO13";
                FormulaData F54 = 100 * (EMA(F40, 56) / EMA(C, 56));
                F54.Name = "PZO14";
                FormulaData F55 = 100 * (EMA(F40, 60) / EMA(C, 60));
                F55.Name = "PZO15";
                FormulaData F56 = 100 * (EMA(F40, 64) / EMA(C, 64));
                F56.Name = "PZO16";
                FormulaData F57 = 100 * (EMA(F40, 68) / EMA(C, 68));
                F57.Name = "PZO17";
                FormulaData F58 = 100 * (EMA(F40, 72) / EMA(C, 72));
                F58.Name = "PZO18";
                FormulaData F59 = 100 * (EMA(F40, 76) / EMA(C, 76));
                F59.Name = "PZO19";
                FormulaData F60 = 100 * (EMA(F40, 80) / EMA(C, 80));
                F60.Name = "PZO20";
                // Each A flag is 1 when its PZO is zero or above and 0 otherwise. The flags
                // therefore take only those two values, and the == 0 and == 1 tests in the colour
                // series depend on that.
                FormulaData F61 = IF(F41 >= 0, 1, 0);
                F61.Name = "A1";
                FormulaData F62 = IF(F42 >= 0, 1, 0);
                F62.Name = "A2";
                FormulaData F63 = IF(F43 >= 0, 1, 0);
                F63.Name = "A3";
                FormulaData F64 = IF(F44 >= 0, 1, 0);
                F64.Name = "A4";
                FormulaData F65 = IF(F45 >= 0, 1, 0);
                F65.Name = "A5";
                FormulaData F66 = IF(F46 >= 0, 1, 0);
                F66.Name = "A6";
                FormulaData F67 = IF(F47 >= 0, 1, 0);
                F67.Name = "A7";
                FormulaData F68 = IF(F48 >= 0, 1, 0);
                F68.Name = "A8";
                FormulaData F69 = IF(F49 >= 0, 1, 0);
                F69.Name = "A9";
                FormulaData F70 = IF(F50 >= 0, 1, 0);
                F70.Name = "A10";
                FormulaData F71 = IF(F51 >= 0, 1, 0);
                F71.Name = "A11";
                FormulaData F72 = IF(F52 >= 0, 1, 0);
                F72.Name = "A12";
                FormulaData F73 = IF(F53 >= 0, 1, 0);
                F73.Name = "A13";
                FormulaData F74 = IF(F54 >= 0, 1, 0);
                F74.Name = "A14";
                FormulaData F75 = IF(F55 >= 0, 1, 0);
                F75.Name = "A15";
                FormulaData F76 = IF(F56 >= 0, 1, 0);
                F76.Name = "A16";
                FormulaData F77 = IF(F57 >= 0, 1, 0);
                F77.Name = "A17";
                FormulaData F78 = IF(F58 >= 0, 1, 0);
                F78.Name = "A18";
                FormulaData F79 = IF(F59 >= 0, 1, 0);
                F79.Name = "A19";
                FormulaData F80 = IF(F60 >= 0, 1, 0);
                F80.Name = "A20";
                // Total counts the non-negative oscillators and runs from 0 to 20. For example, if
                // only PZO1 and PZO2 are negative, Total is 18.
                FormulaData F81 = F61 + F62 + F63 + F64 + F65 + F66 + F67 + F68 + F69 + F70 + F71 + F72 + F73 + F74 + F75 + F76 + F77 + F78 + F79 + F80;
                F81.Name = "Total";
                F81.SetAttrs("Width3,ColorBlack");
                // TotalA smooths Total over 5 bars.
                FormulaData F82 = MA(F81, 5);
                F82.Name = "TotalA";
                F82.SetAttrs("Width3,ColorRed");
                // Closeup and CloseDn are complementary, and a close equal to the prior one counts
                // as up. Each bar that has a prior close therefore falls in exactly one of them.
                FormulaData F83 = CLOSE >= REF(CLOSE, 1);
                F83.Name = "Closeup";
                FormulaData F84 = CLOSE < REF(CLOSE, 1);
                F84.Name = "CloseDn";
                // Bar-colour mode selector. DALDARA 1 compares today's Total with yesterday's, and DALDARA
                // 2..21 test the single-period flag A(DALDARA-1), so DALDARA 2 reads A1 (the 4-bar count)
                // and DALDARA 21 reads A20 (the 80-bar count). Any other value, including the default
                // range end 0, makes all four of these series NaN, which leaves the bar unpainted.
                FormulaData F85 = IF(DALDARA == 1 & F81 < REF(F81, 1) & F83, STOCK, IF(DALDARA == 2 & F61 == 0 & F83, STOCK, IF(DALDARA == 3 & F62 == 0 & F83, STOCK, IF(DALDARA == 4 & F63 == 0 & F83, STOCK, IF(DALDARA == 5 & F64 == 0 & F83, STOCK, IF(DALDARA == 6 & F65 == 0 & F83, STOCK, IF(DALDARA == 7 & F66 == 0 & F83, STOCK, IF(DALDARA == 8 & F67 == 0 & F83, STOCK, IF(DALDARA == 9 & F68 == 0 & F83, STOCK, IF(DALDARA == 10 & F69 == 0 & F83, STOCK, IF(DALDARA == 11 & F70 == 0 & F83, STOCK, IF(DALDARA == 12 & F71 == 0 & F83, STOCK, IF(DALDARA == 13 & F72 == 0 & F83, STOCK, IF(DALDARA == 14 & F73 == 0 & F83, STOCK, IF(DALDARA == 15 & F74 == 0 & F83, STOCK, IF(DALDARA == 16 & F75 == 0 & F83, STOCK, IF(DALDARA == 17 & F76 == 0 & F83, STOCK, IF(DALDARA == 18 & F77 == 0 & F83, STOCK, IF(DALDARA == 19 & F78 == 0 & F83, STOCK, IF(DALDARA == 20 & F79 == 0 & F83, STOCK, IF(DALDARA == 21 & F80 == 0 & F83, STOCK, double.NaN)))))))))))))))))))));
                // The four series split a mode's bars by trend and by close direction: AA1 is
                // bearish with an up close, AA2 bearish with a down close, AA3 bullish with an up
                // close and AA4 bullish with a down close. The trend tests (< against >=, 0
                // against 1) are complementary, and so are the close tests, so a bar lands in at
                // most one series.
                F85.Name = "AA1";
                // The attribute string sets the width and the brush/colour pair. In every colour
                // series, a white brush marks an up close and a filled brush of the pen colour
                // marks a down close.
                F85.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
                FormulaData F86 = IF(DALDARA == 1 & F81 < REF(F81, 1) & F84, STOCK, IF(DALDARA == 2 & F61 == 0 & F84, STOCK, IF(DALDARA == 3 & F62 == 0 & F84, STOCK, IF(DALDARA == 4 & F63 == 0 & F84, STOCK, IF(DALDARA == 5 & F64 == 0 & F84, STOCK, IF(DALDARA == 6 & F65 == 0 & F84, STOCK, IF(DALDARA == 7 & F66 == 0 & F84, STOCK, IF(DALDARA == 8 & F67 == 0 & F84, STOCK, IF(DALDARA == 9 & F68 == 0 & F84, STOCK, IF(DALDARA == 10 & F69 == 0 & F84, STOCK, IF(DALDARA == 11 & F70 == 0 & F84, STOCK, IF(DALDARA == 12 & F71 == 0 & F84, STOCK, IF(DALDARA == 13 & F72 == 0 & F84, STOCK, IF(DALDARA == 14 & F73 == 0 & F84, STOCK, IF(DALDARA == 15 & F74 == 0 & F84, STOCK, IF(DALDARA == 16 & F75 == 0 & F84, STOCK, IF(DALDARA == 17 & F76 == 0 & F84, STOCK, IF(DALDARA == 18 & F77 == 0 & F84, STOCK, IF(DALDARA == 19 & F78 == 0 & F84, STOCK, IF(DALDARA == 20 & F79 == 0 & F84, STOCK, IF(DALDARA == 21 & F80 == 0 & F84, STOCK, double.NaN)))))))))))))))))))));
                F86.Name = "AA2";
                F86.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
                // For DALDARA 1, a Total equal to the previous bar's counts as bullish, because
                // AA3 and AA4 use >=.
                FormulaData F87 = IF(DALDARA == 1 & F81 >= REF(F81, 1) & F83, STOCK, IF(DALDARA == 2 & F61 == 1 & F83, STOCK, IF(DALDARA == 3 & F62 == 1 & F83, STOCK, IF(DALDARA == 4 & F63 == 1 & F83, STOCK, IF(DALDARA == 5 & F64 == 1 & F83, STOCK, IF(DALDARA == 6 & F65 == 1 & F83, STOCK, IF(DALDARA == 7 & F66 == 1 & F83, STOCK, IF(DALDARA == 8 & F67 == 1 & F83, STOCK, IF(DALDARA == 9 & F68 == 1 & F83, STOCK, IF(DALDARA == 10 & F69 == 1 & F83, STOCK, IF(DALDARA == 11 & F70 == 1 & F83, STOCK, IF(DALDARA == 12 & F71 == 1 & F83, STOCK, IF(DALDARA == 13 & F72 == 1 & F83, STOCK, IF(DALDARA == 14 & F73 == 1 & F83, STOCK, IF(DALDARA == 15 & F74 == 1 & F83, STOCK, IF(DALDARA == 16 & F75 == 1 & F83, STOCK, IF(DALDARA == 17 & F76 == 1 & F83, STOCK, IF(DALDARA == 18 & F77 == 1 & F83, STOCK, IF(DALDARA == 19 & F78 == 1 & F83, STOCK, IF(DALDARA == 20 & F79 == 1 & F83, STOCK, IF(DALDARA == 21 & F80 == 1 & F83, STOCK, double.NaN)))))))))))))))))))));
                F87.Name = "AA3";
                F87.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                FormulaData F88 = IF(DALDARA == 1 & F81 >= REF(F81, 1) & F84, STOCK, IF(DALDARA == 2 & F61 == 1 & F84, STOCK, IF(DALDARA == 3 & F62 == 1 & F84, STOCK, IF(DALDARA == 4 & F63 == 1 & F84, STOCK, IF(DALDARA == 5 & F64 == 1 & F84, STOCK, IF(DALDARA == 6 & F65 == 1 & F84, STOCK, IF(DALDARA == 7 & F66 == 1 & F84, STOCK, IF(DALDARA == 8 & F67 == 1 & F84, STOCK, IF(DALDARA == 9 & F68 == 1 & F84, STOCK, IF(DALDARA == 10 & F69 == 1 & F84, STOCK, IF(DALDARA == 11 & F70 == 1 & F84, STOCK, IF(DALDARA == 12 & F71 == 1 & F84, STOCK, IF(DALDARA == 13 & F72 == 1 & F84, STOCK, IF(DALDARA == 14 & F73 == 1 & F84, STOCK, IF(DALDARA == 15 & F74 == 1 & F84, STOCK, IF(DALDARA == 16 & F75 == 1 & F84, STOCK, IF(DALDARA == 17 & F76 == 1 & F84, STOCK, IF(DALDARA == 18 & F77 == 1 & F84, STOCK, IF(DALDARA == 19 & F78 == 1 & F84, STOCK, IF(DALDARA == 20 & F79 == 1 & F84, STOCK, IF(DALDARA == 21 & F80 == 1 & F84, STOCK, double.NaN)))))))))))))))))))));
                F88.Name = "AA4";
                F88.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                // DALDARA 22 colours bars by the close against the DD/DD1 span. A close exactly on
                // PLmn, below PLmx, is gold.
                FormulaData F89 = IF(DALDARA == 22 & CLOSE < F37 & F83, STOCK, double.NaN);
                // For example, with DD 101 and DD1 99, PLmn is 99 and PLmx is 101. A close of 98
                // is red, 100 is gold and 101 is blue. When DD equals DD1, the gold case cannot
                // occur and each close is either red or blue.
                F89.Name = "AA5";
                F89.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                FormulaData F90 = IF(DALDARA == 22 & CLOSE < F37 & F84, STOCK, double.NaN);
                F90.Name = "AA6";
                F90.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                // A close exactly on PLmx counts as blue, because these tests use >=.
                FormulaData F91 = IF(DALDARA == 22 & CLOSE >= F36 & F83, STOCK, double.NaN);
                F91.Name = "AA7";
                F91.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                FormulaData F92 = IF(DALDARA == 22 & CLOSE >= F36 & F84, STOCK, double.NaN);
                F92.Name = "AA8";
                F92.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                FormulaData F93 = IF(DALDARA == 22 & CLOSE >= F37 & CLOSE < F36 & F83, STOCK, double.NaN);
                F93.Name = "AA9";
                F93.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                FormulaData F94 = IF(DALDARA == 22 & CLOSE >= F37 & CLOSE < F36 & F84, STOCK, double.NaN);
                F94.Name = "AA10";
                F94.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
                // DALDARA 23 applies the same three-way test against MnTK and MxTK, the Tenkan/Kijun
                // range. A close exactly on MnTK, below MxTK, is gold.
                FormulaData F95 = IF(DALDARA == 23 & CLOSE < F17 & F83, STOCK, double.NaN);
                // For example, with Tenkan 105 and Kijun 102, MnTK is 102 and MxTK is 105. A close
                // of 101 is red, 103 is gold and 105 is blue.
                F95.Name = "AA11";
                F95.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                FormulaData F96 = IF(DALDARA == 23 & CLOSE < F17 & F84, STOCK, double.NaN);
                F96.Name = "AA12";
                F96.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                // A close exactly on MxTK counts as blue, matching the DALDARA 22 rule.
                FormulaData F97 = IF(DALDARA == 23 & CLOSE >= F18 & F83, STOCK, double.NaN);
                F97.Name = "AA13";
                F97.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                FormulaData F98 = IF(DALDARA == 23 & CLOSE >= F18 & F84, STOCK, double.NaN);
                F98.Name = "AA14";
                F98.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                FormulaData F99 = IF(DALDARA == 23 & CLOSE >= F17 & CLOSE < F18 & F83, STOCK, double.NaN);
                F99.Name = "AA15";
                F99.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                FormulaData F100 = IF(DALDARA == 23 & CLOSE >= F17 & CLOSE < F18 & F84, STOCK, double.NaN);
                F100.Name = "AA16";
                F100.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
                // END PZO Total
                SETTEXTVISIBLE(F85, false); // Hide Plot Values
                SETTEXTVISIBLE(F86, false); // Hide Plot Values
                SETTEXTVISIBLE(F87, false); // Hide Plot Values
                SETTEXTVISIBLE(F88, false); // Hide Plot Values
                SETTEXTVISIBLE(F89, false); // Hide Plot Values
                SETTEXTVISIBLE(F90, false); // Hide Plot Values
                SETTEXTVISIBLE(F91, false); // Hide Plot Values
                SETTEXTVISIBLE(F92, false); // Hide Plot Values
                SETTEXTVISIBLE(F93, false); // Hide Plot Values
                SETTEXTVISIBLE(F94, false); // Hide Plot Values
                SETTEXTVISIBLE(F95, false); // Hide Plot Values
                SETTEXTVISIBLE(F96, false); // Hide Plot Values
                SETTEXTVISIBLE(F97, false); // Hide Plot Values
                SETTEXTVISIBLE(F98, false); // Hide Plot Values
                SETTEXTVISIBLE(F99, false); // Hide Plot Values
                SETTEXTVISIBLE(F100, false); // Hide Plot Values
                // Only the series in this array are drawn. The array holds, in order, the bands,
                // the Ichimoku lines, the six Ichimoku fills, DD, DD1 and WD, their two fills, and
                // the sixteen colour series. MID, Base, TR, the PZO lines, the flags and Total are
                // not in it.
                return new FormulaPackage(new FormulaData[] { F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15, F16, F21, F22, F27, F28, F29, F30, F31, F32, F33, F34, F35, F38, F39, F85, F86, F87, F88, F89, F90, F91, F92, F93, F94, F95, F96, F97, F98, F99, F100 }, "");
			}


			/// <summary>
			/// This is the display name "Clouds" that the platform reads through this override.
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
}
