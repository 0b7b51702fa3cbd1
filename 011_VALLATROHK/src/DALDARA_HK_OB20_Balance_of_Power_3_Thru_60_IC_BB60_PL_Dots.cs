/*
 * Draws a chart overlay from one price feed: deviation bands around a lagged typical-price
 * average, Ichimoku-style lines with shaded regions, a pair of short trigger lines, and
 * colour-coded price bars. Run builds every series as a whole-series FormulaData expression, each
 * one derived from earlier ones, and returns the chart set in a FormulaPackage. A per-bar
 * balance-of-power score is smoothed by twenty EMAs, and their sign flags add up to a count from 0
 * to 20. The DALDARA parameter picks one of three colouring rules for the sixteen bar series, and
 * any bar series outside the chosen mode is NaN.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Balance_of_Power_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback in bars for both the band average and the close deviation. It defaults to 60
        /// and is limited to the range 10 to 100.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner bands. P2 is the multiplier for the outer bands.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan midpoint, which is half the sum of the highest high and the
        /// lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun. It also sets how far both Senkou lines are shifted, how far Chikou
        /// looks back, and half the SenkouB range window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// When 0, the Chikou line is all NaN and so is hidden. Any other value shows it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Any value outside 1 to 23, such as 0, satisfies no bar condition below, so every AA
        /// series is NaN and no bar is coloured.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_Balance_of_Power_3_Thru_60_IC_BB60_PL_Dots()
        {
            // Each parameter gives a default, then a lower bound, then an upper bound. DALDARA selects
            // the bar-colouring mode: 1 to 21 use the balance-of-power score, 22 the trigger
            // lines, 23 Tenkan/Kijun.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
          
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any series is built from H, L, C and
            // the other price fields.
            DataProvider = DP;

            // The previous bar's BBN-bar average of typical price. REF by 1 means the current bar
            // does not feed its own centre line.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The band width uses the current bar's deviation while the centre is lagged. For
            // example, MID 100 and STDP 2 with P1 1 give HL 102 and LL 98, and with P2 2 they give
            // HL2 104 and LL2 96.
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

            // Hides the text labels of these lines while they are still drawn.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //Ichimoku
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative REF offset pulls the close from KIJUNPERIOD bars later back onto the
            // current bar. The newest KIJUNPERIOD bars therefore have no Chikou value.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, (REF(C, (-1) * KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK bound the Tenkan/Kijun pair whichever way round they lie. Mode 23 and
            // the R1 and R2 shading use them.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";

            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            //Senkou A SenkouB  MNSAB, MXSAB
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Range midpoint over twice the Kijun lookback, shifted forward by the same
            // KIJUNPERIOD as SenkouA so that the two line up.
            FormulaData SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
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

            // Shades from the lower of Tenkan/Kijun to the top of the cloud, only where the whole
            // pair sits above the cloud.
            FormulaData R1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            R1.SetAttrs("Brush#307FFF00");//chartreuse

            // The mirror case of R1: shades where the whole Tenkan/Kijun pair sits below the
            // cloud.
            FormulaData R2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            R2.SetAttrs("Brush#30F4A460");//sandybrown

            // R3 and R4 colour the cloud body by which Senkou line is on top. Their conditions are
            // strict, so bars where the two lines are equal get neither fill.
            FormulaData R3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            R3.SetAttrs("Brush#300000FF");//blue

            FormulaData R4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            R4.SetAttrs("Brush#30FF0000");//red

            // The same split as R3 and R4, applied to the band between Tenkan and Kijun.
            FormulaData R5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            R5.SetAttrs("Brush#3500FFFF");//cyan

            FormulaData R6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            R6.SetAttrs("Brush#30FF00FF");//magenta

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //PLTrigger
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the DD/DD1 pair. Mode 22 tests the close against them.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // R7 shades where DD is rising relative to DD1, and R8 where it is falling. Bars where
            // the two are equal get neither fill.
            FormulaData R7 = FILLRGN((DD > DD1), DD, DD1);
            R7.SetAttrs("Brush#5000FF00");

            FormulaData R8 = FILLRGN((DD < DD1), DD, DD1);
            R8.SetAttrs("Brush#80008000");

            // Balance of Power
            FormulaData THL = IF((H - L) == 0, 0.00001, H - L);
            THL.Name = "THL";

            // Bull and bear shares of the bar measured from the open. BuRBoO plus BeRBoO is 1
            // whenever the range is non-zero, and the close pair below behaves the same way.
            FormulaData BuRBoO = (H - O) / THL;
            BuRBoO.Name = "BuRBoO";

            FormulaData BeRBoO = (O - L) / THL;
            BeRBoO.Name = "BeRBoO";

            FormulaData BuRBoC = (C - L) / THL;
            BuRBoC.Name = "BuRBoC";

            FormulaData BeRBoC = (H - C) / THL;
            BeRBoC.Name = "BeRBoC";

            // The body share is given only to the side the close moved toward. When close equals
            // open, BuRBoOC is 0 and BeRBoOC is (O - C) / THL, which is also 0.
            FormulaData BuRBoOC = IF((C > O), (C - O) / THL, 0);
            BuRBoOC.Name = "BuRBoOC";


            FormulaData BeRBoOC = IF((C > O), 0, (O - C) / THL);
            BeRBoOC.Name = "BeRBoOC";

            // Each bull/bear difference lies between -1 and 1, so BOP does too. Example: H 10, L
            // 0, O 2, C 8 gives bull terms 0.8, 0.8 and 0.6, and bear terms 0.2, 0.2 and 0, so BOP
            // = 2.2/3 - 0.4/3 = 0.6.
            FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;

            BOP.Name = "BOP";
            // A1 to A20 smooth BOP with EMAs of 3, 6, and so on up to 60 bars. Each flag is 1 when
            // its EMA is at or above 0, so a zero EMA counts as bullish.
            FormulaData A1 = IF(EMA(BOP, 3) >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(EMA(BOP, 6) >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(EMA(BOP, 9) >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(EMA(BOP, 12) >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(EMA(BOP, 15) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(EMA(BOP, 18) >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(EMA(BOP, 21) >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(EMA(BOP, 24) >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(EMA(BOP, 27) >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(EMA(BOP, 30) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(EMA(BOP, 33) >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(EMA(BOP, 36) >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(EMA(BOP, 39) >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(EMA(BOP, 42) >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(EMA(BOP, 45) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(EMA(BOP, 48) >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(EMA(BOP, 51) >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(EMA(BOP, 54) >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(EMA(BOP, 57) >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(EMA(BOP, 60) >= 0, 1, 0);
            A20.Name = "A20";

            // Count of non-negative EMAs, from 0 to 20. For example, a score of 14 means the six
            // longest or shortest averages (whichever are negative) disagree with the rest.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Gives 1 when Total rose from the previous bar, -1 when it fell, and 0 when it held.
            FormulaData BSL = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0));
            BSL.Name = "BSL";

            // An unchanged close counts as up, so Closeup and CloseDn never both hold. Every bar
            // chooses exactly one fill style.
            FormulaData Closeup = (CLOSE >= (REF(CLOSE, 1)));
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < (REF(CLOSE, 1)));
            CloseDn.Name = "CloseDn";

            // Bar colouring for modes 1 to 21. Mode 1 compares Total with the previous bar. Modes
            // 2 to 21 each read one flag, A(DALDARA-1), so DALDARA 2 uses the 3-bar EMA and DALDARA 21 the
            // 60-bar EMA. AA1 and AA2 take the bearish case (Total falling or flag 0). AA3 and AA4
            // take the bullish case. The Closeup and CloseDn split sets the fill: white brush for
            // an up close, solid for a down close.
            FormulaData AA1 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup), STOCK, (IF(((DALDARA == 2) & (A1 == 0) & Closeup), STOCK, (IF(((DALDARA == 3) & (A2 == 0) & Closeup), STOCK, (IF(((DALDARA == 4) & (A3 == 0) & Closeup), STOCK, (IF(((DALDARA == 5) & (A4 == 0) & Closeup), STOCK, (IF(((DALDARA == 6) & (A5 == 0) & Closeup), STOCK, (IF(((DALDARA == 7) & (A6 == 0) & Closeup), STOCK, (IF(((DALDARA == 8) & (A7 == 0) & Closeup), STOCK, (IF(((DALDARA == 9) & (A8 == 0) & Closeup), STOCK, (IF(((DALDARA == 10) & (A9 == 0) & Closeup), STOCK, (IF(((DALDARA == 11) & (A10 == 0) & Closeup), STOCK, (IF(((DALDARA == 12) & (A11 == 0) & Closeup), STOCK, (IF(((DALDARA == 13) & (A12 == 0) & Closeup), STOCK, (IF(((DALDARA == 14) & (A13 == 0) & Closeup), STOCK, (IF(((DALDARA == 15) & (A14 == 0) & Closeup), STOCK, (IF(((DALDARA == 16) & (A15 == 0) & Closeup), STOCK, (IF(((DALDARA == 17) & (A16 == 0) & Closeup), STOCK, (IF(((DALDARA == 18) & (A17 == 0) & Closeup), STOCK, (IF(((DALDARA == 19) & (A18 == 0) & Closeup), STOCK, (IF(((DALDARA == 20) & (A19 == 0) & Closeup), STOCK, (IF(((DALDARA == 21) & (A20 == 0) & Closeup), STOCK, (double.NaN))))))))))))))))))))))))))))))))))))))))));

            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn), STOCK, (IF(((DALDARA == 2) & (A1 == 0) & CloseDn), STOCK, (IF(((DALDARA == 3) & (A2 == 0) & CloseDn), STOCK, (IF(((DALDARA == 4) & (A3 == 0) & CloseDn), STOCK, (IF(((DALDARA == 5) & (A4 == 0) & CloseDn), STOCK, (IF(((DALDARA == 6) & (A5 == 0) & CloseDn), STOCK, (IF(((DALDARA == 7) & (A6 == 0) & CloseDn), STOCK, (IF(((DALDARA == 8) & (A7 == 0) & CloseDn), STOCK, (IF(((DALDARA == 9) & (A8 == 0) & CloseDn), STOCK, (IF(((DALDARA == 10) & (A9 == 0) & CloseDn), STOCK, (IF(((DALDARA == 11) & (A10 == 0) & CloseDn), STOCK, (IF(((DALDARA == 12) & (A11 == 0) & CloseDn), STOCK, (IF(((DALDARA == 13) & (A12 == 0) & CloseDn), STOCK, (IF(((DALDARA == 14) & (A13 == 0) & CloseDn), STOCK, (IF(((DALDARA == 15) & (A14 == 0) & CloseDn), STOCK, (IF(((DALDARA == 16) & (A15 == 0) & CloseDn), STOCK, (IF(((DALDARA == 17) & (A16 == 0) & CloseDn), STOCK, (IF(((DALDARA == 18) & (A17 == 0) & CloseDn), STOCK, (IF(((DALDARA == 19) & (A18 == 0) & CloseDn), STOCK, (IF(((DALDARA == 20) & (A19 == 0) & CloseDn), STOCK, (IF(((DALDARA == 21) & (A20 == 0) & CloseDn), STOCK, (double.NaN))))))))))))))))))))))))))))))))))))))))));

            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 1 ties, where Total equals its previous value, go to the bullish series AA3 and
            // AA4, because the test is >=.
            FormulaData AA3 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup), STOCK, (IF(((DALDARA == 2) & (A1 == 1) & Closeup), STOCK, (IF(((DALDARA == 3) & (A2 == 1) & Closeup), STOCK, (IF(((DALDARA == 4) & (A3 == 1) & Closeup), STOCK, (IF(((DALDARA == 5) & (A4 == 1) & Closeup), STOCK, ((IF(((DALDARA == 6) & (A5 == 1) & Closeup), STOCK, (IF(((DALDARA == 7) & (A6 == 1) & Closeup), STOCK, (IF(((DALDARA == 8) & (A7 == 1) & Closeup), STOCK, (IF(((DALDARA == 9) & (A8 == 1) & Closeup), STOCK, (IF(((DALDARA == 10) & (A9 == 1) & Closeup), STOCK, (IF(((DALDARA == 11) & (A10 == 1) & Closeup), STOCK, (IF(((DALDARA == 12) & (A11 == 1) & Closeup), STOCK, (IF(((DALDARA == 13) & (A12 == 1) & Closeup), STOCK, (IF(((DALDARA == 14) & (A13 == 1) & Closeup), STOCK, (IF(((DALDARA == 15) & (A14 == 1) & Closeup), STOCK, (IF(((DALDARA == 16) & (A15 == 1) & Closeup), STOCK, (IF(((DALDARA == 17) & (A16 == 1) & Closeup), STOCK, (IF(((DALDARA == 18) & (A17 == 1) & Closeup), STOCK, (IF(((DALDARA == 19) & (A18 == 1) & Closeup), STOCK, (IF(((DALDARA == 20) & (A19 == 1) & Closeup), STOCK, (IF(((DALDARA == 21) & (A20 == 1) & Closeup), STOCK, (double.NaN)))))))))))))))))))))))))))))))))))))))))));

            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn), STOCK, (IF(((DALDARA == 2) & (A1 == 1) & CloseDn), STOCK, (IF(((DALDARA == 3) & (A2 == 1) & CloseDn), STOCK, (IF(((DALDARA == 4) & (A3 == 1) & CloseDn), STOCK, (IF(((DALDARA == 5) & (A4 == 1) & CloseDn), STOCK, (IF(((DALDARA == 6) & (A5 == 1) & CloseDn), STOCK, (IF(((DALDARA == 7) & (A6 == 1) & CloseDn), STOCK, (IF(((DALDARA == 8) & (A7 == 1) & CloseDn), STOCK, (IF(((DALDARA == 9) & (A8 == 1) & CloseDn), STOCK, (IF(((DALDARA == 10) & (A9 == 1) & CloseDn), STOCK, (IF(((DALDARA == 11) & (A10 == 1) & CloseDn), STOCK, (IF(((DALDARA == 12) & (A11 == 1) & CloseDn), STOCK, (IF(((DALDARA == 13) & (A12 == 1) & CloseDn), STOCK, (IF(((DALDARA == 14) & (A13 == 1) & CloseDn), STOCK, (IF(((DALDARA == 15) & (A14 == 1) & CloseDn), STOCK, ((IF(((DALDARA == 16) & (A15 == 1) & CloseDn), STOCK, (IF(((DALDARA == 17) & (A16 == 1) & CloseDn), STOCK, (IF(((DALDARA == 18) & (A17 == 1) & CloseDn), STOCK, (IF(((DALDARA == 19) & (A18 == 1) & CloseDn), STOCK, (IF(((DALDARA == 20) & (A19 == 1) & CloseDn), STOCK, (IF(((DALDARA == 21) & (A20 == 1) & CloseDn), STOCK, (double.NaN)))))))))))))))))))))))))))))))))))))))))));

            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 colours by the close against the pair of short trigger lines. Below both is
            // red, at or above both is blue, and between (or on PLmn) is gold. The fill again
            // shows an up or down close.
            FormulaData AA5 = IF(((DALDARA == 22) & (CLOSE < PLmn) & Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(((DALDARA == 22) & (CLOSE < PLmn) & CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF(((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 applies the same three-way split as mode 22 but uses the Tenkan/Kijun pair.
            // For example, Tenkan 50 and Kijun 52 make a close of 51 gold, 52 blue, and 49.9 red.
            FormulaData AA11 = IF(((DALDARA == 23) & (CLOSE < MnTK) & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(((DALDARA == 23) & (CLOSE < MnTK) & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF(((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
          
            // Hides the labels of all sixteen bar series. In any mode, most of them are NaN on
            // every bar.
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


            // The order here is the order of the returned series. BOP, Total, the A flags and the
            // other helper series feed the colouring but are not handed back.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, R1, R2, R3, R4, R5, R6, DD, DD1, WD, R7, R8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }

        /// <summary>
        /// Name shown for the formula. Description below returns an empty string.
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
