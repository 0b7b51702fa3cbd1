/*
 * Draws a price overlay from the provider's high, low, close and volume series. A typical-price
 * line is smoothed twice and bracketed by eight bands, set at multiples of an averaged ATR above
 * and below it. Next come Tenkan, Kijun and Senkou lines with shaded regions between them, and
 * short typical-price averages. A money-flow term is then turned into sign flags over twenty EMA
 * horizons. The DALDARA field chooses which of these tests colours each price bar. Run reads the
 * fields set from the parameters registered in the constructor and returns only the series listed
 * in its final array.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Weltara_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		
		/// <summary>
		/// Averaging window for the typical price that feeds the band centre. Its default is 60.
		/// </summary>
		public double BBN;
		
		public double P1;
		
		public double P2;
		
		/// <summary>
		/// Window for the Tenkan high/low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		
		/// <summary>
		/// Window for the Kijun midpoint. It also sets the Chikou offset, the Senkou shift and half
		/// the Senkou B window.
		/// </summary>
		public double KIJUNPERIOD;
		
		/// <summary>
		/// Zero blanks the Chikou line. Any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		
		/// <summary>
		/// Selects the bar-colouring rule, from 1 to 23. With the default of 2, bars are coloured
		/// by the sign of the 4-bar EMA of the money-flow term.
		/// </summary>
		public double DALDARA;
		
		/// <summary>
		/// Each AddParam gives the name, then strings that read as the default, the lower bound and
		/// the upper bound. For example, DALDARA defaults to 2 within 0 to 23.
		/// </summary>
		public DALDARA_HK_OB20_Weltara_4_Thru_80_IC_ATR_Bands_PL_Dots()
		{
			base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
			base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
			base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
			base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
			base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
			base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
		}

		/// <summary>
		/// Builds every series from the bar data in one pass. Later series depend on earlier ones:
		/// the bands need baseLine and tr, the fills need the Tenkan/Kijun and Senkou lines, and
		/// the colour rules need the flags, plMn/plMx and mnTK/mxTK. A change to any of these
		/// earlier series therefore also changes what is drawn further down.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first so that H, L, C, V and the functions below read the provider passed
			// in for this run.
			this.DataProvider = DP;
			// Typical price (H+L+C)/3 averaged over BBN bars and shifted one bar back. Each bar
			// therefore uses only earlier bars.
			FormulaData mid = REF(MA((((H + L) + C) / 3.0), BBN), 1);
			mid.Name = "MID";
			mid.SetAttrs("Width3,ColorBlue");
			// A second 60-bar average over mid gives the centre that all eight bands share.
			FormulaData baseLine = MA(mid, 60.0);
			baseLine.Name = "Base";
			FormulaData atrValue = (1 * ATR(10));
			atrValue.Name = "A";
			// The 10-bar ATR averaged over 60 bars sets the band spacing.
			FormulaData tr = MA(atrValue, 60.0);
			tr.Name = "TR";
			// Bands are baseLine plus or minus a multiple of tr. With baseLine 100 and tr 2, UB1
			// to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764,
			// 94.764, 91.5 and 86.3.
			FormulaData ub4 = (baseLine + (6.85 * tr));
			ub4.Name = "UB4";
			ub4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(ub4, false);
			FormulaData ub3 = (baseLine + (4.25 * tr));
			ub3.Name = "UB3";
			ub3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(ub3, false);
			FormulaData ub2 = (baseLine + (2.618 * tr));
			ub2.Name = "UB2";
			ub2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(ub2, false);
			FormulaData ub1 = (baseLine + (1.618 * tr));
			ub1.Name = "UB1";
			ub1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(ub1, false);
			// Plots the centre under its own name and style, between the upper and lower bands.
			FormulaData cen = baseLine.Clone();
			cen.Name = "Cen";
			cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(cen, false);
			FormulaData lb1 = (baseLine - (1.618 * tr));
			lb1.Name = "LB1";
			lb1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(lb1, false);
			FormulaData lb2 = (baseLine - (2.618 * tr));
			lb2.Name = "LB2";
			lb2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(lb2, false);
			FormulaData lb3 = (baseLine - (4.25 * tr));
			lb3.Name = "LB3";
			lb3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(lb3, false);
			FormulaData lb4 = (baseLine - (6.85 * tr));
			lb4.Name = "LB4";
			lb4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(lb4, false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A high of 110
			// and a low of 90 give 100.
			FormulaData tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0);
			tenkan.Name = "Tenkan";
			tenkan.SetAttrs("ColorCyan");
			FormulaData kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0);
			kijun.Name = "Kijun";
			kijun.SetAttrs("ColorMagenta");
			// The condition is a single parameter test, so the whole line is either NaN or the
			// close. The negative offset reads in the direction opposite to REF(C, 1), KIJUNPERIOD
			// bars away.
			FormulaData chikou = IF((CHIKOU_PLT == 0.0), (FormulaData)double.NaN, REF(C, -(KIJUNPERIOD)));
			chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun. These bound the shading and the DALDARA 23
			// tests.
			FormulaData mnTK = MIN(tenkan, kijun);
			mnTK.Name = "MnTK";
			FormulaData mxTK = MAX(tenkan, kijun);
			mxTK.Name = "MxTK";
			FormulaData blTK = (tenkan >= kijun);
			blTK.Name = "BLTK";
			FormulaData brTK = (tenkan < kijun);
			brTK.Name = "BRTK";
			// The Tenkan/Kijun average, shifted KIJUNPERIOD bars back so each bar shows the value
			// from that many bars earlier.
			FormulaData senkouA = REF(((tenkan + kijun) / 2.0), KIJUNPERIOD);
			senkouA.Name = "SenkouA";
			senkouA.SetAttrs("colorBlue");
			// Same midpoint form over twice KIJUNPERIOD bars, 52 with the default of 26, and then
			// shifted like Senkou A.
			FormulaData senkouB = REF(((HHV(H, (2.0 * KIJUNPERIOD)) + LLV(L, (2.0 * KIJUNPERIOD))) / 2.0), KIJUNPERIOD);
			senkouB.Name = "SenkouB";
			senkouB.SetAttrs("Colorred");
			FormulaData mnSAB = MIN(senkouA, senkouB);
			mnSAB.Name = "MnSAB";
			FormulaData mxSAB = MAX(senkouA, senkouB);
			mxSAB.Name = "MxSAB";
			FormulaData blSAB = (senkouA >= senkouB);
			blSAB.Name = "BLSAB";
			FormulaData brSAB = (senkouA < senkouB);
			brSAB.Name = "BRSAB";
			// Shaded only where both Tenkan and Kijun sit above both Senkou lines. fillBelowCloud
			// is the mirror case, and bars where the pairs overlap get neither.
			FormulaData fillAboveCloud = FILLRGN((mnTK > mxSAB), mnTK, mxSAB);
			fillAboveCloud.SetAttrs("Brush#307FFF00");
			FormulaData fillBelowCloud = FILLRGN((mxTK < mnSAB), mxTK, mnSAB);
			fillBelowCloud.SetAttrs("Brush#30F4A460");
			// The up and down cloud fills use strict tests. On a bar where Senkou A equals Senkou
			// B, neither is shaded.
			FormulaData fillCloudUp = FILLRGN((senkouA > senkouB), senkouA, senkouB);
			fillCloudUp.SetAttrs("Brush#300000FF");
			FormulaData fillCloudDown = FILLRGN((senkouB > senkouA), senkouA, senkouB);
			fillCloudDown.SetAttrs("Brush#30FF0000");
			// Tenkan/Kijun shading follows the same strict rule, so equal values leave the bar
			// unshaded.
			FormulaData fillTKUp = FILLRGN((tenkan > kijun), tenkan, kijun);
			fillTKUp.SetAttrs("Brush#3500FFFF");
			FormulaData fillTKDown = FILLRGN((kijun > tenkan), tenkan, kijun);
			fillTKDown.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(tenkan, false);
			SETTEXTVISIBLE(kijun, false);
			SETTEXTVISIBLE(chikou, false);
			SETTEXTVISIBLE(senkouA, false);
			SETTEXTVISIBLE(senkouB, false);
			// The typical price goes through a 3-bar average and is shifted one bar, and DD1 is
			// shifted one more. PLmx and PLmn bound the pair, which DALDARA 22 tests against the
			// close.
			FormulaData dd = REF(MA(((H + L + C) / 3), 3.0), 1);
			dd.Name = "DD";
			dd.SetAttrs("Width2,ColorDarkGreen");
			FormulaData dd1 = REF(dd, 1);
			dd1.Name = "DD1";
			dd1.SetAttrs("Width2,ColorDarkGreen");
			// A 15-bar typical-price average, also shifted one bar. It is plotted but does not
			// enter any colour test.
			FormulaData wd = REF(MA(((H + L + C) / 3), 15.0), 1);
			wd.Name = "WD";
			wd.SetAttrs("Width3,ColorRed");
			FormulaData plMx = MAX(dd, dd1);
			plMx.Name = "PLmx";
			FormulaData plMn = MIN(dd, dd1);
			plMn.Name = "PLmn";
			SETTEXTVISIBLE(dd, false);
			SETTEXTVISIBLE(dd1, false);
			SETTEXTVISIBLE(wd, false);
			// DD against DD1 is DD against its own previous value, so this shading marks where the
			// 3-bar average rose or fell.
			FormulaData fillDDUp = FILLRGN((dd > dd1), dd, dd1);
			fillDDUp.SetAttrs("Brush#5000FF00");
			FormulaData fillDDDown = FILLRGN((dd < dd1), dd, dd1);
			fillDDDown.SetAttrs("Brush#80008000");
			// Bar-by-bar money-flow term: close change over the two-bar high-low range, scaled by
			// half the two-bar volume. With C moving 1 up, a two-bar range of 4 and volumes 100
			// and 200, it is 1/4*300/2 = 37.5. A flat two-bar range gives 0.
			FormulaData cv = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * (V + REF(V, 1))) / 2));
			cv.Name = "A";
			// Each flag is 1 when the EMA of cv over its horizon is zero or above, and 0
			// otherwise. The horizons step by 4, from 4 up to 80.
			FormulaData a1 = IF((EMA(cv, 4.0) >= 0.0), 1, 0);
			a1.Name = "A1";
			FormulaData a2 = IF((EMA(cv, 8.0) >= 0.0), 1, 0);
			a2.Name = "A2";
			FormulaData a3 = IF((EMA(cv, 12.0) >= 0.0), 1, 0);
			a3.Name = "A3";
			FormulaData a4 = IF((EMA(cv, 16.0) >= 0.0), 1, 0);
			a4.Name = "A4";
			FormulaData a5 = IF((EMA(cv, 20.0) >= 0.0), 1, 0);
			a5.Name = "A5";
			FormulaData a6 = IF((EMA(cv, 24.0) >= 0.0), 1, 0);
			a6.Name = "A6";
			FormulaData a7 = IF((EMA(cv, 28.0) >= 0.0), 1, 0);
			a7.Name = "A7";
			FormulaData a8 = IF((EMA(cv, 32.0) >= 0.0), 1, 0);
			a8.Name = "A8";
			FormulaData a9 = IF((EMA(cv, 36.0) >= 0.0), 1, 0);
			a9.Name = "A9";
			FormulaData a10 = IF((EMA(cv, 40.0) >= 0.0), 1, 0);
			a10.Name = "A10";
			FormulaData a11 = IF((EMA(cv, 44.0) >= 0.0), 1, 0);
			a11.Name = "A11";
			FormulaData a12 = IF((EMA(cv, 48.0) >= 0.0), 1, 0);
			a12.Name = "A12";
			FormulaData a13 = IF((EMA(cv, 52.0) >= 0.0), 1, 0);
			a13.Name = "A13";
			FormulaData a14 = IF((EMA(cv, 56.0) >= 0.0), 1, 0);
			a14.Name = "A14";
			FormulaData a15 = IF((EMA(cv, 60.0) >= 0.0), 1, 0);
			a15.Name = "A15";
			FormulaData a16 = IF((EMA(cv, 64.0) >= 0.0), 1, 0);
			a16.Name = "A16";
			FormulaData a17 = IF((EMA(cv, 68.0) >= 0.0), 1, 0);
			a17.Name = "A17";
			FormulaData a18 = IF((EMA(cv, 72.0) >= 0.0), 1, 0);
			a18.Name = "A18";
			FormulaData a19 = IF((EMA(cv, 76.0) >= 0.0), 1, 0);
			a19.Name = "A19";
			FormulaData a20 = IF((EMA(cv, 80.0) >= 0.0), 1, 0);
			a20.Name = "A20";
			// Count of non-negative horizons, from 0 to 20. If only the EMAs over 4 to 24 are
			// negative, that is six flags at 0, so total is 14.
			FormulaData total = (((((((((((((((((((a1 + a2) + a3) + a4) + a5) + a6) + a7) + a8) + a9) + a10) + a11) + a12) + a13) + a14) + a15) + a16) + a17) + a18) + a19) + a20);
			total.Name = "Total";
			total.SetAttrs("Width3,ColorBlack");
			FormulaData totalA = MA(total, 5.0);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width3,ColorRed");
			// Complementary tests: an unchanged close counts as up. They split each colour rule
			// into a white-filled bar and a solid one.
			FormulaData closeUp = (CLOSE >= REF(CLOSE, 1));
			closeUp.Name = "Closeup";
			FormulaData closeDn = (CLOSE < REF(CLOSE, 1));
			closeDn.Name = "CloseDn";
			// DALDARA selects the colouring rule: 1 compares the vote total with the prior bar, 2 to
			// 21 use the flags for horizons 4 to 80 (DALDARA n reads flag n-1), 22 uses the short
			// average lines and 23 uses the Tenkan/Kijun pair. Any other value leaves every bar
			// series NaN, so no bars are coloured.
			FormulaData aa1 = IF(((DALDARA == 1.0) & (total < REF(total, 1)) & closeUp), STOCK, IF(((DALDARA == 2.0) & (a1 == 0.0) & closeUp), STOCK, IF(((DALDARA == 3.0) & (a2 == 0.0) & closeUp), STOCK, IF(((DALDARA == 4.0) & (a3 == 0.0) & closeUp), STOCK, IF(((DALDARA == 5.0) & (a4 == 0.0) & closeUp), STOCK, IF(((DALDARA == 6.0) & (a5 == 0.0) & closeUp), STOCK, IF(((DALDARA == 7.0) & (a6 == 0.0) & closeUp), STOCK, IF(((DALDARA == 8.0) & (a7 == 0.0) & closeUp), STOCK, IF(((DALDARA == 9.0) & (a8 == 0.0) & closeUp), STOCK, IF(((DALDARA == 10.0) & (a9 == 0.0) & closeUp), STOCK, IF(((DALDARA == 11.0) & (a10 == 0.0) & closeUp), STOCK, IF(((DALDARA == 12.0) & (a11 == 0.0) & closeUp), STOCK, IF(((DALDARA == 13.0) & (a12 == 0.0) & closeUp), STOCK, IF(((DALDARA == 14.0) & (a13 == 0.0) & closeUp), STOCK, IF(((DALDARA == 15.0) & (a14 == 0.0) & closeUp), STOCK, IF(((DALDARA == 16.0) & (a15 == 0.0) & closeUp), STOCK, IF(((DALDARA == 17.0) & (a16 == 0.0) & closeUp), STOCK, IF(((DALDARA == 18.0) & (a17 == 0.0) & closeUp), STOCK, IF(((DALDARA == 19.0) & (a18 == 0.0) & closeUp), STOCK, IF(((DALDARA == 20.0) & (a19 == 0.0) & closeUp), STOCK, IF(((DALDARA == 21.0) & (a20 == 0.0) & closeUp), STOCK, (FormulaData)double.NaN)))))))))))))))))))));
			aa1.Name = "AA1";
			// Bearish bars with an up close get a white fill and a dark-red outline. aa2 fills
			// them dark red for down closes.
			aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same chain as aa1 but gated by a down close. For any bar and selector, at most one
			// of aa1 and aa2 holds.
			FormulaData aa2 = IF(((DALDARA == 1.0) & (total < REF(total, 1)) & closeDn), STOCK, IF(((DALDARA == 2.0) & (a1 == 0.0) & closeDn), STOCK, IF(((DALDARA == 3.0) & (a2 == 0.0) & closeDn), STOCK, IF(((DALDARA == 4.0) & (a3 == 0.0) & closeDn), STOCK, IF(((DALDARA == 5.0) & (a4 == 0.0) & closeDn), STOCK, IF(((DALDARA == 6.0) & (a5 == 0.0) & closeDn), STOCK, IF(((DALDARA == 7.0) & (a6 == 0.0) & closeDn), STOCK, IF(((DALDARA == 8.0) & (a7 == 0.0) & closeDn), STOCK, IF(((DALDARA == 9.0) & (a8 == 0.0) & closeDn), STOCK, IF(((DALDARA == 10.0) & (a9 == 0.0) & closeDn), STOCK, IF(((DALDARA == 11.0) & (a10 == 0.0) & closeDn), STOCK, IF(((DALDARA == 12.0) & (a11 == 0.0) & closeDn), STOCK, IF(((DALDARA == 13.0) & (a12 == 0.0) & closeDn), STOCK, IF(((DALDARA == 14.0) & (a13 == 0.0) & closeDn), STOCK, IF(((DALDARA == 15.0) & (a14 == 0.0) & closeDn), STOCK, IF(((DALDARA == 16.0) & (a15 == 0.0) & closeDn), STOCK, IF(((DALDARA == 17.0) & (a16 == 0.0) & closeDn), STOCK, IF(((DALDARA == 18.0) & (a17 == 0.0) & closeDn), STOCK, IF(((DALDARA == 19.0) & (a18 == 0.0) & closeDn), STOCK, IF(((DALDARA == 20.0) & (a19 == 0.0) & closeDn), STOCK, IF(((DALDARA == 21.0) & (a20 == 0.0) & closeDn), STOCK, (FormulaData)double.NaN)))))))))))))))))))));
			aa2.Name = "AA2";
			aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The bullish tests mirror the bearish ones (>= against <, 1 against 0), so each bar
			// lands in exactly one of aa1 to aa4 while DALDARA is 1 to 21 and its inputs are defined.
			FormulaData aa3 = IF(((DALDARA == 1.0) & (total >= REF(total, 1)) & closeUp), STOCK, IF(((DALDARA == 2.0) & (a1 == 1) & closeUp), STOCK, IF(((DALDARA == 3.0) & (a2 == 1) & closeUp), STOCK, IF(((DALDARA == 4.0) & (a3 == 1) & closeUp), STOCK, IF(((DALDARA == 5.0) & (a4 == 1) & closeUp), STOCK, IF(((DALDARA == 6.0) & (a5 == 1) & closeUp), STOCK, IF(((DALDARA == 7.0) & (a6 == 1) & closeUp), STOCK, IF(((DALDARA == 8.0) & (a7 == 1) & closeUp), STOCK, IF(((DALDARA == 9.0) & (a8 == 1) & closeUp), STOCK, IF(((DALDARA == 10.0) & (a9 == 1) & closeUp), STOCK, IF(((DALDARA == 11.0) & (a10 == 1) & closeUp), STOCK, IF(((DALDARA == 12.0) & (a11 == 1) & closeUp), STOCK, IF(((DALDARA == 13.0) & (a12 == 1) & closeUp), STOCK, IF(((DALDARA == 14.0) & (a13 == 1) & closeUp), STOCK, IF(((DALDARA == 15.0) & (a14 == 1) & closeUp), STOCK, IF(((DALDARA == 16.0) & (a15 == 1) & closeUp), STOCK, IF(((DALDARA == 17.0) & (a16 == 1) & closeUp), STOCK, IF(((DALDARA == 18.0) & (a17 == 1) & closeUp), STOCK, IF(((DALDARA == 19.0) & (a18 == 1) & closeUp), STOCK, IF(((DALDARA == 20.0) & (a19 == 1) & closeUp), STOCK, IF(((DALDARA == 21.0) & (a20 == 1) & closeUp), STOCK, (FormulaData)double.NaN)))))))))))))))))))));
			// DALDARA 1 here tests that total did not fall from the prior bar. For 2 to 21 it
			// tests that the chosen flag is 1.
			aa3.Name = "AA3";
			aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Down-close counterpart of aa3, filled blue.
			FormulaData aa4 = IF(((DALDARA == 1.0) & (total >= REF(total, 1)) & closeDn), STOCK, IF(((DALDARA == 2.0) & (a1 == 1) & closeDn), STOCK, IF(((DALDARA == 3.0) & (a2 == 1) & closeDn), STOCK, IF(((DALDARA == 4.0) & (a3 == 1) & closeDn), STOCK, IF(((DALDARA == 5.0) & (a4 == 1) & closeDn), STOCK, IF(((DALDARA == 6.0) & (a5 == 1) & closeDn), STOCK, IF(((DALDARA == 7.0) & (a6 == 1) & closeDn), STOCK, IF(((DALDARA == 8.0) & (a7 == 1) & closeDn), STOCK, IF(((DALDARA == 9.0) & (a8 == 1) & closeDn), STOCK, IF(((DALDARA == 10.0) & (a9 == 1) & closeDn), STOCK, IF(((DALDARA == 11.0) & (a10 == 1) & closeDn), STOCK, IF(((DALDARA == 12.0) & (a11 == 1) & closeDn), STOCK, IF(((DALDARA == 13.0) & (a12 == 1) & closeDn), STOCK, IF(((DALDARA == 14.0) & (a13 == 1) & closeDn), STOCK, IF(((DALDARA == 15.0) & (a14 == 1) & closeDn), STOCK, IF(((DALDARA == 16.0) & (a15 == 1) & closeDn), STOCK, IF(((DALDARA == 17.0) & (a16 == 1) & closeDn), STOCK, IF(((DALDARA == 18.0) & (a17 == 1) & closeDn), STOCK, IF(((DALDARA == 19.0) & (a18 == 1) & closeDn), STOCK, IF(((DALDARA == 20.0) & (a19 == 1) & closeDn), STOCK, IF(((DALDARA == 21.0) & (a20 == 1) & closeDn), STOCK, (FormulaData)double.NaN)))))))))))))))))))));
			aa4.Name = "AA4";
			aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 places the close against the DD/DD1 pair. With DD 101 and DD1 99, a close
			// of 98 is red, 100 is gold and 101 or more is blue.
			FormulaData aa5 = IF((DALDARA == 22.0) & (CLOSE < plMn) & closeUp, STOCK, (FormulaData)double.NaN);
			aa5.Name = "AA5";
			aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData aa6 = IF((DALDARA == 22.0) & (CLOSE < plMn) & closeDn, STOCK, (FormulaData)double.NaN);
			aa6.Name = "AA6";
			aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close at or above the higher of the pair is blue, whether the close rose or fell.
			FormulaData aa7 = IF((DALDARA == 22.0) & (CLOSE >= plMx) & closeUp, STOCK, (FormulaData)double.NaN);
			aa7.Name = "AA7";
			aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData aa8 = IF((DALDARA == 22.0) & (CLOSE >= plMx) & closeDn, STOCK, (FormulaData)double.NaN);
			aa8.Name = "AA8";
			aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on plMn, below plMx, is gold. The same rule applies to mnTK in aa11
			// to aa16.
			FormulaData aa9 = IF((DALDARA == 22.0) & (CLOSE >= plMn) & (CLOSE < plMx) & closeUp, STOCK, (FormulaData)double.NaN);
			aa9.Name = "AA9";
			aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData aa10 = IF((DALDARA == 22.0) & (CLOSE >= plMn) & (CLOSE < plMx) & closeDn, STOCK, (FormulaData)double.NaN);
			aa10.Name = "AA10";
			aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 repeats the red, gold and blue split of rule 22, using the lower and
			// upper of Tenkan and Kijun in place of the DD pair.
			FormulaData aa11 = IF((DALDARA == 23.0) & (CLOSE < mnTK) & closeUp, STOCK, (FormulaData)double.NaN);
			aa11.Name = "AA11";
			aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData aa12 = IF((DALDARA == 23.0) & (CLOSE < mnTK) & closeDn, STOCK, (FormulaData)double.NaN);
			aa12.Name = "AA12";
			aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Blue when the close reaches the higher of Tenkan and Kijun.
			FormulaData aa13 = IF((DALDARA == 23.0) & (CLOSE >= mxTK) & closeUp, STOCK, (FormulaData)double.NaN);
			aa13.Name = "AA13";
			aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData aa14 = IF((DALDARA == 23.0) & (CLOSE >= mxTK) & closeDn, STOCK, (FormulaData)double.NaN);
			aa14.Name = "AA14";
			aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold when the close lies between the lower Tenkan/Kijun value, inclusive, and the
			// higher one.
			FormulaData aa15 = IF((DALDARA == 23.0) & (CLOSE >= mnTK) & (CLOSE < mxTK) & closeUp, STOCK, (FormulaData)double.NaN);
			aa15.Name = "AA15";
			aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData aa16 = IF((DALDARA == 23.0) & (CLOSE >= mnTK) & (CLOSE < mxTK) & closeDn, STOCK, (FormulaData)double.NaN);
			aa16.Name = "AA16";
			aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// All sixteen colour series are hidden from the text readout. They only restyle the
			// price bars.
			SETTEXTVISIBLE(aa1, false);
			SETTEXTVISIBLE(aa2, false);
			SETTEXTVISIBLE(aa3, false);
			SETTEXTVISIBLE(aa4, false);
			SETTEXTVISIBLE(aa5, false);
			SETTEXTVISIBLE(aa6, false);
			SETTEXTVISIBLE(aa7, false);
			SETTEXTVISIBLE(aa8, false);
			SETTEXTVISIBLE(aa9, false);
			SETTEXTVISIBLE(aa10, false);
			SETTEXTVISIBLE(aa11, false);
			SETTEXTVISIBLE(aa12, false);
			SETTEXTVISIBLE(aa13, false);
			SETTEXTVISIBLE(aa14, false);
			SETTEXTVISIBLE(aa15, false);
			SETTEXTVISIBLE(aa16, false);
			// Only these series are returned. The intermediate mid, baseLine, tr, cv and flag
			// series help compute them but are not part of the package.
			FormulaData[] fdarray = new FormulaData[]
			{
				ub4,
				ub3,
				ub2,
				ub1,
				cen,
				lb1,
				lb2,
				lb3,
				lb4,
				tenkan,
				kijun,
				chikou,
				senkouA,
				senkouB,
				fillAboveCloud,
				fillBelowCloud,
				fillCloudUp,
				fillCloudDown,
				fillTKUp,
				fillTKDown,
				dd,
				dd1,
				wd,
				fillDDUp,
				fillDDDown,
				aa1,
				aa2,
				aa3,
				aa4,
				aa5,
				aa6,
				aa7,
				aa8,
				aa9,
				aa10,
				aa11,
				aa12,
				aa13,
				aa14,
				aa15,
				aa16
			};
			return new FormulaPackage(fdarray, "");
		}

		/// <summary>
		/// Display name returned for this formula.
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
