/*
 * Builds one chart overlay from a single price feed: a centre line with standard-deviation bands,
 * a fan of seven stop levels with shaded bands between them, a short-average cloud, and bar
 * colourings. Run computes everything in one top-down pass as FormulaData series, and later series
 * read earlier ones, so the order of the steps matters. A rank score from the close and four
 * Ichimoku-style lines decides whether the stop fan sits under the highs or above the lows. A
 * separate score from twenty Aroon readings drives most colouring modes. The DALDARA input picks
 * which colouring, if any, appears.
 */
namespace VALLATRO.HK {
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    /// <summary>
    /// Indicator with seven numeric inputs and one Run pass. The constructor registers the inputs,
    /// and Run turns them and the bars into drawn series. All state lives in the public fields, and
    /// Run only reads them.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Aroon_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase {
        
        /// <summary>
        /// Lookback for both the typical-price average and the STDP of the close. Both share this
        /// length, so changing it moves the centre line and also widens or narrows the bands.
        /// </summary>
        public double BBN;
        
        /// <summary>
        /// Inner band multiplier. HL and LL sit PZ1 deviations from Mid. With Mid 100, STDP 2 and
        /// PZ1 1, they land at 102 and 98.
        /// </summary>
        public double PZ1;
        
        /// <summary>
        /// Outer band multiplier, used the same way for HL2 and LL2. With the same numbers and PZ2
        /// 2, they land at 104 and 96, outside the inner pair while PZ2 exceeds PZ1.
        /// </summary>
        public double PZ2;
        
        /// <summary>
        /// Bar count for the Tenkan high/low midpoint. Tenkan also becomes SMA2 in the rank score
        /// and one side of MnTK and MxTK for DALDARA 23.
        /// </summary>
        public double TENKANPERIOD;
        
        /// <summary>
        /// Bar count for the Kijun midpoint, the shift applied to both Senkou lines, and half the
        /// SenkouB window. With 26, SenkouB spans 52 bars and both Senkou lines show values from 26
        /// bars back.
        /// </summary>
        public double KIJUNPERIOD;
        
        /// <summary>
        /// Only ever compared with 0. At 0 the Chikou series is NaN on every bar; any other value
        /// gives the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        
        /// <summary>
        /// Bar-colouring mode. Values 1 to 21 read the Aroon score or one Aroon flag, 22 reads the
        /// DD cloud, and 23 reads the Tenkan/Kijun pair.
        /// </summary>
        public double DALDARA;
        
        /// <summary>
        /// Only registers inputs. No series are built here, so nothing touches bar data until Run.
        /// </summary>
        public DALDARA_HK_OB20_Aroon_5_Thru_100_ICDevStop_BB60_PL_Dots() {
            // Every parameter is declared as Double. DALDARA is matched with exact == against the
            // whole numbers 1 to 23, so a fractional value or 0 matches no mode and no bar
            // colouring is drawn. TENKANPERIOD and KIJUNPERIOD are used directly as lookback
            // lengths.
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            // Only the value 0 turns the Chikou series off; anything else in this range leaves it
            // on.
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // The default of 2 colours bars by the Aroon(5) flag alone.
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }
        
        /// <summary>
        /// Builds every series for the current bars in one pass and packs the drawable ones. Values
        /// are whole series rather than single numbers: arithmetic and comparison operators work
        /// bar by bar, and IF picks a branch per bar. Nothing is kept between calls except the
        /// parameter fields.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP) {
            // Runs first. This assignment is the only use of DP in the method, and every later
            // line builds on price series.
            this.DataProvider = DP;
            // Centre line: the BBN-bar average of the typical price (high+low+close)/3, taken from
            // the previous bar by REF(...,1). The bands add the current bar's STDP to this lagged
            // centre. So after a sharp close, the width changes at once while the centre waits a
            // bar.
            FormulaData Mid = REF(MA((((H + L) 
                            + C) 
                            / 3), BBN), 1);
            Mid.Name = "MID";
            // The split literal joins into one comma list of width and colour.
            Mid.SetAttrs("Width3," +
                    "ColorBlue");
            // Upper inner band. Each band recomputes STDP(CLOSE, BBN) with the same inputs, so the
            // pairs are symmetric: HL minus Mid equals Mid minus LL on every bar.
            FormulaData HL = (Mid + (PZ1 * STDP(CLOSE, BBN)));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = (Mid - (PZ1 * STDP(CLOSE, BBN)));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // Outer pair, PZ2 deviations from the same lagged centre.
            FormulaData HL2 = (Mid + (PZ2 * STDP(CLOSE, BBN)));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = (Mid - (PZ2 * STDP(CLOSE, BBN)));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Turns off text output for the five band lines. They still draw with the width and
            // colour set above.
            SETTEXTVISIBLE(Mid, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a
            // highest high of 110 and a lowest low of 100 in the window give 105.
            FormulaData Tenkan = ((HHV(H, TENKANPERIOD) 
                        + LLV(L, TENKANPERIOD)) 
                        / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars. With the defaults of 26 against 9, the window
            // is longer, so Kijun changes less often than Tenkan.
            FormulaData Kijun = ((HHV(H, KIJUNPERIOD) 
                        + LLV(L, KIJUNPERIOD)) 
                        / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The IF test is the same on every bar, so the series is either all NaN or REF of the
            // close with the negated Kijun length. That offset has the opposite sign to the Senkou
            // shifts below.
            FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun, then REF by KIJUNPERIOD, so each bar shows the value
            // from KIJUNPERIOD bars earlier. Example with 26: Tenkan 105 and Kijun 101 on one bar
            // appear as 103 twenty-six bars later.
            FormulaData SenkouA = REF(((Tenkan 
                            + Kijun) 
                            / 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // High/low midpoint over twice the Kijun length, shifted by the same KIJUNPERIOD as
            // SenkouA so the two lines line up in time.
            FormulaData SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) 
                            + LLV(L, (2 * KIJUNPERIOD))) 
                            / 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Lower and upper of Tenkan and Kijun on each bar. DALDARA 23 colours against these,
            // so the order of the two lines does not matter there.
            FormulaData MnTK = MIN(new FormulaData[] {
                        Tenkan,
                        Kijun});
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] {
                        Tenkan,
                        Kijun});
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // Rank inputs: SMA1 is the close, and SMA2 to SMA5 are clones of Tenkan, Kijun,
            // SenkouA and SenkouB. Each Con term below tests one strict descending order of these
            // five. Because a strict chain needs all five values distinct, any tie makes every
            // term 0.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = ((Tenkan.Clone()));
            SMA2.Name = "SMA2";
            FormulaData SMA3 = ((Kijun.Clone()));
            SMA3.Name = "SMA3";
            FormulaData SMA4 = ((SenkouA.Clone()));
            SMA4.Name = "SMA4";
            FormulaData SMA5 = ((SenkouB.Clone()));
            SMA5.Name = "SMA5";
            // Scores 10 when the order is close, Tenkan, Kijun, SenkouA, SenkouB from top to
            // bottom. Example: 105, 103, 101, 99, 97 matches only this term among all the ones
            // below, so the rank Total becomes 10.
            FormulaData P10 = IF(((((SMA1 > SMA2) 
                                & (SMA2 > SMA3)) 
                                & (SMA3 > SMA4)) 
                                & (SMA4 > SMA5)), 10, 0);
            P10.Name = "P10";
            // One swap from the top order: SenkouB above SenkouA. Example: close 105, Tenkan 103,
            // Kijun 101, SenkouA 97 and SenkouB 99 give 9.
            FormulaData Con9A = IF(((((SMA1 > SMA2) 
                                & (SMA2 > SMA3)) 
                                & (SMA3 > SMA5)) 
                                & (SMA5 > SMA4)), 9, 0);
            Con9A.Name = "Con9A";
            // Kijun above Tenkan, with the other three in top order.
            FormulaData Con9B = IF(((((SMA1 > SMA3) 
                                & (SMA3 > SMA2)) 
                                & (SMA2 > SMA4)) 
                                & (SMA4 > SMA5)), 9, 0);
            Con9B.Name = "Con9B";
            // Close under Tenkan but still above Kijun. Example: close 102, Tenkan 103, Kijun 101,
            // SenkouA 99 and SenkouB 97 give 9 here.
            FormulaData Con9C = IF(((((SMA2 > SMA1) 
                                & (SMA1 > SMA3)) 
                                & (SMA3 > SMA4)) 
                                & (SMA4 > SMA5)), 9, 0);
            Con9C.Name = "Con9C";
            // SenkouA above Kijun, with the rest in top order.
            FormulaData Con9D = IF(((((SMA1 > SMA2) 
                                & (SMA2 > SMA4)) 
                                & (SMA4 > SMA3)) 
                                & (SMA3 > SMA5)), 9, 0);
            Con9D.Name = "Con9D";
            // Adds the four 9 terms. Their four orders are distinct and only one strict order
            // holds on a bar, so P9 is 0 or 9.
            FormulaData P9 = (((Con9A + Con9B) 
                        + Con9C) 
                        + Con9D);
            P9.Name = "P9";
            // Kijun above Tenkan and SenkouB above SenkouA together. Example: close 105, Kijun
            // 103, Tenkan 101, SenkouB 99 and SenkouA 97 give 8.
            FormulaData Con8A = IF(((((SMA1 > SMA3) 
                                & (SMA3 > SMA2)) 
                                & (SMA2 > SMA5)) 
                                & (SMA5 > SMA4)), 8, 0);
            Con8A.Name = "Con8A";
            // Close under Tenkan and SenkouB above SenkouA.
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
            // The three 8 orders are distinct, so P8 is 0 or 8.
            FormulaData P8 = ((Con8A + Con8B) 
                        + Con8C);
            P8.Name = "P8";
            // SenkouB sits between Tenkan and Kijun. Example: close 105, Tenkan 103, SenkouB 102,
            // Kijun 101 and SenkouA 99 give 7.
            FormulaData Con7A = IF(((((SMA1 > SMA2) 
                                & (SMA2 > SMA5)) 
                                & (SMA5 > SMA3)) 
                                & (SMA3 > SMA4)), 7, 0);
            Con7A.Name = "Con7A";
            // Tenkan and Kijun both above the close, with the close still above both Senkou lines.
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
            // The six 7 orders are distinct, so P7 is 0 or 7.
            FormulaData P7 = (((((Con7A + Con7B) 
                            + Con7C) 
                            + Con7D) 
                            + Con7E) 
                            + Con7F);
            P7.Name = "P7";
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
            // Kijun on top, then Tenkan, then the close, with the Senkou lines below in their
            // usual order.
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
            // The seven 6 orders are distinct, so P6 is 0 or 6.
            FormulaData P6 = ((((((Con6A + Con6B) 
                            + Con6C) 
                            + Con6D) 
                            + Con6E) 
                            + Con6F) 
                            + Con6G);
            P6.Name = "P6";
            // Close on top, then Kijun, SenkouB, Tenkan and SenkouA.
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
            // The six 5 orders are distinct, so P5 is 0 or 5.
            FormulaData P5 = (((((Con5A + Con5B) 
                            + Con5C) 
                            + Con5D) 
                            + Con5E) 
                            + Con5F);
            P5.Name = "P5";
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
            // SenkouA on top, then close, Tenkan, Kijun and SenkouB.
            FormulaData Con4D = IF(((((SMA4 > SMA1) 
                                & (SMA1 > SMA2)) 
                                & (SMA2 > SMA3)) 
                                & (SMA3 > SMA5)), 4, 0);
            Con4D.Name = "Con4D";
            // The four 4 orders are distinct, so P4 is 0 or 4.
            FormulaData P4 = (((Con4A + Con4B) 
                        + Con4C) 
                        + Con4D);
            P4.Name = "P4";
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
            // The ten 3 orders are distinct, so P3 is 0 or 3.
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
            // The six 2 orders are distinct, so P2 is 0 or 2.
            FormulaData P2 = (((((Con2A + Con2B) 
                            + Con2C) 
                            + Con2D) 
                            + Con2E) 
                            + Con2F);
            P2.Name = "P2";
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
            // The ten 1 orders are distinct, so P1 is 0 or 1.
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
            // Negative levels start here. This term has SenkouB on top, then close, Kijun, Tenkan
            // and SenkouA, and adds -1.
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
            // The ten -1 orders are distinct, so M1 is 0 or -1.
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
            // The six -2 orders are distinct, so M2 is 0 or -2.
            FormulaData M2 = (((((ConM2A + ConM2B) 
                            + ConM2C) 
                            + ConM2D) 
                            + ConM2E) 
                            + ConM2F);
            M2.Name = "M2";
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
            // The ten -3 orders are distinct, so M3 is 0 or -3.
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
            // The four -4 orders are distinct, so M4 is 0 or -4.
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
            // The six -5 orders are distinct, so M5 is 0 or -5.
            FormulaData M5 = (((((ConM5A + ConM5B) 
                            + ConM5C) 
                            + ConM5D) 
                            + ConM5E) 
                            + ConM5F);
            M5.Name = "M5";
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
            // The seven -6 orders are distinct, so M6 is 0 or -6.
            FormulaData M6 = ((((((ConM6A + ConM6B) 
                            + ConM6C) 
                            + ConM6D) 
                            + ConM6E) 
                            + ConM6F) 
                            + ConM6G);
            M6.Name = "M6";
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
            // The six -7 orders are distinct, so M7 is 0 or -7.
            FormulaData M7 = (((((ConM7A + ConM7B) 
                            + ConM7C) 
                            + ConM7D) 
                            + ConM7E) 
                            + ConM7F);
            M7.Name = "M7";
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
            // The three -8 orders are distinct, so M8 is 0 or -8.
            FormulaData M8 = ((ConM8A + ConM8B) 
                        + ConM8C);
            M8.Name = "M8";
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
            // The four -9 orders are distinct, so M9 is 0 or -9.
            FormulaData M9 = (((ConM9A + ConM9B) 
                        + ConM9C) 
                        + ConM9D);
            M9.Name = "M9";
            // The exact reverse of the top order: SenkouB on top and the close at the bottom.
            // Example: 97, 99, 101, 103, 105 for close through SenkouB matches only this term and
            // gives -10.
            FormulaData ConM10 = IF(((((SMA5 > SMA4) 
                                & (SMA4 > SMA3)) 
                                & (SMA3 > SMA2)) 
                                & (SMA2 > SMA1)), -10, 0);
            ConM10.Name = "M10";
            // Rank Total: the sum of every level. When any two of the five inputs are equal, every
            // term is 0 and Total is 0. The Val choices below treat 0 as the bullish side.
            FormulaData Total = (((((((((((((((((((P10 + P9) 
                                            + P8) 
                                            + P7) 
                                            + P6) 
                                            + P5) 
                                            + P4) 
                                            + P3) 
                                            + P2) 
                                            + P1) 
                                            + ConM10) 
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
            // Rank Total one bar back, named and styled as its own line.
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Mean over 20 bars of the two-bar range, meaning the highest high minus the lowest
            // low across the current and previous bar. Example: highs 110 and 108 with lows 104
            // and 105 give a range of 6 for that bar.
            FormulaData AveTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
            AveTR.Name = "AVTR";
            // Spread of that same two-bar range over 20 bars. The stop levels below step by whole
            // multiples of it.
            FormulaData SD = STD((HHV(H, 2) 
                            - LLV(L, 2)), 20);
            SD.Name = "SD";
            // Long-side levels are the highest value over 20 bars of the high minus AveTR plus k
            // times SD, with k running from +3 for BLV1 down to -3 for BLV7. Example: high 110,
            // AveTR 4 and SD 1 give raw values 109 down to 103 for BLV1 to BLV7 before the 20-bar
            // maximum. SD is never negative, so BLV1 is at least BLV2, and so on down to BLV7.
            FormulaData BLV7 = HHV(((H - AveTR) 
                            - (3 * SD)), 20);
            BLV7.Name = "BLV7";
            // Short-side mirror: the lowest value over 20 bars of the low plus AveTR minus k times
            // SD. Example: low 100, AveTR 4 and SD 1 give raw values 101 for BrV1 up to 107 for
            // BrV7, so BrV1 is the lowest.
            FormulaData BrV7 = LLV(((L + AveTR) 
                            + (3 * SD)), 20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(((H - AveTR) 
                            - (2 * SD)), 20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(((L + AveTR) 
                            + (2 * SD)), 20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(((H - AveTR) - SD), 20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(((L + AveTR) + SD), 20);
            BrV5.Name = "BrV5";
            // k of 0 gives the middle pair of the seven, high minus AveTR and low plus AveTR.
            FormulaData BLV4 = HHV((H - AveTR), 20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV((L + AveTR), 20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(((H - AveTR) + SD), 20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(((L + AveTR) - SD), 20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(((H - AveTR) 
                            + (2 * SD)), 20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(((L + AveTR) 
                            - (2 * SD)), 20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(((H - AveTR) 
                            + (3 * SD)), 20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(((L + AveTR) 
                            - (3 * SD)), 20);
            BrV1.Name = "BrV1";
            // Each Val picks per bar from the rank Total. A Total of 0 or more takes the long-side
            // level under the highs, and a negative Total takes the short-side level above the
            // lows. The whole fan jumps from below price to above it on the bar where the rank
            // Total turns negative.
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
            // Six fills, one between each pair of neighbouring Val lines from Val1/Val2 to
            // Val6/Val7, each with its own brush. The first argument is the constant 1, not a
            // per-bar comparison as in the DD cloud fills further down.
            FormulaData Value1 = FILLRGN(1, Val1, Val2);
            Value1.SetAttrs("Brush#45FFD700");
            FormulaData Value2 = FILLRGN(1, Val2, Val3);
            Value2.SetAttrs("Brush#55ADFF2F");
            FormulaData Value3 = FILLRGN(1, Val3, Val4);
            Value3.SetAttrs("Brush#35008000");
            FormulaData Value4 = FILLRGN(1, Val4, Val5);
            Value4.SetAttrs("Brush#30FF0000");
            FormulaData Value5 = FILLRGN(1, Val5, Val6);
            Value5.SetAttrs("Brush#2000FFFF");
            FormulaData Value6 = FILLRGN(1, Val6, Val7);
            Value6.SetAttrs("Brush#30D3D3D3");
            // Text output off for the seven Val lines; the lines and their fills still draw.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // Fast line: the 3-bar average of the typical price, taken from the previous bar.
            // Example: typical prices of 100, 102 and 104 on the three bars before the current one
            // give 102.
            FormulaData DD00 = REF(MA((((H + L) 
                            + C) 
                            / 3), 3), 1);
            DD00.Name = "DD";
            DD00.SetAttrs("Width2," +
                    "ColorDarkGreen");
            // DD00 one more bar back, so DD00 against DD01 compares the last two values of the
            // fast average. Example: DD00 at 102 now and 101 a bar ago makes DD01 101 and the
            // cloud rising.
            FormulaData DD01 = REF(DD00, 1);
            DD01.Name = "DD1";
            DD01.SetAttrs("Width2," +
                    "ColorDarkGreen");
            // Slower 15-bar version of the same typical-price average, on the same one-bar lag and
            // drawn as its own line.
            FormulaData DD02 = REF(MA((((H + L) 
                            + C) 
                            / 3), 15), 1);
            DD02.Name = "WD";
            DD02.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower edges of the DD/DD1 cloud. DALDARA 22 colours bars
            // by where the close sits against them.
            FormulaData PLmx = MAX(new FormulaData[] {
                        DD00,
                        DD01});
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] {
                        DD00,
                        DD01});
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD00, false);
            SETTEXTVISIBLE(DD01, false);
            SETTEXTVISIBLE(DD02, false);
            // Fills between DD00 and DD01 on bars where DD00 is above; DnCloud covers bars where
            // it is below. On a bar where the two are equal, neither condition holds.
            FormulaData UpCloud = FILLRGN((DD00 > DD01), DD00, DD01);
            UpCloud.SetAttrs("Brush#5000FF00");
            FormulaData DnCloud = FILLRGN((DD00 < DD01), DD00, DD01);
            DnCloud.SetAttrs("Brush#80008000");
            // Each flag calls the Aroon formula by its text name, with the period in brackets, and
            // reads its UP and DOWN lines. The flag is 1 when UP minus DOWN is 0 or more, so a tie
            // counts as bullish. Periods step by 5 from 5 to 100, and the flag named An uses
            // period 5n.
            FormulaData onTest00000 = IF(((FML("Aroon(5)[UP]") - FML("Aroon(5)[DOWN]")) >= 0), 1, 0);
            onTest00000.Name = "A1";
            FormulaData onTest00010 = IF(((FML("Aroon(10)[UP]") - FML("Aroon(10)[DOWN]")) >= 0), 1, 0);
            onTest00010.Name = "A2";
            FormulaData onTest00020 = IF(((FML("Aroon(15)[UP]") - FML("Aroon(15)[DOWN]")) >= 0), 1, 0);
            onTest00020.Name = "A3";
            FormulaData onTest00030 = IF(((FML("Aroon(20)[UP]") - FML("Aroon(20)[DOWN]")) >= 0), 1, 0);
            onTest00030.Name = "A4";
            FormulaData onTest00040 = IF(((FML("Aroon(25)[UP]") - FML("Aroon(25)[DOWN]")) >= 0), 1, 0);
            onTest00040.Name = "A5";
            FormulaData onTest00050 = IF(((FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]")) >= 0), 1, 0);
            onTest00050.Name = "A6";
            FormulaData onTest00060 = IF(((FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]")) >= 0), 1, 0);
            onTest00060.Name = "A7";
            FormulaData onTest00070 = IF(((FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]")) >= 0), 1, 0);
            onTest00070.Name = "A8";
            FormulaData onTest00080 = IF(((FML("Aroon(45)[UP]") - FML("Aroon(45)[DOWN]")) >= 0), 1, 0);
            onTest00080.Name = "A9";
            FormulaData onTest00090 = IF(((FML("Aroon(50)[UP]") - FML("Aroon(50)[DOWN]")) >= 0), 1, 0);
            onTest00090.Name = "A10";
            FormulaData onTest00100 = IF(((FML("Aroon(55)[UP]") - FML("Aroon(55)[DOWN]")) >= 0), 1, 0);
            onTest00100.Name = "A11";
            FormulaData onTest00110 = IF(((FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]")) >= 0), 1, 0);
            onTest00110.Name = "A12";
            FormulaData onTest00120 = IF(((FML("Aroon(65)[UP]") - FML("Aroon(65)[DOWN]")) >= 0), 1, 0);
            onTest00120.Name = "A13";
            FormulaData onTest00130 = IF(((FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]")) >= 0), 1, 0);
            onTest00130.Name = "A14";
            FormulaData onTest00140 = IF(((FML("Aroon(75)[UP]") - FML("Aroon(75)[DOWN]")) >= 0), 1, 0);
            onTest00140.Name = "A15";
            FormulaData onTest00150 = IF(((FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]")) >= 0), 1, 0);
            onTest00150.Name = "A16";
            FormulaData onTest00160 = IF(((FML("Aroon(85)[UP]") - FML("Aroon(85)[DOWN]")) >= 0), 1, 0);
            onTest00160.Name = "A17";
            FormulaData onTest00170 = IF(((FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]")) >= 0), 1, 0);
            onTest00170.Name = "A18";
            FormulaData onTest00180 = IF(((FML("Aroon(95)[UP]") - FML("Aroon(95)[DOWN]")) >= 0), 1, 0);
            onTest00180.Name = "A19";
            FormulaData onTest00190 = IF(((FML("Aroon(100)[UP]") - FML("Aroon(100)[DOWN]")) >= 0), 1, 0);
            onTest00190.Name = "A20";
            // This line reassigns Total to the Aroon score. Val1 to Val7 were built above from the
            // rank Total, so the stop zones still follow the Tenkan/Kijun/Senkou ranking.
            // TotalAve, BS and the DALDARA 1 bar colouring use this Aroon Total. Each of the 20 flags
            // adds 5, so the range is 0 to 100. For example, 13 bullish flags give 65.
            Total = ((((((((((((((((((((onTest00000 + onTest00010) 
                                            + onTest00020) 
                                            + onTest00030) 
                                            + onTest00040) 
                                            + onTest00050) 
                                            + onTest00060) 
                                            + onTest00070) 
                                            + onTest00080) 
                                            + onTest00090) 
                                            + onTest00100) 
                                            + onTest00110) 
                                            + onTest00120) 
                                            + onTest00130) 
                                            + onTest00140) 
                                            + onTest00150) 
                                            + onTest00160) 
                                            + onTest00170) 
                                            + onTest00180) 
                                            + onTest00190) 
                        * 5);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Five-bar average of the Aroon Total. Example: scores of 60, 65, 70, 70 and 75
            // average 68.
            FormulaData TotalAve = MA(Total, 5);
            TotalAve.Name = "TotalA";
            TotalAve.SetAttrs("Width2,ColorRed");
            // Gives 1 when the Aroon Total rose from the previous bar, -1 when it fell, and 0 when
            // it is unchanged. Example: 65 after 60 gives 1.
            FormulaData BS = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0));
            BS.Name = "BSL";
            // An unchanged close counts as up because the test is >=. CloseDn uses a strict <, so
            // on any bar where both closes are numbers, exactly one of the two holds.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // This is one of four bar-colouring series for the Aroon modes. DALDARA 1 compares the
            // Aroon Total with the previous bar. DALDARA 2 to 21 each check one flag: DALDARA n reads the
            // flag for Aroon(5*(n-1)), so DALDARA 2 reads Aroon(5) and DALDARA 21 reads Aroon(100). AA1
            // covers a bearish reading with an up close. The four series AA1 to AA4 split on
            // bearish or bullish reading and on up or down close, so in these modes at most one of
            // them is non-NaN on a bar. Where it is NaN, nothing is drawn for that series.
            FormulaData AA1 = IF((((((((((((((((((((((((DALDARA == 1) 
                                & (Total < REF(Total, 1))) 
                                & Closeup) 
                                | (((DALDARA == 2) 
                                & (onTest00000 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 3) 
                                & (onTest00010 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 4) 
                                & (onTest00020 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 5) 
                                & (onTest00030 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 6) 
                                & (onTest00040 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 7) 
                                & (onTest00050 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 8) 
                                & (onTest00060 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 9) 
                                & (onTest00070 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 10) 
                                & (onTest00080 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 11) 
                                & (onTest00090 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 12) 
                                & (onTest00100 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 13) 
                                & (onTest00110 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 14) 
                                & (onTest00120 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 15) 
                                & (onTest00130 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 16) 
                                & (onTest00140 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 17) 
                                & (onTest00150 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 18) 
                                & (onTest00160 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 19) 
                                & (onTest00170 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 20) 
                                & (onTest00180 == 0)) 
                                & Closeup)) 
                                | (((DALDARA == 21) 
                                & (onTest00190 == 0)) 
                                & Closeup)), STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHWhite," +
                    "COLORDarkRed");
            // Bearish reading with a down close: the same mode tests as AA1, paired with CloseDn
            // and drawn with a filled dark red brush.
            FormulaData AA2 = IF((((((((((((((((((((((((DALDARA == 1) 
                                & (Total < REF(Total, 1))) 
                                & CloseDn) 
                                | (((DALDARA == 2) 
                                & (onTest00000 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 3) 
                                & (onTest00010 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 4) 
                                & (onTest00020 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 5) 
                                & (onTest00030 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 6) 
                                & (onTest00040 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 7) 
                                & (onTest00050 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 8) 
                                & (onTest00060 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 9) 
                                & (onTest00070 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 10) 
                                & (onTest00080 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 11) 
                                & (onTest00090 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 12) 
                                & (onTest00100 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 13) 
                                & (onTest00110 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 14) 
                                & (onTest00120 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 15) 
                                & (onTest00130 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 16) 
                                & (onTest00140 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 17) 
                                & (onTest00150 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 18) 
                                & (onTest00160 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 19) 
                                & (onTest00170 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 20) 
                                & (onTest00180 == 0)) 
                                & CloseDn)) 
                                | (((DALDARA == 21) 
                                & (onTest00190 == 0)) 
                                & CloseDn)), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHDarkRed," +
                    "COLORDarkRed");
            // Bullish side. In mode 1 the test is Total >= its previous value, so a flat Aroon
            // Total colours blue, not red. In modes 2 to 21 the chosen flag must equal 1. An up
            // close gets a white brush with blue colour.
            FormulaData AA3 = IF((((((((((((((((((((((((DALDARA == 1) 
                                & (Total >= REF(Total, 1))) 
                                & Closeup) 
                                | (((DALDARA == 2) 
                                & (onTest00000 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 3) 
                                & (onTest00010 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 4) 
                                & (onTest00020 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 5) 
                                & (onTest00030 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 6) 
                                & (onTest00040 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 7) 
                                & (onTest00050 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 8) 
                                & (onTest00060 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 9) 
                                & (onTest00070 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 10) 
                                & (onTest00080 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 11) 
                                & (onTest00090 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 12) 
                                & (onTest00100 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 13) 
                                & (onTest00110 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 14) 
                                & (onTest00120 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 15) 
                                & (onTest00130 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 16) 
                                & (onTest00140 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 17) 
                                & (onTest00150 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 18) 
                                & (onTest00160 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 19) 
                                & (onTest00170 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 20) 
                                & (onTest00180 == 1)) 
                                & Closeup)) 
                                | (((DALDARA == 21) 
                                & (onTest00190 == 1)) 
                                & Closeup)), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHWhite," +
                    "COLORBlue");
            // Bullish reading with a down close, drawn with a blue brush. Across AA1 to AA4 a
            // mode's bearish and bullish tests are complements, so on a bar where the reading and
            // both closes are numbers, exactly one of the four is drawn.
            FormulaData AA4 = IF((((((((((((((((((((((((DALDARA == 1) 
                                & (Total >= REF(Total, 1))) 
                                & CloseDn) 
                                | (((DALDARA == 2) 
                                & (onTest00000 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 3) 
                                & (onTest00010 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 4) 
                                & (onTest00020 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 5) 
                                & (onTest00030 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 6) 
                                & (onTest00040 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 7) 
                                & (onTest00050 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 8) 
                                & (onTest00060 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 9) 
                                & (onTest00070 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 10) 
                                & (onTest00080 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 11) 
                                & (onTest00090 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 12) 
                                & (onTest00100 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 13) 
                                & (onTest00110 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 14) 
                                & (onTest00120 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 15) 
                                & (onTest00130 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 16) 
                                & (onTest00140 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 17) 
                                & (onTest00150 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 18) 
                                & (onTest00160 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 19) 
                                & (onTest00170 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 20) 
                                & (onTest00180 == 1)) 
                                & CloseDn)) 
                                | (((DALDARA == 21) 
                                & (onTest00190 == 1)) 
                                & CloseDn)), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHBlue," +
                    "COLORBlue");
            // DALDARA 22 colours bars by the close against the DD/DD1 cloud. A close below PLmn is
            // red, a close at or above PLmx is blue, and a close inside the cloud (or on PLmn) is
            // gold. A white brush marks an up close and a filled brush a down close.
            FormulaData AA5 = IF((((DALDARA == 22) 
                        & (CLOSE < PLmn)) 
                        & Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHWhite," +
                    "COLORRed");
            FormulaData AA6 = IF((((DALDARA == 22) 
                        & (CLOSE < PLmn)) 
                        & CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHRed," +
                    "COLORRed");
            // Ties with PLmx land here. When DD00 equals DD01, PLmn and PLmx coincide, and the
            // gold test below (CLOSE >= PLmn and CLOSE < PLmx) cannot hold. Every close is then
            // either red or blue.
            FormulaData AA7 = IF((((DALDARA == 22) 
                        & (CLOSE >= PLmx)) 
                        & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHWhite," +
                    "COLORBlue");
            FormulaData AA8 = IF((((DALDARA == 22) 
                        & (CLOSE >= PLmx)) 
                        & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHBlue," +
                    "COLORBlue");
            // Gold band example: with PLmn 100 and PLmx 102, a close of 101 after 100 gives AA9. A
            // close of exactly 102 goes to AA7 instead.
            FormulaData AA9 = IF(((((DALDARA == 22) 
                        & (CLOSE >= PLmn)) 
                        & (CLOSE < PLmx)) 
                        & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHWhite," +
                    "COLORGold");
            FormulaData AA10 = IF(((((DALDARA == 22) 
                        & (CLOSE >= PLmn)) 
                        & (CLOSE < PLmx)) 
                        & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHGold," +
                    "COLORGold");
            // DALDARA 23 uses the same scheme against the Tenkan/Kijun pair. MnTK and MxTK are the
            // lower and upper of the two lines.
            FormulaData AA11 = IF((((DALDARA == 23) 
                        & (CLOSE < MnTK)) 
                        & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHWhite," +
                    "COLORRed");
            FormulaData AA12 = IF((((DALDARA == 23) 
                        & (CLOSE < MnTK)) 
                        & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHRed," +
                    "COLORRed");
            // Close at or above the higher of Tenkan and Kijun. Example: with Tenkan 103 and Kijun
            // 101, a close of 103 is blue, 102 falls in the gold AA15/AA16 range, and 100.5 is
            // red.
            FormulaData AA13 = IF((((DALDARA == 23) 
                        & (CLOSE >= MxTK)) 
                        & Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHWhite," +
                    "COLORBlue");
            FormulaData AA14 = IF((((DALDARA == 23) 
                        & (CLOSE >= MxTK)) 
                        & CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHBlue," +
                    "COLORBlue");
            // Empty when Tenkan equals Kijun, as with AA9 and AA10, because MnTK and MxTK are then
            // the same value.
            FormulaData AA15 = IF(((((DALDARA == 23) 
                        & (CLOSE >= MnTK)) 
                        & (CLOSE < MxTK)) 
                        & Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHWhite," +
                    "COLORGold");
            FormulaData AA16 = IF(((((DALDARA == 23) 
                        & (CLOSE >= MnTK)) 
                        & (CLOSE < MxTK)) 
                        & CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2," +
                    "MONOSTOCK," +
                    "BRUSHGold," +
                    "COLORGold");
            // Text output off for all sixteen colouring series. In modes 1 to 21, AA5 to AA16 are
            // NaN on every bar. A DALDARA above 23 leaves all sixteen NaN.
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
            // Returns 39 series in this order: five band lines, seven Val lines, six fills, three
            // DD lines, two cloud fills, then AA1 to AA16. The second argument is an empty string.
            return new FormulaPackage(new FormulaData[] {
                        Mid,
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
                        Value1,
                        Value2,
                        Value3,
                        Value4,
                        Value5,
                        Value6,
                        DD00,
                        DD01,
                        DD02,
                        UpCloud,
                        DnCloud,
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
        /// Display name reported to the host for this indicator.
        /// </summary>
        public override string LongName {
            get {
                return "Clouds";
            }
        }
        
        /// <summary>
        /// Description text, returned empty.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }
    }
}
