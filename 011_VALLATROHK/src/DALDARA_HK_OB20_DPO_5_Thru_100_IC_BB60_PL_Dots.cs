/*
 * Builds chart series from price bars. They are a band around a lagged average of typical price,
 * midpoint lines of highest highs and lowest lows with lagged averages of them, filled regions
 * between those lines, a pair of short lagged averages, and bar-colouring series. Run computes
 * everything in one pass after storing the data provider it is handed, and reads the public double
 * fields as plain numbers. Twenty tests of close against a lagged average are summed into a count,
 * and DALDARA selects which test, or which price zone, decides the colour of each bar. All 37
 * series go out in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_DPO_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
	{
		//FORMULANAME=DALDARA_HK_OB20_DPO_5_Thru_100_IC_BB60_PL_Dots
		//MULTISCRIPTOUTPUT=37
		//PANE=NEWINDICATOR 
		//DRAWSTYLE=NORMAL
		//SCALEMARGINBOTTOM=18.28
		//SCALEMARGINBOTTOMBASE=CHART
		//SCALEMARGINTOP=10
		//SCALEMARGINTOPBASE=CHART
		public double BBN;
		/// <summary>
		/// Multiplier of STDP for the inner pair HL and LL. P2 plays the same role for the outer
		/// pair HL2 and LL2.
		/// </summary>
		public double P1;
		public double P2;
		/// <summary>
		/// Window length in bars for the Tenkan midpoint. KIJUNPERIOD sets the Kijun window,
		/// doubles as the SenkouB window and sets the lag of both Senkou series.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Only compared with 0. At 0 the Chikou series is NaN on every bar, and any other value
		/// fills it from REF(C, -KIJUNPERIOD).
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared for exact equality against 1 to 23, so a fractional value such as 2.5 matches
		/// no mode and no bar is coloured.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_OB20_DPO_5_Thru_100_IC_BB60_PL_Dots()
		{
			// Each call passes the name, a default, a lower and an upper bound and an empty
			// string. For BBN the default of 60 lies within 10 to 100.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.FLOATVALUE);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.FLOATVALUE);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.FLOATVALUE);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FLOATVALUE);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FLOATVALUE);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FLOATVALUE);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.FLOATVALUE);
		}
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
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; //数据提供者
			// Typical price (H+L+C)/3 is averaged over BBN bars, and REF(..., 1) takes the
			// previous bar's average. The current bar therefore does not feed its own band centre.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// STDP(CLOSE, BBN) is not lagged, unlike MID. Example: MID 100, STDP 2, P1 1 gives HL
			// 102 and LL 98. P2 2 gives HL2 104 and LL2 96.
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
			//hide lines
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: HHV
			// 110, LLV 100 gives 105. Kijun repeats this over KIJUNPERIOD bars.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// IF picks per bar between NaN and the shifted close, but the test does not vary by
			// bar, so the choice is the same on every bar.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the fills c1
			// and c2 and the price zones of mode 23.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";
			// Average of Tenkan and Kijun, read KIJUNPERIOD bars back. With the default 26, each
			// bar shows the value from 26 bars earlier.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Uses a window of twice KIJUNPERIOD, 52 bars by default, and then applies the same
			// lag as SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";
			// c1 fills where both Tenkan and Kijun lie above both Senkou lines, between the lower
			// of the first pair and the upper of the second. c2 fills the mirror case below.
			FormulaData c1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			c1.SetAttrs("Brush#307FFF00");
			FormulaData c2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			c2.SetAttrs("Brush#30F4A460");
			// c3 and c4 split the area between SenkouA and SenkouB by which is higher, so each
			// gets its own brush. c5 and c6 do the same for Tenkan and Kijun. On bars where a pair
			// is equal, neither fill of that pair applies.
			FormulaData c3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			c3.SetAttrs("Brush#300000FF");
			FormulaData c4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			c4.SetAttrs("Brush#30FF0000");
			FormulaData c5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			c5.SetAttrs("Brush#3500FFFF");
			FormulaData c6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			c6.SetAttrs("Brush#30FF00FF");
			//hide lines
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// Previous bar's 3-bar average of typical price. DD1 lags it one more bar, so DD
			// against DD1 shows whether that average rose.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the middle zone of mode 22. Example: DD 101 and DD1 99 give PLmx
			// 101 and PLmn 99.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			//hide lines
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// DDRGN1 fills where DD is above DD1 and DDRGN2 where it is below. Equal bars get
			// neither fill.
			FormulaData DDRGN1 = FILLRGN(DD > DD1, DD, DD1);
			DDRGN1.SetAttrs("Brush#5000FF00");
			FormulaData DDRGN2 = FILLRGN(DD < DD1, DD, DD1);
			DDRGN2.SetAttrs("Brush#80008000");
			// Each DPOn subtracts an n×5-bar average of close, lagged by floor(n×5 / 2) + 1 bars.
			// For example, period 5 gives lag 3, period 20 gives lag 11 and period 100 gives lag
			// 51.
			FormulaData DPO1 = C - REF(MA(CLOSE, 5), 3);
			DPO1.Name = "DPO1";
			FormulaData DPO2 = C - REF(MA(CLOSE, 10), 6);
			DPO2.Name = "DPO2";
			FormulaData DPO3 = C - REF(MA(CLOSE, 15), 8);
			DPO3.Name = "DPO3";
			FormulaData DPO4 = C - REF(MA(CLOSE, 20), 11);
			DPO4.Name = "DPO4";
			FormulaData DPO5 = C - REF(MA(CLOSE, 25), 13);
			DPO5.Name = "DPO5";
			FormulaData DPO6 = C - REF(MA(CLOSE, 30), 16);
			DPO6.Name = "DPO6";
			FormulaData DPO7 = C - REF(MA(CLOSE, 35), 18);
			DPO7.Name = "DPO7";
			FormulaData DPO8 = C - REF(MA(CLOSE, 40), 21);
			DPO8.Name = "DPO8";
			FormulaData DPO9 = C - REF(MA(CLOSE, 45), 23);
			DPO9.Name = "DPO9";
			FormulaData DPO10 = C - REF(MA(CLOSE, 50), 26);
			DPO10.Name = "DPO10";
			FormulaData DPO11 = C - REF(MA(CLOSE, 55), 28);
			DPO11.Name = "DPO11";
			FormulaData DPO12 = C - REF(MA(CLOSE, 60), 31);
			DPO12.Name = "DPO12";
			FormulaData DPO13 = C - REF(MA(CLOSE, 65), 33);
			DPO13.Name = "DPO13";
			FormulaData DPO14 = C - REF(MA(CLOSE, 70), 36);
			DPO14.Name = "DPO14";
			FormulaData DPO15 = C - REF(MA(CLOSE, 75), 38);
			DPO15.Name = "DPO15";
			FormulaData DPO16 = C - REF(MA(CLOSE, 80), 41);
			DPO16.Name = "DPO16";
			FormulaData DPO17 = C - REF(MA(CLOSE, 85), 43);
			DPO17.Name = "DPO17";
			FormulaData DPO18 = C - REF(MA(CLOSE, 90), 46);
			DPO18.Name = "DPO18";
			FormulaData DPO19 = C - REF(MA(CLOSE, 95), 48);
			DPO19.Name = "DPO19";
			FormulaData DPO20 = C - REF(MA(CLOSE, 100), 51);
			DPO20.Name = "DPO20";
			// Each A flag is 1 when close is at or above its lagged average and 0 below. Zero
			// counts as 1, so a bar exactly on the average sides with the rising case.
			FormulaData A1 = IF(DPO1 >= 0, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(DPO2 >= 0, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(DPO3 >= 0, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(DPO4 >= 0, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(DPO5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(DPO6 >= 0, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(DPO7 >= 0, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(DPO8 >= 0, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(DPO9 >= 0, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(DPO10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(DPO11 >= 0, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(DPO12 >= 0, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(DPO13 >= 0, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(DPO14 >= 0, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(DPO15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(DPO16 >= 0, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(DPO17 >= 0, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(DPO18 >= 0, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(DPO19 >= 0, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(DPO20 >= 0, 1, 0);
			A20.Name = "A20";
			// Ranges from 0 to 20 and counts how many of the twenty lagged averages the close is
			// at or above. Mode 1 compares it with the previous bar.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// Closeup and CloseDn are complements. An unchanged close counts as up, so every
			// colour condition below splits into exactly one up and one down variant.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// DALDARA picks the colouring mode: 1 compares Total with the previous bar, 2 to 21 test
			// one count, so DALDARA n reads A(n-1) (DALDARA 2 reads A1, DALDARA 21 reads A20). Modes 22 and 23
			// are handled by AA5 to AA16. Any other value, such as the default range minimum of 0,
			// matches no branch and leaves every bar uncoloured.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// AA1 holds STOCK where the selected test is 0 (or, in mode 1, Total fell) and the
			// close did not fall. On every other bar it holds NaN.
			AA1.Name = "AA1";
			// Series built on Closeup use a white brush with a coloured outline. Their CloseDn
			// twins use the outline colour as the brush, which tells up and down bars apart within
			// one colour.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same ladder as AA1 with CloseDn. Because DALDARA is one fixed value, at most one
			// rung's mode test is true, so the order of the rungs does not change the result.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// AA3 and AA4 take the opposite case of AA1 and AA2: the A flag is 1, or Total is at
			// or above the previous bar. Example in mode 1: Total 14 after 12 with a rising close
			// lands in AA3, and Total 12 after 14 with a rising close lands in AA1.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 places the close in three zones against PLmn and PLmx: below, at or above
			// the top, and in between. Example: PLmn 99 and PLmx 101 with close 98 goes to AA5 or
			// AA6, 101.5 goes to AA7 or AA8, and 100 goes to AA9 or AA10.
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
			// A close exactly on PLmn, below PLmx, is gold in mode 22. When PLmn equals PLmx, a
			// close on it falls in the ">= PLmx" group.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 repeats the three-zone split with MnTK and MxTK. Example: Tenkan 105 and
			// Kijun 103 with close 102 goes to AA11 or AA12, and close 104 goes to AA15 or AA16.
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
			// The same boundary rule as mode 22 applies here with MnTK and MxTK. A close exactly
			// on MnTK, below MxTK, is gold.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			//hide lines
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
			// The package lists 37 series, matching the MULTISCRIPTOUTPUT value. The hidden-text
			// series are still included. Intermediate series such as the DPO values, the A flags,
			// Total, MnTK and PLmx feed the output but are not returned themselves.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, c1, c2, c3, c4, c5, c6, DD, DD1, WD, DDRGN1, DDRGN2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}
	}
}
