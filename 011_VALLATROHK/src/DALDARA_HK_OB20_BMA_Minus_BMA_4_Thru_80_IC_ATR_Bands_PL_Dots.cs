/*
 * Builds one chart formula that lays several studies over price bars and returns them together.
 * Run draws nine volatility bands around a smoothed typical-price line, spaced by multiples of an
 * averaged ATR(10). It adds Ichimoku-style lines with shaded areas, a short typical-price pair
 * with fills, and sixteen bar-colouring series. The DALDARA parameter picks which colouring family
 * draws: the Butterworth-filter comparisons (1 to 21), the DD pair (22) or Tenkan and Kijun (23);
 * the other families stay NaN. The series are built in the order written from the data provider
 * set at the top of Run, and the final array fixes which of them are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Parameters arrive through the public fields, Run builds every series in one pass, and
	/// LongName and Description supply the formula's labels.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Minus_BMA_4_Thru_80_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// BBN is the window of the typical-price average behind MID, and so behind Base and all
		/// the bands.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// TENKANPERIOD and KIJUNPERIOD are the look-back lengths of the two Ichimoku lines;
		/// KIJUNPERIOD also sets the Senkou shift and, negated, the Chikou shift.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// A value of 0 blanks Chikou with NaN on every bar; any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Run compares this only with the whole numbers 1 to 23, so a fractional or out-of-range
		/// value matches no branch and no bar colouring is drawn.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// The constructor only registers the parameters, passing each default and limit as a
		/// string; all computation waits for Run.
		/// </summary>
		public DALDARA_HK_OB20_BMA_Minus_BMA_4_Thru_80_IC_ATR_Bands_PL_Dots()
		{
			// The arguments after each name are the default, the minimum and the maximum. DALDARA
			// selects the bar colouring: 1 uses Total, 2 to 21 use A1 to A20, 22 uses PLmn and
			// PLmx, and 23 uses Tenkan and Kijun.
			AddParam("BBN", "60", "10", "100");
			AddParam("P1", "1", ".8", "3");
			AddParam("P2", "2", "1.8", "4");
			AddParam("TenkanPeriod", "9", "0", "100");
			AddParam("KijunPeriod", "26", "0", "100");
			AddParam("Chikou_Plt", "0", "0", "1");
			AddParam("DALDARA", "2", "0", "23");
		}

		/// <summary>
		/// Builds every series from scratch on each call; only DataProvider and the parameter
		/// fields are kept on the instance.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// DataProvider is assigned before any series is built, because the price series and
			// functions below are evaluated against it.
			DataProvider = DP;
			//************************************************
			FormulaData MID = REF(MA((H + L + C) / (3), BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Base smooths MID again over a fixed 60 bars, whatever BBN is, and is the centre that
			// all eight bands hang from.
			FormulaData Base = MA(MID, 60);
			Base.Name = "Base";
			FormulaData A = (1) * ATR(10);
			A.Name = "A";
			// TR, the 60-bar average of ATR(10), sets the band spacing: with Base 100 and TR 2,
			// UB1 = 100 + 1.618·2 = 103.236, UB2 = 105.236, UB3 = 108.5 and UB4 = 113.7, and LB1
			// to LB4 mirror these below.
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";
			FormulaData UB4 = Base + (6.85) * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + (4.25) * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + (2.618) * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + (1.618) * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			// Cen is a clone, so it can carry its own name and style while Base stays a plain
			// input.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - (1.618) * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - (2.618) * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - (4.25) * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - (6.85) * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);

			//*************************************************
			//Ichimoku

			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: a
			// 9-bar high of 110 and low of 100 give 105. Kijun does the same over KIJUNPERIOD.
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// Chikou passes the negated KIJUNPERIOD to REF, so it is shifted the opposite way from
			// the Senkou lines.
			FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			//Standing Lines1: Tenkan vs. Kijun
			//Start
			FormulaData MnTK = MIN(Tenkan, Kijun);
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
			// the shaded zones below and the DALDARA 23 colours.
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			// BLTK and BRTK split each bar by whether Tenkan is at or above Kijun; a tie counts
			// for BLTK.
			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";

			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";
			//End

			//Standing Lines2: SenkouA vs. SenkouB
			//Start
			FormulaData SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
			// SenkouA is the Tenkan-Kijun mean as it stood KIJUNPERIOD bars earlier. SenkouB is
			// the high/low midpoint over 2·KIJUNPERIOD bars (52 at the default 26), taken back by
			// the same shift.
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			// As with BLTK, equal Senkou values count for BLSAB.
			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";

			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";
			//End

			FormulaData FILLMnC = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			FILLMnC.SetAttrs("Brush#307FFF00");
			FormulaData FILLMxC = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			FILLMxC.SetAttrs("Brush#30F4A460");
			// The two Senkou fills use strict comparisons, so bars where SenkouA equals SenkouB
			// get no fill. The Tenkan/Kijun fills below work the same way.
			FormulaData FILLMxAB = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			FILLMxAB.SetAttrs("Brush#300000FF");
			FormulaData FILLMnAB = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			FILLMnAB.SetAttrs("Brush#30FF0000");
			FormulaData FILLMxTK = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			FILLMxTK.SetAttrs("Brush#3500FFFF");
			FormulaData FILLMnTK = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			FILLMnTK.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			//END
			//*************************************************
			//PaintBar Filter
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			// DD is the 3-bar typical-price average taken from the previous bar, and DD1 is the
			// same value one bar further back, so the pair shows DD's one-bar change. WD is the
			// 15-bar version.
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn hold the upper and lower of DD and DD1. They are the bounds for
			// DALDARA 22.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);


			// PaintGreen fills between DD and DD1 where DD rose, and PaintRed where it fell; a
			// flat DD gets neither.
			FormulaData PaintGreen = FILLRGN((DD > DD1), DD, DD1);
			PaintGreen.SetAttrs("Brush#5000FF00");
			FormulaData PaintRed = FILLRGN((DD < DD1), DD, DD1);
			PaintRed.SetAttrs("Brush#80008000");
			//End  PaintBar Filter
			//*************************************************

			//*************************************************
			//Start  Butterworth Filter
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
			// Each B series is a two-pole Butterworth filter of the bar midpoint (OPEN+CLOSE)/2.
			// Periods run from 4 to 80 in steps of 4 for B1 to B20, then from 88 to 160 in steps
			// of 8 for B21 to B30. Every period from 4 to 80 therefore has a partner filter at
			// twice its length.
			B1.Name = "B1";

			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
			B2.Name = "B2";

			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			B3.Name = "B3";

			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
			B4.Name = "B4";

			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
			B5.Name = "B5";

			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
			B6.Name = "B6";

			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
			B7.Name = "B7";

			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
			B8.Name = "B8";

			FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
			B9.Name = "B9";

			FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
			B10.Name = "B10";

			FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
			B11.Name = "B11";

			FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
			B12.Name = "B12";

			FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
			B13.Name = "B13";

			FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);
			B14.Name = "B14";

			FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			B15.Name = "B15";

			FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);
			B16.Name = "B16";

			FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68);
			B17.Name = "B17";

			FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
			B18.Name = "B18";

			FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76);
			B19.Name = "B19";

			FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
			B20.Name = "B20";

			FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 88);
			B21.Name = "B21";

			FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);
			B22.Name = "B22";

			FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 104);
			B23.Name = "B23";

			FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 112);
			B24.Name = "B24";

			FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
			B25.Name = "B25";

			FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 128);
			B26.Name = "B26";

			FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 136);
			B27.Name = "B27";

			FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);
			B28.Name = "B28";

			FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 152);
			B29.Name = "B29";

			FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160);
			B30.Name = "B30";

			// Each A flag compares a filter with the one of twice its period and is 1 only when
			// the faster one is strictly higher; equal values give 0. A1 compares B1 (4) with B2
			// (8), and A10 compares B10 (40) with B20 (80).
			FormulaData A1 = IF((B1 - B2) > 0, 1, 0);
			A1.Name = "A1";

			FormulaData A2 = IF((B2 - B4) > 0, 1, 0);
			A2.Name = "A2";

			FormulaData A3 = IF((B3 - B6) > 0, 1, 0);
			A3.Name = "A3";

			FormulaData A4 = IF((B4 - B8) > 0, 1, 0);
			A4.Name = "A4";

			FormulaData A5 = IF((B5 - B10) > 0, 1, 0);
			A5.Name = "A5";

			FormulaData A6 = IF((B6 - B12) > 0, 1, 0);
			A6.Name = "A6";

			FormulaData A7 = IF((B7 - B14) > 0, 1, 0);
			A7.Name = "A7";

			FormulaData A8 = IF((B8 - B16) > 0, 1, 0);
			A8.Name = "A8";

			FormulaData A9 = IF((B9 - B18) > 0, 1, 0);
			A9.Name = "A9";

			FormulaData A10 = IF((B10 - B20) > 0, 1, 0);
			A10.Name = "A10";

			// From A11 on, the slower partner sits ten places later rather than at double the
			// index, because B21 to B30 step by 8. The period ratio stays two: B11 (44) against
			// B21 (88), up to B20 (80) against B30 (160).
			FormulaData A11 = IF((B11 - B21) > 0, 1, 0);
			A11.Name = "A11";

			FormulaData A12 = IF((B12 - B22) > 0, 1, 0);
			A12.Name = "A12";

			FormulaData A13 = IF((B13 - B23) > 0, 1, 0);
			A13.Name = "A13";

			FormulaData A14 = IF((B14 - B24) > 0, 1, 0);
			A14.Name = "A14";

			FormulaData A15 = IF((B15 - B25) > 0, 1, 0);
			A15.Name = "A15";

			FormulaData A16 = IF((B16 - B26) > 0, 1, 0);
			A16.Name = "A16";

			FormulaData A17 = IF((B17 - B27) > 0, 1, 0);
			A17.Name = "A17";

			FormulaData A18 = IF((B18 - B28) > 0, 1, 0);
			A18.Name = "A18";

			FormulaData A19 = IF((B19 - B29) > 0, 1, 0);
			A19.Name = "A19";

			FormulaData A20 = IF((B20 - B30) > 0, 1, 0);
			A20.Name = "A20";

			// Total counts how many of the twenty pairs are rising, so it runs from 0 to 20. DALDARA 1
			// colours bars by whether this count fell since the previous bar.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			// If Total was 15 on the previous bar and is 13 now, DALDARA 1 sends the bar to AA1 or
			// AA2; 15 followed by 15 sends it to AA3 or AA4.
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			//*************************************************
			//P&F
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			// Closeup and CloseDn are complementary, and an unchanged close counts as up. Every
			// colouring pair below splits on them, so each coloured bar takes one of two styles.
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// Only one DALDARA value matches at a time, so at most one branch of the nested IF applies
			// on a bar; any value outside 1 to 21 falls through to NaN and AA1 draws nothing.
			FormulaData AA1 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup), STOCK, IF(((DALDARA == 2) & (A1 == 0) & Closeup), STOCK, IF(((DALDARA == 3) & (A2 == 0) & Closeup), STOCK, IF(((DALDARA == 4) & (A3 == 0) & Closeup), STOCK, IF(((DALDARA == 5) & (A4 == 0) & Closeup), STOCK, IF(((DALDARA == 6) & (A5 == 0) & Closeup), STOCK, IF(((DALDARA == 7) & (A6 == 0) & Closeup), STOCK, IF(((DALDARA == 8) & (A7 == 0) & Closeup), STOCK, IF(((DALDARA == 9) & (A8 == 0) & Closeup), STOCK, IF(((DALDARA == 10) & (A9 == 0) & Closeup), STOCK, IF(((DALDARA == 11) & (A10 == 0) & Closeup), STOCK, IF(((DALDARA == 12) & (A11 == 0) & Closeup), STOCK, IF(((DALDARA == 13) & (A12 == 0) & Closeup), STOCK, IF(((DALDARA == 14) & (A13 == 0) & Closeup), STOCK, IF(((DALDARA == 15) & (A14 == 0) & Closeup), STOCK, IF(((DALDARA == 16) & (A15 == 0) & Closeup), STOCK, IF(((DALDARA == 17) & (A16 == 0) & Closeup), STOCK, IF(((DALDARA == 18) & (A17 == 0) & Closeup), STOCK, IF(((DALDARA == 19) & (A18 == 0) & Closeup), STOCK, IF(((DALDARA == 20) & (A19 == 0) & Closeup), STOCK, IF(((DALDARA == 21) & (A20 == 0) & Closeup), STOCK, double.NaN)))))))))))))))))))));
			// With DALDARA 2, for example, a bar where B1 is not above B2 and the close did not
			// fall shows STOCK in AA1; the same bar with a lower close goes to AA2 instead.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn), STOCK, IF(((DALDARA == 2) & (A1 == 0) & CloseDn), STOCK, IF(((DALDARA == 3) & (A2 == 0) & CloseDn), STOCK, IF(((DALDARA == 4) & (A3 == 0) & CloseDn), STOCK, IF(((DALDARA == 5) & (A4 == 0) & CloseDn), STOCK, IF(((DALDARA == 6) & (A5 == 0) & CloseDn), STOCK, IF(((DALDARA == 7) & (A6 == 0) & CloseDn), STOCK, IF(((DALDARA == 8) & (A7 == 0) & CloseDn), STOCK, IF(((DALDARA == 9) & (A8 == 0) & CloseDn), STOCK, IF(((DALDARA == 10) & (A9 == 0) & CloseDn), STOCK, IF(((DALDARA == 11) & (A10 == 0) & CloseDn), STOCK, IF(((DALDARA == 12) & (A11 == 0) & CloseDn), STOCK, IF(((DALDARA == 13) & (A12 == 0) & CloseDn), STOCK, IF(((DALDARA == 14) & (A13 == 0) & CloseDn), STOCK, IF(((DALDARA == 15) & (A14 == 0) & CloseDn), STOCK, IF(((DALDARA == 16) & (A15 == 0) & CloseDn), STOCK, IF(((DALDARA == 17) & (A16 == 0) & CloseDn), STOCK, IF(((DALDARA == 18) & (A17 == 0) & CloseDn), STOCK, IF(((DALDARA == 19) & (A18 == 0) & CloseDn), STOCK, IF(((DALDARA == 20) & (A19 == 0) & CloseDn), STOCK, IF(((DALDARA == 21) & (A20 == 0) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 and AA4 test A(n) == 1 where AA1 and AA2 test A(n) == 0, so for DALDARA 2 to 21 each
			// bar lands in exactly one of the four series. For DALDARA 1 the split is Total <
			// REF(Total, 1) against Total >= REF(Total, 1).
			FormulaData AA3 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup), STOCK, IF(((DALDARA == 2) & (A1 == 1) & Closeup), STOCK, IF(((DALDARA == 3) & (A2 == 1) & Closeup), STOCK, IF(((DALDARA == 4) & (A3 == 1) & Closeup), STOCK, IF(((DALDARA == 5) & (A4 == 1) & Closeup), STOCK, IF(((DALDARA == 6) & (A5 == 1) & Closeup), STOCK, IF(((DALDARA == 7) & (A6 == 1) & Closeup), STOCK, IF(((DALDARA == 8) & (A7 == 1) & Closeup), STOCK, IF(((DALDARA == 9) & (A8 == 1) & Closeup), STOCK, IF(((DALDARA == 10) & (A9 == 1) & Closeup), STOCK, IF(((DALDARA == 11) & (A10 == 1) & Closeup), STOCK, IF(((DALDARA == 12) & (A11 == 1) & Closeup), STOCK, IF(((DALDARA == 13) & (A12 == 1) & Closeup), STOCK, IF(((DALDARA == 14) & (A13 == 1) & Closeup), STOCK, IF(((DALDARA == 15) & (A14 == 1) & Closeup), STOCK, IF(((DALDARA == 16) & (A15 == 1) & Closeup), STOCK, IF(((DALDARA == 17) & (A16 == 1) & Closeup), STOCK, IF(((DALDARA == 18) & (A17 == 1) & Closeup), STOCK, IF(((DALDARA == 19) & (A18 == 1) & Closeup), STOCK, IF(((DALDARA == 20) & (A19 == 1) & Closeup), STOCK, IF(((DALDARA == 21) & (A20 == 1) & Closeup), STOCK, double.NaN)))))))))))))))))))));
			// With DALDARA 5, a bar where B4 (16) is above B8 (32) and the close rose lands here.
			// The same bar with a lower close lands in AA4.
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn), STOCK, IF(((DALDARA == 2) & (A1 == 1) & CloseDn), STOCK, IF(((DALDARA == 3) & (A2 == 1) & CloseDn), STOCK, IF(((DALDARA == 4) & (A3 == 1) & CloseDn), STOCK, IF(((DALDARA == 5) & (A4 == 1) & CloseDn), STOCK, IF(((DALDARA == 6) & (A5 == 1) & CloseDn), STOCK, IF(((DALDARA == 7) & (A6 == 1) & CloseDn), STOCK, IF(((DALDARA == 8) & (A7 == 1) & CloseDn), STOCK, IF(((DALDARA == 9) & (A8 == 1) & CloseDn), STOCK, IF(((DALDARA == 10) & (A9 == 1) & CloseDn), STOCK, IF(((DALDARA == 11) & (A10 == 1) & CloseDn), STOCK, IF(((DALDARA == 12) & (A11 == 1) & CloseDn), STOCK, IF(((DALDARA == 13) & (A12 == 1) & CloseDn), STOCK, IF(((DALDARA == 14) & (A13 == 1) & CloseDn), STOCK, IF(((DALDARA == 15) & (A14 == 1) & CloseDn), STOCK, IF(((DALDARA == 16) & (A15 == 1) & CloseDn), STOCK, IF(((DALDARA == 17) & (A16 == 1) & CloseDn), STOCK, IF(((DALDARA == 18) & (A17 == 1) & CloseDn), STOCK, IF(((DALDARA == 19) & (A18 == 1) & CloseDn), STOCK, IF(((DALDARA == 20) & (A19 == 1) & CloseDn), STOCK, IF(((DALDARA == 21) & (A20 == 1) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 sorts bars by where CLOSE sits against PLmn and PLmx: below PLmn goes to
			// AA5 and AA6, and at or above PLmx goes to AA7 and AA8. With PLmn 50 and PLmx 52, a
			// close of 49 is red, 52 is blue and 51 falls to the middle test below.
			FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// A close exactly on PLmn, below PLmx, is gold. The same goes for a close equal to
			// PLmx when PLmn equals PLmx, that is when DD did not change.
			FormulaData AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			//END IntraBar Paint


			//************************************************
			//Start Interbar 
			FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			//Closeup
			FormulaData AA15 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			//CloseDn
			FormulaData AA16 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			//End Interbar
			//*************************************************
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


			// The package holds only the series listed here. MID, Base, the B filters, the A flags
			// and Total feed other series but are not returned themselves.
			FormulaData[] fRes = { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
				Tenkan, Kijun, Chikou, SenkouA, SenkouB,
				FILLMnC, FILLMxC, FILLMxAB, FILLMnAB, FILLMxTK, FILLMnTK,
				DD, DD1, WD,
				PaintGreen, PaintRed,
				AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
			};
			return new JalveVel.Edge.Scripting.FormulaPackage(fRes, "");
		}

		/// <summary>
		/// The reported name is the fixed text "Clouds" rather than the class name, and Description
		/// below returns an empty string.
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
