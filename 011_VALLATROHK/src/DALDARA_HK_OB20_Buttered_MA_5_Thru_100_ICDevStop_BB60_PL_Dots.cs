/*
 * Run turns the provider's bar series into whole-history FormulaData expressions in one
 * top-to-bottom pass and returns a chosen subset in a FormulaPackage. Each statement builds on
 * series defined above it, so moving lines can break references. The local Total is used twice:
 * first as a -10 to 10 score for the order of five price lines, which flips the range ladder
 * between a side anchored under the highs and a side anchored over the lows, then as a 0 to 20
 * count of rising Butterworth filters, which drives colouring modes 1 to 21. The seven public
 * fields are read only inside Run. Every colouring series copies STOCK on bars where its mode and
 * condition hold and is NaN elsewhere, so for any one mode only its own group of series shows
 * bars.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    
    /// <summary>
    /// Indicator with four layers. The first is volatility bands around a lagged typical-price
    /// average. The second is a five-line ordering score that picks which nested cloud ladder is
    /// drawn. The third is a short-average ribbon. The fourth is price bars coloured by the mode
    /// chosen in DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Buttered_MA_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length for two things: the lagged typical-price average M and the STDP of the
        /// close that sets every band width. With the default 60, both look at 60 bars.
        /// </summary>
        public double BBN;
        
        /// <summary>
        /// Multiplier on the close's deviation for the inner pair HL and LL. With M at 100, a
        /// deviation of 2 and PZ1 of 1, they sit at 102 and 98.
        /// </summary>
        public double PZ1;
        
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2, built the same way as the inner pair. A
        /// deviation of 2 with PZ2 of 2 puts them 4 away from M, at 104 and 96 when M is 100.
        /// </summary>
        public double PZ2;
        
        /// <summary>
        /// Window for the highest-high and lowest-low midpoint that forms Tenkan. Tenkan is one of
        /// the five inputs to the ordering score and one bound in mode 23.
        /// </summary>
        public double TENKANPERIOD;
        
        /// <summary>
        /// Used three ways: as the Kijun window, as the bar shift applied to both Senkou lines,
        /// and, doubled, as the SenkouB range window. With the default 26, SenkouB spans 52 bars
        /// and both Senkou lines are moved 26 bars.
        /// </summary>
        public double KIJUNPERIOD;
        
        public double CHIKOU_PLT;
        
        /// <summary>
        /// Mode number that gates every AA series. Each AA condition tests it against one fixed
        /// number and joins that test to a per-bar test with &amp;. So in mode 22 only AA5 to AA10
        /// can hold bars, in mode 23 only AA11 to AA16, and in modes 1 to 21 only AA1 to AA4.
        /// </summary>
        public double DALDARA;
        
        /// <summary>
        /// Registers the seven user inputs. Each call passes the name, then a default and a range
        /// as strings, an empty string, and the numeric type.
        /// </summary>
        public DALDARA_HK_OB20_Buttered_MA_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // Default 60 bars, range 10 to 100.
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Numeric);
            // Default 1, range .8 to 3. This range overlaps the Pz2 range between 1.8 and 3, and
            // nothing here orders the two, so with Pz1 3 and Pz2 2 the HL/LL pair lies outside
            // HL2/LL2.
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Numeric);
            // Default 2, range 1.8 to 4.
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Numeric);
            // Default 9 bars, range 0 to 100.
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Numeric);
            // Default 26, range 0 to 100. The same value also sets the Senkou shift and, doubled,
            // the SenkouB window, so 100 gives a 200-bar SenkouB range shifted 100 bars.
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Numeric);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Numeric);
            // DALDARA picks the bar-colouring mode. 0 colours nothing, because every AA series falls
            // through to NaN. 1 compares the rising-filter count with its previous bar. 2 to 21
            // each follow one Butterworth filter. 22 uses the DD/DD1 ribbon, and 23 uses
            // Tenkan/Kijun.
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Numeric);
        }
        
        /// <summary>
        /// Builds all series in dependency order and returns the drawable ones. Each statement
        /// yields a complete series over all bars, so later lines can compare, shift and combine
        /// earlier ones. Because Total is reassigned partway down, the position of each line that
        /// reads Total decides which of its two meanings it gets.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first. Every price series used below (H, L, C, OPEN, CLOSE, STOCK) is read
            // only after this assignment.
            this.DataProvider = DP;
            // Averages the typical price (H+L+C)/3 over BBN bars, then shifts it one bar with REF.
            // So the value on bar t averages bars t-BBN to t-1 and leaves out the current bar.
            // With BBN 3 and typical prices 10, 11 and 12 on the three prior bars, M is 11.
            FormulaData M = REF(MA((((this.H + this.L) 
                            + this.C) / 3), this.BBN), 1);
            M.Name = "MID";
            M.SetAttrs("Width3,ColorBlue");
            // The deviation is taken over the current bar's close window and is not shifted,
            // unlike M. So on a bar with a large move the bands widen at once, while their centre
            // still reflects only earlier bars.
            FormulaData HL = (M + (this.PZ1 * STDP(this.CLOSE, this.BBN)));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            // LL mirrors HL below M, so the inner pair is symmetric around the lagged midline on
            // every bar.
            FormulaData LL = (M - (this.PZ1 * STDP(this.CLOSE, this.BBN)));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // The outer pair uses the same construction with PZ2. The deviation is recomputed for
            // each band from the same inputs, so all four bands share one deviation value per bar.
            FormulaData HL2 = (M + (this.PZ2 * STDP(this.CLOSE, this.BBN)));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = (M - (this.PZ2 * STDP(this.CLOSE, this.BBN)));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // The five band series are still returned at the end; these calls only switch off
            // their text.
            base.SETTEXTVISIBLE(M, false);
            base.SETTEXTVISIBLE(HL, false);
            base.SETTEXTVISIBLE(LL, false);
            base.SETTEXTVISIBLE(HL2, false);
            base.SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars, with the current
            // bar included. Highs peaking at 110 and lows bottoming at 100 over the last 9 bars
            // give 105.
            FormulaData Tenkan = ((HHV(this.H, this.TENKANPERIOD) + LLV(this.L, this.TENKANPERIOD)) 
                        / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars. When KIJUNPERIOD is the longer window, its HHV
            // can only be higher and its LLV only lower, so Kijun's range contains Tenkan's.
            FormulaData Kijun = ((HHV(this.H, this.KIJUNPERIOD) + LLV(this.L, this.KIJUNPERIOD)) 
                        / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            FormulaData Chikou = IF((this.CHIKOU_PLT == 0), double.NaN, REF(this.C, -1 * this.KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Averages Tenkan and Kijun, then shifts the result by KIJUNPERIOD bars with REF. At
            // the default, bar t carries the value computed on bar t-26, so this line reacts to
            // price 26 bars late.
            FormulaData SenkouA = REF(((Tenkan + Kijun) 
                            / 2), this.KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the highest high and lowest low over twice KIJUNPERIOD bars, shifted by
            // KIJUNPERIOD. At the default, bar t uses the 52-bar range ending on bar t-26.
            FormulaData SenkouB = REF(((HHV(this.H, 2 * this.KIJUNPERIOD) + LLV(this.L, 2 * this.KIJUNPERIOD)) 
                            / 2), this.KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Per-bar lower and upper of Tenkan and Kijun, used only by mode 23. When Tenkan
            // equals Kijun, the two bounds coincide and that mode's in-between zone cannot hold.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // The five ordering inputs: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun, SMA4 SenkouA
            // and SMA5 SenkouB. None is a simple moving average despite the names. The score below
            // reads only their relative order, never their distances.
            FormulaData SMA1 = this.CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = ((Tenkan.Clone()));
            SMA2.Name = "SMA2";
            FormulaData SMA3 = ((Kijun.Clone()));
            SMA3.Name = "SMA3";
            FormulaData SMA4 = ((SenkouA.Clone()));
            SMA4.Name = "SMA4";
            FormulaData SMA5 = ((SenkouB.Clone()));
            SMA5.Name = "SMA5";
            // P10 is the one pattern with each input strictly above the next. Every Con term below
            // has the same shape: four strict comparisons joined with & that together fix a full
            // order of all five inputs, paired with a weight. If any two inputs are equal, every
            // chain fails, because all comparisons are strict.
            FormulaData P10 = IF(((((SMA1 > SMA2) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA5)), 10, 0);
            P10.Name = "P10";
            // The nine-point group holds exactly the four orders one adjacent swap away from P10.
            // Con9A swaps SenkouA and SenkouB, Con9B swaps Tenkan and Kijun, Con9C swaps the close
            // and Tenkan, and Con9D swaps Kijun and SenkouA.
            FormulaData Con9A = IF(((((SMA1 > SMA2) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA4)), 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(((((SMA1 > SMA3) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA5)), 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(((((SMA2 > SMA1) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA5)), 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(((((SMA1 > SMA2) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA5)), 9, 0);
            Con9D.Name = "Con9D";
            // Two different strict orders of the same five values cannot both hold, and the
            // patterns within this group are all distinct. So on any bar at most one Con9 is
            // non-zero and P9 is either 9 or 0. The same holds for every group sum below.
            FormulaData P9 = (((Con9A + Con9B) 
                        + Con9C) 
                        + Con9D);
            P9.Name = "P9";
            // The eight-point group holds the three orders made by two non-overlapping adjacent
            // swaps: Tenkan/Kijun with SenkouA/SenkouB, close/Tenkan with the Senkou pair, and
            // close/Tenkan with Kijun/SenkouA. Close 105, Kijun 104, Tenkan 103, SenkouB 102 and
            // SenkouA 101 satisfy Con8A.
            FormulaData Con8A = IF(((((SMA1 > SMA3) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA4)), 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(((((SMA2 > SMA1) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA4)), 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(((((SMA2 > SMA1) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA5)), 8, 0);
            Con8C.Name = "Con8C";
            FormulaData P8 = ((Con8A + Con8B) 
                        + Con8C);
            P8.Name = "P8";
            // The seven-point group holds the six orders where a single input jumps two places
            // past its neighbours, as in Con7A with SenkouB moved ahead of Kijun and SenkouA.
            // These and the P8 orders are the nine orders with exactly two pairs out of P10's
            // order. The double swaps score 8 and the jumps score 7.
            FormulaData Con7A = IF(((((SMA1 > SMA2) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA4)), 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(((((SMA2 > SMA3) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA5)), 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(((((SMA3 > SMA1) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA5)), 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(((((SMA1 > SMA2) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA3)), 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(((((SMA1 > SMA3) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA5)), 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(((((SMA1 > SMA4) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA5)), 7, 0);
            Con7F.Name = "Con7F";
            FormulaData P7 = (((((Con7A + Con7B) 
                            + Con7C) 
                            + Con7D) 
                            + Con7E) 
                        + Con7F);
            P7.Name = "P7";
            // Each P6 pattern has exactly three input pairs out of P10's order, for example Con6A:
            // Tenkan above close, and SenkouB above both Kijun and SenkouA. The other three-pair
            // orders fall in P5 and P4.
            FormulaData Con6A = IF(((((SMA2 > SMA1) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA4)), 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(((((SMA2 > SMA3) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA4)), 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(((((SMA3 > SMA1) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA4)), 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(((((SMA3 > SMA2) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA5)), 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(((((SMA1 > SMA2) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA3)), 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(((((SMA1 > SMA4) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA5)), 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(((((SMA2 > SMA1) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA3)), 6, 0);
            Con6G.Name = "Con6G";
            FormulaData P6 = ((((((Con6A + Con6B) 
                            + Con6C) 
                            + Con6D) 
                            + Con6E) 
                            + Con6F) 
                        + Con6G);
            P6.Name = "P6";
            // P5 mixes orders with three and four out-of-order pairs. So the weight is set per
            // pattern and does not follow the count of swapped pairs.
            FormulaData Con5A = IF(((((SMA1 > SMA3) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA4)), 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(((((SMA3 > SMA2) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA4)), 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(((((SMA2 > SMA1) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA3)), 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(((((SMA3 > SMA1) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA5)), 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(((((SMA1 > SMA4) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA3)), 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(((((SMA2 > SMA4) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA5)), 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = (((((Con5A + Con5B) 
                            + Con5C) 
                            + Con5D) 
                            + Con5E) 
                        + Con5F);
            P5.Name = "P5";
            // Each P4 pattern moves one input three places: SenkouB up to second, Tenkan down to
            // last, the close down to fourth, or SenkouA up to first. Con4A holds for close 105,
            // SenkouB 104, Tenkan 103, Kijun 102 and SenkouA 101.
            FormulaData Con4A = IF(((((SMA1 > SMA5) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA4)), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(((((SMA1 > SMA3) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA2)), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(((((SMA2 > SMA3) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA5)), 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(((((SMA4 > SMA1) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA5)), 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = (((Con4A + Con4B) 
                        + Con4C) 
                        + Con4D);
            P4.Name = "P4";
            // From here to P1 the positive groups cover orders further from P10. The three- and
            // one-point groups hold ten patterns each and the two-point group six. Every term
            // keeps the same four-comparison shape, so adding a pattern means adding one strict
            // chain and its weight to the matching sum.
            FormulaData Con3A = IF(((((SMA1 > SMA5) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA4)), 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(((((SMA3 > SMA1) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA4)), 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(((((SMA1 > SMA5) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA3)), 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(((((SMA1 > SMA3) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA2)), 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(((((SMA3 > SMA2) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA5)), 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(((((SMA1 > SMA4) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA2)), 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(((((SMA2 > SMA4) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA3)), 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(((((SMA2 > SMA4) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA5)), 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(((((SMA4 > SMA1) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA5)), 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(((((SMA4 > SMA2) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA5)), 3, 0);
            Con3J.Name = "Con3J";
            FormulaData P3 = (((((((((Con3A + Con3B) 
                            + Con3C) 
                            + Con3D) 
                            + Con3E) 
                            + Con3F) 
                            + Con3G) 
                            + Con3H) 
                            + Con3I) 
                        + Con3J);
            P3.Name = "P3";
            FormulaData Con2A = IF(((((SMA2 > SMA5) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA4)), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(((((SMA2 > SMA3) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA4)), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(((((SMA3 > SMA1) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA2)), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(((((SMA1 > SMA4) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA3)), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(((((SMA3 > SMA4) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA5)), 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(((((SMA4 > SMA1) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA3)), 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = (((((Con2A + Con2B) 
                            + Con2C) 
                            + Con2D) 
                            + Con2E) 
                        + Con2F);
            P2.Name = "P2";
            // P1 is the smallest positive weight. Orders in it already have SenkouB or SenkouA
            // above the close, or Kijun leading, as in Con1A: Kijun over Tenkan over SenkouB over
            // close over SenkouA.
            FormulaData Con1A = IF(((((SMA3 > SMA2) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA4)), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(((((SMA1 > SMA5) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA2)), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(((((SMA2 > SMA5) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA3)), 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(((((SMA3 > SMA1) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA2)), 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(((((SMA1 > SMA5) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA3)), 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(((((SMA1 > SMA4) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA2)), 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(((((SMA3 > SMA4) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA5)), 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(((((SMA4 > SMA2) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA3)), 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(((((SMA4 > SMA2) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA5)), 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(((((SMA4 > SMA3) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA5)), 1, 0);
            Con1J.Name = "Con1J";
            FormulaData P1 = (((((((((Con1A + Con1B) 
                            + Con1C) 
                            + Con1D) 
                            + Con1E) 
                            + Con1F) 
                            + Con1G) 
                            + Con1H) 
                            + Con1I) 
                        + Con1J);
            P1.Name = "P1";
            // The negative groups mirror the positive ones: reversing any listed positive order
            // gives a listed order with the opposite weight. Con9A's reverse is ConM9D and P10's
            // is M10, and each M group holds as many patterns as its P group. ConM1A, the reverse
            // of Con1I, holds for SenkouB 105, close 104, Kijun 103, Tenkan 102, SenkouA 101.
            FormulaData ConM1A = IF(((((SMA5 > SMA1) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA4)), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(((((SMA5 > SMA2) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA4)), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(((((SMA3 > SMA5) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA4)), -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(((((SMA5 > SMA1) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA3)), -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(((((SMA2 > SMA3) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA1)), -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(((((SMA3 > SMA2) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA1)), -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(((((SMA2 > SMA4) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA3)), -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(((((SMA2 > SMA4) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA1)), -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(((((SMA3 > SMA4) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA2)), -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(((((SMA4 > SMA1) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA3)), -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = (((((((((ConM1A + ConM1B) 
                            + ConM1C) 
                            + ConM1D) 
                            + ConM1E) 
                            + ConM1F) 
                            + ConM1G) 
                            + ConM1H) 
                            + ConM1I) 
                        + ConM1J);
            M1.Name = "M1";
            // Same construction as M1 at weight -2. Each ConM2 term is the reverse of one Con2
            // term, for example ConM2A of Con2D.
            FormulaData ConM2A = IF(((((SMA5 > SMA2) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA3)), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(((((SMA3 > SMA5) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA4)), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(((((SMA3 > SMA2) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA1)), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(((((SMA2 > SMA5) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA3)), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(((((SMA4 > SMA1) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA2)), -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(((((SMA4 > SMA3) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA5)) 
                            & (SMA5 > SMA2)), -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = (((((ConM2A + ConM2B) 
                            + ConM2C) 
                            + ConM2D) 
                            + ConM2E) 
                        + ConM2F);
            M2.Name = "M2";
            // Weight -3 group, ten patterns, each the reverse of one Con3 term. ConM3A, with
            // SenkouB on top and SenkouA at the bottom, reverses Con3I.
            FormulaData ConM3A = IF(((((SMA5 > SMA2) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA4)), -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(((((SMA5 > SMA3) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA4)), -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(((((SMA5 > SMA1) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA2)), -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(((((SMA2 > SMA5) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA1)), -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(((((SMA3 > SMA5) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA2)), -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(((((SMA5 > SMA1) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA3)), -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(((((SMA2 > SMA4) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA1)), -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(((((SMA3 > SMA4) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA1)), -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(((((SMA4 > SMA2) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA3)), -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(((((SMA4 > SMA2) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA1)), -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = (((((((((ConM3A + ConM3B) 
                            + ConM3C) 
                            + ConM3D) 
                            + ConM3E) 
                            + ConM3F) 
                            + ConM3G) 
                            + ConM3H) 
                            + ConM3I) 
                        + ConM3J);
            M3.Name = "M3";
            // Weight -4 group: the four orders where one input moves three places against the
            // fully reversed order, the reverse of the P4 patterns.
            FormulaData ConM4A = IF(((((SMA5 > SMA3) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA4)), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(((((SMA5 > SMA1) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA2)), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(((((SMA2 > SMA5) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA1)), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(((((SMA4 > SMA3) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA1)), -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = (((ConM4A + ConM4B) 
                        + ConM4C) 
                        + ConM4D);
            M4.Name = "M4";
            FormulaData ConM5A = IF(((((SMA5 > SMA3) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA4)) 
                            & (SMA4 > SMA2)), -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(((((SMA3 > SMA5) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA1)), -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(((((SMA5 > SMA2) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA3)), -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(((((SMA3 > SMA4) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA2)), -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(((((SMA4 > SMA5) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA3)), -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(((((SMA4 > SMA2) 
                            & (SMA2 > SMA5)) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA1)), -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = (((((ConM5A + ConM5B) 
                            + ConM5C) 
                            + ConM5D) 
                            + ConM5E) 
                        + ConM5F);
            M5.Name = "M5";
            // Each ConM6 pattern has exactly three pairs still in P10's order, the mirror of P6's
            // three pairs out of order.
            FormulaData ConM6A = IF(((((SMA5 > SMA2) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA1)), -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(((((SMA3 > SMA5) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA2)), -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(((((SMA3 > SMA4) 
                            & (SMA4 > SMA5)) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA1)), -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(((((SMA5 > SMA4) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA2)) 
                            & (SMA2 > SMA3)), -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(((((SMA4 > SMA5) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA2)), -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(((((SMA4 > SMA3) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA1)) 
                            & (SMA1 > SMA2)), -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(((((SMA4 > SMA5) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA3)), -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ((((((ConM6A + ConM6B) 
                            + ConM6C) 
                            + ConM6D) 
                            + ConM6E) 
                        + ConM6F) 
                        + ConM6G);
            M6.Name = "M6";
            // Weight -7: one input jumps two places relative to the fully reversed order M10.
            // These are the reverses of the six Con7 jumps.
            FormulaData ConM7A = IF(((((SMA5 > SMA3) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA1)), -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(((((SMA5 > SMA2) 
                            & (SMA2 > SMA4)) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA1)), -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(((((SMA3 > SMA5) 
                            & (SMA5 > SMA4)) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA1)), -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(((((SMA5 > SMA4) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA3)) 
                            & (SMA3 > SMA2)), -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(((((SMA5 > SMA4) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA1)) 
                            & (SMA1 > SMA3)), -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(((((SMA4 > SMA3) 
                            & (SMA3 > SMA5)) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA1)), -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = (((((ConM7A + ConM7B) 
                            + ConM7C) 
                            + ConM7D) 
                            + ConM7E) 
                        + ConM7F);
            M7.Name = "M7";
            // Weight -8: two non-overlapping adjacent swaps away from M10, mirroring P8.
            FormulaData ConM8A = IF(((((SMA5 > SMA3) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA1)) 
                            & (SMA1 > SMA2)), -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(((((SMA4 > SMA5) 
                            & (SMA5 > SMA2)) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA1)), -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(((((SMA4 > SMA5) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA2)), -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ((ConM8A + ConM8B) 
                        + ConM8C);
            M8.Name = "M8";
            // Weight -9: one adjacent swap away from M10, for example ConM9A with SenkouA and
            // Kijun swapped.
            FormulaData ConM9A = IF(((((SMA5 > SMA3) 
                            & (SMA3 > SMA4)) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA1)), -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(((((SMA5 > SMA4) 
                            & (SMA4 > SMA2)) 
                            & (SMA2 > SMA3)) 
                            & (SMA3 > SMA1)), -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(((((SMA5 > SMA4) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA1)) 
                            & (SMA1 > SMA2)), -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(((((SMA4 > SMA5) 
                            & (SMA5 > SMA3)) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA1)), -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = (((ConM9A + ConM9B) 
                        + ConM9C) 
                        + ConM9D);
            M9.Name = "M9";
            // Fully reversed order: SenkouB above SenkouA above Kijun above Tenkan above the
            // close. It has no partner terms, so it is used directly as its own group value.
            FormulaData M10 = IF(((((SMA5 > SMA4) 
                            & (SMA4 > SMA3)) 
                            & (SMA3 > SMA2)) 
                            & (SMA2 > SMA1)), -10, 0);
            M10.Name = "M10";
            // Adds all twenty group values. The 114 listed orders are all distinct, so on any bar
            // at most one term fires and Total is that single weight, between -10 and 10. Six of
            // the 120 orders of five distinct values are in no group, and reversing any of them
            // gives another of the six. So those orders, and any tie between inputs, leave Total
            // at 0. Close 105, Tenkan 104, Kijun 103, SenkouA 101 and SenkouB 102 fire only Con9A,
            // so Total is 9.
            FormulaData Total = (((((((((((((((((((P10 + P9) 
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
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Averages the two-bar range over 20 bars. The two-bar range is the highest high of
            // the current and previous bar minus their lowest low, so bars with H/L of 105/100 and
            // 107/102 give a range of 7.
            FormulaData AVTR = MA((HHV(this.H, 2) - LLV(this.L, 2)), 20);
            AVTR.Name = "AVTR";
            // Deviation over 20 bars of the same two-bar range. It is never negative, which keeps
            // each ladder below in a fixed order.
            FormulaData SD = STD((HHV(this.H, 2) - LLV(this.L, 2)), 20);
            SD.Name = "SD";
            // BLV7 to BLV1 take the 20-bar HHV of H minus AVTR, plus an SD offset running from -3
            // for BLV7 up to +3 for BLV1. SD is never negative and HHV keeps order, so BLV1 ≥ BLV2
            // ≥ … ≥ BLV7 on every bar. With a highest high of 110, a steady AVTR of 4 and SD of 1,
            // BLV1 is 109, BLV4 106 and BLV7 103.
            FormulaData BLV7 = HHV(((this.H - AVTR) 
                            - (SD * 3)), 20);
            BLV7.Name = "BLV7";
            // BrV7 to BrV1 mirror them above the lows: the 20-bar LLV of L plus AVTR, with offsets
            // from +3 SD for BrV7 down to -3 SD for BrV1, so BrV7 ≥ … ≥ BrV1. With a lowest low of
            // 90, AVTR 4 and SD 1, BrV7 is 97, BrV4 94 and BrV1 91. The numbering runs the
            // opposite way to the BLV ladder, so Val7 is the bottom level on the high side and the
            // top level on the low side.
            FormulaData BrV7 = LLV(((this.L + AVTR) 
                            + (SD * 3)), 20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(((this.H - AVTR) 
                            - (SD * 2)), 20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(((this.L + AVTR) 
                            + (SD * 2)), 20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(((this.H - AVTR) 
                            - SD), 20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(((this.L + AVTR) 
                            + SD), 20);
            BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV((this.H - AVTR), 20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV((this.L + AVTR), 20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(((this.H - AVTR) 
                            + SD), 20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(((this.L + AVTR) 
                            - SD), 20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(((this.H - AVTR) 
                            + (SD * 2)), 20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(((this.L + AVTR) 
                            - (SD * 2)), 20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(((this.H - AVTR) 
                            + (SD * 3)), 20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(((this.L + AVTR) 
                            - (SD * 3)), 20);
            BrV1.Name = "BrV1";
            // Each Val level switches per bar between the two ladders on the sign of the ordering
            // score built above. A score of zero, which includes ties and the six unlisted orders,
            // takes the BLV side. With Total at 3 Val4 is BLV4, and with -2 it is BrV4. Total is
            // reassigned later, but these selections were already made from the ordering score.
            FormulaData Val7 = IF((Total >= 0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF((Total >= 0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF((Total >= 0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF((Total >= 0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF((Total >= 0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF((Total >= 0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF((Total >= 0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // Each FILLRGN shades between two adjacent levels, and the constant condition 1 fills
            // on every bar. BC7 covers Val1 to Val2 and so on down to BC2 over Val6 to Val7: six
            // bands between seven levels. When Total changes sign, the whole shaded ladder jumps
            // between the high-anchored and low-anchored sides.
            FormulaData BC7 = FILLRGN(1, Val1, Val2);
            BC7.SetAttrs("Brush#45FFD700");
            FormulaData BC6 = FILLRGN(1, Val2, Val3);
            BC6.SetAttrs("Brush#55ADFF2F");
            FormulaData BC5 = FILLRGN(1, Val3, Val4);
            BC5.SetAttrs("Brush#35008000");
            FormulaData BC4 = FILLRGN(1, Val4, Val5);
            BC4.SetAttrs("Brush#30FF0000");
            FormulaData BC3 = FILLRGN(1, Val5, Val6);
            BC3.SetAttrs("Brush#2000FFFF");
            FormulaData BC2 = FILLRGN(1, Val6, Val7);
            BC2.SetAttrs("Brush#30D3D3D3");
            base.SETTEXTVISIBLE(Val7, false);
            base.SETTEXTVISIBLE(Val6, false);
            base.SETTEXTVISIBLE(Val5, false);
            base.SETTEXTVISIBLE(Val4, false);
            base.SETTEXTVISIBLE(Val3, false);
            base.SETTEXTVISIBLE(Val2, false);
            base.SETTEXTVISIBLE(Val1, false);
            // Three-bar average of the typical price, shifted one bar, so bar t averages bars t-3
            // to t-1. Typical prices of 100, 102 and 104 on those bars give DD 102.
            FormulaData DD = REF(MA((((this.H 
                                    + this.L) 
                                    + this.C) 
                                    / 3), 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD shifted one more bar, so it averages bars t-4 to t-2. With a typical price of 98
            // on t-4 added to the example above, DD1 is 100 while DD is 102.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price average with the same one-bar shift as DD. It is drawn and
            // returned but takes part in no colouring condition.
            FormulaData WD = REF(MA((((this.H 
                                    + this.L) 
                                    + this.C) 
                                    / 3), 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower edges of the DD/DD1 ribbon. DALDARA mode 22
            // compares the close against them.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            base.SETTEXTVISIBLE(DD, false);
            base.SETTEXTVISIBLE(DD1, false);
            base.SETTEXTVISIBLE(WD, false);
            // BC1 shades the DD/DD1 ribbon while DD is above DD1, meaning the lagged three-bar
            // average rose on its last step; BC11 shades it while DD is below. On bars where DD
            // equals DD1 neither condition holds and the ribbon stays unshaded. In the example
            // above, DD 102 against DD1 100 picks BC1.
            FormulaData BC1 = FILLRGN((DD > DD1), DD, DD1);
            BC1.SetAttrs("Brush#5000FF00");
            FormulaData BC11 = FILLRGN((DD < DD1), DD, DD1);
            BC11.SetAttrs("Brush#80008000");
            // B1 to B20 are two-pole Butterworth filters of the open-close midpoint, with the
            // period of Bk equal to 5k, from 5 up to 100. A bar opening at 100 and closing at 104
            // feeds 102 into all twenty filters.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 5);
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 10);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 15);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 20);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 25);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 30);
            B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 35);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 40);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 45);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 50);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 55);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 60);
            B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 65);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 70);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 75);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 80);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 85);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 90);
            B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 95);
            B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE(((this.OPEN 
                                    + this.CLOSE) 
                                    / 2), 100);
            B20.Name = "B20";
            // Ak is 1 when filter Bk is at or above its value on the previous bar and 0 otherwise,
            // so a flat filter counts as rising. Modes 2 to 21 each test one Ak for exactly 0 or
            // 1.
            FormulaData A1 = IF((B1 >= REF(B1, 1)), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((B2 >= REF(B2, 1)), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((B3 >= REF(B3, 1)), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((B4 >= REF(B4, 1)), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((B5 >= REF(B5, 1)), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((B6 >= REF(B6, 1)), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((B7 >= REF(B7, 1)), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((B8 >= REF(B8, 1)), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((B9 >= REF(B9, 1)), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((B10 >= REF(B10, 1)), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((B11 >= REF(B11, 1)), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((B12 >= REF(B12, 1)), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((B13 >= REF(B13, 1)), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((B14 >= REF(B14, 1)), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((B15 >= REF(B15, 1)), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((B16 >= REF(B16, 1)), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((B17 >= REF(B17, 1)), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((B18 >= REF(B18, 1)), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((B19 >= REF(B19, 1)), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((B20 >= REF(B20, 1)), 1, 0);
            A20.Name = "A20";
            // Total now refers to a new series: the count of rising filters, from 0 when all
            // twenty fell to 20 when none did. Mode 1 below compares this count with its previous
            // bar, so a count of 14 yesterday and 12 today is a falling (weak) bar. The Val
            // selections above still hold the ordering score.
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
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup includes an unchanged close and closedown is strictly lower. Wherever both
            // closes exist, exactly one of the two holds, which splits every mode into an up-close
            // series and a down-close series.
            FormulaData Closeup = (this.CLOSE >= REF(this.CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData closedown = (this.CLOSE < REF(this.CLOSE, 1));
            closedown.Name = "CloseDn";
            // AA1 marks up-close bars where the selected trend test reads weak. In mode 1 the weak
            // test is the filter count falling. In modes 2 to 21, the filter A(DALDARA-1) must not be
            // rising; for example, DALDARA=2 follows the period-5 filter and DALDARA=21 the period-100
            // filter. DALDARA is compared for exact equality, so any value outside 1 to 21 leaves NaN
            // and the bar is not drawn here.
            FormulaData AA1 = IF((((this.DALDARA == 1) 
                                & (Total < REF(Total, 1))) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 2) 
                                & (A1 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 3) 
                                & (A2 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 4) 
                                & (A3 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 5) 
                                & (A4 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 6) 
                                & (A5 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 7) 
                                & (A6 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 8) 
                                & (A7 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 9) 
                                & (A8 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 10) 
                                & (A9 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 11) 
                                & (A10 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 12) 
                                & (A11 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 13) 
                                & (A12 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 14) 
                                & (A13 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 15) 
                                & (A14 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 16) 
                                & (A15 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 17) 
                                & (A16 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 18) 
                                & (A17 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 19) 
                                & (A18 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 20) 
                                & (A19 == 0)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 21) 
                                & (A20 == 0)) 
                                & Closeup), this.STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // Up-close series take a white brush and down-close series a brush in their own
            // colour. So the two series for one condition share an outline colour and differ in
            // fill.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same weak-side test as AA1, but for bars that closed below the previous close. In
            // mode 5, for example, a bar with A4 at 0 and a lower close lands here.
            FormulaData AA2 = IF((((this.DALDARA == 1) 
                                & (Total < REF(Total, 1))) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 2) 
                                & (A1 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 3) 
                                & (A2 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 4) 
                                & (A3 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 5) 
                                & (A4 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 6) 
                                & (A5 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 7) 
                                & (A6 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 8) 
                                & (A7 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 9) 
                                & (A8 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 10) 
                                & (A9 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 11) 
                                & (A10 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 12) 
                                & (A11 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 13) 
                                & (A12 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 14) 
                                & (A13 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 15) 
                                & (A14 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 16) 
                                & (A15 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 17) 
                                & (A16 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 18) 
                                & (A17 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 19) 
                                & (A18 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 20) 
                                & (A19 == 0)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 21) 
                                & (A20 == 0)) 
                                & closedown), this.STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Strong side for up-close bars. In mode 1 the filter count held or rose, and in modes
            // 2 to 21 the chosen filter is flat or rising. In modes 1 to 21 each bar with defined
            // inputs therefore falls in exactly one of AA1 to AA4. With DALDARA 5, A4 at 1 and a
            // higher close, the bar is drawn by AA3 in blue.
            FormulaData AA3 = IF((((this.DALDARA == 1) 
                                & (Total >= REF(Total, 1))) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 2) 
                                & (A1 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 3) 
                                & (A2 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 4) 
                                & (A3 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 5) 
                                & (A4 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 6) 
                                & (A5 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 7) 
                                & (A6 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 8) 
                                & (A7 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 9) 
                                & (A8 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 10) 
                                & (A9 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 11) 
                                & (A10 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 12) 
                                & (A11 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 13) 
                                & (A12 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 14) 
                                & (A13 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 15) 
                                & (A14 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 16) 
                                & (A15 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 17) 
                                & (A16 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 18) 
                                & (A17 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 19) 
                                & (A18 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 20) 
                                & (A19 == 1)) 
                                & Closeup), this.STOCK, IF((((this.DALDARA == 21) 
                                & (A20 == 1)) 
                                & Closeup), this.STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Strong side for down-close bars, completing the weak/strong by up/down split. Its
            // brush matches its blue outline.
            FormulaData AA4 = IF((((this.DALDARA == 1) 
                                & (Total >= REF(Total, 1))) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 2) 
                                & (A1 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 3) 
                                & (A2 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 4) 
                                & (A3 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 5) 
                                & (A4 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 6) 
                                & (A5 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 7) 
                                & (A6 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 8) 
                                & (A7 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 9) 
                                & (A8 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 10) 
                                & (A9 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 11) 
                                & (A10 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 12) 
                                & (A11 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 13) 
                                & (A12 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 14) 
                                & (A13 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 15) 
                                & (A14 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 16) 
                                & (A15 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 17) 
                                & (A16 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 18) 
                                & (A17 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 19) 
                                & (A18 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 20) 
                                & (A19 == 1)) 
                                & closedown), this.STOCK, IF((((this.DALDARA == 21) 
                                & (A20 == 1)) 
                                & closedown), this.STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 colours bars by the close against the DD/DD1 ribbon. Below PLmn is red, at
            // or above PLmx is blue, and inside (or on PLmn) is gold. A close exactly on PLmn,
            // below PLmx, is gold.
            FormulaData AA5 = IF((((this.DALDARA == 22) 
                                & (this.CLOSE < PLmn)) 
                                & Closeup), this.STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((((this.DALDARA == 22) 
                                & (this.CLOSE < PLmn)) 
                                & closedown), this.STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With DD 102 and DD1 100, PLmn is 100 and PLmx 102. A close of 99 is red, 100 or 101
            // is gold, and 102 or above lands here as blue. Both bounds come from bars before the
            // current one, so the current close is never part of them.
            FormulaData AA7 = IF((((this.DALDARA == 22) 
                                & (this.CLOSE >= PLmx)) 
                                & Closeup), this.STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((((this.DALDARA == 22) 
                                & (this.CLOSE >= PLmx)) 
                                & closedown), this.STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The upper inequality is strict, so when DD equals DD1 the inside band is empty.
            // Only the red or blue rules can then apply.
            FormulaData AA9 = IF((((this.DALDARA == 22) 
                                & ((this.CLOSE >= PLmn) 
                                & (this.CLOSE < PLmx))) 
                                & Closeup), this.STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((((this.DALDARA == 22) 
                                & ((this.CLOSE >= PLmn) 
                                & (this.CLOSE < PLmx))) 
                                & closedown), this.STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 applies the same three-zone rule against MnTK and MxTK, the lower and upper
            // of Tenkan and Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF((((this.DALDARA == 23) 
                                & (this.CLOSE < MnTK)) 
                                & Closeup), this.STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((((this.DALDARA == 23) 
                                & (this.CLOSE < MnTK)) 
                                & closedown), this.STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With Tenkan 105 and Kijun 103 on a bar, MnTK is 103 and MxTK 105. A close of 102 is
            // red, 103 or 104 is gold, and 105 or above lands here as blue. Unlike the mode 22
            // bounds, Tenkan and Kijun include the current bar's high and low.
            FormulaData AA13 = IF((((this.DALDARA == 23) 
                                & (this.CLOSE >= MxTK)) 
                                & Closeup), this.STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((((this.DALDARA == 23) 
                                & (this.CLOSE >= MxTK)) 
                                & closedown), this.STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((((this.DALDARA == 23) 
                                & ((this.CLOSE >= MnTK) 
                                & (this.CLOSE < MxTK))) 
                                & Closeup), this.STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((((this.DALDARA == 23) 
                                & ((this.CLOSE >= MnTK) 
                                & (this.CLOSE < MxTK))) 
                                & closedown), this.STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            base.SETTEXTVISIBLE(AA1, false);
            base.SETTEXTVISIBLE(AA2, false);
            base.SETTEXTVISIBLE(AA3, false);
            base.SETTEXTVISIBLE(AA4, false);
            base.SETTEXTVISIBLE(AA5, false);
            base.SETTEXTVISIBLE(AA6, false);
            base.SETTEXTVISIBLE(AA7, false);
            base.SETTEXTVISIBLE(AA8, false);
            base.SETTEXTVISIBLE(AA9, false);
            base.SETTEXTVISIBLE(AA10, false);
            base.SETTEXTVISIBLE(AA11, false);
            base.SETTEXTVISIBLE(AA12, false);
            base.SETTEXTVISIBLE(AA13, false);
            base.SETTEXTVISIBLE(AA14, false);
            base.SETTEXTVISIBLE(AA15, false);
            base.SETTEXTVISIBLE(AA16, false);
            // Only the series in this array are returned. Tenkan, Kijun, the Senkou lines, both
            // meanings of Total and the filters are computed in Run only to feed the conditions
            // above.
            return new FormulaPackage(new FormulaData[] {
                    M,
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
                    BC7,
                    BC6,
                    BC5,
                    BC4,
                    BC3,
                    BC2,
                    DD,
                    DD1,
                    WD,
                    BC1,
                    BC11,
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
        /// Display name for the indicator. It is a fixed string and does not depend on any
        /// parameter.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
