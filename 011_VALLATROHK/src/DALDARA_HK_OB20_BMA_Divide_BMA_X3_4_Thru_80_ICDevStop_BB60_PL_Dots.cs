/*
 * Builds a chart overlay from price bars. It draws shifted bands around a typical-price average
 * and a volatility ladder whose side comes from a score for how the close and four midpoint lines
 * are ordered. It also shades a short-average ribbon and colours bars by a rule that the DALDARA
 * parameter selects. Run computes every series as a whole-series expression in one pass. The
 * ordering score is built first and picks the ladder side, and the name total is then reused for a
 * count of twenty filter-ratio flags that only the DALDARA 1 rule reads. Rules 1 to 21 use those
 * flags, 22 the DD and DD1 range and 23 the Tenkan and Kijun range, each split by whether the
 * close rose or fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

// Container class for the wrapped formula.
namespace VALLATRO.HK
{
    /// <summary>
    /// This formula is listed under the LANDERA category.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X3_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        // Formula Parameters
        public double BBN; // (min: 10, max: 100, def: 60)
        /// <summary>
        /// Scales the inner HL and LL lines around MID; with the default 1 they sit one standard
        /// deviation of the close away from it.
        /// </summary>
        public double PZ1; // (min: .8, max: 3, def: 1)
        /// <summary>
        /// Scales the outer HL2 and LL2 lines the same way; the default 2 puts them twice as far
        /// from MID as the default inner lines.
        /// </summary>
        public double PZ2; // (min: 1.8, max: 4, def: 2)
        /// <summary>
        /// Bar count for the Tenkan midpoint of the highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD; // (min: 0, max: 100, def: 9)
        /// <summary>
        /// Sets the Kijun window, the SenkouB window of twice this value, and the shift applied to
        /// both Senkou lines and to Chikou, so one change moves all of them.
        /// </summary>
        public double KIJUNPERIOD; // (min: 0, max: 100, def: 26)
        /// <summary>
        /// Any value other than exactly 0 turns the Chikou series on; 0 leaves it NaN on every bar.
        /// </summary>
        public double CHIKOU_PLT; // (min: 0, max: 1, def: 0)
        /// <summary>
        /// DALDARA values 1 to 21 select a ribbon rule, 22 selects the DD range rule and 23 selects the
        /// Tenkan and Kijun range rule. Any other value colours no bars.
        /// </summary>
        public double DALDARA; // (min: 0, max: 23, def: 2)

        /// <summary>
        /// Registers the seven parameters. Each AddParam call passes the name, then the default,
        /// minimum and maximum as strings, in the same order as the ranges noted beside the fields.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_X3_4_Thru_80_ICDevStop_BB60_PL_Dots()
            : base()
        {
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            // Chikou_Plt is read only by the Chikou series, as a 0 or non-zero switch.
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // The default 2 selects the rule that tests the A1 flag.
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Computes every line, fill and bar colour series over all bars at once, with no per-bar
        /// loop, and returns the drawable subset in a FormulaPackage.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Current Formula's Data Provider
            DataProvider = DP;

            // MID averages the typical price (H + L + C) / 3 over BBN bars and shifts the result
            // one bar. With BBN 60, the value on bar t averages bars t-60 through t-1.
            FormulaData mid = REF(MA((H + L + C) / 3d, BBN), 1d);
            mid.Name = "MID";
            mid.SetAttrs("Width3,ColorBlue");
            // HL, LL, HL2 and LL2 add or subtract PZ1 or PZ2 times STDP of the close over BBN
            // bars. The deviation is not shifted like MID, so it includes the current bar.
            // Example: MID 100, deviation 2, PZ1 1 and PZ2 2 give HL 102, LL 98, HL2 104 and LL2
            // 96.
            FormulaData hl = mid + (PZ1 * STDP(CLOSE, BBN));
            hl.Name = "HL";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData ll = mid - (PZ1 * STDP(CLOSE, BBN));
            ll.Name = "LL";
            ll.SetAttrs("Width2,ColorBlack");
            FormulaData hl2 = mid + (PZ2 * STDP(CLOSE, BBN));
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");
            FormulaData ll2 = mid - (PZ2 * STDP(CLOSE, BBN));
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");
            // Hides the value text of the five band lines; they still stay in the returned series.
            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars;
            // highs peaking at 110 and lows bottoming at 100 give 105. Kijun below is built the
            // same way over KIJUNPERIOD.
            FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0, every bar is NaN. Otherwise REF with the negative offset takes
            // the close from KIJUNPERIOD bars later, 26 bars by default.
            FormulaData chikou = IF(CHIKOU_PLT == 0d, double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            // SenkouA is the mean of Tenkan and Kijun, read KIJUNPERIOD bars back, so with the
            // default 26 bar t shows the mean from bar t-26.
            FormulaData senkouA = REF((tenkan + kijun) / 2d, KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // SenkouB is the midpoint of the highest high and lowest low over twice KIJUNPERIOD,
            // 52 bars by default, shifted back by KIJUNPERIOD like SenkouA.
            FormulaData senkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");
            // MnTK and MxTK bound the Tenkan and Kijun band that DALDARA 23 tests the close against.
            FormulaData mnTK = MIN(new[] { tenkan, kijun });
            mnTK.Name = "MnTK";
            FormulaData mxTK = MAX(new[] { tenkan, kijun });
            mxTK.Name = "MxTK";
            // BLTK is true where Tenkan is at or above Kijun and BRTK where it is below, so the
            // two never hold on the same bar.
            FormulaData blTK = (tenkan >= kijun);
            blTK.Name = "BLTK";
            FormulaData brTK = (tenkan < kijun);
            brTK.Name = "BRTK";
            // SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB, in that order. Every
            // Con term below names one strict order of these five lines, from highest to lowest,
            // and gives it a weight.
            FormulaData sma1 = CLOSE;
            sma1.Name = "SMA1";
            FormulaData sma2 = tenkan.Clone();
            sma2.Name = "SMA2";
            FormulaData sma3 = kijun.Clone();
            sma3.Name = "SMA3";
            FormulaData sma4 = senkouA.Clone();
            sma4.Name = "SMA4";
            FormulaData sma5 = senkouB.Clone();
            sma5.Name = "SMA5";
            // Each Con term joins strict > comparisons with &, so it is non-zero only on bars
            // where its exact order holds, and any two equal values make it 0. P10 needs SMA1 >
            // SMA2 > SMA3 > SMA4 > SMA5. For example, close 105, Tenkan 104, Kijun 103, SenkouA
            // 102 and SenkouB 101 give 10.
            FormulaData p10 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma5, 10d, 0d);
            p10.Name = "P10";
            // The four weight-9 orders each differ from the P10 order by one swap of neighbours.
            // Con9A swaps SMA4 and SMA5, Con9B swaps SMA2 and SMA3, Con9C swaps SMA1 and SMA2, and
            // Con9D swaps SMA3 and SMA4.
            FormulaData con9A = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma4, 9d, 0d);
            con9A.Name = "Con9A";
            FormulaData con9B = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma5, 9d, 0d);
            con9B.Name = "Con9B";
            FormulaData con9C = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma5, 9d, 0d);
            con9C.Name = "Con9C";
            FormulaData con9D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma5, 9d, 0d);
            con9D.Name = "Con9D";
            // The four Con9 orders are all different, so on any bar at most one of them is 9 and
            // P9 is either 9 or 0.
            FormulaData p9 = con9A + con9B + con9C + con9D;
            p9.Name = "P9";
            FormulaData con8A = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma4, 8d, 0d);
            con8A.Name = "Con8A";
            FormulaData con8B = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma5 & sma5 > sma4, 8d, 0d);
            con8B.Name = "Con8B";
            FormulaData con8C = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma5, 8d, 0d);
            con8C.Name = "Con8C";
            // Weights fall as the order moves further from the P10 order. The groups P8 down to P1
            // hold three to ten orders each, and each group sum adds its terms the same way P9
            // does.
            FormulaData p8 = con8A + con8B + con8C;
            p8.Name = "P8";
            FormulaData con7A = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma4, 7d, 0d);
            con7A.Name = "Con7A";
            FormulaData con7B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma5, 7d, 0d);
            con7B.Name = "Con7B";
            FormulaData con7C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma5, 7d, 0d);
            con7C.Name = "Con7C";
            FormulaData con7D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma3, 7d, 0d);
            con7D.Name = "Con7D";
            FormulaData con7E = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma5, 7d, 0d);
            con7E.Name = "Con7E";
            FormulaData con7F = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma5, 7d, 0d);
            con7F.Name = "Con7F";
            FormulaData p7 = con7A + con7B + con7C + con7D + con7E + con7F;
            p7.Name = "P7";
            FormulaData con6A = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma4, 6d, 0d);
            con6A.Name = "Con6A";
            FormulaData con6B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma4, 6d, 0d);
            con6B.Name = "Con6B";
            FormulaData con6C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma4, 6d, 0d);
            con6C.Name = "Con6C";
            FormulaData con6D = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma5, 6d, 0d);
            con6D.Name = "Con6D";
            FormulaData con6E = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma3, 6d, 0d);
            con6E.Name = "Con6E";
            FormulaData con6F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma5, 6d, 0d);
            con6F.Name = "Con6F";
            FormulaData con6G = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma3, 6d, 0d);
            con6G.Name = "Con6G";
            FormulaData p6 = con6A + con6B + con6C + con6D + con6E + con6F + con6G;
            p6.Name = "P6";
            FormulaData con5A = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma4, 5d, 0d);
            con5A.Name = "Con5A";
            FormulaData con5B = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma4, 5d, 0d);
            con5B.Name = "Con5B";
            FormulaData con5C = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma3, 5d, 0d);
            con5C.Name = "Con5C";
            FormulaData con5D = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma5, 5d, 0d);
            con5D.Name = "Con5D";
            FormulaData con5E = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma3, 5d, 0d);
            con5E.Name = "Con5E";
            FormulaData con5F = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma5, 5d, 0d);
            con5F.Name = "Con5F";
            FormulaData p5 = con5A + con5B + con5C + con5D + con5E + con5F;
            p5.Name = "P5";
            FormulaData con4A = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma4, 4d, 0d);
            con4A.Name = "Con4A";
            FormulaData con4B = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma5 & sma5 > sma2, 4d, 0d);
            con4B.Name = "Con4B";
            FormulaData con4C = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma5, 4d, 0d);
            con4C.Name = "Con4C";
            FormulaData con4D = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3 & sma3 > sma5, 4d, 0d);
            con4D.Name = "Con4D";
            FormulaData p4 = con4A + con4B + con4C + con4D;
            p4.Name = "P4";
            FormulaData con3A = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma4, 3d, 0d);
            con3A.Name = "Con3A";
            FormulaData con3B = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma4, 3d, 0d);
            con3B.Name = "Con3B";
            FormulaData con3C = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma3, 3d, 0d);
            con3C.Name = "Con3C";
            FormulaData con3D = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma2, 3d, 0d);
            con3D.Name = "Con3D";
            FormulaData con3E = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma5, 3d, 0d);
            con3E.Name = "Con3E";
            FormulaData con3F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma2, 3d, 0d);
            con3F.Name = "Con3F";
            FormulaData con3G = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma3, 3d, 0d);
            con3G.Name = "Con3G";
            FormulaData con3H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma5, 3d, 0d);
            con3H.Name = "Con3H";
            FormulaData con3I = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma5, 3d, 0d);
            con3I.Name = "Con3I";
            FormulaData con3J = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma5, 3d, 0d);
            con3J.Name = "Con3J";
            // P3 and P1 each gather ten orders, the largest positive groups, so weights 3 and 1
            // cover more bars with orderly lines than weights 10 or 8 do.
            FormulaData p3 = con3A + con3B + con3C + con3D + con3E + con3F + con3G + con3H + con3I + con3J;
            p3.Name = "P3";
            FormulaData con2A = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma4, 2d, 0d);
            con2A.Name = "Con2A";
            FormulaData con2B = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma4, 2d, 0d);
            con2B.Name = "Con2B";
            FormulaData con2C = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma2, 2d, 0d);
            con2C.Name = "Con2C";
            FormulaData con2D = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma3, 2d, 0d);
            con2D.Name = "Con2D";
            FormulaData con2E = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma5, 2d, 0d);
            con2E.Name = "Con2E";
            FormulaData con2F = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma3, 2d, 0d);
            con2F.Name = "Con2F";
            FormulaData p2 = con2A + con2B + con2C + con2D + con2E + con2F;
            p2.Name = "P2";
            FormulaData con1A = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma4, 1d, 0d);
            con1A.Name = "Con1A";
            FormulaData con1B = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma2, 1d, 0d);
            con1B.Name = "Con1B";
            FormulaData con1C = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma3, 1d, 0d);
            con1C.Name = "Con1C";
            FormulaData con1D = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma2, 1d, 0d);
            con1D.Name = "Con1D";
            FormulaData con1E = IF(sma1 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma3, 1d, 0d);
            con1E.Name = "Con1E";
            FormulaData con1F = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma2, 1d, 0d);
            con1F.Name = "Con1F";
            FormulaData con1G = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma5, 1d, 0d);
            con1G.Name = "Con1G";
            FormulaData con1H = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma3, 1d, 0d);
            con1H.Name = "Con1H";
            FormulaData con1I = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma5, 1d, 0d);
            con1I.Name = "Con1I";
            FormulaData con1J = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma5, 1d, 0d);
            con1J.Name = "Con1J";
            FormulaData p1 = con1A + con1B + con1C + con1D + con1E + con1F + con1G + con1H + con1I + con1J;
            p1.Name = "P1";
            // The negative weights mirror the positive ones read in reverse. ConM1A needs SMA5 >
            // SMA1 > SMA3 > SMA2 > SMA4, which is Con1I read from lowest to highest. Likewise
            // ConM9A is Con9D reversed.
            FormulaData conM1A = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma4, -1d, 0d);
            conM1A.Name = "ConM1A";
            FormulaData conM1B = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma4, -1d, 0d);
            conM1B.Name = "ConM1B";
            FormulaData conM1C = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma4, -1d, 0d);
            conM1C.Name = "ConM1C";
            FormulaData conM1D = IF(sma5 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma3, -1d, 0d);
            conM1D.Name = "ConM1D";
            FormulaData conM1E = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma1, -1d, 0d);
            conM1E.Name = "ConM1E";
            FormulaData conM1F = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma1, -1d, 0d);
            conM1F.Name = "ConM1F";
            FormulaData conM1G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma3, -1d, 0d);
            conM1G.Name = "ConM1G";
            FormulaData conM1H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma1, -1d, 0d);
            conM1H.Name = "ConM1H";
            FormulaData conM1I = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma2, -1d, 0d);
            conM1I.Name = "ConM1I";
            FormulaData conM1J = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma3, -1d, 0d);
            conM1J.Name = "ConM1J";
            // M1 to M10 are summed group by group just like P1 to P10, giving values of 0 or a
            // negative weight.
            FormulaData m1 = conM1A + conM1B + conM1C + conM1D + conM1E + conM1F + conM1G + conM1H + conM1I + conM1J;
            m1.Name = "M1";
            FormulaData conM2A = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma3, -2d, 0d);
            conM2A.Name = "ConM2A";
            FormulaData conM2B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma4, -2d, 0d);
            conM2B.Name = "ConM2B";
            FormulaData conM2C = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma1, -2d, 0d);
            conM2C.Name = "ConM2C";
            FormulaData conM2D = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma3, -2d, 0d);
            conM2D.Name = "ConM2D";
            FormulaData conM2E = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma2, -2d, 0d);
            conM2E.Name = "ConM2E";
            FormulaData conM2F = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma2, -2d, 0d);
            conM2F.Name = "ConM2F";
            FormulaData m2 = conM2A + conM2B + conM2C + conM2D + conM2E + conM2F;
            m2.Name = "M2";
            FormulaData conM3A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma4, -3d, 0d);
            conM3A.Name = "ConM3A";
            FormulaData conM3B = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma4, -3d, 0d);
            conM3B.Name = "ConM3B";
            FormulaData conM3C = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma2, -3d, 0d);
            conM3C.Name = "ConM3C";
            FormulaData conM3D = IF(sma2 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma1, -3d, 0d);
            conM3D.Name = "ConM3D";
            FormulaData conM3E = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma2, -3d, 0d);
            conM3E.Name = "ConM3E";
            FormulaData conM3F = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma3, -3d, 0d);
            conM3F.Name = "ConM3F";
            FormulaData conM3G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma1, -3d, 0d);
            conM3G.Name = "ConM3G";
            FormulaData conM3H = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma1, -3d, 0d);
            conM3H.Name = "ConM3H";
            FormulaData conM3I = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma3, -3d, 0d);
            conM3I.Name = "ConM3I";
            FormulaData conM3J = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma1, -3d, 0d);
            conM3J.Name = "ConM3J";
            FormulaData m3 = conM3A + conM3B + conM3C + conM3D + conM3E + conM3F + conM3G + conM3H + conM3I + conM3J;
            m3.Name = "M3";
            FormulaData conM4A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma1 & sma1 > sma4, -4d, 0d);
            conM4A.Name = "ConM4A";
            FormulaData conM4B = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma2, -4d, 0d);
            conM4B.Name = "ConM4B";
            FormulaData conM4C = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma3 & sma3 > sma1, -4d, 0d);
            conM4C.Name = "ConM4C";
            FormulaData conM4D = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma1, -4d, 0d);
            conM4D.Name = "ConM4D";
            FormulaData m4 = conM4A + conM4B + conM4C + conM4D;
            m4.Name = "M4";
            FormulaData conM5A = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma2, -5d, 0d);
            conM5A.Name = "ConM5A";
            FormulaData conM5B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma1, -5d, 0d);
            conM5B.Name = "ConM5B";
            FormulaData conM5C = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma3, -5d, 0d);
            conM5C.Name = "ConM5C";
            FormulaData conM5D = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma2, -5d, 0d);
            conM5D.Name = "ConM5D";
            FormulaData conM5E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma3, -5d, 0d);
            conM5E.Name = "ConM5E";
            FormulaData conM5F = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma1, -5d, 0d);
            conM5F.Name = "ConM5F";
            FormulaData m5 = conM5A + conM5B + conM5C + conM5D + conM5E + conM5F;
            m5.Name = "M5";
            FormulaData conM6A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -6d, 0d);
            conM6A.Name = "ConM6A";
            FormulaData conM6B = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma2, -6d, 0d);
            conM6B.Name = "ConM6B";
            FormulaData conM6C = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma1, -6d, 0d);
            conM6C.Name = "ConM6C";
            FormulaData conM6D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -6d, 0d);
            conM6D.Name = "ConM6D";
            FormulaData conM6E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma2, -6d, 0d);
            conM6E.Name = "ConM6E";
            FormulaData conM6F = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma2, -6d, 0d);
            conM6F.Name = "ConM6F";
            FormulaData conM6G = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma3, -6d, 0d);
            conM6G.Name = "ConM6G";
            FormulaData m6 = conM6A + conM6B + conM6C + conM6D + conM6E + conM6F + conM6G;
            m6.Name = "M6";
            FormulaData conM7A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -7d, 0d);
            conM7A.Name = "ConM7A";
            FormulaData conM7B = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -7d, 0d);
            conM7B.Name = "ConM7B";
            FormulaData conM7C = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma1, -7d, 0d);
            conM7C.Name = "ConM7C";
            FormulaData conM7D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -7d, 0d);
            conM7D.Name = "ConM7D";
            FormulaData conM7E = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -7d, 0d);
            conM7E.Name = "ConM7E";
            FormulaData conM7F = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma1, -7d, 0d);
            conM7F.Name = "ConM7F";
            FormulaData m7 = conM7A + conM7B + conM7C + conM7D + conM7E + conM7F;
            m7.Name = "M7";
            FormulaData conM8A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -8d, 0d);
            conM8A.Name = "ConM8A";
            FormulaData conM8B = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma1, -8d, 0d);
            conM8B.Name = "ConM8B";
            FormulaData conM8C = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma1 & sma1 > sma2, -8d, 0d);
            conM8C.Name = "ConM8C";
            FormulaData m8 = conM8A + conM8B + conM8C;
            m8.Name = "M8";
            FormulaData conM9A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -9d, 0d);
            conM9A.Name = "ConM9A";
            FormulaData conM9B = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -9d, 0d);
            conM9B.Name = "ConM9B";
            FormulaData conM9C = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -9d, 0d);
            conM9C.Name = "ConM9C";
            FormulaData conM9D = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma1, -9d, 0d);
            conM9D.Name = "ConM9D";
            FormulaData m9 = conM9A + conM9B + conM9C + conM9D;
            m9.Name = "M9";
            // M10 is the full reversal of P10. SenkouB above SenkouA above Kijun above Tenkan
            // above the close gives -10.
            FormulaData m10 = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -10d, 0d);
            m10.Name = "M10";
            // A strictly ordered bar matches exactly one order of the five lines, so Total is the
            // sum of the weights listed for that order, or 0 if none is listed. A bar with any tie
            // among the lines also scores 0. With the example under P10, Total is 10.
            FormulaData total = p10 + p9 + p8 + p7 + p6 + p5 + p4 + p3 + p2 + p1 + m10 + m9 + m8 + m7 + m6 + m5 + m4 + m3 + m2 + m1;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // RT holds Total from one bar earlier.
            FormulaData rt = REF(total, 1d);
            rt.Name = "RT";
            rt.SetAttrs("width2,ColorBlue");
            // AVTR averages, over 20 bars, the two-bar range: the highest high minus the lowest
            // low of the current and previous bar. SD is the 20-bar standard deviation of that
            // same range.
            FormulaData avtr = MA(HHV(H, 2d) - LLV(L, 2d), 20d);
            avtr.Name = "AVTR";
            FormulaData sd = STD(HHV(H, 2d) - LLV(L, 2d), 20d);
            sd.Name = "SD";
            // Each BLV line subtracts AVTR and a multiple of SD from H, then keeps the highest
            // result of the last 20 bars. BLV7 subtracts 3 × SD, BLV4 none, and BLV1 adds 3 × SD
            // back. With H 110, AVTR 3 and SD 0.5, the current bar offers 105.5 to BLV7 and 108.5
            // to BLV1.
            FormulaData blv7 = HHV(H - avtr - (3d * sd), 20d);
            blv7.Name = "BLV7";
            // The BrV lines mirror this above the lows: each takes the 20-bar lowest of L plus
            // AVTR, with the SD offset reversed. Since SD is never negative, BrV7 is always the
            // highest of them and BrV1 the lowest, just as BLV1 is the highest BLV line and BLV7
            // the lowest.
            FormulaData brv7 = LLV(L + avtr + (3d * sd), 20d);
            brv7.Name = "BrV7";
            FormulaData blv6 = HHV(H - avtr - (2d * sd), 20d);
            blv6.Name = "BLV6";
            FormulaData brv6 = LLV(L + avtr + (2d * sd), 20d);
            brv6.Name = "BrV6";
            FormulaData blv5 = HHV(H - avtr - sd, 20d);
            blv5.Name = "BLV5";
            FormulaData brv5 = LLV(L + avtr + sd, 20d);
            brv5.Name = "BrV5";
            FormulaData blv4 = HHV(H - avtr, 20d);
            blv4.Name = "BLV4";
            FormulaData brv4 = LLV(L + avtr, 20d);
            brv4.Name = "BrV4";
            FormulaData blv3 = HHV(H - avtr + sd, 20d);
            blv3.Name = "BLV3";
            FormulaData brv3 = LLV(L + avtr - sd, 20d);
            brv3.Name = "BrV3";
            FormulaData blv2 = HHV(H - avtr + (2d * sd), 20d);
            blv2.Name = "BLV2";
            FormulaData brv2 = LLV(L + avtr - (2d * sd), 20d);
            brv2.Name = "BrV2";
            FormulaData blv1 = HHV(H - avtr + (3d * sd), 20d);
            blv1.Name = "BLV1";
            FormulaData brv1 = LLV(L + avtr - (3d * sd), 20d);
            brv1.Name = "BrV1";
            // A Total of exactly 0 picks the BLV side, and that includes every bar with tied lines
            // or an unlisted order. Only a negative weight switches all seven Val lines to the BrV
            // side together.
            FormulaData val7 = IF(total >= 0d, blv7, brv7);
            val7.Name = "Val7";
            val7.SetAttrs("ColorBlack");
            FormulaData val6 = IF(total >= 0d, blv6, brv6);
            val6.Name = "Val6";
            val6.SetAttrs("ColorBlue");
            FormulaData val5 = IF(total >= 0d, blv5, brv5);
            val5.Name = "Val5";
            val5.SetAttrs("ColorCyan");
            FormulaData val4 = IF(total >= 0d, blv4, brv4);
            val4.Name = "Val4";
            val4.SetAttrs("ColorRed");
            FormulaData val3 = IF(total >= 0d, blv3, brv3);
            val3.Name = "Val3";
            val3.SetAttrs("ColorGreen");
            FormulaData val2 = IF(total >= 0d, blv2, brv2);
            val2.Name = "Val2";
            val2.SetAttrs("ColorLime");
            FormulaData val1 = IF(total >= 0d, blv1, brv1);
            val1.Name = "Val1";
            val1.SetAttrs("ColorGold");
            // Each FILLRGN call uses a condition of 1 on every bar, so its band between two
            // neighbouring Val lines is always shaded. Six calls cover Val1 through Val7, and each
            // Brush string sets one band's shade.
            FormulaData fill1 = FILLRGN(1d, val1, val2);
            fill1.SetAttrs("Brush#45FFD700");
            FormulaData fill2 = FILLRGN(1d, val2, val3);
            fill2.SetAttrs("Brush#55ADFF2F");
            FormulaData fill3 = FILLRGN(1d, val3, val4);
            fill3.SetAttrs("Brush#35008000");
            FormulaData fill4 = FILLRGN(1d, val4, val5);
            fill4.SetAttrs("Brush#30FF0000");
            FormulaData fill5 = FILLRGN(1d, val5, val6);
            fill5.SetAttrs("Brush#2000FFFF");
            FormulaData fill6 = FILLRGN(1d, val6, val7);
            fill6.SetAttrs("Brush#30D3D3D3");
            // The Val lines stay drawn but show no value text.
            SETTEXTVISIBLE(val7, false);
            SETTEXTVISIBLE(val6, false);
            SETTEXTVISIBLE(val5, false);
            SETTEXTVISIBLE(val4, false);
            SETTEXTVISIBLE(val3, false);
            SETTEXTVISIBLE(val2, false);
            SETTEXTVISIBLE(val1, false);
            // DD averages the typical price over three bars ending at the previous bar. DD1 is DD
            // one bar earlier, and WD uses fifteen bars in the same shifted way.
            FormulaData dd = REF(MA((H + L + C) / 3d, 3d), 1d);
            dd.Name = "DD";
            dd.SetAttrs("Width2,ColorDarkGreen");
            FormulaData dd1 = REF(dd, 1d);
            dd1.Name = "DD1";
            dd1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData wd = REF(MA((H + L + C) / 3d, 15d), 1d);
            wd.Name = "WD";
            wd.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the band that DALDARA 22 tests the close against.
            FormulaData plMx = MAX(new[] { dd, dd1 });
            plMx.Name = "PLmx";
            FormulaData plMn = MIN(new[] { dd, dd1 });
            plMn.Name = "PLmn";
            // The three short averages are drawn without value text.
            SETTEXTVISIBLE(dd, false);
            SETTEXTVISIBLE(dd1, false);
            SETTEXTVISIBLE(wd, false);
            // The ribbon between DD and DD1 gets one brush where DD is above DD1 and the other
            // where it is below. Bars where the two are equal match neither condition and are not
            // shaded.
            FormulaData blThickDD = FILLRGN((dd > dd1), dd, dd1);
            blThickDD.SetAttrs("Brush#5000FF00");
            FormulaData brThickDD = FILLRGN((dd < dd1), dd, dd1);
            brThickDD.SetAttrs("Brush#80008000");
            // B1 to B34 run a two-pole Butterworth filter over the midpoint of open and close. The
            // period rises by 4 from 4 to 84 for B1 to B21, then by 12 from 96 to 240 for B22 to
            // B34.
            FormulaData b1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 4d);
            b1.Name = "B1";
            FormulaData b2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 8d);
            b2.Name = "B2";
            FormulaData b3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 12d);
            b3.Name = "B3";
            FormulaData b4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 16d);
            b4.Name = "B4";
            FormulaData b5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 20d);
            b5.Name = "B5";
            FormulaData b6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 24d);
            b6.Name = "B6";
            FormulaData b7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 28d);
            b7.Name = "B7";
            FormulaData b8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 32d);
            b8.Name = "B8";
            FormulaData b9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 36d);
            b9.Name = "B9";
            FormulaData b10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 40d);
            b10.Name = "B10";
            FormulaData b11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 44d);
            b11.Name = "B11";
            FormulaData b12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 48d);
            b12.Name = "B12";
            FormulaData b13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 52d);
            b13.Name = "B13";
            FormulaData b14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 56d);
            b14.Name = "B14";
            FormulaData b15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 60d);
            b15.Name = "B15";
            FormulaData b16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 64d);
            b16.Name = "B16";
            FormulaData b17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 68d);
            b17.Name = "B17";
            FormulaData b18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 72d);
            b18.Name = "B18";
            FormulaData b19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 76d);
            b19.Name = "B19";
            FormulaData b20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 80d);
            b20.Name = "B20";
            FormulaData b21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 84d);
            b21.Name = "B21";
            FormulaData b22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 96d);
            b22.Name = "B22";
            FormulaData b23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 108d);
            b23.Name = "B23";
            FormulaData b24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 120d);
            b24.Name = "B24";
            FormulaData b25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 132d);
            b25.Name = "B25";
            FormulaData b26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 144d);
            b26.Name = "B26";
            FormulaData b27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 156d);
            b27.Name = "B27";
            FormulaData b28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 168d);
            b28.Name = "B28";
            FormulaData b29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 180d);
            b29.Name = "B29";
            FormulaData b30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 192d);
            b30.Name = "B30";
            FormulaData b31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 204d);
            b31.Name = "B31";
            FormulaData b32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 216d);
            b32.Name = "B32";
            FormulaData b33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 228d);
            b33.Name = "B33";
            FormulaData b34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 240d);
            b34.Name = "B34";
            // Each A flag is 1 when a filter divided by the filter with three times its period is
            // above 1, and 0 otherwise. For A1 to A7 the divisor is B at three times the index, so
            // A1 compares period 4 with 12. From A8 on it is B at the index plus 14, so A8
            // compares 32 with 96 and A20 compares 80 with 240.
            FormulaData a1 = IF((b1 / b3 > 1d), 1d, 0d);
            a1.Name = "A1";
            FormulaData a2 = IF((b2 / b6 > 1d), 1d, 0d);
            a2.Name = "A2";
            FormulaData a3 = IF((b3 / b9 > 1d), 1d, 0d);
            a3.Name = "A3";
            FormulaData a4 = IF((b4 / b12 > 1d), 1d, 0d);
            a4.Name = "A4";
            FormulaData a5 = IF((b5 / b15 > 1d), 1d, 0d);
            a5.Name = "A5";
            FormulaData a6 = IF((b6 / b18 > 1d), 1d, 0d);
            a6.Name = "A6";
            FormulaData a7 = IF((b7 / b21 > 1d), 1d, 0d);
            a7.Name = "A7";
            FormulaData a8 = IF((b8 / b22 > 1d), 1d, 0d);
            a8.Name = "A8";
            FormulaData a9 = IF((b9 / b23 > 1d), 1d, 0d);
            a9.Name = "A9";
            FormulaData a10 = IF((b10 / b24 > 1d), 1d, 0d);
            a10.Name = "A10";
            FormulaData a11 = IF((b11 / b25 > 1d), 1d, 0d);
            a11.Name = "A11";
            FormulaData a12 = IF((b12 / b26 > 1d), 1d, 0d);
            a12.Name = "A12";
            FormulaData a13 = IF((b13 / b27 > 1d), 1d, 0d);
            a13.Name = "A13";
            FormulaData a14 = IF((b14 / b28 > 1d), 1d, 0d);
            a14.Name = "A14";
            FormulaData a15 = IF((b15 / b29 > 1d), 1d, 0d);
            a15.Name = "A15";
            FormulaData a16 = IF((b16 / b30 > 1d), 1d, 0d);
            a16.Name = "A16";
            FormulaData a17 = IF((b17 / b31 > 1d), 1d, 0d);
            a17.Name = "A17";
            FormulaData a18 = IF((b18 / b32 > 1d), 1d, 0d);
            a18.Name = "A18";
            FormulaData a19 = IF((b19 / b33 > 1d), 1d, 0d);
            a19.Name = "A19";
            FormulaData a20 = IF((b20 / b34 > 1d), 1d, 0d);
            a20.Name = "A20";
            // Total is reassigned here to a count of the twenty A flags, so from this line it
            // ranges from 0 to 20. The Val lines above already used the earlier ordering score and
            // keep it. DALDARA 1 compares this count with its value one bar earlier.
            total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");
            // CloseUp counts an unchanged close as up and CloseDn is its strict opposite. So the
            // up and down series of any one rule never both take the same bar.
            FormulaData closeUp = CLOSE >= REF(CLOSE, 1d);
            closeUp.Name = "Closeup";
            FormulaData closeDn = CLOSE < REF(CLOSE, 1d);
            closeDn.Name = "CloseDn";
            // DALDARA 2 to 21 selects flag A(DALDARA-1); for example, DALDARA 2 tests A1 and DALDARA 21 tests A20.
            // DALDARA 1 instead uses a falling count. Any DALDARA value outside 1 to 21 leaves every bar
            // of this series as NaN, so it draws nothing. This bar style marks a down flag on an
            // up close.
            FormulaData aa1 = IF((DALDARA == 1d) & total < REF(total, 1d) & closeUp, STOCK, IF((DALDARA == 2d) & a1 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 3d) & a2 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 4d) & a3 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 5d) & a4 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 6d) & a5 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 7d) & a6 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 8d) & a7 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 9d) & a8 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 10d) & a9 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 11d) & a10 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 12d) & a11 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 13d) & a12 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 14d) & a13 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 15d) & a14 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 16d) & a15 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 17d) & a16 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 18d) & a17 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 19d) & a18 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 20d) & a19 == (FormulaData)0d & closeUp, STOCK, IF((DALDARA == 21d) & a20 == (FormulaData)0d & closeUp, STOCK, double.NaN)))))))))))))))))))));
            // The nested IF tests DALDARA against 1, then 2, through 21, and yields STOCK on bars
            // where the selected test passes, NaN elsewhere. For DALDARA 1, a count that drops
            // from 12 to 11 on an up close lands here. For DALDARA 5, it takes A4 equal to 0 on an
            // up close.
            aa1.Name = "AA1";
            // AA1 and AA2 share the dark red colour and differ only in brush: white on up closes,
            // dark red on down closes.
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same tests as AA1, with CloseDn in place of CloseUp.
            FormulaData aa2 = IF((DALDARA == 1d) & total < REF(total, 1d) & closeDn, STOCK, IF((DALDARA == 2d) & a1 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 3d) & a2 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 4d) & a3 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 5d) & a4 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 6d) & a5 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 7d) & a6 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 8d) & a7 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 9d) & a8 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 10d) & a9 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 11d) & a10 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 12d) & a11 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 13d) & a12 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 14d) & a13 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 15d) & a14 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 16d) & a15 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 17d) & a16 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 18d) & a17 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 19d) & a18 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 20d) & a19 == (FormulaData)0d & closeDn, STOCK, IF((DALDARA == 21d) & a20 == (FormulaData)0d & closeDn, STOCK, double.NaN)))))))))))))))))))));
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // This is the bullish counterpart of AA1. It needs a rising or unchanged count for DALDARA
            // 1, or a flag of 1, together with an up close.
            FormulaData aa3 = IF((DALDARA == 1d) & total >= REF(total, 1d) & closeUp, STOCK, IF((DALDARA == 2d) & a1 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 3d) & a2 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 4d) & a3 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 5d) & a4 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 6d) & a5 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 7d) & a6 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 8d) & a7 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 9d) & a8 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 10d) & a9 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 11d) & a10 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 12d) & a11 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 13d) & a12 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 14d) & a13 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 15d) & a14 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 16d) & a15 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 17d) & a16 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 18d) & a17 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 19d) & a18 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 20d) & a19 == (FormulaData)1d & closeUp, STOCK, IF((DALDARA == 21d) & a20 == (FormulaData)1d & closeUp, STOCK, double.NaN)))))))))))))))))))));
            aa3.Name = "AA3";
            // AA3 and AA4 use blue: a white brush on up closes and a blue brush on down closes.
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA3 with CloseDn. Under DALDARA 1, an unchanged count such as 12 then 12 falls here
            // or in AA3, never in AA1 or AA2, because the test uses >=.
            FormulaData aa4 = IF((DALDARA == 1d) & total >= REF(total, 1d) & closeDn, STOCK, IF((DALDARA == 2d) & a1 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 3d) & a2 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 4d) & a3 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 5d) & a4 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 6d) & a5 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 7d) & a6 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 8d) & a7 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 9d) & a8 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 10d) & a9 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 11d) & a10 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 12d) & a11 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 13d) & a12 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 14d) & a13 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 15d) & a14 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 16d) & a15 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 17d) & a16 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 18d) & a17 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 19d) & a18 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 20d) & a19 == (FormulaData)1d & closeDn, STOCK, IF((DALDARA == 21d) & a20 == (FormulaData)1d & closeDn, STOCK, double.NaN)))))))))))))))))))));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars by where the close sits against the range of DD and DD1. A close
            // exactly on PLmn, below PLmx, is gold.
            FormulaData aa5 = IF((DALDARA == 22d) & CLOSE < plMn & closeUp, STOCK, double.NaN);
            // Closes below PLmn are red: white-filled on an up close here and red-filled on a down
            // close in AA6.
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa6 = IF((DALDARA == 22d) & CLOSE < plMn & closeDn, STOCK, double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Closes at or above PLmx are blue; AA7 takes up closes and AA8 down closes. A close
            // exactly equal to PLmx counts as above.
            FormulaData aa7 = IF((DALDARA == 22d) & CLOSE >= plMx & closeUp, STOCK, double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa8 = IF((DALDARA == 22d) & CLOSE >= plMx & closeDn, STOCK, double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Closes from PLmn up to, but not including, PLmx are gold. With DD 101 and DD1 99, a
            // close of 100 is gold, 101 is blue and 98.5 is red. When DD equals DD1 this range is
            // empty, so every bar is red or blue.
            FormulaData aa9 = IF((DALDARA == 22d) & CLOSE >= plMn & CLOSE < plMx & closeUp, STOCK, double.NaN);
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // The gold down-close series; it takes the same range test as AA9, with CloseDn in
            // place of CloseUp.
            FormulaData aa10 = IF((DALDARA == 22d) & CLOSE >= plMn & CLOSE < plMx & closeDn, STOCK, double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 repeats the DALDARA 22 rule, using the range between Tenkan and Kijun instead. A
            // close exactly on MnTK, below MxTK, is gold.
            FormulaData aa11 = IF((DALDARA == 23d) & CLOSE < mnTK & closeUp, STOCK, double.NaN);
            // With Tenkan 104 and Kijun 102, MnTK is 102 and MxTK is 104, so an up close below 102
            // lands here in red.
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Down closes below MnTK; red-filled rather than white-filled.
            FormulaData aa12 = IF((DALDARA == 23d) & CLOSE < mnTK & closeDn, STOCK, double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Up closes at or above MxTK are blue; in the example a close of exactly 104
            // qualifies.
            FormulaData aa13 = IF((DALDARA == 23d) & CLOSE >= mxTK & closeUp, STOCK, double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down closes at or above MxTK, filled blue.
            FormulaData aa14 = IF((DALDARA == 23d) & CLOSE >= mxTK & closeDn, STOCK, double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Closes from MnTK up to, but not including, MxTK are gold, such as 103 in the
            // example. If Tenkan equals Kijun, this range is empty and only the red and blue
            // series can draw.
            FormulaData aa15 = IF((DALDARA == 23d) & CLOSE >= mnTK & CLOSE < mxTK & closeUp, STOCK, double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // The gold down-close series for DALDARA 23, filled gold.
            FormulaData aa16 = IF((DALDARA == 23d) & CLOSE >= mnTK & CLOSE < mxTK & closeDn, STOCK, double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // All bar colour series hide their value text. Only one DALDARA rule can produce values on
            // a given run.
            SETTEXTVISIBLE(aa1, false);
            SETTEXTVISIBLE(aa2, false);
            SETTEXTVISIBLE(aa3, false);
            SETTEXTVISIBLE(aa4, false);
            SETTEXTVISIBLE(aa5, false);
            SETTEXTVISIBLE(aa6, false);
            SETTEXTVISIBLE(aa7, false);
            SETTEXTVISIBLE(aa8, false);
            SETTEXTVISIBLE(aa9, false);
            SETTEXTVISIBLE(aa10, false);
            SETTEXTVISIBLE(aa11, false);
            SETTEXTVISIBLE(aa12, false);
            SETTEXTVISIBLE(aa13, false);
            SETTEXTVISIBLE(aa14, false);
            SETTEXTVISIBLE(aa15, false);
            SETTEXTVISIBLE(aa16, false);

            // Only the series in this array are returned. Tenkan, Kijun, the Senkou lines, the B
            // filters and the A flags reach the chart only through the lines and bar colours built
            // from them.
            return new FormulaPackage(
                new[] {
                    mid, hl, ll, hl2, ll2, val7, val6, val5, val4, val3, val2, val1, fill1, fill2, fill3, fill4, fill5, fill6, dd, dd1, wd, blThickDD, brThickDD, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16
                },
                ""
            );
        }

        // Formula Descriptors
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
