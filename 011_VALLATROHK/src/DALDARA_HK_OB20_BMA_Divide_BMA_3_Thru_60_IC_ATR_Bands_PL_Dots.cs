/*
 * Run takes the bar data it is handed and derives every series from it in one pass, so no state
 * survives between calls. Four kinds of output go back: price bands scaled by a smoothed ATR, a
 * Tenkan/Kijun/Senkou set with six shaded regions, a two-bar ribbon of a short lagged average, and
 * sixteen AA series that redraw bars. Thirty two-pole Butterworth filters of the open/close
 * midpoint are paired, each against one of twice its period, into twenty 0/1 flags whose sum is
 * Total. DALDARA and the bar's close direction then decide which single AA series, if any, carries
 * the bar.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart study that draws ATR bands around a lagged average, a Tenkan/Kijun/Senkou cloud with
	/// shaded zones, short pivot ribbons, and recolours price bars by one of the schemes chosen
	/// with DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Divide_BMA_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		//definition of input parameters
		public double BBN; //(60);
		public double P1; //(1);
		public double P2; //(2);
		/// <summary>
		/// TENKANPERIOD and KIJUNPERIOD are the bar counts of the Tenkan and Kijun high/low
		/// windows. KIJUNPERIOD also sets the Senkou lag, the Senkou B window at twice its value,
		/// and the Chikou shift.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// CHIKOU_PLT works as a switch: only 0 hides the Chikou line, and any other value draws
		/// it.
		/// </summary>
		public double CHIKOU_PLT;
		public double DALDARA;

		public DALDARA_HK_OB20_BMA_Divide_BMA_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1" , "", FormulaParamType.Double);
			// DALDARA picks the bar colouring: 1 uses Total, 2 to 21 use A1 to A20, 22 uses the pivot
			// ribbon and 23 uses Tenkan/Kijun. Any other value leaves every AA series NaN, so no
			// bar is recoloured.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any price series is read, since every expression below is built from
			// H, L, C, OPEN and CLOSE.
			DataProvider = DP;
			// MID averages the typical price (H+L+C)/3 over BBN bars and is then taken one bar
			// back. For example, H 12, L 9 and C 12 give a typical price of 11. MID is not
			// returned and only feeds Base.
			FormulaData MID = REF(MA(((H + L + C) / 3), BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// Base smooths MID again over a fixed 60 bars that BBN does not change, and every band
			// is centred on it.
			FormulaData Base = MA(MID, 60);
			Base.Name = "Base";
			FormulaData A = (1) * ATR(10);
			A.Name = "A";

			// TR is the 60-bar mean of a 10-bar ATR. The factor of 1 in A leaves the ATR as it is.
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";

			// The bands are Base plus or minus TR times 1.618, 2.618, 4.25 and 6.85, mirrored
			// below. With Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7,
			// while LB1 is 96.764 and LB4 is 86.3.
			FormulaData UB4 = (Base + 6.850 * TR);
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);

			FormulaData UB3 = (Base + 4.250 * TR);
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = (Base + 2.618 * TR);
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = (Base + 1.618 * TR);
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);

			// Cen is a clone of Base, so it can carry its own name and attributes as the thick
			// blue centre line.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = (Base - 1.618 * TR);
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = (Base - 2.618 * TR);
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = (Base - 4.250 * TR);
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = (Base - 6.850 * TR);
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);

			// Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
			// bars. With a high of 110 and a low of 90 in the window, it is 100. Kijun below uses
			// the same formula over KIJUNPERIOD.
			FormulaData TENKAN = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
			TENKAN.Name = "Tenkan";
			TENKAN.SetAttrs("ColorCyan");

			FormulaData KIJUN = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
			KIJUN.Name = "Kijun";
			KIJUN.SetAttrs("ColorMagenta");
			
			// When CHIKOU_PLT is 0 the series is all NaN and draws nothing. Otherwise it is REF of
			// the close with the negated KIJUNPERIOD as offset.
			FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, 0  - KIJUNPERIOD));
			CHIKOU.Name = "Chikou";
			CHIKOU.SetAttrs("ColorBlack");

			// MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the
			// cloud-clearing shades and the DALDARA 23 split.
			FormulaData MnTK = MIN(TENKAN, KIJUN);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(TENKAN, KIJUN);
			MxTK.Name = "MxTK";
			FormulaData BLTK = (TENKAN >= KIJUN);
			BLTK.Name = "BLTK";
			FormulaData BRTK = (TENKAN < KIJUN);
			BRTK.Name = "BRTK";

			// SenkouA is the Tenkan/Kijun midpoint taken KIJUNPERIOD bars back.
			FormulaData SenkouA = REF(((TENKAN + KIJUN) / 2), KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB takes the high/low midpoint over twice KIJUNPERIOD, which is 52 bars with
			// the default 26, and then lags it by KIJUNPERIOD like SenkouA.
			FormulaData SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// MnSAB and MxSAB are the bottom and top of the cloud, whichever Senkou line is
			// higher.
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";

			// RnPnOKU shades only when even the lower of Tenkan and Kijun is above the top of the
			// cloud, so the whole pair clears it. RnPnOKD is the mirror case, with the higher of
			// the pair below the cloud bottom.
			FormulaData RnPnOKU = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			RnPnOKU.SetAttrs("Brush#307FFF00");
			FormulaData RnPnOKD = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			RnPnOKD.SetAttrs("Brush#30F4A460");
			// The cloud fills use strict comparisons, so a bar where SenkouA equals SenkouB gets
			// neither colour.
			FormulaData RnOKU = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			RnOKU.SetAttrs("Brush#300000FF");
			FormulaData RnOKD = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			RnOKD.SetAttrs("Brush#30FF0000");
			// The same holds for the Tenkan/Kijun fills: equal values leave that bar unshaded.
			FormulaData RnKU = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);
			RnKU.SetAttrs("Brush#3500FFFF");
			FormulaData RnKD = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);
			RnKD.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(TENKAN, false);
			SETTEXTVISIBLE(KIJUN, false);
			SETTEXTVISIBLE(CHIKOU, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// DD is a 3-bar typical-price average taken one bar back, and WD is the same over 15
			// bars.
			FormulaData DD = REF(MA(((H + L + C) / 3), 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			// DD1 is DD one bar earlier, so comparing DD with DD1 shows whether DD rose on this
			// bar.
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA(((H + L + C) / 3), 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are not plotted, but DALDARA 22 tests the close against them.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// PLU shades the ribbon when DD rose and PLD when it fell. When DD equals DD1, neither
			// is shaded.
			FormulaData PLU = FILLRGN(DD > DD1, DD, DD1);
			PLU.SetAttrs("Brush#5000FF00");
			FormulaData PLD = FILLRGN(DD < DD1, DD, DD1);
			PLD.SetAttrs("Brush#80008000");
			// 2 pole
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
			B1.Name = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6);
			B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
			B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
			B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18);
			B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21);
			B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
			B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27);
			B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
			B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33);
			B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
			B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39);
			B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42);
			B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
			B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
			B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51);
			B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54);
			B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57);
			B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			B20.Name = "B20";
			// B21 to B30 step by 6, from 66 to 120, so each one is exactly twice the period of B11
			// to B20.
			FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 66);
			B21.Name = "B21";
			FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
			B22.Name = "B22";
			FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 78);
			B23.Name = "B23";
			FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 84);
			B24.Name = "B24";
			FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
			B25.Name = "B25";
			FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);
			B26.Name = "B26";
			FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 102);
			B27.Name = "B27";
			FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108);
			B28.Name = "B28";
			FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 114);
			B29.Name = "B29";
			FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
			B30.Name = "B30";


			// Each flag is 1 when the ratio of a faster filter to a slower one is above 1, and 0
			// otherwise. The slower filter always has twice the period: A1 uses 3 against 6, and
			// A10 uses 30 against 60. For example, B1 at 101 and B2 at 100 give 1.01, so A1 is 1,
			// while equal filters give 0.
			FormulaData A1 = IF((B1 / B2) > 1, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF((B2 / B4) > 1, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF((B3 / B6) > 1, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF((B4 / B8) > 1, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF((B5 / B10) > 1, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF((B6 / B12) > 1, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF((B7 / B14) > 1, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF((B8 / B16) > 1, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF((B9 / B18) > 1, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF((B10 / B20) > 1, 1, 0);
			A10.Name = "A10";
			// From A11 on, Bk is paired with B(k+10) rather than B(2k). This still doubles the
			// period: A11 is 33 against 66, and A20 is 60 against 120.
			FormulaData A11 = IF((B11 / B21) > 1, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF((B12 / B22) > 1, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF((B13 / B23) > 1, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF((B14 / B24) > 1, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF((B15 / B25) > 1, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF((B16 / B26) > 1, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF((B17 / B27) > 1, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF((B18 / B28) > 1, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF((B19 / B29) > 1, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF((B20 / B30) > 1, 1, 0);
			A20.Name = "A20";


			// Total counts the flags that are set, so it runs from 0 to 20. If 13 of the twenty
			// faster filters sit above their slower partners, Total is 13.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			// An unchanged close counts as up. Closeup and CloseDn are complements, so each bar
			// falls into exactly one of them.
			FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
			Closeup.Name = "Closeup";
			FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
			CloseDn.Name = "CloseDn";


			// AA1 to AA4 split the bars for DALDARA 1 to 21 by trend (falling or rising) and by close
			// (up or down). At most one of the four is non-NaN on a bar. DALDARA n from 2 to 21 tests
			// flag A(n-1). DALDARA 1 instead tests whether Total dropped from the previous bar.
			FormulaData AA1 = IF( 
								 ( DALDARA == 1 )  & Total < REF( Total, 1 ) & Closeup ,STOCK, 
								 IF ( (DALDARA == 2) & ( A1 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 3) & ( A2 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 4) & ( A3 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 5) & ( A4 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 6) & ( A5 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 7) & ( A6 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 8) & ( A7 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 9) & ( A8 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 10) & ( A9 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 11) & ( A10 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 12) & ( A11 == 0 ) & Closeup     , STOCK,
								 IF ( (DALDARA == 13) & ( A12 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 14) & ( A13 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 15) & ( A14 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 16) & ( A15 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 17) & ( A16 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 18) & ( A17 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 19) & ( A18 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 20) & ( A19 == 0 ) & Closeup	   , STOCK,
								 IF ( (DALDARA == 21) & ( A20 == 0 ) & Closeup	   , STOCK
								 ,double.NaN) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );

			AA1.Name = "AA1";
			// AA1 and AA2 differ only in fill: a rising close gets a white brush and a falling
			// close a dark red brush, both with a dark red colour. AA3 and AA4 below do the same
			// in blue.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


			FormulaData AA2 = IF(
								 ( DALDARA == 1 ) & Total < REF( Total, 1 ) & CloseDn, STOCK, 
								 IF ( (DALDARA == 2) & (A1 == 0) & CloseDn 	  	, STOCK,
								 IF ( (DALDARA == 3) & (A2 == 0) & CloseDn 		, STOCK,
								 IF ( (DALDARA == 4) & (A3 == 0) & CloseDn 		, STOCK,
								 IF ( (DALDARA == 5) & (A4 == 0) & CloseDn 		, STOCK,
								 IF ( (DALDARA == 6) & (A5 == 0) & CloseDn 		, STOCK,
								 IF ( (DALDARA == 7) & (A6 == 0) & CloseDn		, STOCK,
								 IF ( (DALDARA == 8) & (A7 == 0) & CloseDn 		, STOCK,
								 IF ( (DALDARA == 9) & (A8 == 0) & CloseDn 		, STOCK,
								 IF ( (DALDARA == 10) & (A9 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 11) & (A10 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 12) & (A11 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 13) & (A12 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 14) & (A13 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 15) & (A14 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 16) & (A15 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 17) & (A16 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 18) & (A17 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 19) & (A18 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 20) & (A19 == 0) & CloseDn 	, STOCK,
								 IF ( (DALDARA == 21) & (A20 == 0) & CloseDn		, STOCK
								 ,double.NaN) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );

			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 and AA4 use >= on Total and the flag value 1. A bar whose Total equals the
			// previous bar's therefore lands here, not in AA1 or AA2. For example, DALDARA 5 with
			// A4 at 1 and a rising close selects AA3.
			FormulaData AA3 = IF(
								 ( DALDARA == 1 )  & Total >= REF( Total, 1 ) & Closeup ,STOCK, 
								 IF ( (DALDARA == 2) & ( A1 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 3) & ( A2 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 4) & ( A3 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 5) & ( A4 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 6) & ( A5 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 7) & ( A6 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 8) & ( A7 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 9) & ( A8 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 10) & ( A9 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 11) & ( A10 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 12) & ( A11 == 1 ) & Closeup   , STOCK,
								 IF ( (DALDARA == 13) & ( A12 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 14) & ( A13 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 15) & ( A14 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 16) & ( A15 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 17) & ( A16 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 18) & ( A17 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 19) & ( A18 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 20) & ( A19 == 1 ) & Closeup	 , STOCK,
								 IF ( (DALDARA == 21) & ( A20 == 1 ) & Closeup	 , STOCK
								 ,double.NaN) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );

			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF( (DALDARA == 1) &  Total >= REF( Total, 1 ) & CloseDn, STOCK, 
								 IF ( (DALDARA == 2) & ( A1 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 3) & ( A2 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 4) & ( A3 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 5) & ( A4 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 6) & ( A5 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 7) & ( A6 == 1 ) & CloseDn	     , STOCK,
								 IF ( (DALDARA == 8) & ( A7 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 9) & ( A8 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 10) & ( A9 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 11) & ( A10 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 12) & ( A11 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 13) & ( A12 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 14) & ( A13 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 15) & ( A14 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 16) & ( A15 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 17) & ( A16 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 18) & ( A17 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 19) & ( A18 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 20) & ( A19 == 1 ) & CloseDn 	     , STOCK,
								 IF ( (DALDARA == 21) & ( A20 == 1 ) & CloseDn		   , STOCK
								 ,double.NaN) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );

			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 

			// DALDARA 22 colours by where the close sits against the pivot ribbon: below PLmn is red,
			// at or above PLmx is blue, and inside (or on PLmn) is gold. A close exactly on PLmn,
			// below PLmx, is gold. When DD equals DD1, any close at or above the ribbon goes to AA7
			// or AA8.
			FormulaData AA5 = IF( (DALDARA == 22) &  CLOSE < PLmn & Closeup,  STOCK, double.NaN );      // Enhanced..Colours
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
 
			FormulaData AA6 = IF( (DALDARA == 22) &  CLOSE < PLmn & CloseDn,  STOCK, double.NaN );      // Enhanced..Colours
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA7 = IF( (DALDARA == 22) &  CLOSE  >= PLmx & Closeup,  STOCK, double.NaN );     // Enhanced..Colours
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF( (DALDARA == 22) &  CLOSE  >= PLmx & CloseDn,  STOCK, double.NaN );	 // Enhanced..Colours 
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
 
			// Example: DD 101 and DD1 99 give PLmn 99 and PLmx 101. A rising close at 100 lands in
			// AA9 (gold), a falling close at 101 in AA8 (filled blue), and a close at 98 in AA5 or
			// AA6.
			FormulaData AA9 = IF( (DALDARA == 22) &  CLOSE >= PLmn & CLOSE < PLmx & Closeup,  STOCK, double.NaN );    // Enhanced..Colours
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF( (DALDARA == 22) &  CLOSE >= PLmn & CLOSE < PLmx & CloseDn,  STOCK, double.NaN );     // Enhanced..Colours
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// DALDARA 23 uses the same red, blue and gold split, measured against the Tenkan/Kijun
			// pair through MnTK and MxTK instead of the pivot ribbon. The same boundary case
			// applies at MnTK.
			FormulaData AA11 = IF( (DALDARA == 23) &  CLOSE < MnTK & Closeup,  STOCK, double.NaN );     
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF( (DALDARA == 23) &  CLOSE < MnTK & CloseDn,  STOCK, double.NaN );    
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF( (DALDARA == 23) &  CLOSE  >= MxTK & Closeup,  STOCK, double.NaN ); 
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF( (DALDARA == 23) &  CLOSE  >= MxTK & CloseDn,  STOCK, double.NaN ); 
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
 
			FormulaData AA15 = IF( (DALDARA == 23) &  CLOSE >= MnTK & CLOSE < MxTK & Closeup,  STOCK, double.NaN );     
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF( (DALDARA == 23) &  CLOSE >= MnTK & CLOSE < MxTK & CloseDn,  STOCK, double.NaN );     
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
			
			// Only the listed series are returned. MID, Base, TR, the B filters, the A flags,
			// Total, PLmx and PLmn feed them but are not in the package.
			return new FormulaPackage(new FormulaData[] {
				UB4 ,UB3, UB2, UB1, Cen, LB1, LB2 ,LB3, LB4, 
				TENKAN, KIJUN, CHIKOU, SenkouA, SenkouB, RnPnOKU, RnPnOKD, RnOKU, RnOKD, RnKU, RnKD, 
				DD, DD1, WD, PLU, PLD, 
				AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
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
	}
}
