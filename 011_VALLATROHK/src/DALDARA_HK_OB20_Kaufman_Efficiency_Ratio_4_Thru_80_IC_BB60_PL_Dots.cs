/*
 * Draws a chart overlay from one bar series: a lagged typical-price average with two pairs of
 * deviation bands, Tenkan and Kijun lines with lagged spans and shaded clouds, a short lagged
 * average pair with its own fill, and sixteen bar-recolouring series. The constructor registers
 * seven parameters, and Run reads the matching public fields while building every series from the
 * provider it is given. Twenty efficiency ratios over windows of 4 to 80 bars become 0/1 flags and
 * a count. The DALDARA mode then picks which flag, the change in the count, or a price envelope
 * decides each bar's colour. Series that only feed those decisions are named but not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		
		/// <summary>
		/// Length of the typical-price average and of the close deviation behind all four bands.
		/// REF shifts only the average, so the deviation still includes the current bar.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of the population standard deviation for the inner bands HL and LL. The
		/// default is 1.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier for the outer bands HL2 and LL2. With the default of 2 they sit twice as far
		/// from MID as the inner pair.
		/// </summary>
		public double P2;
		public double TENKANPERIOD;
		/// <summary>
		/// Besides the Kijun window, this sets the lag of both spans, half of the Senkou B window,
		/// and the Chikou offset.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Only zero versus non-zero matters: zero makes the whole Chikou series NaN.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared by exact equality with 1 to 23 in the AA conditions, so a fractional value
		/// matches no mode.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Each AddParam passes name, default, lower and upper bound as strings; the DALDARA line
		/// shows the same pattern with its 0 to 23 range.
		/// </summary>
		public DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_4_Thru_80_IC_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.SHORTPERIOD);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.SHORTPERIOD);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.SHORTPERIOD);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.SHORTPERIOD);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.SHORTPERIOD);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.SHORTPERIOD);
			// DALDARA picks the colouring mode, from 0 to 23. Mode 0 matches no rule, so no bar is
			// recoloured.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.SHORTPERIOD);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before anything else, so every series below is computed over this provider's
			// bars.
			DataProvider = DP;
			// Typical price (H+L+C)/3 is averaged over BBN bars and taken from the prior bar, so
			// the current bar never moves MID. With BBN 60, MID at bar t covers bars t-60 to t-1.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// With P1 1 and a deviation of 2.5, MID 100 gives HL 102.5 and LL 97.5. HL2 and LL2
			// apply P2 the same way.
			FormulaData HL = MID + (P1 * STDP(CLOSE, BBN));
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");

			FormulaData LL = MID - (P1 * STDP(CLOSE, BBN));
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");

			FormulaData HL2 = MID + (P2 * STDP(CLOSE, BBN));
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");

			FormulaData LL2 = MID - (P2 * STDP(CLOSE, BBN));
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);




			// Midpoint of the highest high and lowest low over TENKANPERIOD bars, current bar
			// included; a high of 12 and a low of 8 give 10.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// REF gets the negated Kijun period here, the opposite direction from the positive
			// offsets used everywhere else. The CHIKOU_PLT test picks NaN for the whole series
			// rather than bar by bar.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			// Element-wise lower and upper of Tenkan and Kijun, used by the two outer cloud fills
			// and by mode 23.
			FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
			MxTK.Name = "MxTK";

			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";

			// Span A is the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier; with 26, bar t
			// shows the value computed at t-26.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// Span B doubles the look-back to 2 * KIJUNPERIOD (52 by default) before applying the
			// same KIJUNPERIOD lag.
			FormulaData SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD))) + (LLV(L, (2 * KIJUNPERIOD)))) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			// Element-wise bounds of the two spans, so the fills below need not know which span is
			// on top.
			FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
			MxSAB.Name = "MxSAB";

			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";

			///// New Clouds

			FormulaData fillRed = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			// fillRed shades bars where both Tenkan and Kijun sit above both spans (MnTK > MxSAB),
			// from the top of the spans up to the lower of the pair. fillGreen below is the mirror
			// case, with both lines under both spans.
			fillRed.SetAttrs("Brush#307FFF00");

			FormulaData fillGreen = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			fillGreen.SetAttrs("Brush#30F4A460");

			// The span fills use strict comparisons, so on bars where the spans are equal neither
			// is shaded. The Tenkan/Kijun fills behave the same way.
			FormulaData fillBlueDark = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			fillBlueDark.SetAttrs("Brush#300000FF");

			FormulaData fillPoomDark = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			fillPoomDark.SetAttrs("Brush#30FF0000");

			FormulaData FillBlueLight = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			FillBlueLight.SetAttrs("Brush#3500FFFF");

			FormulaData FillRedLight = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			FillRedLight.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// 3-bar typical-price average taken from the prior bar, covering t-3 to t-1. DD1
			// shifts it one more bar, covering t-4 to t-2, so the pair shows whether this short
			// average rose.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			// 15-bar typical-price average from the prior bar, drawn only; no condition reads it.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");


			// Upper and lower of DD and DD1, the envelope that mode 22 compares each close with.
			FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// One brush fills while DD is above DD1 and the other while it is below; equal values
			// fill nothing.
			FormulaData fillGreenD = FILLRGN((DD > DD1), DD, DD1);
			fillGreenD.SetAttrs("Brush#5000FF00");

			FormulaData fillYellowD = FILLRGN((DD < DD1), DD, DD1);
			fillYellowD.SetAttrs("Brush#80008000");

			// Net close change over n bars, with n growing by 4 for each of the twenty windows up
			// to 80. KER20 therefore needs 81 closes before it has data.
			FormulaData Netchg1 = CLOSE - REF(CLOSE, 4);
			Netchg1.Name = "Netchg1";

			// Sum of the last n absolute one-bar close moves, spanning exactly the bars Netchg
			// spans. The net change can never exceed it, so each ratio lies from -1 to 1.
			FormulaData SumChg1 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 4);
			SumChg1.Name = "SumChg1";

			// Closes 10, 11, 10, 11, 12 give Netchg1 2 and SumChg1 4, so KER1 is 0.5; a steady run
			// up gives 1. When every close in the window is equal, both parts are zero.
			FormulaData KER1 = ROUND (Netchg1 / SumChg1, 2);
			KER1.Name = "KER1";

			FormulaData Netchg2 = CLOSE - REF(CLOSE, 8);
			Netchg2.Name = "Netchg2";

			FormulaData SumChg2 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 8);
			SumChg2.Name = "SumChg2";

			FormulaData KER2 = ROUND (Netchg2 / SumChg2, 2);
			KER2.Name = "KER2";

			FormulaData Netchg3 = CLOSE - REF(CLOSE, 12);
			Netchg3.Name = "Netchg3";

			FormulaData SumChg3 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 12);
			SumChg3.Name = "SumChg3";

			FormulaData KER3 = ROUND (Netchg3 / SumChg3, 2);
			KER3.Name = "KER3";

			FormulaData Netchg4 = CLOSE - REF(CLOSE, 16);
			Netchg4.Name = "Netchg4";

			FormulaData SumChg4 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 16);
			SumChg4.Name = "SumChg4";

			FormulaData KER4 = ROUND (Netchg4 / SumChg4, 2);
			KER4.Name = "KER4";

			FormulaData Netchg5 = CLOSE - REF(CLOSE, 20);
			Netchg5.Name = "Netchg5";

			FormulaData SumChg5 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 20);
			SumChg5.Name = "SumChg5";

			FormulaData KER5 = ROUND (Netchg5 / SumChg5, 2);
			KER5.Name = "KER5";

			FormulaData Netchg6 = CLOSE - REF(CLOSE, 24);
			Netchg6.Name = "Netchg6";

			FormulaData SumChg6 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 24);
			SumChg6.Name = "SumChg6";

			FormulaData KER6 = ROUND (Netchg6 / SumChg6, 2);
			KER6.Name = "KER6";

			FormulaData Netchg7 = CLOSE - REF(CLOSE, 28);
			Netchg7.Name = "Netchg7";

			FormulaData SumChg7 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 28);
			SumChg7.Name = "SumChg7";

			FormulaData KER7 = ROUND (Netchg7 / SumChg7, 2);
			KER7.Name = "KER7";

			FormulaData Netchg8 = CLOSE - REF(CLOSE, 32);
			Netchg8.Name = "Netchg8";

			FormulaData SumChg8 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 32);
			SumChg8.Name = "SumChg8";

			FormulaData KER8 = ROUND (Netchg8 / SumChg8, 2);
			KER8.Name = "KER8";

			FormulaData Netchg9 = CLOSE - REF(CLOSE, 36);
			Netchg9.Name = "Netchg9";

			FormulaData SumChg9 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 36);
			SumChg9.Name = "SumChg9";

			FormulaData KER9 = ROUND (Netchg9 / SumChg9, 2);
			KER9.Name = "KER9";

			FormulaData Netchg10 = CLOSE - REF(CLOSE, 40);
			Netchg10.Name = "Netchg10";

			FormulaData SumChg10 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 40);
			SumChg10.Name = "SumChg10";

			FormulaData KER10 = ROUND (Netchg10 / SumChg10, 2);
			KER10.Name = "KER10";

			FormulaData Netchg11 = CLOSE - REF(CLOSE, 44);
			Netchg11.Name = "Netchg11";

			FormulaData SumChg11 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 44);
			SumChg11.Name = "SumChg11";

			FormulaData KER11 = ROUND (Netchg11 / SumChg11, 2);
			KER11.Name = "KER11";

			FormulaData Netchg12 = CLOSE - REF(CLOSE, 48);
			Netchg12.Name = "Netchg12";

			FormulaData SumChg12 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 48);
			SumChg12.Name = "SumChg12";

			FormulaData KER12 = ROUND (Netchg12 / SumChg12, 2);
			KER12.Name = "KER12";

			FormulaData Netchg13 = CLOSE - REF(CLOSE, 52);
			Netchg13.Name = "Netchg13";

			FormulaData SumChg13 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 52);
			SumChg13.Name = "SumChg13";

			FormulaData KER13 = ROUND (Netchg13 / SumChg13, 2);
			KER13.Name = "KER13";

			FormulaData Netchg14 = CLOSE - REF(CLOSE, 56);
			Netchg14.Name = "Netchg14";

			FormulaData SumChg14 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 56);
			SumChg14.Name = "SumChg14";

			FormulaData KER14 = ROUND (Netchg14 / SumChg14, 2);
			KER14.Name = "KER14";

			FormulaData Netchg15 = CLOSE - REF(CLOSE, 60);
			Netchg15.Name = "Netchg15";

			FormulaData SumChg15 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 60);
			SumChg15.Name = "SumChg15";

			FormulaData KER15 = ROUND (Netchg15 / SumChg15, 2);
			KER15.Name = "KER15";

			FormulaData Netchg16 = CLOSE - REF(CLOSE, 64);
			Netchg16.Name = "Netchg16";

			FormulaData SumChg16 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 64);
			SumChg16.Name = "SumChg16";

			FormulaData KER16 = ROUND (Netchg16 / SumChg16, 2);
			KER16.Name = "KER16";

			FormulaData Netchg17 = CLOSE - REF(CLOSE, 68);
			Netchg17.Name = "Netchg17";

			FormulaData SumChg17 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 68);
			SumChg17.Name = "SumChg17";

			FormulaData KER17 = ROUND (Netchg17 / SumChg17, 2);
			KER17.Name = "KER17";

			FormulaData Netchg18 = CLOSE - REF(CLOSE, 72);
			Netchg18.Name = "Netchg18";

			FormulaData SumChg18 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 72);
			SumChg18.Name = "SumChg18";

			FormulaData KER18 = ROUND (Netchg18 / SumChg18, 2);
			KER18.Name = "KER18";

			FormulaData Netchg19 = CLOSE - REF(CLOSE, 76);
			Netchg19.Name = "Netchg19";

			FormulaData SumChg19 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 76);
			SumChg19.Name = "SumChg19";

			FormulaData KER19 = ROUND (Netchg19 / SumChg19, 2);
			KER19.Name = "KER19";

			FormulaData Netchg20 = CLOSE - REF(CLOSE, 80);
			Netchg20.Name = "Netchg20";

			FormulaData SumChg20 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 80);
			SumChg20.Name = "SumChg20";

			FormulaData KER20 = ROUND (Netchg20 / SumChg20, 2);
			KER20.Name = "KER20";

			// Each flag tests the rounded ratio, so a raw ratio of -0.004 rounds to 0 and still
			// sets the flag to 1. Only a ratio that rounds to -0.01 or lower gives 0.
			FormulaData A1 = IF(KER1 >= 0, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(KER2 >= 0, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(KER3 >= 0, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(KER4 >= 0, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(KER5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(KER6 >= 0, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(KER7 >= 0, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(KER8 >= 0, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(KER9 >= 0, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(KER10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(KER11 >= 0, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(KER12 >= 0, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(KER13 >= 0, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(KER14 >= 0, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(KER15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(KER16 >= 0, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(KER17 >= 0, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(KER18 >= 0, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(KER19 >= 0, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(KER20 >= 0, 1, 0);
			A20.Name = "A20";

			// Count of windows, 0 to 20, whose flag is 1. For example, 14 means fourteen of the
			// look-backs end at or above their starting close, as rounded.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// Closeup and CloseDn are complements wherever a prior close exists. Each bar
			// therefore picks exactly one member of every up/down pair below.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// The nested IF checks DALDARA against each mode in turn; DALDARA is one value for the
			// whole run, so at most one branch can match. Mode 1 tests a drop in Total from the
			// prior bar. Modes 2 to 21 test flag A(mode-1), so mode 5 reads A4, the 16-bar window.
			// Modes 0, 22 and 23 leave AA1 to AA4 NaN on every bar.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Same chain as AA1, paired with a down close instead of an up close.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 and AA4 flip the test to Total not falling, or flag equal to 1. For any mode
			// from 1 to 21, a bar with defined inputs matches exactly one of AA1 to AA4.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 22 compares the close with the envelope of DD and the prior DD. A close
			// exactly on PLmn, below PLmx, is gold. When DD equals DD1, a close at that value
			// falls in AA7 or AA8 only.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); 
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); 
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); 
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); 
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// With DD 10.2 and DD1 10.5, PLmn is 10.2 and PLmx is 10.5. A close of 10.1 lands in
			// AA5 or AA6, 10.3 in the gold pair, and 10.5 in AA7 or AA8; Closeup or CloseDn picks
			// the member of each pair.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); 
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); 
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 23 uses the same three bands against the Tenkan/Kijun envelope, with the same
			// rule at a close equal to MnTK.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); 
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); 
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); 
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); 
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// With Tenkan 50 and Kijun 48, MnTK is 48 and MxTK is 50. A close of 49 is gold, 50 is
			// blue and 47.9 is red, and the up/down test picks the series within each colour.
			FormulaData AA15= IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); 
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); 
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Each of the sixteen recolouring series gets the same false setting as the lines
			// above.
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

			// Ratios, flags, Total and the Min/Max envelopes are left out of the package. They
			// reach the chart only through the fills and the AA conditions.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, fillRed, fillGreen, fillBlueDark, fillPoomDark, FillBlueLight, FillRedLight, DD, DD1, WD, fillGreenD, fillYellowD, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

		/// <summary>
		/// A fixed label, the same for every DALDARA mode and parameter setting.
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
