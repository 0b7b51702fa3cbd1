/*
 * Builds a set of chart series from bar prices: bands around a lagged typical-price average,
 * Tenkan, Kijun and Senkou lines with shaded regions between them, short and medium lagged
 * averages, and sixteen bar-colouring series. Run reads the public parameter fields and derives
 * each series from the ones built before it, naming and styling each as it goes. The sixteen
 * colouring series all test DALDARA: values 1 to 21 drive the first four, 22 the next six and 23
 * the last six, so only one group can draw for a given setting. The finished series go back to the
 * caller in one FormulaPackage.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

#pragma warning disable CS1591

namespace VALLATRO.HK
{
	/// <summary>
	/// Holds the seven tunable settings as public double fields that Run reads; one Run call
	/// produces every series at once.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_PctB_Barics_5_Thru_100_IC_BB60_PL_Dots:FormulaBase
	{
		/// <summary>
		/// Window for both the typical-price average and the population standard deviation of
		/// CLOSE; the average is lagged one bar while the deviation is taken over the current
		/// window.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier for the inner band pair HL/LL; with MID at 100 and a deviation of 2, the
		/// default 1 puts them at 102 and 98.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier for the outer pair HL2/LL2; the same inputs at the default 2 give 104 and 96.
		/// </summary>
		public double P2;
		/// <summary>
		/// Lookback for the Tenkan midpoint; through MnTK and MxTK it also sets the mode 23 zones.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback for Kijun, the forward shift of both Senkou lines, half the SenkouB lookback
		/// and the Chikou offset; at the default 26, SenkouB spans 52 bars.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes every Chikou value NaN; any other value, including a fraction inside its 0-1
		/// range, shows the line.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared by exact equality in Run, so a fractional value such as 2.5 matches no mode and
		/// every AA series stays NaN.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers one parameter per public field, in the same order as the fields; three
		/// registered names differ from their fields only in letter case.
		/// </summary>
		public DALDARA_HK_OB20_PctB_Barics_5_Thru_100_IC_BB60_PL_Dots() : base()
		{
			// The numeric strings give default, minimum and maximum in that order. DALDARA runs up to
			// 23, matching the highest mode tested in Run.
			AddParam("BBN", "60", "10","100", "", FormulaParamType.Normal);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Bollinger Bands
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The deviation term is not lagged, so the bands sit P1 current deviations of CLOSE on
			// either side of the prior bar's middle; HL and LL mirror each other about MID.
			FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			// Clouds
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The negative offset points the opposite way from the positive shifts used elsewhere,
			// pairing each bar with the close KIJUNPERIOD bars away from it.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Per-bar lower and upper of Tenkan and Kijun, used by Blue1/Red1 and by the mode 23
			// zones.
			FormulaData MnTK = MIN(new FormulaData[]{Tenkan, Kijun});
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(new FormulaData[]{Tenkan, Kijun});
			MxTK.Name = "MxTK";
			(Tenkan >= Kijun).Name = "BLTK";
			(Tenkan < Kijun).Name = "BRTK";
			// Average of Tenkan and Kijun shifted KIJUNPERIOD bars, so each bar shows the value
			// computed that many bars earlier.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint of a range twice as long as Kijun's, shifted the same distance as SenkouA
			// so the two lines stay aligned.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Bottom and top of the Senkou pair, whichever line is higher on each bar.
			FormulaData MnSAB = MIN(new FormulaData[]{SenkouA, SenkouB});
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(new FormulaData[]{SenkouA, SenkouB});
			MxSAB.Name = "MxSAB";
			(SenkouA >= SenkouB).Name = "BLSAB";
			(SenkouA < SenkouB).Name = "BRSAB";
			// Shades only where even the lower of Tenkan and Kijun is above the top of the Senkou
			// pair; with Tenkan 105, Kijun 103, SenkouA 101 and SenkouB 99 it fills from 101 to
			// 103. Red1 is the mirror case below the bottom.
			FormulaData Blue1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			Blue1.SetAttrs("Brush#307FFF00");
			FormulaData Red1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			Red1.SetAttrs("Brush#30F4A460");
			// Both fills take the same bounds and differ only in their condition, so a bar where
			// SenkouA equals SenkouB gets neither.
			FormulaData Blue2 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			Blue2.SetAttrs("Brush#300000FF");
			FormulaData Red2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			Red2.SetAttrs("Brush#30FF0000");
			// As with Blue2/Red2, a tie between Tenkan and Kijun leaves this pair unfilled.
			FormulaData Blue3 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			Blue3.SetAttrs("Brush#3500FFFF");
			FormulaData Red3 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			Red3.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			// Three-bar typical-price average lagged one bar; DD1 lags it one bar more, so the two
			// are consecutive values of the same line.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar counterpart of DD with the same one-bar lag.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// Bounds for mode 22; when DD equals DD1 they coincide and mode 22's middle zone is
			// empty.
			FormulaData PLmx = MAX(new FormulaData[]{DD, DD1});
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(new FormulaData[]{DD, DD1});
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Shaded where DD has risen from its previous value; RGN_D covers falls, and an
			// unchanged DD gets neither.
			FormulaData Green = FILLRGN(DD > DD1, DD, DD1);
			Green.SetAttrs("Brush#5000FF00");
			FormulaData RGN_D = FILLRGN(DD < DD1, DD, DD1);
			RGN_D.SetAttrs("Brush#80008000");
			// ABC_PCTB_Barics_5_Thru_100
			FormulaData PB = IF(H > L, 100 * (IF(H > O, H - O + C - L, C - L) / (IF(H > O, H - O + C - L, C - L) + IF(O > L, O - L + H - C, H - C))), 50);
			PB.Name = "PB";
			// Twenty averages of PB over windows of 5 to 100 bars in steps of 5; PBk uses 5k bars.
			FormulaData PB1 = MA(PB, 5);
			PB1.Name = "PB1";
			FormulaData PB2 = MA(PB, 10);
			PB2.Name = "PB2";
			FormulaData PB3 = MA(PB, 15);
			PB3.Name = "PB3";
			FormulaData PB4 = MA(PB, 20);
			PB4.Name = "PB4";
			FormulaData PB5 = MA(PB, 25);
			PB5.Name = "PB5";
			FormulaData PB6 = MA(PB, 30);
			PB6.Name = "PB6";
			FormulaData PB7 = MA(PB, 35);
			PB7.Name = "PB7";
			FormulaData PB8 = MA(PB, 40);
			PB8.Name = "PB8";
			FormulaData PB9 = MA(PB, 45);
			PB9.Name = "PB9";
			FormulaData PB10 = MA(PB, 50);
			PB10.Name = "PB10";
			FormulaData PB11 = MA(PB, 55);
			PB11.Name = "PB11";
			FormulaData PB12 = MA(PB, 60);
			PB12.Name = "PB12";
			FormulaData PB13 = MA(PB, 65);
			PB13.Name = "PB13";
			FormulaData PB14 = MA(PB, 70);
			PB14.Name = "PB14";
			FormulaData PB15 = MA(PB, 75);
			PB15.Name = "PB15";
			FormulaData PB16 = MA(PB, 80);
			PB16.Name = "PB16";
			FormulaData PB17 = MA(PB, 85);
			PB17.Name = "PB17";
			FormulaData PB18 = MA(PB, 90);
			PB18.Name = "PB18";
			FormulaData PB19 = MA(PB, 95);
			PB19.Name = "PB19";
			FormulaData PB20 = MA(PB, 100);
			PB20.Name = "PB20";
			// Each flag is 1 when its average is at or above 50, so an average of exactly 50
			// counts as 1.
			FormulaData A1 = IF(PB1 >= 50, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(PB2 >= 50, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(PB3 >= 50, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(PB4 >= 50, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(PB5 >= 50, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(PB6 >= 50, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(PB7 >= 50, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(PB8 >= 50, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(PB9 >= 50, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(PB10 >= 50, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(PB11 >= 50, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(PB12 >= 50, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(PB13 >= 50, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(PB14 >= 50, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(PB15 >= 50, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(PB16 >= 50, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(PB17 >= 50, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(PB18 >= 50, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(PB19 >= 50, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(PB20 >= 50, 1, 0);
			A20.Name = "A20";
			// Counts how many of the twenty windows are at or above 50, from 0 to 20; if only the
			// 5- through 35-bar averages qualify, Total is 7. Mode 1 compares it with its own
			// previous value.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// An unchanged close counts as up, so Closeup and CloseDn never both hold.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// Modes 1-21 colour bars by buying pressure. Mode 1 tests whether Total fell from the
			// prior bar, and mode N (2-21) tests A(N-1), so DALDARA 2 uses the 5-bar average and DALDARA
			// 21 the 100-bar one. Any DALDARA outside 1-21 falls through to NaN, leaving this series
			// undrawn.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Mirrors AA1's chain with CloseDn. Since DALDARA holds one value, at most one term of
			// either chain can match, so term order does not matter. AA1 and AA2 take bars whose
			// chosen flag is 0 (or, in mode 1, whose Total fell); AA3 and AA4 take the rest.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Same chain with the flags tested for 1, and mode 1 using >= so a Total equal to the
			// prior bar's lands here and not in AA1/AA2.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 colours by close against the DD/DD1 pair. A close exactly on PLmn, below
			// PLmx, is gold.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 uses the same three zones as mode 22, measured against Tenkan/Kijun. A close
			// exactly on MnTK, below MxTK, is gold.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
			// Intermediates such as MnTK, PLmx, the PB averages, the A flags and Total are not in
			// this list; they only feed the listed series.
			return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Blue1, Red1, Blue2, Red2, Blue3, Red3, DD, DD1, WD, Green, RGN_D, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
		}

		/// <summary>
		/// Fixed display name, independent of the class name.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
