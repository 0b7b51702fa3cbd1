/*
 * Builds chart overlays from price bars as whole-series expressions inside Run, which reads the
 * parameter fields and returns a chosen subset as a FormulaPackage. A lagged typical-price average
 * carries two pairs of deviation bands. The close and four high/low midpoint lines are ranked into
 * a signed score, and the sign of that score flips seven nested range bands between a set drawn
 * under price and a set drawn over it. Twenty filter-versus-LRC flags are counted into a second
 * score, and DALDARA picks which signal recolours the bars: that count, one flag, or one of two
 * channels. The local Total is reassigned midway, so the order of statements decides which score
 * each consumer reads.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge;

    /// <summary>
    /// Indicator formula whose seven public fields carry the names of the parameters registered in
    /// the constructor. Run uses them as plain numbers: BBN and the two periods as window lengths
    /// or shifts, PZ1 and PZ2 as multipliers, and CHIKOU_PLT and DALDARA only in equality tests
    /// against whole values.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_PS_LRC_Buttered_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length for both the typical-price average behind MID and the population deviation
        /// of the close that sets the band widths. It is registered with default 60 and range 10 to
        /// 100.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the close's deviation for the inner pair HL/LL. With MID 100 and a
        /// deviation of 2, the default 1 puts HL at 102 and LL at 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2/LL2. The default 2 gives 104 and 96 in the same
        /// example. The registered range 1.8–4 overlaps PZ1's 0.8–3, so HL2/LL2 lie outside HL/LL
        /// only while PZ2 is larger than PZ1.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for the fast midpoint line, which is the highest high plus the lowest low over
        /// the window, halved. The registered range allows 0.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Does four jobs: it is the window of the slow midpoint line, the backward shift of
        /// SenkouA and SenkouB, half the window of SenkouB, and (negated) the REF offset of Chikou.
        /// Changing it moves all four together.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Switch for Chikou. Run compares it only with 0, so 0 gives an all-NaN series and every
        /// other value, 1 included, gives the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode. Every test is an exact equality such as DALDARA==22, so a fractional
        /// value like 2.5 matches no branch and leaves all bar series empty.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_PS_LRC_Buttered_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            // Registered parameters. DALDARA selects the bar-colouring mode. 1 uses the falling or
            // rising count, 2–21 one filter length, 22 the DD pair and 23 the Tenkan/Kijun pair.
            // Any value matching none of these, including the default minimum 0, leaves every AA
            // series NaN, so no bars are recoloured.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Registered as 0 to 1. Because Run tests only for equality with 0, the range is what
            // keeps it a two-state switch.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// No loop over bars is written here. Each operator and function call yields a complete
        /// FormulaData series, so statement order matters only through locals that are reused,
        /// mainly Total. DataProvider is set from DP before any price series such as H, L, C, OPEN,
        /// CLOSE or STOCK is read.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Averages the typical price (H+L+C)/3 over BBN bars, then moves it one bar back with
            // REF. The value on a bar therefore comes from earlier bars only. With BBN 3 and prior
            // typical prices 10, 11 and 12, MID is 11.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The centre is lagged by one bar, but STDP(CLOSE, BBN) is not shifted. The width
            // therefore includes the current close while the centre does not. For example, MID
            // 100, deviation 2 and PZ1 1 give HL 102.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            // Mirror of HL, built from the same unshifted deviation, so HL and LL always sit
            // symmetrically about MID.
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // Outer pair. The construction is the same but uses PZ2, so with PZ2 2 and deviation 2
            // the pair sits 4 away from MID on each side.
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and the lowest low over TENKANPERIOD bars. A window
            // whose highs peak at 110 and lows bottom at 90 gives 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars. With the defaults 9 and 26, this line reacts
            // more slowly than Tenkan because its window is wider.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0 the IF returns NaN on every bar. Otherwise it takes the close
            // through REF with the negative offset -KIJUNPERIOD.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Averages Tenkan and Kijun, then shifts the result KIJUNPERIOD bars back. With the
            // default 26, bar 100 shows the average formed on bar 74.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of highs and lows over 2*KIJUNPERIOD bars (52 by default), shifted back by
            // KIJUNPERIOD like SenkouA. Both lines therefore describe the same earlier bar.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Per-bar lower and upper of Tenkan and Kijun. They bound the zone that mode 23 tests
            // against.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            // Tenkan equal to Kijun counts as BLTK, since the two tests are >= and <.
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // Five lines enter the ranking below. SMA1 is the close, and SMA2 to SMA5 are Clone
            // results of Tenkan, Kijun, SenkouA and SenkouB. Each Con term yields its weight when
            // its strict ordering of these lines holds, and 0 otherwise.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Weight 10 for the fully stacked order. A close of 105 over Tenkan 103, Kijun 101,
            // SenkouA 99 and SenkouB 97 gives P10 = 10, and every other term is 0 on that bar.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            // The same chain with the two shifted lines swapped. Close 105, Tenkan 103, Kijun 101,
            // SenkouB 99 and SenkouA 97 gives 9 here and 0 for P10.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // Adds four terms that cannot be true together, so P9 is either 9 or 0 on a bar, never
            // 18 or more.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            // Three exclusive orderings, so P8 is 8 or 0.
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            // Six orderings weighted 7. P7 is 7 or 0 by the same exclusivity.
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            // Seven orderings weighted 6, giving 6 or 0.
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            // Six orderings weighted 5.
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            // Four orderings weighted 4.
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            // Ten orderings weighted 3. Even with ten terms, the sum stays 3 or 0.
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            // Six orderings weighted 2.
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            // Ten orderings weighted 1. This is the smallest positive weight a listed ordering can
            // give.
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // The negative weights start here. The positive and negative lists mirror each other
            // in places. Con9A's order (close, Tenkan, Kijun, SenkouB, SenkouA) read backwards is
            // SenkouA, SenkouB, Kijun, Tenkan, close, which is ConM9D at -9.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            // Ten exclusive orderings weighted -1, so M1 is -1 or 0.
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            // Six orderings weighted -2.
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            // Ten orderings weighted -3.
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            // Four orderings weighted -4.
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            // Six orderings weighted -5.
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            // Seven orderings weighted -6.
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            // Six orderings weighted -7.
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            // Three orderings weighted -8.
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            // Four orderings weighted -9.
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // The exact reverse of P10: SenkouB above SenkouA above Kijun above Tenkan above the
            // close gives -10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            // The Con terms each test one strict ordering of the five lines, so at most one of
            // them can be true on a bar. Total is therefore the single weight of the matched
            // ordering, not a sum of several. The terms list 57 positive and 57 negative orderings
            // out of the 120 possible. Any other ordering, or any tie between two lines (every
            // test is strict), gives 0. Because 0 counts as "Total >= 0" below, ties and unlisted
            // orderings draw the upper-side bands.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            // The score ranges from -10 to 10. The Val bands below read this value, because Total
            // is not reassigned to the filter count until further down.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // The ranking score one bar earlier.
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Two-bar range averaged over 20 bars. A bar with high 12 after a high of 11, with
            // lows 9 and 8, contributes 12 - 8 = 4 before averaging.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            // Spread of the same two-bar range over 20 bars. It uses STD, unlike the STDP used for
            // the MID bands.
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // Each long-side level is H - AVTR + k*SD per bar, with k from -3 (BLV7) to +3 (BLV1),
            // followed by the highest value over 20 bars. SD is a standard deviation and so never
            // negative, so the per-bar values are ordered and the maximum keeps that order: BLV1
            // >= BLV2 >= ... >= BLV7. With H 100, AVTR 4 and SD 1, the per-bar candidates run from
            // 93 for BLV7 to 99 for BLV1.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";
            // The short side mirrors this. Each level is L + AVTR + k*SD, with k from +3 (BrV7)
            // down to -3 (BrV1), followed by the lowest value over 20 bars, which keeps BrV7 >=
            // ... >= BrV1. With L 90, AVTR 4 and SD 1, the candidates run from 97 for BrV7 down to
            // 91 for BrV1.
            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - AVTR - SD, 20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H - AVTR + SD, 20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";
            // A score of 0 or more picks the long-side level and a negative score the short side.
            // A score of -3 gives BrV7, and a tie or an unlisted ordering gives 0 and so BLV7.
            FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            // On both sides the k=+3/-3 term brings Val1 closest to the bar's price and Val7
            // farthest, so the seven bands keep the same nesting order whichever side Total
            // selects.
            FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // A condition of 1 shades between Val1 and Val2 on every bar. The six fills take the
            // adjacent pairs from Val1/Val2 to Val6/Val7, so each strip shares an edge with the
            // next.
            FormulaData Fill1 = FILLRGN(1, Val1, Val2);
            Fill1.SetAttrs("Brush#45FFD700");
            FormulaData Fill2 = FILLRGN(1, Val2, Val3);
            Fill2.SetAttrs("Brush#55ADFF2F");
            FormulaData Fill3 = FILLRGN(1, Val3, Val4);
            Fill3.SetAttrs("Brush#35008000");
            FormulaData Fill4 = FILLRGN(1, Val4, Val5);
            Fill4.SetAttrs("Brush#30FF0000");
            FormulaData Fill5 = FILLRGN(1, Val5, Val6);
            Fill5.SetAttrs("Brush#2000FFFF");
            FormulaData Fill6 = FILLRGN(1, Val6, Val7);
            Fill6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // Three-bar average of the typical price, lagged one bar. Prior typical prices of 10,
            // 11 and 12 give DD 11. DD1 is the same value one bar older.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price average, also lagged one bar. It is drawn but no test
            // reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower of DD and DD1 on each bar. These are the edges of mode 22's middle
            // zone.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Fill7 shades where DD is above DD1 and Fill8 where it is below. When the two are
            // equal, neither condition holds and that bar is left unshaded.
            FormulaData Fill7 = FILLRGN(DD > DD1, DD, DD1);
            Fill7.SetAttrs("Brush#5000FF00");
            FormulaData Fill8 = FILLRGN(DD < DD1, DD, DD1);
            Fill8.SetAttrs("Brush#80008000");
            // Twenty 2-pole Butterworth filters of the open/close midpoint. The length of Bk is
            // 3k, from 3 for B1 up to 60 for B20.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18);
            B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
            B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54);
            B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57);
            B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B20.Name = "B20";
            // Each Dk/Ek pair compares LRC of the close with Bk, using the same length 3k. Both
            // tests are strict, so on a bar at most one is true, and both are false when the two
            // values are equal.
            FormulaData D1 = LRC(C, 3) > B1;
            D1.Name = "D1";
            FormulaData E1 = LRC(C, 3) < B1;
            E1.Name = "E1";
            FormulaData D2 = LRC(C, 6) > B2;
            D2.Name = "D2";
            FormulaData E2 = LRC(C, 6) < B2;
            E2.Name = "E2";
            FormulaData D3 = LRC(C, 9) > B3;
            D3.Name = "D3";
            FormulaData E3 = LRC(C, 9) < B3;
            E3.Name = "E3";
            FormulaData D4 = LRC(C, 12) > B4;
            D4.Name = "D4";
            FormulaData E4 = LRC(C, 12) < B4;
            E4.Name = "E4";
            FormulaData D5 = LRC(C, 15) > B5;
            D5.Name = "D5";
            FormulaData E5 = LRC(C, 15) < B5;
            E5.Name = "E5";
            FormulaData D6 = LRC(C, 18) > B6;
            D6.Name = "D6";
            FormulaData E6 = LRC(C, 18) < B6;
            E6.Name = "E6";
            FormulaData D7 = LRC(C, 21) > B7;
            D7.Name = "D7";
            FormulaData E7 = LRC(C, 21) < B7;
            E7.Name = "E7";
            FormulaData D8 = LRC(C, 24) > B8;
            D8.Name = "D8";
            FormulaData E8 = LRC(C, 24) < B8;
            E8.Name = "E8";
            FormulaData D9 = LRC(C, 27) > B9;
            D9.Name = "D9";
            FormulaData E9 = LRC(C, 27) < B9;
            E9.Name = "E9";
            FormulaData D10 = LRC(C, 30) > B10;
            D10.Name = "D10";
            FormulaData E10 = LRC(C, 30) < B10;
            E10.Name = "E10";
            FormulaData D11 = LRC(C, 33) > B11;
            D11.Name = "D11";
            FormulaData E11 = LRC(C, 33) < B11;
            E11.Name = "E11";
            FormulaData D12 = LRC(C, 36) > B12;
            D12.Name = "D12";
            FormulaData E12 = LRC(C, 36) < B12;
            E12.Name = "E12";
            FormulaData D13 = LRC(C, 39) > B13;
            D13.Name = "D13";
            FormulaData E13 = LRC(C, 39) < B13;
            E13.Name = "E13";
            FormulaData D14 = LRC(C, 42) > B14;
            D14.Name = "D14";
            FormulaData E14 = LRC(C, 42) < B14;
            E14.Name = "E14";
            FormulaData D15 = LRC(C, 45) > B15;
            D15.Name = "D15";
            FormulaData E15 = LRC(C, 45) < B15;
            E15.Name = "E15";
            FormulaData D16 = LRC(C, 48) > B16;
            D16.Name = "D16";
            FormulaData E16 = LRC(C, 48) < B16;
            E16.Name = "E16";
            FormulaData D17 = LRC(C, 51) > B17;
            D17.Name = "D17";
            FormulaData E17 = LRC(C, 51) < B17;
            E17.Name = "E17";
            FormulaData D18 = LRC(C, 54) > B18;
            D18.Name = "D18";
            FormulaData E18 = LRC(C, 54) < B18;
            E18.Name = "E18";
            FormulaData D19 = LRC(C, 57) > B19;
            D19.Name = "D19";
            FormulaData E19 = LRC(C, 57) < B19;
            E19.Name = "E19";
            FormulaData D20 = LRC(C, 60) > B20;
            D20.Name = "D20";
            FormulaData E20 = LRC(C, 60) < B20;
            E20.Name = "E20";
            // Gives 1 when D1 was true more recently than E1. If D1 was last true 2 bars ago and
            // E1 5 bars ago, 2 < 5 gives 1. On bars where neither is true, the flag keeps
            // following whichever was true last.
            FormulaData A1 = IF(BARSSINCE(D1) < BARSSINCE(E1), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(BARSSINCE(D2) < BARSSINCE(E2), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(BARSSINCE(D3) < BARSSINCE(E3), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(BARSSINCE(D4) < BARSSINCE(E4), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(BARSSINCE(D5) < BARSSINCE(E5), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(BARSSINCE(D6) < BARSSINCE(E6), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(BARSSINCE(D7) < BARSSINCE(E7), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(BARSSINCE(D8) < BARSSINCE(E8), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(BARSSINCE(D9) < BARSSINCE(E9), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(BARSSINCE(D10) < BARSSINCE(E10), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(BARSSINCE(D11) < BARSSINCE(E11), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(BARSSINCE(D12) < BARSSINCE(E12), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(BARSSINCE(D13) < BARSSINCE(E13), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(BARSSINCE(D14) < BARSSINCE(E14), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(BARSSINCE(D15) < BARSSINCE(E15), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(BARSSINCE(D16) < BARSSINCE(E16), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(BARSSINCE(D17) < BARSSINCE(E17), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(BARSSINCE(D18) < BARSSINCE(E18), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(BARSSINCE(D19) < BARSSINCE(E19), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(BARSSINCE(D20) < BARSSINCE(E20), 1, 0);
            A20.Name = "A20";
            // Total now holds the count of A flags equal to 1, from 0 to 20; for example, 13
            // rising flags give 13. Series built earlier keep the ranking score, while mode 1
            // below reads this count.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar average of the flag count.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup takes the equal case (close >= prior close) and CloseDn is strict. The two
            // are complementary, so a bar that passes a mode test lands in exactly one of the
            // hollow or filled variants.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Bar colouring for modes 1–21. DALDARA 1 tests whether the second Total is falling versus
            // the prior bar. DALDARA k from 2 to 21 reads the flag A(k−1), so DALDARA 2 uses A1 (length 3)
            // and DALDARA 21 uses A20 (length 60). AA1 and AA2 are the down state and AA3 and AA4 the
            // up state, split by Closeup and CloseDn into hollow and filled bodies. The four lists
            // must keep the same DALDARA-to-flag mapping, or the up and down colours will disagree for
            // a mode.
            FormulaData AA1 = 
            IF(DALDARA==1 & Total<REF(Total,1) & Closeup ,STOCK,
            IF(DALDARA==2 & A1==0 & Closeup, STOCK,
            IF(DALDARA==3 & A2==0 & Closeup, STOCK,
            IF(DALDARA==4 & A3==0 & Closeup, STOCK,
            IF(DALDARA==5 & A4==0 & Closeup, STOCK,
            IF(DALDARA==6 & A5==0 & Closeup, STOCK,
            IF(DALDARA==7 & A6==0 & Closeup, STOCK,
            IF(DALDARA==8 & A7==0 & Closeup, STOCK,
            IF(DALDARA==9 & A8==0 & Closeup, STOCK,
            IF(DALDARA==10 & A9==0 & Closeup, STOCK,
            IF(DALDARA==11 & A10==0 & Closeup, STOCK,
            IF(DALDARA==12 & A11==0 & Closeup, STOCK,
            IF(DALDARA==13 & A12==0 & Closeup, STOCK,
            IF(DALDARA==14 & A13==0 & Closeup, STOCK,
            IF(DALDARA==15 & A14==0 & Closeup, STOCK,
            IF(DALDARA==16 & A15==0 & Closeup, STOCK,
            IF(DALDARA==17 & A16==0 & Closeup, STOCK,
            IF(DALDARA==18 & A17==0 & Closeup, STOCK,
            IF(DALDARA==19 & A18==0 & Closeup, STOCK,
            IF(DALDARA==20 & A19==0 & Closeup, STOCK,
            IF(DALDARA==21 & A20==0 & Closeup, STOCK,double.NaN)))))))))))))))))))));
            // Each nested branch tests a different DALDARA value, so at most one can match and the
            // order of the chain does not change the result. In mode 1, a count of 12 after 14 on
            // an up-close bar lands here.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same chain as AA1 but for down-close bars. This series carries the filled dark-red
            // brush.
            FormulaData AA2 = 
            IF(DALDARA==1 & Total<REF(Total,1) & CloseDn ,STOCK,
            IF(DALDARA==2 & A1==0 & CloseDn, STOCK,
            IF(DALDARA==3 & A2==0 & CloseDn, STOCK,
            IF(DALDARA==4 & A3==0 & CloseDn, STOCK,
            IF(DALDARA==5 & A4==0 & CloseDn, STOCK,
            IF(DALDARA==6 & A5==0 & CloseDn, STOCK,
            IF(DALDARA==7 & A6==0 & CloseDn, STOCK,
            IF(DALDARA==8 & A7==0 & CloseDn, STOCK,
            IF(DALDARA==9 & A8==0 & CloseDn, STOCK,
            IF(DALDARA==10 & A9==0 & CloseDn, STOCK,
            IF(DALDARA==11 & A10==0 & CloseDn, STOCK,
            IF(DALDARA==12 & A11==0 & CloseDn, STOCK,
            IF(DALDARA==13 & A12==0 & CloseDn, STOCK,
            IF(DALDARA==14 & A13==0 & CloseDn, STOCK,
            IF(DALDARA==15 & A14==0 & CloseDn, STOCK,
            IF(DALDARA==16 & A15==0 & CloseDn, STOCK,
            IF(DALDARA==17 & A16==0 & CloseDn, STOCK,
            IF(DALDARA==18 & A17==0 & CloseDn, STOCK,
            IF(DALDARA==19 & A18==0 & CloseDn, STOCK,
            IF(DALDARA==20 & A19==0 & CloseDn, STOCK,
            IF(DALDARA==21 & A20==0 & CloseDn, STOCK,double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 1 uses >= here against < in AA1 and AA2. An unchanged count, such as 12 after
            // 12, is therefore coloured as rising.
            FormulaData AA3 = 
            IF(DALDARA==1 & Total>=REF(Total,1) & Closeup ,STOCK,
            IF(DALDARA==2 & A1==1 & Closeup, STOCK,
            IF(DALDARA==3 & A2==1 & Closeup, STOCK,
            IF(DALDARA==4 & A3==1 & Closeup, STOCK,
            IF(DALDARA==5 & A4==1 & Closeup, STOCK,
            IF(DALDARA==6 & A5==1 & Closeup, STOCK,
            IF(DALDARA==7 & A6==1 & Closeup, STOCK,
            IF(DALDARA==8 & A7==1 & Closeup, STOCK,
            IF(DALDARA==9 & A8==1 & Closeup, STOCK,
            IF(DALDARA==10 & A9==1 & Closeup, STOCK,
            IF(DALDARA==11 & A10==1 & Closeup, STOCK,
            IF(DALDARA==12 & A11==1 & Closeup, STOCK,
            IF(DALDARA==13 & A12==1 & Closeup, STOCK,
            IF(DALDARA==14 & A13==1 & Closeup, STOCK,
            IF(DALDARA==15 & A14==1 & Closeup, STOCK,
            IF(DALDARA==16 & A15==1 & Closeup, STOCK,
            IF(DALDARA==17 & A16==1 & Closeup, STOCK,
            IF(DALDARA==18 & A17==1 & Closeup, STOCK,
            IF(DALDARA==19 & A18==1 & Closeup, STOCK,
            IF(DALDARA==20 & A19==1 & Closeup, STOCK,
            IF(DALDARA==21 & A20==1 & Closeup, STOCK,double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close version of AA3, with a filled blue brush.
            FormulaData AA4 = 
            IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn ,STOCK,
            IF(DALDARA==2 & A1==1 & CloseDn, STOCK,
            IF(DALDARA==3 & A2==1 & CloseDn, STOCK,
            IF(DALDARA==4 & A3==1 & CloseDn, STOCK,
            IF(DALDARA==5 & A4==1 & CloseDn, STOCK,
            IF(DALDARA==6 & A5==1 & CloseDn, STOCK,
            IF(DALDARA==7 & A6==1 & CloseDn, STOCK,
            IF(DALDARA==8 & A7==1 & CloseDn, STOCK,
            IF(DALDARA==9 & A8==1 & CloseDn, STOCK,
            IF(DALDARA==10 & A9==1 & CloseDn, STOCK,
            IF(DALDARA==11 & A10==1 & CloseDn, STOCK,
            IF(DALDARA==12 & A11==1 & CloseDn, STOCK,
            IF(DALDARA==13 & A12==1 & CloseDn, STOCK,
            IF(DALDARA==14 & A13==1 & CloseDn, STOCK,
            IF(DALDARA==15 & A14==1 & CloseDn, STOCK,
            IF(DALDARA==16 & A15==1 & CloseDn, STOCK,
            IF(DALDARA==17 & A16==1 & CloseDn, STOCK,
            IF(DALDARA==18 & A17==1 & CloseDn, STOCK,
            IF(DALDARA==19 & A18==1 & CloseDn, STOCK,
            IF(DALDARA==20 & A19==1 & CloseDn, STOCK,
            IF(DALDARA==21 & A20==1 & CloseDn, STOCK,double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 places close against the band between DD and DD1. The red test is strict at
            // PLmn and the blue test inclusive at PLmx. With PLmn=10 and PLmx=12, a close of 10
            // matches AA9 and is gold. When DD equals DD1, a close at that value falls under AA7.
            FormulaData AA5 = IF(DALDARA==22 & CLOSE < PLmn & Closeup ,STOCK, double.NaN);
            AA5.Name = "AA5";
            // A white brush on a red frame marks an up-close below PLmn. AA6 fills the same case
            // red for a down-close.
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn ,STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA==22 & CLOSE >= PLmx & Closeup ,STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn ,STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold zone is half-open, from PLmn inclusive to PLmx exclusive. When DD equals
            // DD1 the zone is empty, so no bar is gold in mode 22.
            FormulaData AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup ,STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn ,STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 does the same against the Tenkan/Kijun pair. A close exactly on MnTK, below
            // MxTK, is gold.
            FormulaData AA11 = IF(DALDARA==23 & CLOSE < MnTK & Closeup ,STOCK, double.NaN);
            AA11.Name = "AA11";
            // A close below the lower of Tenkan and Kijun on an up-close bar is drawn with a white
            // brush and a red frame.
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn ,STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close at or above the higher of the two lines is blue, hollow when the close rose
            // or held and filled when it fell.
            FormulaData AA13 = IF(DALDARA==23 & CLOSE >= MxTK & Closeup ,STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn ,STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The zone is half-open from MnTK to MxTK. When Tenkan equals Kijun it is empty, so
            // each bar is either red or blue.
            FormulaData AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup ,STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn ,STOCK, double.NaN);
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
            // Total and the Tenkan/Kijun, filter and flag series are not in this array. They reach
            // the chart only through the Val bands and AA bar series that read them.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Fill1, Fill2, Fill3, Fill4, Fill5, Fill6,
                DD, DD1, WD, Fill7, Fill8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }

        /// <summary>
        /// Fixed display name returned to the host.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        /// <summary>
        /// Always the empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
