/*
 * Draws a price overlay: Run builds two pairs of deviation bands around a lagged typical-price
 * average, the Ichimoku lines with shaded fills between them, and a short DD/DD1 band. It then
 * scores volume by comparing averages of accumulation/distribution with volume averages over
 * twenty windows, 3 to 60 bars in steps of 3. The DALDARA field picks which of these signals
 * drives the bar-colour series AA1 to AA16. Each of those series is either the bar itself (STOCK)
 * or NaN. The constructor registers the parameters, Run reads the public fields for its windows,
 * multipliers and modes, and returns the drawn series in one FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Chaikin_Money_Flow_3_Thru_60_IC_BB60_PL_Dots : FormulaBase  
    {

        /// <summary>
        /// Inputs that Run reads directly: BBN is the band window, P1 and P2 multiply the deviation
        /// for the inner and outer bands, the two periods size the Ichimoku windows, CHIKOU_PLT
        /// switches the Chikou line on, and DALDARA picks the bar-colour mode.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        public DALDARA_HK_OB20_Chaikin_Money_Flow_3_Thru_60_IC_BB60_PL_Dots()
        {
            // Each parameter is given as name, default, minimum, maximum. DALDARA up to 23 covers
            // modes 1-21 (volume signals), 22 (DD band) and 23 (Tenkan/Kijun band); 0 turns every
            // bar colour series to NaN.
            AddParam("BBN", "60", "10", "100");
            // The P1 and P2 ranges overlap, so P1 = 3 with P2 = 2 puts HL and LL outside HL2 and
            // LL2; nothing here keeps P1 below P2.
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // Any value other than 0 turns the Chikou line on, because Run only tests CHIKOU_PLT
            // == 0.
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "2", "0", "23");
        }

		public override string LongName
		{
			get { return "Clouds"; }
		}

		public override string Description
		{
			get { return ""; }
		}

        public override FormulaPackage Run(IDataProvider DP)
        {

            // Stores DP on the base class before any series below is built.
            DataProvider = DP;

			/* BOLLINGER BANDS */

			FormulaData MID = REF(MA((H + L + C) / 3, BBN),1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// The centre is the previous bar's BBN-bar average of (H + L + C) / 3, while the
			// deviation is the population deviation of CLOSE on the current bar. Example: MID 100,
			// STDP 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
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

			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			/* Ichimoku Clouds */

			/* Tenkan = Tenkan-Sen = (Highest High + Lowest Low)/2 */
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			/* Kijun = Kijun-Sen = (Highest High + Lowest Low)/2 */
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			/* Chikou = Lagging Span = closing price, plotted KijunPeriod periods before */
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			// Chikou holds NaN on every bar while CHIKOU_PLT is 0. The REF offset is negative
			// here, the opposite sign from the positive KIJUNPERIOD offset used for SenkouA and
			// SenkouB.
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			/* Kumo is the cloud: therefore MnTK and MxTK are the top and bottom edge of the Kumo, based on Tenkan and Kijun */
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			// Equal Tenkan and Kijun count as BLTK, so on each bar exactly one of BLTK and BRTK is
			// true; BLSAB and BRSAB split SenkouA against SenkouB the same way.
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";

			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";

			/*  Senkou Span A = (Tenkan-Sen + Kijun-Sen) / 2  [plotted KijunPeriod periods ahead] */
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			// SenkouB uses twice the Kijun window for its high/low midpoint, so with the default
			// 26 it looks back over 52 bars before the 26-bar shift.
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			/* Senkou Span B = (Highest High + Lowest Low)/2 (for past 2*KijunPeriod periods) [plotted KijunPeriod periods ahead] */
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			/*Kumo is the cloud: therefore MnSAB and MxSAB are the top and bottom edge of the Kumo, based on Senkou A and Senkou B */
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";

			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";

			// FillTKAbove only applies when the whole Tenkan/Kijun band sits above the whole
			// Senkou band, and fills the gap between them. FillTKBelow covers the mirror case.
			// When the two bands overlap, neither applies.
			FormulaData FillTKAbove = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FillTKAbove.SetAttrs("Brush#307FFF00");

			FormulaData FillTKBelow = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FillTKBelow.SetAttrs("Brush#30F4A460");

			/* Set up the colors of the BLUE and RED cloud */

			FormulaData FillBlue = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FillBlue.SetAttrs("Brush#300000FF");

			FormulaData FillRed = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FillRed.SetAttrs("Brush#30FF0000");

			/* Set up the colors of the Yellow and Brown cloud */
			FormulaData FillYellow = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			// FillYellow and FillBrown follow the same scheme for Tenkan against Kijun, and
			// neither applies when the two lines are equal.
			FillYellow.SetAttrs("Brush#3500FFFF");

			FormulaData FillBrown = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			FillBrown.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);


			/***************************************************************************/
			/*---------------------------------------------------------------------------*/
			/*DECISION & TOTAL ANALYSIS*/
			/*---------------------------------------------------------------------------*/

			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			// DD is the previous bar's 3-bar typical-price average, and DD1 lags it one more bar.
			// PLmx and PLmn are the band between them that DALDARA 22 colours against.
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			// WD is a 15-bar version of DD, drawn as a line only; no colouring below reads it.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// The two DD fills use strict conditions, so a bar with DD equal to DD1 gets neither
			// shade.
			FormulaData FillDDUp = FILLRGN(DD > DD1, DD, DD1);
			FillDDUp.SetAttrs("Brush#5000FF00");
			FormulaData FillDDDn = FILLRGN(DD < DD1, DD, DD1);
			FillDDDn.SetAttrs("Brush#80008000");

			/* A/D accumulation distribution */

			FormulaData D = HIGH - LOW;
			// D is the bar's range, the denominator of AD below.
			D.Name = "D";

			// AD weights volume by where the close falls in the range: H 10, L 8, C 9.5 and VOL
			// 1000 give (1.5 - 0.5) / 2 * 1000 = 500. A bar with H equal to L takes 0 instead of
			// dividing by zero.
			FormulaData AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
			AD.Name = "AD";

			/* Calculate different moving Averages of VOLUME */
			FormulaData MV1 = MA(VOL, 3);
			MV1.Name = "MV1";
			FormulaData MV2 = MA(VOL, 6);
			MV2.Name = "MV2";
			FormulaData MV3 = MA(VOL, 9);
			MV3.Name = "MV3";
			FormulaData MV4 = MA(VOL, 12);
			MV4.Name = "MV4";				
			FormulaData MV5 = MA(VOL, 15);
			MV5.Name = "MV5";
			FormulaData MV6 = MA(VOL, 18);
			MV6.Name = "MV6";
			FormulaData MV7 = MA(VOL, 21);
			MV7.Name = "MV7";
			FormulaData MV8 = MA(VOL, 24);
			MV8.Name = "MV8";
			FormulaData MV9 = MA(VOL, 27);
			MV9.Name = "MV9";
			FormulaData MV10 = MA(VOL, 30);
			MV10.Name = "MV10";
			FormulaData MV11 = MA(VOL, 33);
			MV11.Name = "MV11";			
			FormulaData MV12 = MA(VOL, 36);
			MV12.Name = "MV12";
			FormulaData MV13 = MA(VOL, 39);
			MV13.Name = "MV13";
			FormulaData MV14 = MA(VOL, 42);
			MV14.Name = "MV14";
			FormulaData MV15 = MA(VOL, 45);
			MV15.Name = "MV15";				
			FormulaData MV16 = MA(VOL, 48);
			MV16.Name = "MV16";
			FormulaData MV17 = MA(VOL, 51);
			MV17.Name = "MV17";
			FormulaData MV18 = MA(VOL, 54);
			MV18.Name = "MV18";
			FormulaData MV19 = MA(VOL, 57);
			MV19.Name = "MV19";				
			FormulaData MV20 = MA(VOL, 60);
			MV20.Name = "MV20";

			/* Calculate difference between A/D and different moving Averages of VOLUME */
			FormulaData A1 = IF((IF(MV1 == 0, 0, MA(AD, 3) / MV1) >= 0),1,0); A1.Name = "A1";
    		// Each An is 1 when the AD average divided by the matching volume average is at least
    		// 0, and 0 otherwise. A zero volume average makes the inner IF yield 0, which still
    		// counts as at least 0, so An is 1 on those bars.
    		FormulaData A2 = IF((IF(MV2 == 0, 0, MA(AD, 6) / MV2) >= 0),1,0); A2.Name = "A2";
			FormulaData A3 = IF((IF(MV3 == 0, 0, MA(AD, 9) / MV3) >= 0),1,0); A3.Name = "A3";
    		FormulaData A4 = IF((IF(MV4 == 0, 0, MA(AD, 12) / MV4) >= 0),1,0); A4.Name = "A4";
			FormulaData A5 = IF((IF(MV5 == 0, 0, MA(AD, 15) / MV5) >= 0),1,0); A5.Name = "A5";
    		FormulaData A6 = IF((IF(MV6 == 0, 0, MA(AD, 18) / MV6) >= 0),1,0); A6.Name = "A6";
			FormulaData A7 = IF((IF(MV7 == 0, 0, MA(AD, 21) / MV7) >= 0),1,0); A7.Name = "A7";
    		FormulaData A8 = IF((IF(MV8 == 0, 0, MA(AD, 24) / MV8) >= 0),1,0); A8.Name = "A8";
			FormulaData A9 = IF((IF(MV9 == 0, 0, MA(AD, 27) / MV9) >= 0),1,0); A9.Name = "A9";
    		FormulaData A10 = IF((IF(MV10 == 0, 0, MA(AD, 30) / MV10) >= 0),1,0); A10.Name = "A10";
			FormulaData A11 = IF((IF(MV11 == 0, 0, MA(AD, 33) / MV11) >= 0),1,0); A11.Name = "A11";
    		FormulaData A12 = IF((IF(MV12 == 0, 0, MA(AD, 36) / MV12) >= 0),1,0); A12.Name = "A12";
			FormulaData A13 = IF((IF(MV13 == 0, 0, MA(AD, 39) / MV13) >= 0),1,0); A13.Name = "A13";
    		FormulaData A14 = IF((IF(MV14 == 0, 0, MA(AD, 42) / MV14) >= 0),1,0); A14.Name = "A14";
			FormulaData A15 = IF((IF(MV15 == 0, 0, MA(AD, 45) / MV15) >= 0),1,0); A15.Name = "A15";
    		FormulaData A16 = IF((IF(MV16 == 0, 0, MA(AD, 48) / MV16) >= 0),1,0); A16.Name = "A16";
			FormulaData A17 = IF((IF(MV17 == 0, 0, MA(AD, 51) / MV17) >= 0),1,0); A17.Name = "A17";
    		FormulaData A18 = IF((IF(MV18 == 0, 0, MA(AD, 54) / MV18) >= 0),1,0); A18.Name = "A18";
			FormulaData A19 = IF((IF(MV19 == 0, 0, MA(AD, 57) / MV19) >= 0),1,0); A19.Name = "A19";
    		FormulaData A20 = IF((IF(MV20 == 0, 0, MA(AD, 60) / MV20) >= 0),1,0); A20.Name = "A20";

			/* Calculate the TOTAL of all these differences */
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			// Since each An is 0 or 1, Total counts the windows that scored 1 and runs from 0 to
			// 20. DALDARA 1 compares it with the previous bar.
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// TotalA is a 5-bar average of Total; none of the colour series reads it.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// A close equal to the previous close counts as Closeup, so Closeup and Closedn are
			// complementary on every bar.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData Closedn = CLOSE < REF(CLOSE, 1);
			Closedn.Name = "CloseDn";

			// DALDARA 1 to 21 pick one signal per bar: 1 compares Total with the previous bar, 2 to 21
			// test A1 to A20, so DALDARA = n uses An-1. AA1 to AA4 split the chosen signal by close
			// direction, so at most one of them is non-NaN on a bar; NaN leaves the bar undrawn by
			// this series.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
				IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
				IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
				IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
				IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
				IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
				IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
				IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
				IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
				IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
				IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
				IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
				IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
				IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
				IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
				IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
				IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
				IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
				IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
				IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
				IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			// AA1 gets a white body with a dark red outline for up-closes on the 0 signal, and AA2
			// gets a filled dark red body for down-closes. AA3 and AA4 use blue in the same
			// pattern for the 1 signal.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


			// Same chain as AA1 but for closes below the previous close; keep the DALDARA-to-An
			// mapping in step with AA1, AA3 and AA4 or the bar colours stop agreeing.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closedn, STOCK,
				IF(DALDARA == 2 & A1 == 0 & Closedn, STOCK,
				IF(DALDARA == 3 & A2 == 0 & Closedn, STOCK,
				IF(DALDARA == 4 & A3 == 0 & Closedn, STOCK,
				IF(DALDARA == 5 & A4 == 0 & Closedn, STOCK,
				IF(DALDARA == 6 & A5 == 0 & Closedn, STOCK,
				IF(DALDARA == 7 & A6 == 0 & Closedn, STOCK,
				IF(DALDARA == 8 & A7 == 0 & Closedn, STOCK,
				IF(DALDARA == 9 & A8 == 0 & Closedn, STOCK,
				IF(DALDARA == 10 & A9 == 0 & Closedn, STOCK,
				IF(DALDARA == 11 & A10 == 0 & Closedn, STOCK,
				IF(DALDARA == 12 & A11 == 0 & Closedn, STOCK,
				IF(DALDARA == 13 & A12 == 0 & Closedn, STOCK,
				IF(DALDARA == 14 & A13 == 0 & Closedn, STOCK,
				IF(DALDARA == 15 & A14 == 0 & Closedn, STOCK,
				IF(DALDARA == 16 & A15 == 0 & Closedn, STOCK,
				IF(DALDARA == 17 & A16 == 0 & Closedn, STOCK,
				IF(DALDARA == 18 & A17 == 0 & Closedn, STOCK,
				IF(DALDARA == 19 & A18 == 0 & Closedn, STOCK,
				IF(DALDARA == 20 & A19 == 0 & Closedn, STOCK,
				IF(DALDARA == 21 & A20 == 0 & Closedn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


			// Mirror of AA1 with A == 1 instead of 0, and Total >= previous instead of <, so AA1
			// and AA3 together cover every up-close bar for DALDARA 1 to 21.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
				IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
				IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
				IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
				IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
				IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
				IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
				IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
				IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
				IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
				IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
				IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
				IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
				IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
				IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
				IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
				IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
				IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
				IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
				IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
				IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


			// Together with AA3, this covers every bar in modes 1 to 21. A DALDARA value that
			// matches none of the integers 1 to 23, such as 2.5, fails every test, so all sixteen
			// AA series stay NaN.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closedn, STOCK,
				IF(DALDARA == 2 & A1 == 1 & Closedn, STOCK,
				IF(DALDARA == 3 & A2 == 1 & Closedn, STOCK,
				IF(DALDARA == 4 & A3 == 1 & Closedn, STOCK,
				IF(DALDARA == 5 & A4 == 1 & Closedn, STOCK,
				IF(DALDARA == 6 & A5 == 1 & Closedn, STOCK,
				IF(DALDARA == 7 & A6 == 1 & Closedn, STOCK,
				IF(DALDARA == 8 & A7 == 1 & Closedn, STOCK,
				IF(DALDARA == 9 & A8 == 1 & Closedn, STOCK,
				IF(DALDARA == 10 & A9 == 1 & Closedn, STOCK,
				IF(DALDARA == 11 & A10 == 1 & Closedn, STOCK,
				IF(DALDARA == 12 & A11 == 1 & Closedn, STOCK,
				IF(DALDARA == 13 & A12 == 1 & Closedn, STOCK,
				IF(DALDARA == 14 & A13 == 1 & Closedn, STOCK,
				IF(DALDARA == 15 & A14 == 1 & Closedn, STOCK,
				IF(DALDARA == 16 & A15 == 1 & Closedn, STOCK,
				IF(DALDARA == 17 & A16 == 1 & Closedn, STOCK,
				IF(DALDARA == 18 & A17 == 1 & Closedn, STOCK,
				IF(DALDARA == 19 & A18 == 1 & Closedn, STOCK,
				IF(DALDARA == 20 & A19 == 1 & Closedn, STOCK,
				IF(DALDARA == 21 & A20 == 1 & Closedn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


			// DALDARA 22 colours bars against the band between DD and DD1. A close exactly on PLmn,
			// below PLmx, is gold.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			// Below PLmn is red, at or above PLmx is blue, and in between is gold. The white or
			// filled body again follows Closeup or Closedn. Example: DD 101 and DD1 99 give PLmn
			// 99 and PLmx 101, so a close of 98 is red, 100 is gold and 101 is blue. When DD
			// equals DD1 the gold range is empty, and a close on that value is blue.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & Closedn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & Closedn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closedn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 repeats the DALDARA 22 scheme using the Tenkan/Kijun band MnTK..MxTK. A close
			// exactly on MnTK, below MxTK, is gold.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			// In the same way, a flat Tenkan/Kijun band (MnTK equal to MxTK) leaves AA15 and AA16
			// empty, and a close on that level falls into AA13 or AA14.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & Closedn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & Closedn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closedn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Hides the text labels of all sixteen colour series.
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


			// Only the listed series are handed back. The other series built above, such as MnTK,
			// the BL/BR flags, AD, MVn, An, Total, TotalA, PLmx and PLmn, feed these series but
			// are not themselves in the package. The empty string is the package's second
			// argument.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun,
				Chikou, SenkouA, SenkouB, FillTKAbove, FillTKBelow, FillBlue, FillRed, FillYellow, FillBrown, DD, DD1, WD,
				FillDDUp, FillDDDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11,
				AA12, AA13, AA14, AA15, AA16 }, "");
			
        }

    }




}
