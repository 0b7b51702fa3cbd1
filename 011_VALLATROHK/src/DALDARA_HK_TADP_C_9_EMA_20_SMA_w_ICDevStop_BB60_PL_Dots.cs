/*
 * Builds one chart overlay from the provider's bars and returns it as a FormulaPackage: bands
 * around a lagged typical-price average, seven stop-style levels with shaded zones, two lagged
 * short averages with rising and falling fills, and twenty-eight bar-colouring series. Run does
 * all the work in a single pass and reads the seven public fields that the constructor registers
 * as parameters. A score for how the close, Tenkan, Kijun and two shifted spans rank against each
 * other decides which side the stop levels sit on. total9 is then overwritten with an EMA/SMA
 * phase score for colouring mode 1, and DALDARA selects which group of bar series draws.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_TADP_C_9_EMA_20_SMA_w_ICDevStop_BB60_PL_Dots :
    JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Window length in bars for two things: the typical-price average behind MID and the
        /// population deviation of CLOSE that sets the width of all four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the close's population deviation for the inner pair HL/LL. PZ2 plays the
        /// same role for the outer pair HL2/LL2.
        /// </summary>
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Bar count for the Tenkan midpoint, which is the highest high plus the lowest low,
        /// halved.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Has three roles: the Kijun midpoint window, half of the SenkouB window, and the number
        /// of bars both Senkou spans are shifted back.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Any nonzero value makes Chikou read closes KIJUNPERIOD bars ahead. Zero makes it NaN on
        /// every bar.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// The colouring series compare this field by exact equality with 1, 2, 3 and 4, so a
        /// fractional value such as 1.5 matches no mode and no bars are coloured.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers one parameter per public field. Each registered name matches a field above
        /// apart from letter case.
        /// </summary>
        public DALDARA_HK_TADP_C_9_EMA_20_SMA_w_ICDevStop_BB60_PL_Dots()
        {
            // After each name come the default, minimum and maximum. DALDARA selects the bar colouring
            // mode from 1 to 4.
            this.AddParam("BBN", "60", "10", "100", "", 0);
            // The lower limit of .8 keeps the inner multiplier positive, so HL sits above MID and
            // LL below it whenever the deviation is nonzero.
            this.AddParam("Pz1", "1", ".8", "3", "", 0);
            // This range overlaps Pz1's, so the outer pair is not forced outside the inner pair.
            // For example, Pz1 2.5 with Pz2 2 puts HL2 inside HL.
            this.AddParam("Pz2", "2", "1.8", "4", "", 0);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", 0);
            // The default of 26 gives a 52-bar SenkouB window and a 26-bar backward shift for both
            // spans.
            this.AddParam("KijunPeriod", "26", "0", "100", "", 0);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", 0);
            // The lower limit of 0 allows a value that no colouring series tests for, which leaves
            // the price bars uncoloured.
            this.AddParam("DALDARA", "1", "0", "4", "", 0);
        }
        /// <summary>
        /// Each FormulaData holds one value per bar, so the arithmetic, comparisons and IF calls
        /// below act bar by bar rather than on single numbers.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider must be set before any price series is read, because H, L, C, CLOSE and
            // STOCK below are all taken from it.
            this.DataProvider = DP;
            // REF by 1 gives each bar the previous bar's BBN-bar average of (H+L+C)/3, so the
            // centre line leaves out the current bar. Example: typical prices 10, 11, 12 with BBN
            // 2 give MID 10.5 on the third bar.
            FormulaData MID = REF((MA((H + L + C) / 3, BBN)), 1);
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The width is PZ1 times the population deviation of CLOSE over the BBN bars ending at
            // the current bar. Example: MID 100, deviation 2, PZ1 1 and PZ2 2 give HL 102, LL 98,
            // HL2 104 and LL2 96.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the range over TENKANPERIOD bars. Example: a highest high of 110 and a
            // lowest low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // The same midpoint taken over KIJUNPERIOD bars. With the defaults it spans 26 bars,
            // against Tenkan's 9.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reads closes from later bars. CHIKOU_PLT is compared as a
            // plain number, so the choice between NaN and the shifted close is the same on every
            // bar.
            FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, (REF(C, -KIJUNPERIOD)));
            Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // A positive REF offset puts on bar t the Tenkan/Kijun average that was computed at
            // bar t minus KIJUNPERIOD.
            FormulaData SenkouA = (REF(((Tenkan + Kijun) / 2), KIJUNPERIOD));
            SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Range midpoint over twice KIJUNPERIOD bars, shifted back like SenkouA. With 26, each
            // bar reads the 52-bar midpoint as it stood 26 bars earlier.
            FormulaData SenkouB = (REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD));
            SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // The lower and upper of Tenkan and Kijun, used as the band for DALDARA mode 4.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // These are the five inputs to the ordering score, and none of them is a simple
            // average despite the names. SMA1 is the close, and SMA2 to SMA5 are Clone copies of
            // Tenkan, Kijun, SenkouA and SenkouB.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = (Tenkan.Clone());
            SMA2.Name = "SMA2";
            FormulaData SMA3 = (Kijun.Clone());
            SMA3.Name = "SMA3";
            FormulaData SMA4 = (SenkouA.Clone());
            SMA4.Name = "SMA4";
            FormulaData SMA5 = (SenkouB.Clone());
            SMA5.Name = "SMA5";
            // Each condition below requires one full strict ordering of the five series, from top
            // to bottom, and yields a fixed score for it. All four comparisons must hold, so any
            // tie between two series fails every condition. P10 is the order close, Tenkan, Kijun,
            // SenkouA, SenkouB.
            FormulaData P10 = IF(SMA1 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA5,
                10, 0);
            P10.Name = "P10";
            // Each 9-ordering is a single adjacent swap away from P10's order. Example: close 105,
            // Tenkan 104, Kijun 103, SenkouB 102, SenkouA 101 gives con9A 9 and every other
            // condition 0.
            FormulaData con9A = IF(SMA1 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA4,
                9, 0);
            con9A.Name = "Con9A";
            FormulaData con9B = IF(SMA1 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA5,
                9, 0);
            con9B.Name = "Con9B";
            FormulaData con9C = IF(SMA2 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA5,
                9, 0);
            con9C.Name = "Con9C";
            FormulaData con9D = IF(SMA1 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA5,
                9, 0);
            con9D.Name = "Con9D";
            // The four 9-conditions describe different orderings, so at most one of them is
            // nonzero on a bar and P9 is either 9 or 0. Every P and M group below sums the same
            // way.
            FormulaData P9 = con9A + con9B + con9C + con9D;
            P9.Name = "P9";
            FormulaData con8A = IF(SMA1 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA4,
                8, 0);
            con8A.Name = "Con8A";
            FormulaData con8B = IF(SMA2 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA4,
                8, 0);
            con8B.Name = "Con8B";
            FormulaData con8C = IF(SMA2 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA5,
                8, 0);
            con8C.Name = "Con8C";
            // There are three orderings worth 8, each two adjacent swaps from P10's order:
            // Tenkan/Kijun with SenkouA/SenkouB, close/Tenkan with SenkouA/SenkouB, and
            // close/Tenkan with Kijun/SenkouA.
            FormulaData P8 = con8A + con8B + con8C;
            P8.Name = "P8";
            // The close stays on top, but SenkouB has risen above both Kijun and SenkouA.
            FormulaData con7A = IF(SMA1 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA4,
                7, 0);
            con7A.Name = "Con7A";
            FormulaData con7B = IF(SMA2 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA5,
                7, 0);
            con7B.Name = "Con7B";
            FormulaData con7C = IF(SMA3 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA5,
                7, 0);
            con7C.Name = "Con7C";
            FormulaData con7D = IF(SMA1 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA3,
                7, 0);
            con7D.Name = "Con7D";
            FormulaData con7E = IF(SMA1 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA5,
                7, 0);
            con7E.Name = "Con7E";
            FormulaData con7F = IF(SMA1 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA5,
                7, 0);
            con7F.Name = "Con7F";
            // Six orderings score 7. P7 is 7 on a bar that matches any one of them and 0
            // otherwise.
            FormulaData P7 = con7A + con7B + con7C + con7D + con7E + con7F;
            P7.Name = "P7";
            // In this group Tenkan can lead the close: con6A ranks Tenkan, close, SenkouB, Kijun,
            // SenkouA.
            FormulaData con6A = IF(SMA2 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA4,
                6, 0);
            con6A.Name = "Con6A";
            FormulaData con6B = IF(SMA2 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA4,
                6, 0);
            con6B.Name = "Con6B";
            FormulaData con6C = IF(SMA3 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA4,
                6, 0);
            con6C.Name = "Con6C";
            FormulaData con6D = IF(SMA3 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA5,
                6, 0);
            con6D.Name = "Con6D";
            FormulaData con6E = IF(SMA1 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA3,
                6, 0);
            con6E.Name = "Con6E";
            FormulaData con6F = IF(SMA1 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA5,
                6, 0);
            con6F.Name = "Con6F";
            FormulaData con6G = IF(SMA2 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA3,
                6, 0);
            con6G.Name = "Con6G";
            // Seven orderings score 6. This is one of the two largest mid-range groups, together
            // with M6.
            FormulaData P6 = con6A + con6B + con6C + con6D
                + con6E + con6F + con6G;
            P6.Name = "P6";
            FormulaData con5A = IF(SMA1 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA4,
                5, 0);
            con5A.Name = "Con5A";
            FormulaData con5B = IF(SMA3 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA4,
                5, 0);
            con5B.Name = "Con5B";
            FormulaData con5C = IF(SMA2 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA3,
                5, 0);
            con5C.Name = "Con5C";
            FormulaData con5D = IF(SMA3 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA5,
                5, 0);
            con5D.Name = "Con5D";
            FormulaData con5E = IF(SMA1 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA3,
                5, 0);
            con5E.Name = "Con5E";
            FormulaData con5F = IF(SMA2 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA5,
                5, 0);
            con5F.Name = "Con5F";
            FormulaData P5 = con5A + con5B + con5C + con5D
                + con5E + con5F;
            P5.Name = "P5";
            // Score 4 mixes orderings led by the close (con4A, con4B) with one led by Tenkan
            // (con4C) and one led by SenkouA (con4D).
            FormulaData con4A = IF(SMA1 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA4,
                4, 0);
            con4A.Name = "Con4A";
            FormulaData con4B = IF(SMA1 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA2,
                4, 0);
            con4B.Name = "Con4B";
            FormulaData con4C = IF(SMA2 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA5,
                4, 0);
            con4C.Name = "Con4C";
            FormulaData con4D = IF(SMA4 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA5,
                4, 0);
            con4D.Name = "Con4D";
            // Four orderings score 4, and their reverses make up M4 below.
            FormulaData P4 = con4A + con4B + con4C + con4D;
            P4.Name = "P4";
            // Ten orderings score 3. This is tied for the largest group with P1, M1 and M3.
            FormulaData con3A = IF(SMA1 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA4,
                3, 0);
            con3A.Name = "Con3A";
            FormulaData con3B = IF(SMA3 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA4,
                3, 0);
            con3B.Name = "Con3B";
            FormulaData con3C = IF(SMA1 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA3,
                3, 0);
            con3C.Name = "Con3C";
            FormulaData con3D = IF(SMA1 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA2,
                3, 0);
            con3D.Name = "Con3D";
            FormulaData con3E = IF(SMA3 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA5,
                3, 0);
            con3E.Name = "Con3E";
            FormulaData con3F = IF(SMA1 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA2,
                3, 0);
            con3F.Name = "Con3F";
            FormulaData con3G = IF(SMA2 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA3,
                3, 0);
            con3G.Name = "Con3G";
            FormulaData con3H = IF(SMA2 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA5,
                3, 0);
            con3H.Name = "Con3H";
            FormulaData con3I = IF(SMA4 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA5,
                3, 0);
            con3I.Name = "Con3I";
            FormulaData con3J = IF(SMA4 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA5,
                3, 0);
            con3J.Name = "Con3J";
            // P3 is 3 on a bar that matches any one of con3A to con3J and 0 otherwise.
            FormulaData P3 = con3A + con3B + con3C + con3D + con3E + con3F + con3G
                + con3H + con3I + con3J;
            P3.Name = "P3";
            FormulaData con2A = IF(SMA2 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA4,
                2, 0);
            con2A.Name = "Con2A";
            FormulaData con2B = IF(SMA2 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA4,
                2, 0);
            con2B.Name = "Con2B";
            FormulaData con2C = IF(SMA3 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA2,
                2, 0);
            con2C.Name = "Con2C";
            FormulaData con2D = IF(SMA1 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA3,
                2, 0);
            con2D.Name = "Con2D";
            FormulaData con2E = IF(SMA3 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA5,
                2, 0);
            con2E.Name = "Con2E";
            FormulaData con2F = IF(SMA4 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA3,
                2, 0);
            con2F.Name = "Con2F";
            FormulaData P2 = con2A + con2B + con2C + con2D + con2E + con2F;
            P2.Name = "P2";
            // 1 is the lowest positive score. con1A puts Kijun on top and SenkouA at the bottom,
            // with the close fourth.
            FormulaData con1A = IF(SMA3 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA4,
                1, 0);
            con1A.Name = "Con1A";
            FormulaData con1B = IF(SMA1 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA2,
                1, 0);
            con1B.Name = "Con1B";
            FormulaData con1C = IF(SMA2 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA3,
                1, 0);
            con1C.Name = "Con1C";
            FormulaData con1D = IF(SMA3 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA2,
                1, 0);
            con1D.Name = "Con1D";
            FormulaData con1E = IF(SMA1 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA3,
                1, 0);
            con1E.Name = "Con1E";
            FormulaData con1F = IF(SMA1 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA2,
                1, 0);
            con1F.Name = "Con1F";
            FormulaData con1G = IF(SMA3 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA5,
                1, 0);
            con1G.Name = "Con1G";
            FormulaData con1H = IF(SMA4 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA3,
                1, 0);
            con1H.Name = "Con1H";
            FormulaData con1I = IF(SMA4 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA5,
                1, 0);
            con1I.Name = "Con1I";
            FormulaData con1J = IF(SMA4 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA5,
                1, 0);
            con1J.Name = "Con1J";
            // A total of 114 scored conditions covers 114 of the 120 strict orderings of five
            // series. The other six, for example close, SenkouB, SenkouA, Kijun, Tenkan from top
            // to bottom, score 0.
            FormulaData P1 = con1A + con1B + con1C + con1D + con1E + con1F + con1G
                + con1H + con1I + con1J;
            P1.Name = "P1";
            // Every negative condition is a positive one read from bottom to top with the same
            // magnitude, so reversing the ranking negates the score. conM1A, for instance, is
            // con1I reversed.
            FormulaData conM1A = IF(SMA5 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA4,
                -1, 0);
            conM1A.Name = "ConM1A";
            FormulaData conM1B = IF(SMA5 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA4,
                -1, 0);
            conM1B.Name = "ConM1B";
            FormulaData conM1C = IF(SMA3 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA4,
                -1, 0);
            conM1C.Name = "ConM1C";
            FormulaData conM1D = IF(SMA5 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA3,
                -1, 0);
            conM1D.Name = "ConM1D";
            FormulaData conM1E = IF(SMA2 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA1,
                -1, 0);
            conM1E.Name = "ConM1E";
            FormulaData conM1F = IF(SMA3 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA1,
                -1, 0);
            conM1F.Name = "ConM1F";
            FormulaData conM1G = IF(SMA2 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA3,
                -1, 0);
            conM1G.Name = "ConM1G";
            FormulaData conM1H = IF(SMA2 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA1,
                -1, 0);
            conM1H.Name = "ConM1H";
            FormulaData conM1I = IF(SMA3 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA2,
                -1, 0);
            conM1I.Name = "ConM1I";
            FormulaData conM1J = IF(SMA4 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA3,
                -1, 0);
            conM1J.Name = "ConM1J";
            // M1 holds -1 on a bar matching any of its ten orderings, which mirror P1's ten.
            FormulaData M1 = conM1A + conM1B + conM1C + conM1D + conM1E + conM1F + conM1G
                + conM1H + conM1I + conM1J;
            M1.Name = "M1";
            FormulaData conM2A = IF(SMA5 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA3,
                -2, 0);
            conM2A.Name = "ConM2A";
            FormulaData conM2B = IF(SMA3 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA4,
                -2, 0);
            conM2B.Name = "ConM2B";
            FormulaData conM2C = IF(SMA3 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA1,
                -2, 0);
            conM2C.Name = "ConM2C";
            FormulaData conM2D = IF(SMA2 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA3,
                -2, 0);
            conM2D.Name = "ConM2D";
            FormulaData conM2E = IF(SMA4 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA2,
                -2, 0);
            conM2E.Name = "ConM2E";
            FormulaData conM2F = IF(SMA4 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA5
                & SMA5 > SMA2,
                -2, 0);
            conM2F.Name = "ConM2F";
            // The six -2 orderings are the reverses of con2A to con2F.
            FormulaData M2 = conM2A + conM2B + conM2C + conM2D + conM2E + conM2F;
            M2.Name = "M2";
            FormulaData conM3A = IF(SMA5 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA4,
                -3, 0);
            conM3A.Name = "ConM3A";
            FormulaData conM3B = IF(SMA5 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA4,
                -3, 0);
            conM3B.Name = "ConM3B";
            FormulaData conM3C = IF(SMA5 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA2,
                -3, 0);
            conM3C.Name = "ConM3C";
            FormulaData conM3D = IF(SMA2 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA1,
                -3, 0);
            conM3D.Name = "ConM3D";
            FormulaData conM3E = IF(SMA3 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA2,
                -3, 0);
            conM3E.Name = "ConM3E";
            FormulaData conM3F = IF(SMA5 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA3,
                -3, 0);
            conM3F.Name = "ConM3F";
            FormulaData conM3G = IF(SMA2 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA1,
                -3, 0);
            conM3G.Name = "ConM3G";
            FormulaData conM3H = IF(SMA3 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA1,
                -3, 0);
            conM3H.Name = "ConM3H";
            FormulaData conM3I = IF(SMA4 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA3,
                -3, 0);
            conM3I.Name = "ConM3I";
            FormulaData conM3J = IF(SMA4 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA1,
                -3, 0);
            conM3J.Name = "ConM3J";
            FormulaData M3 = conM3A + conM3B + conM3C + conM3D + conM3E + conM3F + conM3G
                + conM3H + conM3I + conM3J;
            M3.Name = "M3";
            FormulaData conM4A = IF(SMA5 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA4,
                -4, 0);
            conM4A.Name = "ConM4A";
            FormulaData conM4B = IF(SMA5 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA2,
                -4, 0);
            conM4B.Name = "ConM4B";
            FormulaData conM4C = IF(SMA2 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA1,
                -4, 0);
            conM4C.Name = "ConM4C";
            FormulaData conM4D = IF(SMA4 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA1,
                -4, 0);
            conM4D.Name = "ConM4D";
            // The four -4 orderings are the reverses of con4A to con4D. For example, conM4A
            // reverses con4D's SenkouA-led order.
            FormulaData M4 = conM4A + conM4B + conM4C + conM4D;
            M4.Name = "M4";
            FormulaData conM5A = IF(SMA5 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA4
                & SMA4 > SMA2,
                -5, 0);
            conM5A.Name = "ConM5A";
            FormulaData conM5B = IF(SMA3 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA1,
                -5, 0);
            conM5B.Name = "ConM5B";
            FormulaData conM5C = IF(SMA5 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA3,
                -5, 0);
            conM5C.Name = "ConM5C";
            FormulaData conM5D = IF(SMA3 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA2,
                -5, 0);
            conM5D.Name = "ConM5D";
            FormulaData conM5E = IF(SMA4 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA3,
                -5, 0);
            conM5E.Name = "ConM5E";
            FormulaData conM5F = IF(SMA4 > SMA2
                & SMA2 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA1,
                -5, 0);
            conM5F.Name = "ConM5F";
            FormulaData M5 = conM5A + conM5B + conM5C + conM5D + conM5E + conM5F;
            M5.Name = "M5";
            FormulaData conM6A = IF(SMA5 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA1,
                -6, 0);
            conM6A.Name = "ConM6A";
            FormulaData conM6B = IF(SMA3 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA2,
                -6, 0);
            conM6B.Name = "ConM6B";
            FormulaData conM6C = IF(SMA3 > SMA4
                & SMA4 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA1,
                -6, 0);
            conM6C.Name = "ConM6C";
            FormulaData conM6D = IF(SMA5 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA2
                & SMA2 > SMA3,
                -6, 0);
            conM6D.Name = "ConM6D";
            FormulaData conM6E = IF(SMA4 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA2,
                -6, 0);
            conM6E.Name = "ConM6E";
            FormulaData conM6F = IF(SMA4 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA1
                & SMA1 > SMA2,
                -6, 0);
            conM6F.Name = "ConM6F";
            FormulaData conM6G = IF(SMA4 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA3,
                -6, 0);
            conM6G.Name = "ConM6G";
            // Seven orderings score -6, one for each reversed 6-ordering.
            FormulaData M6 = conM6A + conM6B + conM6C + conM6D + conM6E + conM6F + conM6G;
            M6.Name = "M6";
            FormulaData conM7A = IF(SMA5 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA1,
                -7, 0);
            conM7A.Name = "ConM7A";
            FormulaData conM7B = IF(SMA5 > SMA2
                & SMA2 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA1,
                -7, 0);
            conM7B.Name = "ConM7B";
            FormulaData conM7C = IF(SMA3 > SMA5
                & SMA5 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA1,
                -7, 0);
            conM7C.Name = "ConM7C";
            FormulaData conM7D = IF(SMA5 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA3
                & SMA3 > SMA2,
                -7, 0);
            conM7D.Name = "ConM7D";
            FormulaData conM7E = IF(SMA5 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA1
                & SMA1 > SMA3,
                -7, 0);
            conM7E.Name = "ConM7E";
            FormulaData conM7F = IF(SMA4 > SMA3
                & SMA3 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA1,
                -7, 0);
            conM7F.Name = "ConM7F";
            FormulaData M7 = conM7A + conM7B + conM7C + conM7D + conM7E + conM7F;
            M7.Name = "M7";
            FormulaData conM8A = IF(SMA5 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA1
                & SMA1 > SMA2,
                -8, 0);
            conM8A.Name = "ConM8A";
            FormulaData conM8B = IF(SMA4 > SMA5
                & SMA5 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA1,
                -8, 0);
            conM8B.Name = "ConM8B";
            FormulaData conM8C = IF(SMA4 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA2,
                -8, 0);
            conM8C.Name = "ConM8C";
            // conM8A, conM8B and conM8C are the reverses of con8C, con8A and con8B in that order.
            FormulaData M8 = conM8A + conM8B + conM8C;
            M8.Name = "M8";
            FormulaData conM9A = IF(SMA5 > SMA3
                & SMA3 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA1,
                -9, 0);
            conM9A.Name = "ConM9A";
            FormulaData conM9B = IF(SMA5 > SMA4
                & SMA4 > SMA2
                & SMA2 > SMA3
                & SMA3 > SMA1,
                -9, 0);
            conM9B.Name = "ConM9B";
            FormulaData conM9C = IF(SMA5 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA1
                & SMA1 > SMA2,
                -9, 0);
            conM9C.Name = "ConM9C";
            FormulaData conM9D = IF(SMA4 > SMA5
                & SMA5 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA1,
                -9, 0);
            conM9D.Name = "ConM9D";
            // The four -9 orderings are P10's order reversed, then one adjacent swap.
            FormulaData M9 = conM9A + conM9B + conM9C + conM9D;
            M9.Name = "M9";
            // This is P10's ordering reversed, with SenkouB on top and the close at the bottom,
            // and it gives the lowest score total9 can take.
            FormulaData M10 = IF(SMA5 > SMA4
                & SMA4 > SMA3
                & SMA3 > SMA2
                & SMA2 > SMA1,
                -10, 0);
            M10.Name = "M10";
            // The 114 conditions are distinct full orderings, so at most one is nonzero and total9
            // is that bar's single score, from -10 to 10. It is 0 when any two of the five series
            // are equal, or when the ranking is one of the six unscored orderings.
            FormulaData total9 = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1
                + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            total9.Name = "Total"; total9.SetAttrs("Width2,ColorBlack");
            FormulaData RT9 = REF(total9, 1);
            RT9.Name = "RT"; RT9.SetAttrs("width2,ColorBlue");
            // The 20-bar average of the two-bar range, which is the higher high of this bar and
            // the previous one minus their lower low. Example: highs 12 and 11 with lows 9 and 10
            // give a range of 3 for that bar.
            FormulaData AvTR9 = MA(HHV(H, 2) - LLV(L, 2), 20);
            AvTR9.Name = "AVTR";
            // The deviation of the same two-bar range over 20 bars. It is the spacing unit between
            // neighbouring stop levels.
            FormulaData SD7 = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD7.Name = "SD";
            // Long-side levels take the 20-bar highest of H minus AvTR9 plus k times SD7, with k
            // running from -3 for BLV7 up to +3 for BLV1. Short-side levels take the 20-bar lowest
            // of L plus AvTR9 minus k times SD7. SD7 is not negative, so BLV1 ≥ BLV2 ≥ … ≥ BLV7
            // and BrV1 ≤ … ≤ BrV7.
            FormulaData BLV7 = HHV(H - AvTR9 - 3 * SD7, 20);
            BLV7.Name = "BLV7";
            FormulaData BrV7 = LLV(L + AvTR9 + 3 * SD7, 20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - AvTR9 - 2 * SD7, 20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AvTR9 + 2 * SD7, 20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - AvTR9 - SD7, 20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AvTR9 + SD7, 20);
            BrV5.Name = "BrV5";
            // Example for one bar with H 110, AvTR9 4 and SD7 1: the long-side inputs are 103 for
            // BLV7, 106 for BLV4 and 109 for BLV1. Each is then raised to its 20-bar highest.
            FormulaData BLV4 = HHV(H - AvTR9, 20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AvTR9, 20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H - AvTR9 + SD7, 20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AvTR9 - SD7, 20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - AvTR9 + 2 * SD7, 20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AvTR9 - 2 * SD7, 20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - AvTR9 + 3 * SD7, 20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AvTR9 - 3 * SD7, 20);
            BrV1.Name = "BrV1";
            // At this point total9 still holds the ordering score. A score of 0 or more takes the
            // long-side level built from H, and a negative score takes the short-side level built
            // from L, so all seven lines switch sides together when the score changes sign.
            FormulaData Val7 = IF(total9 >= 0, BLV7, BrV7);
            Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(total9 >= 0, BLV6, BrV6);
            Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(total9 >= 0, BLV5, BrV5);
            Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(total9 >= 0, BLV4, BrV4);
            Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(total9 >= 0, BLV3, BrV3);
            Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(total9 >= 0, BLV2, BrV2);
            Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(total9 >= 0, BLV1, BrV1);
            Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
            // Condition 1 fills every bar. The six fills shade the gaps between neighbouring
            // levels, Val1/Val2 through Val6/Val7, each with its own brush.
            FormulaData FillRgn1 = FILLRGN(1, Val1, Val2);
            FillRgn1.SetAttrs("Brush#45FFD700");
            FormulaData FillRgn2 = FILLRGN(1, Val2, Val3);
            FillRgn2.SetAttrs("Brush#55ADFF2F");
            FormulaData FillRgn3 = FILLRGN(1, Val3, Val4);
            FillRgn3.SetAttrs("Brush#35008000");
            FormulaData FillRgn4 = FILLRGN(1, Val4, Val5);
            FillRgn4.SetAttrs("Brush#30FF0000");
            FormulaData FillRgn5 = FILLRGN(1, Val5, Val6);
            FillRgn5.SetAttrs("Brush#2000FFFF");
            FormulaData FillRgn6 = FILLRGN(1, Val6, Val7);
            FillRgn6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // The previous bar's 3-bar average of typical price. DD1 shifts it one bar further.
            // Example: typical prices 10, 12, 14, 16 give DD 14 and DD1 12 on the fifth bar.
            FormulaData DD = REF((MA((H + L + C) / 3, 3)), 1);
            DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // The same one-bar lag applied to a 15-bar average. It is drawn, but no other series
            // reads it.
            FormulaData WD = REF((MA((H + L + C) / 3, 15)), 1);
            WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // The higher and lower of the two lagged averages. Colouring mode 3 classifies the
            // close against this pair.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Both conditions are strict, so on each bar where DD and DD1 differ exactly one fill
            // shades the gap, with separate brushes for rising and falling. Where they are equal,
            // nothing is filled.
            FormulaData FillRgnMA1 = FILLRGN(DD > DD1, DD, DD1);
            FillRgnMA1.SetAttrs("Brush#5000FF00");
            FormulaData FillRgnMA2 = FILLRGN(DD < DD1, DD, DD1);
            FillRgnMA2.SetAttrs("Brush#80008000");
            // EMA(9) and 20-bar simple average of the close. The six phase series below classify
            // the close against this pair.
            FormulaData ML1 = EMA(CLOSE, 9);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 20);
            ML2.Name = "ML2";
            // With ML1 below ML2, the close splits three ways: below both is BearP (-3), between
            // them is RecP (1), above both is AcumP (2). The cases never overlap, so at most one
            // phase series is nonzero on a bar.
            FormulaData RecP = IF(ML1 < ML2
                & CLOSE < ML2
                & CLOSE > ML1,
                1, 0);
            RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            // With ML1 above ML2: a close above both is BullP (3), between them is WarnP (-1),
            // below both is DispP (-2). Example: ML1 102, ML2 100 and close 101 give WarnP -1 and
            // every other phase 0.
            FormulaData WarnP = IF(ML1 > ML2
                & CLOSE > ML2
                & CLOSE < ML1,
                -1, 0);
            WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2
                & CLOSE > ML2
                & CLOSE > ML1,
                2, 0);
            AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2
                & CLOSE < ML2
                & CLOSE < ML1,
                -2, 0);
            DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2
                & CLOSE > ML2
                & CLOSE > ML1,
                3, 0);
            BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2
                & CLOSE < ML2
                & CLOSE < ML1,
                -3, 0);
            BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // total9 now takes the phase sum (-3 to +3) instead of the ordering score. Val1..Val7
            // were already built from the ordering score, so the stop zones follow that score. DALDARA
            // mode 1 below follows this phase sum.
            total9 = RecP + WarnP + AcumP + DispP + BullP + BearP;
            total9.Name = "Total"; total9.SetAttrs("Width2,ColorBlack");
            // A close equal to the previous close counts as up, so such a bar falls in closeup and
            // not closedn.
            FormulaData closeup = CLOSE >= REF(CLOSE, 1);
            closeup.Name = "Closeup";
            FormulaData closedn = CLOSE < REF(CLOSE, 1);
            closedn.Name = "CloseDn";
            // Each mode draws bar pairs: a white brush (hollow) on up closes and a filled brush on
            // down closes. Series for other DALDARA values are NaN and draw nothing, and DALDARA 0 colours
            // no bars.
            FormulaData PTA_UpDn = IF(DALDARA == 1
                & total9 >= 0
                & closeup, STOCK, double.NaN);
            PTA_UpDn.Name = "AA1";
            PTA_UpDn.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Here total9 holds the phase sum. In mode 1 a bar is blue for RecP, AcumP or BullP,
            // and also when a tie leaves every phase at 0. It is red for WarnP, DispP or BearP.
            FormulaData PTA_DnDn = IF(DALDARA == 1
                & total9 >= 0
                & closedn, STOCK, double.NaN);
            PTA_DnDn.Name = "AA2";
            PTA_DnDn.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData PTA_UpUp = IF(DALDARA == 1
                & total9 < 0
                & closeup, STOCK, double.NaN);
            PTA_UpUp.Name = "AA3";
            PTA_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData PTA_DnUp = IF(DALDARA == 1
                & total9 < 0
                & closedn, STOCK, double.NaN);
            PTA_DnUp.Name = "AA4";
            PTA_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 2 tests each phase series against its own value rather than against the sum. A
            // bar where a tie leaves every phase at 0 matches none of the twelve mode-2 series and
            // is drawn uncoloured.
            FormulaData RecoI_UpUp = IF(DALDARA == 2
                & RecP == 1
                & closeup, STOCK, double.NaN);
            RecoI_UpUp.Name = "AA5";
            RecoI_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData RecoI_DnUp = IF(DALDARA == 2
                & RecP == 1
                & closedn, STOCK, double.NaN);
            RecoI_DnUp.Name = "AA6";
            RecoI_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData WarnI_UpUp = IF(DALDARA == 2
                & WarnP == -1
                & closeup, STOCK, double.NaN);
            WarnI_UpUp.Name = "AA7";
            WarnI_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData WarnI_DnUp = IF(DALDARA == 2
                & WarnP == -1
                & closedn, STOCK, double.NaN);
            WarnI_DnUp.Name = "AA8";
            WarnI_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AcumI_UpUp = IF(DALDARA == 2
                & AcumP == 2
                & closeup, STOCK, double.NaN);
            AcumI_UpUp.Name = "AA9";
            AcumI_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AcumI_DnUp = IF(DALDARA == 2
                & AcumP == 2
                & closedn, STOCK, double.NaN);
            AcumI_DnUp.Name = "AA10";
            AcumI_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            // Disp bars use the same red as mode 1's negative bars. The two never draw together,
            // because each needs a different DALDARA value.
            FormulaData Disp_UpUp = IF(DALDARA == 2
                & DispP == -2
                & closeup, STOCK, double.NaN);
            Disp_UpUp.Name = "AA11";
            Disp_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData Disp_DnUp = IF(DALDARA == 2
                & DispP == -2
                & closedn, STOCK, double.NaN);
            Disp_DnUp.Name = "AA12";
            Disp_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData Bull_UpUp = IF(DALDARA == 2
                & BullP == 3
                & closeup, STOCK, double.NaN);
            Bull_UpUp.Name = "AA13";
            Bull_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData Bull_DnUp = IF(DALDARA == 2
                & BullP == 3
                & closedn, STOCK, double.NaN);
            Bull_DnUp.Name = "AA14";
            Bull_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData Bear_UpUp = IF(DALDARA == 2
                & BearP == -3
                & closeup, STOCK, double.NaN);
            Bear_UpUp.Name = "AA15";
            Bear_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData Bear_DnUp = IF(DALDARA == 2
                & BearP == -3
                & closedn, STOCK, double.NaN);
            Bear_DnUp.Name = "AA16";
            Bear_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 3 uses the two lagged 3-bar averages. A close exactly on PLmn, below PLmx, is
            // gold.
            FormulaData BelowMxTK_UpUp = IF(DALDARA == 3
                & CLOSE < PLmn
                & closeup, STOCK, double.NaN);
            BelowMxTK_UpUp.Name = "AA17";
            BelowMxTK_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: DD 100 and DD1 98 give PLmn 98 and PLmx 100. A close of 97 is red, 99 is
            // gold and 100 is blue.
            FormulaData BelowMxTK_DnUp = IF(DALDARA == 3
                & CLOSE < PLmn
                & closedn, STOCK, double.NaN);
            BelowMxTK_DnUp.Name = "AA18";
            BelowMxTK_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AboveMxTK_UpUp = IF(DALDARA == 3
                & CLOSE >= PLmx
                & closeup, STOCK, double.NaN);
            AboveMxTK_UpUp.Name = "AA19";
            AboveMxTK_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AboveMxTK_DnUp = IF(DALDARA == 3
                & CLOSE >= PLmx
                & closedn, STOCK, double.NaN);
            AboveMxTK_DnUp.Name = "AA20";
            AboveMxTK_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx, so no close passes both tests and no bar is
            // gold in mode 3.
            FormulaData Bowtie_UpUp = IF(DALDARA == 3
                & CLOSE >= PLmn
                & CLOSE < PLmx
                & closeup, STOCK, double.NaN);
            Bowtie_UpUp.Name = "AA21";
            Bowtie_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData Bowtie_DnUp = IF(DALDARA == 3
                & CLOSE >= PLmn
                & CLOSE < PLmx
                & closedn, STOCK, double.NaN);
            Bowtie_DnUp.Name = "AA22";
            Bowtie_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 4 uses MnTK/MxTK, the Tenkan/Kijun pair, not the Senkou spans. A close exactly
            // on MnTK, below MxTK, is gold.
            FormulaData BelowKumo_UpUp = IF(DALDARA == 4
                & CLOSE < MnTK
                & closeup, STOCK, double.NaN);
            BelowKumo_UpUp.Name = "AA23";
            BelowKumo_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData BelowKumo_DnUp = IF(DALDARA == 4
                & CLOSE < MnTK
                & closedn, STOCK, double.NaN);
            BelowKumo_DnUp.Name = "AA24";
            BelowKumo_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Example: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105. A close of 102 is red,
            // 104 is gold and 105 is blue. If Tenkan equals Kijun, no bar is gold.
            FormulaData AboveKumo_UpUp = IF(DALDARA == 4
                & CLOSE >= MxTK
                & closeup, STOCK, double.NaN);
            AboveKumo_UpUp.Name = "AA25";
            AboveKumo_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AboveKumo_DnUp = IF(DALDARA == 4
                & CLOSE >= MxTK
                & closedn, STOCK, double.NaN);
            AboveKumo_DnUp.Name = "AA26";
            AboveKumo_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData Kumo_UpUp = IF(DALDARA == 4
                & CLOSE >= MnTK
                & CLOSE < MxTK
                & closeup, STOCK, double.NaN);
            Kumo_UpUp.Name = "AA27";
            Kumo_UpUp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData Kumo_DnUp = IF(DALDARA == 4
                & CLOSE >= MnTK
                & CLOSE < MxTK
                & closedn, STOCK, double.NaN);
            Kumo_DnUp.Name = "AA28";
            Kumo_DnUp.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            SETTEXTVISIBLE(PTA_UpDn, false);
            SETTEXTVISIBLE(PTA_DnDn, false);
            SETTEXTVISIBLE(PTA_UpUp, false);
            SETTEXTVISIBLE(PTA_DnUp, false);
            SETTEXTVISIBLE(RecoI_UpUp, false);
            SETTEXTVISIBLE(RecoI_DnUp, false);
            SETTEXTVISIBLE(WarnI_UpUp, false);
            SETTEXTVISIBLE(WarnI_DnUp, false);
            SETTEXTVISIBLE(AcumI_UpUp, false);
            SETTEXTVISIBLE(AcumI_DnUp, false);
            SETTEXTVISIBLE(Disp_UpUp, false);
            SETTEXTVISIBLE(Disp_DnUp, false);
            SETTEXTVISIBLE(Bull_UpUp, false);
            SETTEXTVISIBLE(Bull_DnUp, false);
            SETTEXTVISIBLE(Bear_UpUp, false);
            SETTEXTVISIBLE(Bear_DnUp, false);
            SETTEXTVISIBLE(BelowMxTK_UpUp, false);
            SETTEXTVISIBLE(BelowMxTK_DnUp, false);
            SETTEXTVISIBLE(AboveMxTK_UpUp, false);
            SETTEXTVISIBLE(AboveMxTK_DnUp, false);
            SETTEXTVISIBLE(Bowtie_UpUp, false);
            SETTEXTVISIBLE(Bowtie_DnUp, false);
            SETTEXTVISIBLE(BelowKumo_UpUp, false);
            SETTEXTVISIBLE(BelowKumo_DnUp, false);
            SETTEXTVISIBLE(AboveKumo_UpUp, false);
            SETTEXTVISIBLE(AboveKumo_DnUp, false);
            SETTEXTVISIBLE(Kumo_UpUp, false);
            SETTEXTVISIBLE(Kumo_DnUp, false);
            // The package holds fifty-one series: the bands, the stop levels and their fills, the
            // lagged averages and their fills, and all twenty-eight bar-colouring series. The
            // Ichimoku lines, the scores and the phase series are used only as inputs and are not
            // part of it.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2,
                Val7, Val6, Val5, Val4, Val3, Val2, Val1, FillRgn1, FillRgn2, FillRgn3,
                FillRgn4, FillRgn5, FillRgn6,
                DD, DD1, WD, FillRgnMA1, FillRgnMA2,
                PTA_UpDn, PTA_DnDn, PTA_UpUp, PTA_DnUp, RecoI_UpUp, RecoI_DnUp,
                WarnI_UpUp, WarnI_DnUp, AcumI_UpUp, AcumI_DnUp, Disp_UpUp, Disp_DnUp,
                Bull_UpUp, Bull_DnUp, Bear_UpUp, Bear_DnUp, BelowMxTK_UpUp,
                BelowMxTK_DnUp, AboveMxTK_UpUp, AboveMxTK_DnUp, Bowtie_UpUp,
                Bowtie_DnUp, BelowKumo_UpUp, BelowKumo_DnUp, AboveKumo_UpUp,
                AboveKumo_DnUp, Kumo_UpUp, Kumo_DnUp }, "");
        }
        /// <summary>
        /// Returns the same fixed string whatever the parameter values.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Run never reads this text, so the Type1 price formula and the combos it lists have no
        /// effect on any series.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));"
                    + "\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
