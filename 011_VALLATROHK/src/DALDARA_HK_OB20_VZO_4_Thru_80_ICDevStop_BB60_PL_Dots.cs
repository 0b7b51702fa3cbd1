/*
 * Builds one chart overlay from bar data in a single pass of Run. It draws a lagged typical-price
 * average with two pairs of deviation bands, Tenkan, Kijun and Senkou lines, and a signed score
 * for the ordering of the close and those four lines. Seven stacked levels with shaded gaps change
 * side with that score, two short typical-price averages shade their crossings, and twenty volume
 * oscillators feed the bar markers. The only class state is the parameter fields, which Run reads;
 * every other value is a local series built from ones computed above it. The total variable is
 * assigned twice, so code after the second assignment sees the oscillator count rather than the
 * ordering score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// This chart formula draws deviation bands, a set of levels switched by a five-line ordering
    /// score, pivot averages, and price markers chosen by DALDARA.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_VZO_4_Thru_80_ICDevStop_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// BBN sets the length of both the typical-price average and the STDP window behind the
        /// bands; PZ1 and PZ2 scale that STDP for the inner and outer pair. No code here assigns
        /// these fields; Run only reads them.
        /// </summary>
        public double BBN, PZ1, PZ2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are the high-low windows for the Tenkan and Kijun
        /// midpoints, and KIJUNPERIOD also sets the Senkou shift and, doubled, the Senkou B window.
        /// CHIKOU_PLT acts as a switch: 0 blanks the Chikou series and any other value fills it.
        /// </summary>
        public double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT;
        /// <summary>
        /// Run only tests DALDARA for equality with whole numbers, so a fractional value such as
        /// 2.5 matches no rule and every marker series stays NaN.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_VZO_4_Thru_80_ICDevStop_BB60_PL_Dots()
        {
            // Each parameter lists a default, a lower limit and an upper limit. DALDARA runs from 0 to
            // 23, and markers are drawn only for 1 to 23.
            AddParam("BBN", "60", "10", "100", "");
            // Pz1 and Pz2 have overlapping ranges, so the inner multiplier can exceed the outer
            // one; with Pz1 = 3 and Pz2 = 2, HL and LL lie outside HL2 and LL2.
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            // With the defaults 9 and 26, Senkou B spans 52 bars and both Senkou lines are shifted
            // by 26 bars.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Chikou_Plt ranges from 0 to 1, and only 0 blanks the Chikou line, so 1 turns it on.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }
        /// <summary>
        /// Run builds every series from top to bottom and returns a chosen set in a FormulaPackage.
        /// Statement order matters wherever a series reads an earlier one, and above all around the
        /// two assignments to total.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored first because every expression below works on bar data, and
            // DP is the only source of bars passed to Run.
            this.DataProvider = DP;
            // MID is the BBN-bar average of typical price, (H + L + C) / 3, taken from the
            // previous bar by REF(..., 1), so the current bar does not move it. Example: typical
            // prices that average 100 over the BBN bars ending one bar back give MID = 100.
            FormulaData midLine = REF(MA((H + L + C) / 3, BBN), 1);
            midLine.Name = "MID";
            midLine.SetAttrs("Width3,ColorBlue");
            // Each band adds or subtracts a multiple of STDP(CLOSE, BBN), which, unlike MID, is
            // not lagged. Example: MID = 100, STDP = 2, PZ1 = 1 and PZ2 = 2 give HL = 102, LL =
            // 98, HL2 = 104 and LL2 = 96.
            FormulaData upperBand1 = midLine + (PZ1 * STDP(CLOSE, BBN));
            upperBand1.Name = "HL";
            upperBand1.SetAttrs("Width2,ColorBlack");
            FormulaData lowerBand1 = midLine - (PZ1 * STDP(CLOSE, BBN));
            lowerBand1.Name = "LL";
            lowerBand1.SetAttrs("Width2,ColorBlack");
            FormulaData upperBand2 = midLine + (PZ2 * STDP(CLOSE, BBN));
            upperBand2.Name = "HL2";
            upperBand2.SetAttrs("Width2,ColorBlack");
            FormulaData lowerBand2 = midLine - (PZ2 * STDP(CLOSE, BBN));
            lowerBand2.Name = "LL2";
            lowerBand2.SetAttrs("Width2,ColorBlack");
            // Text display is turned off for the five band lines, which stay in the returned
            // package.
            SETTEXTVISIBLE(midLine, false);
            SETTEXTVISIBLE(upperBand1, false);
            SETTEXTVISIBLE(lowerBand1, false);
            SETTEXTVISIBLE(upperBand2, false);
            SETTEXTVISIBLE(lowerBand2, false);
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. Example: a highest high of 110 and a lowest low of 100 give 105.
            FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            // Kijun takes the same midpoint over KIJUNPERIOD bars, a longer window of 26 bars by
            // default.
            FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            // The bool from CHIKOU_PLT == 0 is cast to a series so IF can pick per bar, and it is
            // the same on every bar. When it is true the series is NaN throughout. Otherwise the
            // series is the close at a negative offset of KIJUNPERIOD, the opposite direction from
            // the positive REF offsets used elsewhere in Run.
            FormulaData chikou = IF((FormulaData)(CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            // Senkou A averages Tenkan and Kijun and shifts the result by KIJUNPERIOD bars, so
            // each bar shows the average from that many bars earlier. Example: Tenkan 105 and
            // Kijun 103 give 104, which appears 26 bars later with the defaults.
            FormulaData senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // Senkou B is the high-low midpoint over twice KIJUNPERIOD, 52 bars by default,
            // shifted in the same way as Senkou A.
            FormulaData senkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar and bound the
            // middle zone tested when DALDARA is 23.
            FormulaData minTenkanKijun = MIN(tenkan, kijun);
            minTenkanKijun.Name = "MnTK";
            FormulaData maxTenkanKijun = MAX(tenkan, kijun);
            maxTenkanKijun.Name = "MxTK";
            (tenkan >= kijun).Name = "BLTK";
            (tenkan < kijun).Name = "BRTK";
            // SMA1 to SMA5 stand for the close, Tenkan, Kijun, Senkou A and Senkou B, and the
            // ordering tests below compare only these five.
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
            // Each Con or P term tests one strict chain a > b > c > d > e over the five series and
            // yields its score on a match, else 0. When all five values differ, a bar satisfies
            // exactly one chain, and no two terms test the same chain, so each sum below gets at
            // most one nonzero term. P10 is close above Tenkan above Kijun above Senkou A above
            // Senkou B: 105, 104, 103, 102, 101 scores 10.
            FormulaData p10 = IF((((sma1 > sma2) & (sma2 > sma3)) & (sma3 > sma4)) & (sma4 > sma5), 10, 0);
            p10.Name = "P10";
            // Each score-9 chain is the P10 order with one adjacent pair swapped, and together the
            // four cover every such swap. Con9A, for example, puts Senkou B above Senkou A.
            FormulaData con9A = IF((((sma1 > sma2) & (sma2 > sma3)) & (sma3 > sma5)) & (sma5 > sma4), 9, 0);
            con9A.Name = "Con9A";
            FormulaData con9B = IF((((sma1 > sma3) & (sma3 > sma2)) & (sma2 > sma4)) & (sma4 > sma5), 9, 0);
            con9B.Name = "Con9B";
            FormulaData con9C = IF((((sma2 > sma1) & (sma1 > sma3)) & (sma3 > sma4)) & (sma4 > sma5), 9, 0);
            con9C.Name = "Con9C";
            FormulaData con9D = IF((((sma1 > sma2) & (sma2 > sma4)) & (sma4 > sma3)) & (sma3 > sma5), 9, 0);
            con9D.Name = "Con9D";
            // The four score-9 chains exclude one another, so P9 is either 0 or 9, never 18 or
            // more.
            FormulaData p9 = con9A + con9B + con9C + con9D;
            p9.Name = "P9";
            // Each score-8 chain is the P10 order with two separate adjacent pairs swapped. Con8A,
            // for example, swaps Tenkan with Kijun and Senkou A with Senkou B.
            FormulaData con8A = IF((((sma1 > sma3) & (sma3 > sma2)) & (sma2 > sma5)) & (sma5 > sma4), 8, 0);
            con8A.Name = "Con8A";
            FormulaData con8B = IF((((sma2 > sma1) & (sma1 > sma3)) & (sma3 > sma5)) & (sma5 > sma4), 8, 0);
            con8B.Name = "Con8B";
            FormulaData con8C = IF((((sma2 > sma1) & (sma1 > sma4)) & (sma4 > sma3)) & (sma3 > sma5), 8, 0);
            con8C.Name = "Con8C";
            FormulaData p8 = con8A + con8B + con8C;
            p8.Name = "P8";
            // The three score-8 chains and these six score-7 chains are together all nine orders
            // that differ from the P10 order in exactly two pairs of the five series.
            FormulaData con7A = IF((((sma1 > sma2) & (sma2 > sma5)) & (sma5 > sma3)) & (sma3 > sma4), 7, 0);
            con7A.Name = "Con7A";
            FormulaData con7B = IF((((sma2 > sma3) & (sma3 > sma1)) & (sma1 > sma4)) & (sma4 > sma5), 7, 0);
            con7B.Name = "Con7B";
            FormulaData con7C = IF((((sma3 > sma1) & (sma1 > sma2)) & (sma2 > sma4)) & (sma4 > sma5), 7, 0);
            con7C.Name = "Con7C";
            FormulaData con7D = IF((((sma1 > sma2) & (sma2 > sma4)) & (sma4 > sma5)) & (sma5 > sma3), 7, 0);
            con7D.Name = "Con7D";
            FormulaData con7E = IF((((sma1 > sma3) & (sma3 > sma4)) & (sma4 > sma2)) & (sma2 > sma5), 7, 0);
            con7E.Name = "Con7E";
            FormulaData con7F = IF((((sma1 > sma4) & (sma4 > sma2)) & (sma2 > sma3)) & (sma3 > sma5), 7, 0);
            con7F.Name = "Con7F";
            FormulaData p7 = ((((con7A + con7B) + con7C) + con7D) + con7E) + con7F;
            p7.Name = "P7";
            FormulaData con6A = IF((((sma2 > sma1) & (sma1 > sma5)) & (sma5 > sma3)) & (sma3 > sma4), 6, 0);
            con6A.Name = "Con6A";
            FormulaData con6B = IF((((sma2 > sma3) & (sma3 > sma1)) & (sma1 > sma5)) & (sma5 > sma4), 6, 0);
            con6B.Name = "Con6B";
            FormulaData con6C = IF((((sma3 > sma1) & (sma1 > sma2)) & (sma2 > sma5)) & (sma5 > sma4), 6, 0);
            con6C.Name = "Con6C";
            FormulaData con6D = IF((((sma3 > sma2) & (sma2 > sma1)) & (sma1 > sma4)) & (sma4 > sma5), 6, 0);
            con6D.Name = "Con6D";
            FormulaData con6E = IF((((sma1 > sma2) & (sma2 > sma5)) & (sma5 > sma4)) & (sma4 > sma3), 6, 0);
            con6E.Name = "Con6E";
            FormulaData con6F = IF((((sma1 > sma4) & (sma4 > sma3)) & (sma3 > sma2)) & (sma2 > sma5), 6, 0);
            con6F.Name = "Con6F";
            FormulaData con6G = IF((((sma2 > sma1) & (sma1 > sma4)) & (sma4 > sma5)) & (sma5 > sma3), 6, 0);
            con6G.Name = "Con6G";
            FormulaData p6 = (((((((con6A + con6B) + con6C) + con6D) + con6E) + con6F) + con6G));
            p6.Name = "P6";
            FormulaData con5A = IF((((sma1 > sma3) & (sma3 > sma5)) & (sma5 > sma2)) & (sma2 > sma4), 5, 0);
            con5A.Name = "Con5A";
            FormulaData con5B = IF((((sma3 > sma2) & (sma2 > sma1)) & (sma1 > sma5)) & (sma5 > sma4), 5, 0);
            con5B.Name = "Con5B";
            FormulaData con5C = IF((((sma2 > sma1) & (sma1 > sma5)) & (sma5 > sma4)) & (sma4 > sma3), 5, 0);
            con5C.Name = "Con5C";
            FormulaData con5D = IF((((sma3 > sma1) & (sma1 > sma4)) & (sma4 > sma2)) & (sma2 > sma5), 5, 0);
            con5D.Name = "Con5D";
            FormulaData con5E = IF((((sma1 > sma4) & (sma4 > sma2)) & (sma2 > sma5)) & (sma5 > sma3), 5, 0);
            con5E.Name = "Con5E";
            FormulaData con5F = IF((((sma2 > sma4) & (sma4 > sma1)) & (sma1 > sma3)) & (sma3 > sma5), 5, 0);
            con5F.Name = "Con5F";
            FormulaData p5 = (((((con5A) + con5B) + con5C) + con5D) + con5E) + con5F;
            p5.Name = "P5";
            FormulaData con4A = IF((((sma1 > sma5) & (sma5 > sma2)) & (sma2 > sma3)) & (sma3 > sma4), 4, 0);
            con4A.Name = "Con4A";
            FormulaData con4B = IF((((sma1 > sma3) & (sma3 > sma4)) & (sma4 > sma5)) & (sma5 > sma2), 4, 0);
            con4B.Name = "Con4B";
            FormulaData con4C = IF((((sma2 > sma3) & (sma3 > sma4)) & (sma4 > sma1)) & (sma1 > sma5), 4, 0);
            con4C.Name = "Con4C";
            FormulaData con4D = IF((((sma4 > sma1) & (sma1 > sma2)) & (sma2 > sma3)) & (sma3 > sma5), 4, 0);
            con4D.Name = "Con4D";
            FormulaData p4 = (((con4A + con4B) + con4C) + con4D);
            p4.Name = "P4";
            FormulaData con3A = IF((((sma1 > sma5) & (sma5 > sma3)) & (sma3 > sma2)) & (sma2 > sma4), 3, 0);
            con3A.Name = "Con3A";
            FormulaData con3B = IF((((sma3 > sma1) & (sma1 > sma5)) & (sma5 > sma2)) & (sma2 > sma4), 3, 0);
            con3B.Name = "Con3B";
            FormulaData con3C = IF((((sma1 > sma5) & (sma5 > sma2)) & (sma2 > sma4)) & (sma4 > sma3), 3, 0);
            con3C.Name = "Con3C";
            FormulaData con3D = IF((((sma1 > sma3) & (sma3 > sma5)) & (sma5 > sma4)) & (sma4 > sma2), 3, 0);
            con3D.Name = "Con3D";
            FormulaData con3E = IF((((sma3 > sma2) & (sma2 > sma4)) & (sma4 > sma1)) & (sma1 > sma5), 3, 0);
            con3E.Name = "Con3E";
            FormulaData con3F = IF((((sma1 > sma4) & (sma4 > sma3)) & (sma3 > sma5)) & (sma5 > sma2), 3, 0);
            con3F.Name = "Con3F";
            FormulaData con3G = IF((((sma2 > sma4) & (sma4 > sma1)) & (sma1 > sma5)) & (sma5 > sma3), 3, 0);
            con3G.Name = "Con3G";
            FormulaData con3H = IF((((sma2 > sma4) & (sma4 > sma3)) & (sma3 > sma1)) & (sma1 > sma5), 3, 0);
            con3H.Name = "Con3H";
            FormulaData con3I = IF((((sma4 > sma1) & (sma1 > sma3)) & (sma3 > sma2)) & (sma2 > sma5), 3, 0);
            con3I.Name = "Con3I";
            FormulaData con3J = IF((((sma4 > sma2) & (sma2 > sma1)) & (sma1 > sma3)) & (sma3 > sma5), 3, 0);
            con3J.Name = "Con3J";
            FormulaData p3 = ((((((((((con3A + con3B) + con3C) + con3D) + con3E) + con3F) + con3G) + con3H) + con3I) + con3J));
            p3.Name = "P3";
            FormulaData con2A = IF((((sma2 > sma5) & (sma5 > sma1)) & (sma1 > sma3)) & (sma3 > sma4), 2, 0);
            con2A.Name = "Con2A";
            FormulaData con2B = IF((((sma2 > sma3) & (sma3 > sma5)) & (sma5 > sma1)) & (sma1 > sma4), 2, 0);
            con2B.Name = "Con2B";
            FormulaData con2C = IF((((sma3 > sma1) & (sma1 > sma4)) & (sma4 > sma5)) & (sma5 > sma2), 2, 0);
            con2C.Name = "Con2C";
            FormulaData con2D = IF((((sma1 > sma4) & (sma4 > sma5)) & (sma5 > sma2)) & (sma2 > sma3), 2, 0);
            con2D.Name = "Con2D";
            FormulaData con2E = IF((((sma3 > sma4) & (sma4 > sma1)) & (sma1 > sma2)) & (sma2 > sma5), 2, 0);
            con2E.Name = "Con2E";
            FormulaData con2F = IF((((sma4 > sma1) & (sma1 > sma2)) & (sma2 > sma5)) & (sma5 > sma3), 2, 0);
            con2F.Name = "Con2F";
            FormulaData p2 = ((((((con2A + con2B) + con2C) + con2D) + con2E) + con2F));
            p2.Name = "P2";
            FormulaData con1A = IF((((sma3 > sma2) & (sma2 > sma5)) & (sma5 > sma1)) & (sma1 > sma4), 1, 0);
            con1A.Name = "Con1A";
            FormulaData con1B = IF((((sma1 > sma5) & (sma5 > sma3)) & (sma3 > sma4)) & (sma4 > sma2), 1, 0);
            con1B.Name = "Con1B";
            FormulaData con1C = IF((((sma2 > sma5) & (sma5 > sma1)) & (sma1 > sma4)) & (sma4 > sma3), 1, 0);
            con1C.Name = "Con1C";
            FormulaData con1D = IF((((sma3 > sma1) & (sma1 > sma5)) & (sma5 > sma4)) & (sma4 > sma2), 1, 0);
            con1D.Name = "Con1D";
            FormulaData con1E = IF((((sma1 > sma5) & (sma5 > sma4)) & (sma4 > sma2)) & (sma2 > sma3), 1, 0);
            con1E.Name = "Con1E";
            FormulaData con1F = IF((((sma1 > sma4) & (sma4 > sma5)) & (sma5 > sma3)) & (sma3 > sma2), 1, 0);
            con1F.Name = "Con1F";
            FormulaData con1G = IF((((sma3 > sma4) & (sma4 > sma2)) & (sma2 > sma1)) & (sma1 > sma5), 1, 0);
            con1G.Name = "Con1G";
            FormulaData con1H = IF((((sma4 > sma2) & (sma2 > sma1)) & (sma1 > sma5)) & (sma5 > sma3), 1, 0);
            con1H.Name = "Con1H";
            FormulaData con1I = IF((((sma4 > sma2) & (sma2 > sma3)) & (sma3 > sma1)) & (sma1 > sma5), 1, 0);
            con1I.Name = "Con1I";
            FormulaData con1J = IF((((sma4 > sma3) & (sma3 > sma1)) & (sma1 > sma2)) & (sma2 > sma5), 1, 0);
            con1J.Name = "Con1J";
            FormulaData p1 = ((((((((((con1A + con1B) + con1C) + con1D) + con1E) + con1F) + con1G) + con1H) + con1I) + con1J));
            p1.Name = "P1";
            // Every negative term is a positive chain read in reverse with its score negated.
            // ConM1A, with Senkou B above close above Kijun above Tenkan above Senkou A, is Con1I
            // reversed. So reversing the order of all five values on a bar flips the sign of
            // Total.
            FormulaData conM1A = IF((((sma5 > sma1) & (sma1 > sma3)) & (sma3 > sma2)) & (sma2 > sma4), -1, 0);
            conM1A.Name = "ConM1A";
            FormulaData conM1B = IF((((sma5 > sma2) & (sma2 > sma1)) & (sma1 > sma3)) & (sma3 > sma4), -1, 0);
            conM1B.Name = "ConM1B";
            FormulaData conM1C = IF((((sma3 > sma5) & (sma5 > sma1)) & (sma1 > sma2)) & (sma2 > sma4), -1, 0);
            conM1C.Name = "ConM1C";
            FormulaData conM1D = IF((((sma5 > sma1) & (sma1 > sma2)) & (sma2 > sma4)) & (sma4 > sma3), -1, 0);
            conM1D.Name = "ConM1D";
            FormulaData conM1E = IF((((sma2 > sma3) & (sma3 > sma5)) & (sma5 > sma4)) & (sma4 > sma1), -1, 0);
            conM1E.Name = "ConM1E";
            FormulaData conM1F = IF((((sma3 > sma2) & (sma2 > sma4)) & (sma4 > sma5)) & (sma5 > sma1), -1, 0);
            conM1F.Name = "ConM1F";
            FormulaData conM1G = IF((((sma2 > sma4) & (sma4 > sma5)) & (sma5 > sma1)) & (sma1 > sma3), -1, 0);
            conM1G.Name = "ConM1G";
            FormulaData conM1H = IF((((sma2 > sma4) & (sma4 > sma3)) & (sma3 > sma5)) & (sma5 > sma1), -1, 0);
            conM1H.Name = "ConM1H";
            FormulaData conM1I = IF((((sma3 > sma4) & (sma4 > sma1)) & (sma1 > sma5)) & (sma5 > sma2), -1, 0);
            conM1I.Name = "ConM1I";
            FormulaData conM1J = IF((((sma4 > sma1) & (sma1 > sma5)) & (sma5 > sma2)) & (sma2 > sma3), -1, 0);
            conM1J.Name = "ConM1J";
            FormulaData m1 = ((((((((((conM1A + conM1B) + conM1C) + conM1D) + conM1E) + conM1F) + conM1G) + conM1H) + conM1I) + conM1J));
            m1.Name = "M1";
            FormulaData conM2A = IF((((sma5 > sma2) & (sma2 > sma1)) & (sma1 > sma4)) & (sma4 > sma3), -2, 0);
            conM2A.Name = "ConM2A";
            FormulaData conM2B = IF((((sma3 > sma5) & (sma5 > sma2)) & (sma2 > sma1)) & (sma1 > sma4), -2, 0);
            conM2B.Name = "ConM2B";
            FormulaData conM2C = IF((((sma3 > sma2) & (sma2 > sma5)) & (sma5 > sma4)) & (sma4 > sma1), -2, 0);
            conM2C.Name = "ConM2C";
            FormulaData conM2D = IF((((sma2 > sma5) & (sma5 > sma4)) & (sma4 > sma1)) & (sma1 > sma3), -2, 0);
            conM2D.Name = "ConM2D";
            FormulaData conM2E = IF((((sma4 > sma1) & (sma1 > sma5)) & (sma5 > sma3)) & (sma3 > sma2), -2, 0);
            conM2E.Name = "ConM2E";
            FormulaData conM2F = IF((((sma4 > sma3) & (sma3 > sma1)) & (sma1 > sma5)) & (sma5 > sma2), -2, 0);
            conM2F.Name = "ConM2F";
            FormulaData m2 = (((((conM2A + conM2B) + conM2C) + conM2D) + conM2E) + conM2F);
            m2.Name = "M2";
            FormulaData conM3A = IF((((sma5 > sma2) & (sma2 > sma3)) & (sma3 > sma1)) & (sma1 > sma4), -3, 0);
            conM3A.Name = "ConM3A";
            FormulaData conM3B = IF((((sma5 > sma3) & (sma3 > sma1)) & (sma1 > sma2)) & (sma2 > sma4), -3, 0);
            conM3B.Name = "ConM3B";
            FormulaData conM3C = IF((((sma5 > sma1) & (sma1 > sma3)) & (sma3 > sma4)) & (sma4 > sma2), -3, 0);
            conM3C.Name = "ConM3C";
            FormulaData conM3D = IF((((sma2 > sma5) & (sma5 > sma3)) & (sma3 > sma4)) & (sma4 > sma1), -3, 0);
            conM3D.Name = "ConM3D";
            FormulaData conM3E = IF((((sma3 > sma5) & (sma5 > sma1)) & (sma1 > sma4)) & (sma4 > sma2), -3, 0);
            conM3E.Name = "ConM3E";
            FormulaData conM3F = IF((((sma5 > sma1) & (sma1 > sma4)) & (sma4 > sma2)) & (sma2 > sma3), -3, 0);
            conM3F.Name = "ConM3F";
            FormulaData conM3G = IF((((sma2 > sma4) & (sma4 > sma5)) & (sma5 > sma3)) & (sma3 > sma1), -3, 0);
            conM3G.Name = "ConM3G";
            FormulaData conM3H = IF((((sma3 > sma4) & (sma4 > sma2)) & (sma2 > sma5)) & (sma5 > sma1), -3, 0);
            conM3H.Name = "ConM3H";
            FormulaData conM3I = IF((((sma4 > sma2) & (sma2 > sma5)) & (sma5 > sma1)) & (sma1 > sma3), -3, 0);
            conM3I.Name = "ConM3I";
            FormulaData conM3J = IF((((sma4 > sma2) & (sma2 > sma3)) & (sma3 > sma5)) & (sma5 > sma1), -3, 0);
            conM3J.Name = "ConM3J";
            FormulaData m3 = ((((((((((conM3A + conM3B) + conM3C) + conM3D) + conM3E) + conM3F) + conM3G) + conM3H) + conM3I) + conM3J));
            m3.Name = "M3";
            FormulaData conM4A = IF((((sma5 > sma3) & (sma3 > sma2)) & (sma2 > sma1)) & (sma1 > sma4), -4, 0);
            conM4A.Name = "ConM4A";
            FormulaData conM4B = IF((((sma5 > sma1) & (sma1 > sma4)) & (sma4 > sma3)) & (sma3 > sma2), -4, 0);
            conM4B.Name = "ConM4B";
            FormulaData conM4C = IF((((sma2 > sma5) & (sma5 > sma4)) & (sma4 > sma3)) & (sma3 > sma1), -4, 0);
            conM4C.Name = "ConM4C";
            FormulaData conM4D = IF((((sma4 > sma3) & (sma3 > sma2)) & (sma2 > sma5)) & (sma5 > sma1), -4, 0);
            conM4D.Name = "ConM4D";
            FormulaData m4 = (((conM4A + conM4B) + conM4C) + conM4D);
            m4.Name = "M4";
            FormulaData conM5A = IF((((sma5 > sma3) & (sma3 > sma1)) & (sma1 > sma4)) & (sma4 > sma2), -5, 0);
            conM5A.Name = "ConM5A";
            FormulaData conM5B = IF((((sma3 > sma5) & (sma5 > sma2)) & (sma2 > sma4)) & (sma4 > sma1), -5, 0);
            conM5B.Name = "ConM5B";
            FormulaData conM5C = IF((((sma5 > sma2) & (sma2 > sma4)) & (sma4 > sma1)) & (sma1 > sma3), -5, 0);
            conM5C.Name = "ConM5C";
            FormulaData conM5D = IF((((sma3 > sma4) & (sma4 > sma5)) & (sma5 > sma1)) & (sma1 > sma2), -5, 0);
            conM5D.Name = "ConM5D";
            FormulaData conM5E = IF((((sma4 > sma5) & (sma5 > sma1)) & (sma1 > sma2)) & (sma2 > sma3), -5, 0);
            conM5E.Name = "ConM5E";
            FormulaData conM5F = IF((((sma4 > sma2) & (sma2 > sma5)) & (sma5 > sma3)) & (sma3 > sma1), -5, 0);
            conM5F.Name = "ConM5F";
            FormulaData m5 = (((((conM5A + conM5B) + conM5C) + conM5D) + conM5E) + conM5F);
            m5.Name = "M5";
            FormulaData conM6A = IF((((sma5 > sma2) & (sma2 > sma3)) & (sma3 > sma4)) & (sma4 > sma1), -6, 0);
            conM6A.Name = "ConM6A";
            FormulaData conM6B = IF((((sma3 > sma5) & (sma5 > sma4)) & (sma4 > sma1)) & (sma1 > sma2), -6, 0);
            conM6B.Name = "ConM6B";
            FormulaData conM6C = IF((((sma3 > sma4) & (sma4 > sma5)) & (sma5 > sma2)) & (sma2 > sma1), -6, 0);
            conM6C.Name = "ConM6C";
            FormulaData conM6D = IF((((sma5 > sma4) & (sma4 > sma1)) & (sma1 > sma2)) & (sma2 > sma3), -6, 0);
            conM6D.Name = "ConM6D";
            FormulaData conM6E = IF((((sma4 > sma5) & (sma5 > sma1)) & (sma1 > sma3)) & (sma3 > sma2), -6, 0);
            conM6E.Name = "ConM6E";
            FormulaData conM6F = IF((((sma4 > sma3) & (sma3 > sma5)) & (sma5 > sma1)) & (sma1 > sma2), -6, 0);
            conM6F.Name = "ConM6F";
            FormulaData conM6G = IF((((sma4 > sma5) & (sma5 > sma2)) & (sma2 > sma1)) & (sma1 > sma3), -6, 0);
            conM6G.Name = "ConM6G";
            FormulaData m6 = ((((((conM6A + conM6B) + conM6C) + conM6D) + conM6E) + conM6F) + conM6G);
            m6.Name = "M6";
            FormulaData conM7A = IF((((sma5 > sma3) & (sma3 > sma2)) & (sma2 > sma4)) & (sma4 > sma1), -7, 0);
            conM7A.Name = "ConM7A";
            FormulaData conM7B = IF((((sma5 > sma2) & (sma2 > sma4)) & (sma4 > sma3)) & (sma3 > sma1), -7, 0);
            conM7B.Name = "ConM7B";
            FormulaData conM7C = IF((((sma3 > sma5) & (sma5 > sma4)) & (sma4 > sma2)) & (sma2 > sma1), -7, 0);
            conM7C.Name = "ConM7C";
            FormulaData conM7D = IF((((sma5 > sma4) & (sma4 > sma1)) & (sma1 > sma3)) & (sma3 > sma2), -7, 0);
            conM7D.Name = "ConM7D";
            FormulaData conM7E = IF((((sma5 > sma4) & (sma4 > sma2)) & (sma2 > sma1)) & (sma1 > sma3), -7, 0);
            conM7E.Name = "ConM7E";
            FormulaData conM7F = IF((((sma4 > sma3) & (sma3 > sma5)) & (sma5 > sma2)) & (sma2 > sma1), -7, 0);
            conM7F.Name = "ConM7F";
            FormulaData m7 = (((((conM7A + conM7B) + conM7C) + conM7D) + conM7E) + conM7F);
            m7.Name = "M7";
            FormulaData conM8A = IF((((sma5 > sma3) & (sma3 > sma4)) & (sma4 > sma1)) & (sma1 > sma2), -8, 0);
            conM8A.Name = "ConM8A";
            FormulaData conM8B = IF((((sma4 > sma5) & (sma5 > sma2)) & (sma2 > sma3)) & (sma3 > sma1), -8, 0);
            conM8B.Name = "ConM8B";
            FormulaData conM8C = IF((((sma4 > sma5) & (sma5 > sma3)) & (sma3 > sma1)) & (sma1 > sma2), -8, 0);
            conM8C.Name = "ConM8C";
            FormulaData m8 = conM8A + conM8B + conM8C;
            m8.Name = "M8";
            FormulaData conM9A = IF((((sma5 > sma3) & (sma3 > sma4)) & (sma4 > sma2)) & (sma2 > sma1), -9, 0);
            conM9A.Name = "ConM9A";
            FormulaData conM9B = IF((((sma5 > sma4) & (sma4 > sma2)) & (sma2 > sma3)) & (sma3 > sma1), -9, 0);
            conM9B.Name = "ConM9B";
            FormulaData conM9C = IF((((sma5 > sma4) & (sma4 > sma3)) & (sma3 > sma1)) & (sma1 > sma2), -9, 0);
            conM9C.Name = "ConM9C";
            FormulaData conM9D = IF((((sma4 > sma5) & (sma5 > sma3)) & (sma3 > sma2)) & (sma2 > sma1), -9, 0);
            conM9D.Name = "ConM9D";
            FormulaData m9 = (((conM9A + conM9B) + conM9C) + conM9D);
            m9.Name = "M9";
            // M10 is P10 fully reversed, with Senkou B on top down to the close at the bottom, and
            // it is the only chain scoring -10.
            FormulaData m10 = IF((((sma5 > sma4) & (sma4 > sma3)) & (sma3 > sma2)) & (sma2 > sma1), -10, 0);
            m10.Name = "M10";
            // This first Total is the ordering score, from -10 to 10. It is 0 on any bar with a
            // tie among the five values. It is also 0 for six strict orders that match no term,
            // such as close above Senkou B above Senkou A above Kijun above Tenkan. Those zero
            // bars take the bull levels below, because the Val lines test total >= 0.
            FormulaData total = p10 + p9 + p8 + p7 + p6 + p5 + p4 + p3 + p2 + p1 + m10 + m9 + m8 + m7 + m6 + m5 + m4 + m3 + m2 + m1;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // RT is the previous bar's ordering score; it holds the series built from the first
            // total, so the later reassignment of the variable does not change it.
            FormulaData previousTotal = REF(total, 1);
            previousTotal.Name = "RT";
            previousTotal.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar average of the two-bar range: the higher of this and the previous
            // high minus the lower of the two lows. Example: highs of 12 and 11 with lows of 9 and
            // 10 give a two-bar range of 3.
            FormulaData averageRange = MA(HHV(H, 2) - LLV(L, 2), 20);
            averageRange.Name = "AVTR";
            // SD is the 20-bar STD of the same two-bar range and sets the spacing between
            // neighbouring levels.
            FormulaData rangeDeviation = STD(HHV(H, 2) - LLV(L, 2), 20);
            rangeDeviation.Name = "SD";
            // Each bull level is the 20-bar highest of H - AVTR shifted by a multiple of SD, from
            // -3 for BLV7 up to +3 for BLV1. Each bear level is the 20-bar lowest of L + AVTR with
            // the opposite shifts, from +3 for BrV7 down to -3 for BrV1. Example: with AVTR = 4
            // and SD = 1 on every bar, a highest high of 110 and a lowest low of 90 give BLV7 =
            // 103, BLV4 = 106, BLV1 = 109, BrV7 = 97, BrV4 = 94 and BrV1 = 91.
            FormulaData bullLevel7 = HHV((H - averageRange) - (3 * rangeDeviation), 20);
            bullLevel7.Name = "BLV7";
            FormulaData bearLevel7 = LLV((L + averageRange) + (3 * rangeDeviation), 20);
            bearLevel7.Name = "BrV7";
            FormulaData bullLevel6 = HHV((H - averageRange) - (2 * rangeDeviation), 20);
            bullLevel6.Name = "BLV6";
            FormulaData bearLevel6 = LLV((L + averageRange) + (2 * rangeDeviation), 20);
            bearLevel6.Name = "BrV6";
            FormulaData bullLevel5 = HHV((H - averageRange) - rangeDeviation, 20);
            bullLevel5.Name = "BLV5";
            FormulaData bearLevel5 = LLV((L + averageRange) + rangeDeviation, 20);
            bearLevel5.Name = "BrV5";
            // Level 4 has no SD term and sits in the middle of each set of seven levels.
            FormulaData bullLevel4 = HHV(H - averageRange, 20);
            bullLevel4.Name = "BLV4";
            FormulaData bearLevel4 = LLV(L + averageRange, 20);
            bearLevel4.Name = "BrV4";
            FormulaData bullLevel3 = HHV((H - averageRange) + rangeDeviation, 20);
            bullLevel3.Name = "BLV3";
            FormulaData bearLevel3 = LLV((L + averageRange) - rangeDeviation, 20);
            bearLevel3.Name = "BrV3";
            FormulaData bullLevel2 = HHV((H - averageRange) + (2 * rangeDeviation), 20);
            bullLevel2.Name = "BLV2";
            FormulaData bearLevel2 = LLV((L + averageRange) - (2 * rangeDeviation), 20);
            bearLevel2.Name = "BrV2";
            FormulaData bullLevel1 = HHV((H - averageRange) + (3 * rangeDeviation), 20);
            bullLevel1.Name = "BLV1";
            FormulaData bearLevel1 = LLV((L + averageRange) - (3 * rangeDeviation), 20);
            bearLevel1.Name = "BrV1";
            // Val1 to Val7 choose the bull or the bear level by the ordering score, which total
            // still holds at this point. On the bull side Val7 is the lowest line and Val1 the
            // highest. On the bear side Val7 is the highest and Val1 the lowest, so the stack
            // turns over when the score changes sign.
            FormulaData val7 = IF(total >= 0, bullLevel7, bearLevel7);
            val7.Name = "Val7";
            val7.SetAttrs("ColorBlack");
            FormulaData val6 = IF(total >= 0, bullLevel6, bearLevel6);
            val6.Name = "Val6";
            val6.SetAttrs("ColorBlue");
            FormulaData val5 = IF(total >= 0, bullLevel5, bearLevel5);
            val5.Name = "Val5";
            val5.SetAttrs("ColorCyan");
            FormulaData val4 = IF(total >= 0, bullLevel4, bearLevel4);
            val4.Name = "Val4";
            val4.SetAttrs("ColorRed");
            FormulaData val3 = IF(total >= 0, bullLevel3, bearLevel3);
            val3.Name = "Val3";
            val3.SetAttrs("ColorGreen");
            FormulaData val2 = IF(total >= 0, bullLevel2, bearLevel2);
            val2.Name = "Val2";
            val2.SetAttrs("ColorLime");
            FormulaData val1 = IF(total >= 0, bullLevel1, bearLevel1);
            val1.Name = "Val1";
            val1.SetAttrs("ColorGold");
            // FILLRGN with the constant condition 1 shades on every bar between each neighbouring
            // pair of Val lines, six bands from Val1-Val2 down to Val6-Val7.
            FormulaData fill1 = FILLRGN(1, val1, val2);
            fill1.SetAttrs("Brush#45FFD700");
            FormulaData fill2 = FILLRGN(1, val2, val3);
            fill2.SetAttrs("Brush#55ADFF2F");
            FormulaData fill3 = FILLRGN(1, val3, val4);
            fill3.SetAttrs("Brush#35008000");
            FormulaData fill4 = FILLRGN(1, val4, val5);
            fill4.SetAttrs("Brush#30FF0000");
            FormulaData fill5 = FILLRGN(1, val5, val6);
            fill5.SetAttrs("Brush#2000FFFF");
            FormulaData fill6 = FILLRGN(1, val6, val7);
            fill6.SetAttrs("Brush#30D3D3D3");
            // Text display is turned off for the seven level lines, which remain in the package
            // along with their fills.
            SETTEXTVISIBLE(val7, false);
            SETTEXTVISIBLE(val6, false);
            SETTEXTVISIBLE(val5, false);
            SETTEXTVISIBLE(val4, false);
            SETTEXTVISIBLE(val3, false);
            SETTEXTVISIBLE(val2, false);
            SETTEXTVISIBLE(val1, false);
            // DD is the 3-bar average of typical price taken one bar back, and DD1 is DD one bar
            // further back. Example: typical prices of 99, 100 and 101 on the three bars before
            // the current one give DD = 100.
            FormulaData dailyPivot = REF(MA((H + L + C) / 3, 3), 1);
            dailyPivot.Name = "DD";
            dailyPivot.SetAttrs("Width2,ColorDarkGreen");
            FormulaData previousDailyPivot = REF(dailyPivot, 1);
            previousDailyPivot.Name = "DD1";
            previousDailyPivot.SetAttrs("Width2,ColorDarkGreen");
            // WD is built the same way as DD over 15 bars and is also lagged by one bar.
            FormulaData weeklyPivot = REF(MA((H + L + C) / 3, 15), 1);
            weeklyPivot.Name = "WD";
            weeklyPivot.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1. They bound the middle zone used
            // by DALDARA 22.
            FormulaData pivotMax = MAX(dailyPivot, previousDailyPivot);
            pivotMax.Name = "PLmx";
            FormulaData pivotMin = MIN(dailyPivot, previousDailyPivot);
            pivotMin.Name = "PLmn";
            SETTEXTVISIBLE(dailyPivot, false);
            SETTEXTVISIBLE(previousDailyPivot, false);
            SETTEXTVISIBLE(weeklyPivot, false);
            // One brush fills between DD and DD1 on bars where DD is higher and the other where it
            // is lower; bars where the two are equal get neither fill.
            FormulaData pivotUpFill = FILLRGN((dailyPivot > previousDailyPivot), dailyPivot, previousDailyPivot);
            pivotUpFill.SetAttrs("Brush#5000FF00");
            FormulaData pivotDownFill = FILLRGN((dailyPivot < previousDailyPivot), dailyPivot, previousDailyPivot);
            pivotDownFill.SetAttrs("Brush#80008000");
            // R carries the bar's volume with a sign. It is positive only when the close is
            // strictly above the previous close, so an unchanged close counts as negative volume.
            FormulaData signedVolume = IF((C > REF(C, 1)), V, -V);
            signedVolume.Name = "R";
            // Each VZO is 100 times the EMA of R over the EMA of V with the same period. With
            // positive volume it lies between -100 and 100: if every close over the window rises
            // it is 100, and if every close falls or stays unchanged it is -100. The periods step
            // by 4, from 4 here up to 80 for VZO20.
            FormulaData vzo1 = 100 * (EMA(signedVolume, 4) / EMA(V, 4));
            vzo1.Name = "VZO1";
            FormulaData vzo2 = 100 * (EMA(signedVolume, 8) / EMA(V, 8));
            vzo2.Name = "VZO2";
            FormulaData vzo3 = 100 * (EMA(signedVolume, 12) / EMA(V, 12));
            vzo3.Name = "VZO3";
            FormulaData vzo4 = 100 * (EMA(signedVolume, 16) / EMA(V, 16));
            vzo4.Name = "VZO4";
            FormulaData vzo5 = 100 * (EMA(signedVolume, 20) / EMA(V, 20));
            vzo5.Name = "VZO5";
            FormulaData vzo6 = 100 * (EMA(signedVolume, 24) / EMA(V, 24));
            vzo6.Name = "VZO6";
            FormulaData vzo7 = 100 * (EMA(signedVolume, 28) / EMA(V, 28));
            vzo7.Name = "VZO7";
            FormulaData vzo8 = 100 * (EMA(signedVolume, 32) / EMA(V, 32));
            vzo8.Name = "VZO8";
            FormulaData vzo9 = 100 * (EMA(signedVolume, 36) / EMA(V, 36));
            vzo9.Name = "VZO9";
            FormulaData vzo10 = 100 * (EMA(signedVolume, 40) / EMA(V, 40));
            vzo10.Name = "VZO10";
            FormulaData vzo11 = 100 * (EMA(signedVolume, 44) / EMA(V, 44));
            vzo11.Name = "VZO11";
            FormulaData vzo12 = 100 * (EMA(signedVolume, 48) / EMA(V, 48));
            vzo12.Name = "VZO12";
            FormulaData vzo13 = 100 * (EMA(signedVolume, 52) / EMA(V, 52));
            vzo13.Name = "VZO13";
            FormulaData vzo14 = 100 * (EMA(signedVolume, 56) / EMA(V, 56));
            vzo14.Name = "VZO14";
            FormulaData vzo15 = 100 * (EMA(signedVolume, 60) / EMA(V, 60));
            vzo15.Name = "VZO15";
            FormulaData vzo16 = 100 * (EMA(signedVolume, 64) / EMA(V, 64));
            vzo16.Name = "VZO16";
            FormulaData vzo17 = 100 * (EMA(signedVolume, 68) / EMA(V, 68));
            vzo17.Name = "VZO17";
            FormulaData vzo18 = 100 * (EMA(signedVolume, 72) / EMA(V, 72));
            vzo18.Name = "VZO18";
            FormulaData vzo19 = 100 * (EMA(signedVolume, 76) / EMA(V, 76));
            vzo19.Name = "VZO19";
            FormulaData vzo20 = 100 * (EMA(signedVolume, 80) / EMA(V, 80));
            vzo20.Name = "VZO20";
            // A1 to A20 are 1 where the matching oscillator is at or above zero and 0 where it is
            // below; an oscillator of exactly 0 counts as 1.
            FormulaData above1 = IF((vzo1 >= 0), 1, 0);
            above1.Name = "A1";
            FormulaData above2 = IF((vzo2 >= 0), 1, 0);
            above2.Name = "A2";
            FormulaData above3 = IF((vzo3 >= 0), 1, 0);
            above3.Name = "A3";
            FormulaData above4 = IF((vzo4 >= 0), 1, 0);
            above4.Name = "A4";
            FormulaData above5 = IF((vzo5 >= 0), 1, 0);
            above5.Name = "A5";
            FormulaData above6 = IF((vzo6 >= 0), 1, 0);
            above6.Name = "A6";
            FormulaData above7 = IF((vzo7 >= 0), 1, 0);
            above7.Name = "A7";
            FormulaData above8 = IF((vzo8 >= 0), 1, 0);
            above8.Name = "A8";
            FormulaData above9 = IF((vzo9 >= 0), 1, 0);
            above9.Name = "A9";
            FormulaData above10 = IF((vzo10 >= 0), 1, 0);
            above10.Name = "A10";
            FormulaData above11 = IF((vzo11 >= 0), 1, 0);
            above11.Name = "A11";
            FormulaData above12 = IF((vzo12 >= 0), 1, 0);
            above12.Name = "A12";
            FormulaData above13 = IF((vzo13 >= 0), 1, 0);
            above13.Name = "A13";
            FormulaData above14 = IF((vzo14 >= 0), 1, 0);
            above14.Name = "A14";
            FormulaData above15 = IF((vzo15 >= 0), 1, 0);
            above15.Name = "A15";
            FormulaData above16 = IF((vzo16 >= 0), 1, 0);
            above16.Name = "A16";
            FormulaData above17 = IF((vzo17 >= 0), 1, 0);
            above17.Name = "A17";
            FormulaData above18 = IF((vzo18 >= 0), 1, 0);
            above18.Name = "A18";
            FormulaData above19 = IF((vzo19 >= 0), 1, 0);
            above19.Name = "A19";
            FormulaData above20 = IF((vzo20 >= 0), 1, 0);
            above20.Name = "A20";
            // The variable is reused for a count of oscillators at or above zero, so it ranges
            // from 0 to 20. val1 to val7 were built from the earlier ordering score before this
            // assignment and keep that score. Every later use of total, including REF(total, 1) in
            // the markers, sees the count instead. Example: if 13 oscillators are at or above zero
            // on this bar and 11 were on the previous bar, DALDARA = 1 draws a blue marker.
            total = (((((((((((((((((((above1 + above2) + above3) + above4) + above5) + above6) + above7) + above8) + above9) + above10) + above11) + above12) + above13) + above14) + above15) + above16) + above17) + above18) + above19) + above20);
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");
            // TotalA follows the second assignment, so it is a 5-bar average of the oscillator
            // count; counts of 10, 12, 14, 16 and 18 give 14.
            FormulaData totalAverage = MA(total, 5);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are complements on every bar that has a previous close, so each
            // marker pair below splits bars between a white-brush and a filled-brush series. An
            // unchanged close counts as up here, unlike in R.
            FormulaData closeUp = CLOSE >= REF(CLOSE, 1);
            closeUp.Name = "Closeup";
            FormulaData closeDown = CLOSE < REF(CLOSE, 1);
            closeDown.Name = "CloseDn";
            // DALDARA picks the rule for markers 1 to 4. A value of 1 compares the positive-oscillator
            // count with the previous bar's count. Values 2 to 21 test a single oscillator flag,
            // aboveN with N = DALDARA - 1. For example, DALDARA = 5 tests above4, the 16-period
            // oscillator. Any other DALDARA value leaves all four series at NaN, so nothing is drawn.
            // The nested IF stops at the first match, but the DALDARA equality tests are mutually
            // exclusive, so at most one branch can apply.
            FormulaData marker1 = IF(((FormulaData)(DALDARA == 1) & (total < REF(total, 1))) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 2) & (above1 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 3) & (above2 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 4) & (above3 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 5) & (above4 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 6) & (above5 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 7) & (above6 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 8) & (above7 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 9) & (above8 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 10) & (above9 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 11) & (above10 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 12) & (above11 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 13) & (above12 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 14) & (above13 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 15) & (above14 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 16) & (above15 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 17) & (above16 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 18) & (above17 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 19) & (above18 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 20) & (above19 == 0)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 21) & (above20 == 0)) & closeUp, STOCK, Double.NaN)))))))))))))))))))));
            // AA1 and AA2 share a dark red outline and differ in brush: white for a rising or
            // unchanged close and dark red for a falling one.
            marker1.Name = "AA1";
            marker1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Example with DALDARA = 3: if VZO2 is below zero, so A2 = 0, and the close falls, the
            // third branch matches and AA2 draws the bar, while AA1 stays NaN because closeUp is
            // false.
            FormulaData marker2 = IF(((FormulaData)(DALDARA == 1) & (total < REF(total, 1))) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 2) & (above1 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 3) & (above2 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 4) & (above3 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 5) & (above4 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 6) & (above5 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 7) & (above6 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 8) & (above7 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 9) & (above8 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 10) & (above9 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 11) & (above10 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 12) & (above11 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 13) & (above12 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 14) & (above13 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 15) & (above14 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 16) & (above15 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 17) & (above16 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 18) & (above17 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 19) & (above18 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 20) & (above19 == 0)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 21) & (above20 == 0)) & closeDown, STOCK, Double.NaN)))))))))))))))))))));
            marker2.Name = "AA2";
            marker2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 are the blue counterparts and fire exactly where AA1 and AA2 do not: for
            // DALDARA = 1 a count at or above the previous bar's, and otherwise the chosen flag
            // equal to 1. Together the four series give each bar exactly one marker for DALDARA 1
            // to 21 wherever the inputs are defined.
            FormulaData marker3 = IF(((FormulaData)(DALDARA == 1) & (total >= REF(total, 1))) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 2) & (above1 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 3) & (above2 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 4) & (above3 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 5) & (above4 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 6) & (above5 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 7) & (above6 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 8) & (above7 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 9) & (above8 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 10) & (above9 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 11) & (above10 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 12) & (above11 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 13) & (above12 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 14) & (above13 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 15) & (above14 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 16) & (above15 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 17) & (above16 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 18) & (above17 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 19) & (above18 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 20) & (above19 == 1)) & closeUp, STOCK, IF(((FormulaData)(DALDARA == 21) & (above20 == 1)) & closeUp, STOCK, Double.NaN)))))))))))))))))))));
            marker3.Name = "AA3";
            marker3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData marker4 = IF(((FormulaData)(DALDARA == 1) & (total >= REF(total, 1))) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 2) & (above1 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 3) & (above2 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 4) & (above3 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 5) & (above4 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 6) & (above5 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 7) & (above6 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 8) & (above7 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 9) & (above8 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 10) & (above9 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 11) & (above10 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 12) & (above11 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 13) & (above12 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 14) & (above13 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 15) & (above14 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 16) & (above15 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 17) & (above16 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 18) & (above17 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 19) & (above18 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 20) & (above19 == 1)) & closeDown, STOCK, IF(((FormulaData)(DALDARA == 21) & (above20 == 1)) & closeDown, STOCK, Double.NaN)))))))))))))))))))));
            marker4.Name = "AA4";
            marker4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 splits the close into three zones around the two pivot values. A close
            // exactly on PLmn, below PLmx, is gold. When PLmn equals PLmx, a close equal to them
            // falls under the >= PLmx rule.
            FormulaData marker5 = IF(((FormulaData)(DALDARA == 22) & (CLOSE < pivotMin)) & closeUp, STOCK, Double.NaN);
            marker5.Name = "AA5";
            marker5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData marker6 = IF(((FormulaData)(DALDARA == 22) & (CLOSE < pivotMin)) & closeDown, STOCK, Double.NaN);
            marker6.Name = "AA6";
            marker6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue markers show a close at or above PLmx; with the example values, a rising close
            // of 101 draws AA7.
            FormulaData marker7 = IF(((FormulaData)(DALDARA == 22) & (CLOSE >= pivotMax)) & closeUp, STOCK, Double.NaN);
            marker7.Name = "AA7";
            marker7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData marker8 = IF(((FormulaData)(DALDARA == 22) & (CLOSE >= pivotMax)) & closeDown, STOCK, Double.NaN);
            marker8.Name = "AA8";
            marker8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold markers cover the zone from PLmn up to just below PLmx. With the example values
            // a close of 100 draws AA9 if it rose and AA10 if it fell. The three zones do not
            // overlap, so each bar gets exactly one of the six series.
            FormulaData marker9 = IF((((FormulaData)(DALDARA == 22) & (CLOSE >= pivotMin)) & (CLOSE < pivotMax)) & closeUp, STOCK, Double.NaN);
            marker9.Name = "AA9";
            marker9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData marker10 = IF((((FormulaData)(DALDARA == 22) & (CLOSE >= pivotMin)) & (CLOSE < pivotMax)) & closeDown, STOCK, Double.NaN);
            marker10.Name = "AA10";
            marker10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three zones as DALDARA 22, with the lower and upper of Tenkan and
            // Kijun in place of the two pivot values. The same rule holds for a close exactly
            // equal to MnTK.
            FormulaData marker11 = IF(((FormulaData)(DALDARA == 23) & (CLOSE < minTenkanKijun)) & closeUp, STOCK, Double.NaN);
            marker11.Name = "AA11";
            marker11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData marker12 = IF(((FormulaData)(DALDARA == 23) & (CLOSE < minTenkanKijun)) & closeDown, STOCK, Double.NaN);
            marker12.Name = "AA12";
            marker12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData marker13 = IF(((FormulaData)(DALDARA == 23) & (CLOSE >= maxTenkanKijun)) & closeUp, STOCK, Double.NaN);
            marker13.Name = "AA13";
            marker13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData marker14 = IF(((FormulaData)(DALDARA == 23) & (CLOSE >= maxTenkanKijun)) & closeDown, STOCK, Double.NaN);
            marker14.Name = "AA14";
            marker14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData marker15 = IF((((FormulaData)(DALDARA == 23) & (CLOSE >= minTenkanKijun)) & (CLOSE < maxTenkanKijun)) & closeUp, STOCK, Double.NaN);
            marker15.Name = "AA15";
            marker15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData marker16 = IF((((FormulaData)(DALDARA == 23) & (CLOSE >= minTenkanKijun)) & (CLOSE < maxTenkanKijun)) & closeDown, STOCK, Double.NaN);
            marker16.Name = "AA16";
            marker16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text display is turned off for all sixteen marker series; the marked bars stay in
            // the package.
            SETTEXTVISIBLE(marker1, false);
            SETTEXTVISIBLE(marker2, false);
            SETTEXTVISIBLE(marker3, false);
            SETTEXTVISIBLE(marker4, false);
            SETTEXTVISIBLE(marker5, false);
            SETTEXTVISIBLE(marker6, false);
            SETTEXTVISIBLE(marker7, false);
            SETTEXTVISIBLE(marker8, false);
            SETTEXTVISIBLE(marker9, false);
            SETTEXTVISIBLE(marker10, false);
            SETTEXTVISIBLE(marker11, false);
            SETTEXTVISIBLE(marker12, false);
            SETTEXTVISIBLE(marker13, false);
            SETTEXTVISIBLE(marker14, false);
            SETTEXTVISIBLE(marker15, false);
            SETTEXTVISIBLE(marker16, false);
            // Only the series in this array are returned: the bands, the seven Val lines and their
            // fills, the pivot lines and fills, the twenty oscillator flags and the sixteen marker
            // series. Other series built above, such as Tenkan, Kijun and both totals, reach the
            // chart only through these.
            return new FormulaPackage(new FormulaData[] { midLine, upperBand1, lowerBand1, upperBand2, lowerBand2,
                val7, val6, val5, val4, val3, val2, val1,
                fill1, fill2, fill3, fill4, fill5, fill6,
                dailyPivot, previousDailyPivot, weeklyPivot, pivotUpFill, pivotDownFill,
                above1, above2, above3, above4, above5, above6, above7, above8, above9, above10,
                above11, above12, above13, above14, above15, above16, above17, above18, above19, above20,
                marker1, marker2, marker3, marker4, marker5, marker6, marker7, marker8,
                marker9, marker10, marker11, marker12, marker13, marker14, marker15, marker16 }, "");
        }
        /// <summary>
        /// LongName returns the fixed display name "Clouds", whatever the parameter values.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        /// <summary>
        /// Description returns a constant string and takes nothing from the parameters.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
