/*
 * Builds a chart overlay from price bars. It draws four deviation bands around a lagged
 * typical-price average, seven stop lines with filled bands between them, two short pivot lines
 * with a fill, and bar colouring chosen by the DALDARA mode. Run first scores how the close,
 * Tenkan, Kijun and the two shifted cloud lines are ranked against each other, and the sign of
 * that score decides whether the stop lines sit below the highs or above the lows. It then reuses
 * the Total variable for a count of twenty price-volume reaction tests, which the colouring modes
 * read together with the single tests, the pivot lines or the Tenkan-Kijun pair. Everything is
 * built as whole-series expressions in one pass, so the order of statements matters where Total is
 * reassigned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Selmetro_Reaction_Index_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase {
        /// <summary>
        /// Run reads these as bar counts (BBN, TENKANPERIOD, KIJUNPERIOD), band multipliers (PZ1,
        /// PZ2), an on/off switch (CHIKOU_PLT) and the colour mode (DALDARA).
        /// </summary>
        public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Each AddParam call passes a parameter name and three numeric strings, and in every call
        /// the first string lies between the other two, as 60 lies between 10 and 100 for BBN.
        /// </summary>
        public DALDARA_HK_OB20_Selmetro_Reaction_Index_5_Thru_100_ICDevStop_BB60_PL_Dots() : base() {
            // BBN is the window both for the MID average and for the STDP of the close, so it sets
            // the span of all four band lines.
            this.AddParam("BBN", "60", "10", "100");
            // Pz1 scales the inner pair HL/LL and Pz2 the outer pair HL2/LL2. At 1 and 2 the outer
            // pair sits twice as far from MID as the inner pair.
            this.AddParam("Pz1", "1", ".8", "3");
            this.AddParam("Pz2", "2", "1.8", "4");
            // TenkanPeriod is the high-low window of Tenkan. KijunPeriod is Kijun's window and the
            // shift for the Senkou lines and Chikou, and twice its value is the SenkouB window,
            // which is 52 bars at the value 26.
            this.AddParam("TenkanPeriod", "9", "0", "100");
            this.AddParam("KijunPeriod", "26", "0", "100");
            // At 0, Chikou is NaN on every bar. Any other value makes it the close KIJUNPERIOD
            // bars ahead.
            this.AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA selects the bar-colour mode. 0 colours nothing. 1 compares the reaction count
            // with the previous bar. 2 to 21 use one reaction test, A(DALDARA-1), whose lookback is
            // 5*(DALDARA-1) bars. 22 uses the pivot lines, and 23 uses Tenkan and Kijun. Values above
            // 23 colour nothing.
            this.AddParam("DALDARA", "2", "0", "23");
        }

        /// <summary>
        /// Builds every series from the provider's bars and returns only those placed in the
        /// package at the end. Intermediates such as Tenkan, the Con terms or the A tests are
        /// inputs to the returned series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned first, ahead of every expression below that reads H, L, C, V, CLOSE or
            // STOCK.
            this.DataProvider = DP;


            // The typical price (H+L+C)/3 is averaged over BBN bars and then shifted one bar by
            // REF, so each bar's MID uses data only up to the previous bar. The STDP term added in
            // the bands below is not shifted.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // With MID at 100, STDP at 2 and PZ1 at 1, HL is 102 and LL is 98. With PZ2 at 2 the
            // outer lines HL2 and LL2 are 104 and 96.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // The outer pair repeats the inner pair's STDP term over BBN bars and changes only the
            // multiplier.
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Turns off the text for the five band lines. The lines themselves still go into the
            // returned package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);


            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // 9-bar high of 110 and low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Same midpoint over KIJUNPERIOD bars, which is 26 at the default.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative count in REF reads forward, so at the default of 26 each bar holds the
            // close 26 bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // The Tenkan-Kijun midpoint is taken from KIJUNPERIOD bars back, so each bar shows the
            // value computed 26 bars earlier at the default.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // The high-low midpoint over twice KIJUNPERIOD bars, shifted back by KIJUNPERIOD in
            // the same way as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They form the
            // zone bounds for DALDARA 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // BLTK holds where Tenkan is at or above Kijun and BRTK where it is below, so on a bar
            // with both values defined exactly one of them holds.
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";


            // SMA1 to SMA5 are the five series whose ranking is scored: close, Tenkan, Kijun,
            // SenkouA and SenkouB. Here they are those series and not simple averages.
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

            // Each Con term tests one complete strict ranking of the five series by joining four >
            // comparisons with &, and it gives its weight or 0. P10 is close > Tenkan > Kijun >
            // SenkouA > SenkouB. With values 105, 103, 101, 99 and 97 it gives 10, and every other
            // term gives 0 because each one requires a different ranking.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";

            // The four nine-point rankings each differ from P10's by one swap of neighbouring
            // places. Con9A swaps SenkouA and SenkouB, Con9B Tenkan and Kijun, Con9C the close and
            // Tenkan, and Con9D Kijun and SenkouA.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";

            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";

            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";

            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";

            // Each group adds its terms. With five distinct values, only a term that lists the
            // bar's exact ranking can pass, so terms for any other ranking add 0.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";

            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";

            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";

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

            // The positive groups hold 1, 4, 3, 6, 7, 6, 4, 10, 6 and 10 terms for weights 10 down
            // to 1, which makes 57 terms.
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";

            // The negative groups score rankings with weights from -1 to -10. M10 at the end is
            // P10's ranking read backwards.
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

            // The negative groups hold 10, 6, 10, 4, 6, 7, 6, 3, 4 and 1 terms for -1 to -10,
            // another 57. That gives 114 terms against the 120 possible rankings of five values,
            // so at least six rankings pass no term and score 0.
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

            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";

            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";

            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";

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

            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";

            // SenkouB > SenkouA > Kijun > Tenkan > close, the full reverse of P10, gives -10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";


            // The sum of all twenty groups. A tie between any two of the five values fails every
            // strict > test, so such a bar scores 0, the same as a ranking that no term lists.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // RT is built from the ranking score before Total is reassigned further down, so it
            // keeps that score from one bar back and not the reaction count.
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");


            // HHV(H,2)-LLV(L,2) is the range covering the current and the previous bar. AVTR is
            // its 20-bar mean, and SD below is its 20-bar STD.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";

            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // The bull stops sit below the highs. Each is the 20-bar highest of H minus AVTR plus
            // an SD multiple that runs from -3 (BLV7) to +3 (BLV1). Because SD is a deviation and
            // not negative, BLV1 >= BLV2 >= ... >= BLV7 on every bar. With AVTR 4 and SD 1 across
            // the window and a top high of 110, BLV7 is 103, BLV4 is 106 and BLV1 is 109.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";

            // The bear stops mirror this above the lows. Each is the 20-bar lowest of L plus AVTR,
            // with multiples from +3 (BrV7) to -3 (BrV1), so BrV7 is the highest. With a bottom
            // low of 100 and the same AVTR and SD, BrV7 is 107, BrV4 is 104 and BrV1 is 101.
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

            // Each Val line takes the bull stop when the ranking score is 0 or more and the bear
            // stop otherwise, bar by bar. A score of 0 from a tie therefore counts as bull, and a
            // sign change moves all seven lines together from below the highs to above the lows.
            // On both sides Val1 lies nearest the price and Val7 farthest from it.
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

            FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");

            // A condition of 1 fills on every bar between two adjacent Val lines. BD1 to BD6 cover
            // the whole span from Val1 to Val7 in six bands, each with its own brush.
            FormulaData BD1 = FILLRGN(1, Val1, Val2);
            BD1.SetAttrs("Brush#45FFD700");

            FormulaData BD2 = FILLRGN(1, Val2, Val3);
            BD2.SetAttrs("Brush#55ADFF2F");

            FormulaData BD3 = FILLRGN(1, Val3, Val4);
            BD3.SetAttrs("Brush#35008000");

            FormulaData BD4 = FILLRGN(1, Val4, Val5);
            BD4.SetAttrs("Brush#30FF0000");

            FormulaData BD5 = FILLRGN(1, Val5, Val6);
            BD5.SetAttrs("Brush#2000FFFF");

            FormulaData BD6 = FILLRGN(1, Val6, Val7);
            BD6.SetAttrs("Brush#30D3D3D3");


            // Hides the text for the seven stop lines. The lines and their fills are still
            // returned.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);


            // DD is the 3-bar mean of the typical price, shifted one bar like MID.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // DD1 is DD one more bar back, so the pair compares the last two values of the short
            // average.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD is the same typical-price mean over 15 bars, shifted one bar. It is drawn, but no
            // colouring mode reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the two pivot lines for DALDARA 22 no matter which one is on top.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";


            // Hides the text for the three pivot lines.
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);


            // BD7 fills between the two pivot lines only where DD is above DD1, and BD8 only where
            // it is below. A bar with DD equal to DD1 gets neither fill.
            FormulaData BD7 = FILLRGN(DD > DD1, DD, DD1);
            BD7.SetAttrs("Brush#5000FF00");

            FormulaData BD8 = FILLRGN(DD < DD1, DD, DD1);
            BD8.SetAttrs("Brush#80008000");


            // For period n, the range ratio (H-L)/EMA(H-L,n) is divided by the volume ratio
            // V/EMA(V,n) and multiplied by C - REF(C,n). When the bar has range and volume, the
            // ratio part is positive, so the test is 1 on a close at or above the close n bars
            // back. A bar with no range makes the product 0, which also passes while the averages
            // are nonzero.
            FormulaData A1 = IF(((H - L) / EMA(H - L, 5) / (V / EMA(V, 5)) * (C - REF(C, 5)) >= 0), 1, 0);
            // Worked for n = 5: a range of 2 against an EMA of 1.6 gives 1.25, and a volume of
            // 1000 against 1250 gives 0.8. The quotient is 1.5625, and times a close change of +2
            // that is 3.125, which is at least 0, so A1 is 1.
            A1.Name = "A1";
            FormulaData A2 = IF(((H - L) / EMA(H - L, 10) / (V / EMA(V, 10)) * (C - REF(C, 10)) >= 0), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(((H - L) / EMA(H - L, 15) / (V / EMA(V, 15)) * (C - REF(C, 15)) >= 0), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(((H - L) / EMA(H - L, 20) / (V / EMA(V, 20)) * (C - REF(C, 20)) >= 0), 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF(((H - L) / EMA(H - L, 25) / (V / EMA(V, 25)) * (C - REF(C, 25)) >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(((H - L) / EMA(H - L, 30) / (V / EMA(V, 30)) * (C - REF(C, 30)) >= 0), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(((H - L) / EMA(H - L, 35) / (V / EMA(V, 35)) * (C - REF(C, 35)) >= 0), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(((H - L) / EMA(H - L, 40) / (V / EMA(V, 40)) * (C - REF(C, 40)) >= 0), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(((H - L) / EMA(H - L, 45) / (V / EMA(V, 45)) * (C - REF(C, 45)) >= 0), 1, 0);
            A9.Name = "A9";

            // The twenty tests differ only in their period, which steps by 5 from A1 to A20. A10
            // uses 50 bars and A20 uses 100.
            FormulaData A10 = IF(((H - L) / EMA(H - L, 50) / (V / EMA(V, 50)) * (C - REF(C, 50)) >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(((H - L) / EMA(H - L, 55) / (V / EMA(V, 55)) * (C - REF(C, 55)) >= 0), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(((H - L) / EMA(H - L, 60) / (V / EMA(V, 60)) * (C - REF(C, 60)) >= 0), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(((H - L) / EMA(H - L, 65) / (V / EMA(V, 65)) * (C - REF(C, 65)) >= 0), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(((H - L) / EMA(H - L, 70) / (V / EMA(V, 70)) * (C - REF(C, 70)) >= 0), 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(((H - L) / EMA(H - L, 75) / (V / EMA(V, 75)) * (C - REF(C, 75)) >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(((H - L) / EMA(H - L, 80) / (V / EMA(V, 80)) * (C - REF(C, 80)) >= 0), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(((H - L) / EMA(H - L, 85) / (V / EMA(V, 85)) * (C - REF(C, 85)) >= 0), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(((H - L) / EMA(H - L, 90) / (V / EMA(V, 90)) * (C - REF(C, 90)) >= 0), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(((H - L) / EMA(H - L, 95) / (V / EMA(V, 95)) * (C - REF(C, 95)) >= 0), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(((H - L) / EMA(H - L, 100) / (V / EMA(V, 100)) * (C - REF(C, 100)) >= 0), 1, 0);
            A20.Name = "A20";


            // Total is reassigned here to the reaction count, which is from 0 to 20. Everything
            // below, including DALDARA 1, reads this count and not the ordering score, which the stop
            // bands above have already used.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // TotalA is the 5-bar mean of the reaction count. Counts of 10, 12, 14, 16 and 18 give
            // 14.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // A close equal to the previous close counts as up.
            FormulaData CloseUp = CLOSE >= REF(CLOSE, 1);
            CloseUp.Name = "Closeup";
            // CloseDn is strict, so on any bar with a previous close exactly one of CloseUp and
            // CloseDn holds.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";


            // In each AA series only one DALDARA branch can match, and every other bar gets NaN, so
            // nothing is drawn there. AA1 to AA4 together cover the weak or strong reaction
            // crossed with up or down closes. AA1 and AA2 mark a reaction test of 0, or a falling
            // count for DALDARA 1.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseUp, STOCK,
            IF(DALDARA == 2 & A1 == 0 & CloseUp, STOCK,
            IF(DALDARA == 3 & A2 == 0 & CloseUp, STOCK,
            IF(DALDARA == 4 & A3 == 0 & CloseUp, STOCK,
            IF(DALDARA == 5 & A4 == 0 & CloseUp, STOCK,
            IF(DALDARA == 6 & A5 == 0 & CloseUp, STOCK,
            IF(DALDARA == 7 & A6 == 0 & CloseUp, STOCK,
            IF(DALDARA == 8 & A7 == 0 & CloseUp, STOCK,
            IF(DALDARA == 9 & A8 == 0 & CloseUp, STOCK,
            IF(DALDARA == 10 & A9 == 0 & CloseUp, STOCK,
            IF(DALDARA == 11 & A10 == 0 & CloseUp, STOCK,
            IF(DALDARA == 12 & A11 == 0 & CloseUp, STOCK,
            IF(DALDARA == 13 & A12 == 0 & CloseUp, STOCK,
            IF(DALDARA == 14 & A13 == 0 & CloseUp, STOCK,
            IF(DALDARA == 15 & A14 == 0 & CloseUp, STOCK,
            IF(DALDARA == 16 & A15 == 0 & CloseUp, STOCK,
            IF(DALDARA == 17 & A16 == 0 & CloseUp, STOCK,
            IF(DALDARA == 18 & A17 == 0 & CloseUp, STOCK,
            IF(DALDARA == 19 & A18 == 0 & CloseUp, STOCK,
            IF(DALDARA == 20 & A19 == 0 & CloseUp, STOCK,
            IF(DALDARA == 21 & A20 == 0 & CloseUp, STOCK, double.NaN)))))))))))))))))))));
            // The chain checks DALDARA against 1 to 21 in turn. DALDARA is a double compared with
            // ==, so a fractional value such as 2.5 matches no branch and leaves AA1 NaN on every
            // bar. Worked for mode 1: a count of 12 after 14 on an up close draws the bar here,
            // while 14 after 14 is not lower and goes to AA3 or AA4 instead.
            AA1.Name = "AA1";
            // Up-close bars get a white brush and the matching down-close bars in AA2 a DarkRed
            // one, so within one colour the close direction shows in the bar's body.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same branch tests as AA1 but on down closes. Because CloseUp and CloseDn exclude
            // each other, a bar can draw in AA1 or in AA2, not in both.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
            IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



            // AA3 and AA4 are the strong-reaction counterparts: the test is 1, or the count did
            // not fall for DALDARA 1. Blue marks them.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseUp, STOCK,
            IF(DALDARA == 2 & A1 == 1 & CloseUp, STOCK,
            IF(DALDARA == 3 & A2 == 1 & CloseUp, STOCK,
            IF(DALDARA == 4 & A3 == 1 & CloseUp, STOCK,
            IF(DALDARA == 5 & A4 == 1 & CloseUp, STOCK,
            IF(DALDARA == 6 & A5 == 1 & CloseUp, STOCK,
            IF(DALDARA == 7 & A6 == 1 & CloseUp, STOCK,
            IF(DALDARA == 8 & A7 == 1 & CloseUp, STOCK,
            IF(DALDARA == 9 & A8 == 1 & CloseUp, STOCK,
            IF(DALDARA == 10 & A9 == 1 & CloseUp, STOCK,
            IF(DALDARA == 11 & A10 == 1 & CloseUp, STOCK,
            IF(DALDARA == 12 & A11 == 1 & CloseUp, STOCK,
            IF(DALDARA == 13 & A12 == 1 & CloseUp, STOCK,
            IF(DALDARA == 14 & A13 == 1 & CloseUp, STOCK,
            IF(DALDARA == 15 & A14 == 1 & CloseUp, STOCK,
            IF(DALDARA == 16 & A15 == 1 & CloseUp, STOCK,
            IF(DALDARA == 17 & A16 == 1 & CloseUp, STOCK,
            IF(DALDARA == 18 & A17 == 1 & CloseUp, STOCK,
            IF(DALDARA == 19 & A18 == 1 & CloseUp, STOCK,
            IF(DALDARA == 20 & A19 == 1 & CloseUp, STOCK,
            IF(DALDARA == 21 & A20 == 1 & CloseUp, STOCK, double.NaN)))))))))))))))))))));
            // Worked for mode 6: the branch reads A5, the 25-bar test. If A5 is 1 on an up close
            // the bar draws here, and on a down close it draws in AA4.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
            IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            // For modes 1 to 21, the test (0 or 1, or lower versus not lower) and the close
            // direction each split a bar in two. So every bar with defined inputs falls into
            // exactly one of AA1 to AA4.
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours bars red below both pivot lines, blue at or above both, and gold
            // between them (or on PLmn).
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & CloseUp, STOCK, double.NaN);
            // Worked: with DD at 100 and DD1 at 102, PLmn is 100 and PLmx is 102. A close of 99.5
            // draws red in AA5 or AA6, 101 or exactly 100 draws gold, and 102 or above draws blue.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // The test is >=, so a close exactly on PLmx counts as above both lines.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseUp, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When DD equals DD1, PLmn and PLmx are the same value, so the gold zone is empty and
            // bars draw only red or blue.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseUp, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three zones, but its bounds are the lower and upper of Tenkan
            // and Kijun.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & CloseUp, STOCK, double.NaN);
            // Worked: with Tenkan at 50 and Kijun at 48, MnTK is 48 and MxTK is 50. A close of 47
            // draws red, 49 draws gold, and 50 draws blue.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseUp, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When Tenkan equals Kijun the gold zone is empty, just as in the pivot case.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Hides the text for all sixteen colouring series, so only the coloured bars show.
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

            // The package holds the band lines, the stop lines and their fills, the pivot lines
            // and their fills, and the sixteen colouring series.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, BD1, BD2, BD3, BD4, BD5, BD6, DD, DD1, WD, BD7, BD8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 });
        }

        /// <summary>
        /// A fixed display name that does not change with any parameter.
        /// </summary>
        public override string LongName {
            get {
                return "Clouds";
            }
        }

        /// <summary>
        /// The description is always the empty string.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }
    }
}
