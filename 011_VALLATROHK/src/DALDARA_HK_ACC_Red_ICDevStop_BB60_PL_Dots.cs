/*
 * Builds one chart overlay from a single bar series. It draws a prior-bar typical-price average
 * with two pairs of deviation bands, and seven stepped envelope bands whose side follows a score.
 * That score comes from Ichimoku-style lines, ranked by their vertical order through tables worth
 * -10 to +10. It also adds a short pivot-average pair and twenty bar-coloring series chosen by the
 * DALDARA scheme. The constructor registers the inputs, and Run reads them from the upper-case
 * fields once the engine has filled them. Inside Run each statement builds a series from earlier
 * ones, and only the series placed in the returned FormulaPackage are handed back.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run's package holds 43 series: the five MID band lines, the seven Val bands with their six
    /// fills, DD, DD1 and WD with two fills, and twenty AA bar series.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_ACC_Red_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Each AddParam gives name, default, minimum and maximum. The engine fills the matching
        /// upper-case public fields, so BBN through DALDARA must keep these names.
        /// </summary>
        public DALDARA_HK_ACC_Red_ICDevStop_BB60_PL_Dots()
        {
            // BBN is the window both for the typical-price average behind MID and for the
            // population deviation of closes that sets the band widths. With the default 60, MID
            // on a bar is the mean of the 60 typical prices ending one bar earlier.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.None);
            // Pz1 and Pz2 scale the same deviation, so they set the inner and outer band widths.
            // Their allowed ranges overlap and nothing orders them, so Pz1 = 2.5 with Pz2 = 2 puts
            // HL above HL2.
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.None);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.None);
            // TenkanPeriod and KijunPeriod are high/low lookback lengths. KijunPeriod also sets
            // the shift of the Senkou lines and, doubled, the SenkouB lookback, so the default 26
            // gives a 52-bar window.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.None);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.None);
            // Chikou_Plt only switches the Chikou series. Exactly 0 makes it all NaN, and any
            // other value plots the shifted close.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.None);
            // DALDARA picks the bar-coloring scheme: 1 momentum, 2 pivot averages, 3 Tenkan/Kijun. Any
            // other value, including 0, leaves every AA series NaN, so no bars are colored.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.None);
        }

        /// <summary>
        /// Only Run reads these. DALDARA is tested with ==, so a non-integer value such as 1.5
        /// equals none of 1, 2 or 3.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must come first, because H, L, C, CLOSE, STOCK and every series function below
            // take their bars from this provider.
            DataProvider = DP;

            // REF(..., 1) shifts the average back one bar, so the current bar's own prices never
            // enter MID. The STDP term on the following lines is not shifted and does include the
            // current close.
            var MID = REF(MA((H + L + C) / 3d, BBN), 1d);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Worked example: MID = 100, STDP(CLOSE, BBN) = 2, PZ1 = 1 and PZ2 = 2 give HL 102, LL
            // 98, HL2 104 and LL2 96. The deviation is recomputed inside each of the four
            // expressions.
            var HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // The same setting is applied to all five band lines. A new band line needs its own
            // call here too.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // period. For example, a 9-bar high of 110 and low of 100 give a Tenkan of 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negative offset makes REF read forward, so each bar holds the close KIJUNPERIOD
            // bars later.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Both Senkou lines are shifted back by KIJUNPERIOD, so a bar holds the value computed
            // that many bars earlier. With the defaults, SenkouB takes the midpoint of a 52-bar
            // window that ends 26 bars back.
            var SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK bound the Tenkan/Kijun zone used by DALDARA scheme 3.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            // Ties go to BLTK, because BRTK uses a strict comparison.
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB. These are the five
            // values whose vertical order the Con tables score.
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
            // Each Con series tests one complete ordering of the five values as a chain of four
            // strict > comparisons, and yields its score when the chain holds, else 0. P10 is
            // close > Tenkan > Kijun > SenkouA > SenkouB. Example: 105, 104, 103, 102, 101 gives
            // 10, and swapping the last two to 101, 102 fails P10 but meets Con9A for 9.
            var P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10d, 0d);
            P10.Name = "P10";
            // A chain of strict comparisons over all five values forces them to be pairwise
            // distinct. So any tie between two of the five fails every Con, and that bar scores 0.
            var Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9d, 0d);
            Con9A.Name = "Con9A";
            var Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9d, 0d);
            Con9B.Name = "Con9B";
            var Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9d, 0d);
            Con9C.Name = "Con9C";
            var Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9d, 0d);
            Con9D.Name = "Con9D";
            // The four 9-point chains are four different orderings, and two different strict
            // orderings cannot hold on the same bar. So at most one of Con9A to Con9D is nonzero
            // on a bar, and P9 is 9 or 0.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            var Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8d, 0d);
            Con8A.Name = "Con8A";
            var Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8d, 0d);
            Con8B.Name = "Con8B";
            var Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8d, 0d);
            Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            var Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7d, 0d);
            Con7A.Name = "Con7A";
            var Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7d, 0d);
            Con7B.Name = "Con7B";
            var Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7d, 0d);
            Con7C.Name = "Con7C";
            var Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7d, 0d);
            Con7D.Name = "Con7D";
            var Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7d, 0d);
            Con7E.Name = "Con7E";
            var Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7d, 0d);
            Con7F.Name = "Con7F";
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            var Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6d, 0d);
            Con6A.Name = "Con6A";
            var Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6d, 0d);
            Con6B.Name = "Con6B";
            var Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6d, 0d);
            Con6C.Name = "Con6C";
            var Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6d, 0d);
            Con6D.Name = "Con6D";
            var Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6d, 0d);
            Con6E.Name = "Con6E";
            var Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6d, 0d);
            Con6F.Name = "Con6F";
            var Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6d, 0d);
            Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            var Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5d, 0d);
            Con5A.Name = "Con5A";
            var Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5d, 0d);
            Con5B.Name = "Con5B";
            var Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5d, 0d);
            Con5C.Name = "Con5C";
            var Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5d, 0d);
            Con5D.Name = "Con5D";
            var Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5d, 0d);
            Con5E.Name = "Con5E";
            var Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5d, 0d);
            Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            var Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4d, 0d);
            Con4A.Name = "Con4A";
            var Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4d, 0d);
            Con4B.Name = "Con4B";
            var Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4d, 0d);
            Con4C.Name = "Con4C";
            var Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4d, 0d);
            Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            var Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3d, 0d);
            Con3A.Name = "Con3A";
            var Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3d, 0d);
            Con3B.Name = "Con3B";
            var Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3d, 0d);
            Con3C.Name = "Con3C";
            var Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3d, 0d);
            Con3D.Name = "Con3D";
            var Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3d, 0d);
            Con3E.Name = "Con3E";
            var Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3d, 0d);
            Con3F.Name = "Con3F";
            var Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3d, 0d);
            Con3G.Name = "Con3G";
            var Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3d, 0d);
            Con3H.Name = "Con3H";
            var Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3d, 0d);
            Con3I.Name = "Con3I";
            var Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3d, 0d);
            Con3J.Name = "Con3J";
            // P3 and P1 are the largest positive tables, with ten orderings each.
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            var Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2d, 0d);
            Con2A.Name = "Con2A";
            var Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2d, 0d);
            Con2B.Name = "Con2B";
            var Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2d, 0d);
            Con2C.Name = "Con2C";
            var Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2d, 0d);
            Con2D.Name = "Con2D";
            var Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2d, 0d);
            Con2E.Name = "Con2E";
            var Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2d, 0d);
            Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            var Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1d, 0d);
            Con1A.Name = "Con1A";
            var Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1d, 0d);
            Con1B.Name = "Con1B";
            var Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1d, 0d);
            Con1C.Name = "Con1C";
            var Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1d, 0d);
            Con1D.Name = "Con1D";
            var Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1d, 0d);
            Con1E.Name = "Con1E";
            var Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1d, 0d);
            Con1F.Name = "Con1F";
            var Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1d, 0d);
            Con1G.Name = "Con1G";
            var Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1d, 0d);
            Con1H.Name = "Con1H";
            var Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1d, 0d);
            Con1I.Name = "Con1I";
            var Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1d, 0d);
            Con1J.Name = "Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // The negative tables match the positive ones in size. Scores 10 down to 1 list 1, 4,
            // 3, 6, 7, 6, 4, 10, 6 and 10 chains, and their negatives list the same counts.
            var ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1d, 0d);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1d, 0d);
            ConM1B.Name = "ConM1B";
            var ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1d, 0d);
            ConM1C.Name = "ConM1C";
            var ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1d, 0d);
            ConM1D.Name = "ConM1D";
            var ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1d, 0d);
            ConM1E.Name = "ConM1E";
            var ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1d, 0d);
            ConM1F.Name = "ConM1F";
            var ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1d, 0d);
            ConM1G.Name = "ConM1G";
            var ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1d, 0d);
            ConM1H.Name = "ConM1H";
            var ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1d, 0d);
            ConM1I.Name = "ConM1I";
            var ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1d, 0d);
            ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            var ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2d, 0d);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2d, 0d);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2d, 0d);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2d, 0d);
            ConM2D.Name = "ConM2D";
            var ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2d, 0d);
            ConM2E.Name = "ConM2E";
            var ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2d, 0d);
            ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            var ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3d, 0d);
            ConM3A.Name = "ConM3A";
            var ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3d, 0d);
            ConM3B.Name = "ConM3B";
            var ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3d, 0d);
            ConM3C.Name = "ConM3C";
            var ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3d, 0d);
            ConM3D.Name = "ConM3D";
            var ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3d, 0d);
            ConM3E.Name = "ConM3E";
            var ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3d, 0d);
            ConM3F.Name = "ConM3F";
            var ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3d, 0d);
            ConM3G.Name = "ConM3G";
            var ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3d, 0d);
            ConM3H.Name = "ConM3H";
            var ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3d, 0d);
            ConM3I.Name = "ConM3I";
            var ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3d, 0d);
            ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            var ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4d, 0d);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4d, 0d);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4d, 0d);
            ConM4C.Name = "ConM4C";
            var ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4d, 0d);
            ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            var ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5d, 0d);
            ConM5A.Name = "ConM5A";
            var ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5d, 0d);
            ConM5B.Name = "ConM5B";
            var ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5d, 0d);
            ConM5C.Name = "ConM5C";
            var ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5d, 0d);
            ConM5D.Name = "ConM5D";
            var ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5d, 0d);
            ConM5E.Name = "ConM5E";
            var ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5d, 0d);
            ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            var ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6d, 0d);
            ConM6A.Name = "ConM6A";
            var ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6d, 0d);
            ConM6B.Name = "ConM6B";
            var ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6d, 0d);
            ConM6C.Name = "ConM6C";
            var ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6d, 0d);
            ConM6D.Name = "ConM6D";
            var ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6d, 0d);
            ConM6E.Name = "ConM6E";
            var ConM6F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6d, 0d);
            ConM6F.Name = "ConM6F";
            var ConM6G = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6d, 0d);
            ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            var ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7d, 0d);
            ConM7A.Name = "ConM7A";
            var ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7d, 0d);
            ConM7B.Name = "ConM7B";
            var ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7d, 0d);
            ConM7C.Name = "ConM7C";
            var ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7d, 0d);
            ConM7D.Name = "ConM7D";
            var ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7d, 0d);
            ConM7E.Name = "ConM7E";
            var ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7d, 0d);
            ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            var ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8d, 0d);
            ConM8A.Name = "ConM8A";
            var ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8d, 0d);
            ConM8B.Name = "ConM8B";
            var ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8d, 0d);
            ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            var ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9d, 0d);
            ConM9A.Name = "ConM9A";
            var ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9d, 0d);
            ConM9B.Name = "ConM9B";
            var ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9d, 0d);
            ConM9C.Name = "ConM9C";
            var ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9d, 0d);
            ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // M10 is P10 fully reversed: SenkouB is highest and the close is lowest.
            var M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10d, 0d);
            M10.Name = "M10";
            // The twenty tables hold 114 chains against the 120 possible orderings of five
            // distinct values. Some orderings therefore match no chain and give 0, just as a tie
            // does. A new chain reaches Total only if it is also added into its P or M sum.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // RT is Total as it stood one bar earlier.
            var RT = REF(Total, 1d);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar average of the two-bar range, the highest high of this bar and
            // the prior one minus their lowest low. SD is the 20-bar standard deviation of that
            // same range. For example, highs 50 and 52 with lows 48 and 47 give a range of 5.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20d);
            AVTR.Name = "AVTR";
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20d);
            SD.Name = "SD";
            // Each BLV level is the 20-bar highest of high minus AVTR, offset from -3 SD (BLV7) to
            // +3 SD (BLV1). Each BrV level is the 20-bar lowest of low plus AVTR, offset from +3
            // SD (BrV7) to -3 SD (BrV1). Example, one bar with H 50, L 40, AVTR 2, SD 0.5: BLV
            // candidates run 46.5, 47, 47.5, 48, 48.5, 49, 49.5 for levels 7 to 1. BrV candidates
            // run 43.5 down to 40.5.
            var BLV7 = HHV((H - AVTR) - 3d * SD, 20d);
            BLV7.Name = "BLV7";
            var BrV7 = LLV((L + AVTR) + 3d * SD, 20d);
            BrV7.Name = "BrV7";
            var BLV6 = HHV((H - AVTR) - 2d * SD, 20d);
            BLV6.Name = "BLV6";
            var BrV6 = LLV((L + AVTR) + 2d * SD, 20d);
            BrV6.Name = "BrV6";
            var BLV5 = HHV((H - AVTR) - SD, 20d);
            BLV5.Name = "BLV5";
            var BrV5 = LLV((L + AVTR) + SD, 20d);
            BrV5.Name = "BrV5";
            var BLV4 = HHV(H - AVTR, 20d);
            BLV4.Name = "BLV4";
            var BrV4 = LLV(L + AVTR, 20d);
            BrV4.Name = "BrV4";
            var BLV3 = HHV((H - AVTR) + SD, 20d);
            BLV3.Name = "BLV3";
            var BrV3 = LLV((L + AVTR) - SD, 20d);
            BrV3.Name = "BrV3";
            var BLV2 = HHV((H - AVTR) + 2d * SD, 20d);
            BLV2.Name = "BLV2";
            var BrV2 = LLV((L + AVTR) - 2d * SD, 20d);
            BrV2.Name = "BrV2";
            var BLV1 = HHV((H - AVTR) + 3d * SD, 20d);
            BLV1.Name = "BLV1";
            var BrV1 = LLV((L + AVTR) - 3d * SD, 20d);
            BrV1.Name = "BrV1";
            // Each Val band takes its BLV level when Total >= 0 and its BrV level otherwise. A
            // zero score, a tie bar included, therefore draws the BLV side. The whole band set can
            // jump between the two sides from one bar to the next.
            var Val7 = IF(Total >= 0d, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            var Val6 = IF(Total >= 0d, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            var Val5 = IF(Total >= 0d, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            var Val4 = IF(Total >= 0d, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            var Val3 = IF(Total >= 0d, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            var Val2 = IF(Total >= 0d, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            var Val1 = IF(Total >= 0d, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // Condition 1 fills on every bar. The six fills cover the gaps between neighbouring
            // Val bands, from Val1/Val2 down to Val6/Val7, so reordering or removing a band
            // changes which gap each brush colors.
            var RGN1 = FILLRGN(1d, Val1, Val2);
            RGN1.SetAttrs("Brush#45FFD700");
            var RGN2 = FILLRGN(1d, Val2, Val3);
            RGN2.SetAttrs("Brush#55ADFF2F");
            var RGN3 = FILLRGN(1d, Val3, Val4);
            RGN3.SetAttrs("Brush#35008000");
            var RGN4 = FILLRGN(1d, Val4, Val5);
            RGN4.SetAttrs("Brush#30FF0000");
            var RGN5 = FILLRGN(1d, Val5, Val6);
            RGN5.SetAttrs("Brush#2000FFFF");
            var RGN6 = FILLRGN(1d, Val6, Val7);
            RGN6.SetAttrs("Brush#30D3D3D3");

            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // DD is a 3-bar typical-price average lagged one bar. DD1 lags it one more bar. Their
            // max and min bracket the zone used by DALDARA scheme 2.
            var DD = REF(MA((H + L + C) / 3d, 3d), 1d);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1d);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is built like DD but over 15 bars, so it moves more slowly. It is drawn, but no
            // coloring rule reads it.
            var WD = REF(MA((H + L + C) / 3d, 15d), 1d);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the larger and smaller of DD and DD1 on each bar. When DD equals
            // DD1 they coincide, so the scheme 2 gold range is empty and every close there falls
            // either below PLmn or at or above PLmx.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Both fills use strict tests, so a bar where DD equals DD1 gets neither brush. DD
            // above DD1 gets the first brush and DD below DD1 the second.
            var RGN1_2 = FILLRGN(DD > DD1, DD, DD1);
            RGN1_2.SetAttrs("Brush#5000FF00");
            var RGN2_2 = FILLRGN(DD < DD1, DD, DD1);
            RGN2_2.SetAttrs("Brush#80008000");
            // OST is the 5-bar average minus the 34-bar average of the median price (H + L) / 2,
            // less the 5-bar average of that same difference. Example: averages of 101 and 100
            // give a difference of 1, and if the last five differences average 0.6, OST is 0.4.
            var OST = MA((H + L) / 2d, 5d) - MA((H + L) / 2d, 34d) - MA(MA((H + L) / 2d, 5d) - MA((H + L) / 2d, 34d), 5d);
            OST.Name = "OST";
            // Con1 and Con2 split OST on its sign, with 0 counting as Con1. Con3 and Con4 are
            // strict, so an OST equal to the previous bar's value meets neither.
            var Con1 = OST >= 0d;
            Con1.Name = "Con1";
            var Con2 = OST < 0d;
            Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1d);
            Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1d);
            Con4.Name = "Con4";
            // These four series hold 1 or NaN rather than true or false, so the scheme 1 tests
            // below compare them with 1d. A bar where OST is unchanged leaves all four NaN, and
            // scheme 1 colors nothing there. Example: OST 0.4 after 0.2 meets Con1 and Con3, so
            // only BullRise is 1.
            var BullRise = IF(Con1 & Con3, 1d, double.NaN);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("partline,Width2,ColorLime");
            var BullFall = IF(Con1 & Con4, 1d, double.NaN);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("partline,Width2,ColorGreen");
            var BearFall = IF(Con2 & Con4, 1d, double.NaN);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("partline,Width2,ColorDarkRed");
            var BearRise = IF(Con2 & Con3, 1d, double.NaN);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("partline,Width2,ColorRed");
            // Closeup uses >=, so an unchanged close counts as up and takes the white-brush member
            // of its pair.
            var Closeup = CLOSE >= REF(CLOSE, 1d);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1d);
            CloseDn.Name = "CloseDn";
            // In each AA pair, the up-close bar gets a white brush and the down-close bar a solid
            // brush, both outlined in the state color. Each bar gets at most one AA series,
            // because DALDARA matches one scheme and the conditions inside a scheme exclude each
            // other.
            var AA1 = IF((DALDARA == 1) & (BullFall == 1d) & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            var AA2 = IF((DALDARA == 1) & (BullFall == 1d) & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            var AA3 = IF((DALDARA == 1) & (BullRise == 1d) & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            var AA4 = IF((DALDARA == 1) & (BullRise == 1d) & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            var AA5 = IF((DALDARA == 1) & (BearFall == 1d) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA6 = IF((DALDARA == 1) & (BearFall == 1d) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA7 = IF((DALDARA == 1) & (BearRise == 1d) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA8 = IF((DALDARA == 1) & (BearRise == 1d) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The below-pivot test is strict. A close exactly on PLmn, below PLmx, is gold.
            var AA9 = IF((DALDARA == 2) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA10 = IF((DALDARA == 2) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The above-pivot test is >=, so a close equal to PLmx is blue. Example with PLmn 99
            // and PLmx 101: a close of 98.5 is red, 99 is gold and 101 is blue.
            var AA11 = IF((DALDARA == 2) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA12 = IF((DALDARA == 2) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA13 = IF((DALDARA == 2) & ((CLOSE >= PLmn) & (CLOSE < PLmx)) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA14 = IF((DALDARA == 2) & ((CLOSE >= PLmn) & (CLOSE < PLmx)) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Scheme 3 uses the same three-way split against MnTK and MxTK. A close exactly on
            // MnTK, below MxTK, is gold.
            var AA15 = IF((DALDARA == 3) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA16 = IF((DALDARA == 3) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // MnTK and MxTK come from Tenkan and Kijun only, not the Senkou lines. Example with
            // Tenkan 104 and Kijun 102: a close of 101 is red, 102 or 103.9 is gold, and 104 is
            // blue.
            var AA17 = IF((DALDARA == 3) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA18 = IF((DALDARA == 3) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA19 = IF((DALDARA == 3) & ((CLOSE >= MnTK) & (CLOSE < MxTK)) & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA20 = IF((DALDARA == 3) & ((CLOSE >= MnTK) & (CLOSE < MxTK)) & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The same setting used for the band lines is applied to each of the twenty AA series.
            // A new AA series needs its own call here and a place in the returned array.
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

            // Series left out of this array, such as Tenkan, Kijun, Total and OST, only shape the
            // listed ones and are not returned. A series reaches the package only by being added
            // here.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, RGN1, RGN2, RGN3, RGN4, RGN5, RGN6, DD, DD1, WD, RGN1_2, RGN2_2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
        }

        /// <summary>
        /// A fixed title, returned the same whatever the parameter values.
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
