/*
 * Builds a chart overlay from each bar's open, high, low and close. Run works as one pass of
 * series arithmetic. It draws a band around a one-bar-lagged typical-price average and scores how
 * the close, Tenkan, Kijun and the two Senkou lines are ordered. The sign of that score picks
 * which of two sets of seven trailing lines form the stacked clouds. It also fills a three-bar
 * typical-price pair by direction and builds twenty bar-colouring series, of which the DALDARA
 * parameter lets only one group draw while every other group is NaN on every bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This chart formula draws a typical-price band, ranking-driven clouds and bar colourings
    /// chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_2RSI_Diff_Guppy_ICdevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these as plain doubles, and each has a matching AddParam entry in the
        /// constructor under the same letters in mixed case. Because DALDARA is a double and the
        /// colouring rules compare it with ==, only the whole values 1 to 17 select a rule.
        /// </summary>
        public double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, BBN, PZ1, PZ2, DALDARA;

        /// <summary>
        /// Registers the seven chart parameters. Each AddParam call passes the name, default,
        /// lowest and highest value as strings, as the DALDARA line shows with default 3 and range
        /// 1 to 17.
        /// </summary>
        public DALDARA_HK_2RSI_Diff_Guppy_ICdevStop_BB60_PL_Dots()
            : base()
        {
            // Tenkan defaults to a 9-bar window and Kijun to 26 bars. The Kijun value also sets
            // the Senkou B window of 2 × 26 = 52 bars and the 26-bar REF lag of both Senkou lines.
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            base.AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.DEFAULT);
            // Chikou_Plt works as a switch: 0 makes the Chikou series NaN on every bar, and 1
            // fills it with shifted closes.
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            // BBN is the window of both the typical-price average and the close standard deviation
            // behind the band, 60 bars by default.
            base.AddParam("BBN", "60", "20", "100", "", FormulaParamType.DEFAULT);
            // Pz1 and Pz2 multiply the standard deviation for the inner and outer band. Their
            // ranges overlap between 1.8 and 2, so a setting such as Pz1 2 with Pz2 1.8 puts the
            // HL/LL lines outside HL2/LL2.
            base.AddParam("Pz1", "1", ".8", "2", "", FormulaParamType.DEFAULT);
            base.AddParam("Pz2", "2", "1.8", "3", "", FormulaParamType.DEFAULT);
            // DALDARA is limited to 1–17, which matches the colouring rules handled in Run.
            base.AddParam("DALDARA", "3", "1", "17", "", FormulaParamType.DEFAULT);


        }


        /// <summary>
        /// Builds every series from the current bars and returns the drawn ones. The steps feed
        /// each other in order: the Ichimoku-style lines feed the ranking score Total, and Total
        /// picks the cloud lines. The RSI ratios feed DALDARA rules 1 to 15, the DD pair feeds rule
        /// 16, and Tenkan/Kijun feed rule 17.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base so that H, L, C, OPEN and CLOSE below read this
            // chart's bars. It is done first because every later line depends on those series.
            DataProvider = DP;

            // The typical price (H + L + C) / 3 is averaged over BBN bars, then REF(…, 1) takes
            // that result from one bar back. Each bar's MID is therefore the previous bar's
            // average and excludes the current bar.
            FormulaData MID_1 = FormulaBase.REF(FormulaBase.MA((H + L + C) / 3, BBN), 1);
            MID_1.Name = "MID";
            MID_1.SetAttrs("Width3,ColorBlue");

            // The band width uses STDP of the close over BBN bars, without the one-bar lag that
            // MID has. Worked example: MID 100, STDP 2 and Pz1 1 give HL 102 and LL 98.
            FormulaData HL_3 = MID_1 + PZ1 * (FormulaBase.STDP(this.CLOSE, BBN));

            HL_3.Name = "HL";
            HL_3.SetAttrs("Width2,ColorBlack");

            FormulaData LL_4 = MID_1 - PZ1 * (FormulaBase.STDP(this.CLOSE, BBN));

            LL_4.Name = "LL";
            LL_4.SetAttrs("Width2,ColorBlack");


            // Same construction with Pz2: with MID 100, STDP 2 and Pz2 2, the outer lines sit at
            // 104 and 96.
            FormulaData HL2_5 = MID_1 + PZ2 * (FormulaBase.STDP(this.CLOSE, BBN));

            HL2_5.Name = "HL2";
            HL2_5.SetAttrs("Width2,ColorBlack");

            FormulaData LL2_6 = MID_1 - PZ2 * (FormulaBase.STDP(this.CLOSE, BBN));

            LL2_6.Name = "LL2";
            LL2_6.SetAttrs("Width2,ColorBlack");


            // Switches off the text of the five band lines; the lines themselves are still
            // returned in the package.
            SETTEXTVISIBLE(MID_1, false);
            SETTEXTVISIBLE(HL_3, false);
            SETTEXTVISIBLE(LL_4, false);

            SETTEXTVISIBLE(HL2_5, false);
            SETTEXTVISIBLE(LL2_6, false);



            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars;
            // with a 9-bar high of 110 and low of 90 it is 100.
            FormulaData Tenkan_9 = ((FormulaBase.HHV(H, TENKANPERIOD) + FormulaBase.LLV(L, TENKANPERIOD)) / 2);
            Tenkan_9.Name = "Tenkan";
            Tenkan_9.SetAttrs("ColorCyan");

            // Kijun is built the same way over KIJUNPERIOD bars. With the defaults of 26 versus 9
            // it covers a longer window than Tenkan.
            FormulaData Kijun_10 = ((FormulaBase.HHV(H, KIJUNPERIOD) + FormulaBase.LLV(L, KIJUNPERIOD)) / 2);
            Kijun_10.Name = "Kijun";
            Kijun_10.SetAttrs("ColorMagenta");


            // CHIKOU_PLT == 0 is a plain bool decided once per run, so the whole series is either
            // NaN or the shifted close. REF with the negative count -KIJUNPERIOD shifts the close
            // the opposite way from the positive REF calls elsewhere in Run.
            FormulaData Chikou_11 = FormulaBase.IF(CHIKOU_PLT == 0, double.NaN, FormulaBase.REF(C, -KIJUNPERIOD));
            Chikou_11.Name = "Chikou";
            Chikou_11.SetAttrs("ColorBlack");



            // Senkou A averages Tenkan and Kijun and then lags that average by KIJUNPERIOD bars.
            // With the default, each bar carries the value computed 26 bars earlier.
            FormulaData senkouA = FormulaBase.REF((Tenkan_9 + Kijun_10) / 2, KIJUNPERIOD);

            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");

            // Senkou B is the midpoint of the 2 × KIJUNPERIOD high/low range, 52 bars with the
            // default, lagged by KIJUNPERIOD bars like Senkou A.
            FormulaData senkouB = FormulaBase.REF((FormulaBase.HHV(H, 2 * KIJUNPERIOD) + FormulaBase.LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");

            // MnTK and MxTK bound the Tenkan/Kijun pair and serve as the lower and upper lines for
            // the DALDARA 17 bar colouring.
            FormulaData MINTK_29 = FormulaBase.MIN(new FormulaData[] { Tenkan_9, Kijun_10 });
            MINTK_29.Name = "MnTK";

            FormulaData MAXTK_28 = FormulaBase.MAX(new FormulaData[] { Tenkan_9, Kijun_10 });

            MAXTK_28.Name = "MxTK";


            // BLTK and BRTK are complementary flags for Tenkan at or above Kijun and Tenkan below
            // it; an equal pair counts as BLTK.
            FormulaData GPTK_21 = (Tenkan_9 >= Kijun_10);
            GPTK_21.Name = "BLTK";

            FormulaData LPTK_22 = (Tenkan_9 < Kijun_10);
            LPTK_22.Name = "BRTK";



            // The five series compared in the ranking are P1 close, P2 Tenkan, P3 Kijun, P4 Senkou
            // A and P5 Senkou B. Every condition below is written in these names, so reading an
            // order means substituting them back.
            FormulaData P1_12 = this.CLOSE;
            P1_12.Name = "SMA1";
            FormulaData P2_13 = Tenkan_9.Clone();
            P2_13.Name = "SMA2";
            FormulaData P3_14 = Kijun_10.Clone();
            P3_14.Name = "SMA3";
            FormulaData P4_15 = senkouA.Clone();
            P4_15.Name = "SMA4";
            FormulaData P5_16 = senkouB.Clone();
            P5_16.Name = "SMA5";


            // Each condition demands one complete strict order of the five values, joined with &,
            // and scores it. The top score, 10, needs close > Tenkan > Kijun > Senkou A > Senkou
            // B. A bar whose values are in any other order, or contain a tie, gives 0 here.
            FormulaData P10_17 = FormulaBase.IF((P1_12 > P2_13) & (P2_13 > P3_14) & (P3_14 > P4_15) & (P4_15 > P5_16), 10, 0);
            P10_17.Name = "P10";

            // The four 9-point orders are exactly the four ways to swap one adjacent pair of the
            // top order. Con9A swaps the two Senkou lines, Con9B Tenkan with Kijun, Con9C close
            // with Tenkan, and Con9D Kijun with Senkou A.
            FormulaData P9T1_18 = FormulaBase.IF((P1_12 > P2_13) & (P2_13 > P3_14) & (P3_14 > P5_16) & (P5_16 > P4_15), 9, 0);
            P9T1_18.Name = "Con9A";

            FormulaData P9T2_19 = FormulaBase.IF((P1_12 > P3_14) & (P3_14 > P2_13) & (P2_13 > P4_15) & (P4_15 > P5_16), 9, 0);
            P9T2_19.Name = "Con9B";

            FormulaData P9T3_20 = FormulaBase.IF((P2_13 > P1_12) & (P1_12 > P3_14) & (P3_14 > P4_15) & (P4_15 > P5_16), 9, 0);
            P9T3_20.Name = "Con9C";

            FormulaData P9T4_21 = FormulaBase.IF((P1_12 > P2_13) & (P2_13 > P4_15) & (P4_15 > P3_14) & (P3_14 > P5_16), 9, 0);
            P9T4_21.Name = "Con9D";

            // Each Con9 term is 0 or 9, and a bar's values can be in only one strict order at a
            // time. Since the four orders differ, P9 is 9 or 0, never 18.
            FormulaData P9_26 = P9T1_18 + P9T2_19 + P9T3_20 + P9T4_21;
            P9_26.Name = "P9";

            // Con8A to Con8C each swap two adjacent pairs of the top order. Con8A swaps Tenkan
            // with Kijun and the two Senkou lines, Con8B swaps close with Tenkan and the two
            // Senkou lines, and Con8C swaps close with Tenkan and Kijun with Senkou A.
            FormulaData P8T1_27 = FormulaBase.IF((P1_12 > P3_14) & (P3_14 > P2_13) & (P2_13 > P5_16) & (P5_16 > P4_15), 8, 0);
            P8T1_27.Name = "Con8A";

            FormulaData P8T2_28 = FormulaBase.IF((P2_13 > P1_12) & (P1_12 > P3_14) & (P3_14 > P5_16) & (P5_16 > P4_15), 8, 0);
            P8T2_28.Name = "Con8B";

            FormulaData P8T3_29 = FormulaBase.IF((P2_13 > P1_12) & (P1_12 > P4_15) & (P4_15 > P3_14) & (P3_14 > P5_16), 8, 0);
            P8T3_29.Name = "Con8C";

            FormulaData P8_30 = P8T1_27 + P8T2_28 + P8T3_29;
            P8_30.Name = "P8";

            // From 7 points down, the orders no longer follow a single swap rule. Each order is
            // scored by the literal written in its own IF, so changing one order's score means
            // editing that literal alone.
            FormulaData P7T1_31 = FormulaBase.IF((P1_12 > P2_13) & (P2_13 > P5_16) & (P5_16 > P3_14) & (P3_14 > P4_15), 7, 0);
            P7T1_31.Name = "Con7A";

            FormulaData P7T2_32 = FormulaBase.IF((P2_13 > P3_14) & (P3_14 > P1_12) & (P1_12 > P4_15) & (P4_15 > P5_16), 7, 0);
            P7T2_32.Name = "Con7B";

            FormulaData P7T3_33 = FormulaBase.IF((P3_14 > P1_12) & (P1_12 > P2_13) & (P2_13 > P4_15) & (P4_15 > P5_16), 7, 0);
            P7T3_33.Name = "Con7C";

            FormulaData P7T4_34 = FormulaBase.IF((P1_12 > P2_13) & (P2_13 > P4_15) & (P4_15 > P5_16) & (P5_16 > P3_14), 7, 0);
            P7T4_34.Name = "Con7D";

            FormulaData P7T5_35 = FormulaBase.IF((P1_12 > P3_14) & (P3_14 > P4_15) & (P4_15 > P2_13) & (P2_13 > P5_16), 7, 0);
            P7T5_35.Name = "Con7E";

            FormulaData P7T6_36 = FormulaBase.IF((P1_12 > P4_15) & (P4_15 > P2_13) & (P2_13 > P3_14) & (P3_14 > P5_16), 7, 0);
            P7T6_36.Name = "Con7F";

            FormulaData P7_37 = P7T1_31 + P7T2_32 + P7T3_33 + P7T4_34 + P7T5_35 + P7T6_36;
            P7_37.Name = "P7";

            FormulaData P6T1_38 = FormulaBase.IF((P2_13 > P1_12) & (P1_12 > P5_16) & (P5_16 > P3_14) & (P3_14 > P4_15), 6, 0);
            P6T1_38.Name = "Con6A";

            FormulaData P6T2_39 = FormulaBase.IF((P2_13 > P3_14) & (P3_14 > P1_12) & (P1_12 > P5_16) & (P5_16 > P4_15), 6, 0);
            P6T2_39.Name = "Con6B";

            FormulaData P6T3_40 = FormulaBase.IF((P3_14 > P1_12) & (P1_12 > P2_13) & (P2_13 > P5_16) & (P5_16 > P4_15), 6, 0);
            P6T3_40.Name = "Con6C";

            FormulaData P6T4_41 = FormulaBase.IF((P3_14 > P2_13) & (P2_13 > P1_12) & (P1_12 > P4_15) & (P4_15 > P5_16), 6, 0);
            P6T4_41.Name = "Con6D";

            FormulaData P6T5_42 = FormulaBase.IF((P1_12 > P2_13) & (P2_13 > P5_16) & (P5_16 > P4_15) & (P4_15 > P3_14), 6, 0);
            P6T5_42.Name = "Con6E";

            FormulaData P6T6_43 = FormulaBase.IF((P1_12 > P4_15) & (P4_15 > P3_14) & (P3_14 > P2_13) & (P2_13 > P5_16), 6, 0);
            P6T6_43.Name = "Con6F";

            FormulaData P6T7_44 = FormulaBase.IF((P2_13 > P1_12) & (P1_12 > P4_15) & (P4_15 > P5_16) & (P5_16 > P3_14), 6, 0);
            P6T7_44.Name = "Con6G";

            // The group names P6, P5 and so on are only labels. What reaches Total is the literal
            // score in each Con IF, and the group sum just adds those terms.
            FormulaData P6_45 = P6T1_38 + P6T2_39 + P6T3_40 + P6T4_41 + P6T5_42 + P6T6_43 + P6T7_44;
            P6_45.Name = "P6";

            FormulaData P5T1_46 = FormulaBase.IF((P1_12 > P3_14) & (P3_14 > P5_16) & (P5_16 > P2_13) & (P2_13 > P4_15), 5, 0);
            P5T1_46.Name = "Con5A";

            FormulaData P5T2_47 = FormulaBase.IF((P3_14 > P2_13) & (P2_13 > P1_12) & (P1_12 > P5_16) & (P5_16 > P4_15), 5, 0);
            P5T2_47.Name = "Con5B";

            FormulaData P5T3_48 = FormulaBase.IF((P2_13 > P1_12) & (P1_12 > P5_16) & (P5_16 > P4_15) & (P4_15 > P3_14), 5, 0);
            P5T3_48.Name = "Con5C";

            FormulaData P5T4_49 = FormulaBase.IF((P3_14 > P1_12) & (P1_12 > P4_15) & (P4_15 > P2_13) & (P2_13 > P5_16), 5, 0);
            P5T4_49.Name = "Con5D";

            FormulaData P5T5_50 = FormulaBase.IF((P1_12 > P4_15) & (P4_15 > P2_13) & (P2_13 > P5_16) & (P5_16 > P3_14), 5, 0);
            P5T5_50.Name = "Con5E";

            FormulaData P5T6_51 = FormulaBase.IF((P2_13 > P4_15) & (P4_15 > P1_12) & (P1_12 > P3_14) & (P3_14 > P5_16), 5, 0);
            P5T6_51.Name = "Con5F";

            FormulaData P5_52 = P5T1_46 + P5T2_47 + P5T3_48 + P5T4_49 + P5T5_50 + P5T6_51;
            P5_52.Name = "P5";

            FormulaData P4T1_53 = FormulaBase.IF((P1_12 > P5_16) & (P5_16 > P2_13) & (P2_13 > P3_14) & (P3_14 > P4_15), 4, 0);
            P4T1_53.Name = "Con4A";

            FormulaData P4T2_54 = FormulaBase.IF((P1_12 > P3_14) & (P3_14 > P4_15) & (P4_15 > P5_16) & (P5_16 > P2_13), 4, 0);
            P4T2_54.Name = "Con4B";

            FormulaData P4T3_55 = FormulaBase.IF((P2_13 > P3_14) & (P3_14 > P4_15) & (P4_15 > P1_12) & (P1_12 > P5_16), 4, 0);
            P4T3_55.Name = "Con4C";

            FormulaData P4T4_56 = FormulaBase.IF((P4_15 > P1_12) & (P1_12 > P2_13) & (P2_13 > P3_14) & (P3_14 > P5_16), 4, 0);
            P4T4_56.Name = "Con4D";

            FormulaData P4_57 = P4T1_53 + P4T2_54 + P4T3_55 + P4T4_56;
            P4_57.Name = "P4";

            FormulaData P3T1_58 = FormulaBase.IF((P1_12 > P5_16) & (P5_16 > P3_14) & (P3_14 > P2_13) & (P2_13 > P4_15), 3, 0);
            P3T1_58.Name = "Con3A";

            FormulaData P3T2_59 = FormulaBase.IF((P3_14 > P1_12) & (P1_12 > P5_16) & (P5_16 > P2_13) & (P2_13 > P4_15), 3, 0);
            P3T2_59.Name = "Con3B";

            FormulaData P3T3_60 = FormulaBase.IF((P1_12 > P5_16) & (P5_16 > P2_13) & (P2_13 > P4_15) & (P4_15 > P3_14), 3, 0);
            P3T3_60.Name = "Con3C";

            FormulaData P3T4_61 = FormulaBase.IF((P1_12 > P3_14) & (P3_14 > P5_16) & (P5_16 > P4_15) & (P4_15 > P2_13), 3, 0);
            P3T4_61.Name = "Con3D";

            FormulaData P3T5_62 = FormulaBase.IF((P3_14 > P2_13) & (P2_13 > P4_15) & (P4_15 > P1_12) & (P1_12 > P5_16), 3, 0);
            P3T5_62.Name = "Con3E";

            FormulaData P3T6_63 = FormulaBase.IF((P1_12 > P4_15) & (P4_15 > P3_14) & (P3_14 > P5_16) & (P5_16 > P2_13), 3, 0);
            P3T6_63.Name = "Con3F";

            FormulaData P3T7_64 = FormulaBase.IF((P2_13 > P4_15) & (P4_15 > P1_12) & (P1_12 > P5_16) & (P5_16 > P3_14), 3, 0);
            P3T7_64.Name = "Con3G";

            FormulaData P3T8_65 = FormulaBase.IF((P2_13 > P4_15) & (P4_15 > P3_14) & (P3_14 > P1_12) & (P1_12 > P5_16), 3, 0);
            P3T8_65.Name = "Con3H";

            FormulaData P3T9_66 = FormulaBase.IF((P4_15 > P1_12) & (P1_12 > P3_14) & (P3_14 > P2_13) & (P2_13 > P5_16), 3, 0);
            P3T9_66.Name = "Con3I";

            FormulaData P3T10_67 = FormulaBase.IF((P4_15 > P2_13) & (P2_13 > P1_12) & (P1_12 > P3_14) & (P3_14 > P5_16), 3, 0);
            P3T10_67.Name = "Con3J";

            // P3 and P1 are the largest groups, each with ten orders written out. Every term still
            // needs all four strict comparisons to hold on the same bar.
            FormulaData P3_68 = P3T1_58 + P3T2_59 + P3T3_60 + P3T4_61 + P3T5_62 + P3T6_63 + P3T7_64 + P3T8_65 + P3T9_66 + P3T10_67;
            P3_68.Name = "P3";

            FormulaData P2T1_69 = FormulaBase.IF((P2_13 > P5_16) & (P5_16 > P1_12) & (P1_12 > P3_14) & (P3_14 > P4_15), 2, 0);
            P2T1_69.Name = "Con2A";

            FormulaData P2T2_70 = FormulaBase.IF((P2_13 > P3_14) & (P3_14 > P5_16) & (P5_16 > P1_12) & (P1_12 > P4_15), 2, 0);
            P2T2_70.Name = "Con2B";

            FormulaData P2T3_71 = FormulaBase.IF((P3_14 > P1_12) & (P1_12 > P4_15) & (P4_15 > P5_16) & (P5_16 > P2_13), 2, 0);
            P2T3_71.Name = "Con2C";

            FormulaData P2T4_72 = FormulaBase.IF((P1_12 > P4_15) & (P4_15 > P5_16) & (P5_16 > P2_13) & (P2_13 > P3_14), 2, 0);
            P2T4_72.Name = "Con2D";

            FormulaData P2T5_73 = FormulaBase.IF((P3_14 > P4_15) & (P4_15 > P1_12) & (P1_12 > P2_13) & (P2_13 > P5_16), 2, 0);
            P2T5_73.Name = "Con2E";

            FormulaData P2T6_74 = FormulaBase.IF((P4_15 > P1_12) & (P1_12 > P2_13) & (P2_13 > P5_16) & (P5_16 > P3_14), 2, 0);
            P2T6_74.Name = "Con2F";

            FormulaData P2_75 = P2T1_69 + P2T2_70 + P2T3_71 + P2T4_72 + P2T5_73 + P2T6_74;
            P2_75.Name = "P2";

            FormulaData P1T1_76 = FormulaBase.IF((P3_14 > P2_13) & (P2_13 > P5_16) & (P5_16 > P1_12) & (P1_12 > P4_15), 1, 0);
            P1T1_76.Name = "Con1A";

            FormulaData P1T2_77 = FormulaBase.IF((P1_12 > P5_16) & (P5_16 > P3_14) & (P3_14 > P4_15) & (P4_15 > P2_13), 1, 0);
            P1T2_77.Name = "Con1B";

            FormulaData P1T3_78 = FormulaBase.IF((P2_13 > P5_16) & (P5_16 > P1_12) & (P1_12 > P4_15) & (P4_15 > P3_14), 1, 0);
            P1T3_78.Name = "Con1C";

            FormulaData P1T4_79 = FormulaBase.IF((P3_14 > P1_12) & (P1_12 > P5_16) & (P5_16 > P4_15) & (P4_15 > P2_13), 1, 0);
            P1T4_79.Name = "Con1D";

            FormulaData P1T5_80 = FormulaBase.IF((P1_12 > P5_16) & (P5_16 > P4_15) & (P4_15 > P2_13) & (P2_13 > P3_14), 1, 0);
            P1T5_80.Name = "Con1E";

            FormulaData P1T6_81 = FormulaBase.IF((P1_12 > P4_15) & (P4_15 > P5_16) & (P5_16 > P3_14) & (P3_14 > P2_13), 1, 0);
            P1T6_81.Name = "Con1F";

            FormulaData P1T7_82 = FormulaBase.IF((P3_14 > P4_15) & (P4_15 > P2_13) & (P2_13 > P1_12) & (P1_12 > P5_16), 1, 0);
            P1T7_82.Name = "Con1G";

            FormulaData P1T8_83 = FormulaBase.IF((P4_15 > P2_13) & (P2_13 > P1_12) & (P1_12 > P5_16) & (P5_16 > P3_14), 1, 0);
            P1T8_83.Name = "Con1H";

            FormulaData P1T9_84 = FormulaBase.IF((P4_15 > P2_13) & (P2_13 > P3_14) & (P3_14 > P1_12) & (P1_12 > P5_16), 1, 0);
            P1T9_84.Name = "Con1I";

            FormulaData P1T10_85 = FormulaBase.IF((P4_15 > P3_14) & (P3_14 > P1_12) & (P1_12 > P2_13) & (P2_13 > P5_16), 1, 0);
            P1T10_85.Name = "Con1J";

            FormulaData P1_86 = P1T1_76 + P1T2_77 + P1T3_78 + P1T4_79 + P1T5_80 + P1T6_81 + P1T7_82 + P1T8_83 + P1T9_84 + P1T10_85;
            P1_86.Name = "P1";

            // The negative scores use the same pattern: each ConM term is 0 or its negative score,
            // and the group sum adds them. A negative Total therefore comes only from orders
            // listed in the M groups.
            FormulaData M1T1_87 = FormulaBase.IF((P5_16 > P1_12) & (P1_12 > P3_14) & (P3_14 > P2_13) & (P2_13 > P4_15), -1, 0);
            M1T1_87.Name = "ConM1A";

            FormulaData M1T2_88 = FormulaBase.IF((P5_16 > P2_13) & (P2_13 > P1_12) & (P1_12 > P3_14) & (P3_14 > P4_15), -1, 0);
            M1T2_88.Name = "ConM1B";

            FormulaData M1T3_89 = FormulaBase.IF((P3_14 > P5_16) & (P5_16 > P1_12) & (P1_12 > P2_13) & (P2_13 > P4_15), -1, 0);
            M1T3_89.Name = "ConM1C";

            FormulaData M1T4_90 = FormulaBase.IF((P5_16 > P1_12) & (P1_12 > P2_13) & (P2_13 > P4_15) & (P4_15 > P3_14), -1, 0);
            M1T4_90.Name = "ConM1D";

            FormulaData M1T5_91 = FormulaBase.IF((P2_13 > P3_14) & (P3_14 > P5_16) & (P5_16 > P4_15) & (P4_15 > P1_12), -1, 0);
            M1T5_91.Name = "ConM1E";

            FormulaData M1T6_92 = FormulaBase.IF((P3_14 > P2_13) & (P2_13 > P4_15) & (P4_15 > P5_16) & (P5_16 > P1_12), -1, 0);
            M1T6_92.Name = "ConM1F";

            FormulaData M1T7_93 = FormulaBase.IF((P2_13 > P4_15) & (P4_15 > P5_16) & (P5_16 > P1_12) & (P1_12 > P3_14), -1, 0);
            M1T7_93.Name = "ConM1G";

            FormulaData M1T8_94 = FormulaBase.IF((P2_13 > P4_15) & (P4_15 > P3_14) & (P3_14 > P5_16) & (P5_16 > P1_12), -1, 0);
            M1T8_94.Name = "ConM1H";

            FormulaData M1T9_95 = FormulaBase.IF((P3_14 > P4_15) & (P4_15 > P1_12) & (P1_12 > P5_16) & (P5_16 > P2_13), -1, 0);
            M1T9_95.Name = "ConM1I";

            FormulaData M1T10_96 = FormulaBase.IF((P4_15 > P1_12) & (P1_12 > P5_16) & (P5_16 > P2_13) & (P2_13 > P3_14), -1, 0);
            M1T10_96.Name = "ConM1J";

            FormulaData M1_97 = M1T1_87 + M1T2_88 + M1T3_89 + M1T4_90 + M1T5_91 + M1T6_92 + M1T7_93 + M1T8_94 + M1T9_95 + M1T10_96;
            M1_97.Name = "M1";

            FormulaData M2T1_98 = FormulaBase.IF((P5_16 > P2_13) & (P2_13 > P1_12) & (P1_12 > P4_15) & (P4_15 > P3_14), -2, 0);
            M2T1_98.Name = "ConM2A";

            FormulaData M2T2_99 = FormulaBase.IF((P3_14 > P5_16) & (P5_16 > P2_13) & (P2_13 > P1_12) & (P1_12 > P4_15), -2, 0);
            M2T2_99.Name = "ConM2B";

            FormulaData M2T3_100 = FormulaBase.IF((P3_14 > P2_13) & (P2_13 > P5_16) & (P5_16 > P4_15) & (P4_15 > P1_12), -2, 0);
            M2T3_100.Name = "ConM2C";

            FormulaData M2T4_101 = FormulaBase.IF((P2_13 > P5_16) & (P5_16 > P4_15) & (P4_15 > P1_12) & (P1_12 > P3_14), -2, 0);
            M2T4_101.Name = "ConM2D";

            FormulaData M2T5_102 = FormulaBase.IF((P4_15 > P1_12) & (P1_12 > P5_16) & (P5_16 > P3_14) & (P3_14 > P2_13), -2, 0);
            M2T5_102.Name = "ConM2E";

            FormulaData M2T6_103 = FormulaBase.IF((P4_15 > P3_14) & (P3_14 > P1_12) & (P1_12 > P5_16) & (P5_16 > P2_13), -2, 0);
            M2T6_103.Name = "ConM2F";

            FormulaData M2_104 = M2T1_98 + M2T2_99 + M2T3_100 + M2T4_101 + M2T5_102 + M2T6_103;
            M2_104.Name = "M2";

            FormulaData M3T1_105 = FormulaBase.IF((P5_16 > P2_13) & (P2_13 > P3_14) & (P3_14 > P1_12) & (P1_12 > P4_15), -3, 0);
            M3T1_105.Name = "ConM3A";

            FormulaData M3T2_106 = FormulaBase.IF((P5_16 > P3_14) & (P3_14 > P1_12) & (P1_12 > P2_13) & (P2_13 > P4_15), -3, 0);
            M3T2_106.Name = "ConM3B";

            FormulaData M3T3_107 = FormulaBase.IF((P5_16 > P1_12) & (P1_12 > P3_14) & (P3_14 > P4_15) & (P4_15 > P2_13), -3, 0);
            M3T3_107.Name = "ConM3C";

            FormulaData M3T4_108 = FormulaBase.IF((P2_13 > P5_16) & (P5_16 > P3_14) & (P3_14 > P4_15) & (P4_15 > P1_12), -3, 0);
            M3T4_108.Name = "ConM3D";

            FormulaData M3T5_109 = FormulaBase.IF((P3_14 > P5_16) & (P5_16 > P1_12) & (P1_12 > P4_15) & (P4_15 > P2_13), -3, 0);
            M3T5_109.Name = "ConM3E";

            FormulaData M3T6_110 = FormulaBase.IF((P5_16 > P1_12) & (P1_12 > P4_15) & (P4_15 > P2_13) & (P2_13 > P3_14), -3, 0);
            M3T6_110.Name = "ConM3F";

            FormulaData M3T7_111 = FormulaBase.IF((P2_13 > P4_15) & (P4_15 > P5_16) & (P5_16 > P3_14) & (P3_14 > P1_12), -3, 0);
            M3T7_111.Name = "ConM3G";

            FormulaData M3T8_112 = FormulaBase.IF((P3_14 > P4_15) & (P4_15 > P2_13) & (P2_13 > P5_16) & (P5_16 > P1_12), -3, 0);
            M3T8_112.Name = "ConM3H";

            FormulaData M3T9_113 = FormulaBase.IF((P4_15 > P2_13) & (P2_13 > P5_16) & (P5_16 > P1_12) & (P1_12 > P3_14), -3, 0);
            M3T9_113.Name = "ConM3I";

            FormulaData M3T10_114 = FormulaBase.IF((P4_15 > P2_13) & (P2_13 > P3_14) & (P3_14 > P5_16) & (P5_16 > P1_12), -3, 0);
            M3T10_114.Name = "ConM3J";

            FormulaData M3_115 = M3T1_105 + M3T2_106 + M3T3_107 + M3T4_108 + M3T5_109 + M3T6_110 + M3T7_111 + M3T8_112 + M3T9_113 + M3T10_114;
            M3_115.Name = "M3";

            FormulaData M4T1_116 = FormulaBase.IF((P5_16 > P3_14) & (P3_14 > P2_13) & (P2_13 > P1_12) & (P1_12 > P4_15), -4, 0);
            M4T1_116.Name = "ConM4A";

            FormulaData M4T2_117 = FormulaBase.IF((P5_16 > P1_12) & (P1_12 > P4_15) & (P4_15 > P3_14) & (P3_14 > P2_13), -4, 0);
            M4T2_117.Name = "ConM4B";

            FormulaData M4T3_118 = FormulaBase.IF((P2_13 > P5_16) & (P5_16 > P4_15) & (P4_15 > P3_14) & (P3_14 > P1_12), -4, 0);
            M4T3_118.Name = "ConM4C";

            FormulaData M4T4_119 = FormulaBase.IF((P4_15 > P3_14) & (P3_14 > P2_13) & (P2_13 > P5_16) & (P5_16 > P1_12), -4, 0);
            M4T4_119.Name = "ConM4D";

            FormulaData M4_120 = M4T1_116 + M4T2_117 + M4T3_118 + M4T4_119;
            M4_120.Name = "M4";

            FormulaData M5T1_121 = FormulaBase.IF((P5_16 > P3_14) & (P3_14 > P1_12) & (P1_12 > P4_15) & (P4_15 > P2_13), -5, 0);
            M5T1_121.Name = "ConM5A";

            FormulaData M5T2_122 = FormulaBase.IF((P3_14 > P5_16) & (P5_16 > P2_13) & (P2_13 > P4_15) & (P4_15 > P1_12), -5, 0);
            M5T2_122.Name = "ConM5B";

            FormulaData M5T3_123 = FormulaBase.IF((P5_16 > P2_13) & (P2_13 > P4_15) & (P4_15 > P1_12) & (P1_12 > P3_14), -5, 0);
            M5T3_123.Name = "ConM5C";

            FormulaData M5T4_124 = FormulaBase.IF((P3_14 > P4_15) & (P4_15 > P5_16) & (P5_16 > P1_12) & (P1_12 > P2_13), -5, 0);
            M5T4_124.Name = "ConM5D";

            FormulaData M5T5_125 = FormulaBase.IF((P4_15 > P5_16) & (P5_16 > P1_12) & (P1_12 > P2_13) & (P2_13 > P3_14), -5, 0);
            M5T5_125.Name = "ConM5E";

            FormulaData M5T6_126 = FormulaBase.IF((P4_15 > P2_13) & (P2_13 > P5_16) & (P5_16 > P3_14) & (P3_14 > P1_12), -5, 0);
            M5T6_126.Name = "ConM5F";

            FormulaData M5_127 = M5T1_121 + M5T2_122 + M5T3_123 + M5T4_124 + M5T5_125 + M5T6_126;
            M5_127.Name = "M5";

            FormulaData M6T1_128 = FormulaBase.IF((P5_16 > P2_13) & (P2_13 > P3_14) & (P3_14 > P4_15) & (P4_15 > P1_12), -6, 0);
            M6T1_128.Name = "ConM6A";

            FormulaData M6T2_129 = FormulaBase.IF((P3_14 > P5_16) & (P5_16 > P4_15) & (P4_15 > P1_12) & (P1_12 > P2_13), -6, 0);
            M6T2_129.Name = "ConM6B";

            FormulaData M6T3_130 = FormulaBase.IF((P3_14 > P4_15) & (P4_15 > P5_16) & (P5_16 > P2_13) & (P2_13 > P1_12), -6, 0);
            M6T3_130.Name = "ConM6C";

            FormulaData M6T4_131 = FormulaBase.IF((P5_16 > P4_15) & (P4_15 > P1_12) & (P1_12 > P2_13) & (P2_13 > P3_14), -6, 0);
            M6T4_131.Name = "ConM6D";

            FormulaData M6T5_132 = FormulaBase.IF((P4_15 > P5_16) & (P5_16 > P1_12) & (P1_12 > P3_14) & (P3_14 > P2_13), -6, 0);
            M6T5_132.Name = "ConM6E";

            FormulaData M6T6_133 = FormulaBase.IF((P4_15 > P3_14) & (P3_14 > P5_16) & (P5_16 > P1_12) & (P1_12 > P2_13), -6, 0);
            M6T6_133.Name = "ConM6F";

            FormulaData M6T7_133 = FormulaBase.IF((P4_15 > P5_16) & (P5_16 > P2_13) & (P2_13 > P1_12) & (P1_12 > P3_14), -6, 0);
            M6T7_133.Name = "ConM6G";

            FormulaData M6_134 = M6T1_128 + M6T2_129 + M6T3_130 + M6T4_131 + M6T5_132 + M6T6_133 + M6T7_133;
            M6_134.Name = "M6";

            FormulaData M7T1_135 = FormulaBase.IF((P5_16 > P3_14) & (P3_14 > P2_13) & (P2_13 > P4_15) & (P4_15 > P1_12), -7, 0);
            M7T1_135.Name = "ConM7A";

            FormulaData M7T2_136 = FormulaBase.IF((P5_16 > P2_13) & (P2_13 > P4_15) & (P4_15 > P3_14) & (P3_14 > P1_12), -7, 0);
            M7T2_136.Name = "ConM7B";

            FormulaData M7T3_137 = FormulaBase.IF((P3_14 > P5_16) & (P5_16 > P4_15) & (P4_15 > P2_13) & (P2_13 > P1_12), -7, 0);
            M7T3_137.Name = "ConM7C";

            FormulaData M7T4_138 = FormulaBase.IF((P5_16 > P4_15) & (P4_15 > P1_12) & (P1_12 > P3_14) & (P3_14 > P2_13), -7, 0);
            M7T4_138.Name = "ConM7D";

            FormulaData M7T5_139 = FormulaBase.IF((P5_16 > P4_15) & (P4_15 > P2_13) & (P2_13 > P1_12) & (P1_12 > P3_14), -7, 0);
            M7T5_139.Name = "ConM7E";

            FormulaData M7T6_140 = FormulaBase.IF((P4_15 > P3_14) & (P3_14 > P5_16) & (P5_16 > P2_13) & (P2_13 > P1_12), -7, 0);
            M7T6_140.Name = "ConM7F";

            FormulaData M7_141 = M7T1_135 + M7T2_136 + M7T3_137 + M7T4_138 + M7T5_139 + M7T6_140;
            M7_141.Name = "M7";

            FormulaData M8T1_142 = FormulaBase.IF((P5_16 > P3_14) & (P3_14 > P4_15) & (P4_15 > P1_12) & (P1_12 > P2_13), -8, 0);
            M8T1_142.Name = "ConM8A";

            FormulaData M8T2_143 = FormulaBase.IF((P4_15 > P5_16) & (P5_16 > P2_13) & (P2_13 > P3_14) & (P3_14 > P1_12), -8, 0);
            M8T2_143.Name = "ConM8B";

            FormulaData M8T3_144 = FormulaBase.IF((P4_15 > P5_16) & (P5_16 > P3_14) & (P3_14 > P1_12) & (P1_12 > P2_13), -8, 0);
            M8T3_144.Name = "ConM8C";

            FormulaData M8_145 = M8T1_142 + M8T2_143 + M8T3_144;
            M8_145.Name = "M8";

            FormulaData M9T1_146 = FormulaBase.IF((P5_16 > P3_14) & (P3_14 > P4_15) & (P4_15 > P2_13) & (P2_13 > P1_12), -9, 0);
            M9T1_146.Name = "ConM9A";

            FormulaData M9T2_147 = FormulaBase.IF((P5_16 > P4_15) & (P4_15 > P2_13) & (P2_13 > P3_14) & (P3_14 > P1_12), -9, 0);
            M9T2_147.Name = "ConM9B";

            FormulaData M9T3_148 = FormulaBase.IF((P5_16 > P4_15) & (P4_15 > P3_14) & (P3_14 > P1_12) & (P1_12 > P2_13), -9, 0);
            M9T3_148.Name = "ConM9C";

            FormulaData M9T4_149 = FormulaBase.IF((P4_15 > P5_16) & (P5_16 > P3_14) & (P3_14 > P2_13) & (P2_13 > P1_12), -9, 0);
            M9T4_149.Name = "ConM9D";

            FormulaData M9_150 = M9T1_146 + M9T2_147 + M9T3_148 + M9T4_149;
            M9_150.Name = "M9";

            // M10 is the single -10 order and needs Senkou B above Senkou A above Kijun above
            // Tenkan above close, the exact reverse of P10.
            FormulaData M10_151 = FormulaBase.IF((P5_16 > P4_15) & (P4_15 > P3_14) & (P3_14 > P2_13) & (P2_13 > P1_12), -10, 0);
            M10_151.Name = "M10";

            // Total adds all twenty group sums. Only IFs written for the bar's exact order can
            // fire; ties, or an order with no IF, leave Total at 0. Worked example: close 105,
            // Tenkan 104, Kijun 103, Senkou A 102 and Senkou B 101 give 10, and swapping the two
            // Senkou values gives 9.
            FormulaData Total_152 = P10_17 + P9_26 + P8_30 + P7_37 + P6_45 + P5_52 + P4_57 + P3_68 + P2_75 + P1_86 + M10_151 + M9_150 + M8_145 + M7_141 + M6_134 + M5_127 + M4_120 + M3_115 + M2_104 + M1_97;
            Total_152.Name = "Total";
            Total_152.SetAttrs("Width2,ColorBlack");


            // RT holds Total from the previous bar.
            FormulaData Total1_176 = FormulaBase.REF(Total_152, 1);
            Total1_176.Name = "RT";
            Total1_176.SetAttrs("width2,ColorBlue");



            // AVTR averages the two-bar range over 20 bars: the higher high of this and the
            // previous bar minus their lower low. Highs 12 and 11 with lows 9 and 10 give a range
            // of 12 − 9 = 3.
            FormulaData AVTR_177 = FormulaBase.MA((FormulaBase.HHV(H, 2) - FormulaBase.LLV(L, 2)), 20);
            AVTR_177.Name = "AVTR";

            // SD is the standard deviation of that same two-bar range over 20 bars, and it sets
            // the spacing between neighbouring cloud lines.
            FormulaData SD_178 = FormulaBase.STD((FormulaBase.HHV(H, 2) - FormulaBase.LLV(L, 2)), 20);
            SD_178.Name = "SD";

            // Each bullish line takes the high, subtracts AVTR plus a multiple of SD, and keeps
            // the highest such value of the last 20 bars. BLV7 uses the deepest offset, 3 × SD
            // below H − AVTR.
            FormulaData BLV7_179 = (FormulaBase.HHV((H - AVTR_177) - 3 * SD_178, 20));
            BLV7_179.Name = "BLV7";

            // The bearish lines mirror this: low plus AVTR plus a multiple of SD, keeping the
            // lowest value of the last 20 bars. BrV7 has the largest offset above L + AVTR.
            FormulaData BrV7_180 = (FormulaBase.LLV((L + AVTR_177) + 3 * SD_178, 20));
            BrV7_180.Name = "BrV7";


            FormulaData BLV6_181 = (FormulaBase.HHV((H - AVTR_177) - 2 * SD_178, 20));
            BLV6_181.Name = "BLV6";

            FormulaData BrV6_182 = (FormulaBase.LLV((L + AVTR_177) + 2 * SD_178, 20));
            BrV6_182.Name = "BrV6";


            FormulaData BLV5_183 = (FormulaBase.HHV((H - AVTR_177) - SD_178, 20));
            BLV5_183.Name = "BLV5";

            FormulaData BrV5_184 = (FormulaBase.LLV((L + AVTR_177) + SD_178, 20));
            BrV5_184.Name = "BrV5";


            // The middle pair uses no SD term. Worked example on one bar with H 105, L 95, AVTR 4
            // and SD 1: the BLV inputs run 98, 99, 100, 101, 102, 103, 104 from BLV7 to BLV1. The
            // BrV inputs run 102, 101, 100, 99, 98, 97, 96 from BrV7 to BrV1.
            FormulaData BLV4_185 = (FormulaBase.HHV(H - AVTR_177, 20));
            BLV4_185.Name = "BLV4";

            FormulaData BrV4_186 = (FormulaBase.LLV(L + AVTR_177, 20));
            BrV4_186.Name = "BrV4";


            FormulaData BLV3_187 = (FormulaBase.HHV((H - AVTR_177) + SD_178, 20));
            BLV3_187.Name = "BLV3";

            FormulaData BrV3_188 = (FormulaBase.LLV((L + AVTR_177) - SD_178, 20));
            BrV3_188.Name = "BrV3";


            FormulaData BLV2_189 = (FormulaBase.HHV((H - AVTR_177) + 2 * SD_178, 20));
            BLV2_189.Name = "BLV2";

            FormulaData BrV2_190 = (FormulaBase.LLV((L + AVTR_177) - 2 * SD_178, 20));
            BrV2_190.Name = "BrV2";


            // BLV1 and BrV1 flip the sign of the 3 × SD term. In their inputs they are the lines
            // nearest to price: the highest of the bullish set and the lowest of the bearish set.
            FormulaData BLV1_191 = (FormulaBase.HHV((H - AVTR_177) + 3 * SD_178, 20));
            BLV1_191.Name = "BLV1";

            FormulaData BrV1_192 = (FormulaBase.LLV((L + AVTR_177) - 3 * SD_178, 20));
            BrV1_192.Name = "BrV1";




            // Each Val line switches between the bullish and the bearish version on the sign of
            // Total. A Total of exactly 0, which includes a tie or an order with no IF, picks the
            // BLV line. A jump from Total 1 to Total -1 moves all seven lines from the HHV-based
            // set to the LLV-based set on that bar.
            FormulaData Val7_202 = (FormulaBase.IF(Total_152 >= 0, BLV7_179, BrV7_180));
            Val7_202.Name = "Val7";
            Val7_202.SetAttrs("ColorBlack");

            FormulaData Val6_203 = (FormulaBase.IF(Total_152 >= 0, BLV6_181, BrV6_182));
            Val6_203.Name = "Val6";
            Val6_203.SetAttrs("ColorBlue");



            FormulaData Val5_204 = (FormulaBase.IF(Total_152 >= 0, BLV5_183, BrV5_184));
            Val5_204.Name = "Val5";
            Val5_204.SetAttrs("ColorCyan");

            FormulaData Val4_205 = (FormulaBase.IF(Total_152 >= 0, BLV4_185, BrV4_186));
            Val4_205.Name = "Val4";
            Val4_205.SetAttrs("ColorRed");




            FormulaData Val3_206 = (FormulaBase.IF(Total_152 >= 0, BLV3_187, BrV3_188));
            Val3_206.Name = "Val3";
            Val3_206.SetAttrs("ColorGreen");

            FormulaData Val2_207 = (FormulaBase.IF(Total_152 >= 0, BLV2_189, BrV2_190));
            Val2_207.Name = "Val2";
            Val2_207.SetAttrs("ColorLime");


            // Val1 closes the stack that starts at Val7. The six clouds below fill between
            // neighbouring Val lines in that order, from Val1–Val2 to Val6–Val7.
            FormulaData Val1_208 = (FormulaBase.IF(Total_152 >= 0, BLV1_191, BrV1_192));
            Val1_208.Name = "Val1";
            Val1_208.SetAttrs("ColorGold");





            // A condition of 1 fills between the two lines on every bar, whichever of them is
            // higher; only the brush differs from cloud to cloud.
            FormulaData Cloud11_213 = FILLRGN(1, Val1_208, Val2_207);
            Cloud11_213.SetAttrs("Brush#45FFD700");

            FormulaData Cloud12_234 = FILLRGN(1, Val2_207, Val3_206);
            Cloud12_234.SetAttrs("Brush#55ADFF2F");

            FormulaData Cloud13_235 = FILLRGN(1, Val3_206, Val4_205);
            Cloud13_235.SetAttrs("Brush#35008000");



            FormulaData Cloud14_236 = FILLRGN(1, Val4_205, Val5_204);
            Cloud14_236.SetAttrs("Brush#30FF0000");

            FormulaData Cloud15_237 = FILLRGN(1, Val5_204, Val6_203);
            Cloud15_237.SetAttrs("Brush#2000FFFF");

            FormulaData Cloud16_238 = FILLRGN(1, Val6_203, Val7_202);
            Cloud16_238.SetAttrs("Brush#30D3D3D3");



            // The seven Val lines stay in the package, but their text is switched off as with the
            // band lines.
            SETTEXTVISIBLE(Val7_202, false);
            SETTEXTVISIBLE(Val6_203, false);
            SETTEXTVISIBLE(Val5_204, false);
            SETTEXTVISIBLE(Val4_205, false);
            SETTEXTVISIBLE(Val3_206, false);
            SETTEXTVISIBLE(Val2_207, false);
            SETTEXTVISIBLE(Val1_208, false);


            // DD is a 3-bar typical-price average lagged by one bar, the same shape as MID with a
            // window of 3 instead of BBN.
            FormulaData DD3_209 = FormulaBase.REF(FormulaBase.MA((H + L + C) / 3, 3), 1);
            DD3_209.Name = "DD";
            DD3_209.SetAttrs("Width2,ColorDarkGreen");


            // DD1 is DD one bar further back, so DD above DD1 means the lagged 3-bar average rose
            // from the bar before.
            FormulaData DD2_210 = FormulaBase.REF(DD3_209, 1);
            DD2_210.Name = "DD1";
            DD2_210.SetAttrs("Width2,ColorDarkGreen");



            // WD uses the same construction as DD with a 15-bar window.
            FormulaData WD15_211 = FormulaBase.REF(FormulaBase.MA((H + L + C) / 3, 15), 1);
            WD15_211.Name = "WD";
            WD15_211.SetAttrs("Width3,ColorRed");



            // PLmx and PLmn bound the DD/DD1 pair and serve as the lines for the DALDARA 16 bar
            // colouring.
            FormulaData PLmx_212 = FormulaBase.MAX(new FormulaData[] { DD3_209, DD2_210 });
            PLmx_212.Name = "PLmx";


            FormulaData PLmn_214 = FormulaBase.MIN(new FormulaData[] { DD3_209, DD2_210 });
            PLmn_214.Name = "PLmn";


            SETTEXTVISIBLE(DD3_209, false);
            SETTEXTVISIBLE(DD2_210, false);
            SETTEXTVISIBLE(WD15_211, false);



            // The two fills share the same pair of lines and differ only in condition: the first
            // where DD is above DD1, the second where it is below. On a bar where DD equals DD1,
            // neither condition holds.
            FormulaData CloudGreenFill_239 = FILLRGN(DD3_209 > DD2_210, DD3_209, DD2_210);
            CloudGreenFill_239.SetAttrs("Brush#5000FF00");

            FormulaData CloudRedFill_240 = FILLRGN(DD3_209 < DD2_210, DD3_209, DD2_210);
            CloudRedFill_240.SetAttrs("Brush#80008000");


            // Price is the midpoint of open and close, and all twenty-four RSI series below are
            // taken from it rather than from the close.
            FormulaData Price_110 = (OPEN + this.CLOSE) / 2;

            Price_110.Name = "Price";


            // The RSI periods run from 3 up to 240. Each of the twenty-four appears in at least
            // one Diff ratio, and RSIE, RSIG, RSIL and RSIP appear in two.
            FormulaData RSIA_115 = RSI(Price_110, 3);

            RSIA_115.Name = "RSIA";

            FormulaData RSIB_120 = RSI(Price_110, 5);

            RSIB_120.Name = "RSIB";

            FormulaData RSIC_125 = RSI(Price_110, 8);

            RSIC_125.Name = "RSIC";

            FormulaData RSID_130 = RSI(Price_110, 10);

            RSID_130.Name = "RSID";

            FormulaData RSIE_132 = RSI(Price_110, 12);

            RSIE_132.Name = "RSIE";

            FormulaData RSIF_133 = RSI(Price_110, 15);

            RSIF_133.Name = "RSIF";

            FormulaData RSIG_134 = RSI(Price_110, 20);

            RSIG_134.Name = "RSIG";

            FormulaData RSIH_135 = RSI(Price_110, 25);

            RSIH_135.Name = "RSIH";

            FormulaData RSII_136 = RSI(Price_110, 30);

            RSII_136.Name = "RSII";

            FormulaData RSIJ_137 = RSI(Price_110, 32);

            RSIJ_137.Name = "RSIJ";

            FormulaData RSIK_138 = RSI(Price_110, 35);

            RSIK_138.Name = "RSIK";

            FormulaData RSIL_139 = RSI(Price_110, 40);

            RSIL_139.Name = "RSIL";

            FormulaData RSIM_140 = RSI(Price_110, 45);

            RSIM_140.Name = "RSIM";

            FormulaData RSIN_141 = RSI(Price_110, 48);

            RSIN_141.Name = "RSIN";

            FormulaData RSIO_142 = RSI(Price_110, 50);

            RSIO_142.Name = "RSIO";

            FormulaData RSIP_143 = RSI(Price_110, 60);

            RSIP_143.Name = "RSIP";

            FormulaData RSIQ_144 = RSI(Price_110, 80);

            RSIQ_144.Name = "RSIQ";

            FormulaData RSIR_145 = RSI(Price_110, 100);

            RSIR_145.Name = "RSIR";

            FormulaData RSIS_146 = RSI(Price_110, 120);

            RSIS_146.Name = "RSIS";

            FormulaData RSIT_147 = RSI(Price_110, 140);

            RSIT_147.Name = "RSIT";

            FormulaData RSIU_152 = RSI(Price_110, 160);

            RSIU_152.Name = "RSIU";

            FormulaData RSIV_153 = RSI(Price_110, 180);

            RSIV_153.Name = "RSIV";

            FormulaData RSIW_154 = RSI(Price_110, 200);

            RSIW_154.Name = "RSIW";

            FormulaData RSIX_155 = RSI(Price_110, 240);

            RSIX_155.Name = "RSIX";



            // Each Diff is a shorter-period RSI divided by a longer-period one, so a value below 1
            // means the short RSI is lower. Example: RSI(3) at 40 over RSI(12) at 50 gives Diff1
            // 0.8.
            FormulaData Diff1_148 = RSIA_115 / RSIE_132;
            Diff1_148.Name = "Diff1";

            FormulaData Diff2_149 = RSIB_120 / RSIG_134;
            Diff2_149.Name = "Diff2";

            FormulaData Diff3_150 = RSIC_125 / RSIJ_137;
            Diff3_150.Name = "Diff3";

            FormulaData Diff4_151 = RSID_130 / RSIL_139;
            Diff4_151.Name = "Diff4";

            FormulaData Diff5_156 = RSIE_132 / RSIN_141;
            Diff5_156.Name = "Diff5";

            FormulaData Diff6_157 = RSIF_133 / RSIP_143;
            Diff6_157.Name = "Diff6";


            FormulaData Diff7_158 = RSIG_134 / RSIQ_144;
            Diff7_158.Name = "Diff7";

            FormulaData Diff8_159 = RSIH_135 / RSIR_145;
            Diff8_159.Name = "Diff8";

            FormulaData Diff9_160 = RSII_136 / RSIS_146;
            Diff9_160.Name = "Diff9";

            FormulaData Diff10_161 = RSIK_138 / RSIT_147;
            Diff10_161.Name = "Diff10";

            FormulaData Diff11_162 = RSIL_139 / RSIU_152;
            Diff11_162.Name = "Diff11";

            FormulaData Diff12_163 = RSIM_140 / RSIV_153;
            Diff12_163.Name = "Diff12";

            FormulaData Diff13_164 = RSIO_142 / RSIW_154;
            Diff13_164.Name = "Diff13";

            FormulaData Diff14_165 = RSIP_143 / RSIX_155;
            Diff14_165.Name = "Diff14";





            // TotalDiff is the plain mean of the fourteen ratios. The DALDARA 1 rule compares it
            // only with its own previous bar, never with 1.
            FormulaData TotalDiff_220 = (Diff1_148 + Diff2_149 + Diff3_150 +
                             Diff4_151 + Diff5_156 + Diff6_157 +
                             Diff7_158 + Diff8_159 + Diff9_160 +
                             Diff10_161 + Diff11_162 + Diff12_163 +
                             Diff13_164 + Diff14_165) / 14;

            TotalDiff_220.Name = "TotalDiff";

            // A close equal to the previous close counts as up. Closeup and CloseDn are
            // complements, so each colouring rule below splits its bars into an up series and a
            // down series.
            FormulaData Closeup_222 = this.CLOSE >= FormulaBase.REF(this.CLOSE, 1);
            Closeup_222.Name = "Closeup";

            FormulaData CloseDn_223 = this.CLOSE < FormulaBase.REF(this.CLOSE, 1);
            CloseDn_223.Name = "CloseDn";



            // DALDARA picks one colouring rule. 1 uses the change in TotalDiff, 2–15 use Diff1–Diff14,
            // 16 uses the DD pair and 17 uses the Tenkan/Kijun pair. Series for any other DALDARA
            // value are NaN and draw nothing.
            FormulaData CrossACD_224 = FormulaBase.IF(
                (DALDARA == 1) & (TotalDiff_220 < FormulaBase.REF(TotalDiff_220, 1)) & Closeup_222,
                base.STOCK, double.NaN);
            // Under DALDARA 1, AA1 to AA4 split bars by two tests: whether TotalDiff fell against
            // the previous bar, and whether the close is up. Falling gives red and rising or flat
            // gives green; the white brush marks up closes and the solid brush down closes. On any
            // bar at most one of the four carries base.STOCK, and the others are NaN.
            CrossACD_224.Name = "AA1";
            CrossACD_224.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


            // Same falling test as AA1 but with a down close, drawn with the solid red brush.
            FormulaData CrossDCD_225 = FormulaBase.IF(
                (DALDARA == 1) & (TotalDiff_220 < FormulaBase.REF(TotalDiff_220, 1)) & CloseDn_223,
                base.STOCK, double.NaN);
            CrossDCD_225.Name = "AA2";
            CrossDCD_225.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            // A TotalDiff equal to the previous bar's value counts as rising here, since the test
            // is >=. For example, 0.95 after 0.95 goes to AA3 or AA4.
            FormulaData CrossAUD_226 = FormulaBase.IF(
                (DALDARA == 1) & (TotalDiff_220 >= FormulaBase.REF(TotalDiff_220, 1)) & Closeup_222,
                base.STOCK, double.NaN);
            CrossAUD_226.Name = "AA3";
            CrossAUD_226.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");


            FormulaData CrossDUD_227 = FormulaBase.IF(
                (DALDARA == 1) & (TotalDiff_220 >= FormulaBase.REF(TotalDiff_220, 1)) & CloseDn_223,
                base.STOCK, double.NaN);
            CrossDUD_227.Name = "AA4";
            CrossDUD_227.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // DALDARA values 2 through 15 map in order to Diff1 through Diff14. For example, DALDARA 3
            // tests Diff2, which is RSI(5) over RSI(20). Any DALDARA value outside 2–15 falls through
            // to NaN.
            FormulaData CrossACD_Diff1_299 = FormulaBase.IF(
                (DALDARA == 2) & (Diff1_148 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 3) & (Diff2_149 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 4) & (Diff3_150 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 5) & (Diff4_151 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 6) & (Diff5_156 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 7) & (Diff6_157 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 8) & (Diff7_158 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 9) & (Diff8_159 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 10) & (Diff9_160 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 11) & (Diff10_161 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 12) & (Diff11_162 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 13) & (Diff12_163 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 14) & (Diff13_164 < 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 15) & (Diff14_165 < 1) & Closeup_222, base.STOCK,
                double.NaN))))))))))))));
            // Only one level of the nested IF can match, because DALDARA equals one value. For
            // DALDARA 5 the chain reaches the Diff4 test, RSI(10) over RSI(40). If Diff4 is 1.2
            // with an up close, AA5 is NaN on that bar and AA7 carries it.
            CrossACD_Diff1_299.Name = "AA5";
            CrossACD_Diff1_299.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


            // AA6 repeats the AA5 chain for down closes. Across AA5 to AA8 the threshold is 1,
            // with < giving red and >= giving blue, so a Diff of exactly 1 is blue.
            FormulaData CrossDCD_Diff1_300 = FormulaBase.IF(
                (DALDARA == 2) & (Diff1_148 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 3) & (Diff2_149 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 4) & (Diff3_150 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 5) & (Diff4_151 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 6) & (Diff5_156 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 7) & (Diff6_157 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 8) & (Diff7_158 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 9) & (Diff8_159 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 10) & (Diff9_160 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 11) & (Diff10_161 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 12) & (Diff11_162 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 13) & (Diff12_163 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 14) & (Diff13_164 < 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 15) & (Diff14_165 < 1) & CloseDn_223, base.STOCK,
                double.NaN))))))))))))));
            CrossDCD_Diff1_300.Name = "AA6";
            CrossDCD_Diff1_300.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            // AA7 and AA8 use the same chain with Diff at or above 1 and colour the bar blue:
            // white brush for up closes, solid blue for down closes.
            FormulaData CrossAUD_Diff1_301 = FormulaBase.IF(
                (DALDARA == 2) & (Diff1_148 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 3) & (Diff2_149 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 4) & (Diff3_150 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 5) & (Diff4_151 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 6) & (Diff5_156 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 7) & (Diff6_157 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 8) & (Diff7_158 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 9) & (Diff8_159 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 10) & (Diff9_160 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 11) & (Diff10_161 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 12) & (Diff11_162 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 13) & (Diff12_163 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 14) & (Diff13_164 >= 1) & Closeup_222, base.STOCK,
                FormulaBase.IF((DALDARA == 15) & (Diff14_165 >= 1) & Closeup_222, base.STOCK,
                double.NaN))))))))))))));
            CrossAUD_Diff1_301.Name = "AA7";
            CrossAUD_Diff1_301.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData CrossDUD_Diff1_302 = FormulaBase.IF(
                (DALDARA == 2) & (Diff1_148 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 3) & (Diff2_149 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 4) & (Diff3_150 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 5) & (Diff4_151 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 6) & (Diff5_156 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 7) & (Diff6_157 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 8) & (Diff7_158 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 9) & (Diff8_159 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 10) & (Diff9_160 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 11) & (Diff10_161 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 12) & (Diff11_162 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 13) & (Diff12_163 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 14) & (Diff13_164 >= 1) & CloseDn_223, base.STOCK,
                FormulaBase.IF((DALDARA == 15) & (Diff14_165 >= 1) & CloseDn_223, base.STOCK,
                double.NaN))))))))))))));
            CrossDUD_Diff1_302.Name = "AA8";
            CrossDUD_Diff1_302.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // === SUPPLEMENTARY MONOSTOCK BY PARAMETER ===

            FormulaData CrossTotalDiff_Up_303 = FormulaBase.IF(
                (DALDARA == 16) & (this.CLOSE < PLmn_214) & Closeup_222,
                base.STOCK, double.NaN);
            // Under DALDARA 16, a close below PLmn, the lower of DD and DD1, is red. AA9 holds the
            // up closes with a white brush and AA10 the down closes.
            CrossTotalDiff_Up_303.Name = "AA9";
            CrossTotalDiff_Up_303.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


            FormulaData CrossTotalDiff_Dn_304 = FormulaBase.IF(
                (DALDARA == 16) & (this.CLOSE < PLmn_214) & CloseDn_223,
                base.STOCK, double.NaN);
            CrossTotalDiff_Dn_304.Name = "AA10";
            CrossTotalDiff_Dn_304.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            // A close at or above PLmx, the higher of DD and DD1, is blue, split into AA11 for up
            // closes and AA12 for down closes.
            FormulaData CrossTotalDiff_Down_305 = FormulaBase.IF(
                (DALDARA == 16) & (this.CLOSE >= PLmx_212) & Closeup_222,
                base.STOCK, double.NaN);
            CrossTotalDiff_Down_305.Name = "AA11";
            CrossTotalDiff_Down_305.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData CrossTotalDiff_Dn2_306 = FormulaBase.IF(
                (DALDARA == 16) & (this.CLOSE >= PLmx_212) & CloseDn_223,
                base.STOCK, double.NaN);
            CrossTotalDiff_Dn2_306.Name = "AA12";
            CrossTotalDiff_Dn2_306.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData GoldUp_Up_308 = FormulaBase.IF(
                (DALDARA == 16) & (this.CLOSE >= PLmn_214) & (this.CLOSE < PLmx_212) & Closeup_222,
                base.STOCK, double.NaN);
            // When DD equals DD1, PLmn and PLmx are the same value, so the gold test close >= PLmn
            // and close < PLmx cannot hold, and every bar is red or blue. Example: with both at
            // 100, a close of 100 is blue and 99.9 is red.
            GoldUp_Up_308.Name = "AA13";
            GoldUp_Up_308.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


            FormulaData GoldUp_Dn_310 = FormulaBase.IF(
                (DALDARA == 16) & (this.CLOSE >= PLmn_214) & (this.CLOSE < PLmx_212) & CloseDn_223,
                base.STOCK, double.NaN);
            GoldUp_Dn_310.Name = "AA14";
            GoldUp_Dn_310.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // DALDARA 17 repeats the red, blue and gold split of DALDARA 16, using MnTK and MxTK in place
            // of the DD lines.
            FormulaData ZigZagDown_Up_311 = FormulaBase.IF(
                (DALDARA == 17) & (this.CLOSE < MINTK_29) & Closeup_222,
                base.STOCK, double.NaN);
            ZigZagDown_Up_311.Name = "AA15";
            ZigZagDown_Up_311.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


            // As with DALDARA 16, the three tests split the close into ranges with no overlap:
            // below MnTK is red, from MnTK up to but excluding MxTK is gold, and at or above MxTK
            // is blue.
            FormulaData ZigZagDown_Dn_313 = FormulaBase.IF(
                (DALDARA == 17) & (this.CLOSE < MINTK_29) & CloseDn_223,
                base.STOCK, double.NaN);
            ZigZagDown_Dn_313.Name = "AA16";
            ZigZagDown_Dn_313.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            // With Tenkan 101 and Kijun 99, MnTK is 99 and MxTK is 101. A close of 100 is gold,
            // 101 is blue and 98 is red.
            FormulaData ZigZagUP_Up_314 = FormulaBase.IF(
                (DALDARA == 17) & (this.CLOSE >= MAXTK_28) & Closeup_222,
                base.STOCK, double.NaN);
            ZigZagUP_Up_314.Name = "AA17";
            ZigZagUP_Up_314.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData ZigZagUP_Dn_316 = FormulaBase.IF(
                (DALDARA == 17) & (this.CLOSE >= MAXTK_28) & CloseDn_223,
                base.STOCK, double.NaN);
            ZigZagUP_Dn_316.Name = "AA18";
            ZigZagUP_Dn_316.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // A close exactly on MnTK, below MxTK, is gold.
            FormulaData GoldDown_Up_317 = FormulaBase.IF(
                (DALDARA == 17) & (this.CLOSE >= MINTK_29) & (this.CLOSE < MAXTK_28) & Closeup_222,
                base.STOCK, double.NaN);
            GoldDown_Up_317.Name = "AA19";
            GoldDown_Up_317.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


            // When Tenkan equals Kijun the gold range is empty, the same edge case as with DD and
            // DD1.
            FormulaData GoldDown_Dn_319 = FormulaBase.IF(
                (DALDARA == 17) & (this.CLOSE >= MINTK_29) & (this.CLOSE < MAXTK_28) & CloseDn_223,
                base.STOCK, double.NaN);
            GoldDown_Dn_319.Name = "AA20";
            GoldDown_Dn_319.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hide texts for all AA monostocks
            SETTEXTVISIBLE(CrossACD_224, false);
            SETTEXTVISIBLE(CrossDCD_225, false);
            SETTEXTVISIBLE(CrossAUD_226, false);
            SETTEXTVISIBLE(CrossDUD_227, false);
            SETTEXTVISIBLE(CrossACD_Diff1_299, false);
            SETTEXTVISIBLE(CrossDCD_Diff1_300, false);
            SETTEXTVISIBLE(CrossAUD_Diff1_301, false);
            SETTEXTVISIBLE(CrossDUD_Diff1_302, false);
            SETTEXTVISIBLE(CrossTotalDiff_Up_303, false);
            SETTEXTVISIBLE(CrossTotalDiff_Dn_304, false);
            SETTEXTVISIBLE(CrossTotalDiff_Down_305, false);
            SETTEXTVISIBLE(CrossTotalDiff_Dn2_306, false);
            SETTEXTVISIBLE(GoldUp_Up_308, false);
            SETTEXTVISIBLE(GoldUp_Dn_310, false);
            SETTEXTVISIBLE(ZigZagDown_Up_311, false);
            SETTEXTVISIBLE(ZigZagDown_Dn_313, false);
            SETTEXTVISIBLE(ZigZagUP_Up_314, false);
            SETTEXTVISIBLE(ZigZagUP_Dn_316, false);
            SETTEXTVISIBLE(GoldDown_Up_317, false);
            SETTEXTVISIBLE(GoldDown_Dn_319, false);

            // The package holds the five band lines, then the seven Val lines ahead of the six
            // clouds filled between them, then the DD, DD1 and WD lines with their two fills. Last
            // come the twenty AA colouring series, of which DALDARA leaves at most one group
            // non-NaN.
            return new FormulaPackage(new FormulaData[] { MID_1, HL_3, LL_4, HL2_5, LL2_6, Val7_202, Val6_203, Val5_204, Val4_205, Val3_206, Val2_207, Val1_208, Cloud11_213, Cloud12_234, Cloud13_235, Cloud14_236, Cloud15_237, Cloud16_238, DD3_209, DD2_210, WD15_211, CloudGreenFill_239, CloudRedFill_240, CrossACD_224, CrossDCD_225, CrossAUD_226, CrossDUD_227, CrossACD_Diff1_299, CrossDCD_Diff1_300, CrossAUD_Diff1_301, CrossDUD_Diff1_302, CrossTotalDiff_Up_303, CrossTotalDiff_Dn_304, CrossTotalDiff_Down_305, CrossTotalDiff_Dn2_306, GoldUp_Up_308, GoldUp_Dn_310, ZigZagDown_Up_311, ZigZagDown_Dn_313, ZigZagUP_Up_314, ZigZagUP_Dn_316, GoldDown_Up_317, GoldDown_Dn_319 }, "");
        }
        /// <summary>
        /// Fixed display name, the same for every parameter setting.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Fixed text that does not depend on the parameters or the data; the \n\n splits it into
        /// two paragraphs.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
