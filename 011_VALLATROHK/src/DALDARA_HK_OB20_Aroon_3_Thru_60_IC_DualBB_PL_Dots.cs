/*
 * Draws a price-chart overlay from several parts: two volatility bands around a lagged
 * typical-price average, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded
 * regions, two short typical-price averages, and coloured price bars. The constructor declares
 * eight numeric parameters, and Run reads the matching fields as plain doubles. Run builds every
 * series from the bound data provider and returns them together in one FormulaPackage. The DALDARA
 * value picks the bar-colouring rule. Mode 1 uses the change in a 0 to 100 score built from twenty
 * Aroon up/down comparisons, 2 to 21 each use one Aroon period, 22 uses the DD/DD1 pair and 23
 * uses the Tenkan/Kijun pair.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Aroon_3_Thru_60_IC_DualBB_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads these fields directly: BBN1 and BBN2 are averaging lengths, PZ1 and PZ2 are
		/// band-width multipliers, TENKANPERIOD and KIJUNPERIOD are look-back lengths, CHIKOU_PLT
		/// is a 0/1 switch and DALDARA selects the bar-colouring mode.
		/// </summary>
		public double BBN2;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		public double BBN1;

		/// <summary>
		/// Each AddParam call passes a name, a default and what reads as a lower and upper bound as
		/// strings, for example BBN2 defaults to 60 within 10 to 100, and Pz1 defaults to 1 within
		/// .8 to 3.
		/// </summary>
		public DALDARA_HK_OB20_Aroon_3_Thru_60_IC_DualBB_PL_Dots() : base()
		{
			base.AddParam("BBN2", "60", "10", "100", "", FormulaParamType.IGNORED);
			base.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.IGNORED);
			base.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.IGNORED);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.IGNORED);
			base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.IGNORED);
			base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.IGNORED);
			base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.IGNORED);
			base.AddParam("BBN1", "20", "10", "100", "", FormulaParamType.IGNORED);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base before any price series such as H, L or C is read
			// below.
			base.DataProvider = DP;
			FormulaData temp1;
			// Typical price (H+L+C)/3 is averaged over BBN1 bars and shifted back one bar. With
			// the default BBN1 of 20, the value on a bar is the 20-bar average that ended on the
			// previous bar.
			FormulaData mid1 = REF(MA((((H + L) + C) / 3), BBN1), 1);
			mid1.Name = "MID1";
			mid1.SetAttrs("Width3,ColorBrown");
			// The first band uses PZ2 (default 2) with the population deviation of CLOSE over
			// BBN1. For example, mid1 = 100 and a deviation of 1.5 give HL1 = 103 and LL1 = 97.
			FormulaData up1 = (mid1 + (PZ2 * STDP(CLOSE, BBN1)));
			up1.Name = "HL1";
			up1.SetAttrs("Width2,ColorDarkOrange");
			FormulaData down1 = (mid1 - (PZ2 * STDP(CLOSE, BBN1)));
			down1.Name = "LL1";
			down1.SetAttrs("Width2,ColorDarkOrange");

			FormulaData mid2 = REF(MA((((H + L) + C) / 3), BBN2), 1);
			mid2.Name = "MID2";
			mid2.SetAttrs("Width3,ColorBlue");
			// The second band has two widths: HL2/LL2 use PZ1 (default 1) and HL22/LL22 use PZ2
			// (default 2), both with the deviation over BBN2 (default 60).
			FormulaData up2 = (mid2 + (PZ1 * STDP(CLOSE, BBN2)));
			up2.Name = "HL2";
			up2.SetAttrs("Width2,ColorBlack");
			FormulaData down2 = (mid2 - (PZ1 * STDP(CLOSE, BBN2)));
			down2.Name = "LL2";
			down2.SetAttrs("Width2,ColorBlack");
			FormulaData up22 = (mid2 + (PZ2 * STDP(CLOSE, BBN2)));
			up22.Name = "HL22";
			up22.SetAttrs("Width2,ColorBlack");
			FormulaData down22 = (mid2 - (PZ2 * STDP(CLOSE, BBN2)));
			down22.Name = "LL22";
			down22.SetAttrs("Width2,ColorBlack");
			base.SETTEXTVISIBLE(mid1, false);
			base.SETTEXTVISIBLE(up1, false);
			base.SETTEXTVISIBLE(down1, false);
			base.SETTEXTVISIBLE(mid2, false);
			base.SETTEXTVISIBLE(up2, false);
			base.SETTEXTVISIBLE(down2, false);
			base.SETTEXTVISIBLE(up22, false);
			base.SETTEXTVISIBLE(down22, false);

			// Grey shading is drawn only on bars where the shorter band's outer edge pokes beyond
			// the longer band's PZ2 edge, above in filg1 and below in filg2.
			FormulaData filg1 = base.FILLRGN((up1 > up22), up1, up22);
			filg1.SetAttrs("Brush#45A9A9A9");
			FormulaData filg2 = base.FILLRGN((down1 < down22), down1, down22);
			filg2.SetAttrs("Brush#45A9A9A9");

			// Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
			// their look-back. For example, a 9-bar high of 110 and low of 100 give a Tenkan of
			// 105.
			FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// With CHIKOU_PLT at its default 0 every bar is NaN, so no Chikou line is drawn. Any
			// other value uses the close shifted by the negated Kijun period, the opposite
			// direction from the Senkou shift.
			FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// mnTK and mxTK are the lower and higher of Tenkan and Kijun on each bar. They feed
			// the filg3/filg4 shading and the DALDARA 23 bar colouring.
			FormulaData mnTK = MIN(new FormulaData[]{Tenkan,Kijun});
			mnTK.Name = "MnTK";
			FormulaData mxTK = MAX(new FormulaData[]{Tenkan,Kijun});
			mxTK.Name = "MxTK";
			FormulaData blTK = (Tenkan >= Kijun);
			blTK.Name = "BLTK";
			FormulaData brTK = (Tenkan < Kijun);
			brTK.Name = "BRTK";
			// SenkouA is the Tenkan/Kijun average shifted by KIJUNPERIOD bars, 26 by default.
			FormulaData SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB takes the high/low midpoint over twice the Kijun period (52 bars by default)
			// and applies the same KIJUNPERIOD shift as SenkouA.
			FormulaData SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData mnSAB = MIN(new FormulaData[]{SenkouA,SenkouB});
			mnSAB.Name = "MnSAB";
			FormulaData mxSAB = MAX(new FormulaData[]{SenkouA,SenkouB});
			mxSAB.Name = "MxSAB";
			FormulaData blSAB = (SenkouA >= SenkouB);
			blSAB.Name = "BLSAB";
			FormulaData brSAB = (SenkouA < SenkouB);
			brSAB.Name = "BRSAB";
			// filg3 shades green where even the lower of Tenkan/Kijun sits above the top of the
			// Senkou pair. filg4 shades sandy where even the higher one sits below the bottom of
			// the pair.
			FormulaData filg3 = base.FILLRGN((mnTK > mxSAB), mnTK, mxSAB);
			filg3.SetAttrs("Brush#307FFF00");
			FormulaData filg4 = base.FILLRGN((mxTK < mnSAB), mxTK, mnSAB);
			filg4.SetAttrs("Brush#30F4A460");
			// filg5 and filg6 pass the same two edges. Only the condition decides which colour
			// fills the gap: blue while SenkouA leads and red while SenkouB leads. On equal values
			// neither fills.
			FormulaData filg5 = base.FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			filg5.SetAttrs("Brush#300000FF");
			FormulaData filg6 = base.FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			filg6.SetAttrs("Brush#30FF0000");
			// The same scheme is used for Tenkan against Kijun: cyan when Tenkan is higher,
			// magenta when Kijun is higher.
			FormulaData filg7 = base.FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			filg7.SetAttrs("Brush#3500FFFF");
			FormulaData filg8 = base.FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			filg8.SetAttrs("Brush#30FF00FF");
			base.SETTEXTVISIBLE(Tenkan, false);
			base.SETTEXTVISIBLE(Kijun, false);
			base.SETTEXTVISIBLE(Chikou, false);
			base.SETTEXTVISIBLE(SenkouA, false);
			base.SETTEXTVISIBLE(SenkouB, false);

			// Three-bar typical-price average lagged one bar; DD1 lags it a second bar, and
			// PLmx/PLmn bound the pair for DALDARA mode 22.
			FormulaData DD = REF(MA((((H + L) + C) / 3), 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is a 15-bar typical-price average, lagged one bar like DD. It is drawn but not
			// used by any colouring rule.
			FormulaData WD = REF(MA((((H + L) + C) / 3), 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(new FormulaData[]{DD,DD1});
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(new FormulaData[]{DD,DD1});
			PLmn.Name = "PLmn";
			base.SETTEXTVISIBLE(DD, false);
			base.SETTEXTVISIBLE(DD1, false);
			base.SETTEXTVISIBLE(WD, false);
			// The DD/DD1 gap is shaded light green while DD rises and dark green while it falls.
			// On a bar where DD equals DD1 there is no fill.
			FormulaData filg9 = base.FILLRGN((DD > DD1), DD, DD1);
			filg9.SetAttrs("Brush#5000FF00");
			FormulaData filg10 = base.FILLRGN((DD < DD1), DD, DD1);
			filg10.SetAttrs("Brush#80008000");

			// Each A flag is 1 when Aroon up is at least Aroon down for its period, otherwise 0.
			// The periods run from 3 to 60 in steps of 3, so A(k) uses period 3k.
			FormulaData A1 = IF(((base.FML("Aroon(3)[UP]") - base.FML("Aroon(3)[DOWN]")) >= 0), 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(((base.FML("Aroon(6)[UP]") - base.FML("Aroon(6)[DOWN]")) >= 0), 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(((base.FML("Aroon(9)[UP]") - base.FML("Aroon(9)[DOWN]")) >= 0), 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(((base.FML("Aroon(12)[UP]") - base.FML("Aroon(12)[DOWN]")) >= 0), 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(((base.FML("Aroon(15)[UP]") - base.FML("Aroon(15)[DOWN]")) >= 0), 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(((base.FML("Aroon(18)[UP]") - base.FML("Aroon(18)[DOWN]")) >= 0), 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(((base.FML("Aroon(21)[UP]") - base.FML("Aroon(21)[DOWN]")) >= 0), 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(((base.FML("Aroon(24)[UP]") - base.FML("Aroon(24)[DOWN]")) >= 0), 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(((base.FML("Aroon(27)[UP]") - base.FML("Aroon(27)[DOWN]")) >= 0), 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(((base.FML("Aroon(30)[UP]") - base.FML("Aroon(30)[DOWN]")) >= 0), 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(((base.FML("Aroon(33)[UP]") - base.FML("Aroon(33)[DOWN]")) >= 0), 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(((base.FML("Aroon(36)[UP]") - base.FML("Aroon(36)[DOWN]")) >= 0), 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(((base.FML("Aroon(39)[UP]") - base.FML("Aroon(39)[DOWN]")) >= 0), 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(((base.FML("Aroon(42)[UP]") - base.FML("Aroon(42)[DOWN]")) >= 0), 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(((base.FML("Aroon(45)[UP]") - base.FML("Aroon(45)[DOWN]")) >= 0), 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(((base.FML("Aroon(48)[UP]") - base.FML("Aroon(48)[DOWN]")) >= 0), 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(((base.FML("Aroon(51)[UP]") - base.FML("Aroon(51)[DOWN]")) >= 0), 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(((base.FML("Aroon(54)[UP]") - base.FML("Aroon(54)[DOWN]")) >= 0), 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(((base.FML("Aroon(57)[UP]") - base.FML("Aroon(57)[DOWN]")) >= 0), 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(((base.FML("Aroon(60)[UP]") - base.FML("Aroon(60)[DOWN]")) >= 0), 1, 0);
			A20.Name = "A20";
			// Twenty 0/1 flags times 5 give a score from 0 to 100. For example, 13 bullish periods
			// give Total = 65. DALDARA 1 reacts only to whether this score fell from the previous
			// bar.
			FormulaData Total = ((((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20) * 5);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			temp1 = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0));
			temp1.Name = "BSL";
			// Closeup and CloseDn cover the two cases without overlap: a close equal to the prior
			// close counts as up.
			FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
			Closeup.Name = "Closeup";
			FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
			CloseDn.Name = "CloseDn";
			// Bar colouring is split over AA1..AA16 by close direction: Closeup includes an
			// unchanged close, so an equal close always draws hollow (white brush) rather than
			// filled. Only one DALDARA mode fires per run; any value outside 1..23, including the
			// default range floor 0, draws no coloured bars.
			FormulaData AA1 = IF((((DALDARA == 1) & (Total < REF(Total, 1))) & Closeup), STOCK, IF((((DALDARA == 2) & (A1 == 0)) & Closeup), STOCK, IF((((DALDARA == 3) & (A2 == 0)) & Closeup), STOCK, IF((((DALDARA == 4) & (A3 == 0)) & Closeup), STOCK, IF((((DALDARA == 5) & (A4 == 0)) & Closeup), STOCK, IF((((DALDARA == 6) & (A5 == 0)) & Closeup), STOCK, IF((((DALDARA == 7) & (A6 == 0)) & Closeup), STOCK, IF((((DALDARA == 8) & (A7 == 0)) & Closeup), STOCK, IF((((DALDARA == 9) & (A8 == 0)) & Closeup), STOCK, IF((((DALDARA == 10) & (A9 == 0)) & Closeup), STOCK, IF((((DALDARA == 11) & (A10 == 0)) & Closeup), STOCK, IF((((DALDARA == 12) & (A11 == 0)) & Closeup), STOCK, IF((((DALDARA == 13) & (A12 == 0)) & Closeup), STOCK, IF((((DALDARA == 14) & (A13 == 0)) & Closeup), STOCK, IF((((DALDARA == 15) & (A14 == 0)) & Closeup), STOCK, IF((((DALDARA == 16) & (A15 == 0)) & Closeup), STOCK, IF((((DALDARA == 17) & (A16 == 0)) & Closeup), STOCK, IF((((DALDARA == 18) & (A17 == 0)) & Closeup), STOCK, IF((((DALDARA == 19) & (A18 == 0)) & Closeup), STOCK, IF((((DALDARA == 20) & (A19 == 0)) & Closeup), STOCK, IF((((DALDARA == 21) & (A20 == 0)) & Closeup), STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			// The white brush with a dark red outline draws the bar hollow. AA2 below fills it
			// dark red for the down-close case.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// From mode 2 on, mode k reads flag A(k-1). For example, the default 2 tests Aroon(3),
			// 11 tests Aroon(30) and 21 tests Aroon(60). Because DALDARA holds one value, at most
			// one branch of the nested IFs can match.
			FormulaData AA2 = IF((((DALDARA == 1) & (Total < REF(Total, 1))) & CloseDn), STOCK, IF((((DALDARA == 2) & (A1 == 0)) & CloseDn), STOCK, IF((((DALDARA == 3) & (A2 == 0)) & CloseDn), STOCK, IF((((DALDARA == 4) & (A3 == 0)) & CloseDn), STOCK, IF((((DALDARA == 5) & (A4 == 0)) & CloseDn), STOCK, IF((((DALDARA == 6) & (A5 == 0)) & CloseDn), STOCK, IF((((DALDARA == 7) & (A6 == 0)) & CloseDn), STOCK, IF((((DALDARA == 8) & (A7 == 0)) & CloseDn), STOCK, IF((((DALDARA == 9) & (A8 == 0)) & CloseDn), STOCK, IF((((DALDARA == 10) & (A9 == 0)) & CloseDn), STOCK, IF((((DALDARA == 11) & (A10 == 0)) & CloseDn), STOCK, IF((((DALDARA == 12) & (A11 == 0)) & CloseDn), STOCK, IF((((DALDARA == 13) & (A12 == 0)) & CloseDn), STOCK, IF((((DALDARA == 14) & (A13 == 0)) & CloseDn), STOCK, IF((((DALDARA == 15) & (A14 == 0)) & CloseDn), STOCK, IF((((DALDARA == 16) & (A15 == 0)) & CloseDn), STOCK, IF((((DALDARA == 17) & (A16 == 0)) & CloseDn), STOCK, IF((((DALDARA == 18) & (A17 == 0)) & CloseDn), STOCK, IF((((DALDARA == 19) & (A18 == 0)) & CloseDn), STOCK, IF((((DALDARA == 20) & (A19 == 0)) & CloseDn), STOCK, IF((((DALDARA == 21) & (A20 == 0)) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Mirror of AA1/AA2 for the bullish side; DALDARA 1 uses >= here, so a flat Total colours
			// the bar blue, not dark red.
			FormulaData AA3 = IF((((DALDARA == 1) & (Total >= REF(Total, 1))) & Closeup), STOCK, IF((((DALDARA == 2) & (A1 == 1)) & Closeup), STOCK, IF((((DALDARA == 3) & (A2 == 1)) & Closeup), STOCK, IF((((DALDARA == 4) & (A3 == 1)) & Closeup), STOCK, IF((((DALDARA == 5) & (A4 == 1)) & Closeup), STOCK, IF((((DALDARA == 6) & (A5 == 1)) & Closeup), STOCK, IF((((DALDARA == 7) & (A6 == 1)) & Closeup), STOCK, IF((((DALDARA == 8) & (A7 == 1)) & Closeup), STOCK, IF((((DALDARA == 9) & (A8 == 1)) & Closeup), STOCK, IF((((DALDARA == 10) & (A9 == 1)) & Closeup), STOCK, IF((((DALDARA == 11) & (A10 == 1)) & Closeup), STOCK, IF((((DALDARA == 12) & (A11 == 1)) & Closeup), STOCK, IF((((DALDARA == 13) & (A12 == 1)) & Closeup), STOCK, IF((((DALDARA == 14) & (A13 == 1)) & Closeup), STOCK, IF((((DALDARA == 15) & (A14 == 1)) & Closeup), STOCK, IF((((DALDARA == 16) & (A15 == 1)) & Closeup), STOCK, IF((((DALDARA == 17) & (A16 == 1)) & Closeup), STOCK, IF((((DALDARA == 18) & (A17 == 1)) & Closeup), STOCK, IF((((DALDARA == 19) & (A18 == 1)) & Closeup), STOCK, IF((((DALDARA == 20) & (A19 == 1)) & Closeup), STOCK, IF((((DALDARA == 21) & (A20 == 1)) & Closeup), STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// For modes 1 to 21, the two conditions on Total or on the flag, and Closeup against
			// CloseDn, are each mutually exclusive. At most one of AA1 to AA4 is set on a bar.
			FormulaData AA4 = IF((((DALDARA == 1) & (Total >= REF(Total, 1))) & CloseDn), STOCK, IF((((DALDARA == 2) & (A1 == 1)) & CloseDn), STOCK, IF((((DALDARA == 3) & (A2 == 1)) & CloseDn), STOCK, IF((((DALDARA == 4) & (A3 == 1)) & CloseDn), STOCK, IF((((DALDARA == 5) & (A4 == 1)) & CloseDn), STOCK, IF((((DALDARA == 6) & (A5 == 1)) & CloseDn), STOCK, IF((((DALDARA == 7) & (A6 == 1)) & CloseDn), STOCK, IF((((DALDARA == 8) & (A7 == 1)) & CloseDn), STOCK, IF((((DALDARA == 9) & (A8 == 1)) & CloseDn), STOCK, IF((((DALDARA == 10) & (A9 == 1)) & CloseDn), STOCK, IF((((DALDARA == 11) & (A10 == 1)) & CloseDn), STOCK, IF((((DALDARA == 12) & (A11 == 1)) & CloseDn), STOCK, IF((((DALDARA == 13) & (A12 == 1)) & CloseDn), STOCK, IF((((DALDARA == 14) & (A13 == 1)) & CloseDn), STOCK, IF((((DALDARA == 15) & (A14 == 1)) & CloseDn), STOCK, IF((((DALDARA == 16) & (A15 == 1)) & CloseDn), STOCK, IF((((DALDARA == 17) & (A16 == 1)) & CloseDn), STOCK, IF((((DALDARA == 18) & (A17 == 1)) & CloseDn), STOCK, IF((((DALDARA == 19) & (A18 == 1)) & CloseDn), STOCK, IF((((DALDARA == 20) & (A19 == 1)) & CloseDn), STOCK, IF((((DALDARA == 21) & (A20 == 1)) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 compares the close against the band formed by DD and its one-bar lag. A close
			// exactly on PLmn, below PLmx, is gold.
			FormulaData AA5 = IF((((DALDARA == 22) & (CLOSE < PLmn)) & Closeup), STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF((((DALDARA == 22) & (CLOSE < PLmn)) & CloseDn), STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Mode 22 colours blue once the close reaches the higher of DD and DD1, and red below
			// the lower one (AA5/AA6).
			FormulaData AA7 = IF((((DALDARA == 22) & (CLOSE >= PLmx)) & Closeup), STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF((((DALDARA == 22) & (CLOSE >= PLmx)) & CloseDn), STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// ; the edges are owned by AA5/AA6 (below PLmn) and AA7/AA8 (at or above PLmx).
			FormulaData AA9 = IF(((((DALDARA == 22) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & Closeup), STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(((((DALDARA == 22) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & CloseDn), STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 repeats the DALDARA 22 scheme using the Tenkan/Kijun band in place of DD/DD1,
			// with the same rule at a close exactly equal to mnTK.
			FormulaData AA11 = IF((((DALDARA == 23) & (CLOSE < mnTK)) & Closeup), STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF((((DALDARA == 23) & (CLOSE < mnTK)) & CloseDn), STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Mode 23 colours blue at or above the higher of Tenkan and Kijun. AA11/AA12 colour
			// red below the lower one.
			FormulaData AA13 = IF((((DALDARA == 23) & (CLOSE >= mxTK)) & Closeup), STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF((((DALDARA == 23) & (CLOSE >= mxTK)) & CloseDn), STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When Tenkan equals Kijun, mnTK equals mxTK and no gold bar can appear on that bar.
			FormulaData AA15 = IF(((((DALDARA == 23) & (CLOSE >= mnTK)) & (CLOSE < mxTK)) & Closeup), STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(((((DALDARA == 23) & (CLOSE >= mnTK)) & (CLOSE < mxTK)) & CloseDn), STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Every coloured-bar series has its text hidden, as the bands, Ichimoku lines and
			// DD/DD1/WD lines do above.
			base.SETTEXTVISIBLE(AA1, false);
			base.SETTEXTVISIBLE(AA2, false);
			base.SETTEXTVISIBLE(AA3, false);
			base.SETTEXTVISIBLE(AA4, false);
			base.SETTEXTVISIBLE(AA5, false);
			base.SETTEXTVISIBLE(AA6, false);
			base.SETTEXTVISIBLE(AA7, false);
			base.SETTEXTVISIBLE(AA8, false);
			base.SETTEXTVISIBLE(AA9, false);
			base.SETTEXTVISIBLE(AA10, false);
			base.SETTEXTVISIBLE(AA11, false);
			base.SETTEXTVISIBLE(AA12, false);
			base.SETTEXTVISIBLE(AA13, false);
			base.SETTEXTVISIBLE(AA14, false);
			base.SETTEXTVISIBLE(AA15, false);
			base.SETTEXTVISIBLE(AA16, false);

			// Only the series listed here are returned for drawing. Each AA entry is NaN wherever
			// its condition fails, and the AA conditions exclude one another, so at most one
			// coloured bar is drawn per price bar.
			return new FormulaPackage(new FormulaData[]{
				mid1,
				up1,
				down1,
				mid2,
				up2,
				down2,
				up22,
				down22,
				filg1,
				filg2,
				Tenkan,
				Kijun,
				Chikou,
				SenkouA,
				SenkouB,
				filg3,
				filg4,
				filg5,
				filg6,
				filg7,
				filg8,
				DD,
				DD1,
				WD,
				filg9,
				filg10,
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
				AA16}, "");
		}
		public override string LongName
		{
			get
			{
				// The display name is a fixed string and does not depend on any parameter.
				return "Clouds"; 
			}
		}
		public override string Description
		{
			get
			{
				// The description is always empty.
				return "";
			}
		}
	}
}
