/*
 * Builds a chart overlay from price bars in a single call to Run. The overlay has a band around a
 * shifted typical-price average, Ichimoku-style lines, and an order score of five of those lines.
 * It adds a seven-level envelope whose side follows the sign of that score, a filled two-line
 * platelet, and bar series recolored by a mode chosen with DALDARA. The constructor registers the
 * parameters that the fields hold, and Run then builds each series from earlier ones, top to
 * bottom, returning a FormulaPackage of the bands, envelope, fills, platelet lines and colored
 * bars. The local Total is rebound partway: the envelope reads the order score, while bar-coloring
 * mode 1 reads the later count of non-negative rate-of-change windows.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Linq.Expressions;

//**********************************************************
// Formula Library
// Custom trendlines, indicators and pattern descriptions
//
// DALDARA_HK_OB20_ROC_V1_5_Thru_100_ICDevStop_BB60_PL_Dots
//**********************************************************

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class whose whole computation sits in Run; besides the provider stored at the
    /// start of Run, the only members it reads are the seven parameter fields below.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_ROC_V1_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        #region "Parameters"

        /// <summary>
        /// Window length in bars for the Mid average and for the STDP spread that sets the four
        /// band lines.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of STDP(CLOSE, BBN) for the inner lines HL and LL; with Mid 100, STDP 2 and
        /// PZ1 1, HL is 102 and LL is 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer lines HL2 and LL2; with the same Mid 100, STDP 2 and PZ2 2,
        /// they land at 104 and 96.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for Tenkan, the midpoint of the highest high and lowest low over this many bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, and also the REF shift of SenkouA, SenkouB and Chikou; SenkouB's range
        /// window is twice this value.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou is NaN for the whole chart when this is 0; any other value makes it the close
        /// shifted by KIJUNPERIOD.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-coloring mode tested by every AA series: 1 uses the ROC count, 2 to 21 pick one ROC
        /// window, 22 the DD/DD1 platelet and 23 the Tenkan/Kijun range.
        /// </summary>
        public double DALDARA;
        #endregion

        /// <summary>
        /// Registers the seven parameters with names that match the fields above, each typed as an
        /// int.
        /// </summary>
        public DALDARA_HK_OB20_ROC_V1_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Int);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Int);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Int);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Int);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Int);
            // DALDARA is registered with 2, 0 and 23; that span takes in every mode Run tests, 1
            // to 23, plus 0, for which no AA series has a value.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Int);
        }

        /// <summary>
        /// Every series is built from earlier ones in one top-down pass, so a block cannot move
        /// above the variables it reads; nothing is kept between calls apart from the fields and
        /// the stored provider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any H, L, C, CLOSE or STOCK series is read, so the series below work
            // on the bars passed in as DP.
            this.DataProvider = DP;

            // ------------------------key cloud---------------------------
            var Mid = REF(MA((H + L + C) / 3, BBN), 1);
            // Mid is the typical price (H+L+C)/3 averaged over BBN bars, then moved back one bar
            // by REF, so each bar's own price stays out of its Mid value.
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");

            // The spread is STDP of CLOSE over BBN bars and is not shifted like Mid, so each line
            // joins the previous bar's center with a spread that includes the current close.
            var HL = Mid + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            // LL mirrors HL around Mid by the same PZ1 spread, so HL minus Mid equals Mid minus LL
            // on every bar.
            var LL = Mid - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // Outer pair: the same spread scaled by PZ2, so with PZ2 above PZ1 these lie outside
            // HL and LL.
            var HL2 = Mid + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            var LL2 = Mid - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Hides the value labels of the five band lines; the lines are still drawn, being in
            // the returned package.
            SETTEXTVISIBLE(Mid, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);



            // ---------------------------ichiment--------------------------


            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the TENKANPERIOD-bar range; a highest high of 110 and a
            // lowest low of 90 in the window give 100.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Kijun has the same form over KIJUNPERIOD bars, 26 by default, so it moves more
            // slowly than Tenkan at the default 9.
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // CHIKOU_PLT == 0 is a plain C# test on the field, so the whole series is either NaN
            // or the shifted close, not chosen bar by bar; the shift is -KIJUNPERIOD, opposite in
            // sign to the Senkou lines.
            var Chikou = IF((CHIKOU_PLT == 0), Double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Cloud          

            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            // SenkouA is the Tenkan/Kijun average taken KIJUNPERIOD bars back through REF; at the
            // default 26, each bar shows the average from 26 bars earlier.
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB is the range midpoint over twice KIJUNPERIOD bars, 52 by default, shifted by
            // KIJUNPERIOD like SenkouA.
            var SenkouB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; mode 23
            // colors bars by where the close sits in this range.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // BLTK and BRTK are complementary, so every bar sets exactly one of them; equal Tenkan
            // and Kijun count as BLTK.
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // ---------------------alignedEMA---------------

            var SMA1 = CLOSE;
            // The five ranked lines are, in order, the close, Tenkan, Kijun, SenkouA and SenkouB,
            // named SMA1 to SMA5.
            SMA1.Name = "SMA1";

            // Clone gives SMA2 to SMA5 their own objects, so naming them here does not rename
            // Tenkan, Kijun, SenkouA or SenkouB.
            var SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";

            // Each condition in this and the groups below chains four strict comparisons naming
            // all five lines once, so it holds only when the lines stand in exactly that order; a
            // tie between any two lines fails every chain. P10 is the order close > Tenkan > Kijun
            // > SenkouA > SenkouB.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";

            // ------------------Fences
            // 04 patterns

            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";

            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";

            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";

            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";

            // The four Con9 chains list four different orders, so at most one holds on a bar and
            // P9 is either 9 or 0.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            // 03 patterns

            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";

            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";

            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";

            // Con8A to Con8C list three different orders, so P8 is either 8 or 0 on each bar.
            var P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";

            // 06 patterns
            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";

            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";

            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";

            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";

            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";

            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";

            // P7 adds six 7-point chains; a bar gets 7 here only when the lines stand in one of
            // those six orders.
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";

            // 07 patterns
            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";

            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";

            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";

            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";

            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";

            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";

            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";

            // P6 adds seven 6-point chains, the largest count among the middle groups next to its
            // mirror M6.
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";

            // 06 patterns 
            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";

            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";

            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";

            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";

            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";

            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";

            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";

            // 04 patterns
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";

            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";

            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";

            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";

            // P4 adds four 4-point chains, which makes it the same size as P9 and as M4.
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";

            // 10 patterns
            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";

            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";

            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";

            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";

            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";

            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";

            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";

            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";

            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";

            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";

            // P3 adds ten 3-point chains, as P1, M1 and M3 do; the positive and negative groups
            // hold 57 chains each.
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";

            // 06 patterns           
            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";

            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";

            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";

            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";

            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";

            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";

            // P2 adds six 2-point chains; a close above every Ichimoku line is not required for a
            // positive score, as Con2A puts Tenkan first.
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";

            // ------------------------------ 10 patterns ---------------------------------------

            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";

            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";

            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";

            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";

            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";

            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";

            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";

            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";

            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";

            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";

            // P1 holds the last positive chains, ten orders worth one point each.
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";

            //-----------------------------M series
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";

            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";

            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";

            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";

            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";

            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";

            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";

            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";

            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";

            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";

            // M1 adds ten -1 chains, the negative counterpart in size to P1.
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";

            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";

            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";

            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";

            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";

            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";

            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";

            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";

            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";

            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";

            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";

            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";

            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";

            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";

            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";

            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";

            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";

            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";

            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";

            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";

            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";

            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";

            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";

            // M4 adds four -4 chains, so it is either -4 or 0 whenever its four orders differ.
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";

            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";

            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";

            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";

            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";

            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";

            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";

            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";

            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";

            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";

            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";

            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";

            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";

            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";

            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";

            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";

            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";

            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";

            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";

            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";

            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";

            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";

            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";

            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";

            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";

            // M8 holds the reverses of Con8C, Con8A and Con8B, so it is either -8 or 0.
            var M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";

            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";

            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";

            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";

            // M9 holds the reverses of the four Con9 chains: SenkouB on top or next to top and the
            // close at or near the bottom.
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";


            // M10 is P10's order reversed: SenkouB > SenkouA > Kijun > Tenkan > close.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";


            //------------------------------

            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            // Adds the score of each chain that holds; the 114 chains can cover at most 114 of the
            // 120 strict orders of five lines, so ties and unlisted orders leave the bar at 0.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");


            // RT is the order score one bar earlier.
            var RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");


            // Envelope
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            // AVTR is the 20-bar average of the two-bar range, the highest high of the last two
            // bars minus their lowest low.
            AVTR.Name = "AVTR";

            // SD is the 20-bar STD of the same two-bar range, which uses STD rather than the STDP
            // used for the band.
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // Long-side levels are the 20-bar highest of H minus AVTR, stepped by SD. Example:
            // with AVTR 4, SD 1 and a high of 110 dominating the window, BLV7 to BLV1 are 103,
            // 104, 105, 106, 107, 108, 109.
            var BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";

            // Short-side levels are the 20-bar lowest of L plus AVTR, stepped by SD. With AVTR 4,
            // SD 1 and a low of 90, BrV7 to BrV1 are 97, 96, 95, 94, 93, 92, 91.
            var BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";

            var BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";

            var BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";

            var BLV5 = HHV(H - AVTR - 1 * SD, 20);
            BLV5.Name = "BLV5";

            var BrV5 = LLV(L + AVTR + 1 * SD, 20);
            BrV5.Name = "BrV5";

            // BLV4 and BrV4 are the unshifted middle levels, AVTR away from the extreme high or
            // low with no SD term.
            var BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";

            var BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";

            var BLV3 = HHV(H - AVTR + 1 * SD, 20);
            BLV3.Name = "BLV3";

            var BrV3 = LLV(L + AVTR - 1 * SD, 20);
            BrV3.Name = "BrV3";

            var BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";

            var BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";

            // BLV1 and BrV1 lie three SD toward the extreme, the opposite end from BLV7 and BrV7.
            var BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";

            var BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";

            // Total >= 0 picks the long-side level, so a score of 0 from ties or unlisted orders
            // draws the long side. This Total is still the order score; rebinding the name later
            // does not change series already built from it.
            var Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");

            var Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");

            var Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");

            var Val4 = IF(Total >= 0, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");

            var Val3 = IF(Total >= 0, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");

            var Val2 = IF(Total >= 0, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");

            // Val1 is the level nearest the extreme high or low and Val7 the farthest, on both
            // sides.
            var Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");

            // FILLRGN with a constant 1 as its condition fills every bar. The six fills shade the
            // gaps Val1–Val2 through Val6–Val7, each one SD wide in the example above.
            var Rln7A = FILLRGN(1, Val1, Val2);
            Rln7A.SetAttrs("Brush#45FFD700");

            var Rln6A = FILLRGN(1, Val2, Val3);
            Rln6A.SetAttrs("Brush#55ADFF2F");

            var Rln5A = FILLRGN(1, Val3, Val4);
            Rln5A.SetAttrs("Brush#35008000");

            var Rln4A = FILLRGN(1, Val4, Val5);
            Rln4A.SetAttrs("Brush#30FF0000");

            var Rln3A = FILLRGN(1, Val5, Val6);
            Rln3A.SetAttrs("Brush#2000FFFF");

            var Rln2A = FILLRGN(1, Val6, Val7);
            Rln2A.SetAttrs("Brush#30D3D3D3");

            // Hides the labels of the seven envelope lines; the lines and fills still draw.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // ROC Platelets
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the 3-bar typical-price average moved back one bar, the fast line of the
            // platelet.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // DD1 is DD one more bar back, so the platelet shows the one-bar step of DD.
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD is the 15-bar typical-price average, also moved back one bar.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of DD and DD1 on each bar, and mode 22 colors
            // bars against them.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // PLUp fills between DD and DD1 only on bars where DD rose above DD1, and PLDn only
            // where it fell; where they are equal, neither fill draws.
            var PLUp = FILLRGN((DD > DD1), DD, DD1);
            PLUp.SetAttrs("Brush#5000FF00");

            var PLDn = FILLRGN((DD < DD1), DD, DD1);
            PLDn.SetAttrs("Brush#80008000");

            // Percent change of the close over 5 bars: a close of 110 against 100 five bars back
            // gives (110 - 100) / 100 * 100 = 10. ROC2 to ROC20 repeat this over 10, 15 and so on
            // up to 100 bars.
            var ROC1 = (CLOSE - REF(CLOSE, 5)) / REF(CLOSE, 5) * 100;
            ROC1.Name = "ROC1";

            var ROC2 = (CLOSE - REF(CLOSE, 10)) / REF(CLOSE, 10) * 100;
            ROC2.Name = "ROC2";

            var ROC3 = (CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15) * 100;
            ROC3.Name = "ROC3";

            var ROC4 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * 100;
            ROC4.Name = "ROC4";

            var ROC5 = (CLOSE - REF(CLOSE, 25)) / REF(CLOSE, 25) * 100;
            ROC5.Name = "ROC5";

            var ROC6 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100;
            ROC6.Name = "ROC6";

            var ROC7 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100;
            ROC7.Name = "ROC7";

            var ROC8 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100;
            ROC8.Name = "ROC8";

            var ROC9 = (CLOSE - REF(CLOSE, 45)) / REF(CLOSE, 45) * 100;
            ROC9.Name = "ROC9";

            var ROC10 = (CLOSE - REF(CLOSE, 50)) / REF(CLOSE, 50) * 100;
            ROC10.Name = "ROC10";

            var ROC11 = (CLOSE - REF(CLOSE, 55)) / REF(CLOSE, 55) * 100;
            ROC11.Name = "ROC11";

            var ROC12 = (CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60) * 100;
            ROC12.Name = "ROC12";

            var ROC13 = (CLOSE - REF(CLOSE, 65)) / REF(CLOSE, 65) * 100;
            ROC13.Name = "ROC13";

            var ROC14 = (CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70) * 100;
            ROC14.Name = "ROC14";

            var ROC15 = (CLOSE - REF(CLOSE, 75)) / REF(CLOSE, 75) * 100;
            ROC15.Name = "ROC15";

            var ROC16 = (CLOSE - REF(CLOSE, 80)) / REF(CLOSE, 80) * 100;
            ROC16.Name = "ROC16";

            var ROC17 = (CLOSE - REF(CLOSE, 85)) / REF(CLOSE, 85) * 100;
            ROC17.Name = "ROC17";

            var ROC18 = (CLOSE - REF(CLOSE, 90)) / REF(CLOSE, 90) * 100;
            ROC18.Name = "ROC18";

            var ROC19 = (CLOSE - REF(CLOSE, 95)) / REF(CLOSE, 95) * 100;
            ROC19.Name = "ROC19";

            // ROC20 spans 100 bars, the longest window and the one read by DALDARA mode 21 through
            // A20.
            var ROC20 = (CLOSE - REF(CLOSE, 100)) / REF(CLOSE, 100) * 100;
            ROC20.Name = "ROC20";

            // A1 is 1 when the 5-bar change is zero or positive and 0 when it is negative, so a
            // close unchanged over the window counts as 1.
            var A1 = IF(ROC1 >= 0, 1, 0);
            A1.Name = "A1";

            var A2 = IF(ROC2 >= 0, 1, 0);
            A2.Name = "A2";

            var A3 = IF(ROC3 >= 0, 1, 0);
            A3.Name = "A3";

            var A4 = IF(ROC4 >= 0, 1, 0);
            A4.Name = "A4";

            var A5 = IF(ROC5 >= 0, 1, 0);
            A5.Name = "A5";

            var A6 = IF(ROC6 >= 0, 1, 0);
            A6.Name = "A6";

            var A7 = IF(ROC7 >= 0, 1, 0);
            A7.Name = "A7";

            var A8 = IF(ROC8 >= 0, 1, 0);
            A8.Name = "A8";

            var A9 = IF(ROC9 >= 0, 1, 0);
            A9.Name = "A9";

            var A10 = IF(ROC10 >= 0, 1, 0);
            A10.Name = "A10";

            var A11 = IF(ROC11 >= 0, 1, 0);
            A11.Name = "A11";

            var A12 = IF(ROC12 >= 0, 1, 0);
            A12.Name = "A12";

            var A13 = IF(ROC13 >= 0, 1, 0);
            A13.Name = "A13";

            var A14 = IF(ROC14 >= 0, 1, 0);
            A14.Name = "A14";

            var A15 = IF(ROC15 >= 0, 1, 0);
            A15.Name = "A15";

            var A16 = IF(ROC16 >= 0, 1, 0);
            A16.Name = "A16";

            var A17 = IF(ROC17 >= 0, 1, 0);
            A17.Name = "A17";

            var A18 = IF(ROC18 >= 0, 1, 0);
            A18.Name = "A18";

            var A19 = IF(ROC19 >= 0, 1, 0);
            A19.Name = "A19";

            // A20 ends the set of twenty 0-or-1 flags, one for each window from 5 to 100 bars.
            var A20 = IF(ROC20 >= 0, 1, 0);
            A20.Name = "A20";

            // Rebinds Total to the count of non-negative windows, 0 to 20. Example: a close above
            // its value 5 to 60 bars back but below it 65 to 100 bars back makes A1 to A12 equal 1
            // and A13 to A20 equal 0, so Total is 12.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // TotalA is the 5-bar moving average of that count.
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // BAR Coloring  
            var Closeup = CLOSE >= REF(CLOSE, 1);
            // Closeup and CloseDn split every bar between them; a close equal to the previous one
            // counts as up.
            Closeup.Name = "Closeup";

            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA selects one mode. Mode 1 compares the ROC count with the previous bar. Modes 2
            // to 21 read A(DALDARA-1), so mode 2 reads A1 and mode 21 reads A20. Only the branch whose
            // DALDARA value matches can fire. Any other DALDARA value, including 0, 22 and 23, gives NaN
            // here, so no bar is drawn by AA1.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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
                        IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, Double.NaN)
                        ))))))))))))))))))));
            // AA1 and AA2 cover the weak case: in mode 1 the count fell from the previous bar, in
            // modes 2 to 21 the chosen window's change is negative. AA1 takes rising closes and
            // AA2 falling ones, each yielding STOCK on matching bars and NaN elsewhere.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                        IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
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
                        IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, Double.NaN)
                        ))))))))))))))))))));
            AA2.Name = "AA2";
            // A rising close uses a white brush with a dark red outline and a falling close uses
            // dark red for both, so the fill tells the close direction within one color.
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
                        IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, Double.NaN)
                   ))))))))))))))))))));
            // AA3 and AA4 take the opposite case, a count that held or rose or a window with a
            // non-negative change. For any mode from 1 to 21, each bar therefore meets exactly one
            // of AA1 to AA4.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
                        IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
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
                        IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, Double.NaN)
                   ))))))))))))))))))));
            AA4.Name = "AA4";
            // The blue pair repeats the brush scheme: white fill for a rising close, blue fill for
            // a falling one.
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 places the close against the DD/DD1 platelet. A close exactly on PLmn,
            // below PLmx, is gold. A close equal to PLmx falls into AA7 or AA8. If DD equals DD1,
            // then PLmn equals PLmx, and a close at that value also goes to AA7 or AA8.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
            // The three price tests of mode 22 (below PLmn, at or above PLmx, and in between)
            // cover every bar once, even when PLmn equals PLmx. Combined with Closeup or CloseDn,
            // each bar falls into exactly one of AA5 to AA10.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
            // A close below the lower platelet line is red, hollow when the close rose and filled
            // when it fell.
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
            // A close at or above the upper platelet line is blue, with the same hollow-for-up,
            // filled-for-down rule.
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
            // Gold marks a close inside the platelet, from PLmn up to just below PLmx.
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 does the same as mode 22, but against the Tenkan/Kijun range. A close
            // exactly on MnTK, below MxTK, is gold.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
            // Mode 23 has the same three-way split against MnTK and MxTK, with red below, blue at
            // or above and gold inside, so each bar lands in one of AA11 to AA16.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
            // When Tenkan equals Kijun the gold range is empty, and every bar in mode 23 is red or
            // blue.
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides labels on all sixteen colored-bar series; with DALDARA 0 none of them has a
            // value on any bar.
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

            // Returns only the series listed here. Tenkan, Kijun and the score sums are not in the
            // list; they take effect through Val1 to Val7, the envelope fills and AA11 to AA16,
            // which are built from them.
            return new FormulaPackage(new FormulaData[] {Mid, HL, LL, HL2, LL2, 
                Val7, Val6, Val5, Val4, Val3, Val2, Val1, Rln7A, Rln6A, Rln5A, Rln4A, Rln3A, Rln2A, 
                DD, DD1, WD, PLUp, PLDn, 
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
                }, "");

        }
        /// <summary>
        /// Display name returned to the host, which differs from the class name.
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
    } // class
} // namespace
