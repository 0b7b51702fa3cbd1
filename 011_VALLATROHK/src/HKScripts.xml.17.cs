/*
 * Builds a chart overlay from price bars: a channel around a lagged typical-price average,
 * Ichimoku lines with shaded regions between them, a short-average band, and bar-colouring series.
 * Run computes every series from the provider's bars in one pass of series expressions and returns
 * the plotted ones in a single FormulaPackage, reading its settings from the public fields. Twenty
 * CCI-style sign votes, one for each lookback of 3, 6, …, 60 bars, are summed into Total. DALDARA
 * picks whether a vote, the trend of Total, the DD band or the Tenkan/Kijun band decides each
 * bar's colour. The bar's up or down close picks the brush.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// The constructor only declares parameters, and all computation happens in Run.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_CCI_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback shared by the channel's average and by every STDP call, so both widen or narrow
        /// together.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Inner band multiplier: with MID 100 and STDP 2, a P1 of 1 gives HL 102 and LL 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Outer band multiplier: with the same numbers, a P2 of 2 gives HL2 104 and LL2 96.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for Tenkan's highest-high and lowest-low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, and also the bar shift of Chikou and both Senkou lines; twice this
        /// value is SenkouB's window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero turns Chikou into NaN on every bar, so it is not drawn; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Run compares it with exact equality against 1 to 23, so a fractional value such as 2.5
        /// matches no mode and every colour series stays NaN.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_CCI_3_Thru_60_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60",    "10",   "100",  "", FormulaParamType.DEFAULT);
            AddParam("P1",  "1",     ".8",   "3",    "", FormulaParamType.DEFAULT);
            AddParam("P2",  "2",    "1.8",   "4",    "", FormulaParamType.DEFAULT);
            AddParam("TenkanPeriod", "9",   "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("KijunPeriod",  "26",  "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("Chikou_Plt",   "0",   "0", "1",   "", FormulaParamType.DEFAULT);
            // DALDARA selects the bar-colouring mode: 1 to 21 are the vote modes, 22 is the DD band
            // and 23 is Tenkan/Kijun.
            AddParam("DALDARA",          "2",   "0","23",   "", FormulaParamType.DEFAULT);
        }

        /// <summary>
        /// Each statement builds a whole series over all bars, so later series such as the fills
        /// and colour modes combine earlier ones bar by bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression below is built.
            this.DataProvider = DP;

            /////CHANNEL/////
            var MID = REF(MA((H + L + C) / 3.0, BBN), 1);
            // The BBN-bar average of typical price, taken from the previous bar, so the current
            // bar's prices never enter MID.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Only the average is lagged: STDP of CLOSE still includes the current bar, so the
            // bands can move on a bar where MID stays the same.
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
            // Text display is switched off for the five channel lines.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            /////TK/////
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            // Midpoint of the range: with a 9-bar highest high of 110 and lowest low of 100,
            // Tenkan is 105.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative REF offset reads forward, so each bar shows the close from KIJUNPERIOD
            // bars later.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Per-bar lower and upper of Tenkan and Kijun, used by the first pair of fills and by
            // mode 23.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            /////SA/////
            var SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
            // REF shifts the Tenkan/Kijun average by KIJUNPERIOD bars, so each bar shows the value
            // computed that many bars earlier.
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the 2×KIJUNPERIOD range (52 bars at the default 26), shifted the same
            // way as SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Lower and upper cloud edges; the first pair of fills compares the Tenkan/Kijun pair
            // against them.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            /////Convert Base to Int///
            var DDLoBBNb = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            // Shaded only where both Tenkan and Kijun lie above the cloud's top, filling the gap
            // between the lower of the two and that top.
            DDLoBBNb.SetAttrs("Brush#307FFF00");
            // The mirror case: both lines below the cloud's bottom, filling from the higher line
            // down to that bottom.
            var DDhiBBNb = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            DDhiBBNb.SetAttrs("Brush#30F4A460");

            /////Convert Base to SA/////
            var DDLoGSA = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            // The two cloud fills use strict comparisons, so where SenkouA equals SenkouB neither
            // is drawn.
            DDLoGSA.SetAttrs("Brush#300000FF");
            var DDhiGSA = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            DDhiGSA.SetAttrs("Brush#30FF0000");

            /////Convert Base to TK/////
            var DDLoGTK = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            // Same rule for Tenkan and Kijun: one colour for Tenkan above and another for Kijun
            // above, with nothing drawn where they are equal.
            DDLoGTK.SetAttrs("Brush#3500FFFF");
            var DDhiGTK = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            DDhiGTK.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            /////DAYCross/////
            var DD = REF(MA((H + L + C) / 3.0, 3), 1);
            // Three-bar typical-price average from the previous bar; DD1 shifts it one more bar
            // back.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // Fifteen-bar average, also taken from the previous bar; it is plotted but no colour
            // mode reads it.
            var WD = REF(MA((H + L + C) / 3.0, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // The DD band spans DD and DD1: with DD 101 and DD1 99, PLmn is 99 and PLmx is 101.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Rising DD (DD above DD1) gets one fill and falling DD the other; equal values draw
            // neither.
            var LoDD = FILLRGN(DD > DD1, DD, DD1);
            LoDD.SetAttrs("Brush#5000FF00");
            var HiDD = FILLRGN(DD < DD1, DD, DD1);
            HiDD.SetAttrs("Brush#80008000");

            /////Computes/////
            var TYP = (HIGH + LOW + CLOSE) / 3.0;
            // The same typical price as the averages above, used as the CCI input.
            TYP.Name = "TYP";

            // The denominator 0.015 × AVEDEV is never negative, so only the sign of TYP minus its
            // n-bar average decides the vote: TYP 101 against an average of 100 gives 33.3 and a
            // vote of 1. A3 to A20 repeat this with n growing by 3 up to 60.
            var A1 = IF((TYP - MA(TYP, 3)) / (0.015 * AVEDEV(TYP, 3)) >= 0, 1, 0);
            A1.Name = "A1";
            var A2 = IF((TYP - MA(TYP, 6)) / (0.015 * AVEDEV(TYP, 6)) >= 0, 1, 0);
            A2.Name = "A2";
            var A3 = IF((TYP - MA(TYP, 9)) / (0.015 * AVEDEV(TYP, 9)) >= 0, 1, 0);
            A3.Name = "A3";
            var A4 = IF((TYP - MA(TYP, 12)) / (0.015 * AVEDEV(TYP, 12)) >= 0, 1, 0);
            A4.Name = "A4";
            var A5 = IF((TYP - MA(TYP, 15)) / (0.015 * AVEDEV(TYP, 15)) >= 0, 1, 0);
            A5.Name = "A5";
            var A6 = IF((TYP - MA(TYP, 18)) / (0.015 * AVEDEV(TYP, 18)) >= 0, 1, 0);
            A6.Name = "A6";
            var A7 = IF((TYP - MA(TYP, 21)) / (0.015 * AVEDEV(TYP, 21)) >= 0, 1, 0);
            A7.Name = "A7";
            var A8 = IF((TYP - MA(TYP, 24)) / (0.015 * AVEDEV(TYP, 24)) >= 0, 1, 0);
            A8.Name = "A8";
            var A9 = IF((TYP - MA(TYP, 27)) / (0.015 * AVEDEV(TYP, 27)) >= 0, 1, 0);
            A9.Name = "A9";
            var A10 = IF((TYP - MA(TYP, 30)) / (0.015 * AVEDEV(TYP, 30)) >= 0, 1, 0);
            A10.Name = "A10";
            var A11 = IF((TYP - MA(TYP, 33)) / (0.015 * AVEDEV(TYP, 33)) >= 0, 1, 0);
            A11.Name = "A11";
            var A12 = IF((TYP - MA(TYP, 36)) / (0.015 * AVEDEV(TYP, 36)) >= 0, 1, 0);
            A12.Name = "A12";
            var A13 = IF((TYP - MA(TYP, 39)) / (0.015 * AVEDEV(TYP, 39)) >= 0, 1, 0);
            A13.Name = "A13";
            var A14 = IF((TYP - MA(TYP, 42)) / (0.015 * AVEDEV(TYP, 42)) >= 0, 1, 0);
            A14.Name = "A14";
            var A15 = IF((TYP - MA(TYP, 45)) / (0.015 * AVEDEV(TYP, 45)) >= 0, 1, 0);
            A15.Name = "A15";
            var A16 = IF((TYP - MA(TYP, 48)) / (0.015 * AVEDEV(TYP, 48)) >= 0, 1, 0);
            A16.Name = "A16";
            var A17 = IF((TYP - MA(TYP, 51)) / (0.015 * AVEDEV(TYP, 51)) >= 0, 1, 0);
            A17.Name = "A17";
            var A18 = IF((TYP - MA(TYP, 54)) / (0.015 * AVEDEV(TYP, 54)) >= 0, 1, 0);
            A18.Name = "A18";
            var A19 = IF((TYP - MA(TYP, 57)) / (0.015 * AVEDEV(TYP, 57)) >= 0, 1, 0);
            A19.Name = "A19";
            var A20 = IF((TYP - MA(TYP, 60)) / (0.015 * AVEDEV(TYP, 60)) >= 0, 1, 0);
            A20.Name = "A20";

            // Count of bullish votes on each bar, from 0 to 20.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar average of Total, styled here; no colour mode reads it.
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // A close equal to the previous close counts as up. CloseDn is the strict opposite, so
            // on each bar exactly one of them holds.
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Bars coloured by mode. DALDARA 1 compares Total with the previous bar's Total. DALDARA 2 to
            // 21 read a single vote, A(DALDARA-1), so DALDARA 5 uses A4, the 12-bar vote. In this series
            // the vote is bearish and the bar closed up. Any other DALDARA value leaves it NaN, so
            // nothing is drawn.
            var AA4 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // The Name strings run in reverse of the variable names: AA4 is plotted as "AA1", and
            // AA3 to AA1 likewise as "AA2" to "AA4".
            AA4.Name = "AA1";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Bearish vote on a down close, plotted as "AA2". In C#, < and == bind tighter than &,
            // so each term is a separate condition ANDed together without extra parentheses.
            var AA3 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA2";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Bullish vote on an up close, plotted as "AA3". In mode 1 a Total equal to the
            // previous Total counts as bullish.
            var AA2 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA3";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // This is the bullish vote on a down close. Together with the three series above it,
            // every bar is covered once DALDARA is between 1 and 21.
            var AA1 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA4";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // In mode 22, red means the close is below the band, blue means at or above its top,
            // and gold means inside (or on PLmn). A white brush marks an up close.
            var AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Example: with PLmn 99, PLmx 101 and an up close at 98.5, only this series draws the
            // bar.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold range is empty when DD equals DD1, because PLmn then equals PLmx; every
            // close then falls into the red or blue case.
            var AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 repeats the three mode-22 zones, measured against MnTK and MxTK instead of
            // the DD band. When Tenkan equals Kijun the gold zone is empty.
            var AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is switched off for all sixteen colour series.
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA1, false);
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

            // The A votes, Total, the bands' minimum and maximum, and the up/down flags are only
            // inputs here. They reach the chart through the fills and colour series.
            return new FormulaPackage(new FormulaData[] { MID,
HL,
LL,
HL2,
LL2,
Tenkan,
Kijun,
Chikou,
SenkouA,
SenkouB,
DDLoBBNb,
DDhiBBNb,
DDLoGSA,
DDhiGSA,
DDLoGTK,
DDhiGTK,
DD,
DD1,
WD,
LoDD,
HiDD,
AA4,
AA3,
AA2,
AA1,
AA5,
AA6,
AA7,
AA8,
AA9,
AA10,
AA11,
AA12,
AA13,
AA14,
AA15,
AA16 }, "");
        }

        /// <summary>
        /// Display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
