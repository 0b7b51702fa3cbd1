/*
 * Builds one chart formula that stacks several indicators over price bars and returns them as a
 * single package. The constructor registers seven parameters, and Run reads seven public fields
 * with matching names. Run then derives, in order: a typical-price band around MID, Ichimoku-style
 * Tenkan, Kijun and Senkou lines, a score named Total that rates the strict order of the close
 * against four of those lines, seven Val lines whose side follows Total's sign, a short DD ribbon,
 * and sixteen bar colourings. Each series reads only locals built before it, so the statement
 * order in Run follows these dependencies. DALDARA decides which group of colourings can show.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class
        DALDARA_HK_Tsunami_60_w_ICDevStop_BB60_PL_Dots : JalveVel.Edge.Scripting.
        FormulaBase
    {

        /// <summary>
        /// Period for the MID band in Run. MID averages typical price over BBN bars, and all four
        /// outer lines scale STDP(CLOSE, BBN). The %B flags ignore it, because their 60 and 2 are
        /// written into the formula text.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Window for Tenkan, which is the midpoint of the highest high and the lowest low over the
        /// last TENKANPERIOD bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Drives four things in Run: Kijun's high/low window, the REF shift on both Senkou lines,
        /// SenkouB's window of twice this value (52 bars at the default 26), and the negated offset
        /// used for Chikou.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou is NaN on every bar while this is 0, which is the registered default. Any other
        /// value switches it to the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// STDP multiplier for the inner pair HL/LL. With MID 100, STDP 2 and PZ1 1, HL is 102 and
        /// LL is 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// STDP multiplier for the outer pair HL2/LL2. With the same MID 100 and STDP 2, a PZ2 of 2
        /// puts them at 104 and 96.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Compared with 1, 2 and 3 in the AA conditions. Any other value fails all three tests, so
        /// every AA series stays NaN and no bar is recoloured.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven user parameters, one AddParam call each, with every value passed as
        /// a string, for example "60", "10" and "100" for BBN.
        /// </summary>
        public
            DALDARA_HK_Tsunami_60_w_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", 0);
            AddParam("TenkanPeriod", "9", "0", "100", "", 0);
            AddParam("KijunPeriod", "26", "0", "100", "", 0);
            AddParam("Chikou_Plt", "0", "0", "100", "", 0);
            // Pz1 and Pz2 are the only parameters whose strings carry fractions (".8", "1.8").
            // They scale a deviation rather than count bars.
            AddParam("Pz1", "1", ".8", "3", "", 0);
            AddParam("Pz2", "2", "1.8", "4", "", 0);
            // DALDARA selects the bar colouring rule. 1 follows the %B flags, 2 follows the short DD
            // ribbon, and 3 follows the Tenkan/Kijun pair.
            AddParam("DALDARA", "1", "0", "3", "", 0);
        }

        /// <summary>
        /// Builds every series from the provider's bars on each call and returns the subset the
        /// chart draws. Long and Short feed only mode 1 of the colouring. Total feeds only the Val
        /// lines. PLmn/PLmx and MnTK/MxTK feed modes 2 and 3.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(
                JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first, because the helpers below (FML, MA, HHV, REF and the rest) take no
            // provider argument, and this assignment must come before any of them runs.
            DataProvider = DP;
            {
                // Long is true on a bar when either the %B change or %B itself is at least 0.4.
                // Both FML strings fix the period at 60 and the width at 2, whatever BBN is.
                var upper = FML("PercentBChg(60,2)") >= 0.4;
                upper.Name = "Cond1";
                var cond2 = FML("PercentB(60,2)") >= 0.4;
                cond2.Name = "Cond2";
                var AltUpper = upper | cond2;
                AltUpper.Name = "Long";
                AltUpper.SetAttrs("Width2,ColorBlack");
                var lowe = FML("PercentBChg(60,2)") <= -0.4;
                lowe.Name = "Cond3";
                // Same test as Cond2, kept as its own named series for use in Short.
                var cond4 = FML("PercentB(60,2)") >= 0.4;
                cond4.Name = "Cond4";
                var cond5 = FML("PercentB(60,2)") <= 0.4;
                cond5.Name = "Cond5";
                // Because & binds tighter than |, Short is (Cond3 & Cond4) | Cond5. Cond4 (%B >=
                // 0.4) and Cond5 (%B <= 0.4) cover every comparable %B value, so Short is true
                // whenever Cond3 holds; otherwise Short equals Cond5. At %B exactly 0.4, Cond2 and
                // Cond5 both hold, so Long and Short are true together.
                var AltLower = lowe & cond4 | cond5;
                AltLower.Name = "Short";
                AltLower.SetAttrs("Width2,ColorBlack");
                // REF(..., 1) takes the previous bar's value, so MID is the BBN-bar mean of
                // typical price (H+L+C)/3 ending one bar back, and the current bar does not move
                // it.
                var MID = REF(MA((H + L + C) / 3, BBN), 1);
                MID.Name = "MID";
                MID.SetAttrs("Width3,ColorBlue");
                // The deviation is STDP of CLOSE over BBN bars on the current bar, with no shift,
                // so the band width reacts to the current close while MID does not. Since STDP is
                // never negative and PZ2 is at least PZ1, the PZ2 lines sit on or outside the PZ1
                // lines.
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
                SETTEXTVISIBLE(MID, false);
                SETTEXTVISIBLE(HL, false);
                SETTEXTVISIBLE(LL, false);
                SETTEXTVISIBLE(HL2, false);
                SETTEXTVISIBLE(LL2, false);
                // Range midpoint. With a 9-bar high of 110 and a low of 90, Tenkan is 100. Kijun
                // below is built the same way over KIJUNPERIOD bars.
                var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
                Tenkan.Name = "Tenkan";
                Tenkan.SetAttrs("ColorCyan");
                var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
                Kijun.Name = "Kijun";
                Kijun.SetAttrs("ColorMagenta");
                // IF returns NaN on each bar while CHIKOU_PLT is 0. Otherwise it reads the close
                // with offset -KIJUNPERIOD, opposite in sign to the REF(..., 1) look-backs used
                // elsewhere.
                var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
                Chikou.Name = "Chikou";
                Chikou.SetAttrs("ColorBlack");
                // Averages Tenkan and Kijun, then shifts the result by KIJUNPERIOD bars through
                // REF, in the same direction as the one-bar look-backs.
                var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
                SenkouA.Name = "SenkouA";
                SenkouA.SetAttrs("colorBlue");
                // Takes the high/low midpoint over twice KIJUNPERIOD, then applies the same
                // KIJUNPERIOD shift as SenkouA.
                var SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
                SenkouB.Name = "SenkouB";
                SenkouB.SetAttrs("Colorred");
                // Lower and upper of the Tenkan/Kijun pair on each bar. Mode 3 of the colouring
                // tests the close against these two.
                var MnTK = MIN(Tenkan, Kijun);
                MnTK.Name = "MnTK";
                var MxTK = MAX(Tenkan, Kijun);
                MxTK.Name = "MxTK";
                // BLTK and BRTK are complementary flags, and a bar where Tenkan equals Kijun
                // counts as BLTK.
                var BLTK = Tenkan >= Kijun;
                BLTK.Name = "BLTK";
                var BRTK = Tenkan < Kijun;
                BRTK.Name = "BRTK";
                // These five lines are ranked below: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun,
                // SMA4 SenkouA and SMA5 SenkouB.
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
                // Each Con term is an IF over four adjacent strict comparisons. Because > binds
                // tighter than &, each one reads (a > b) & (b > c) & ..., and it yields its weight
                // only when the five lines stand in that one exact top-to-bottom order. P10 needs
                // close > Tenkan > Kijun > SenkouA > SenkouB.
                var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
                P10.Name = "P10";
                // Example: close > Tenkan > Kijun > SenkouB > SenkouA matches only Con9A among all
                // the terms, so P9 is 9 and Total is 9 on that bar.
                var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
                Con9A.Name = "Con9A";
                var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
                Con9B.Name = "Con9B";
                var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
                Con9C.Name = "Con9C";
                var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
                Con9D.Name = "Con9D";
                // Each P bucket adds up the Con terms that share one weight. The M buckets below
                // do the same for the weights -1 to -10.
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
                // The negative terms mirror the positive ones. For instance, ConM9D (SenkouA >
                // SenkouB > Kijun > Tenkan > close) is the exact reverse of Con9A.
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
                var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2,
                        0);
                ConM2A.Name = "ConM2A";
                var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2,
                        0);
                ConM2B.Name = "ConM2B";
                var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2,
                        0);
                ConM2C.Name = "ConM2C";
                var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2,
                        0);
                ConM2D.Name = "ConM2D";
                var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2,
                        0);
                ConM2E.Name = "ConM2E";
                var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2,
                        0);
                ConM2F.Name = "ConM2F";
                var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
                M2.Name = "M2";
                var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3,
                        0);
                ConM3A.Name = "ConM3A";
                var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3,
                        0);
                ConM3B.Name = "ConM3B";
                var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3,
                        0);
                ConM3C.Name = "ConM3C";
                var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3,
                        0);
                ConM3D.Name = "ConM3D";
                var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3,
                        0);
                ConM3E.Name = "ConM3E";
                var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3,
                        0);
                ConM3F.Name = "ConM3F";
                var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3,
                        0);
                ConM3G.Name = "ConM3G";
                var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3,
                        0);
                ConM3H.Name = "ConM3H";
                var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3,
                        0);
                ConM3I.Name = "ConM3I";
                var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3,
                        0);
                ConM3J.Name = "ConM3J";
                var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I +
                        ConM3J;
                M3.Name = "M3";
                var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4,
                        0);
                ConM4A.Name = "ConM4A";
                var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4,
                        0);
                ConM4B.Name = "ConM4B";
                var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4,
                        0);
                ConM4C.Name = "ConM4C";
                var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4,
                        0);
                ConM4D.Name = "ConM4D";
                var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
                M4.Name = "M4";
                var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5,
                        0);
                ConM5A.Name = "ConM5A";
                var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5,
                        0);
                ConM5B.Name = "ConM5B";
                var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5,
                        0);
                ConM5C.Name = "ConM5C";
                var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5,
                        0);
                ConM5D.Name = "ConM5D";
                var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5,
                        0);
                ConM5E.Name = "ConM5E";
                var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5,
                        0);
                ConM5F.Name = "ConM5F";
                var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
                M5.Name = "M5";
                var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6,
                        0);
                ConM6A.Name = "ConM6A";
                var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6,
                        0);
                ConM6B.Name = "ConM6B";
                var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6,
                        0);
                ConM6C.Name = "ConM6C";
                var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6,
                        0);
                ConM6D.Name = "ConM6D";
                var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6,
                        0);
                ConM6E.Name = "ConM6E";
                var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6,
                        0);
                ConM6F.Name = "ConM6F";
                var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6,
                        0);
                ConM6G.Name = "ConM6G";
                var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
                M6.Name = "M6";
                var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7,
                        0);
                ConM7A.Name = "ConM7A";
                var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7,
                        0);
                ConM7B.Name = "ConM7B";
                var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7,
                        0);
                ConM7C.Name = "ConM7C";
                var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7,
                        0);
                ConM7D.Name = "ConM7D";
                var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7,
                        0);
                ConM7E.Name = "ConM7E";
                var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7,
                        0);
                ConM7F.Name = "ConM7F";
                var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
                M7.Name = "M7";
                var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8,
                        0);
                ConM8A.Name = "ConM8A";
                var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8,
                        0);
                ConM8B.Name = "ConM8B";
                var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8,
                        0);
                ConM8C.Name = "ConM8C";
                var M8 = ConM8A + ConM8B + ConM8C;
                M8.Name = "M8";
                var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9,
                        0);
                ConM9A.Name = "ConM9A";
                var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9,
                        0);
                ConM9B.Name = "ConM9B";
                var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9,
                        0);
                ConM9C.Name = "ConM9C";
                var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9,
                        0);
                ConM9D.Name = "ConM9D";
                var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
                M9.Name = "M9";
                // M10 needs SenkouB > SenkouA > Kijun > Tenkan > close, the exact reverse of P10.
                var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10,
                        0);
                M10.Name = "M10";
                // Total adds all twenty buckets. With the lines in full descending order (close on
                // top), no other term matches and Total is 10; in the full reverse it is -10. If
                // any two of the five lines are equal on a bar, no strict chain can hold, so every
                // term and Total are 0.
                var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 +
                        M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
                Total.Name = "Total";
                Total.SetAttrs("Width2,ColorBlack");
                // Total one bar back.
                var RT = REF(Total, 1);
                RT.Name = "RT";
                RT.SetAttrs("width2,ColorBlue");
                // AVTR is the 20-bar mean of the two-bar range HHV(H,2) - LLV(L,2). SD below is
                // the 20-bar standard deviation of that same range, and both are per-bar series.
                var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
                AVTR.Name = "AVTR";
                var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
                SD.Name = "SD";
                // Each BLV is the 20-bar highest of H - AVTR + k*SD, where k is -3 for BLV7, rises
                // by one per line, and reaches 3 for BLV1. SD is not negative, so BLV1 >= BLV2 >=
                // ... >= BLV7 on each bar. With H 110, AVTR 4 and SD 1, the candidates are 103
                // (BLV7), 106 (BLV4) and 109 (BLV1).
                var BLV7 = HHV(H - AVTR - 3 * SD, 20);
                BLV7.Name = "BLV7";
                // Each BrV mirrors this from the lows as the 20-bar lowest of L + AVTR - k*SD, so
                // BrV1 <= BrV2 <= ... <= BrV7. With L 90, AVTR 4 and SD 1, BrV7 gets 97, BrV4 94
                // and BrV1 91.
                var BrV7 = LLV(L + AVTR + 3 * SD, 20);
                BrV7.Name = "BrV7";
                var BLV6 = HHV(H - AVTR - 2 * SD, 20);
                BLV6.Name = "BLV6";
                var BrV6 = LLV(L + AVTR + 2 * SD, 20);
                BrV6.Name = "BrV6";
                var BLV5 = HHV(H - AVTR - SD, 20);
                BLV5.Name = "BLV5";
                var BrV5 = LLV(L + AVTR + SD, 20);
                BrV5.Name = "BrV5";
                var BLV4 = HHV(H - AVTR, 20);
                BLV4.Name = "BLV4";
                var BrV4 = LLV(L + AVTR, 20);
                BrV4.Name = "BrV4";
                var BLV3 = HHV(H - AVTR + SD, 20);
                BLV3.Name = "BLV3";
                var BrV3 = LLV(L + AVTR - SD, 20);
                BrV3.Name = "BrV3";
                var BLV2 = HHV(H - AVTR + 2 * SD, 20);
                BLV2.Name = "BLV2";
                var BrV2 = LLV(L + AVTR - 2 * SD, 20);
                BrV2.Name = "BrV2";
                var BLV1 = HHV(H - AVTR + 3 * SD, 20);
                BLV1.Name = "BLV1";
                var BrV1 = LLV(L + AVTR - 3 * SD, 20);
                BrV1.Name = "BrV1";
                // Total >= 0 selects the bull level, so a Total of 0, which includes every bar
                // where two ranked lines tie, takes the BLV side, and a negative Total takes BrV.
                // All seven Val lines switch side together on the same bar.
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
                var Val1 = IF(Total >= 0, BLV1, BrV1);
                Val1.Name = "Val1";
                Val1.SetAttrs("ColorGold");
                // FILLRGN with condition 1 fills on every bar between two neighbouring Val lines.
                // This gives six bands, from Val1/Val2 to Val6/Val7, and each Brush string sets
                // one band's fill.
                var RGN0 = FILLRGN(1, Val1, Val2);
                RGN0.SetAttrs("Brush#45FFD700");
                var RGN1 = FILLRGN(1, Val2, Val3);
                RGN1.SetAttrs("Brush#55ADFF2F");
                var RGN2 = FILLRGN(1, Val3, Val4);
                RGN2.SetAttrs("Brush#35008000");
                var RGN3 = FILLRGN(1, Val4, Val5);
                RGN3.SetAttrs("Brush#30FF0000");
                var RGN4 = FILLRGN(1, Val5, Val6);
                RGN4.SetAttrs("Brush#2000FFFF");
                var RGN5 = FILLRGN(1, Val6, Val7);
                RGN5.SetAttrs("Brush#30D3D3D3");
                SETTEXTVISIBLE(Val7, false);
                SETTEXTVISIBLE(Val6, false);
                SETTEXTVISIBLE(Val5, false);
                SETTEXTVISIBLE(Val4, false);
                SETTEXTVISIBLE(Val3, false);
                SETTEXTVISIBLE(Val2, false);
                SETTEXTVISIBLE(Val1, false);
                // DD is the 3-bar mean of typical price one bar back, and DD1 is that value one
                // more bar back, so the pair shows the short average's last step. WD is the 15-bar
                // version, also one bar back.
                var DD = REF(MA((H + L + C) / 3, 3), 1);
                DD.Name = "DD";
                DD.SetAttrs("Width2,ColorDarkGreen");
                var DD1 = REF(DD, 1);
                DD1.Name = "DD1";
                DD1.SetAttrs("Width2,ColorDarkGreen");
                var WD = REF(MA((H + L + C) / 3, 15), 1);
                WD.Name = "WD";
                WD.SetAttrs("Width3,ColorRed");
                // PLmx and PLmn order the DD/DD1 pair for mode 2. With DD 101 and DD1 100, they
                // are 101 and 100.
                var PLmx = MAX(DD, DD1);
                PLmx.Name = "PLmx";
                var PLmn = MIN(DD, DD1);
                PLmn.Name = "PLmn";
                SETTEXTVISIBLE(DD, false);
                SETTEXTVISIBLE(DD1, false);
                SETTEXTVISIBLE(WD, false);
                // RG fills between DD and DD1 on bars where DD rose, and RG1 fills where it fell.
                // On a bar where DD equals DD1, neither condition holds and no fill is drawn.
                var RG = FILLRGN(DD > DD1, DD, DD1);
                RG.SetAttrs("Brush#5000FF00");
                var RG1 = FILLRGN(DD < DD1, DD, DD1);
                RG1.SetAttrs("Brush#80008000");
                // Closeup includes an unchanged close (>=), while CloseDn needs a strictly lower
                // one, so on a bar where both closes compare, exactly one holds. Within each mode,
                // this picks between the white-brush and the solid-brush variant of a colour.
                var Closeup = CLOSE >= REF(CLOSE, 1);
                Closeup.Name = "Closeup";
                var CloseDn = CLOSE < REF(CLOSE, 1);
                CloseDn.Name = "CloseDn";
                // Mode DALDARA=1 compares the two flags as numbers. AltUpper < AltLower holds only
                // when Long is false and Short is true. Every other combination, including both
                // flags true, paints the bar blue.
                var AA1 = IF(DALDARA == 1 & AltUpper < AltLower & Closeup, STOCK, double.NaN);
                AA1.Name = "AA1";
                AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA2 = IF(DALDARA == 1 & AltUpper < AltLower & CloseDn, STOCK, double.NaN);
                AA2.Name = "AA2";
                AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA3 = IF(DALDARA == 1 & AltUpper >= AltLower & Closeup, STOCK, double.NaN);
                AA3.Name = "AA3";
                AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA4 = IF(DALDARA == 1 & AltUpper >= AltLower & CloseDn, STOCK, double.NaN);
                AA4.Name = "AA4";
                AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
                // In mode 2, the close is compared with the DD/DD1 pair. Below PLmn paints red, at
                // or above PLmx paints blue, and between the two (or on PLmn) paints gold. A close
                // exactly on PLmn, below PLmx, is gold.
                var AA5 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
                AA5.Name = "AA5";
                AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA6 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
                AA6.Name = "AA6";
                AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA7 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
                AA7.Name = "AA7";
                AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA8 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
                AA8.Name = "AA8";
                AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                // When DD equals DD1, PLmn equals PLmx and the gold range [PLmn, PLmx) is empty,
                // so every close paints red or blue.
                var AA9 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK,
                        double.NaN);
                AA9.Name = "AA9";
                AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                var AA10 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK,
                        double.NaN);
                AA10.Name = "AA10";
                AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
                // Mode 3 applies the same three-way split to the Tenkan/Kijun pair, using MnTK and
                // MxTK. A close exactly on MnTK, below MxTK, is gold.
                var AA11 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK,
                        double.NaN);
                AA11.Name = "AA11";
                AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA12 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK,
                        double.NaN);
                AA12.Name = "AA12";
                AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA13 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK,
                        double.NaN);
                AA13.Name = "AA13";
                AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA14 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK,
                        double.NaN);
                AA14.Name = "AA14";
                AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                var AA15 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK &
                        Closeup, STOCK, double.NaN);
                AA15.Name = "AA15";
                AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                var AA16 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK &
                        CloseDn, STOCK, double.NaN);
                AA16.Name = "AA16";
                AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
                // The package carries the five bands, the seven Val lines and their six fills, DD,
                // DD1 and WD with their two fills, and all sixteen AA colourings. Series that are
                // not listed here, such as Total, Tenkan and Kijun, only feed the listed ones.
                return new JalveVel.Edge.Scripting.FormulaPackage(
                    new JalveVel.Edge.Scripting.FormulaData[]
                    {
                        MID,
                        HL,
                        LL,
                        HL2,
                        LL2,
                        Val7,
                        Val6,
                        Val5,
                        Val4,
                        Val3,
                        Val2,
                        Val1,
                        RGN0,
                        RGN1,
                        RGN2,
                        RGN3,
                        RGN4,
                        RGN5,
                        DD,
                        DD1,
                        WD,
                        RG,
                        RG1,
                        AA1,
                        AA2,
                        AA3,
                        AA4,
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
                        AA16
                    }, "");

            }
        }

        /// <summary>
        /// Fixed display name that stays the same for every parameter setting.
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
