/*
 * Builds one chart study from bar data: a typical-price average with two pairs of
 * standard-deviation bands, Ichimoku-style lines with shaded regions, and a 3-bar and a 15-bar
 * average with a shaded band between the 3-bar average and its previous value. The constructor
 * registers the parameters, and Run sets the data provider before it derives any series from
 * price. Thirty-four Butterworth filters of the open-close midpoint are paired into twenty
 * fast-above-slow flags. DALDARA then sends each bar into one of several coloured-bar series,
 * chosen by one flag, by the count of flags, or by where the close sits against the 3-bar band or
 * the Tenkan–Kijun pair.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart indicator that draws volatility bands, an Ichimoku cloud and two short averages, then
	/// colours price bars by the mode chosen in DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Divide_BMA_X3_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length in bars for both the typical-price average and the close standard
		/// deviation that set the band width.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of the standard deviation for the inner bands HL and LL; P2 does the same for
		/// the outer bands HL2 and LL2.
		/// </summary>
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects the bar-colouring mode used by the AA series: 1 to 21 use the filter flags, 22
		/// the 3-bar band and 23 the Tenkan–Kijun pair.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_OB20_BMA_Divide_BMA_X3_4_Thru_80_IC_BB60_PL_Dots()
		{
			// After the name, each call passes a default, a lowest and a highest value, the same
			// pattern the DALDARA range below relies on; BBN defaults to a 60-bar window.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Integer);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Integer);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Integer);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Integer);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Integer);
			// With 0 the Chikou series is all NaN and draws nothing; with 1 it carries the shifted
			// close.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Integer);

			// DALDARA valid range is 0 to 23. Only 1 to 23 produce coloured bars.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Integer);
		}

		/// <summary>
		/// Builds every series in one pass and returns the drawable ones; later series reuse
		/// earlier ones, so a step cannot be moved above the values it reads.
		/// </summary>
		public override FormulaPackage Run(DataProvider.IDataProvider DP)
		{
			// Assigned before the first series because every expression below reads price data
			// such as H, L and C.
			DataProvider = DP;

			//BB60+/-1HL, BB60+/-2HL2
			var MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// Worked example: MID 100, standard deviation 2, P1 1 and P2 2 give HL 102 and LL 98,
			// then HL2 104 and LL2 96.
			var HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");

			var LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");

			var HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");

			var LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			//IC9, 26
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// CHIKOU_PLT is tested as a number, so any value other than 0 turns the series on.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			// The lower and upper of Tenkan and Kijun on each bar; FILLRGN1, FILLRGN2 and mode 23
			// treat the pair as one band.
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";

			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			var BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";

			var BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";

			// The average of Tenkan and Kijun, shifted by KIJUNPERIOD bars, so with the default 26
			// it is offset by 26 bars.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// Midpoint over twice the Kijun window, 52 bars by default, shifted by the same
			// KIJUNPERIOD as SenkouA.
			var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			var MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";

			var MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			var BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";

			var BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";

			// Shades only where the whole Tenkan–Kijun pair is above the higher span. FILLRGN2
			// shades where the pair is wholly below the lower span, so the two never overlap.
			var FILLRGN1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FILLRGN1.SetAttrs("Brush#307FFF00"); //Chartreuse
			var FILLRGN2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FILLRGN2.SetAttrs("Brush#30F4A460"); //SandyBrown
			// Spans are filled by whichever is higher. Where SenkouA equals SenkouB neither fill
			// applies; FILLRGN5 and FILLRGN6 split Tenkan and Kijun the same way.
			var FILLRGN3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FILLRGN3.SetAttrs("Brush#300000FF"); //Blue
			var FILLRGN4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FILLRGN4.SetAttrs("Brush#30FF0000"); //Red
			var FILLRGN5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			FILLRGN5.SetAttrs("Brush#3500FFFF"); //Cyan
			var FILLRGN6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			FILLRGN6.SetAttrs("Brush#30FF00FF"); //Magenta

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			//3MA, 15MA Plt
			var DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			var DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			var WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

			// Upper and lower edge of the band between DD and DD1; mode 22 compares the close
			// against these edges.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";

			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			var FILLRGN7 = FILLRGN(DD > DD1, DD, DD1);
			FILLRGN7.SetAttrs("Brush#5000FF00"); //Lime
			var FILLRGN8 = FILLRGN(DD < DD1, DD, DD1);
			FILLRGN8.SetAttrs("Brush#80008000"); //Green

			// Filter periods run from 4 to 84 in steps of 4 for B1 to B21, then from 96 to 240 in
			// steps of 12 for B22 to B34.
			var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
			B1.Name = "B1";

			var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
			B2.Name = "B2";

			var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			B3.Name = "B3";

			var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
			B4.Name = "B4";

			var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
			B5.Name = "B5";

			var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
			B6.Name = "B6";

			var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
			B7.Name = "B7";

			var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
			B8.Name = "B8";

			var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
			B9.Name = "B9";

			var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
			B10.Name = "B10";

			var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
			B11.Name = "B11";

			var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
			B12.Name = "B12";

			var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
			B13.Name = "B13";

			var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);
			B14.Name = "B14";

			var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			B15.Name = "B15";

			var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);
			B16.Name = "B16";

			var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68);
			B17.Name = "B17";

			var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
			B18.Name = "B18";

			var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76);
			B19.Name = "B19";

			var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
			B20.Name = "B20";

			var B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 84);
			B21.Name = "B21";

			var B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);
			B22.Name = "B22";

			var B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108);
			B23.Name = "B23";

			var B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
			B24.Name = "B24";

			var B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 132);
			B25.Name = "B25";

			var B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);
			B26.Name = "B26";

			var B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 156);
			B27.Name = "B27";

			var B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 168);
			B28.Name = "B28";

			var B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
			B29.Name = "B29";

			var B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 192);
			B30.Name = "B30";

			var B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 204);
			B31.Name = "B31";

			var B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 216);
			B32.Name = "B32";

			var B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 228);
			B33.Name = "B33";

			var B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240);
			B34.Name = "B34";

			// Each flag divides a fast filter by one three times its period. A1 to A7 pair B(k)
			// with B(3k), and A8 to A20 pair B(k) with B(k+14); A5, for example, uses periods 20
			// and 60. With positive prices a ratio above 1 means the fast filter is above the slow
			// one, and the flag is 1.
			var A1 = IF(B1 / B3 > 1, 1, 0);
			A1.Name = "A1";

			var A2 = IF(B2 / B6 > 1, 1, 0);
			A2.Name = "A2";

			var A3 = IF(B3 / B9 > 1, 1, 0);
			A3.Name = "A3";

			var A4 = IF(B4 / B12 > 1, 1, 0);
			A4.Name = "A4";

			var A5 = IF(B5 / B15 > 1, 1, 0);
			A5.Name = "A5";

			var A6 = IF(B6 / B18 > 1, 1, 0);
			A6.Name = "A6";

			var A7 = IF(B7 / B21 > 1, 1, 0);
			A7.Name = "A7";

			var A8 = IF(B8 / B22 > 1, 1, 0);
			A8.Name = "A8";

			var A9 = IF(B9 / B23 > 1, 1, 0);
			A9.Name = "A9";

			var A10 = IF(B10 / B24 > 1, 1, 0);
			A10.Name = "A10";

			var A11 = IF(B11 / B25 > 1, 1, 0);
			A11.Name = "A11";

			var A12 = IF(B12 / B26 > 1, 1, 0);
			A12.Name = "A12";

			var A13 = IF(B13 / B27 > 1, 1, 0);
			A13.Name = "A13";

			var A14 = IF(B14 / B28 > 1, 1, 0);
			A14.Name = "A14";

			var A15 = IF(B15 / B29 > 1, 1, 0);
			A15.Name = "A15";

			var A16 = IF(B16 / B30 > 1, 1, 0);
			A16.Name = "A16";

			var A17 = IF(B17 / B31 > 1, 1, 0);
			A17.Name = "A17";

			var A18 = IF(B18 / B32 > 1, 1, 0);
			A18.Name = "A18";

			var A19 = IF(B19 / B33 > 1, 1, 0);
			A19.Name = "A19";

			var A20 = IF(B20 / B34 > 1, 1, 0);
			A20.Name = "A20";

			// Counts the flags that are 1, from 0 to 20; mode 1 compares it with the value one bar
			// earlier.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			// An unchanged close counts as up, so on any bar that has a previous close exactly one
			// of Closeup and CloseDn holds.
			var Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			var CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// DALDARA picks one test. Mode 1 checks whether Total fell from the previous bar, and
			// modes 2 to 21 check A(DALDARA-1), so mode 2 reads A1 and mode 21 reads A20. Any DALDARA
			// outside 1 to 21, including the default range floor of 0, makes every branch NaN, so
			// this series draws nothing.
			var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// AA1 and AA2 take bars where the chosen test is 0, or where Total fell, split by
			// close direction. AA3 and AA4 take the opposite result, so in modes 1 to 21 a bar
			// lands in at most one of the four.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Same test chain as AA1 but for down closes, and it is drawn with a dark red brush
			// instead of white.
			var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// Takes the bars where the chosen flag is 1, or where Total held or rose in mode 1,
			// with an up close.
			var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// Down-close counterpart of AA3, drawn with a blue brush.
			var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 22 colours bars against the band formed by DD and its previous value. A close
			// below the lower edge is red, at or above the upper edge is blue, and between them
			// (or on PLmn) is gold.
			var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Middle zone: on a bar where DD equals DD1 the two edges meet, nothing satisfies both
			// tests, and the close falls in either the red or the blue series.
			var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 23 uses the same three-zone split with MnTK and MxTK in place of the 3-bar
			// edges. With Tenkan 101 and Kijun 99, a close of 98 is red, 100 is gold and 101 is
			// blue.
			var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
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

			// Only the series in this array are drawn. The filter series and their flags feed the
			// AA tests and are not in it.
			return new FormulaPackage(new FormulaData[] {
				MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, FILLRGN6, DD, DD1, WD, FILLRGN7, FILLRGN8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
	}
}
