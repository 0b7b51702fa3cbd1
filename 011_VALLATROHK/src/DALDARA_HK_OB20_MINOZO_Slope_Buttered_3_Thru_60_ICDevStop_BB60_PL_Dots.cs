/*
 * Builds one chart package per Run call from the bar price series. It draws lagged typical-price
 * bands, seven shaded levels around price, and a pair of short typical-price averages with fills
 * between them. It also builds per-bar colour series picked by the DALDARA mode. The shaded levels
 * switch side on a score of how close, Tenkan, Kijun, SenkouA and SenkouB are strictly ordered.
 * Modes 1 to 21 colour bars from twenty Butterworth-filtered price series and the sign of each
 * one's two-bar ROR, while modes 22 and 23 colour by where the close sits against the DD/DD1 band
 * or the Tenkan/Kijun pair. The local Total is reused: it first holds the ordering score that
 * picks the level side, then is reassigned to the rising-filter count that mode 1 reads, so the
 * order of those steps matters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator that draws volatility bands around a lagged typical-price average and shaded zones
    /// around price. It scores how five Ichimoku-style lines are ordered and how twenty smoothed
    /// price series slope, then colours each bar according to the DALDARA mode.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_MINOZO_Slope_Buttered_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count shared by the typical-price average behind MID and by the STDP of the close
        /// that sets the width of all four outer bands, so changing it moves the centre line and
        /// the band width together.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiple for the inner pair HL and LL. Example: MID 100, STDP 2 and PZ1 1 put
        /// HL at 102 and LL at 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiple for the outer pair HL2 and LL2. With MID 100, STDP 2 and PZ2 2 they
        /// sit at 104 and 96. Run does nothing to keep PZ2 above PZ1, so the pairs swap places if
        /// the values are swapped.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for the Tenkan midpoint. Through Tenkan it also feeds SenkouA, the ordering score
        /// and the MnTK/MxTK band that mode 23 uses.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, and also the lag applied to SenkouA and SenkouB, half of SenkouB's own
        /// window, and the size of Chikou's negative REF offset. Changing it moves all of these at
        /// once.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with zero in Run. Exactly 0 makes Chikou NaN on every bar, and any other value
        /// gives the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode, tested only with ==. Values 1 to 21 drive AA1 to AA4, 22 drives AA5 to
        /// AA10 and 23 drives AA11 to AA16. One value therefore selects one group, and every other
        /// AA series stays NaN on all bars.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven inputs that Run reads. As the DALDARA line shows with 2, 0 and 23,
        /// the strings after each name give a default and then a range. The registered names match
        /// the field names apart from case, for example Pz1 for PZ1.
        /// </summary>
        public DALDARA_HK_OB20_MINOZO_Slope_Buttered_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            // DALDARA runs from 0 to 23. Mode 0 matches none of the colouring branches, so every AA
            // series is NaN and no bar is coloured.
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            // The Pz1 range (.8 to 3) and the Pz2 range (1.8 to 4) overlap between 1.8 and 3, so
            // the inner and outer band pairs can be set equal or crossed.
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            // With the defaults 9 and 26, SenkouA and SenkouB are lagged 26 bars and SenkouB's
            // midpoint spans 52 bars.
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            // The default 0 leaves Chikou as NaN.
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            // The default 2 selects the A1 test, which reads the 3-period filter B1.
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);
        }
        /// <summary>
        /// Builds every series in a single pass and returns only those listed at the end;
        /// everything else is an intermediate input. Order matters in one place: Val_7 to Val_1
        /// must read Total while it still holds the ordering score, before Total is reassigned to
        /// the filter count.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first, so that every series expression below is formed after the provider
            // is in place.
            DataProvider = DP;
            // MID is the BBN-bar average of typical price (H + L + C) / 3, taken from the previous
            // bar. Example with BBN 3: typical prices 99, 100 and 101 on the three bars before the
            // current one give MID 100 on the current bar.
            FormulaData BBAND3 = REF(MA((H + L + C) / 3, BBN), 1);
            BBAND3.Name = "MID";
            BBAND3.SetAttrs("Width3,ColorBlue");
            // Unlike MID, the deviation is not lagged. On each bar, HL is the lagged MID plus PZ1
            // times the STDP of the close over the BBN bars ending at that bar.
            FormulaData BBAND4 = BBAND3 + PZ1 * STDP(CLOSE, BBN);
            BBAND4.Name = "HL";
            BBAND4.SetAttrs("Width2,ColorBlack");
            // LL mirrors HL below MID with the same PZ1 term, so the two always sit symmetrically
            // around MID.
            FormulaData BBAND5 = BBAND3 - PZ1 * STDP(CLOSE, BBN);
            BBAND5.Name = "LL";
            BBAND5.SetAttrs("Width2,ColorBlack");
            // The outer pair uses the same unlagged deviation as the inner pair. Only the
            // multiplier PZ2 separates them.
            FormulaData BBAND6 = BBAND3 + PZ2 * STDP(CLOSE, BBN);
            BBAND6.Name = "HL2";
            BBAND6.SetAttrs("Width2,ColorBlack");
            FormulaData BBAND7 = BBAND3 - PZ2 * STDP(CLOSE, BBN);
            BBAND7.Name = "LL2";
            BBAND7.SetAttrs("Width2,ColorBlack");
            // Text display is switched off for all five band lines. The lines themselves are still
            // returned in the package.
            SETTEXTVISIBLE(BBAND3, false);
            SETTEXTVISIBLE(BBAND4, false);
            SETTEXTVISIBLE(BBAND5, false);
            SETTEXTVISIBLE(BBAND6, false);
            SETTEXTVISIBLE(BBAND7, false);
            // Midpoint of the TENKANPERIOD-bar range. Example: a highest high of 110 and a lowest
            // low of 100 give Tenkan 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint as Tenkan, taken over KIJUNPERIOD bars.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // REF is given a negative count here, the opposite sign from the REF(C, 1) used
            // elsewhere, so it reads the close KIJUNPERIOD bars away in the other direction.
            // Chikou is not in the returned package.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun, shifted KIJUNPERIOD bars later. With the default 26,
            // the current bar's SenkouA is the Tenkan/Kijun average from 26 bars back.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over twice KIJUNPERIOD, shifted like SenkouA. With 26, this is a 52-bar
            // high/low midpoint read 26 bars back.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. Mode 23 tests the close
            // against them as a band.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // These are the five series that get ranked: SMA_1 is the close, SMA_2 Tenkan, SMA_3
            // Kijun, SMA_4 SenkouA and SMA_5 SenkouB.
            FormulaData SMA_1 = CLOSE;
            SMA_1.Name = "SMA1";
            FormulaData SMA_2 = Tenkan.Clone();
            SMA_2.Name = "SMA2";
            FormulaData SMA_3 = Kijun.Clone();
            SMA_3.Name = "SMA3";
            FormulaData SMA_4 = SenkouA.Clone();
            SMA_4.Name = "SMA4";
            FormulaData SMA_5 = SenkouB.Clone();
            SMA_5.Name = "SMA5";
            // Each Con term tests one strict descending order of all five series and yields its
            // score or 0. Con10 is close > Tenkan > Kijun > SenkouA > SenkouB and scores 10. Every
            // chain is a full strict order, so two different chains cannot hold on the same bar,
            // and a tie between any two of the five series fails every chain.
            FormulaData Con10 = IF(SMA_1 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_5, 10, 0);
            Con10.Name = "P10";
            FormulaData Con9A = IF(SMA_1 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA_1 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA_2 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA_1 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_5, 9, 0);
            Con9D.Name = "Con9D";
            // The four orders summed here are all different, so at most one can hold on a bar and
            // P9 is either 9 or 0.
            FormulaData Con9 = Con9A + Con9B + Con9C + Con9D;
            Con9.Name = "P9";
            FormulaData Con8A = IF(SMA_1 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA_2 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA_2 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_5, 8, 0);
            Con8C.Name = "Con8C";
            FormulaData Con8 = Con8A + Con8B + Con8C;
            Con8.Name = "P8";
            FormulaData Con7A = IF(SMA_1 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA_2 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA_3 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA_1 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA_1 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA_1 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_5, 7, 0);
            Con7F.Name = "Con7F";
            FormulaData Con7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            Con7.Name = "P7";
            FormulaData Con6A = IF(SMA_2 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA_2 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA_3 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA_3 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA_1 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA_1 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA_2 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_3, 6, 0);
            Con6G.Name = "Con6G";
            FormulaData Con6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            Con6.Name = "P6";
            FormulaData Con5A = IF(SMA_1 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA_3 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA_2 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA_3 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA_1 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA_2 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_5, 5, 0);
            Con5F.Name = "Con5F";
            FormulaData Con5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            Con5.Name = "P5";
            FormulaData Con4A = IF(SMA_1 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA_1 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA_2 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA_4 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_5, 4, 0);
            Con4D.Name = "Con4D";
            FormulaData Con4 = Con4A + Con4B + Con4C + Con4D;
            Con4.Name = "P4";
            FormulaData Con3A = IF(SMA_1 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA_3 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA_1 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA_1 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA_3 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA_1 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA_2 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA_2 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA_4 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA_4 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_5, 3, 0);
            Con3J.Name = "Con3J";
            // All ten orders summed here are different, so P3 carries a single 3 or 0 on any bar.
            // The same holds for the ten orders summed into P1.
            FormulaData Con3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            Con3.Name = "P3";
            FormulaData Con2A = IF(SMA_2 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA_2 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA_3 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA_1 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA_3 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA_4 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_3, 2, 0);
            Con2F.Name = "Con2F";
            FormulaData Con2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            Con2.Name = "P2";
            FormulaData Con1A = IF(SMA_3 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA_1 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA_2 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA_3 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA_1 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA_1 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA_3 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA_4 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA_4 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA_4 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_5, 1, 0);
            Con1J.Name = "Con1J";
            FormulaData Con1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            Con1.Name = "P1";
            // Negative scores start here. They are built and grouped the same way, down to -10 for
            // SenkouB > SenkouA > Kijun > Tenkan > close, the exact reverse of Con10.
            FormulaData ConM1A = IF(SMA_5 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_4, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA_5 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_4, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA_3 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_4, -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA_5 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_3, -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA_2 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_1, -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA_3 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_1, -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA_2 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_3, -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA_2 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_1, -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA_3 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_2, -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA_4 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_3, -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData ConM1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            ConM1.Name = "M1";
            FormulaData ConM2A = IF(SMA_5 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_3, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA_3 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_4, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA_3 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_1, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA_2 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA_4 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_2, -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA_4 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_5 & SMA_5 > SMA_2, -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData ConM2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            ConM2.Name = "M2";
            FormulaData ConM3A = IF(SMA_5 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_4, -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA_5 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_4, -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA_5 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_2, -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA_2 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_1, -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA_3 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_2, -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA_5 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_3, -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA_2 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_1, -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA_3 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_1, -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA_4 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_3, -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA_4 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_1, -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData ConM3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            ConM3.Name = "M3";
            FormulaData ConM4A = IF(SMA_5 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA_5 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_2, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA_2 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA_4 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_1, -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData ConM4 = ConM4A + ConM4B + ConM4C + ConM4D;
            ConM4.Name = "M4";
            FormulaData ConM5A = IF(SMA_5 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_4 & SMA_4 > SMA_2, -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA_3 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_1, -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA_5 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_3, -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA_3 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_2, -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA_4 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_3, -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA_4 > SMA_2 & SMA_2 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_1, -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData ConM5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            ConM5.Name = "M5";
            FormulaData ConM6A = IF(SMA_5 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_1, -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA_3 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_2, -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA_3 > SMA_4 & SMA_4 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_1, -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA_5 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_2 & SMA_2 > SMA_3, -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA_4 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_2, -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA_4 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_1 & SMA_1 > SMA_2, -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA_4 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_3, -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData ConM6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            ConM6.Name = "M6";
            FormulaData ConM7A = IF(SMA_5 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_1, -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA_5 > SMA_2 & SMA_2 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_1, -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA_3 > SMA_5 & SMA_5 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_1, -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA_5 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_3 & SMA_3 > SMA_2, -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA_5 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_1 & SMA_1 > SMA_3, -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA_4 > SMA_3 & SMA_3 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_1, -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData ConM7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            ConM7.Name = "M7";
            FormulaData ConM8A = IF(SMA_5 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_1 & SMA_1 > SMA_2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA_4 > SMA_5 & SMA_5 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA_4 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_2, -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData ConM8 = ConM8A + ConM8B + ConM8C;
            ConM8.Name = "M8";
            FormulaData ConM9A = IF(SMA_5 > SMA_3 & SMA_3 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA_5 > SMA_4 & SMA_4 > SMA_2 & SMA_2 > SMA_3 & SMA_3 > SMA_1, -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA_5 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_1 & SMA_1 > SMA_2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA_4 > SMA_5 & SMA_5 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_1, -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData ConM9 = ConM9A + ConM9B + ConM9C + ConM9D;
            ConM9.Name = "M9";
            FormulaData ConM10 = IF(SMA_5 > SMA_4 & SMA_4 > SMA_3 & SMA_3 > SMA_2 & SMA_2 > SMA_1, -10, 0);
            ConM10.Name = "M10";
            // Ordering score. Example: with close > Tenkan > Kijun > SenkouA > SenkouB, only Con10
            // is non-zero and Total is 10. If any two of the five are equal, every term is 0 and
            // Total is 0. An order that no Con term names also gives 0, and the Val step below
            // treats 0 as non-negative.
            FormulaData Total = Con10 + Con9 + Con8 + Con7 + Con6 + Con5 + Con4 + Con3 + Con2 + Con1 + ConM10 + ConM9 + ConM8 + ConM7 + ConM6 + ConM5 + ConM4 + ConM3 + ConM2 + ConM1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // RT holds the previous bar's ordering score. It is built, but it is not placed in the
            // returned package.
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar mean of the two-bar range, that is the highest high of this bar
            // and the previous one minus their lowest low. SD on the next line is the 20-bar STD
            // of that same range.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // Long-side levels. Each is the highest, over 20 bars, of high minus AVTR plus a
            // multiple of SD running from -3 (BLV7) to +3 (BLV1). SD is a standard deviation and
            // never negative, so BLV1 ≥ BLV2 ≥ … ≥ BLV7. Example with H 105, AVTR 4 and SD 1 on
            // every bar of the window: BLV1 104, BLV4 101, BLV7 98.
            FormulaData BLV_7 = HHV(H - AVTR - 3 * SD, 20);
            BLV_7.Name = "BLV7";
            // Short-side levels mirror the long side. Each is the lowest, over 20 bars, of low
            // plus AVTR, with the SD multiple reversed, so BrV1 is the lowest and BrV7 the
            // highest. With L 95, AVTR 4 and SD 1 throughout: BrV1 96, BrV4 99, BrV7 102.
            FormulaData BrV_7 = LLV(L + AVTR + 3 * SD, 20);
            BrV_7.Name = "BrV7";
            FormulaData BLV_6 = HHV(H - AVTR - 2 * SD, 20);
            BLV_6.Name = "BLV6";
            FormulaData BrV_6 = LLV(L + AVTR + 2 * SD, 20);
            BrV_6.Name = "BrV6";
            FormulaData BLV_5 = HHV(H - AVTR - SD, 20);
            BLV_5.Name = "BLV5";
            FormulaData BrV_5 = LLV(L + AVTR + SD, 20);
            BrV_5.Name = "BrV5";
            FormulaData BLV_4 = HHV(H - AVTR, 20);
            BLV_4.Name = "BLV4";
            FormulaData BrV_4 = LLV(L + AVTR, 20);
            BrV_4.Name = "BrV4";
            FormulaData BLV_3 = HHV(H - AVTR + SD, 20);
            BLV_3.Name = "BLV3";
            FormulaData BrV_3 = LLV(L + AVTR - SD, 20);
            BrV_3.Name = "BrV3";
            FormulaData BLV_2 = HHV(H - AVTR + 2 * SD, 20);
            BLV_2.Name = "BLV2";
            FormulaData BrV_2 = LLV(L + AVTR - 2 * SD, 20);
            BrV_2.Name = "BrV2";
            FormulaData BLV_1 = HHV(H - AVTR + 3 * SD, 20);
            BLV_1.Name = "BLV1";
            FormulaData BrV_1 = LLV(L + AVTR - 3 * SD, 20);
            BrV_1.Name = "BrV1";
            // Val takes the long level when the ordering score is 0 or above and the short level
            // when it is negative. It must read Total before Total is reassigned further down.
            // After that point Total is a count and never negative, so the short side would never
            // be chosen.
            FormulaData Val_7 = IF(Total >= 0, BLV_7, BrV_7);
            Val_7.Name = "Val7";
            Val_7.SetAttrs("ColorBlack");
            FormulaData Val_6 = IF(Total >= 0, BLV_6, BrV_6);
            Val_6.Name = "Val6";
            Val_6.SetAttrs("ColorBlue");
            FormulaData Val_5 = IF(Total >= 0, BLV_5, BrV_5);
            Val_5.Name = "Val5";
            Val_5.SetAttrs("ColorCyan");
            FormulaData Val_4 = IF(Total >= 0, BLV_4, BrV_4);
            Val_4.Name = "Val4";
            Val_4.SetAttrs("ColorRed");
            FormulaData Val_3 = IF(Total >= 0, BLV_3, BrV_3);
            Val_3.Name = "Val3";
            Val_3.SetAttrs("ColorGreen");
            FormulaData Val_2 = IF(Total >= 0, BLV_2, BrV_2);
            Val_2.Name = "Val2";
            Val_2.SetAttrs("ColorLime");
            FormulaData Val_1 = IF(Total >= 0, BLV_1, BrV_1);
            Val_1.Name = "Val1";
            Val_1.SetAttrs("ColorGold");
            // Each FILLRGN passes 1 as its condition, so it shades between two adjacent Val lines
            // on every bar. Together, the six fills cover the span from Val1 down to Val7 in
            // order.
            FormulaData ValL3 = FILLRGN(1, Val_1, Val_2);
            ValL3.SetAttrs("Brush#45FFD700");
            FormulaData ValL2 = FILLRGN(1, Val_2, Val_3);
            ValL2.SetAttrs("Brush#55ADFF2F");
            FormulaData ValL1 = FILLRGN(1, Val_3, Val_4);
            ValL1.SetAttrs("Brush#35008000");
            FormulaData ValS1 = FILLRGN(1, Val_4, Val_5);
            ValS1.SetAttrs("Brush#30FF0000");
            FormulaData ValS2 = FILLRGN(1, Val_5, Val_6);
            ValS2.SetAttrs("Brush#2000FFFF");
            FormulaData ValS3 = FILLRGN(1, Val_6, Val_7);
            ValS3.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val_7, false);
            SETTEXTVISIBLE(Val_6, false);
            SETTEXTVISIBLE(Val_5, false);
            SETTEXTVISIBLE(Val_4, false);
            SETTEXTVISIBLE(Val_3, false);
            SETTEXTVISIBLE(Val_2, false);
            SETTEXTVISIBLE(Val_1, false);
            // DD is the 3-bar typical-price average from the previous bar, DD1 is DD one bar
            // further back, and WD is the 15-bar version lagged one bar. WD is drawn, but no
            // colour test reads it.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the band that mode 22 tests. Example: DD 101 and DD1 100 give
            // PLmx 101 and PLmn 100.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PLUP shades between DD and DD1 only on bars where DD is above DD1, and PLDN only
            // where DD is below DD1. On a bar where the two are equal, neither region is filled.
            FormulaData PLUP = FILLRGN(DD > DD1, DD, DD1);
            PLUP.SetAttrs("Brush#5000FF00");
            FormulaData PLDN = FILLRGN(DD < DD1, DD, DD1);
            PLDN.SetAttrs("Brush#80008000");
            // Twenty two-pole Butterworth filters of the open/close midpoint, with periods from 3
            // to 60 in steps of 3. Bn uses period 3n, so B7 uses 21.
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
            // B20's 60-period filter is the one that mode 21 reads, through A20.
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B20.Name = "B20";
            // ROR of each filter over 2 bars. Only its sign is used below.
            FormulaData SLOPE_1 = ROR(B1, 2);
            SLOPE_1.Name = "SLOPE1";
            FormulaData SLOPE_2 = ROR(B2, 2);
            SLOPE_2.Name = "SLOPE2";
            FormulaData SLOPE_3 = ROR(B3, 2);
            SLOPE_3.Name = "SLOPE3";
            FormulaData SLOPE_4 = ROR(B4, 2);
            SLOPE_4.Name = "SLOPE4";
            FormulaData SLOPE_5 = ROR(B5, 2);
            SLOPE_5.Name = "SLOPE5";
            FormulaData SLOPE_6 = ROR(B6, 2);
            SLOPE_6.Name = "SLOPE6";
            FormulaData SLOPE_7 = ROR(B7, 2);
            SLOPE_7.Name = "SLOPE7";
            FormulaData SLOPE_8 = ROR(B8, 2);
            SLOPE_8.Name = "SLOPE8";
            FormulaData SLOPE_9 = ROR(B9, 2);
            SLOPE_9.Name = "SLOPE9";
            FormulaData SLOPE_10 = ROR(B10, 2);
            SLOPE_10.Name = "SLOPE10";
            FormulaData SLOPE_11 = ROR(B11, 2);
            SLOPE_11.Name = "SLOPE11";
            FormulaData SLOPE_12 = ROR(B12, 2);
            SLOPE_12.Name = "SLOPE12";
            FormulaData SLOPE_13 = ROR(B13, 2);
            SLOPE_13.Name = "SLOPE13";
            FormulaData SLOPE_14 = ROR(B14, 2);
            SLOPE_14.Name = "SLOPE14";
            FormulaData SLOPE_15 = ROR(B15, 2);
            SLOPE_15.Name = "SLOPE15";
            FormulaData SLOPE_16 = ROR(B16, 2);
            SLOPE_16.Name = "SLOPE16";
            FormulaData SLOPE_17 = ROR(B17, 2);
            SLOPE_17.Name = "SLOPE17";
            FormulaData SLOPE_18 = ROR(B18, 2);
            SLOPE_18.Name = "SLOPE18";
            FormulaData SLOPE_19 = ROR(B19, 2);
            SLOPE_19.Name = "SLOPE19";
            FormulaData SLOPE_20 = ROR(B20, 2);
            SLOPE_20.Name = "SLOPE20";
            // A is 1 when the filter's ROR is zero or positive and 0 otherwise, so a flat filter
            // counts as rising. Because A takes only 0 or 1, the == 0 and == 1 tests in AA1 to AA4
            // split every bar between them.
            FormulaData A1 = IF(SLOPE_1 >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(SLOPE_2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(SLOPE_3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(SLOPE_4 >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(SLOPE_5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(SLOPE_6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(SLOPE_7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(SLOPE_8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(SLOPE_9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(SLOPE_10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(SLOPE_11 >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(SLOPE_12 >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(SLOPE_13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(SLOPE_14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(SLOPE_15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(SLOPE_16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(SLOPE_17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(SLOPE_18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(SLOPE_19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(SLOPE_20 >= 0, 1, 0);
            A20.Name = "A20";
            // From here on, Total is the count of filters with a non-negative ROR, from 0 to 20,
            // and mode 1 compares it with its previous bar. Example: 14 filters rising or flat
            // give 14. The ordering score it held before survives only in the Val series already
            // built from it.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // 5-bar average of the count. It is not in the returned package, and no colour test
            // reads it.
            FormulaData TotalMA = MA(Total, 5);
            TotalMA.Name = "TotalA";
            TotalMA.SetAttrs("Width3,ColorRed");
            // A close equal to the previous close counts as up. Closeup and CloseDn therefore
            // split the bars between them, with a tie going to Closeup.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // AA1 to AA4 serve modes 1 to 21 and split bars into four colours. Mode 1 uses a
            // falling rising-count. Mode n from 2 to 21 uses filter A(n-1), so mode 2 reads the
            // 3-period filter and mode 21 the 60-period one. DALDARA takes a single value, so at most
            // one nested branch can match. A non-integer DALDARA matches none and leaves NaN. AA1
            // (hollow, dark red) is a weakening bar that closed up.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Filled dark red: the same trend test as AA1, but with a lower close. Example in mode
            // 1: a count of 12 after 14 on a down close lands here.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the other side of the trend test: in mode 1, a count equal to or
            // above the previous bar's; in modes 2 to 21, the chosen A equal to 1. In mode 1, a
            // count of 14 after 14 with an up close is hollow blue.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Filled blue: a rising or flat test with a lower close. The trend test and the close
            // test give four combinations, and each combination belongs to exactly one of AA1 to
            // AA4.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 compares the close with the DD/DD1 band: red below PLmn, blue at or above
            // PLmx, gold inside (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue case: close at or above the higher of DD and DD1. Example with DD 101 and DD1
            // 100: a close of 101 is blue, 100.5 is gold and 99 is red.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With the upper bound strict, the gold case needs PLmn below PLmx. When DD equals
            // DD1, only the red or blue case can apply.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 repeats the mode 22 split, with MnTK and MxTK in place of PLmn and PLmx.
            // Example with Tenkan 105 and Kijun 100: a close of 99 is red, 102 is gold and 105 is
            // blue.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // As in mode 22, the upper bound is strict, so when Tenkan equals Kijun the gold case
            // cannot hold and each bar is red or blue.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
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

            // Only these 39 series are returned, in this order: the five bands, Val7 to Val1,
            // their six fills, DD, DD1 and WD with their two fills, then AA1 to AA16. Tenkan,
            // Kijun, the Senkou lines, both meanings of Total, RT and TotalMA are not in this
            // list.
            return new FormulaPackage(new FormulaData[] { BBAND3, BBAND4, BBAND5, BBAND6, BBAND7, Val_7, Val_6, Val_5, Val_4, Val_3, Val_2, Val_1, ValL3, ValL2, ValL1, ValS1, ValS2, ValS3, DD, DD1, WD, PLUP, PLDN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Returns the fixed text Clouds, which is unrelated to the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return "";}
        }
    }
}
