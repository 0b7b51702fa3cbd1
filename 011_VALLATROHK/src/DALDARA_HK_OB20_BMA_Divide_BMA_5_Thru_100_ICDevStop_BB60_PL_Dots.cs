/*
 * Builds one chart overlay per call of Run from the bars in the provider it is given. It draws
 * lagged typical-price Bollinger bands. It then scores the order of close, Tenkan, Kijun and the
 * two Senkou lines from -10 to 10, and the sign of that score picks which of two sets of seven
 * volatility baselines is drawn and filled. Short lagged typical-price averages add a shaded
 * strip. Twenty comparisons between two-pole Butterworth filters of the open-close midpoint feed
 * one of the candle colour modes picked by DALDARA. Every series is built in sequence inside Run,
 * and the variable Total is reused, so the cloud score has to be read before Total is overwritten
 * by the filter count.
 */
using System;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart indicator that draws Bollinger bands around a lagged typical-price average. It also
    /// draws seven volatility baselines that switch between a long set and a short set according to
    /// a ranking score. Candles are coloured in one of several modes chosen by DALDARA. All work
    /// happens in Run; the fields hold user parameters.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        //FML Imports Code DoNotAlterChange Or Delete
        //FML Group Headder End

        public double BBN;
        /// <summary>
        /// Multiplier on STDP(CLOSE, BBN) for the inner pair HL and LL; at 1 they sit one
        /// population standard deviation from Mid.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2, applied to the same deviation as PZ1, so a
        /// PZ2 of 2 puts them twice as far from Mid as a PZ1 of 1 puts the inner pair.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window of highs and lows for Tenkan, which also feeds SenkouA, MnTK, MxTK and the rank
        /// score below.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Run uses this value four ways: as the Kijun window, as the forward shift of both Senkou
        /// lines, as half of the SenkouB window and, negated, as the Chikou offset.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value other than 0 turns Chikou on; at 0 every Chikou value is NaN.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Read only by the AA1..AA16 candle series; the bands, baselines and fills are drawn
        /// whatever its value.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven inputs in the same order as the fields above, each typed as a
        /// Double, with every number passed as a string.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // BBN is the window for both Mid's typical-price average and the close deviation that
            // sets band width.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            // Chikou_Plt works as an on/off switch in Run, which only ever tests it against 0.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA selects the candle colouring. 1 uses the filter count trend, 2..21 use single
            // filter flags, 22 uses the short averages, and 23 uses Tenkan and Kijun. 0 draws no
            // coloured candles.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds every series from the bars in DP as one chain of expressions and returns the
        /// drawable ones; apart from the parameter fields and DataProvider, nothing carries over
        /// between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because every price series used below (H, L, C,
            // OPEN, CLOSE, STOCK) is read after this point.
            this.DataProvider = DP;

            //布林通道參數
            var Mid = REF(MA((H + L + C) / 3, BBN), 1); Mid.Name = "MID"; Mid.SetAttrs("Width3,ColorBlue");
            // Width comes from the close's population deviation over BBN bars on the current bar,
            // while Mid carries a one-bar lag; for example Mid 100, deviation 2 and PZ1 1 give HL
            // 102 and LL 98.
            var HL = Mid + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = Mid - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            // Same deviation scaled by PZ2: with Mid 100, deviation 2 and PZ2 2, HL2 is 104 and
            // LL2 is 96.
            var HL2 = Mid + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = Mid - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            // Hides the value labels of the five band lines.
            SETTEXTVISIBLE(Mid, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);

            //Part1雲圖參數
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Kijun is the same high-low midpoint as Tenkan taken over KIJUNPERIOD bars; with the
            // window's highest high at 120 and lowest low at 100 it is 110.
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // REF with a negative count reads KIJUNPERIOD bars ahead, so with 26 the value at a
            // bar is the close 26 bars later.
            var Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // A positive REF shifts the Tenkan-Kijun average forward, so the value at a bar is the
            // one computed KIJUNPERIOD bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // The midpoint window is twice KIJUNPERIOD, 52 bars for 26, and the result is then
            // shifted forward by KIJUNPERIOD like SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");


            //Cloud13Part
            var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            // MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar; DALDARA mode
            // 23 colours candles against them.
            var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            // Tenkan equal to Kijun counts in BLTK, not BRTK, so the two flags never hold
            // together.
            var BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

            // SMA1..SMA5 stand for the close, Tenkan, Kijun, SenkouA and SenkouB; the score below
            // ranks the order of these five series, not of any moving average.
            var SMA1 = CLOSE; SMA1.Name = "SMA1";
            var SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";

       
            // Each ConNx term is one full strict ordering of the five series, highest first, with
            // a weight from 10 down to -10; 114 distinct orderings are listed out of the 120
            // possible. Because each term fixes the whole order, two different terms can never
            // hold on the same bar. A tie between any two series breaks every chain, so all terms
            // give 0 on that bar.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10";
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); Con9A.Name = "Con9A"; //4與5調換位置
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); Con9B.Name = "Con9B"; //2與3調換位置
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); Con9C.Name = "Con9C"; //1與2調換位置
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); Con9D.Name = "Con9D"; //3與4調換位置
            // Like every group sum, P9 holds either its weight or 0 on each bar, since at most one
            // of its terms can be true.
            var P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";

            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); Con8A.Name = "Con8A";//不同於上面的方式在於，不用第二項只需要調換兩兩雙數
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C; P8.Name = "P8";

            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); Con7A.Name = "Con7A";//只需要調換兩兩雙數，且不包含1大於2大於3的模式
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); Con7B.Name = "Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); Con7C.Name = "Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); Con7D.Name = "Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); Con7E.Name = "Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); Con7F.Name = "Con7F";
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";

            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);  Con6A.Name = "Con6A";//  調換4跟5的位置等同於其他位置
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);  Con6B.Name = "Con6B";//  調換2跟3的位置等同於其他位置
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);  Con6C.Name = "Con6C";//  調換1跟2的位置等同於其他位置
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);  Con6D.Name = "Con6D";//  調換3跟4的位置等同於其他位置
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);  Con6E.Name = "Con6E";//  調換3跟4的位置且不包含3大於4大於5的其他位置
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);  Con6F.Name = "Con6F";//  調換2跟4的位置且不包含3大於4的其他位置
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);  Con6G.Name = "Con6G";//  調換3跟5且不包含3大於4大於5的其他位置
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";

            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);  Con5A.Name = "Con5A";//  調換4跟2的位置等同於其他位置
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);  Con5B.Name = "Con5B";//  調換1跟2的位置等同於其他位置
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);  Con5C.Name = "Con5C";//  調換3跟4的位置等同於其他位置
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);  Con5D.Name = "Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 &SMA5 > SMA3, 5, 0);  Con5E.Name = "Con5E";//  調換3跟5且調換3跟4的位置且不包含3大於4大於5的其他位置
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);  Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";

            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);  Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);  Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);  Con4C.Name = "Con4C";//2大於5與4大於1
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);  Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4"; 

            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);  Con3A.Name = "Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);  Con3B.Name = "Con3B";//1大於2
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);  Con3C.Name = "Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);  Con3D.Name = "Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);  Con3E.Name = "Con3E";//3大於5
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);  Con3F.Name = "Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);  Con3G.Name = "Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);  Con3H.Name = "Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);  Con3I.Name = "Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);  Con3J.Name = "Con3J";
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";

            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);  Con2A.Name = "Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);  Con2B.Name = "Con2B";//2大於3
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);  Con2C.Name = "Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);  Con2D.Name = "Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);  Con2E.Name = "Con2E";//2大於5
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);  Con2F.Name = "Con2F";//1大於2
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";

            // P1 closes the positive weights; an ordering that appears in no list, such as SMA1 >
            // SMA5 > SMA4 > SMA3 > SMA2, scores 0 just as a tie does.
            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);  Con1A.Name = "Con1A";//2大於1
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);  Con1B.Name = "Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);  Con1C.Name = "Con1C";//2大於3
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);  Con1D.Name = "Con1D";//1大於2
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);  Con1E.Name = "Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);  Con1F.Name = "Con1F";//1大於3
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);  Con1G.Name = "Con1G";//1大於5
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);  Con1H.Name = "Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);  Con1I.Name = "Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);  Con1J.Name = "Con1J";//2大於5
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I+ Con1J; P1.Name = "P1";

            // Negative weights start here, and several lists mirror the positive ones: ConM1A is
            // Con1I read in reverse, and ConM8B further down is Con8A reversed.
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);  ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);  ConM1B.Name = "ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);  ConM1C.Name = "ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);  ConM1D.Name = "ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);  ConM1E.Name = "ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);  ConM1F.Name = "ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);  ConM1G.Name = "ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);  ConM1H.Name = "ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);  ConM1I.Name = "ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);  ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I+ConM1J; M1.Name = "M1";

            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);  ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);  ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);  ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);  ConM2D.Name = "ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);  ConM2E.Name = "ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);  ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";

            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);  ConM3A.Name = "ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);  ConM3B.Name = "ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);  ConM3C.Name = "ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);  ConM3D.Name = "ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);  ConM3E.Name = "ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);  ConM3F.Name = "ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);  ConM3G.Name = "ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);  ConM3H.Name = "ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);  ConM3I.Name = "ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I+ConM3J; M3.Name = "M3";

            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);  ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);  ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);  ConM4C.Name = "ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);  ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";

            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);  ConM5A.Name = "ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);  ConM5B.Name = "ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);  ConM5C.Name = "ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);  ConM5D.Name = "ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);  ConM5E.Name = "ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);  ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5"; 

            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);  ConM6A.Name = "ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);  ConM6B.Name = "ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);  ConM6C.Name = "ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);  ConM6D.Name = "ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);  ConM6E.Name = "ConM6E";
            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);  ConM6F.Name = "ConM6F";
            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);  ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";

            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);  ConM7A.Name = "ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);  ConM7B.Name = "ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);  ConM7C.Name = "ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);  ConM7D.Name = "ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);  ConM7E.Name = "ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);  ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";

            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);  ConM8A.Name = "ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);  ConM8B.Name = "ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);  ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";

            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);  ConM9A.Name = "ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);  ConM9B.Name = "ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);  ConM9C.Name = "ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);  ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";

            // M10 is the exact reverse of P10: SenkouB above SenkouA above Kijun above Tenkan
            // above the close.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);  M10.Name = "M10";




            // Since at most one term holds, Total is a single weight in -10..10, or 0; for close >
            // Tenkan > Kijun > SenkouB > SenkouA only Con9A is true and Total is 9.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // RT is built from this score series, so assigning a new series to the Total variable
            // later leaves RT on the score.
            var RT = REF(Total, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");


            //Ｔrend Volatility Baselines
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            // AVTR and SD are the mean and STD (not the STDP used for the bands) of the two-bar
            // range over 20 bars; highs of 105 and 103 with lows of 99 and 101 give a range of 6.
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // BLV lines hang below the highs and BrV lines sit above the lows. With a steady high
            // of 110, low of 100, AVTR 4 and SD 1, BLV7 is 103 and BrV7 is 107.
            var BLV7 = HHV(H - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
            var BrV7 = LLV(L + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";
            var BLV6 = HHV(H - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
            var BrV6 = LLV(L + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";
            var BLV5 = HHV(H - AVTR - 1 * SD, 20); BLV5.Name = "BLV5";
            var BrV5 = LLV(L + AVTR + 1 * SD, 20); BrV5.Name = "BrV5";

            // The centre pair has no SD term; with the same numbers BLV4 is 106 and BrV4 is 104.
            var BLV4 = HHV(H - AVTR, 20); BLV4.Name = "BLV4";
            var BrV4 = LLV(L + AVTR, 20); BrV4.Name = "BrV4";

            // From here the SD term changes sign, so BLV1 is the highest long line and BrV1 the
            // lowest short line: 109 and 101 in the same example.
            var BLV3 = HHV(H - AVTR + 1 * SD, 20); BLV3.Name = "BLV3";
            var BrV3 = LLV(L + AVTR - 1 * SD, 20); BrV3.Name = "BrV3";
            var BLV2 = HHV(H - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
            var BrV2 = LLV(L + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";
            var BLV1 = HHV(H - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
            var BrV1 = LLV(L + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";

            // Circle1
            var Val7 = IF(Total >= 0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            // Each Val line takes the long set when the cloud score is 0 or more and the short set
            // when it is negative, so ties and unlisted orderings count as long. The long set runs
            // from Val1 highest to Val7 lowest; the short set runs the other way.
            var Val6 = IF(Total >= 0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            var Val5 = IF(Total >= 0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            var Val4 = IF(Total >= 0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            var Val3 = IF(Total >= 0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            var Val2 = IF(Total >= 0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            var Val1 = IF(Total >= 0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
            // The fill condition is the constant 1, so no bar is excluded; the six fills each
            // shade between two neighbouring Val lines, from Val1-Val2 through Val6-Val7.
            var FillColor7 = FILLRGN(1, Val1, Val2); FillColor7.SetAttrs("Brush#45FFD700");
            var FillColor6 = FILLRGN(1, Val2, Val3); FillColor6.SetAttrs("Brush#55ADFF2F");
            var FillColor5 = FILLRGN(1, Val3, Val4); FillColor5.SetAttrs("Brush#35008000");
            var FillColor4 = FILLRGN(1, Val4, Val5); FillColor4.SetAttrs("Brush#30FF0000");
            var FillColor3 = FILLRGN(1, Val5, Val6); FillColor3.SetAttrs("Brush#2000FFFF");
            var FillColor1 = FILLRGN(1, Val6, Val7); FillColor1.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false); SETTEXTVISIBLE(Val6, false); SETTEXTVISIBLE(Val5, false); SETTEXTVISIBLE(Val4, false); SETTEXTVISIBLE(Val3, false); SETTEXTVISIBLE(Val2, false); SETTEXTVISIBLE(Val1, false);

            //蠟燭圖上面//
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one bar earlier, so the pair spans the last two values of the lagged
            // three-bar typical-price average.
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar counterpart of DD with the same one-bar lag; it is drawn, but no
            // condition below reads it.
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the strip between DD and DD1, and only DALDARA mode 22 reads
            // them.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

            // The strip gets one fill when DD rose from the previous bar and the other when it
            // fell; when DD equals DD1 neither fill applies.
            var FillRGN9 = FILLRGN(DD > DD1, DD, DD1); FillRGN9.SetAttrs("Brush#5000FF00");
            var FillRGN10 = FILLRGN(DD < DD1, DD, DD1); FillRGN10.SetAttrs("Brush#80008000");
            //Part2雲圖參數//

            var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5); B1.Name = "B1";
            // B1..B30 filter the open-close midpoint with periods that rise by 5 up to 100 (B20),
            // then by 10 up to 200 (B30).
            var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10); B2.Name = "B2";
            var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); B3.Name = "B3";
            var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); B4.Name = "B4";
            var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25); B5.Name = "B5";
            var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); B6.Name = "B6";
            var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35); B7.Name = "B7";
            var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); B8.Name = "B8";
            var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); B9.Name = "B9";
            var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50); B10.Name = "B10";
            var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55); B11.Name = "B11";
            var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B12.Name = "B12";
            var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65); B13.Name = "B13";
            var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70); B14.Name = "B14";
            var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75); B15.Name = "B15";
            var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80); B16.Name = "B16";
            var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85); B17.Name = "B17";
            var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90); B18.Name = "B18";
            var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95); B19.Name = "B19";
            var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100); B20.Name = "B20";
            var B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 110); B21.Name = "B21";
            var B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120); B22.Name = "B22";
            var B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 130); B23.Name = "B23";
            var B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 140); B24.Name = "B24";
            var B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150); B25.Name = "B25";
            var B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160); B26.Name = "B26";
            var B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 170); B27.Name = "B27";
            var B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180); B28.Name = "B28";
            var B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 190); B29.Name = "B29";
            var B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200); B30.Name = "B30";

            // Each flag is 1 when a filter divided by the one with double its period exceeds 1; A1
            // compares periods 5 and 10, and A10 compares 50 and 100. For positive filter values
            // this is the same as the shorter filter lying above the longer.
            var A1 = IF(B1 / B2 > 1, 1, 0); A1.Name = "A1";
            var A2 = IF(B2 / B4 > 1, 1, 0); A2.Name = "A2";
            var A3 = IF(B3 / B6 > 1, 1, 0); A3.Name = "A3";
            var A4 = IF(B4 / B8 > 1, 1, 0); A4.Name = "A4";
            var A5 = IF(B5 / B10 > 1, 1, 0); A5.Name = "A5";
            var A6 = IF(B6 / B12 > 1, 1, 0); A6.Name = "A6";
            var A7 = IF(B7 / B14 > 1, 1, 0); A7.Name = "A7";
            var A8 = IF(B8 / B16 > 1, 1, 0); A8.Name = "A8";
            var A9 = IF(B9 / B18 > 1, 1, 0); A9.Name = "A9";
            var A10 = IF(B10 / B20 > 1, 1, 0); A10.Name = "A10";
            // From A11 the partner is B(k+10) instead of B(2k), which still doubles the period: 55
            // against 110 here, up to 100 against 200 in A20.
            var A11 = IF(B11 / B21 > 1, 1, 0); A11.Name = "A11";
            var A12 = IF(B12 / B22 > 1, 1, 0); A12.Name = "A12";
            var A13 = IF(B13 / B23 > 1, 1, 0); A13.Name = "A13";
            var A14 = IF(B14 / B24 > 1, 1, 0); A14.Name = "A14";
            var A15 = IF(B15 / B25 > 1, 1, 0); A15.Name = "A15";
            var A16 = IF(B16 / B26 > 1, 1, 0); A16.Name = "A16";
            var A17 = IF(B17 / B27 > 1, 1, 0); A17.Name = "A17";
            var A18 = IF(B18 / B28 > 1, 1, 0); A18.Name = "A18";
            var A19 = IF(B19 / B29 > 1, 1, 0); A19.Name = "A19";
            var A20 = IF(B20 / B30 > 1, 1, 0); A20.Name = "A20";

            // Total is reassigned here to a count of 0..20 filter pairs where the shorter filter
            // is above the longer. Only the DALDARA 1 candle mode reads this value. Moving this line
            // above the Val lines would make them switch on the filter count instead of the cloud
            // score.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // The new series also takes the name Total, with width 3 where the score used width 2.
            Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

            // An unchanged close counts as up: Closeup uses >= and CloseDn uses strict <, so
            // wherever both closes exist exactly one of them holds.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // DALDARA 1 tests whether the filter count fell from the previous bar. DALDARA 2..21 test the
            // flag A(DALDARA-1), so DALDARA 2 reads A1 and DALDARA 21 reads A20. Only the branch matching DALDARA
            // can fire. With DALDARA 0, 22 or 23, or a value that is not a whole number, the chain
            // ends in NaN and no candle is drawn. This candle and AA2 cover the falling case; AA3
            // and AA4 cover the rising or unchanged case.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Filled dark red for a down close in the falling case; with DALDARA 1 and a filter
            // count going from 14 to 12, a close below the prior one lands here.
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Hollow blue for an up close when the count held or rose (mode 1) or the chosen flag
            // is 1 (modes 2..21); for example DALDARA 5 with A4 at 1, where the 20-period filter
            // is above the 40-period one, and a higher close.
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Filled blue for a down close in the rising or unchanged case, so in modes 1..21 each
            // bar whose inputs exist falls in exactly one of AA1..AA4.
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours candles by the close's position against PLmn and PLmx. Below both is
            // red, at or above the higher one is blue, and between (or on PLmn) is gold. The hollow
            // white brush marks an up close; a filled brush marks a down close.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // With PLmn 100 and PLmx 102, a close of 99 is red, 101 is gold, and 102 or more is
            // blue; AA5 and AA6 take the red case.
            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx and this range is empty, so every close is
            // coloured red or blue.
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-way colouring, measured against the lower and higher of
            // Tenkan and Kijun instead of the short averages.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // A close exactly at MnTK is not red; it goes to the gold pair AA15 or AA16 unless it
            // also reaches MxTK.
            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun the gold range is empty, and candles split only into red
            // and blue.
            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);SETTEXTVISIBLE(AA16, false);

            // Returns 39 series. The Tenkan, Kijun, Senkou, score and filter series are not among
            // them and reach the chart only through the Val lines and the candle series.
            return new FormulaPackage(new FormulaData[] { 
        Mid,HL,LL,HL2,LL2, //Part_1_Bollinger_bands
        Val7,Val6,Val5,Val4,Val3,Val2,Val1,FillColor7,FillColor6,FillColor5,FillColor4,FillColor3,FillColor1, //ChartBackGround
        DD,DD1,WD,FillRGN9,FillRGN10, //CandleStickBackGround
        AA1, AA2, AA3, AA4, AA5, AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16//decorative dots
        }, "");
        }


        //FML Props Code DoNotAlterChange Or Delete
        public override string LongName => "Clouds";
        public override string Description => "";

        //FML End
    }
}
