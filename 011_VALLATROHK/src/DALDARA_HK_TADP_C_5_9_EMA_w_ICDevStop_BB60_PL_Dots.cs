/*
 * Builds a price-chart overlay from one bar series in a single pass of Run. It draws a lagged
 * typical-price average with two pairs of deviation bands, seven stacked range levels with fills,
 * short pivot lines with fills, and optional coloured price bars. A ranking score from -10 to 10
 * orders close against Tenkan, Kijun and two Senkou lines, and it decides per bar whether the
 * seven levels hang below recent highs or sit above recent lows. A second score from -3 to 3
 * compares close with 5- and 9-bar EMAs and replaces the first in TOTAL only after the levels are
 * built, so the levels and the bar colours read different scores. DALDARA picks one of four
 * bar-colouring rules. Run reads its inputs from public fields that share their names with the
 * parameters the constructor registers.
 */
namespace VALLATRO.HK
{
    /// <summary>
    /// Derives from FormulaBase and overrides Run, LongName and Description; the attribute files it
    /// under the "HK" category. Its only state is the seven public double fields, which Run reads
    /// but never writes.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_TADP_C_5_9_EMA_w_ICDevStop_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Bar count for both the moving average behind MID and the population standard deviation
        /// of close that sets the band width; with 60, each uses the last 60 bars.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on that deviation for the inner pair HL/LL; at 1 the inner bands sit exactly
        /// one deviation above and below MID.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2/LL2; with PZ1 at 1 and PZ2 at 2 the outer bands are
        /// twice as far from MID as the inner ones.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for Tenkan, the midpoint of the highest high and lowest low over this many bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, also the number of bars both Senkou lines are shifted back with REF,
        /// and half of SenkouB's own window; with 26, SenkouB spans 52 bars and is taken from 26
        /// bars back.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule. Every AA series tests DALDARA against 1, 2, 3 or 4, so
        /// any other value, such as 0, leaves all 28 AA series NaN on every bar.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven tunable inputs. Their name strings match the fields above letter for
        /// letter apart from case (Pz1 for PZ1). In each call the first numeric string lies between
        /// the next two, for example BBN 60 within 10 and 100, and DALDARA 1 within 0 and 4.
        /// </summary>
        public DALDARA_HK_TADP_C_5_9_EMA_w_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("Pz1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("Pz2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("DALDARA", "1", "0", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before anything else; every price reference that follows (H, L, C, CLOSE,
            // STOCK) is a member inherited from FormulaBase, and this provider is what Run was
            // handed.
            this.DataProvider = DP;
            // Average of the typical price (H+L+C)/3 over BBN bars, read from the previous bar by
            // REF(...,1), so the current bar's prices don't move MID. For example, typical prices
            // 99, 100 and 101 averaged over 3 bars give 100, which shows up one bar later.
            JalveVel.Edge.Scripting.FormulaData MID = REF(MA(((H + L) + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The inner upper band adds PZ1 times the BBN-bar STDP of close to MID. With MID 100,
            // STDP 2 and PZ1 1, HL is 102 and LL below is 98.
            JalveVel.Edge.Scripting.FormulaData HL = MID + PZ1 * STDP(CLOSE,BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData LL = MID - PZ1 * STDP(CLOSE,BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // The outer pair uses PZ2 in the same way; with the numbers above and PZ2 at 2, HL2 is
            // 104 and LL2 is 96.
            JalveVel.Edge.Scripting.FormulaData HL2 = MID + PZ2 * STDP(CLOSE,BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData LL2 = MID - PZ2 * STDP(CLOSE,BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Text for the five band lines is switched off; the lines themselves still go out in
            // the returned package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the TENKANPERIOD-bar range: with a 9-bar high of 110 and a low of 100,
            // Tenkan is 105. It feeds the ranking as SMA2 and, together with Kijun, the MNTK/MXTK
            // pair used by DALDARA 4.
            JalveVel.Edge.Scripting.FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars; it becomes SMA3 in the ranking.
            JalveVel.Edge.Scripting.FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            JalveVel.Edge.Scripting.FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");
            // SenkouA is the Tenkan/Kijun average as it stood KIJUNPERIOD bars earlier. If Tenkan
            // was 105 and Kijun 101 back then, today's SenkouA is 103.
            JalveVel.Edge.Scripting.FormulaData PRCSENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            PRCSENKOUA.Name = "SenkouA";
            PRCSENKOUA.SetAttrs("colorBlue");
            // SenkouB is the midpoint of a high/low range twice the Kijun window, shifted back by
            // KIJUNPERIOD; with 26, it is the 52-bar midpoint as of 26 bars ago.
            JalveVel.Edge.Scripting.FormulaData PRCSENKOUB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            PRCSENKOUB.Name = "SenkouB";
            PRCSENKOUB.SetAttrs("Colorred");
            // Lower and upper of Tenkan and Kijun on each bar. DALDARA 4 colours bars against the
            // gap between them, and when Tenkan equals Kijun both hold the same value.
            JalveVel.Edge.Scripting.FormulaData MNTK = MIN(TENKAN, KIJUN);
            MNTK.Name = "MnTK";
            JalveVel.Edge.Scripting.FormulaData MXTK = MAX(TENKAN, KIJUN);
            MXTK.Name = "MxTK";
            JalveVel.Edge.Scripting.FormulaData BLTK = (TENKAN >= KIJUN);
            BLTK.Name = "BLTK";
            JalveVel.Edge.Scripting.FormulaData BRTK = (TENKAN < KIJUN);
            BRTK.Name = "BRTK";
            // The five ranked series are SMA1 close, SMA2 Tenkan, SMA3 Kijun, SMA4 SenkouA and
            // SMA5 SenkouB; every chain below refers to them by these numbers.
            JalveVel.Edge.Scripting.FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            JalveVel.Edge.Scripting.FormulaData SMA2 = TENKAN.Clone();
            SMA2.Name = "SMA2";
            JalveVel.Edge.Scripting.FormulaData SMA3 = KIJUN.Clone();
            SMA3.Name = "SMA3";
            JalveVel.Edge.Scripting.FormulaData SMA4 = PRCSENKOUA.Clone();
            SMA4.Name = "SMA4";
            JalveVel.Edge.Scripting.FormulaData SMA5 = PRCSENKOUB.Clone();
            SMA5.Name = "SMA5";
            // Each ranking test is a strict chain through all five series, and its IF yields the
            // weight or 0. Weights run from 10 for close > Tenkan > Kijun > SenkouA > SenkouB down
            // to -10 for its exact reverse. Because every comparison is strict, a tie between any
            // two of the five fails every chain, and that bar scores 0.
            JalveVel.Edge.Scripting.FormulaData P10 = IF((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5), 10, 0);
            P10.Name = "P10";
            // Weight 9 covers the P10 order with one neighbouring pair swapped. CON9A swaps the
            // two Senkou lines, CON9B swaps Tenkan and Kijun, CON9C swaps close and Tenkan, and
            // CON9D swaps Kijun and SenkouA.
            JalveVel.Edge.Scripting.FormulaData CON9A = IF((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4), 9, 0);
            CON9A.Name = "Con9A";
            JalveVel.Edge.Scripting.FormulaData CON9B = IF((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5), 9, 0);
            CON9B.Name = "Con9B";
            JalveVel.Edge.Scripting.FormulaData CON9C = IF((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5), 9, 0);
            CON9C.Name = "Con9C";
            JalveVel.Edge.Scripting.FormulaData CON9D = IF((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5), 9, 0);
            CON9D.Name = "Con9D";
            // Two different strict chains can't hold on the same bar, so adding a group's IF
            // results gives its weight or 0 as long as its chains differ. For example, close >
            // Tenkan > Kijun > SenkouB > SenkouA matches only CON9A, so P9 is 9.
            JalveVel.Edge.Scripting.FormulaData P9 = ((CON9A + CON9B) + CON9C) + CON9D;
            P9.Name = "P9";
            // Each weight-8 chain is the P10 order with two separate neighbouring pairs swapped.
            // CON8A swaps Tenkan/Kijun and the Senkou pair, CON8B swaps close/Tenkan and the
            // Senkou pair, and CON8C swaps close/Tenkan and Kijun/SenkouA.
            JalveVel.Edge.Scripting.FormulaData CON8A = IF((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4), 8, 0);
            CON8A.Name = "Con8A";
            JalveVel.Edge.Scripting.FormulaData CON8B = IF((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4), 8, 0);
            CON8B.Name = "Con8B";
            JalveVel.Edge.Scripting.FormulaData CON8C = IF((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5), 8, 0);
            CON8C.Name = "Con8C";
            JalveVel.Edge.Scripting.FormulaData P8 = (CON8A + CON8B) + CON8C;
            P8.Name = "P8";
            // From here on the chains are listed case by case. CON7A, for instance, holds when
            // close > Tenkan > SenkouB > Kijun > SenkouA, with SenkouB moved up two places.
            JalveVel.Edge.Scripting.FormulaData CON7A = IF((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4), 7, 0);
            CON7A.Name = "Con7A";
            JalveVel.Edge.Scripting.FormulaData CON7B = IF((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5), 7, 0);
            CON7B.Name = "Con7B";
            JalveVel.Edge.Scripting.FormulaData CON7C = IF((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5), 7, 0);
            CON7C.Name = "Con7C";
            JalveVel.Edge.Scripting.FormulaData CON7D = IF((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3), 7, 0);
            CON7D.Name = "Con7D";
            JalveVel.Edge.Scripting.FormulaData CON7E = IF((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5), 7, 0);
            CON7E.Name = "Con7E";
            JalveVel.Edge.Scripting.FormulaData CON7F = IF((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5), 7, 0);
            CON7F.Name = "Con7F";
            JalveVel.Edge.Scripting.FormulaData P7 = CON7A + CON7B + CON7C + CON7D + CON7E + CON7F;
            P7.Name = "P7";
            // CON6A holds for Tenkan > close > SenkouB > Kijun > SenkouA; on such a bar P6 is 6
            // and every other group is 0.
            JalveVel.Edge.Scripting.FormulaData CON6A = IF((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4), 6, 0);
            CON6A.Name = "Con6A";
            JalveVel.Edge.Scripting.FormulaData CON6B = IF((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4), 6, 0);
            CON6B.Name = "Con6B";
            JalveVel.Edge.Scripting.FormulaData CON6C = IF((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4), 6, 0);
            CON6C.Name = "Con6C";
            JalveVel.Edge.Scripting.FormulaData CON6D = IF((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5), 6, 0);
            CON6D.Name = "Con6D";
            JalveVel.Edge.Scripting.FormulaData CON6E = IF((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3), 6, 0);
            CON6E.Name = "Con6E";
            JalveVel.Edge.Scripting.FormulaData CON6F = IF((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5), 6, 0);
            CON6F.Name = "Con6F";
            JalveVel.Edge.Scripting.FormulaData CON6G = IF((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3), 6, 0);
            CON6G.Name = "Con6G";
            JalveVel.Edge.Scripting.FormulaData P6 = CON6A + CON6B + CON6C + CON6D + CON6E + CON6F + CON6G;
            P6.Name = "P6";
            // CON5A holds for close > Kijun > SenkouB > Tenkan > SenkouA.
            JalveVel.Edge.Scripting.FormulaData CON5A = IF((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4), 5, 0);
            CON5A.Name = "Con5A";
            JalveVel.Edge.Scripting.FormulaData CON5B = IF((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4), 5, 0);
            CON5B.Name = "Con5B";
            JalveVel.Edge.Scripting.FormulaData CON5C = IF((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3), 5, 0);
            CON5C.Name = "Con5C";
            JalveVel.Edge.Scripting.FormulaData CON5D = IF((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5), 5, 0);
            CON5D.Name = "Con5D";
            JalveVel.Edge.Scripting.FormulaData CON5E = IF((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3), 5, 0);
            CON5E.Name = "Con5E";
            JalveVel.Edge.Scripting.FormulaData CON5F = IF((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5), 5, 0);
            CON5F.Name = "Con5F";
            JalveVel.Edge.Scripting.FormulaData P5 = CON5A + CON5B + CON5C + CON5D + CON5E + CON5F;
            P5.Name = "P5";
            // CON4A holds for close > SenkouB > Tenkan > Kijun > SenkouA, which is the P10 order
            // with SenkouB moved from last to second.
            JalveVel.Edge.Scripting.FormulaData CON4A = IF((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA4), 4, 0);
            CON4A.Name = "Con4A";
            JalveVel.Edge.Scripting.FormulaData CON4B = IF((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2), 4, 0);
            CON4B.Name = "Con4B";
            JalveVel.Edge.Scripting.FormulaData CON4C = IF((((SMA2 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5), 4, 0);
            CON4C.Name = "Con4C";
            JalveVel.Edge.Scripting.FormulaData CON4D = IF((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5), 4, 0);
            CON4D.Name = "Con4D";
            JalveVel.Edge.Scripting.FormulaData P4 = (((CON4A + CON4B) + CON4C) + CON4D);
            P4.Name = "P4";
            // CON3A holds for close > SenkouB > Kijun > Tenkan > SenkouA.
            JalveVel.Edge.Scripting.FormulaData CON3A = IF((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4), 3, 0);
            CON3A.Name = "Con3A";
            JalveVel.Edge.Scripting.FormulaData CON3B = IF((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4), 3, 0);
            CON3B.Name = "Con3B";
            JalveVel.Edge.Scripting.FormulaData CON3C = IF((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3), 3, 0);
            CON3C.Name = "Con3C";
            JalveVel.Edge.Scripting.FormulaData CON3D = IF((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2), 3, 0);
            CON3D.Name = "Con3D";
            JalveVel.Edge.Scripting.FormulaData CON3E = IF((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5), 3, 0);
            CON3E.Name = "Con3E";
            JalveVel.Edge.Scripting.FormulaData CON3F = IF((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA2), 3, 0);
            CON3F.Name = "Con3F";
            JalveVel.Edge.Scripting.FormulaData CON3G = IF((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3), 3, 0);
            CON3G.Name = "Con3G";
            JalveVel.Edge.Scripting.FormulaData CON3H = IF((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5), 3, 0);
            CON3H.Name = "Con3H";
            JalveVel.Edge.Scripting.FormulaData CON3I = IF((((SMA4 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5), 3, 0);
            CON3I.Name = "Con3I";
            JalveVel.Edge.Scripting.FormulaData CON3J = IF((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5), 3, 0);
            CON3J.Name = "Con3J";
            JalveVel.Edge.Scripting.FormulaData P3 = CON3A + CON3B + CON3C + CON3D + CON3E + CON3F + CON3G + CON3H + CON3I + CON3J;
            P3.Name = "P3";
            // CON2A holds for Tenkan > SenkouB > close > Kijun > SenkouA.
            JalveVel.Edge.Scripting.FormulaData CON2A = IF((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4), 2, 0);
            CON2A.Name = "Con2A";
            JalveVel.Edge.Scripting.FormulaData CON2B = IF((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4), 2, 0);
            CON2B.Name = "Con2B";
            JalveVel.Edge.Scripting.FormulaData CON2C = IF((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2), 2, 0);
            CON2C.Name = "Con2C";
            JalveVel.Edge.Scripting.FormulaData CON2D = IF((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3), 2, 0);
            CON2D.Name = "Con2D";
            JalveVel.Edge.Scripting.FormulaData CON2E = IF((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5), 2, 0);
            CON2E.Name = "Con2E";
            JalveVel.Edge.Scripting.FormulaData CON2F = IF((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3), 2, 0);
            CON2F.Name = "Con2F";
            JalveVel.Edge.Scripting.FormulaData P2 = CON2A + CON2B + CON2C + CON2D + CON2E + CON2F;
            P2.Name = "P2";
            // Weight 1 is the lowest positive score. CON1A, for example, holds for Kijun > Tenkan
            // > SenkouB > close > SenkouA.
            JalveVel.Edge.Scripting.FormulaData CON1A = IF((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4), 1, 0);
            CON1A.Name = "Con1A";
            JalveVel.Edge.Scripting.FormulaData CON1B = IF((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2), 1, 0);
            CON1B.Name = "Con1B";
            JalveVel.Edge.Scripting.FormulaData CON1C = IF((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3), 1, 0);
            CON1C.Name = "Con1C";
            JalveVel.Edge.Scripting.FormulaData CON1D = IF((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2), 1, 0);
            CON1D.Name = "Con1D";
            JalveVel.Edge.Scripting.FormulaData CON1E = IF((((SMA1 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3), 1, 0);
            CON1E.Name = "Con1E";
            JalveVel.Edge.Scripting.FormulaData CON1F = IF((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2), 1, 0);
            CON1F.Name = "Con1F";
            JalveVel.Edge.Scripting.FormulaData CON1G = IF((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA5), 1, 0);
            CON1G.Name = "Con1G";
            JalveVel.Edge.Scripting.FormulaData CON1H = IF((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3), 1, 0);
            CON1H.Name = "Con1H";
            JalveVel.Edge.Scripting.FormulaData CON1I = IF((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5), 1, 0);
            CON1I.Name = "Con1I";
            JalveVel.Edge.Scripting.FormulaData CON1J = IF((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5), 1, 0);
            CON1J.Name = "Con1J";
            JalveVel.Edge.Scripting.FormulaData P1 = CON1A + CON1B + CON1C + CON1D + CON1E + CON1F + CON1G + CON1H + CON1I + CON1J;
            P1.Name = "P1";
            // Negative weights start here. Each negative group has as many chains as its positive
            // counterpart: one at ±10, four at ±9 and ±4, three at ±8, six at ±7, ±5 and ±2, seven
            // at ±6, and ten at ±3 and ±1.
            JalveVel.Edge.Scripting.FormulaData CONM1A = IF((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4), -1, 0);
            CONM1A.Name = "ConM1A";
            JalveVel.Edge.Scripting.FormulaData CONM1B = IF((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4), -1, 0);
            CONM1B.Name = "ConM1B";
            JalveVel.Edge.Scripting.FormulaData CONM1C = IF((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4), -1, 0);
            CONM1C.Name = "ConM1C";
            JalveVel.Edge.Scripting.FormulaData CONM1D = IF((((SMA5 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3), -1, 0);
            CONM1D.Name = "ConM1D";
            JalveVel.Edge.Scripting.FormulaData CONM1E = IF((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1), -1, 0);
            CONM1E.Name = "ConM1E";
            JalveVel.Edge.Scripting.FormulaData CONM1F = IF((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA1), -1, 0);
            CONM1F.Name = "ConM1F";
            JalveVel.Edge.Scripting.FormulaData CONM1G = IF((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3), -1, 0);
            CONM1G.Name = "ConM1G";
            JalveVel.Edge.Scripting.FormulaData CONM1H = IF((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1), -1, 0);
            CONM1H.Name = "ConM1H";
            JalveVel.Edge.Scripting.FormulaData CONM1I = IF((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2), -1, 0);
            CONM1I.Name = "ConM1I";
            JalveVel.Edge.Scripting.FormulaData CONM1J = IF((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3), -1, 0);
            CONM1J.Name = "ConM1J";
            JalveVel.Edge.Scripting.FormulaData M1 = CONM1A + CONM1B + CONM1C + CONM1D + CONM1E + CONM1F + CONM1G + CONM1H + CONM1I + CONM1J;
            M1.Name = "M1";
            JalveVel.Edge.Scripting.FormulaData CONM2A = IF((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3), -2, 0);
            CONM2A.Name = "ConM2A";
            JalveVel.Edge.Scripting.FormulaData CONM2B = IF((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4), -2, 0);
            CONM2B.Name = "ConM2B";
            JalveVel.Edge.Scripting.FormulaData CONM2C = IF((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1), -2, 0);
            CONM2C.Name = "ConM2C";
            JalveVel.Edge.Scripting.FormulaData CONM2D = IF((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3), -2, 0);
            CONM2D.Name = "ConM2D";
            JalveVel.Edge.Scripting.FormulaData CONM2E = IF((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2), -2, 0);
            CONM2E.Name = "ConM2E";
            JalveVel.Edge.Scripting.FormulaData CONM2F = IF((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2), -2, 0);
            CONM2F.Name = "ConM2F";
            JalveVel.Edge.Scripting.FormulaData M2 = CONM2A + CONM2B + CONM2C + CONM2D + CONM2E + CONM2F;
            M2.Name = "M2";
            JalveVel.Edge.Scripting.FormulaData CONM3A = IF((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA4), -3, 0);
            CONM3A.Name = "ConM3A";
            JalveVel.Edge.Scripting.FormulaData CONM3B = IF((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4), -3, 0);
            CONM3B.Name = "ConM3B";
            JalveVel.Edge.Scripting.FormulaData CONM3C = IF((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2), -3, 0);
            CONM3C.Name = "ConM3C";
            JalveVel.Edge.Scripting.FormulaData CONM3D = IF((((SMA2 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1), -3, 0);
            CONM3D.Name = "ConM3D";
            JalveVel.Edge.Scripting.FormulaData CONM3E = IF((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2), -3, 0);
            CONM3E.Name = "ConM3E";
            JalveVel.Edge.Scripting.FormulaData CONM3F = IF((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3), -3, 0);
            CONM3F.Name = "ConM3F";
            JalveVel.Edge.Scripting.FormulaData CONM3G = IF((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1), -3, 0);
            CONM3G.Name = "ConM3G";
            JalveVel.Edge.Scripting.FormulaData CONM3H = IF((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1), -3, 0);
            CONM3H.Name = "ConM3H";
            JalveVel.Edge.Scripting.FormulaData CONM3I = IF((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3), -3, 0);
            CONM3I.Name = "ConM3I";
            JalveVel.Edge.Scripting.FormulaData CONM3J = IF((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1), -3, 0);
            CONM3J.Name = "ConM3J";
            JalveVel.Edge.Scripting.FormulaData M3 = CONM3A + CONM3B + CONM3C + CONM3D + CONM3E + CONM3F + CONM3G + CONM3H + CONM3I + CONM3J;
            M3.Name = "M3";
            JalveVel.Edge.Scripting.FormulaData CONM4A = IF((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4), -4, 0);
            CONM4A.Name = "ConM4A";
            JalveVel.Edge.Scripting.FormulaData CONM4B = IF((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA2), -4, 0);
            CONM4B.Name = "ConM4B";
            JalveVel.Edge.Scripting.FormulaData CONM4C = IF((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1), -4, 0);
            CONM4C.Name = "ConM4C";
            JalveVel.Edge.Scripting.FormulaData CONM4D = IF((((SMA4 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1), -4, 0);
            CONM4D.Name = "ConM4D";
            JalveVel.Edge.Scripting.FormulaData M4 = (((CONM4A + CONM4B) + CONM4C) + CONM4D);
            M4.Name = "M4";
            JalveVel.Edge.Scripting.FormulaData CONM5A = IF((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2), -5, 0);
            CONM5A.Name = "ConM5A";
            JalveVel.Edge.Scripting.FormulaData CONM5B = IF((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1), -5, 0);
            CONM5B.Name = "ConM5B";
            JalveVel.Edge.Scripting.FormulaData CONM5C = IF((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3), -5, 0);
            CONM5C.Name = "ConM5C";
            JalveVel.Edge.Scripting.FormulaData CONM5D = IF((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2), -5, 0);
            CONM5D.Name = "ConM5D";
            JalveVel.Edge.Scripting.FormulaData CONM5E = IF((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3), -5, 0);
            CONM5E.Name = "ConM5E";
            JalveVel.Edge.Scripting.FormulaData CONM5F = IF((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1), -5, 0);
            CONM5F.Name = "ConM5F";
            JalveVel.Edge.Scripting.FormulaData M5 = CONM5A + CONM5B + CONM5C + CONM5D + CONM5E + CONM5F;
            M5.Name = "M5";
            JalveVel.Edge.Scripting.FormulaData CONM6A = IF((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1), -6, 0);
            CONM6A.Name = "ConM6A";
            JalveVel.Edge.Scripting.FormulaData CONM6B = IF((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2), -6, 0);
            CONM6B.Name = "ConM6B";
            JalveVel.Edge.Scripting.FormulaData CONM6C = IF((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1), -6, 0);
            CONM6C.Name = "ConM6C";
            JalveVel.Edge.Scripting.FormulaData CONM6D = IF((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3), -6, 0);
            CONM6D.Name = "ConM6D";
            JalveVel.Edge.Scripting.FormulaData CONM6E = IF((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2), -6, 0);
            CONM6E.Name = "ConM6E";
            JalveVel.Edge.Scripting.FormulaData CONM6F = IF((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2), -6, 0);
            CONM6F.Name = "ConM6F";
            JalveVel.Edge.Scripting.FormulaData CONM6G = IF((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3), -6, 0);
            CONM6G.Name = "ConM6G";
            JalveVel.Edge.Scripting.FormulaData M6 = CONM6A + CONM6B + CONM6C + CONM6D + CONM6E + CONM6F + CONM6G;
            M6.Name = "M6";
            JalveVel.Edge.Scripting.FormulaData CONM7A = IF((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1), -7, 0);
            CONM7A.Name = "ConM7A";
            JalveVel.Edge.Scripting.FormulaData CONM7B = IF((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1), -7, 0);
            CONM7B.Name = "ConM7B";
            JalveVel.Edge.Scripting.FormulaData CONM7C = IF((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1), -7, 0);
            CONM7C.Name = "ConM7C";
            JalveVel.Edge.Scripting.FormulaData CONM7D = IF((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2), -7, 0);
            CONM7D.Name = "ConM7D";
            JalveVel.Edge.Scripting.FormulaData CONM7E = IF((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3), -7, 0);
            CONM7E.Name = "ConM7E";
            JalveVel.Edge.Scripting.FormulaData CONM7F = IF((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1), -7, 0);
            CONM7F.Name = "ConM7F";
            JalveVel.Edge.Scripting.FormulaData M7 = CONM7A + CONM7B + CONM7C + CONM7D + CONM7E + CONM7F;
            M7.Name = "M7";
            JalveVel.Edge.Scripting.FormulaData CONM8A = IF((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2), -8, 0);
            CONM8A.Name = "ConM8A";
            JalveVel.Edge.Scripting.FormulaData CONM8B = IF((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1), -8, 0);
            CONM8B.Name = "ConM8B";
            JalveVel.Edge.Scripting.FormulaData CONM8C = IF((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2), -8, 0);
            CONM8C.Name = "ConM8C";
            JalveVel.Edge.Scripting.FormulaData M8 = ((CONM8A + CONM8B) + CONM8C);
            M8.Name = "M8";
            // CONM9A, SenkouB > Kijun > SenkouA > Tenkan > close, is the exact reverse of CON9D.
            JalveVel.Edge.Scripting.FormulaData CONM9A = IF((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1), -9, 0);
            CONM9A.Name = "ConM9A";
            JalveVel.Edge.Scripting.FormulaData CONM9B = IF((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1), -9, 0);
            CONM9B.Name = "ConM9B";
            JalveVel.Edge.Scripting.FormulaData CONM9C = IF((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2), -9, 0);
            CONM9C.Name = "ConM9C";
            JalveVel.Edge.Scripting.FormulaData CONM9D = IF((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1), -9, 0);
            CONM9D.Name = "ConM9D";
            JalveVel.Edge.Scripting.FormulaData M9 = (((CONM9A + CONM9B) + CONM9C) + CONM9D);
            M9.Name = "M9";
            // The single -10 chain reverses P10: SenkouB > SenkouA > Kijun > Tenkan > close.
            JalveVel.Edge.Scripting.FormulaData M10 = IF((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1), -10, 0);
            M10.Name = "M10";
            // Sum of all twenty groups. When one chain matches, this is that chain's weight,
            // within -10 to 10; an ordering that no chain lists adds nothing and reads as 0, as a
            // tie does. TOTAL is later reassigned to the EMA phase score, but the VAL series below
            // take this ranking score before that happens.
            JalveVel.Edge.Scripting.FormulaData TOTAL = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData RT = REF(TOTAL, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Twenty-bar mean of the two-bar range, which is the higher high of this bar and the
            // previous one minus their lower low; for example, two-bar ranges that average 4 give
            // AVTR 4.
            JalveVel.Edge.Scripting.FormulaData AVTR = MA((HHV(H, 2.0) - LLV(L, 2.0)), 20);
            AVTR.Name = "AVTR";
            // Twenty-bar standard deviation of the same two-bar range; it sets the one-SD spacing
            // between the seven levels.
            JalveVel.Edge.Scripting.FormulaData SD = STD((HHV(H, 2.0) - LLV(L, 2.0)), 20);
            SD.Name = "SD";
            // Bull-side levels are the 20-bar highest of H - AVTR offset from -3 to +3 SD;
            // bear-side levels are the 20-bar lowest of L + AVTR offset from +3 to -3 SD. Holding
            // AVTR at 4 and SD at 1, a 20-bar high of 100 gives BLV7 through BLV1 as 93 to 99, and
            // a 20-bar low of 90 gives BRV7 through BRV1 as 97 down to 91. On both sides level 1
            // sits nearest the extreme and level 7 furthest from it.
            JalveVel.Edge.Scripting.FormulaData BLV7 = HHV(((H - AVTR) - 3 * SD), 20);
            BLV7.Name = "BLV7";
            JalveVel.Edge.Scripting.FormulaData BRV7 = LLV(((L + AVTR) + 3 * SD), 20);
            BRV7.Name = "BrV7";
            JalveVel.Edge.Scripting.FormulaData BLV6 = HHV(((H - AVTR) - 2 * SD), 20);
            BLV6.Name = "BLV6";
            JalveVel.Edge.Scripting.FormulaData BRV6 = LLV(((L + AVTR) + 2 * SD), 20);
            BRV6.Name = "BrV6";
            JalveVel.Edge.Scripting.FormulaData BLV5 = HHV((H - AVTR) - 1 * SD, 20);
            BLV5.Name = "BLV5";
            JalveVel.Edge.Scripting.FormulaData BRV5 = LLV((L + AVTR) + 1 * SD, 20);
            BRV5.Name = "BrV5";
            JalveVel.Edge.Scripting.FormulaData BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";
            JalveVel.Edge.Scripting.FormulaData BRV4 = LLV(L + AVTR, 20);
            BRV4.Name = "BrV4";
            JalveVel.Edge.Scripting.FormulaData BLV3 = HHV((H - AVTR) + 1 * SD, 20);
            BLV3.Name = "BLV3";
            JalveVel.Edge.Scripting.FormulaData BRV3 = LLV((L + AVTR) - 1 * SD, 20);
            BRV3.Name = "BrV3";
            JalveVel.Edge.Scripting.FormulaData BLV2 = HHV((H - AVTR) + 2 * SD, 20);
            BLV2.Name = "BLV2";
            JalveVel.Edge.Scripting.FormulaData BRV2 = LLV((L + AVTR) - 2 * SD, 20);
            BRV2.Name = "BrV2";
            JalveVel.Edge.Scripting.FormulaData BLV1 = HHV((H - AVTR) + 3 * SD, 20);
            BLV1.Name = "BLV1";
            JalveVel.Edge.Scripting.FormulaData BRV1 = LLV((L + AVTR) - 3 * SD, 20);
            BRV1.Name = "BrV1";
            // Each level takes the bull value while the ranking score is 0 or more and the bear
            // value when it is negative, so a tie or an unlisted ordering picks the bull side. The
            // choice is made per bar, so a plotted level jumps between the two sets whenever the
            // score changes sign.
            JalveVel.Edge.Scripting.FormulaData VAL7 = IF((TOTAL >= 0), BLV7, BRV7);
            VAL7.Name = "Val7";
            VAL7.SetAttrs("ColorBlack");
            JalveVel.Edge.Scripting.FormulaData VAL6 = IF((TOTAL >= 0), BLV6, BRV6);
            VAL6.Name = "Val6";
            VAL6.SetAttrs("ColorBlue");
            JalveVel.Edge.Scripting.FormulaData VAL5 = IF((TOTAL >= 0), BLV5, BRV5);
            VAL5.Name = "Val5";
            VAL5.SetAttrs("ColorCyan");
            JalveVel.Edge.Scripting.FormulaData VAL4 = IF((TOTAL >= 0), BLV4, BRV4);
            VAL4.Name = "Val4";
            VAL4.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData VAL3 = IF((TOTAL >= 0), BLV3, BRV3);
            VAL3.Name = "Val3";
            VAL3.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData VAL2 = IF((TOTAL >= 0), BLV2, BRV2);
            VAL2.Name = "Val2";
            VAL2.SetAttrs("ColorLime");
            JalveVel.Edge.Scripting.FormulaData VAL1 = IF((TOTAL >= 0), BLV1, BRV1);
            VAL1.Name = "Val1";
            VAL1.SetAttrs("ColorGold");
            // Six fills shade the gaps between neighbouring levels, from VAL1/VAL2 out to
            // VAL6/VAL7. The first argument is a per-bar condition (the DD fills below pass DD >
            // DD1), so the constant 1 fills on every bar.
            JalveVel.Edge.Scripting.FormulaData FLGD = FILLRGN(1, VAL1, VAL2);
            FLGD.SetAttrs("Brush#45FFD700");
            JalveVel.Edge.Scripting.FormulaData FLLG = FILLRGN(1, VAL2, VAL3);
            FLLG.SetAttrs("Brush#55ADFF2F");
            JalveVel.Edge.Scripting.FormulaData FLGR = FILLRGN(1, VAL3, VAL4);
            FLGR.SetAttrs("Brush#35008000");
            JalveVel.Edge.Scripting.FormulaData FLLR = FILLRGN(1, VAL4, VAL5);
            FLLR.SetAttrs("Brush#30FF0000");
            JalveVel.Edge.Scripting.FormulaData FLLC = FILLRGN(1, VAL5, VAL6);
            FLLC.SetAttrs("Brush#2000FFFF");
            JalveVel.Edge.Scripting.FormulaData FLLD = FILLRGN(1, VAL6, VAL7);
            FLLD.SetAttrs("Brush#30D3D3D3");
            // Text for the seven levels is hidden; the lines and fills are still returned.
            SETTEXTVISIBLE(VAL7, false);
            SETTEXTVISIBLE(VAL6, false);
            SETTEXTVISIBLE(VAL5, false);
            SETTEXTVISIBLE(VAL4, false);
            SETTEXTVISIBLE(VAL3, false);
            SETTEXTVISIBLE(VAL2, false);
            SETTEXTVISIBLE(VAL1, false);
            // Three-bar typical-price average read from the previous bar. DD1 is the same value
            // one bar further back, so the pair compares the average ending one bar ago with the
            // one ending two bars ago.
            JalveVel.Edge.Scripting.FormulaData DD = REF(MA(((H + L) + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            JalveVel.Edge.Scripting.FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar version of the same lagged typical-price average; it is drawn but not
            // tested by any bar rule.
            JalveVel.Edge.Scripting.FormulaData WD = REF(MA(((H + L) + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLMXN and PLMNN bound the space between the two short pivot lines. The pivot bar
            // colouring (DALDARA 3) tests close against them.
            JalveVel.Edge.Scripting.FormulaData PLMXN = MAX(DD, DD1);
            PLMXN.Name = "PLmx";
            JalveVel.Edge.Scripting.FormulaData PLMNN = MIN(DD, DD1);
            PLMNN.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // BFILL shades between DD and DD1 when DD is above DD1, and SFILL does so when DD is
            // below. On a bar where the two are equal neither condition holds, so that bar gets no
            // fill.
            JalveVel.Edge.Scripting.FormulaData BFILL = FILLRGN((DD > DD1), DD, DD1);
            BFILL.SetAttrs("Brush#5000FF00");
            JalveVel.Edge.Scripting.FormulaData SFILL = FILLRGN((DD < DD1), DD, DD1);
            SFILL.SetAttrs("Brush#80008000");
            // Five- and nine-bar EMAs of close. Their order, plus where close sits against them,
            // picks one of six phase states.
            JalveVel.Edge.Scripting.FormulaData ML1 = EMA(CLOSE, 5);
            ML1.Name = "ML1";
            JalveVel.Edge.Scripting.FormulaData ML2 = EMA(CLOSE, 9);
            ML2.Name = "ML2";
            // With ML1 below ML2, close strictly between them scores 1 (RECP), above both 2
            // (ACUMP) and below both -3 (BEARP). With ML1 above ML2, close between scores -1
            // (WARNP), above both 3 (BULLP) and below both -2 (DISPP). The six cases can't
            // overlap, so at most one is nonzero on a bar.
            JalveVel.Edge.Scripting.FormulaData RECP = IF(((ML1 < ML2) & (CLOSE < ML2)) & (CLOSE > ML1), 1, 0);
            RECP.Name = "RecP";
            RECP.SetAttrs("ColorLightGreen");
            JalveVel.Edge.Scripting.FormulaData WARNP = IF(((ML1 > ML2) & (CLOSE > ML2)) & (CLOSE < ML1), -1, 0);
            WARNP.Name = "WarnP";
            WARNP.SetAttrs("ColorOrange");
            JalveVel.Edge.Scripting.FormulaData ACUMP = IF(((ML1 < ML2) & (CLOSE > ML2)) & (CLOSE > ML1), 2, 0);
            ACUMP.Name = "AcumP";
            ACUMP.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData DISPP = IF(((ML1 > ML2) & (CLOSE < ML2)) & (CLOSE < ML1), -2, 0);
            DISPP.Name = "DispP";
            DISPP.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData BULLP = IF(((ML1 > ML2) & (CLOSE > ML2)) & (CLOSE > ML1), 3, 0);
            BULLP.Name = "BullP";
            BULLP.SetAttrs("ColorDarkGreen");
            JalveVel.Edge.Scripting.FormulaData BEARP = IF(((ML1 < ML2) & (CLOSE < ML2)) & (CLOSE < ML1), -3, 0);
            BEARP.Name = "BearP";
            BEARP.SetAttrs("ColorDarkRed");
            // Overwrites the ranking score with the phase score, which runs from -3 to 3; for
            // example, ML1 101, ML2 100 and close 102 give BULLP 3 and TOTAL 3. The VAL levels
            // already hold their ranking-based choice, so this line only changes what AA1 to AA4
            // test; moving it above the VAL block would switch the levels to the phase score.
            // Equal EMAs, or a close equal to either EMA, meet no phase test and give 0.
            TOTAL = RECP + WARNP + ACUMP + DISPP + BULLP + BEARP;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width2,ColorBlack");
            // An unchanged close counts as up (>=), while CloseDn needs a strict fall, so a flat
            // close is never counted as down and never drawn with the filled down-bar brush.
            JalveVel.Edge.Scripting.FormulaData CLOSEUP = CLOSE >= REF(CLOSE, 1);
            CLOSEUP.Name = "Closeup";
            JalveVel.Edge.Scripting.FormulaData CLOSEDN = CLOSE < REF(CLOSE, 1);
            CLOSEDN.Name = "CloseDn";
            // Each AA series carries the bar (STOCK) only where its test holds and NaN elsewhere.
            // In every mode, up-close bars get a white brush with a coloured outline, while
            // down-close bars are filled in the outline colour. In mode 1 the sign of TOTAL and
            // the up/down split together pick one of AA1 to AA4, and a phase score of 0 falls on
            // the blue side.
            JalveVel.Edge.Scripting.FormulaData AA1 = IF(((DALDARA == 1) & (TOTAL >= 0)) & CLOSEUP, STOCK, double.NaN);
            AA1.Name = "AA1";
            // With DALDARA 1, blue marks a phase score of 0 or more and red a negative one.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA2 = IF(((DALDARA == 1) & (TOTAL >= 0)) & CLOSEDN, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA3 = IF(((DALDARA == 1) & (TOTAL < 0)) & CLOSEUP, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA4 = IF(((DALDARA == 1) & (TOTAL < 0)) & CLOSEDN, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // DALDARA 2 colours by whichever phase state is active. The tests use each state's own
            // nonzero value, such as RECP == 1 and WARNP == -1.
            JalveVel.Edge.Scripting.FormulaData AA5 = IF(((DALDARA == 2) & (RECP == 1)) & CLOSEUP, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            JalveVel.Edge.Scripting.FormulaData AA6 = IF(((DALDARA == 2) & (RECP == 1)) & CLOSEDN, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            JalveVel.Edge.Scripting.FormulaData AA7 = IF(((DALDARA == 2) & (WARNP == -1)) & CLOSEUP, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            JalveVel.Edge.Scripting.FormulaData AA8 = IF(((DALDARA == 2) & (WARNP == -1)) & CLOSEDN, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            JalveVel.Edge.Scripting.FormulaData AA9 = IF(((DALDARA == 2) & (ACUMP == 2)) & CLOSEUP, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            JalveVel.Edge.Scripting.FormulaData AA10 = IF(((DALDARA == 2) & (ACUMP == 2)) & CLOSEDN, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            JalveVel.Edge.Scripting.FormulaData AA11 = IF(((DALDARA == 2) & (DISPP == -2)) & CLOSEUP, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA12 = IF(((DALDARA == 2) & (DISPP == -2)) & CLOSEDN, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA13 = IF(((DALDARA == 2) & (BULLP == 3)) & CLOSEUP, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            JalveVel.Edge.Scripting.FormulaData AA14 = IF(((DALDARA == 2) & (BULLP == 3)) & CLOSEDN, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            JalveVel.Edge.Scripting.FormulaData AA15 = IF(((DALDARA == 2) & (BEARP == -3)) & CLOSEUP, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            JalveVel.Edge.Scripting.FormulaData AA16 = IF(((DALDARA == 2) & (BEARP == -3)) & CLOSEDN, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // DALDARA 3 splits close into three cases: below PLMNN, at or above PLMXN, or between
            // the two (or on PLMNN). A close exactly on PLMNN, below PLMXN, is gold.
            JalveVel.Edge.Scripting.FormulaData AA17 = IF(((DALDARA == 3) & (CLOSE < PLMNN)) & CLOSEUP, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA18 = IF(((DALDARA == 3) & (CLOSE < PLMNN)) & CLOSEDN, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA19 = IF(((DALDARA == 3) & (CLOSE >= PLMXN)) & CLOSEUP, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA20 = IF(((DALDARA == 3) & (CLOSE >= PLMXN)) & CLOSEDN, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA21 = IF((((DALDARA == 3) & (CLOSE >= PLMNN)) & (CLOSE < PLMXN)) & CLOSEUP, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData AA22 = IF((((DALDARA == 3) & (CLOSE >= PLMNN)) & (CLOSE < PLMXN)) & CLOSEDN, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 4 uses the same three-way split against the Tenkan/Kijun minimum and maximum. A
            // close exactly on MNTK, below MXTK, is gold.
            JalveVel.Edge.Scripting.FormulaData AA23 = IF(((DALDARA == 4) & (CLOSE < MNTK)) & CLOSEUP, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA24 = IF(((DALDARA == 4) & (CLOSE < MNTK)) & CLOSEDN, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA25 = IF(((DALDARA == 4) & (CLOSE >= MXTK)) & CLOSEUP, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA26 = IF(((DALDARA == 4) & (CLOSE >= MXTK)) & CLOSEDN, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA27 = IF((((DALDARA == 4) & (CLOSE >= MNTK)) & (CLOSE < MXTK)) & CLOSEUP, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData AA28 = IF((((DALDARA == 4) & (CLOSE >= MNTK)) & (CLOSE < MXTK)) & CLOSEDN, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Value text for all 28 bar series is hidden; the bars themselves are still returned.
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
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            // Only the series listed here are returned: the bands, levels and fills, the pivot
            // lines and their fills, and the 28 bar series in that order. Tenkan, Kijun, both
            // scores and the EMAs are used only to compute those values.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{MID, HL, LL, HL2, LL2, VAL7, VAL6, VAL5, VAL4, VAL3, VAL2, VAL1, FLGD, FLLG, FLGR, FLLR, FLLC, FLLD, DD, DD1, WD, BFILL, SFILL, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28}, "");
        }

        /// <summary>
        /// Fixed display name; nothing in Run reads it.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns fixed text as is; nothing in Run reads it.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
