/*
 * Builds a set of price-chart overlays and paints the price bars by one chosen rule. Run first
 * assigns the data provider, so every price series below is read after that assignment. It then
 * computes a band around a lagged typical-price average, Tenkan, Kijun and Senkou lines with
 * shaded regions, and a short DD/DD1 ribbon. A balance-of-power score is reduced to twenty EMA
 * sign flags, and their count, Total, drives the bar colouring. DALDARA picks the rule, and each
 * of AA1 to AA16 holds the price bar only where its condition holds and NaN elsewhere.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Balance_of_Power_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
#pragma warning disable 1591
        /// <summary>
        /// Window length for both the average behind MID and the population standard deviation of
        /// the close that sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// P1 and P2 multiply that deviation for the inner and outer bands; with the defaults the
        /// outer band sits twice as far from MID as the inner one.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan high-low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Besides its own midpoint window, this period is the shift applied to both Senkou spans
        /// and to Chikou, and twice its value is the window of SenkouB.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou NaN on every bar, so the line is not drawn; any other value shows it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// The AA rules compare this with exact equality against the integers 1 to 23, so any other
        /// value, including a fractional one, paints no bars.
        /// </summary>
        public double DALDARA;
#pragma warning restore 1591

        public DALDARA_HK_OB20_Balance_of_Power_5_Thru_100_IC_BB60_PL_Dots()
        {
            // In each call the second and third numbers bracket the first, and the name strings
            // match the fields above apart from letter case.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.gsdtNormal);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.gsdtNormal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.gsdtNormal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.gsdtNormal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.gsdtNormal);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.gsdtNormal);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.gsdtNormal);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = (DP);
            // Typical price (H+L+C)/3 is averaged over BBN bars, and REF by 1 takes the previous
            // bar's average, so MID leaves out the current bar.
            FormulaData MID = (REF(MA(((H + L + C) / 3), BBN), 1));
            MID.Name      = "MID";
            MID.SetAttrs("Width3,ColorBlue"); // Width=3, Color=Blue
            // Band width uses the deviation of the close at the current bar, not the lagged one.
            // Example: MID 100, STDP 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            FormulaData HL = (MID + P1 * STDP(CLOSE, BBN));
            HL.Name  = "HL";
            HL.SetAttrs("Width2,ColorBlack"); // Width=2, Color=Black
            FormulaData LL = (MID - P1 * STDP(CLOSE, BBN));
            LL.Name  = "LL";
            LL.SetAttrs("Width2,ColorBlack"); // Width=2, Color=Black
            FormulaData HL2 = (MID + P2 * STDP(CLOSE, BBN));
            HL2.Name  = "HL2";
            HL2.SetAttrs("Width2,ColorBlack"); // Width=2, Color=Black
            FormulaData LL2 = (MID - P2 * STDP(CLOSE, BBN));
            LL2.Name  = "LL2";
            LL2.SetAttrs("Width2,ColorBlack"); // Width=2, Color=Black
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over the last TENKANPERIOD bars; Kijun
            // does the same over KIJUNPERIOD.
            FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            Tenkan.Name  = "Tenkan";
            Tenkan.SetAttrs("ColorCyan"); // Color=Cyan
            FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            Kijun.Name  = "Kijun";
            Kijun.SetAttrs("ColorMagenta"); // Color=Magenta
            // The negated period makes REF look the other way from the one-bar lookbacks used
            // elsewhere, so each bar shows the close KIJUNPERIOD bars away from it. The test is on
            // a plain field, so it switches the whole series on or off, never single bars.
            FormulaData Chikou = (IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)));
            Chikou.Name  = "Chikou";
            Chikou.SetAttrs("ColorBlack"); // Color=Black
            // Per-bar lower and upper of Tenkan and Kijun, used for the thick cloud fills and for
            // the DALDARA 23 rule.
            FormulaData MnTK = (MIN(new FormulaData[] { Tenkan, Kijun }));
            MnTK.Name = "MnTK";
            FormulaData MxTK = (MAX(new FormulaData[] { Tenkan, Kijun }));
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Average of Tenkan and Kijun, shifted by KIJUNPERIOD bars; with the default 26, each
            // bar shows the value from 26 bars before.
            FormulaData SenkouA = (REF((Tenkan + Kijun) / 2, KIJUNPERIOD));
            SenkouA.Name  = "SenkouA";
            SenkouA.SetAttrs("colorBlue"); // Color=Blue
            // Midpoint of a range twice as long as the Kijun window, shifted the same way; with
            // the defaults, each bar shows a 52-bar high-low midpoint from 26 bars before.
            FormulaData SenkouB = (REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD));
            SenkouB.Name  = "SenkouB";
            SenkouB.SetAttrs("Colorred"); // Color=Red
            FormulaData MnSAB = (MIN(new FormulaData[] { SenkouA, SenkouB }));
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = (MAX(new FormulaData[] { SenkouA, SenkouB }));
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // A bar is shaded only where even the lower of Tenkan and Kijun is above the higher
            // Senkou span, and the fill covers the gap between them. CloudDnThick is the mirror
            // case, with the whole pair below the lower span. Bars where the pair overlaps the
            // span region get neither fill.
            FormulaData CloudCoThick = (FILLRGN((MnTK > MxSAB), MnTK, MxSAB));
            CloudCoThick.SetAttrs("Brush#307FFF00");
            FormulaData CloudDnThick = (FILLRGN((MxTK < MnSAB), MxTK, MnSAB));
            CloudDnThick.SetAttrs("Brush#30F4A460");
            // The thin fills cover the space between the two Senkou spans and between Tenkan and
            // Kijun, with one brush per side; where a pair is equal, no thin fill is drawn for it.
            FormulaData CloudCoThin = (FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB));
            CloudCoThin.SetAttrs("Brush#300000FF");
            FormulaData CloudDnThin = (FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB));
            CloudDnThin.SetAttrs("Brush#30FF0000");
            FormulaData TKCoThin = (FILLRGN((Tenkan > Kijun), Tenkan, Kijun));
            TKCoThin.SetAttrs("Brush#3500FFFF");
            FormulaData TKDnThin = (FILLRGN((Kijun > Tenkan), Tenkan, Kijun));
            TKDnThin.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // Three-bar typical-price average taken from the previous bar. DD1 is the same value
            // one more bar back, so DD and DD1 form a short ribbon, and WD is a slower 15-bar line
            // built the same way.
            FormulaData DD = (REF(MA(((H + L + C) / 3), 3), 1));
            DD.Name      = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen"); // Width=2, Color=DarkGreen
            FormulaData DD1 = (REF(DD, 1));
            DD1.Name      = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen"); // Width=2, Color=DarkGreen
            FormulaData WD = (REF(MA(((H + L + C) / 3), 15), 1));
            WD.Name      = "WD";
            WD.SetAttrs("Width3,ColorRed"); // Width=3, Color=Red
            // Higher and lower of the ribbon pair, used as the bounds for the DALDARA 22 rule.
            FormulaData PLmx = (MAX(new FormulaData[] { DD, DD1 }));
            PLmx.Name = "PLmx";
            FormulaData PLmn = (MIN(new FormulaData[] { DD, DD1 }));
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PLCo is filled when DD rose from the bar before and PLDn when it fell; an unchanged
            // DD gets no fill.
            FormulaData PLCo = (FILLRGN((DD > DD1), DD, DD1));
            PLCo.SetAttrs("Brush#5000FF00");
            FormulaData PLDn = (FILLRGN((DD < DD1), DD, DD1));
            PLDn.SetAttrs("Brush#80008000");
            // A bar with zero range would divide by zero below, so its range is replaced by
            // 0.00001. If the open and close lie within the high-low range, they equal both on
            // such a bar, so every numerator and every ratio is 0.
            FormulaData THL = (IF(H - L == 0, 0.00001, H - L));
            THL.Name = "THL";
            // The bullish parts are the distance from open up to high, from low up to close, and
            // the body of an up bar; the bearish parts mirror them.
            FormulaData BuRBoO = ((H - O) / THL);
            BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = ((O - L) / THL);
            BeRBoO.Name = "BeRBoO";
            FormulaData BuRBoC = ((C - L) / THL);
            BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = ((H - C) / THL);
            BeRBoC.Name = "BeRBoC";
            FormulaData BuRBoOC = (IF(C > O, (C - O) / THL, 0));
            BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = (IF(C > O, 0, (O - C) / THL));
            BeRBoOC.Name = "BeRBoOC";
            // The terms cancel pairwise, so BOP equals (C - O) / THL on every bar, between -1 and
            // 1 when open and close lie within the range. Example: O 10, H 12, L 9, C 11.5 give a
            // bullish sum of 2.0 and a bearish sum of 0.5, so BOP = 0.667 - 0.167 = 0.5, the same
            // as 1.5 / 3.
            FormulaData BOP = (((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3));
            BOP.Name = "BOP";
            // Each flag is 1 when the EMA of BOP over its window is zero or above, and 0
            // otherwise; the windows step by 5 from 5 to 100, so flag Ak uses 5*k bars.
            FormulaData A1 = (IF(EMA(BOP, 5) >= 0, 1, 0));
            A1.Name = "A1";
            FormulaData A2 = (IF(EMA(BOP, 10) >= 0, 1, 0));
            A2.Name = "A2";
            FormulaData A3 = (IF(EMA(BOP, 15) >= 0, 1, 0));
            A3.Name = "A3";
            FormulaData A4 = (IF(EMA(BOP, 20) >= 0, 1, 0));
            A4.Name = "A4";
            FormulaData A5 = (IF(EMA(BOP, 25) >= 0, 1, 0));
            A5.Name = "A5";
            FormulaData A6 = (IF(EMA(BOP, 30) >= 0, 1, 0));
            A6.Name = "A6";
            FormulaData A7 = (IF(EMA(BOP, 35) >= 0, 1, 0));
            A7.Name = "A7";
            FormulaData A8 = (IF(EMA(BOP, 40) >= 0, 1, 0));
            A8.Name = "A8";
            FormulaData A9 = (IF(EMA(BOP, 45) >= 0, 1, 0));
            A9.Name = "A9";
            FormulaData A10 = (IF(EMA(BOP, 50) >= 0, 1, 0));
            A10.Name = "A10";
            FormulaData A11 = (IF(EMA(BOP, 55) >= 0, 1, 0));
            A11.Name = "A11";
            FormulaData A12 = (IF(EMA(BOP, 60) >= 0, 1, 0));
            A12.Name = "A12";
            FormulaData A13 = (IF(EMA(BOP, 65) >= 0, 1, 0));
            A13.Name = "A13";
            FormulaData A14 = (IF(EMA(BOP, 70) >= 0, 1, 0));
            A14.Name = "A14";
            FormulaData A15 = (IF(EMA(BOP, 75) >= 0, 1, 0));
            A15.Name = "A15";
            FormulaData A16 = (IF(EMA(BOP, 80) >= 0, 1, 0));
            A16.Name = "A16";
            FormulaData A17 = (IF(EMA(BOP, 85) >= 0, 1, 0));
            A17.Name = "A17";
            FormulaData A18 = (IF(EMA(BOP, 90) >= 0, 1, 0));
            A18.Name = "A18";
            FormulaData A19 = (IF(EMA(BOP, 95) >= 0, 1, 0));
            A19.Name = "A19";
            FormulaData A20 = (IF(EMA(BOP, 100) >= 0, 1, 0));
            A20.Name = "A20";
            // Total counts the non-negative EMAs, from 0 to 20. Example: if only the 5, 10 and
            // 15-bar EMAs are below zero, Total is 17.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
            Total.Name  = "Total";
            Total.SetAttrs("Width3,ColorBlack"); // Width=3, Color=Black
            FormulaData TotalA = (MA(Total, 5));
            TotalA.Name  = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed"); // Width=2, Color=Red
            FormulaData BSL = (IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)));
            BSL.Name = "BSL";
            // ">=" means an unchanged close counts as up. Closeup and CloseDn are exact
            // complements, so for a given DALDARA only one of each up/down pair of series can hold a
            // bar.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // DALDARA selects the colouring rule. DALDARA 1 uses a falling Total. DALDARA 2 to 21 use flag
            // A(DALDARA-1), which is the EMA over 5*(DALDARA-1) bars, so DALDARA=2 uses the 5-bar flag and
            // DALDARA=21 the 100-bar flag. DALDARA 0 matches no branch, so no bars are painted by AA1 to
            // AA4. Bars that match no rule are NaN and are not drawn.
            FormulaData AA1 = (IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))));
            AA1.Name  = "AA1";
            // In every AA pair, the up-close series gets a white brush and the down-close series a
            // brush in its outline colour, so the outline carries the rule's verdict and the fill
            // shows the close direction.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); // Width=2, MONOSTOCK=True, BRUSH=White, COLOR=DarkRed
            // AA2 repeats AA1's conditions with CloseDn in place of Closeup. Example: with DALDARA
            // 2, an A1 of 0 and a close below the prior close, the bar lands here.
            FormulaData AA2 = (IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))));
            AA2.Name  = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); // Width=2, MONOSTOCK=True, BRUSH=DarkRed, COLOR=DarkRed
            // AA3 and AA4 are the bullish side of AA1 and AA2: ">=" replaces "<" for DALDARA 1, and
            // flag==1 replaces flag==0. For DALDARA 1 to 21, every bar lands in exactly one of AA1 to
            // AA4.
            FormulaData AA3 = (IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))));
            AA3.Name  = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); // Width=2, MONOSTOCK=True, BRUSH=White, COLOR=Blue
            // AA4 is AA3 with CloseDn; with DALDARA 1, a Total that did not fall together with a
            // lower close lands here.
            FormulaData AA4 = (IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))));
            AA4.Name  = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); // Width=2, MONOSTOCK=True, BRUSH=Blue, COLOR=Blue
            // DALDARA 22 colours bars by where the close sits against the short ribbon, using PLmn and
            // PLmx, the lower and higher of DD and DD1.
            FormulaData AA5 = (IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN));
            AA5.Name  = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); // Width=2, MONOSTOCK=True, BRUSH=White, COLOR=Red
            FormulaData AA6 = (IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN));
            AA6.Name  = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); // Width=2, MONOSTOCK=True, BRUSH=Red, COLOR=Red
            FormulaData AA7 = (IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN));
            AA7.Name  = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); // Width=2, MONOSTOCK=True, BRUSH=White, COLOR=Blue
            FormulaData AA8 = (IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN));
            AA8.Name  = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); // Width=2, MONOSTOCK=True, BRUSH=Blue, COLOR=Blue
            // The upper bound is strict here, while AA7 and AA8 use ">=" on PLmx. A close equal
            // to PLmx therefore goes to AA7 or AA8, not to this band.
            FormulaData AA9 = (IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN));
            AA9.Name  = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); // Width=2, MONOSTOCK=True, BRUSH=White, COLOR=Gold
            FormulaData AA10 = (IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN));
            AA10.Name  = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); // Width=2, MONOSTOCK=True, BRUSH=Gold, COLOR=Gold
            // DALDARA 23 applies the same three-way split as DALDARA 22, using the Tenkan/Kijun pair (MnTK
            // and MxTK) in place of the ribbon.
            FormulaData AA11 = (IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN));
            AA11.Name  = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); // Width=2, MONOSTOCK=True, BRUSH=White, COLOR=Red
            FormulaData AA12 = (IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN));
            AA12.Name  = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); // Width=2, MONOSTOCK=True, BRUSH=Red, COLOR=Red
            FormulaData AA13 = (IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN));
            AA13.Name  = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); // Width=2, MONOSTOCK=True, BRUSH=White, COLOR=Blue
            FormulaData AA14 = (IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN));
            AA14.Name  = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); // Width=2, MONOSTOCK=True, BRUSH=Blue, COLOR=Blue
            // As in AA9, the strict bound on MxTK sends a close equal to it to AA13 or AA14
            // instead of this band.
            FormulaData AA15 = (IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN));
            AA15.Name  = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); // Width=2, MONOSTOCK=True, BRUSH=White, COLOR=Gold
            FormulaData AA16 = (IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN));
            AA16.Name  = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); // Width=2, MONOSTOCK=True, BRUSH=Gold, COLOR=Gold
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

            // Only the series in this array are handed back, in this order; Total, BOP and the A
            // flags drive the AA rules but are not in it.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CloudCoThick, CloudDnThick, CloudCoThin, CloudDnThin, TKCoThin, TKDnThin, DD, DD1, WD, PLCo, PLDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
 }, "");
        }
        /// <summary>
        /// A fixed label that does not depend on any parameter value.
        /// </summary>
        public override string LongName      { get {  return "Clouds"; } }
        public override string Description   { get {  return ""; } }
    }
}
