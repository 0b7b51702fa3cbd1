/*
 * Builds a chart overlay from high, low and close in a single pass of Run. It draws deviation
 * bands around a lagged typical-price average, seven volatility stop lines whose side follows the
 * sign of a ranking score, a short price channel with fills, and recoloured price bars. The
 * ranking score compares the close with four lines built from rolling highest highs and lowest
 * lows. The bar colours depend on the DALDARA field and on a Bull/Bear pair built from two
 * stochastics and an RSI formula. Run sets DataProvider before reading any price series, and only
 * the series placed in the returned package leave the method.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator registered under the "LANDERA" category. It plots deviation bands, seven
    /// volatility stop lines with fills, a short price channel, and bar colouring chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Savage_1_w_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        #region Parameter Declarations

        /// <summary>
        /// Window length for both the centre average of the bands and the population deviation of
        /// the close.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Window for the Tenkan midpoint, the highest high and lowest low over this many bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, lag for both Senkou lines and half the window of SenkouB, so changing
        /// it moves three series at once.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with zero once per run, not per bar: zero blanks the whole Chikou series.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Multiplier of the close deviation for the inner bands HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2, which sit outside HL and LL only while this
        /// exceeds PZ1.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Selects the bar colouring: 1, 2 and 3 pick the three rule sets below, and because each
        /// test is an exact equality any other value, including 0 or a fraction, draws none of the
        /// AA bars.
        /// </summary>
        public double DALDARA;

        #endregion

        /// <summary>
        /// Registers the seven numeric parameters, each with its name and three numeric strings;
        /// for BBN these are 60, 10 and 100.
        /// </summary>
        public DALDARA_HK_Savage_1_w_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Double);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds every series in dependency order from the provider's bar data and returns the
        /// ones to plot; intermediate series such as Tenkan, Total and Bull feed later steps but
        /// are not returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before anything else because H, L, C, CLOSE and STOCK below are read through
            // this provider.
            DataProvider = DP;

            // Typical price per bar, e.g. high 110, low 90 and close 100 give 100.
            var prices = (H + L + C) / 3;

            // Shifted back one bar, so bar t's centre averages the typical prices of bars t-BBN
            // through t-1 and never includes the current bar.
            var MID = REF(MA(prices, this.BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The width uses the current bar's population deviation of the close, not of the
            // typical price, and is not lagged like MID. With MID 100, deviation 2 and PZ1 1, HL
            // is 102 and LL 98; PZ2 2 gives 104 and 96.
            var HL = MID + this.PZ1 * STDP(CLOSE, this.BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - this.PZ1 * STDP(CLOSE, this.BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + this.PZ2 * STDP(CLOSE, this.BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - this.PZ2 * STDP(CLOSE, this.BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Hides the value labels of the five band lines.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Cloud

            var Tenkan = (HHV(this.H, this.TENKANPERIOD) + LLV(this.L, this.TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Kijun is the same midpoint as Tenkan over KIJUNPERIOD: highs peaking at 120 and lows
            // bottoming at 100 give 110.
            var Kijun = (HHV(this.H, this.KIJUNPERIOD) + LLV(this.L, this.KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // Because the condition is a plain bool, the whole series is either NaN or the close
            // referenced at offset -KIJUNPERIOD.
            var Chikou = IF(this.CHIKOU_PLT == 0, Double.NaN, REF(this.C, -this.KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun taken KIJUNPERIOD bars back: Tenkan 100 and Kijun 110 at
            // bar t-26 give SenkouA 105 at bar t with the 26 default.
            var SenkouA = REF((Tenkan + Kijun) / 2, this.KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over twice KIJUNPERIOD (52 bars when it is 26), lagged by the same
            // KIJUNPERIOD as SenkouA.
            var SenkouB = REF((HHV(this.H, 2 * this.KIJUNPERIOD) + LLV(this.L, 2 * this.KIJUNPERIOD)) / 2, this.KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // The lower and upper of Tenkan and Kijun. DALDARA mode 3 uses them as the neutral zone.
            var MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";
            var MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // The ranking below uses SMA1 as the close, SMA2 as Tenkan, SMA3 as Kijun, SMA4 as
            // SenkouA and SMA5 as SenkouB.
            var SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            var SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";

            // Every Con term tests one complete strict chain of all five series and yields its
            // fixed score or 0. Close above Tenkan above Kijun above SenkouA above SenkouB scores
            // 10; the full reverse scores -10 at M10. Two different complete chains cannot both
            // hold on one bar, and any tie fails every strict comparison, so that bar scores 0.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // The four 9-point chains are different orders, so at most one of them holds and P9 is
            // either 9 or 0 on each bar.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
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
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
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
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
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
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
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
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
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
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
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
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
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
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            // Sums the scores of every chain that holds on the bar. Close 105, Tenkan 103, Kijun
            // 101, SenkouA 99 and SenkouB 98 match only the 10-point chain, so Total is 10; an
            // order that no chain lists, or any tie, leaves Total at 0.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Total as it stood one bar earlier.
            var RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // The two-bar range is the highest high minus the lowest low of this bar and the
            // previous one, e.g. highs 105 and 107 with lows 100 and 102 give 7; AVTR averages it
            // over 20 bars.
            var AVTR = MA(HHV(this.H, 2) - LLV(this.L, 2), 20);
            AVTR.Name = "AVTR";
            // Spread of the same two-bar range over 20 bars; this uses STD, whereas the bands
            // above use STDP.
            var SD = STD(HHV(this.H, 2) - LLV(this.L, 2), 20);
            SD.Name = "SD";
            // Each BLV line is the 20-bar highest of H minus AVTR with a fixed SD offset from -3
            // to +3. With H 105, AVTR 4 and SD 1 the bar's candidates run from 98 for BLV7 up to
            // 104 for BLV1. SD cannot be negative, so the candidates are ordered on every bar, and
            // taking the highest over the window keeps that order: BLV7 is at most BLV6, and so on
            // up to BLV1.
            var BLV7 = HHV(this.H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";
            // Mirror of the BLV set on the low: the 20-bar lowest of L plus AVTR with the SD
            // offsets reversed. With L 100, AVTR 4 and SD 1 the candidates run from 107 for BrV7
            // down to 101 for BrV1, and BrV7 stays at or above BrV1.
            var BrV7 = LLV(this.L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";
            var BLV6 = HHV(this.H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";
            var BrV6 = LLV(this.L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";
            var BLV5 = HHV(this.H - AVTR - 1 * SD, 20);
            BLV5.Name = "BLV5";
            var BrV5 = LLV(this.L + AVTR + 1 * SD, 20);
            BrV5.Name = "BrV5";
            var BLV4 = HHV(this.H - AVTR, 20);
            BLV4.Name = "BLV4";
            var BrV4 = LLV(this.L + AVTR, 20);
            BrV4.Name = "BrV4";
            var BLV3 = HHV(this.H - AVTR + 1 * SD, 20);
            BLV3.Name = "BLV3";
            var BrV3 = LLV(this.L + AVTR - 1 * SD, 20);
            BrV3.Name = "BrV3";
            var BLV2 = HHV(this.H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";
            var BrV2 = LLV(this.L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";
            var BLV1 = HHV(this.H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";
            var BrV1 = LLV(this.L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";

            // The line set is chosen per bar, and all seven lines switch together. A Total of
            // zero, which includes every tie, counts as non-negative and picks the BLV set; a
            // negative Total picks the BrV set.
            var Val7 = IF((Total >= 0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            var Val6 = IF((Total >= 0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            var Val5 = IF((Total >= 0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            var Val4 = IF((Total >= 0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            var Val3 = IF((Total >= 0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            var Val2 = IF((Total >= 0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            var Val1 = IF((Total >= 0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // A constant condition of 1 fills every bar. Each fill is identified by its two
            // arguments: Val7_5 spans Val1 and Val2, and so on up to Val1_2, which spans Val6 and
            // Val7. Since the lines are ordered, the six fills stack between Val1 and Val7 without
            // overlapping.
            var Val7_5 = FILLRGN(1, Val1, Val2);
            Val7_5.SetAttrs("Brush#45FFD700");
            var Val5_6 = FILLRGN(1, Val2, Val3);
            Val5_6.SetAttrs("Brush#55ADFF2F");
            var Val4_5 = FILLRGN(1, Val3, Val4);
            Val4_5.SetAttrs("Brush#35008000");
            var Val3_4 = FILLRGN(1, Val4, Val5);
            Val3_4.SetAttrs("Brush#30FF0000");
            var Val2_3 = FILLRGN(1, Val5, Val6);
            Val2_3.SetAttrs("Brush#2000FFFF");
            var Val1_2 = FILLRGN(1, Val6, Val7);
            Val1_2.SetAttrs("Brush#30D3D3D3");

            // Hides the value labels of the seven stop lines.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // PriceChannel

            var DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the 3-bar average of typical price, lagged one bar, e.g. 99, 100 and 101 on
            // bars t-3 to t-1 give 100; DD1 is that value one bar further back.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Slower 15-bar average of typical price, lagged one bar like DD.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the two short averages. DALDARA mode 2 treats a close between them
            // as neutral.
            var PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            var PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The first fill draws only where DD rises above DD1 and the second only where it
            // falls below; on bars where they are equal neither fill draws.
            var DD_DD1_FILL1 = FILLRGN(DD > DD1, DD, DD1);
            DD_DD1_FILL1.SetAttrs("Brush#5000FF00");
            var DD_DD1_FILL2 = FILLRGN(DD < DD1, DD, DD1);
            DD_DD1_FILL2.SetAttrs("Brush#80008000");

            // ST1

            var K1 = (this.C - LLV(this.L, 8)) / (HHV(this.H, 8) - LLV(this.L, 8)) * 100;
            // Stochastic position of the close in the 8-bar high-low range: close 105 in a range
            // from 100 to 110 gives 50.
            K1.Name = "K1";
            // Five-bar average of K1, which feeds S1.
            var D1 = MA(K1, 5);
            D1.Name = "D1";
            D1.SetAttrs("Width2,ColorBlack");

            // ST2

            var K2 = (this.C - LLV(this.L, 17)) / (HHV(this.H, 17) - LLV(this.L, 17)) * 100;
            // Same stochastic over 17 bars, smoothed over 5 into D2 for S2.
            K2.Name = "K2";
            var D2 = MA(K2, 5);
            D2.Name = "D2";
            D2.SetAttrs("Width2,ColorBlack");

            // Bull&Bear Equis Trader Oscillator

            var R1 = FML(DP, "RSI(2)[RSI]");
            // Evaluates the formula text "RSI(2)[RSI]" through FML on the same provider and takes
            // the output named RSI.
            R1.Name = "R1";
            // Clamps to -100..100, then recentres at 50 and divides by 50.01, so inputs from 0 to
            // 100 map to just inside -1..1: D1 of 100 gives about 0.9998, 50 gives 0 and 0 gives
            // about -0.9998.
            var S1 = (MAX(new FormulaData[] { -100, MIN(new FormulaData[] { 100, D1 }) }) - 50) / 50.01;
            S1.Name = "S1";
            var S2 = (MAX(new FormulaData[] { -100, MIN(new FormulaData[] { 100, D2 }) }) - 50) / 50.01;
            S2.Name = "S2";
            var S3 = (MAX(new FormulaData[] { -100, MIN(new FormulaData[] { 100, R1 }) }) - 50) / 50.01;
            S3.Name = "S3";

            // An EMA of period 1 has a smoothing factor of 2/(1+1) = 1, so it returns its input
            // and Bull is ten times the mean of S1, S2 and S3. For example, 0.5, 0.4 and 0.3 give
            // 4, and the value stays within about -10..10.
            var Bull = EMA((S1 + S2 + S3) / 3, 1) * 10;
            Bull.Name = "Bull";
            Bull.SetAttrs("Width2,ColorGreen");
            // Both weighted averages run over the whole series, and IF picks one per bar: the
            // 20-bar one while Bull is below 1.5, the 10-bar one otherwise, less 1.5. With Bull 4
            // and a 10-bar average of 3.5, SpdChng is 2 and Bear is -2, so Bull is at or above
            // Bear.
            var SpdChng = IF((Bull < 1.5), WMA(Bull, 20) - 1.5, WMA(Bull, 10) - 1.5);
            SpdChng.Name = "SpdChng";
            var Bear = SpdChng - Bull;
            Bear.Name = "Bear";
            Bear.SetAttrs("Width2,ColorRed");
            // The two tests split every bar between them: an unchanged close counts as up.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Each AA series holds the price bar where its test holds and NaN elsewhere. In mode 1
            // the two Bull/Bear cases times the two close directions cover each bar exactly once.
            // Red marks Bull below Bear and blue the rest; a white brush marks an up close and a
            // solid brush a down close. With Bull 4, Bear -2 and an up close, only AA3 shows the
            // bar.
            var AA1 = IF(DALDARA == 1 & Bull < Bear & Closeup, STOCK, (FormulaData)Double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA2 = IF(DALDARA == 1 & Bull < Bear & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA3 = IF(DALDARA == 1 & Bull >= Bear & Closeup, STOCK, (FormulaData)Double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & Bull >= Bear & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // In mode 2, a close exactly on PLmn, below PLmx, is gold.
            var AA5 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, (FormulaData)Double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With PLmn 100 and PLmx 102, a close of 99.5 is red, 101 is gold and 102 is blue.
            // When DD equals DD1 the two bounds coincide and every close is red or blue.
            var AA7 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, (FormulaData)Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, (FormulaData)Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // In mode 3, a close exactly on MnTK, below MxTK, is gold. When Tenkan equals Kijun
            // the neutral zone is empty.
            var AA11 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, (FormulaData)Double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 3 repeats the mode 2 pattern with Tenkan and Kijun as bounds: with Tenkan 103
            // and Kijun 100, a close of 101 is gold, 103 is blue and 99 is red.
            var AA13 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, (FormulaData)Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, (FormulaData)Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, (FormulaData)Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value labels of all sixteen coloured-bar series.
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

            // The package holds, in order, the five band lines, the seven stop lines, their six
            // fills, the three channel lines, the two channel fills and the sixteen coloured-bar
            // series.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2,
									Val1, Val7_5, Val5_6, Val4_5, Val3_4, Val2_3, Val1_2, DD, DD1, WD, DD_DD1_FILL1,
									DD_DD1_FILL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13,
									AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Display name of the indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
