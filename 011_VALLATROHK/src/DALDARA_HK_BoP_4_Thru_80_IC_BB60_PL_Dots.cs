/*
 * Builds a price-chart overlay from the bar data: bands around a shifted average of the typical
 * price, cloud lines with shaded regions between them, two short shifted averages with a fill, and
 * recoloured price bars. Run reads the parameter fields and derives every series from the open,
 * high, low and close in a single pass. It then returns them together as one FormulaPackage. A
 * balance-of-power ratio is smoothed at twenty lengths into a 0–20 count, which drives several of
 * the colouring modes. The DALDARA field decides which of the twenty AA bar series can be non-NaN.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the "HK" category. The constructor registers the user parameters, and
    /// Run turns them and the bar data into plotted series.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_BoP_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These fields have the same names, in upper case, as the parameters registered in the
        /// constructor, and Run reads them as plain numbers. The periods feed the HHV, LLV and REF
        /// windows; for example, KIJUNPERIOD = 26 gives SenkouB a 52-bar window and shifts both
        /// Senkou lines back 26 bars.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// BBN is the averaging and deviation length for the bands, and P1 and P2 are the inner and
        /// outer deviation multipliers.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// DALDARA is compared with whole numbers only (1, 2–21, 22, 23 and 24). A value that
        /// equals none of them leaves every AA series at NaN.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_BoP_4_Thru_80_IC_BB60_PL_Dots()
            : base()
        {
            // Each call gives the parameter name followed by string values; the bounds appear as
            // the third and fourth arguments, as the DALDARA comment describes.
            base.AddParam("TenkanPeriod", "9", "0", "100", "");
            base.AddParam("KijunPeriod", "26", "0", "200", "");
            base.AddParam("Chikou_Plt", "0", "0", "1", "");
            base.AddParam("BBN", "60", "20", "100", "");
            base.AddParam("P1", "1", ".8", "2", "");
            base.AddParam("P2", "2", "1.8", "3", "");
            // DALDARA selects the bar-colouring mode, from 0 to 24. Every colouring condition needs
            // DALDARA to be at least 1, so 0 leaves the price bars uncoloured.
            base.AddParam("DALDARA", "2", "0", "24", "");
        }



        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, because every series below is
            // derived from the bar data it supplies.
            base.DataProvider = DP;

            // The typical price (H+L+C)/3 is averaged over BBN bars and then taken one bar back
            // with REF(...,1). Each bar's centre line therefore excludes that bar's own prices.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The inner band sits P1 population standard deviations of the close from MID. With
            // MID = 100, STDP = 2 and the default P1 = 1, HL = 102 and LL = 98; with the default
            // P2 = 2 the outer bands are 104 and 96.
            FormulaData HL = MID + (P1) * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - (P1) * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");


            FormulaData HL2 = MID + (P2) * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - (P2) * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");



            // The band lines are still drawn, but SETTEXTVISIBLE(false) turns off their text.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Cloud for this indicator 9-26-52-26

            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan, computed just above, is the midpoint of the highest high and the lowest low
            // over TENKANPERIOD bars. A window high of 110 and low of 90 gives 100.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Kijun uses the same midpoint rule over the longer KIJUNPERIOD window.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // With CHIKOU_PLT at 0 the line is NaN on every bar, so nothing is drawn. Any other
            // value gives REF with a negative offset, which reads the close in the opposite
            // direction from the other REF calls in this method.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of the two lines on each bar, and modes 23 and
            // 24 test the close against them.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";

            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // The average of Tenkan and Kijun is taken from KIJUNPERIOD bars earlier. With Tenkan
            // 100 and Kijun 96 back then, SenkouA is 98 on the current bar.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // The midpoint uses a window twice KIJUNPERIOD long and the same KIJUNPERIOD shift as
            // SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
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

            // Each fill uses a strict comparison. On a bar where the two lines are equal, neither
            // fill of the pair applies.
            FormulaData FGA = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            FGA.SetAttrs("Brush#300000FF");

            FormulaData FRA = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            FRA.SetAttrs("Brush#30FF0000");

            FormulaData FGT = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            FGT.SetAttrs("Brush#3500FFFF");

            FormulaData FRT = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            FRT.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // DM2 for this indicator 3 & 15 BB(60) *********************************

            FormulaData DD = (REF(MA((H + L + C) / 3, 3), 1));
            // DD above is the 3-bar typical-price average shifted one bar, and DD1R is DD one
            // further bar back, so DD > DD1R means the short average rose between those bars.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1R = REF(DD, 1);
            DD1R.Name = "DD1R";
            DD1R.SetAttrs("Width2,ColorDarkGreen");

            // WD uses the same shifted construction over 15 bars.
            FormulaData WD = (REF(MA((H + L + C) / 3, 15), 1));
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn form the upper and lower edges of the two DD values, and mode 22
            // compares the close with these edges.
            FormulaData PLmx = MAX(DD, DD1R);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1R);
            PLmn.Name = "PLmn";


            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1R, false);
            SETTEXTVISIBLE(WD, false);

            // Green shading where DD rose and a second fill where it fell. Equal values get
            // neither fill.
            FormulaData FGDD = FILLRGN((DD > DD1R), DD, DD1R);
            FGDD.SetAttrs("Brush#5000FF00");

            FormulaData FRDD = FILLRGN((DD < DD1R), DD, DD1R);
            FRDD.SetAttrs("Brush#80008000");

            // *********** Segment for BOP 4 thru 80 ******************************************

            FormulaData THL = IF((H - L) == 0, 0.00001, H - L);
            // When high equals low, the range is replaced by 0.00001 so that the divisions below
            // never divide by zero. Every numerator is then zero as well, since all four prices
            // are equal, so BOP comes out 0.
            THL.Name = "THL";

            // Each ratio is a price distance divided by the bar's range, so it falls between 0 and
            // 1. The Bu terms measure upward moves and the Be terms downward ones.
            FormulaData BuRBoO = (H - O) / THL;
            BuRBoO.Name = "BuRBoO";

            FormulaData BeRBoO = (O - L) / THL;
            BeRBoO.Name = "BeRBoO";

            FormulaData BuRBoC = (C - L) / THL;
            BuRBoC.Name = "BuRBoC";

            FormulaData BeRBoC = (H - C) / THL;
            BeRBoC.Name = "BeRBoC";

            // Only one of the open-to-close terms is nonzero: a close above the open goes to
            // BuRBoOC, otherwise to BeRBoOC. When close equals open, both are 0.
            FormulaData BuRBoOC = IF(C > O, ((C - O) / THL), 0);
            BuRBoOC.Name = "BuRBoOC";

            FormulaData BeRBoOC = IF(C > O, 0, ((O - C) / THL));
            BeRBoOC.Name = "BeRBoOC";

            // Algebraically the difference reduces to (C−O)/THL, so BOP ranges from −1 to 1. For
            // O=10, H=14, L=8, C=13 the range is 6 and the terms give (0.667+0.833+0.5)/3 −
            // (0.333+0.167+0)/3 = 0.5, which matches 3/6.
            FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;
            BOP.Name = "BOP";

            // Each flag is 1 when the EMA of BOP over its length is zero or above, and 0
            // otherwise. The lengths step by 4, from 4 in A1 to 80 in A20, so a higher index means
            // a slower average.
            FormulaData A1 = IF(EMA(BOP, 4) >= 0, 1, 0);
            A1.Name = "A1";

            FormulaData A2 = IF(EMA(BOP, 8) >= 0, 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF(EMA(BOP, 12) >= 0, 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF(EMA(BOP, 16) >= 0, 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF(EMA(BOP, 20) >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF(EMA(BOP, 24) >= 0, 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF(EMA(BOP, 28) >= 0, 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF(EMA(BOP, 32) >= 0, 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF(EMA(BOP, 36) >= 0, 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF(EMA(BOP, 40) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF(EMA(BOP, 44) >= 0, 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF(EMA(BOP, 48) >= 0, 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF(EMA(BOP, 52) >= 0, 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF(EMA(BOP, 56) >= 0, 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(EMA(BOP, 60) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(EMA(BOP, 64) >= 0, 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF(EMA(BOP, 68) >= 0, 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF(EMA(BOP, 72) >= 0, 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF(EMA(BOP, 76) >= 0, 1, 0);
            A19.Name = "A19";

            FormulaData A20 = IF(EMA(BOP, 80) >= 0, 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty smoothed BOP values are non-negative, giving 0
            // on a wholly bearish bar and 20 on a wholly bullish one.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // TotalA is a 5-bar simple average of the count.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // BSL compares the count with the previous bar: 12 then 14 gives 1, 14 then 12 gives
            // −1, and an unchanged count gives 0.
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSL.Name = "BSL";

            // The two flags split every bar with a previous close: an equal close counts as up,
            // and only a strictly lower close counts as down.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Mode 1 works from the bars where BSL first changes to −1 or to 1, written as BSL ==
            // −1 & REF(BSL,1) != −1 and its mirror. Because == binds tighter than & in C#, each
            // comparison is evaluated before the & combines them. AA1 and AA2 pass the change to
            // −1 as the first argument and the change to 1 as the second.
            FormulaData AA1 = IF(DALDARA == 1 & BARSSINCEWITHRESET(((BSL == -1) & (REF(BSL, 1) != -1)), (BSL == 1 & (REF(BSL, 1) != 1))) & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            // Every AA pair has an up version with BRUSHWhite and a down version whose brush
            // matches its colour, giving hollow and solid bars as the Description explains.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF(DALDARA == 1 & BARSSINCEWITHRESET(((BSL == -1) & (REF(BSL, 1) != -1)), (BSL == 1 & (REF(BSL, 1) != 1))) & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 swap the two change conditions relative to AA1 and AA2 and draw in
            // green.
            FormulaData AA3 = IF(DALDARA == 1 & BARSSINCEWITHRESET(((BSL == 1) & (REF(BSL, 1) != 1)), (BSL == -1 & (REF(BSL, 1) != -1))) & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

            FormulaData AA4 = IF(DALDARA == 1 & BARSSINCEWITHRESET(((BSL == 1) & (REF(BSL, 1) != 1)), (BSL == -1 & (REF(BSL, 1) != -1))) & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // For DALDARA from 2 to 21, this chain tests flag A(DALDARA-1). For example, DALDARA=5 tests A4,
            // which is EMA(BOP, 16). DALDARA holds a single value, so at most one branch can match and
            // the rest yield NaN.
            FormulaData AA5 = IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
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
                IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA6 = IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
                IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
                IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
                IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
                IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // This mirrors the chain above but tests flag == 1. For a given DALDARA, bars therefore
            // split between the red pair (flag 0) and the blue pair (flag 1).
            FormulaData AA7 = IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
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
                IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
                IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
                IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
                IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
                IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
                IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
                IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
                IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
                IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
                IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
                IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 compares the close with the two DD edges: below PLmn gives red, at or above
            // PLmx gives blue, and strictly between them gives gold.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORRed");

            FormulaData AA11 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA12 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA13 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA14 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 produces only the red pair, for closes below both Tenkan and Kijun. All
            // other bars in this mode stay NaN.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 24 colours closes at or above both lines blue and closes strictly between them
            // gold. It has no series for closes below the lower line.
            FormulaData AA17 = IF(DALDARA == 24 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA18 = IF(DALDARA == 24 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA19 = IF(DALDARA == 24 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA20 = IF(DALDARA == 24 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // All twenty bar series have their text turned off, like the lines above.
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
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);

            // The package holds the band, cloud and DD lines, their fills and the twenty AA
            // series. Helpers such as BOP, A1–A20, Total and BSL only feed the AA conditions and
            // are not returned themselves.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FGA, FRA, FGT, FRT, DD, DD1R, WD, FGDD, FRDD,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
        }

        /// <summary>
        /// LongName returns the short display title "Clouds".
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            // Description returns the user help text, which describes the bar colours, the hollow
            // and solid bar styles and the DALDARA modes.
            get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.\n\nDALDARA Colors the price bars depending on the line based on the indicator \"HK_4_MA_Rank_Buttered_10X_Binary\nHollow bars are UP Bars\nSolid Bars are DOWN Bars \nBlue bars are a Bullish indicator\nRed Bars are a Bearish indicator\n\nDALDARA ==1 a Weighted Concensus\nDALDARA ==2 a General Concensus\nDALDARA ==3 is the Fastest rank\nDALDARA == 12 is the Slowest rank\n\nAs each higher line the fastest MA is replaced and a slower MA is added\n\nThe Ichimoku Couds are colored to include the Tenkan Line & Kijun Line\nThe Bollinger Bands are based on the 60 period PL Dot, with St Deviations at 1 & 2\nThe PL Dots are the Typical price offset by a bar , EMA's are 3,15,60\n\n"; }
        }


    }


}
