/*
 * Builds a chart overlay and bar colouring for one price series in a single pass through Run. It
 * draws a typical-price average with two pairs of deviation bands. It draws seven trailing levels
 * that switch sides on a trend score, taken from how the close, Tenkan, Kijun and two shifted
 * cloud lines are ordered, and it adds a short pivot ribbon. It smooths the open-close midpoint
 * with thirty Butterworth filters and counts how many of twenty filter pairs point up. The DALDARA
 * parameter then picks one rule to paint each bar, from the count, a single pair, the ribbon or
 * the Tenkan-Kijun zone. Total holds the trend score before the filters and the filter count after
 * them, so statements cannot be moved freely across that point.
 */
namespace VALLATRO.HK {
    [global::JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_BMA_3_Thru_60_ICDevStop_BB60_PL_Dots : global::JalveVel.Edge.Scripting.FormulaBase {
        /// <summary>
        /// BBN is the bar window for both the MID average and the close deviation that sets the
        /// width of HL, LL, HL2 and LL2. Changing it moves the centre line and all four bands
        /// together.
        /// </summary>
        public double BBN;
        /// <summary>
        /// PZ1 multiplies the close deviation for the inner pair HL and LL. With MID at 100 and a
        /// deviation of 2, the default of 1 puts them at 102 and 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// PZ2 does the same for the outer pair HL2 and LL2, so the same numbers put them at 104
        /// and 96. The outer pair lies outside the inner pair only while PZ2 is the larger
        /// multiplier, and the two ranges overlap between 1.8 and 3.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// TENKANPERIOD is the window for the highest high and the lowest low behind Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// KIJUNPERIOD has three roles: the Kijun window, twice its value as the SenkouB window,
        /// and the shift applied to SenkouA, SenkouB and Chikou. With the default of 26, the
        /// SenkouB window is 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT only switches Chikou. A value of 0 makes Chikou NaN on every bar, and any
        /// other value keeps the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA is read only by AA1 to AA16 near the end of Run. Every other series is computed
        /// the same way whatever its value.
        /// </summary>
        public double DALDARA;
        /// summary: 
        /// HK_OB20_BMA-BMA_3_Thru_60_ICDevStop_BB60_PL_Dots
    public DALDARA_HK_OB20_BMA_Minus_BMA_3_Thru_60_ICDevStop_BB60_PL_Dots() {
        // The three strings after each parameter name give its starting value and its allowed
        // range. BBN starts at 60 and may run from 10 to 100. Every value is passed as text and
        // typed as Double by the last argument.
        this.AddParam("BBN", "60", "10", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
        // Pz1 and Pz2 take fractional multipliers, so their bounds are written as decimals. They
        // keep the same meaning whatever BBN is, because they scale the deviation rather than the
        // window.
        this.AddParam("Pz1", "1", ".8", "3", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
        this.AddParam("Pz2", "2", "1.8", "4", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
        // TenkanPeriod and KijunPeriod accept values down to 0. These values go straight into HHV
        // and LLV as window lengths and into REF as shift lengths, with no further check.
        this.AddParam("TenkanPeriod", "9", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
        this.AddParam("KijunPeriod", "26", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
        // Chikou_Plt runs only from 0 to 1 and acts as a switch: 0 blanks the Chikou series.
        this.AddParam("Chikou_Plt", "0", "0", "1", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
        // DALDARA selects the bar-colouring rule. 1 reads the filter count, 2 to 21 read a single
        // filter pair, 22 reads the pivot ribbon, and 23 reads Tenkan and Kijun. 0 paints no bars.
        this.AddParam("DALDARA", "2", "0", "23", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
        
    }
    
    /// <summary>
    /// Run builds every series in one top-to-bottom pass, without loops. Each FormulaData value
    /// stands for a whole series, so each operator, comparison and IF below acts bar by bar, and an
    /// IF picks a branch separately on each bar.
    /// </summary>
    public override global::JalveVel.Edge.Scripting.FormulaPackage Run(global::JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
        // The provider is stored on the instance before any price series is touched. The H, L, C,
        // OPEN and CLOSE used below are instance members, not read from DP directly.
        this.DataProvider = DP;
        // MID averages the typical price (H + L + C) / 3 over BBN bars, then REF shifts the result
        // by one bar, so each bar shows the average that ended on the previous bar. With typical
        // prices of 100, 102 and 104 and a BBN of 3, the bar after them shows 102.
        global::JalveVel.Edge.Scripting.FormulaData MID = REF(MA((((this.H + this.L)
                        + this.C)
                        / 3.0), this.BBN), 1.0);
        MID.Name = "MID";
        MID.SetAttrs(@"Width3,ColorBlue");
        // The band width comes from STDP of the close, not of the typical price, and it is not
        // shifted. Each band therefore pairs the previous bar's centre with the current bar's
        // deviation.
        global::JalveVel.Edge.Scripting.FormulaData HL = (MID + (this.PZ1 * STDP(this.CLOSE, this.BBN)));
        HL.Name = "HL";
        HL.SetAttrs(@"Width2,ColorBlack");
        global::JalveVel.Edge.Scripting.FormulaData LL = (MID - (this.PZ1 * STDP(this.CLOSE, this.BBN)));
        LL.Name = "LL";
        LL.SetAttrs(@"Width2,ColorBlack");
        // HL2 and LL2 repeat the construction with PZ2, so both pairs share one centre and differ
        // only in their multiplier.
        global::JalveVel.Edge.Scripting.FormulaData HL2 = (MID + (this.PZ2 * STDP(this.CLOSE, this.BBN)));
        HL2.Name = "HL2";
        HL2.SetAttrs(@"Width2,ColorBlack");
        global::JalveVel.Edge.Scripting.FormulaData LL2 = (MID - (this.PZ2 * STDP(this.CLOSE, this.BBN)));
        LL2.Name = "LL2";
        LL2.SetAttrs(@"Width2,ColorBlack");
        // These calls hide the value text of the centre line and the four bands. The lines
        // themselves are still placed in the returned package.
        this.SETTEXTVISIBLE(MID, false);
        this.SETTEXTVISIBLE(HL, false);
        this.SETTEXTVISIBLE(LL, false);
        this.SETTEXTVISIBLE(HL2, false);
        this.SETTEXTVISIBLE(LL2, false);
        // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD bars.
        // With a highest high of 110 and a lowest low of 100 over the last 9 bars, it is 105.
        global::JalveVel.Edge.Scripting.FormulaData Tenkan = ((HHV(this.H, this.TENKANPERIOD)
                    + LLV(this.L, this.TENKANPERIOD))
                    / 2.0);
        Tenkan.Name = "Tenkan";
        Tenkan.SetAttrs(@"ColorCyan");
        // Kijun is the same midpoint taken over KIJUNPERIOD bars, so with the defaults it spans 26
        // bars against Tenkan's 9.
        global::JalveVel.Edge.Scripting.FormulaData Kijun = ((HHV(this.H, this.KIJUNPERIOD)
                    + LLV(this.L, this.KIJUNPERIOD))
                    / 2.0);
        Kijun.Name = "Kijun";
        Kijun.SetAttrs(@"ColorMagenta");
        // Chikou is the close shifted by the negated KIJUNPERIOD, the opposite direction from the
        // positive shifts used for MID and the Senkou lines. When CHIKOU_PLT is 0, the IF returns
        // NaN instead.
        global::JalveVel.Edge.Scripting.FormulaData Chikou = IF((this.CHIKOU_PLT == 0.0), double.NaN, REF(this.C, -this.KIJUNPERIOD));
        Chikou.Name = "Chikou";
        Chikou.SetAttrs(@"ColorBlack");
        // SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD bars with REF.
        // With Tenkan at 105 and Kijun at 101, the value 103 appears 26 bars later under the
        // defaults.
        global::JalveVel.Edge.Scripting.FormulaData SenkouA = REF(((Tenkan + Kijun)
                        / 2.0), this.KIJUNPERIOD);
        SenkouA.Name = "SenkouA";
        SenkouA.SetAttrs(@"colorBlue");
        // SenkouB is the high-low midpoint over twice KIJUNPERIOD, 52 bars by default, shifted by
        // the same KIJUNPERIOD as SenkouA. Both Senkou lines therefore look back by the same
        // number of bars.
        global::JalveVel.Edge.Scripting.FormulaData SenkouB = REF(((HHV(this.H, (2.0 * this.KIJUNPERIOD))
                        + LLV(this.L, (2.0 * this.KIJUNPERIOD)))
                        / 2.0), this.KIJUNPERIOD);
        SenkouB.Name = "SenkouB";
        SenkouB.SetAttrs(@"Colorred");
        // MnTK and MxTK bound the zone between Tenkan and Kijun for the DALDARA 23 rule. Which of the
        // two lines is on top can change from bar to bar.
        global::JalveVel.Edge.Scripting.FormulaData MnTK = MIN(new global::JalveVel.Edge.Scripting.FormulaData[] {
                    Tenkan,
                    Kijun});
        MnTK.Name = "MnTK";
        global::JalveVel.Edge.Scripting.FormulaData MxTK = MAX(new global::JalveVel.Edge.Scripting.FormulaData[] {
                    Tenkan,
                    Kijun});
        MxTK.Name = "MxTK";
        // BLTK and BRTK flag which of Tenkan and Kijun is higher on each bar. A tie counts as
        // BLTK, because only BRTK uses a strict comparison.
        global::JalveVel.Edge.Scripting.FormulaData BLTK = (Tenkan >= Kijun);
        BLTK.Name = "BLTK";
        global::JalveVel.Edge.Scripting.FormulaData BRTK = (Tenkan < Kijun);
        BRTK.Name = "BRTK";
        // SMA1 to SMA5 give the five inputs of the ordering test fixed slots: 1 is the close, 2
        // Tenkan, 3 Kijun, 4 SenkouA and 5 SenkouB. Every Con condition below refers to them only
        // by these slots.
        global::JalveVel.Edge.Scripting.FormulaData SMA1 = this.CLOSE;
        SMA1.Name = "SMA1";
        global::JalveVel.Edge.Scripting.FormulaData SMA2 = ((Tenkan.Clone()));
        SMA2.Name = "SMA2";
        global::JalveVel.Edge.Scripting.FormulaData SMA3 = ((Kijun.Clone()));
        SMA3.Name = "SMA3";
        global::JalveVel.Edge.Scripting.FormulaData SMA4 = ((SenkouA.Clone()));
        SMA4.Name = "SMA4";
        global::JalveVel.Edge.Scripting.FormulaData SMA5 = ((SenkouB.Clone()));
        SMA5.Name = "SMA5";
        // Each condition below chains four strict comparisons that cover all five slots, so it
        // matches one full top-to-bottom order of them. P10 is the single order close, Tenkan,
        // Kijun, SenkouA, SenkouB and is worth 10. With values of 110, 108, 105, 102 and 100, it
        // holds.
        global::JalveVel.Edge.Scripting.FormulaData P10 = IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 10.0, 0.0);
        P10.Name = "P10";
        // Con9A to Con9D each swap one neighbouring pair in the P10 order and score 9. For
        // example, Con9A swaps SenkouA and SenkouB, and Con9C swaps the close and Tenkan.
        global::JalveVel.Edge.Scripting.FormulaData Con9A = IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)), 9.0, 0.0);
        Con9A.Name = "Con9A";
        global::JalveVel.Edge.Scripting.FormulaData Con9B = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 9.0, 0.0);
        Con9B.Name = "Con9B";
        global::JalveVel.Edge.Scripting.FormulaData Con9C = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 9.0, 0.0);
        Con9C.Name = "Con9C";
        global::JalveVel.Edge.Scripting.FormulaData Con9D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 9.0, 0.0);
        Con9D.Name = "Con9D";
        // Every condition in the P and M groups is a different order, and the five values stand in
        // only one order on a bar. So at most one term across all groups is non-zero, and each
        // group sum is either that condition's score or 0.
        global::JalveVel.Edge.Scripting.FormulaData P9 = (((Con9A + Con9B)
                    + Con9C)
                    + Con9D);
        P9.Name = "P9";
        // Con8A to Con8C each make two separate neighbouring swaps in the P10 order. Con8A swaps
        // Tenkan with Kijun and SenkouA with SenkouB. Con8B swaps the close with Tenkan and
        // SenkouA with SenkouB. Con8C swaps the close with Tenkan and Kijun with SenkouA.
        global::JalveVel.Edge.Scripting.FormulaData Con8A = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 8.0, 0.0);
        Con8A.Name = "Con8A";
        global::JalveVel.Edge.Scripting.FormulaData Con8B = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)), 8.0, 0.0);
        Con8B.Name = "Con8B";
        global::JalveVel.Edge.Scripting.FormulaData Con8C = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 8.0, 0.0);
        Con8C.Name = "Con8C";
        global::JalveVel.Edge.Scripting.FormulaData P8 = ((Con8A + Con8B)
                    + Con8C);
        P8.Name = "P8";
        // Con7A holds for the order close, Tenkan, SenkouB, Kijun, SenkouA. For example, values of
        // 110, 108, 106, 104 and 100 in that order give this bar a score of 7.
        global::JalveVel.Edge.Scripting.FormulaData Con7A = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 7.0, 0.0);
        Con7A.Name = "Con7A";
        global::JalveVel.Edge.Scripting.FormulaData Con7B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 7.0, 0.0);
        Con7B.Name = "Con7B";
        global::JalveVel.Edge.Scripting.FormulaData Con7C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 7.0, 0.0);
        Con7C.Name = "Con7C";
        global::JalveVel.Edge.Scripting.FormulaData Con7D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 7.0, 0.0);
        Con7D.Name = "Con7D";
        global::JalveVel.Edge.Scripting.FormulaData Con7E = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 7.0, 0.0);
        Con7E.Name = "Con7E";
        global::JalveVel.Edge.Scripting.FormulaData Con7F = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 7.0, 0.0);
        Con7F.Name = "Con7F";
        global::JalveVel.Edge.Scripting.FormulaData P7 = (((((Con7A + Con7B)
                            + Con7C)
                            + Con7D)
                            + Con7E)
                            + Con7F);
        P7.Name = "P7";
        // The score depends only on which order matched, not on the gaps between the values. A
        // close one cent above Tenkan scores the same as a close far above it.
        global::JalveVel.Edge.Scripting.FormulaData Con6A = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 6.0, 0.0);
        Con6A.Name = "Con6A";
        global::JalveVel.Edge.Scripting.FormulaData Con6B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 6.0, 0.0);
        Con6B.Name = "Con6B";
        global::JalveVel.Edge.Scripting.FormulaData Con6C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 6.0, 0.0);
        Con6C.Name = "Con6C";
        global::JalveVel.Edge.Scripting.FormulaData Con6D = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 6.0, 0.0);
        Con6D.Name = "Con6D";
        global::JalveVel.Edge.Scripting.FormulaData Con6E = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 6.0, 0.0);
        Con6E.Name = "Con6E";
        global::JalveVel.Edge.Scripting.FormulaData Con6F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 6.0, 0.0);
        Con6F.Name = "Con6F";
        global::JalveVel.Edge.Scripting.FormulaData Con6G = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 6.0, 0.0);
        Con6G.Name = "Con6G";
        global::JalveVel.Edge.Scripting.FormulaData P6 = ((((((Con6A + Con6B)
                            + Con6C)
                            + Con6D)
                            + Con6E)
                            + Con6F)
                            + Con6G);
        P6.Name = "P6";
        // P5 collects six orders, each worth 5. They mix positions of the close and the cloud
        // lines that no single count of swaps describes, so each order must be read from its own
        // comparisons.
        global::JalveVel.Edge.Scripting.FormulaData Con5A = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 5.0, 0.0);
        Con5A.Name = "Con5A";
        global::JalveVel.Edge.Scripting.FormulaData Con5B = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 5.0, 0.0);
        Con5B.Name = "Con5B";
        global::JalveVel.Edge.Scripting.FormulaData Con5C = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 5.0, 0.0);
        Con5C.Name = "Con5C";
        global::JalveVel.Edge.Scripting.FormulaData Con5D = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 5.0, 0.0);
        Con5D.Name = "Con5D";
        global::JalveVel.Edge.Scripting.FormulaData Con5E = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 5.0, 0.0);
        Con5E.Name = "Con5E";
        global::JalveVel.Edge.Scripting.FormulaData Con5F = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 5.0, 0.0);
        Con5F.Name = "Con5F";
        global::JalveVel.Edge.Scripting.FormulaData P5 = (((((Con5A + Con5B)
                            + Con5C)
                            + Con5D)
                            + Con5E)
                            + Con5F);
        P5.Name = "P5";
        // P4 holds four orders. Con4A puts SenkouB second, right below the close, while every
        // other line keeps its P10 position.
        global::JalveVel.Edge.Scripting.FormulaData Con4A = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4)), 4.0, 0.0);
        Con4A.Name = "Con4A";
        global::JalveVel.Edge.Scripting.FormulaData Con4B = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 4.0, 0.0);
        Con4B.Name = "Con4B";
        global::JalveVel.Edge.Scripting.FormulaData Con4C = IF(((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 4.0, 0.0);
        Con4C.Name = "Con4C";
        global::JalveVel.Edge.Scripting.FormulaData Con4D = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 4.0, 0.0);
        Con4D.Name = "Con4D";
        global::JalveVel.Edge.Scripting.FormulaData P4 = (((Con4A + Con4B)
                    + Con4C)
                    + Con4D);
        P4.Name = "P4";
        // P3 and P1 each hold ten orders, the largest of the positive groups. Each order here is
        // written out in full, so adding or changing one means writing all four comparisons.
        global::JalveVel.Edge.Scripting.FormulaData Con3A = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)), 3.0, 0.0);
        Con3A.Name = "Con3A";
        global::JalveVel.Edge.Scripting.FormulaData Con3B = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 3.0, 0.0);
        Con3B.Name = "Con3B";
        global::JalveVel.Edge.Scripting.FormulaData Con3C = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), 3.0, 0.0);
        Con3C.Name = "Con3C";
        global::JalveVel.Edge.Scripting.FormulaData Con3D = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 3.0, 0.0);
        Con3D.Name = "Con3D";
        global::JalveVel.Edge.Scripting.FormulaData Con3E = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 3.0, 0.0);
        Con3E.Name = "Con3E";
        global::JalveVel.Edge.Scripting.FormulaData Con3F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2)), 3.0, 0.0);
        Con3F.Name = "Con3F";
        global::JalveVel.Edge.Scripting.FormulaData Con3G = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 3.0, 0.0);
        Con3G.Name = "Con3G";
        global::JalveVel.Edge.Scripting.FormulaData Con3H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 3.0, 0.0);
        Con3H.Name = "Con3H";
        global::JalveVel.Edge.Scripting.FormulaData Con3I = IF(((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 3.0, 0.0);
        Con3I.Name = "Con3I";
        global::JalveVel.Edge.Scripting.FormulaData Con3J = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 3.0, 0.0);
        Con3J.Name = "Con3J";
        global::JalveVel.Edge.Scripting.FormulaData P3 = (((((((((Con3A + Con3B)
                                + Con3C)
                                + Con3D)
                                + Con3E)
                                + Con3F)
                                + Con3G)
                                + Con3H)
                                + Con3I)
                                + Con3J);
        P3.Name = "P3";
        // Con2A holds for Tenkan above SenkouB, above the close, above Kijun, above SenkouA.
        // Values of 110, 108, 106, 104 and 100 in that order give a score of 2, even though the
        // close sits in the middle.
        global::JalveVel.Edge.Scripting.FormulaData Con2A = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), 2.0, 0.0);
        Con2A.Name = "Con2A";
        global::JalveVel.Edge.Scripting.FormulaData Con2B = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 2.0, 0.0);
        Con2B.Name = "Con2B";
        global::JalveVel.Edge.Scripting.FormulaData Con2C = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 2.0, 0.0);
        Con2C.Name = "Con2C";
        global::JalveVel.Edge.Scripting.FormulaData Con2D = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), 2.0, 0.0);
        Con2D.Name = "Con2D";
        global::JalveVel.Edge.Scripting.FormulaData Con2E = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 2.0, 0.0);
        Con2E.Name = "Con2E";
        global::JalveVel.Edge.Scripting.FormulaData Con2F = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 2.0, 0.0);
        Con2F.Name = "Con2F";
        global::JalveVel.Edge.Scripting.FormulaData P2 = (((((Con2A + Con2B)
                            + Con2C)
                            + Con2D)
                            + Con2E)
                            + Con2F);
        P2.Name = "P2";
        // The P1 orders are the last positive group. Six orders have no condition anywhere, and
        // SenkouB above the close, Tenkan, Kijun and SenkouA in that order is one of them. Those
        // six orders, and any bar where two slots are equal, make every strict comparison chain
        // fail, so Total is 0.
        global::JalveVel.Edge.Scripting.FormulaData Con1A = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 1.0, 0.0);
        Con1A.Name = "Con1A";
        global::JalveVel.Edge.Scripting.FormulaData Con1B = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), 1.0, 0.0);
        Con1B.Name = "Con1B";
        global::JalveVel.Edge.Scripting.FormulaData Con1C = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), 1.0, 0.0);
        Con1C.Name = "Con1C";
        global::JalveVel.Edge.Scripting.FormulaData Con1D = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 1.0, 0.0);
        Con1D.Name = "Con1D";
        global::JalveVel.Edge.Scripting.FormulaData Con1E = IF(((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), 1.0, 0.0);
        Con1E.Name = "Con1E";
        global::JalveVel.Edge.Scripting.FormulaData Con1F = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), 1.0, 0.0);
        Con1F.Name = "Con1F";
        global::JalveVel.Edge.Scripting.FormulaData Con1G = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5)), 1.0, 0.0);
        Con1G.Name = "Con1G";
        global::JalveVel.Edge.Scripting.FormulaData Con1H = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 1.0, 0.0);
        Con1H.Name = "Con1H";
        global::JalveVel.Edge.Scripting.FormulaData Con1I = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 1.0, 0.0);
        Con1I.Name = "Con1I";
        global::JalveVel.Edge.Scripting.FormulaData Con1J = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 1.0, 0.0);
        Con1J.Name = "Con1J";
        global::JalveVel.Edge.Scripting.FormulaData P1 = (((((((((Con1A + Con1B)
                                + Con1C)
                                + Con1D)
                                + Con1E)
                                + Con1F)
                                + Con1G)
                                + Con1H)
                                + Con1I)
                                + Con1J);
        P1.Name = "P1";
        // Each negative condition is the exact reverse of a positive condition of the same size.
        // ConM1A reads Con1I from bottom to top, and M10 reverses P10. Turning the five values
        // upside down therefore negates the score. The six orders with no condition also come in
        // reverse pairs.
        global::JalveVel.Edge.Scripting.FormulaData ConM1A = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)), (0.0 - 1.0), 0.0);
        ConM1A.Name = "ConM1A";
        global::JalveVel.Edge.Scripting.FormulaData ConM1B = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), (0.0 - 1.0), 0.0);
        ConM1B.Name = "ConM1B";
        global::JalveVel.Edge.Scripting.FormulaData ConM1C = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), (0.0 - 1.0), 0.0);
        ConM1C.Name = "ConM1C";
        global::JalveVel.Edge.Scripting.FormulaData ConM1D = IF(((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), (0.0 - 1.0), 0.0);
        ConM1D.Name = "ConM1D";
        global::JalveVel.Edge.Scripting.FormulaData ConM1E = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), (0.0 - 1.0), 0.0);
        ConM1E.Name = "ConM1E";
        global::JalveVel.Edge.Scripting.FormulaData ConM1F = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1)), (0.0 - 1.0), 0.0);
        ConM1F.Name = "ConM1F";
        global::JalveVel.Edge.Scripting.FormulaData ConM1G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), (0.0 - 1.0), 0.0);
        ConM1G.Name = "ConM1G";
        global::JalveVel.Edge.Scripting.FormulaData ConM1H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), (0.0 - 1.0), 0.0);
        ConM1H.Name = "ConM1H";
        global::JalveVel.Edge.Scripting.FormulaData ConM1I = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), (0.0 - 1.0), 0.0);
        ConM1I.Name = "ConM1I";
        global::JalveVel.Edge.Scripting.FormulaData ConM1J = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), (0.0 - 1.0), 0.0);
        ConM1J.Name = "ConM1J";
        global::JalveVel.Edge.Scripting.FormulaData M1 = (((((((((ConM1A + ConM1B)
                                + ConM1C)
                                + ConM1D)
                                + ConM1E)
                                + ConM1F)
                                + ConM1G)
                                + ConM1H)
                                + ConM1I)
                                + ConM1J);
        M1.Name = "M1";
        // M2 mirrors P2: ConM2A is Con2E reversed, and the other five follow the same rule with
        // their own partners.
        global::JalveVel.Edge.Scripting.FormulaData ConM2A = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), (0.0 - 2.0), 0.0);
        ConM2A.Name = "ConM2A";
        global::JalveVel.Edge.Scripting.FormulaData ConM2B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), (0.0 - 2.0), 0.0);
        ConM2B.Name = "ConM2B";
        global::JalveVel.Edge.Scripting.FormulaData ConM2C = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), (0.0 - 2.0), 0.0);
        ConM2C.Name = "ConM2C";
        global::JalveVel.Edge.Scripting.FormulaData ConM2D = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)), (0.0 - 2.0), 0.0);
        ConM2D.Name = "ConM2D";
        global::JalveVel.Edge.Scripting.FormulaData ConM2E = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), (0.0 - 2.0), 0.0);
        ConM2E.Name = "ConM2E";
        global::JalveVel.Edge.Scripting.FormulaData ConM2F = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), (0.0 - 2.0), 0.0);
        ConM2F.Name = "ConM2F";
        global::JalveVel.Edge.Scripting.FormulaData M2 = (((((ConM2A + ConM2B)
                            + ConM2C)
                            + ConM2D)
                            + ConM2E)
                            + ConM2F);
        M2.Name = "M2";
        // M3 holds ten orders, matching the ten in P3, and each one scores minus 3.
        global::JalveVel.Edge.Scripting.FormulaData ConM3A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4)), (0.0 - 3.0), 0.0);
        ConM3A.Name = "ConM3A";
        global::JalveVel.Edge.Scripting.FormulaData ConM3B = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), (0.0 - 3.0), 0.0);
        ConM3B.Name = "ConM3B";
        global::JalveVel.Edge.Scripting.FormulaData ConM3C = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), (0.0 - 3.0), 0.0);
        ConM3C.Name = "ConM3C";
        global::JalveVel.Edge.Scripting.FormulaData ConM3D = IF(((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), (0.0 - 3.0), 0.0);
        ConM3D.Name = "ConM3D";
        global::JalveVel.Edge.Scripting.FormulaData ConM3E = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), (0.0 - 3.0), 0.0);
        ConM3E.Name = "ConM3E";
        global::JalveVel.Edge.Scripting.FormulaData ConM3F = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), (0.0 - 3.0), 0.0);
        ConM3F.Name = "ConM3F";
        global::JalveVel.Edge.Scripting.FormulaData ConM3G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), (0.0 - 3.0), 0.0);
        ConM3G.Name = "ConM3G";
        global::JalveVel.Edge.Scripting.FormulaData ConM3H = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), (0.0 - 3.0), 0.0);
        ConM3H.Name = "ConM3H";
        global::JalveVel.Edge.Scripting.FormulaData ConM3I = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), (0.0 - 3.0), 0.0);
        ConM3I.Name = "ConM3I";
        global::JalveVel.Edge.Scripting.FormulaData ConM3J = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), (0.0 - 3.0), 0.0);
        ConM3J.Name = "ConM3J";
        global::JalveVel.Edge.Scripting.FormulaData M3 = (((((((((ConM3A + ConM3B)
                                + ConM3C)
                                + ConM3D)
                                + ConM3E)
                                + ConM3F)
                                + ConM3G)
                                + ConM3H)
                                + ConM3I)
                                + ConM3J);
        M3.Name = "M3";
        // M4 mirrors P4: ConM4A is Con4D reversed and ConM4D is Con4A reversed. Adding or removing
        // an order on one side needs its reverse on the other side, or the score stops being
        // symmetric.
        global::JalveVel.Edge.Scripting.FormulaData ConM4A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), (0.0 - 4.0), 0.0);
        ConM4A.Name = "ConM4A";
        global::JalveVel.Edge.Scripting.FormulaData ConM4B = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2)), (0.0 - 4.0), 0.0);
        ConM4B.Name = "ConM4B";
        global::JalveVel.Edge.Scripting.FormulaData ConM4C = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), (0.0 - 4.0), 0.0);
        ConM4C.Name = "ConM4C";
        global::JalveVel.Edge.Scripting.FormulaData ConM4D = IF(((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), (0.0 - 4.0), 0.0);
        ConM4D.Name = "ConM4D";
        global::JalveVel.Edge.Scripting.FormulaData M4 = (((ConM4A + ConM4B)
                    + ConM4C)
                    + ConM4D);
        M4.Name = "M4";
        // M5 and M6 follow the same mirror rule. ConM5A, for example, is Con5F reversed, with
        // SenkouB on top.
        global::JalveVel.Edge.Scripting.FormulaData ConM5A = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), (0.0 - 5.0), 0.0);
        ConM5A.Name = "ConM5A";
        global::JalveVel.Edge.Scripting.FormulaData ConM5B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), (0.0 - 5.0), 0.0);
        ConM5B.Name = "ConM5B";
        global::JalveVel.Edge.Scripting.FormulaData ConM5C = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)), (0.0 - 5.0), 0.0);
        ConM5C.Name = "ConM5C";
        global::JalveVel.Edge.Scripting.FormulaData ConM5D = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), (0.0 - 5.0), 0.0);
        ConM5D.Name = "ConM5D";
        global::JalveVel.Edge.Scripting.FormulaData ConM5E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), (0.0 - 5.0), 0.0);
        ConM5E.Name = "ConM5E";
        global::JalveVel.Edge.Scripting.FormulaData ConM5F = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), (0.0 - 5.0), 0.0);
        ConM5F.Name = "ConM5F";
        global::JalveVel.Edge.Scripting.FormulaData M5 = (((((ConM5A + ConM5B)
                            + ConM5C)
                            + ConM5D)
                            + ConM5E)
                            + ConM5F);
        M5.Name = "M5";
        global::JalveVel.Edge.Scripting.FormulaData ConM6A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), (0.0 - 6.0), 0.0);
        ConM6A.Name = "ConM6A";
        global::JalveVel.Edge.Scripting.FormulaData ConM6B = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)), (0.0 - 6.0), 0.0);
        ConM6B.Name = "ConM6B";
        global::JalveVel.Edge.Scripting.FormulaData ConM6C = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), (0.0 - 6.0), 0.0);
        ConM6C.Name = "ConM6C";
        global::JalveVel.Edge.Scripting.FormulaData ConM6D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), (0.0 - 6.0), 0.0);
        ConM6D.Name = "ConM6D";
        global::JalveVel.Edge.Scripting.FormulaData ConM6E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), (0.0 - 6.0), 0.0);
        ConM6E.Name = "ConM6E";
        global::JalveVel.Edge.Scripting.FormulaData ConM6F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), (0.0 - 6.0), 0.0);
        ConM6F.Name = "ConM6F";
        global::JalveVel.Edge.Scripting.FormulaData ConM6G = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), (0.0 - 6.0), 0.0);
        ConM6G.Name = "ConM6G";
        global::JalveVel.Edge.Scripting.FormulaData M6 = ((((((ConM6A + ConM6B)
                            + ConM6C)
                            + ConM6D)
                            + ConM6E)
                            + ConM6F)
                            + ConM6G);
        M6.Name = "M6";
        // M7 to M9 are the reverses of P7 to P9. ConM9A is Con9D read upward, so these groups
        // score the orders nearest to the full reverse of P10.
        global::JalveVel.Edge.Scripting.FormulaData ConM7A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), (0.0 - 7.0), 0.0);
        ConM7A.Name = "ConM7A";
        global::JalveVel.Edge.Scripting.FormulaData ConM7B = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), (0.0 - 7.0), 0.0);
        ConM7B.Name = "ConM7B";
        global::JalveVel.Edge.Scripting.FormulaData ConM7C = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), (0.0 - 7.0), 0.0);
        ConM7C.Name = "ConM7C";
        global::JalveVel.Edge.Scripting.FormulaData ConM7D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), (0.0 - 7.0), 0.0);
        ConM7D.Name = "ConM7D";
        global::JalveVel.Edge.Scripting.FormulaData ConM7E = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), (0.0 - 7.0), 0.0);
        ConM7E.Name = "ConM7E";
        global::JalveVel.Edge.Scripting.FormulaData ConM7F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), (0.0 - 7.0), 0.0);
        ConM7F.Name = "ConM7F";
        global::JalveVel.Edge.Scripting.FormulaData M7 = (((((ConM7A + ConM7B)
                            + ConM7C)
                            + ConM7D)
                            + ConM7E)
                            + ConM7F);
        M7.Name = "M7";
        global::JalveVel.Edge.Scripting.FormulaData ConM8A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)), (0.0 - 8.0), 0.0);
        ConM8A.Name = "ConM8A";
        global::JalveVel.Edge.Scripting.FormulaData ConM8B = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), (0.0 - 8.0), 0.0);
        ConM8B.Name = "ConM8B";
        global::JalveVel.Edge.Scripting.FormulaData ConM8C = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), (0.0 - 8.0), 0.0);
        ConM8C.Name = "ConM8C";
        global::JalveVel.Edge.Scripting.FormulaData M8 = ((ConM8A + ConM8B)
                    + ConM8C);
        M8.Name = "M8";
        global::JalveVel.Edge.Scripting.FormulaData ConM9A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), (0.0 - 9.0), 0.0);
        ConM9A.Name = "ConM9A";
        global::JalveVel.Edge.Scripting.FormulaData ConM9B = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), (0.0 - 9.0), 0.0);
        ConM9B.Name = "ConM9B";
        global::JalveVel.Edge.Scripting.FormulaData ConM9C = IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), (0.0 - 9.0), 0.0);
        ConM9C.Name = "ConM9C";
        global::JalveVel.Edge.Scripting.FormulaData ConM9D = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), (0.0 - 9.0), 0.0);
        ConM9D.Name = "ConM9D";
        global::JalveVel.Edge.Scripting.FormulaData M9 = (((ConM9A + ConM9B)
                    + ConM9C)
                    + ConM9D);
        M9.Name = "M9";
        // M10 is the single order SenkouB, SenkouA, Kijun, Tenkan, close from top to bottom, and
        // it scores minus 10.
        global::JalveVel.Edge.Scripting.FormulaData M10 = IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), (0.0 - 10.0), 0.0);
        M10.Name = "M10";
        // This Total adds all twenty group sums. Because at most one term is non-zero, it equals
        // the score of the matched order, anywhere from minus 10 to 10. The Con7A example above
        // gives 7, and any tie gives 0.
        global::JalveVel.Edge.Scripting.FormulaData Total = (((((((((((((((((((P10 + P9)
                                + P8)
                                + P7)
                                + P6)
                                + P5)
                                + P4)
                                + P3)
                                + P2)
                                + P1)
                                + M10)
                                + M9)
                                + M8)
                                + M7)
                                + M6)
                                + M5)
                                + M4)
                                + M3)
                                + M2)
                                + M1);
        Total.Name = "Total";
        Total.SetAttrs(@"Width2,ColorBlack");
        // RT holds the trend score shifted one bar back. It is drawn in blue and is not placed in
        // the returned package.
        global::JalveVel.Edge.Scripting.FormulaData RT = REF(Total, 1.0);
        RT.Name = "RT";
        RT.SetAttrs(@"width2,ColorBlue");
        // AVTR averages, over 20 bars, the span from the lowest low to the highest high of the
        // current and previous bar. SD is the spread of that same two-bar span over the same 20
        // bars.
        global::JalveVel.Edge.Scripting.FormulaData AVTR = MA((HHV(this.H, 2.0)
                        - LLV(this.L, 2.0)), 20.0);
        AVTR.Name = "AVTR";
        global::JalveVel.Edge.Scripting.FormulaData SD = STD((HHV(this.H, 2.0)
                        - LLV(this.L, 2.0)), 20.0);
        SD.Name = "SD";
        // Each BLV level subtracts AVTR and a multiple of SD from the high and keeps the highest
        // result of the last 20 bars, from 3 SD down for BLV7 to 3 SD up for BLV1. If AVTR stays
        // at 4, SD at 1 and every high at 100, BLV7 is 93 and the levels climb by one up to BLV1
        // at 99.
        global::JalveVel.Edge.Scripting.FormulaData BLV7 = HHV(((this.H - AVTR)
                        - (3.0 * SD)), 20.0);
        BLV7.Name = "BLV7";
        // The BrV levels mirror this from the lows, adding AVTR and a multiple of SD and keeping
        // the lowest result of 20 bars. With every low at 90 and the same AVTR and SD, BrV7 is 97
        // and the levels fall by one to BrV1 at 91. In both sets, level 1 sits nearest the price
        // extreme and level 7 farthest from it.
        global::JalveVel.Edge.Scripting.FormulaData BrV7 = LLV((this.L
                        + (AVTR + (3.0 * SD))), 20.0);
        BrV7.Name = "BrV7";
        global::JalveVel.Edge.Scripting.FormulaData BLV6 = HHV(((this.H - AVTR)
                        - (2.0 * SD)), 20.0);
        BLV6.Name = "BLV6";
        global::JalveVel.Edge.Scripting.FormulaData BrV6 = LLV((this.L
                        + (AVTR + (2.0 * SD))), 20.0);
        BrV6.Name = "BrV6";
        global::JalveVel.Edge.Scripting.FormulaData BLV5 = HHV(((this.H - AVTR)
                        - SD), 20.0);
        BLV5.Name = "BLV5";
        global::JalveVel.Edge.Scripting.FormulaData BrV5 = LLV((this.L
                        + (AVTR + SD)), 20.0);
        BrV5.Name = "BrV5";
        // BLV4 and BrV4 carry no SD term, so they sit in the middle of the seven steps on either
        // side.
        global::JalveVel.Edge.Scripting.FormulaData BLV4 = HHV((this.H - AVTR), 20.0);
        BLV4.Name = "BLV4";
        global::JalveVel.Edge.Scripting.FormulaData BrV4 = LLV((this.L + AVTR), 20.0);
        BrV4.Name = "BrV4";
        global::JalveVel.Edge.Scripting.FormulaData BLV3 = HHV(((this.H - AVTR)
                        + SD), 20.0);
        BLV3.Name = "BLV3";
        global::JalveVel.Edge.Scripting.FormulaData BrV3 = LLV((this.L
                        + (AVTR - SD)), 20.0);
        BrV3.Name = "BrV3";
        global::JalveVel.Edge.Scripting.FormulaData BLV2 = HHV(((this.H - AVTR)
                        + (2.0 * SD)), 20.0);
        BLV2.Name = "BLV2";
        global::JalveVel.Edge.Scripting.FormulaData BrV2 = LLV((this.L
                        + (AVTR - (2.0 * SD))), 20.0);
        BrV2.Name = "BrV2";
        global::JalveVel.Edge.Scripting.FormulaData BLV1 = HHV(((this.H - AVTR)
                        + (3.0 * SD)), 20.0);
        BLV1.Name = "BLV1";
        global::JalveVel.Edge.Scripting.FormulaData BrV1 = LLV((this.L
                        + (AVTR - (3.0 * SD))), 20.0);
        BrV1.Name = "BrV1";
        // Total here is still the trend score. A score of 0 or above, which includes every tie and
        // every uncovered order, selects the BLV levels built from the highs, and a negative score
        // selects the BrV levels built from the lows. The choice is made on each bar, so the lines
        // jump between the two sets whenever the score changes sign.
        global::JalveVel.Edge.Scripting.FormulaData Val7 = IF((Total >= 0.0), BLV7, BrV7);
        Val7.Name = "Val7";
        Val7.SetAttrs(@"ColorBlack");
        global::JalveVel.Edge.Scripting.FormulaData Val6 = IF((Total >= 0.0), BLV6, BrV6);
        Val6.Name = "Val6";
        Val6.SetAttrs(@"ColorBlue");
        global::JalveVel.Edge.Scripting.FormulaData Val5 = IF((Total >= 0.0), BLV5, BrV5);
        Val5.Name = "Val5";
        Val5.SetAttrs(@"ColorCyan");
        global::JalveVel.Edge.Scripting.FormulaData Val4 = IF((Total >= 0.0), BLV4, BrV4);
        Val4.Name = "Val4";
        Val4.SetAttrs(@"ColorRed");
        global::JalveVel.Edge.Scripting.FormulaData Val3 = IF((Total >= 0.0), BLV3, BrV3);
        Val3.Name = "Val3";
        Val3.SetAttrs(@"ColorGreen");
        global::JalveVel.Edge.Scripting.FormulaData Val2 = IF((Total >= 0.0), BLV2, BrV2);
        Val2.Name = "Val2";
        Val2.SetAttrs(@"ColorLime");
        global::JalveVel.Edge.Scripting.FormulaData Val1 = IF((Total >= 0.0), BLV1, BrV1);
        Val1.Name = "Val1";
        Val1.SetAttrs(@"ColorGold");
        // The six fills shade each gap between neighbouring Val lines, from Val1 and Val2 out to
        // Val6 and Val7, each with its own brush. The constant 1.0 condition fills them on every
        // bar.
        global::JalveVel.Edge.Scripting.FormulaData rgn2 = this.FILLRGN(1.0, Val1, Val2);
        rgn2.SetAttrs(@"Brush#45FFD700");
        global::JalveVel.Edge.Scripting.FormulaData rgn4 = this.FILLRGN(1.0, Val2, Val3);
        rgn4.SetAttrs(@"Brush#55ADFF2F");
        global::JalveVel.Edge.Scripting.FormulaData rgn6 = this.FILLRGN(1.0, Val3, Val4);
        rgn6.SetAttrs(@"Brush#35008000");
        global::JalveVel.Edge.Scripting.FormulaData rgn8 = this.FILLRGN(1.0, Val4, Val5);
        rgn8.SetAttrs(@"Brush#30FF0000");
        global::JalveVel.Edge.Scripting.FormulaData rgn10 = this.FILLRGN(1.0, Val5, Val6);
        rgn10.SetAttrs(@"Brush#2000FFFF");
        global::JalveVel.Edge.Scripting.FormulaData rgn12 = this.FILLRGN(1.0, Val6, Val7);
        rgn12.SetAttrs(@"Brush#30D3D3D3");
        // Value text is hidden for all seven Val lines, and the lines themselves still go into the
        // package.
        this.SETTEXTVISIBLE(Val7, false);
        this.SETTEXTVISIBLE(Val6, false);
        this.SETTEXTVISIBLE(Val5, false);
        this.SETTEXTVISIBLE(Val4, false);
        this.SETTEXTVISIBLE(Val3, false);
        this.SETTEXTVISIBLE(Val2, false);
        this.SETTEXTVISIBLE(Val1, false);
        // DD is the three-bar typical-price average shifted one bar, and DD1 shifts DD one bar
        // further, so on each bar they hold the averages that ended one and two bars earlier. If
        // those averages were 100 and then 101, DD is 101 and DD1 is 100.
        global::JalveVel.Edge.Scripting.FormulaData DD = REF(MA((((this.H + this.L)
                        + this.C)
                        / 3.0), 3.0), 1.0);
        DD.Name = "DD";
        DD.SetAttrs(@"Width2,ColorDarkGreen");
        global::JalveVel.Edge.Scripting.FormulaData DD1 = REF(DD, 1.0);
        DD1.Name = "DD1";
        DD1.SetAttrs(@"Width2,ColorDarkGreen");
        // WD is a fifteen-bar typical-price average shifted one bar. It is drawn in red, but no
        // colouring rule below reads it.
        global::JalveVel.Edge.Scripting.FormulaData WD = REF(MA((((this.H + this.L)
                        + this.C)
                        / 3.0), 15.0), 1.0);
        WD.Name = "WD";
        WD.SetAttrs(@"Width3,ColorRed");
        // PLmx and PLmn are the upper and lower edges of that ribbon, used by the DALDARA 22
        // colouring.
        global::JalveVel.Edge.Scripting.FormulaData PLmx = MAX(new global::JalveVel.Edge.Scripting.FormulaData[] {
                    DD,
                    DD1});
        PLmx.Name = "PLmx";
        global::JalveVel.Edge.Scripting.FormulaData PLmn = MIN(new global::JalveVel.Edge.Scripting.FormulaData[] {
                    DD,
                    DD1});
        PLmn.Name = "PLmn";
        // The text of the ribbon lines and WD is hidden in the same way as the bands.
        this.SETTEXTVISIBLE(DD, false);
        this.SETTEXTVISIBLE(DD1, false);
        this.SETTEXTVISIBLE(WD, false);
        // rgn24 fills the ribbon where DD is above DD1, and rgn26 fills it where DD is below, each
        // with its own brush. The shade therefore shows whether the three-bar average rose or
        // fell. Where DD equals DD1, neither region fills.
        global::JalveVel.Edge.Scripting.FormulaData rgn24 = this.FILLRGN((DD > DD1), DD, DD1);
        rgn24.SetAttrs(@"Brush#5000FF00");
        global::JalveVel.Edge.Scripting.FormulaData rgn26 = this.FILLRGN((DD < DD1), DD, DD1);
        rgn26.SetAttrs(@"Brush#80008000");
        // B1 to B30 run the same two-pole Butterworth filter over the open-close midpoint (OPEN +
        // CLOSE) / 2, changing only the period. B1 to B20 use 3 to 60 in steps of 3, and B21 to
        // B30 use 66 to 120 in steps of 6.
        global::JalveVel.Edge.Scripting.FormulaData B1 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 3.0);
        B1.Name = "B1";
        global::JalveVel.Edge.Scripting.FormulaData B2 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 6.0);
        B2.Name = "B2";
        global::JalveVel.Edge.Scripting.FormulaData B3 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 9.0);
        B3.Name = "B3";
        global::JalveVel.Edge.Scripting.FormulaData B4 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 12.0);
        B4.Name = "B4";
        global::JalveVel.Edge.Scripting.FormulaData B5 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 15.0);
        B5.Name = "B5";
        global::JalveVel.Edge.Scripting.FormulaData B6 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 18.0);
        B6.Name = "B6";
        global::JalveVel.Edge.Scripting.FormulaData B7 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 21.0);
        B7.Name = "B7";
        global::JalveVel.Edge.Scripting.FormulaData B8 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 24.0);
        B8.Name = "B8";
        global::JalveVel.Edge.Scripting.FormulaData B9 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 27.0);
        B9.Name = "B9";
        global::JalveVel.Edge.Scripting.FormulaData B10 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 30.0);
        B10.Name = "B10";
        global::JalveVel.Edge.Scripting.FormulaData B11 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 33.0);
        B11.Name = "B11";
        global::JalveVel.Edge.Scripting.FormulaData B12 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 36.0);
        B12.Name = "B12";
        global::JalveVel.Edge.Scripting.FormulaData B13 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 39.0);
        B13.Name = "B13";
        global::JalveVel.Edge.Scripting.FormulaData B14 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 42.0);
        B14.Name = "B14";
        global::JalveVel.Edge.Scripting.FormulaData B15 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 45.0);
        B15.Name = "B15";
        global::JalveVel.Edge.Scripting.FormulaData B16 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 48.0);
        B16.Name = "B16";
        global::JalveVel.Edge.Scripting.FormulaData B17 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 51.0);
        B17.Name = "B17";
        global::JalveVel.Edge.Scripting.FormulaData B18 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 54.0);
        B18.Name = "B18";
        global::JalveVel.Edge.Scripting.FormulaData B19 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 57.0);
        B19.Name = "B19";
        global::JalveVel.Edge.Scripting.FormulaData B20 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 60.0);
        B20.Name = "B20";
        // The step widens to 6 from B21 on. This puts B(k+10) at exactly twice the period of B(k)
        // for k from 11 to 20, matching the doubling that B(2k) gives for k up to 10.
        global::JalveVel.Edge.Scripting.FormulaData B21 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 66.0);
        B21.Name = "B21";
        global::JalveVel.Edge.Scripting.FormulaData B22 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 72.0);
        B22.Name = "B22";
        global::JalveVel.Edge.Scripting.FormulaData B23 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 78.0);
        B23.Name = "B23";
        global::JalveVel.Edge.Scripting.FormulaData B24 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 84.0);
        B24.Name = "B24";
        global::JalveVel.Edge.Scripting.FormulaData B25 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 90.0);
        B25.Name = "B25";
        global::JalveVel.Edge.Scripting.FormulaData B26 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 96.0);
        B26.Name = "B26";
        global::JalveVel.Edge.Scripting.FormulaData B27 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 102.0);
        B27.Name = "B27";
        global::JalveVel.Edge.Scripting.FormulaData B28 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 108.0);
        B28.Name = "B28";
        global::JalveVel.Edge.Scripting.FormulaData B29 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 114.0);
        B29.Name = "B29";
        global::JalveVel.Edge.Scripting.FormulaData B30 = this.BUTTERWORTHFILTER_2POLE(((this.OPEN
                        + this.CLOSE)
                        / 2.0), 120.0);
        B30.Name = "B30";
        // A1 to A20 score 1 when the shorter filter is strictly above the longer, and 0 otherwise,
        // so equal filter values score 0. Up to A10, each compares B(k) with B(2k). From A11 on,
        // each compares B(k) with B(k+10). In every pair the longer period is twice the shorter:
        // A1 is 3 against 6, A11 is 33 against 66 and A20 is 60 against 120.
        global::JalveVel.Edge.Scripting.FormulaData A1 = IF((B1 - B2 > 0.0), 1.0, 0.0);
        A1.Name = "A1";
        global::JalveVel.Edge.Scripting.FormulaData A2 = IF((B2 - B4 > 0.0), 1.0, 0.0);
        A2.Name = "A2";
        global::JalveVel.Edge.Scripting.FormulaData A3 = IF((B3 - B6 > 0.0), 1.0, 0.0);
        A3.Name = "A3";
        global::JalveVel.Edge.Scripting.FormulaData A4 = IF((B4 - B8 > 0.0), 1.0, 0.0);
        A4.Name = "A4";
        global::JalveVel.Edge.Scripting.FormulaData A5 = IF((B5 - B10 > 0.0), 1.0, 0.0);
        A5.Name = "A5";
        global::JalveVel.Edge.Scripting.FormulaData A6 = IF((B6 - B12 > 0.0), 1.0, 0.0);
        A6.Name = "A6";
        global::JalveVel.Edge.Scripting.FormulaData A7 = IF((B7 - B14 > 0.0), 1.0, 0.0);
        A7.Name = "A7";
        global::JalveVel.Edge.Scripting.FormulaData A8 = IF((B8 - B16 > 0.0), 1.0, 0.0);
        A8.Name = "A8";
        global::JalveVel.Edge.Scripting.FormulaData A9 = IF((B9 - B18 > 0.0), 1.0, 0.0);
        A9.Name = "A9";
        global::JalveVel.Edge.Scripting.FormulaData A10 = IF((B10 - B20 > 0.0), 1.0, 0.0);
        A10.Name = "A10";
        // A11 is the first pair that reads from the widened second run of filters, so it depends
        // on the step change in periods from B21 on.
        global::JalveVel.Edge.Scripting.FormulaData A11 = IF((B11 - B21 > 0.0), 1.0, 0.0);
        A11.Name = "A11";
        global::JalveVel.Edge.Scripting.FormulaData A12 = IF((B12 - B22 > 0.0), 1.0, 0.0);
        A12.Name = "A12";
        global::JalveVel.Edge.Scripting.FormulaData A13 = IF((B13 - B23 > 0.0), 1.0, 0.0);
        A13.Name = "A13";
        global::JalveVel.Edge.Scripting.FormulaData A14 = IF((B14 - B24 > 0.0), 1.0, 0.0);
        A14.Name = "A14";
        global::JalveVel.Edge.Scripting.FormulaData A15 = IF((B15 - B25 > 0.0), 1.0, 0.0);
        A15.Name = "A15";
        global::JalveVel.Edge.Scripting.FormulaData A16 = IF((B16 - B26 > 0.0), 1.0, 0.0);
        A16.Name = "A16";
        global::JalveVel.Edge.Scripting.FormulaData A17 = IF((B17 - B27 > 0.0), 1.0, 0.0);
        A17.Name = "A17";
        global::JalveVel.Edge.Scripting.FormulaData A18 = IF((B18 - B28 > 0.0), 1.0, 0.0);
        A18.Name = "A18";
        global::JalveVel.Edge.Scripting.FormulaData A19 = IF((B19 - B29 > 0.0), 1.0, 0.0);
        A19.Name = "A19";
        global::JalveVel.Edge.Scripting.FormulaData A20 = IF((B20 - B30 > 0.0), 1.0, 0.0);
        A20.Name = "A20";
        // Total is reassigned here, so every use above this line sees the trend score and every
        // use below it sees this count. The Val1 to Val7 selection must stay above this line, and
        // the DALDARA 1 rule below must stay below it. The count runs from 0 to 20, one point per
        // filter pair whose shorter filter is above its longer one, so it can never be negative.
        Total = (((((((((((((((((((A1 + A2)
                        + A3)
                        + A4)
                        + A5)
                        + A6)
                        + A7)
                        + A8)
                        + A9)
                        + A10)
                        + A11)
                        + A12)
                        + A13)
                        + A14)
                        + A15)
                        + A16)
                        + A17)
                        + A18)
                        + A19)
                        + A20);
        // The new series gets its own name and Width3 attributes. The trend-score series built
        // earlier keeps its own Width2 setting, because the two are separate results held in turn
        // by one variable.
        Total.Name = "Total";
        Total.SetAttrs(@"Width3,ColorBlack");
        // Closeup and CloseDn split bars by their close against the previous close. An unchanged
        // close counts as up, and for ordinary numbers exactly one of the two holds on each bar.
        global::JalveVel.Edge.Scripting.FormulaData Closeup = (this.CLOSE >= REF(this.CLOSE, 1.0));
        Closeup.Name = "Closeup";
        global::JalveVel.Edge.Scripting.FormulaData CloseDn = (this.CLOSE < REF(this.CLOSE, 1.0));
        CloseDn.Name = "CloseDn";
        // AA1 to AA4 paint a bar only when both the rule picked by DALDARA holds and the close
        // direction matches, so each bar gets at most one of the four. For DALDARA 1, Total here is
        // the count from the line above, not the trend score, so a drop of even one filter pair
        // paints the bar as falling. For DALDARA 2 to 21, the rule reads A(DALDARA-1): for example, DALDARA 2
        // reads A1 and DALDARA 21 reads A20. Any other DALDARA value, including 0 and fractional values,
        // falls through to NaN and leaves the bar unpainted by these four series.
        global::JalveVel.Edge.Scripting.FormulaData AA1 = IF((((this.DALDARA == 1.0) & (Total < REF(Total, 1.0))) & Closeup), this.STOCK, IF((((this.DALDARA == 2.0) & (A1 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 3.0) & (A2 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 4.0) & (A3 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 5.0) & (A4 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 6.0) & (A5 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 7.0) & (A6 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 8.0) & (A7 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 9.0) & (A8 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 10.0) & (A9 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 11.0) & (A10 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 12.0) & (A11 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 13.0) & (A12 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 14.0) & (A13 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 15.0) & (A14 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 16.0) & (A15 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 17.0) & (A16 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 18.0) & (A17 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 19.0) & (A18 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 20.0) & (A19 == 0.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 21.0) & (A20 == 0.0)) & Closeup), this.STOCK, double.NaN)))))))))))))))))))));
        // With DALDARA 1, a count of 12 on the previous bar, 11 on this one and a close above the
        // previous close, AA1 returns STOCK and AA2 to AA4 return NaN. With the count unchanged at
        // 12, the same bar lands in AA3 instead, because the rising test uses greater than or
        // equal.
        AA1.Name = "AA1";
        // AA1 and AA2 form the falling-rule pair and share the DarkRed colour. The up-close AA1
        // takes a white brush and the down-close AA2 a DarkRed one, and AA3 and AA4 repeat this
        // pattern in blue for the rising rule.
        AA1.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // AA2 is AA1 with CloseDn in place of Closeup. The nested IF tests DALDARA 1 to 21 in turn
        // and the first true branch wins. Since each branch needs a different DALDARA value, at
        // most one branch can match.
        global::JalveVel.Edge.Scripting.FormulaData AA2 = IF((((this.DALDARA == 1.0) & (Total < REF(Total, 1.0))) & CloseDn), this.STOCK, IF((((this.DALDARA == 2.0) & (A1 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 3.0) & (A2 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 4.0) & (A3 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 5.0) & (A4 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 6.0) & (A5 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 7.0) & (A6 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 8.0) & (A7 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 9.0) & (A8 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 10.0) & (A9 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 11.0) & (A10 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 12.0) & (A11 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 13.0) & (A12 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 14.0) & (A13 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 15.0) & (A14 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 16.0) & (A15 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 17.0) & (A16 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 18.0) & (A17 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 19.0) & (A18 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 20.0) & (A19 == 0.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 21.0) & (A20 == 0.0)) & CloseDn), this.STOCK, double.NaN)))))))))))))))))))));
        AA2.Name = "AA2";
        AA2.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // AA3 and AA4 test the opposite rule: the count at or above its previous value for DALDARA
        // 1, or the chosen A equal to 1 for DALDARA 2 to 21. Each A is set only to 0 or 1, so a
        // bar that fails the AA1 and AA2 test for a given DALDARA passes this one. DALDARA 12, for
        // example, reads A11, the 33-period filter against the 66-period one.
        global::JalveVel.Edge.Scripting.FormulaData AA3 = IF((((this.DALDARA == 1.0) & (Total >= REF(Total, 1.0))) & Closeup), this.STOCK, IF((((this.DALDARA == 2.0) & (A1 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 3.0) & (A2 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 4.0) & (A3 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 5.0) & (A4 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 6.0) & (A5 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 7.0) & (A6 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 8.0) & (A7 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 9.0) & (A8 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 10.0) & (A9 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 11.0) & (A10 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 12.0) & (A11 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 13.0) & (A12 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 14.0) & (A13 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 15.0) & (A14 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 16.0) & (A15 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 17.0) & (A16 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 18.0) & (A17 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 19.0) & (A18 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 20.0) & (A19 == 1.0)) & Closeup), this.STOCK, IF((((this.DALDARA == 21.0) & (A20 == 1.0)) & Closeup), this.STOCK, double.NaN)))))))))))))))))))));
        AA3.Name = "AA3";
        AA3.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        // AA4 covers the last combination, the rising rule with a down close, and is brushed blue.
        global::JalveVel.Edge.Scripting.FormulaData AA4 = IF((((this.DALDARA == 1.0) & (Total >= REF(Total, 1.0))) & CloseDn), this.STOCK, IF((((this.DALDARA == 2.0) & (A1 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 3.0) & (A2 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 4.0) & (A3 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 5.0) & (A4 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 6.0) & (A5 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 7.0) & (A6 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 8.0) & (A7 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 9.0) & (A8 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 10.0) & (A9 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 11.0) & (A10 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 12.0) & (A11 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 13.0) & (A12 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 14.0) & (A13 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 15.0) & (A14 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 16.0) & (A15 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 17.0) & (A16 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 18.0) & (A17 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 19.0) & (A18 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 20.0) & (A19 == 1.0)) & CloseDn), this.STOCK, IF((((this.DALDARA == 21.0) & (A20 == 1.0)) & CloseDn), this.STOCK, double.NaN)))))))))))))))))))));
        AA4.Name = "AA4";
        AA4.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // For DALDARA 22, a close below the ribbon colours the bar red, at or above its top colours it
        // blue, and inside (or on PLmn) colours it gold. When DD equals DD1 the two edges coincide,
        // and a close at that value counts as at or above the top.
        global::JalveVel.Edge.Scripting.FormulaData AA5 = IF((((this.DALDARA == 22.0) & (this.CLOSE < PLmn)) & Closeup), this.STOCK, double.NaN);
        AA5.Name = "AA5";
        AA5.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
        // Example: DD at 101 and DD1 at 99 give a PLmn of 99 and a PLmx of 101. A close of 98
        // lands in AA5 or AA6, a close of 100 in AA9 or AA10, and a close of 101 or more in AA7 or
        // AA8. Within each pair, Closeup or CloseDn decides which one.
        global::JalveVel.Edge.Scripting.FormulaData AA6 = IF((((this.DALDARA == 22.0) & (this.CLOSE < PLmn)) & CloseDn), this.STOCK, double.NaN);
        AA6.Name = "AA6";
        AA6.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
        global::JalveVel.Edge.Scripting.FormulaData AA7 = IF((((this.DALDARA == 22.0) & (this.CLOSE >= PLmx)) & Closeup), this.STOCK, double.NaN);
        AA7.Name = "AA7";
        AA7.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        global::JalveVel.Edge.Scripting.FormulaData AA8 = IF((((this.DALDARA == 22.0) & (this.CLOSE >= PLmx)) & CloseDn), this.STOCK, double.NaN);
        AA8.Name = "AA8";
        AA8.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // The gold zone runs from PLmn, included, up to PLmx, excluded. Together with the two
        // outer tests, this puts every ordinary close in exactly one of the three zones.
        global::JalveVel.Edge.Scripting.FormulaData AA9 = IF((((this.DALDARA == 22.0) & (this.CLOSE >= PLmn)) & (this.CLOSE < PLmx)) & Closeup, this.STOCK, double.NaN);
        AA9.Name = "AA9";
        AA9.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
        global::JalveVel.Edge.Scripting.FormulaData AA10 = IF((((this.DALDARA == 22.0) & (this.CLOSE >= PLmn)) & (this.CLOSE < PLmx)) & CloseDn, this.STOCK, double.NaN);
        AA10.Name = "AA10";
        AA10.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
        // DALDARA 23 applies the same three zones, using the lower and higher of Tenkan and Kijun
        // instead of the pivot ribbon.
        global::JalveVel.Edge.Scripting.FormulaData AA11 = IF((((this.DALDARA == 23.0) & (this.CLOSE < MnTK)) & Closeup), this.STOCK, double.NaN);
        AA11.Name = "AA11";
        AA11.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
        // Example: Tenkan at 105 and Kijun at 101 give a MnTK of 101 and a MxTK of 105. A close of
        // 100 is painted red, 103 gold, and 105 or more blue.
        global::JalveVel.Edge.Scripting.FormulaData AA12 = IF((((this.DALDARA == 23.0) & (this.CLOSE < MnTK)) & CloseDn), this.STOCK, double.NaN);
        AA12.Name = "AA12";
        AA12.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
        global::JalveVel.Edge.Scripting.FormulaData AA13 = IF((((this.DALDARA == 23.0) & (this.CLOSE >= MxTK)) & Closeup), this.STOCK, double.NaN);
        AA13.Name = "AA13";
        AA13.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        global::JalveVel.Edge.Scripting.FormulaData AA14 = IF((((this.DALDARA == 23.0) & (this.CLOSE >= MxTK)) & CloseDn), this.STOCK, double.NaN);
        AA14.Name = "AA14";
        AA14.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // As with the ribbon, this zone includes MnTK and excludes MxTK, so the three DALDARA 23
        // zones never overlap. When Tenkan equals Kijun, the gold zone is empty.
        global::JalveVel.Edge.Scripting.FormulaData AA15 = IF((((this.DALDARA == 23.0) & (this.CLOSE >= MnTK)) & (this.CLOSE < MxTK)) & Closeup, this.STOCK, double.NaN);
        AA15.Name = "AA15";
        AA15.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
        global::JalveVel.Edge.Scripting.FormulaData AA16 = IF((((this.DALDARA == 23.0) & (this.CLOSE >= MnTK)) & (this.CLOSE < MxTK)) & CloseDn, this.STOCK, double.NaN);
        AA16.Name = "AA16";
        AA16.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Value text is hidden for all sixteen painted-bar series. They are still returned in the
        // package below.
        this.SETTEXTVISIBLE(AA1, false);
        this.SETTEXTVISIBLE(AA2, false);
        this.SETTEXTVISIBLE(AA3, false);
        this.SETTEXTVISIBLE(AA4, false);
        this.SETTEXTVISIBLE(AA5, false);
        this.SETTEXTVISIBLE(AA6, false);
        this.SETTEXTVISIBLE(AA7, false);
        this.SETTEXTVISIBLE(AA8, false);
        this.SETTEXTVISIBLE(AA9, false);
        this.SETTEXTVISIBLE(AA10, false);
        this.SETTEXTVISIBLE(AA11, false);
        this.SETTEXTVISIBLE(AA12, false);
        this.SETTEXTVISIBLE(AA13, false);
        this.SETTEXTVISIBLE(AA14, false);
        this.SETTEXTVISIBLE(AA15, false);
        this.SETTEXTVISIBLE(AA16, false);
        // The package holds the bands, the seven Val lines and their fills, the pivot lines and
        // ribbon fills, and then AA1 to AA16. Tenkan, Kijun, the Senkou lines, Chikou, both Total
        // series, RT and the filter series feed the colouring but are not listed here.
        return new global::JalveVel.Edge.Scripting.FormulaPackage(new global::JalveVel.Edge.Scripting.FormulaData[] {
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
                    rgn2,
                    rgn4,
                    rgn6,
                    rgn8,
                    rgn10,
                    rgn12,
                    DD,
                    DD1,
                    WD,
                    rgn24,
                    rgn26,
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
                    AA16}, "");
    }
    
    /// <summary>
    /// LongName returns the fixed text "Clouds" and does not depend on any parameter.
    /// </summary>
    public override string LongName {
        get {
            return "Clouds";
        }
    }
    
    /// <summary>
    /// Description returns an empty string.
    /// </summary>
    public override string Description {
        get {
            return "";
        }
    }
}
}
