/*
 * Turns price bars into chart series: bands around a shifted typical-price average, a seven-line
 * band from a two-bar range whose side follows the order of close, Tenkan, Kijun, SenkouA and
 * SenkouB, two short price lines, and sixteen AA series that keep STOCK only on chosen bars. The
 * constructor registers seven parameters whose names match the seven public fields apart from
 * case, and Run builds every series in one pass. The local Total is built twice: the band side
 * reads an ordering score, and DALDARA mode 1 reads a later filter-flag count. Warning 1591,
 * missing XML comments, is off for the file.
 */
#pragma warning disable 1591

namespace VALLATRO.HK {

    /// <summary>
    /// Tags the class with the user category HK. The class derives from FormulaBase and overrides
    /// Run, LongName and Description. Its public double fields hold the settings Run reads, and
    /// nothing in Run writes to them, so one call cannot change the settings seen by the next.
    /// </summary>
    [global::JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X5_3_Thru_60_ICDevStop_BB60_PL_Dots : global::JalveVel.Edge.Scripting.FormulaBase {
        
        /// <summary>
        /// Window length for the MID average and for all four STDP deviations of the close. With
        /// the default 60, MID on a bar averages the typical price of the 60 bars before it, while
        /// each deviation uses the 60 closes ending at that bar. The field is a double and is
        /// passed to MA and STDP as it stands.
        /// </summary>
        public double BBN;
        
        /// <summary>
        /// Multiplier on the close deviation for the inner pair HL and LL. With MID at 100, a
        /// deviation of 2 and the default 1, HL is 102 and LL is 98.
        /// </summary>
        public double PZ1;
        
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2. With the same MID of 100 and deviation of 2,
        /// the default 2 puts HL2 at 104 and LL2 at 96. Nothing in Run ties it to PZ1, so a PZ2
        /// below PZ1 draws the outer pair inside the inner one.
        /// </summary>
        public double PZ2;
        
        /// <summary>
        /// Window for Tenkan, the midpoint of the highest high and lowest low over this many bars.
        /// Through Tenkan it also reaches SenkouA, MnTK and MxTK, and the ordering tests as SMA2.
        /// </summary>
        public double TENKANPERIOD;
        
        /// <summary>
        /// Kijun's window, and also the shift applied to SenkouA and SenkouB and half of SenkouB's
        /// window. With the default 26, SenkouB takes its high and low over 52 bars, and both
        /// Senkou lines are moved 26 bars by REF. A change here therefore moves three of the five
        /// ordered values at once.
        /// </summary>
        public double KIJUNPERIOD;
        
        public double CHIKOU_PLT;
        
        /// <summary>
        /// Selects the bar colouring. Every branch compares it with a whole number using exact
        /// double equality, so a value such as 2.5 matches no branch and leaves all sixteen AA
        /// series NaN, just as 0 does.
        /// </summary>
        public double DALDARA;
        
        public DALDARA_HK_OB20_BMA_Divide_BMA_X5_3_Thru_60_ICDevStop_BB60_PL_Dots() {
            // Each AddParam gives the name, the default, then the lower and upper bounds. BBN must
            // be at least 1 for the averages and deviations to have a window. DALDARA, from 0 to 23,
            // chooses the bar colouring: 1 to 21 filter modes, 22 the price-line channel, 23 the
            // Tenkan/Kijun range, and 0 no colouring.
            this.AddParam("BBN", "60", "10", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Any);
            // Inner multiplier, default 1, allowed from .8 to 3. Its range overlaps Pz2's range of
            // 1.8 to 4, so any value from 1.8 to 3 is accepted for either one.
            this.AddParam("Pz1", "1", ".8", "3", "", global::JalveVel.Edge.Scripting.FormulaParamType.Any);
            this.AddParam("Pz2", "2", "1.8", "4", "", global::JalveVel.Edge.Scripting.FormulaParamType.Any);
            // TenkanPeriod and KijunPeriod are set independently, each from 0 to 100, so either
            // window may be the longer one. SenkouB's window is twice KijunPeriod and can reach
            // 200 bars.
            this.AddParam("TenkanPeriod", "9", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Any);
            this.AddParam("KijunPeriod", "26", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Any);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", global::JalveVel.Edge.Scripting.FormulaParamType.Any);
            this.AddParam("DALDARA", "2", "0", "23", "", global::JalveVel.Edge.Scripting.FormulaParamType.Any);
        }
        
        /// <summary>
        /// Builds every series on each call. No C# branch skips any of them, and DALDARA only
        /// decides, bar by bar inside the IF series, which AA series keep STOCK. Statement order
        /// follows data flow: SMA2 to SMA5 need Tenkan, Kijun and the Senkou lines; Val1 to Val7
        /// need the first Total; and the AA chains need the A flags and the second Total. The
        /// result is one package of 39 series.
        /// </summary>
        public override global::JalveVel.Edge.Scripting.FormulaPackage Run(global::JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // The provider is stored on the formula before any series is built from this.H, this.C
            // and the other price members below.
            this.DataProvider = DP;
            // The typical price (H + L + C) / 3 is averaged over BBN bars and then shifted one bar
            // by REF, so the current bar is not part of its own average. With BBN 60, MID on bar t
            // is the mean over bars t-60 to t-1. A bar with H 12, L 8 and C 10 adds 10 to that
            // mean.
            global::JalveVel.Edge.Scripting.FormulaData MID = @REF(@MA(((((this.H) + this.L) + this.C) / 3), BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation is STDP of CLOSE over BBN bars with no REF shift, so the band width
            // includes the current close while the centre MID does not. Each of the four band
            // lines computes STDP(CLOSE, BBN) again from the same inputs, so all four share one
            // width per bar.
            global::JalveVel.Edge.Scripting.FormulaData HL = (MID + (((global::JalveVel.Edge.Scripting.FormulaData)(PZ1) * @STDP(this.CLOSE, BBN))));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            global::JalveVel.Edge.Scripting.FormulaData LL = (MID - (((global::JalveVel.Edge.Scripting.FormulaData)(PZ1) * @STDP(this.CLOSE, BBN))));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // HL2 and LL2 scale the same deviation by PZ2 instead of PZ1. The gap between HL and
            // HL2 is therefore (PZ2 - PZ1) deviations, which is one deviation with the defaults.
            global::JalveVel.Edge.Scripting.FormulaData HL2 = (MID + (((global::JalveVel.Edge.Scripting.FormulaData)(PZ2) * @STDP(this.CLOSE, BBN))));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            global::JalveVel.Edge.Scripting.FormulaData LL2 = (MID - (((global::JalveVel.Edge.Scripting.FormulaData)(PZ2) * @STDP(this.CLOSE, BBN))));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Text visibility is switched off for the five band series. All five are still placed
            // in the returned package.
            @SETTEXTVISIBLE(MID, false);
            @SETTEXTVISIBLE(HL, false);
            @SETTEXTVISIBLE(LL, false);
            @SETTEXTVISIBLE(HL2, false);
            @SETTEXTVISIBLE(LL2, false);
            // Midpoint of the range over TENKANPERIOD bars. A highest high of 110 and a lowest low
            // of 100 over the window give a Tenkan of 105. Unlike MID, it is not shifted, so the
            // current bar's high and low count.
            global::JalveVel.Edge.Scripting.FormulaData Tenkan = ((@HHV(this.H, TENKANPERIOD) + @LLV(this.L, TENKANPERIOD)) 
                        / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // The same midpoint over KIJUNPERIOD bars. With the defaults 9 and 26, Kijun covers
            // the longer window and moves more slowly than Tenkan.
            global::JalveVel.Edge.Scripting.FormulaData Kijun = ((@HHV(this.H, KIJUNPERIOD) + @LLV(this.L, KIJUNPERIOD)) 
                        / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            global::JalveVel.Edge.Scripting.FormulaData Chikou = @IF((global::JalveVel.Edge.Scripting.FormulaData)((CHIKOU_PLT == 0)), global::System.Double.NaN, @REF(this.C, (0 - KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // The average of Tenkan and Kijun, moved KIJUNPERIOD bars by REF in the same direction
            // as REF(x, 1) for MID, so a bar shows the value from KIJUNPERIOD bars earlier. With
            // Tenkan 105 and Kijun 101 on bar t, SenkouA is 103 on bar t + 26 under the default.
            global::JalveVel.Edge.Scripting.FormulaData SenkouA = @REF(((Tenkan + Kijun) 
                            / 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high-low range over twice KIJUNPERIOD bars, shifted like SenkouA.
            // With the default 26, a 52-bar high of 120 and low of 90 give 105, which appears 26
            // bars later.
            global::JalveVel.Edge.Scripting.FormulaData SenkouB = @REF(((@HHV(this.H, (2 * KIJUNPERIOD)) + @LLV(this.L, (2 * KIJUNPERIOD))) 
                            / 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Per-bar lower and upper values of Tenkan and Kijun. Mode 23 tests the close against
            // this pair. With Tenkan 105 and Kijun 101, MnTK is 101 and MxTK is 105. When the two
            // lines are equal, MnTK equals MxTK.
            global::JalveVel.Edge.Scripting.FormulaData MnTK = @MIN(new global::JalveVel.Edge.Scripting.FormulaData[] {
                        Tenkan,
                        Kijun});
            MnTK.Name = "MnTK";
            global::JalveVel.Edge.Scripting.FormulaData MxTK = @MAX(new global::JalveVel.Edge.Scripting.FormulaData[] {
                        Tenkan,
                        Kijun});
            MxTK.Name = "MxTK";
            global::JalveVel.Edge.Scripting.FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            global::JalveVel.Edge.Scripting.FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SMA1 to SMA5 are the five values whose order is scored: SMA1 is the close, SMA2
            // Tenkan, SMA3 Kijun, SMA4 SenkouA and SMA5 SenkouB. Every test below compares only
            // these five, so changing any of the five assignments changes what all 114 tests
            // measure.
            global::JalveVel.Edge.Scripting.FormulaData SMA1 = this.CLOSE;
            SMA1.Name = "SMA1";
            global::JalveVel.Edge.Scripting.FormulaData SMA2 = ((Tenkan.@Clone()));
            SMA2.Name = "SMA2";
            global::JalveVel.Edge.Scripting.FormulaData SMA3 = ((Kijun.@Clone()));
            SMA3.Name = "SMA3";
            global::JalveVel.Edge.Scripting.FormulaData SMA4 = ((SenkouA.@Clone()));
            SMA4.Name = "SMA4";
            global::JalveVel.Edge.Scripting.FormulaData SMA5 = ((SenkouB.@Clone()));
            SMA5.Name = "SMA5";
            // Each test here, including P10 and M10, chains four strict comparisons through all
            // five values. It passes only when the bar's values fall in that one complete order,
            // and it then scores its number, else 0. A tie between any two of the five makes every
            // chain impossible. P10 passes for close 110 > Tenkan 108 > Kijun 105 > SenkouA 103 >
            // SenkouB 100 and scores 10.
            global::JalveVel.Edge.Scripting.FormulaData P10 = @IF(((((SMA1 > SMA2) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA5)), 10, 0);
            P10.Name = "P10";
            // Each of the four tests worth 9 swaps one neighbouring pair in the P10 order. Con9A
            // swaps SenkouA and SenkouB, Con9B swaps Tenkan and Kijun, Con9C swaps close and
            // Tenkan, and Con9D swaps Kijun and SenkouA. For example, close 110, Tenkan 108, Kijun
            // 105, SenkouB 103, SenkouA 100 passes Con9A.
            global::JalveVel.Edge.Scripting.FormulaData Con9A = @IF(((((SMA1 > SMA2) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA4)), 9, 0);
            Con9A.Name = "Con9A";
            global::JalveVel.Edge.Scripting.FormulaData Con9B = @IF(((((SMA1 > SMA3) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA5)), 9, 0);
            Con9B.Name = "Con9B";
            global::JalveVel.Edge.Scripting.FormulaData Con9C = @IF(((((SMA2 > SMA1) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA5)), 9, 0);
            Con9C.Name = "Con9C";
            global::JalveVel.Edge.Scripting.FormulaData Con9D = @IF(((((SMA1 > SMA2) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA5)), 9, 0);
            Con9D.Name = "Con9D";
            // The four orders in this group are all different, so at most one passes on a bar and
            // P9 is either 0 or 9. The same holds for every later group: each group sum is 0 or
            // that group's value.
            global::JalveVel.Edge.Scripting.FormulaData P9 = (((Con9A + Con9B) 
                            + Con9C) 
                            + Con9D);
            P9.Name = "P9";
            // Con8A keeps the close on top and needs Kijun > Tenkan > SenkouB > SenkouA below it.
            // Close 110, Kijun 108, Tenkan 105, SenkouB 103 and SenkouA 100 score 8.
            global::JalveVel.Edge.Scripting.FormulaData Con8A = @IF(((((SMA1 > SMA3) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA4)), 8, 0);
            Con8A.Name = "Con8A";
            global::JalveVel.Edge.Scripting.FormulaData Con8B = @IF(((((SMA2 > SMA1) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA4)), 8, 0);
            Con8B.Name = "Con8B";
            global::JalveVel.Edge.Scripting.FormulaData Con8C = @IF(((((SMA2 > SMA1) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA5)), 8, 0);
            Con8C.Name = "Con8C";
            // P8 is 0 or 8, because its three tests are different orders. Con8B and Con8C both
            // need Tenkan above the close.
            global::JalveVel.Edge.Scripting.FormulaData P8 = ((Con8A + Con8B) 
                        + Con8C);
            P8.Name = "P8";
            // Con7A keeps the close and Tenkan at the top but needs SenkouB above Kijun. For
            // example, close 110, Tenkan 108, SenkouB 105, Kijun 103 and SenkouA 100 score 7.
            global::JalveVel.Edge.Scripting.FormulaData Con7A = @IF(((((SMA1 > SMA2) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA4)), 7, 0);
            Con7A.Name = "Con7A";
            global::JalveVel.Edge.Scripting.FormulaData Con7B = @IF(((((SMA2 > SMA3) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA5)), 7, 0);
            Con7B.Name = "Con7B";
            global::JalveVel.Edge.Scripting.FormulaData Con7C = @IF(((((SMA3 > SMA1) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA5)), 7, 0);
            Con7C.Name = "Con7C";
            global::JalveVel.Edge.Scripting.FormulaData Con7D = @IF(((((SMA1 > SMA2) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA3)), 7, 0);
            Con7D.Name = "Con7D";
            global::JalveVel.Edge.Scripting.FormulaData Con7E = @IF(((((SMA1 > SMA3) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA5)), 7, 0);
            Con7E.Name = "Con7E";
            global::JalveVel.Edge.Scripting.FormulaData Con7F = @IF(((((SMA1 > SMA4) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA5)), 7, 0);
            Con7F.Name = "Con7F";
            // The six tests worth 7 are all different orders, so P7 is 0 or 7. Con7C, for example,
            // needs Kijun above the close and the close above Tenkan, with SenkouA above SenkouB.
            global::JalveVel.Edge.Scripting.FormulaData P7 = (((((Con7A + Con7B) 
                                + Con7C) 
                                + Con7D) 
                                + Con7E) 
                                + Con7F);
            P7.Name = "P7";
            global::JalveVel.Edge.Scripting.FormulaData Con6A = @IF(((((SMA2 > SMA1) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA4)), 6, 0);
            Con6A.Name = "Con6A";
            global::JalveVel.Edge.Scripting.FormulaData Con6B = @IF(((((SMA2 > SMA3) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA4)), 6, 0);
            Con6B.Name = "Con6B";
            global::JalveVel.Edge.Scripting.FormulaData Con6C = @IF(((((SMA3 > SMA1) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA4)), 6, 0);
            Con6C.Name = "Con6C";
            global::JalveVel.Edge.Scripting.FormulaData Con6D = @IF(((((SMA3 > SMA2) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA5)), 6, 0);
            Con6D.Name = "Con6D";
            global::JalveVel.Edge.Scripting.FormulaData Con6E = @IF(((((SMA1 > SMA2) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA3)), 6, 0);
            Con6E.Name = "Con6E";
            global::JalveVel.Edge.Scripting.FormulaData Con6F = @IF(((((SMA1 > SMA4) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA5)), 6, 0);
            Con6F.Name = "Con6F";
            global::JalveVel.Edge.Scripting.FormulaData Con6G = @IF(((((SMA2 > SMA1) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA3)), 6, 0);
            Con6G.Name = "Con6G";
            // The seven tests worth 6 are all different orders, so P6 is 0 or 6. Con6D, for
            // example, needs Kijun > Tenkan > close, with both Senkou lines below and SenkouA
            // above SenkouB.
            global::JalveVel.Edge.Scripting.FormulaData P6 = ((((((Con6A + Con6B) 
                                + Con6C) 
                                + Con6D) 
                                + Con6E) 
                                + Con6F) 
                                + Con6G);
            P6.Name = "P6";
            global::JalveVel.Edge.Scripting.FormulaData Con5A = @IF(((((SMA1 > SMA3) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA4)), 5, 0);
            Con5A.Name = "Con5A";
            global::JalveVel.Edge.Scripting.FormulaData Con5B = @IF(((((SMA3 > SMA2) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA4)), 5, 0);
            Con5B.Name = "Con5B";
            global::JalveVel.Edge.Scripting.FormulaData Con5C = @IF(((((SMA2 > SMA1) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA3)), 5, 0);
            Con5C.Name = "Con5C";
            global::JalveVel.Edge.Scripting.FormulaData Con5D = @IF(((((SMA3 > SMA1) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA5)), 5, 0);
            Con5D.Name = "Con5D";
            global::JalveVel.Edge.Scripting.FormulaData Con5E = @IF(((((SMA1 > SMA4) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA3)), 5, 0);
            Con5E.Name = "Con5E";
            global::JalveVel.Edge.Scripting.FormulaData Con5F = @IF(((((SMA2 > SMA4) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA5)), 5, 0);
            Con5F.Name = "Con5F";
            // P5 is 0 or 5. Con5F, for example, needs Tenkan on top, then SenkouA, the close,
            // Kijun and SenkouB. Tenkan 110, SenkouA 108, close 105, Kijun 103 and SenkouB 100
            // score 5.
            global::JalveVel.Edge.Scripting.FormulaData P5 = (((((Con5A + Con5B) 
                                + Con5C) 
                                + Con5D) 
                                + Con5E) 
                                + Con5F);
            P5.Name = "P5";
            global::JalveVel.Edge.Scripting.FormulaData Con4A = @IF(((((SMA1 > SMA5) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA4)), 4, 0);
            Con4A.Name = "Con4A";
            global::JalveVel.Edge.Scripting.FormulaData Con4B = @IF(((((SMA1 > SMA3) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA2)), 4, 0);
            Con4B.Name = "Con4B";
            global::JalveVel.Edge.Scripting.FormulaData Con4C = @IF(((((SMA2 > SMA3) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA5)), 4, 0);
            Con4C.Name = "Con4C";
            global::JalveVel.Edge.Scripting.FormulaData Con4D = @IF(((((SMA4 > SMA1) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA5)), 4, 0);
            Con4D.Name = "Con4D";
            // P4 is 0 or 4. Con4D is the only test in this group with SenkouA above everything:
            // SenkouA 110, close 108, Tenkan 105, Kijun 103 and SenkouB 100 score 4.
            global::JalveVel.Edge.Scripting.FormulaData P4 = (((Con4A + Con4B) 
                            + Con4C) 
                            + Con4D);
            P4.Name = "P4";
            global::JalveVel.Edge.Scripting.FormulaData Con3A = @IF(((((SMA1 > SMA5) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA4)), 3, 0);
            Con3A.Name = "Con3A";
            global::JalveVel.Edge.Scripting.FormulaData Con3B = @IF(((((SMA3 > SMA1) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA4)), 3, 0);
            Con3B.Name = "Con3B";
            global::JalveVel.Edge.Scripting.FormulaData Con3C = @IF(((((SMA1 > SMA5) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA3)), 3, 0);
            Con3C.Name = "Con3C";
            global::JalveVel.Edge.Scripting.FormulaData Con3D = @IF(((((SMA1 > SMA3) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA2)), 3, 0);
            Con3D.Name = "Con3D";
            global::JalveVel.Edge.Scripting.FormulaData Con3E = @IF(((((SMA3 > SMA2) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA5)), 3, 0);
            Con3E.Name = "Con3E";
            global::JalveVel.Edge.Scripting.FormulaData Con3F = @IF(((((SMA1 > SMA4) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA2)), 3, 0);
            Con3F.Name = "Con3F";
            global::JalveVel.Edge.Scripting.FormulaData Con3G = @IF(((((SMA2 > SMA4) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA3)), 3, 0);
            Con3G.Name = "Con3G";
            global::JalveVel.Edge.Scripting.FormulaData Con3H = @IF(((((SMA2 > SMA4) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA5)), 3, 0);
            Con3H.Name = "Con3H";
            global::JalveVel.Edge.Scripting.FormulaData Con3I = @IF(((((SMA4 > SMA1) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA5)), 3, 0);
            Con3I.Name = "Con3I";
            global::JalveVel.Edge.Scripting.FormulaData Con3J = @IF(((((SMA4 > SMA2) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA5)), 3, 0);
            Con3J.Name = "Con3J";
            // The ten tests worth 3 are all different orders, so P3 is 0 or 3. Con3A, for example,
            // needs close 110 > SenkouB 108 > Kijun 105 > Tenkan 103 > SenkouA 100.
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
            global::JalveVel.Edge.Scripting.FormulaData Con2A = @IF(((((SMA2 > SMA5) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA4)), 2, 0);
            Con2A.Name = "Con2A";
            global::JalveVel.Edge.Scripting.FormulaData Con2B = @IF(((((SMA2 > SMA3) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA4)), 2, 0);
            Con2B.Name = "Con2B";
            global::JalveVel.Edge.Scripting.FormulaData Con2C = @IF(((((SMA3 > SMA1) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA2)), 2, 0);
            Con2C.Name = "Con2C";
            global::JalveVel.Edge.Scripting.FormulaData Con2D = @IF(((((SMA1 > SMA4) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA3)), 2, 0);
            Con2D.Name = "Con2D";
            global::JalveVel.Edge.Scripting.FormulaData Con2E = @IF(((((SMA3 > SMA4) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA5)), 2, 0);
            Con2E.Name = "Con2E";
            global::JalveVel.Edge.Scripting.FormulaData Con2F = @IF(((((SMA4 > SMA1) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA3)), 2, 0);
            Con2F.Name = "Con2F";
            // P2 is 0 or 2. Con2E, for example, needs Kijun > SenkouA > close > Tenkan > SenkouB,
            // so 110, 108, 105, 103 and 100 in that order of names score 2.
            global::JalveVel.Edge.Scripting.FormulaData P2 = (((((Con2A + Con2B) 
                                + Con2C) 
                                + Con2D) 
                                + Con2E) 
                                + Con2F);
            P2.Name = "P2";
            global::JalveVel.Edge.Scripting.FormulaData Con1A = @IF(((((SMA3 > SMA2) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA4)), 1, 0);
            Con1A.Name = "Con1A";
            global::JalveVel.Edge.Scripting.FormulaData Con1B = @IF(((((SMA1 > SMA5) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA2)), 1, 0);
            Con1B.Name = "Con1B";
            global::JalveVel.Edge.Scripting.FormulaData Con1C = @IF(((((SMA2 > SMA5) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA3)), 1, 0);
            Con1C.Name = "Con1C";
            global::JalveVel.Edge.Scripting.FormulaData Con1D = @IF(((((SMA3 > SMA1) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA2)), 1, 0);
            Con1D.Name = "Con1D";
            global::JalveVel.Edge.Scripting.FormulaData Con1E = @IF(((((SMA1 > SMA5) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA3)), 1, 0);
            Con1E.Name = "Con1E";
            global::JalveVel.Edge.Scripting.FormulaData Con1F = @IF(((((SMA1 > SMA4) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA2)), 1, 0);
            Con1F.Name = "Con1F";
            global::JalveVel.Edge.Scripting.FormulaData Con1G = @IF(((((SMA3 > SMA4) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA5)), 1, 0);
            Con1G.Name = "Con1G";
            global::JalveVel.Edge.Scripting.FormulaData Con1H = @IF(((((SMA4 > SMA2) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA3)), 1, 0);
            Con1H.Name = "Con1H";
            global::JalveVel.Edge.Scripting.FormulaData Con1I = @IF(((((SMA4 > SMA2) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA5)), 1, 0);
            Con1I.Name = "Con1I";
            global::JalveVel.Edge.Scripting.FormulaData Con1J = @IF(((((SMA4 > SMA3) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA5)), 1, 0);
            Con1J.Name = "Con1J";
            // P1 is 0 or 1. Across P1 to P10 there are 57 different orders, and none of them
            // starts with SenkouB on top. A bar where SenkouB is the highest of the five can
            // therefore only score zero or a negative value.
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
            // Each group from M1 to M10 holds, for every test in the matching P group, the test
            // with the same five values in exactly reverse order, with the score negated. Con1A
            // needs Kijun > Tenkan > SenkouB > close > SenkouA, and ConM1J needs the reverse of
            // that. Turning the order of the five values upside down therefore turns Total into
            // its negative.
            global::JalveVel.Edge.Scripting.FormulaData ConM1A = @IF(((((SMA5 > SMA1) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA4)), -1, 0);
            ConM1A.Name = "ConM1A";
            global::JalveVel.Edge.Scripting.FormulaData ConM1B = @IF(((((SMA5 > SMA2) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA4)), -1, 0);
            ConM1B.Name = "ConM1B";
            global::JalveVel.Edge.Scripting.FormulaData ConM1C = @IF(((((SMA3 > SMA5) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA4)), -1, 0);
            ConM1C.Name = "ConM1C";
            global::JalveVel.Edge.Scripting.FormulaData ConM1D = @IF(((((SMA5 > SMA1) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA3)), -1, 0);
            ConM1D.Name = "ConM1D";
            global::JalveVel.Edge.Scripting.FormulaData ConM1E = @IF(((((SMA2 > SMA3) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA1)), -1, 0);
            ConM1E.Name = "ConM1E";
            global::JalveVel.Edge.Scripting.FormulaData ConM1F = @IF(((((SMA3 > SMA2) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA1)), -1, 0);
            ConM1F.Name = "ConM1F";
            global::JalveVel.Edge.Scripting.FormulaData ConM1G = @IF(((((SMA2 > SMA4) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA3)), -1, 0);
            ConM1G.Name = "ConM1G";
            global::JalveVel.Edge.Scripting.FormulaData ConM1H = @IF(((((SMA2 > SMA4) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA1)), -1, 0);
            ConM1H.Name = "ConM1H";
            global::JalveVel.Edge.Scripting.FormulaData ConM1I = @IF(((((SMA3 > SMA4) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA2)), -1, 0);
            ConM1I.Name = "ConM1I";
            global::JalveVel.Edge.Scripting.FormulaData ConM1J = @IF(((((SMA4 > SMA1) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA3)), -1, 0);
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
            // M2 mirrors P2. ConM2A is Con2E reversed: SenkouB > Tenkan > close > SenkouA > Kijun,
            // for example 110, 108, 105, 103, 100, scores -2.
            global::JalveVel.Edge.Scripting.FormulaData ConM2A = @IF(((((SMA5 > SMA2) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA3)), -2, 0);
            ConM2A.Name = "ConM2A";
            global::JalveVel.Edge.Scripting.FormulaData ConM2B = @IF(((((SMA3 > SMA5) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA4)), -2, 0);
            ConM2B.Name = "ConM2B";
            global::JalveVel.Edge.Scripting.FormulaData ConM2C = @IF(((((SMA3 > SMA2) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA1)), -2, 0);
            ConM2C.Name = "ConM2C";
            global::JalveVel.Edge.Scripting.FormulaData ConM2D = @IF(((((SMA2 > SMA5) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA3)), -2, 0);
            ConM2D.Name = "ConM2D";
            global::JalveVel.Edge.Scripting.FormulaData ConM2E = @IF(((((SMA4 > SMA1) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA2)), -2, 0);
            ConM2E.Name = "ConM2E";
            global::JalveVel.Edge.Scripting.FormulaData ConM2F = @IF(((((SMA4 > SMA3) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA5)) 
                                    & (SMA5 > SMA2)), -2, 0);
            ConM2F.Name = "ConM2F";
            global::JalveVel.Edge.Scripting.FormulaData M2 = (((((ConM2A + ConM2B) 
                                + ConM2C) 
                                + ConM2D) 
                                + ConM2E) 
                                + ConM2F);
            M2.Name = "M2";
            // M3 mirrors P3. ConM3A is Con3I reversed, because Con3I needs SenkouA > close > Kijun
            // > Tenkan > SenkouB. Values in the opposite order score -3 instead of 3.
            global::JalveVel.Edge.Scripting.FormulaData ConM3A = @IF(((((SMA5 > SMA2) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA4)), -3, 0);
            ConM3A.Name = "ConM3A";
            global::JalveVel.Edge.Scripting.FormulaData ConM3B = @IF(((((SMA5 > SMA3) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA4)), -3, 0);
            ConM3B.Name = "ConM3B";
            global::JalveVel.Edge.Scripting.FormulaData ConM3C = @IF(((((SMA5 > SMA1) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA2)), -3, 0);
            ConM3C.Name = "ConM3C";
            global::JalveVel.Edge.Scripting.FormulaData ConM3D = @IF(((((SMA2 > SMA5) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA1)), -3, 0);
            ConM3D.Name = "ConM3D";
            global::JalveVel.Edge.Scripting.FormulaData ConM3E = @IF(((((SMA3 > SMA5) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA2)), -3, 0);
            ConM3E.Name = "ConM3E";
            global::JalveVel.Edge.Scripting.FormulaData ConM3F = @IF(((((SMA5 > SMA1) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA3)), -3, 0);
            ConM3F.Name = "ConM3F";
            global::JalveVel.Edge.Scripting.FormulaData ConM3G = @IF(((((SMA2 > SMA4) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA1)), -3, 0);
            ConM3G.Name = "ConM3G";
            global::JalveVel.Edge.Scripting.FormulaData ConM3H = @IF(((((SMA3 > SMA4) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA1)), -3, 0);
            ConM3H.Name = "ConM3H";
            global::JalveVel.Edge.Scripting.FormulaData ConM3I = @IF(((((SMA4 > SMA2) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA3)), -3, 0);
            ConM3I.Name = "ConM3I";
            global::JalveVel.Edge.Scripting.FormulaData ConM3J = @IF(((((SMA4 > SMA2) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA1)), -3, 0);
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
            // M4 mirrors P4. ConM4A is Con4D reversed: SenkouB 110 > Kijun 108 > Tenkan 105 >
            // close 103 > SenkouA 100 scores -4.
            global::JalveVel.Edge.Scripting.FormulaData ConM4A = @IF(((((SMA5 > SMA3) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA4)), -4, 0);
            ConM4A.Name = "ConM4A";
            global::JalveVel.Edge.Scripting.FormulaData ConM4B = @IF(((((SMA5 > SMA1) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA2)), -4, 0);
            ConM4B.Name = "ConM4B";
            global::JalveVel.Edge.Scripting.FormulaData ConM4C = @IF(((((SMA2 > SMA5) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA1)), -4, 0);
            ConM4C.Name = "ConM4C";
            global::JalveVel.Edge.Scripting.FormulaData ConM4D = @IF(((((SMA4 > SMA3) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA1)), -4, 0);
            ConM4D.Name = "ConM4D";
            global::JalveVel.Edge.Scripting.FormulaData M4 = (((ConM4A + ConM4B) 
                            + ConM4C) 
                            + ConM4D);
            M4.Name = "M4";
            // M5 mirrors P5. ConM5A is Con5F reversed: SenkouB > Kijun > close > SenkouA > Tenkan
            // scores -5.
            global::JalveVel.Edge.Scripting.FormulaData ConM5A = @IF(((((SMA5 > SMA3) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA4)) 
                                    & (SMA4 > SMA2)), -5, 0);
            ConM5A.Name = "ConM5A";
            global::JalveVel.Edge.Scripting.FormulaData ConM5B = @IF(((((SMA3 > SMA5) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA1)), -5, 0);
            ConM5B.Name = "ConM5B";
            global::JalveVel.Edge.Scripting.FormulaData ConM5C = @IF(((((SMA5 > SMA2) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA3)), -5, 0);
            ConM5C.Name = "ConM5C";
            global::JalveVel.Edge.Scripting.FormulaData ConM5D = @IF(((((SMA3 > SMA4) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA2)), -5, 0);
            ConM5D.Name = "ConM5D";
            global::JalveVel.Edge.Scripting.FormulaData ConM5E = @IF(((((SMA4 > SMA5) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA3)), -5, 0);
            ConM5E.Name = "ConM5E";
            global::JalveVel.Edge.Scripting.FormulaData ConM5F = @IF(((((SMA4 > SMA2) 
                                    & (SMA2 > SMA5)) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA1)), -5, 0);
            ConM5F.Name = "ConM5F";
            global::JalveVel.Edge.Scripting.FormulaData M5 = (((((ConM5A + ConM5B) 
                                + ConM5C) 
                                + ConM5D) 
                                + ConM5E) 
                                + ConM5F);
            M5.Name = "M5";
            // M6 mirrors P6. ConM6A is Con6F reversed, since Con6F needs close > SenkouA > Kijun >
            // Tenkan > SenkouB. As with every M group, its seven tests are different orders, so M6
            // is 0 or -6.
            global::JalveVel.Edge.Scripting.FormulaData ConM6A = @IF(((((SMA5 > SMA2) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA1)), -6, 0);
            ConM6A.Name = "ConM6A";
            global::JalveVel.Edge.Scripting.FormulaData ConM6B = @IF(((((SMA3 > SMA5) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA2)), -6, 0);
            ConM6B.Name = "ConM6B";
            global::JalveVel.Edge.Scripting.FormulaData ConM6C = @IF(((((SMA3 > SMA4) 
                                    & (SMA4 > SMA5)) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA1)), -6, 0);
            ConM6C.Name = "ConM6C";
            global::JalveVel.Edge.Scripting.FormulaData ConM6D = @IF(((((SMA5 > SMA4) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA2)) 
                                    & (SMA2 > SMA3)), -6, 0);
            ConM6D.Name = "ConM6D";
            global::JalveVel.Edge.Scripting.FormulaData ConM6E = @IF(((((SMA4 > SMA5) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA2)), -6, 0);
            ConM6E.Name = "ConM6E";
            global::JalveVel.Edge.Scripting.FormulaData ConM6F = @IF(((((SMA4 > SMA3) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA1)) 
                                    & (SMA1 > SMA2)), -6, 0);
            ConM6F.Name = "ConM6F";
            global::JalveVel.Edge.Scripting.FormulaData ConM6G = @IF(((((SMA4 > SMA5) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA3)), -6, 0);
            ConM6G.Name = "ConM6G";
            global::JalveVel.Edge.Scripting.FormulaData M6 = ((((((ConM6A + ConM6B) 
                                + ConM6C) 
                                + ConM6D) 
                                + ConM6E) 
                                + ConM6F) 
                                + ConM6G);
            M6.Name = "M6";
            // M7 mirrors P7. ConM7A is Con7F reversed: SenkouB 110 > Kijun 108 > Tenkan 105 >
            // SenkouA 103 > close 100 scores -7.
            global::JalveVel.Edge.Scripting.FormulaData ConM7A = @IF(((((SMA5 > SMA3) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA1)), -7, 0);
            ConM7A.Name = "ConM7A";
            global::JalveVel.Edge.Scripting.FormulaData ConM7B = @IF(((((SMA5 > SMA2) 
                                    & (SMA2 > SMA4)) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA1)), -7, 0);
            ConM7B.Name = "ConM7B";
            global::JalveVel.Edge.Scripting.FormulaData ConM7C = @IF(((((SMA3 > SMA5) 
                                    & (SMA5 > SMA4)) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA1)), -7, 0);
            ConM7C.Name = "ConM7C";
            global::JalveVel.Edge.Scripting.FormulaData ConM7D = @IF(((((SMA5 > SMA4) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA3)) 
                                    & (SMA3 > SMA2)), -7, 0);
            ConM7D.Name = "ConM7D";
            global::JalveVel.Edge.Scripting.FormulaData ConM7E = @IF(((((SMA5 > SMA4) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA1)) 
                                    & (SMA1 > SMA3)), -7, 0);
            ConM7E.Name = "ConM7E";
            global::JalveVel.Edge.Scripting.FormulaData ConM7F = @IF(((((SMA4 > SMA3) 
                                    & (SMA3 > SMA5)) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA1)), -7, 0);
            ConM7F.Name = "ConM7F";
            global::JalveVel.Edge.Scripting.FormulaData M7 = (((((ConM7A + ConM7B) 
                                + ConM7C) 
                                + ConM7D) 
                                + ConM7E) 
                                + ConM7F);
            M7.Name = "M7";
            // M8 mirrors P8. ConM8A is Con8C reversed, because Con8C needs Tenkan > close >
            // SenkouA > Kijun > SenkouB.
            global::JalveVel.Edge.Scripting.FormulaData ConM8A = @IF(((((SMA5 > SMA3) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA1)) 
                                    & (SMA1 > SMA2)), -8, 0);
            ConM8A.Name = "ConM8A";
            global::JalveVel.Edge.Scripting.FormulaData ConM8B = @IF(((((SMA4 > SMA5) 
                                    & (SMA5 > SMA2)) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA1)), -8, 0);
            ConM8B.Name = "ConM8B";
            global::JalveVel.Edge.Scripting.FormulaData ConM8C = @IF(((((SMA4 > SMA5) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA2)), -8, 0);
            ConM8C.Name = "ConM8C";
            global::JalveVel.Edge.Scripting.FormulaData M8 = ((ConM8A + ConM8B) 
                        + ConM8C);
            M8.Name = "M8";
            // M9 mirrors P9, and each of its tests swaps one neighbouring pair of the M10 order.
            // ConM9A is Con9D reversed: SenkouB > Kijun > SenkouA > Tenkan > close scores -9.
            global::JalveVel.Edge.Scripting.FormulaData ConM9A = @IF(((((SMA5 > SMA3) 
                                    & (SMA3 > SMA4)) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA1)), -9, 0);
            ConM9A.Name = "ConM9A";
            global::JalveVel.Edge.Scripting.FormulaData ConM9B = @IF(((((SMA5 > SMA4) 
                                    & (SMA4 > SMA2)) 
                                    & (SMA2 > SMA3)) 
                                    & (SMA3 > SMA1)), -9, 0);
            ConM9B.Name = "ConM9B";
            global::JalveVel.Edge.Scripting.FormulaData ConM9C = @IF(((((SMA5 > SMA4) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA1)) 
                                    & (SMA1 > SMA2)), -9, 0);
            ConM9C.Name = "ConM9C";
            global::JalveVel.Edge.Scripting.FormulaData ConM9D = @IF(((((SMA4 > SMA5) 
                                    & (SMA5 > SMA3)) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA1)), -9, 0);
            ConM9D.Name = "ConM9D";
            global::JalveVel.Edge.Scripting.FormulaData M9 = (((ConM9A + ConM9B) 
                            + ConM9C) 
                            + ConM9D);
            M9.Name = "M9";
            // M10 is P10 reversed: SenkouB 110 > SenkouA 108 > Kijun 105 > Tenkan 103 > close 100
            // scores -10, the lowest single score.
            global::JalveVel.Edge.Scripting.FormulaData M10 = @IF(((((SMA5 > SMA4) 
                                    & (SMA4 > SMA3)) 
                                    & (SMA3 > SMA2)) 
                                    & (SMA2 > SMA1)), -10, 0);
            M10.Name = "M10";
            // Adds the twenty group values. The 114 tests are all different complete orders, so on
            // a bar with five distinct values at most one passes. This first Total lies from -10
            // to 10. It is 0 on ties and on the six of the 120 possible orders that have no test.
            // One such order is close 110 > SenkouB 108 > SenkouA 105 > Kijun 103 > Tenkan 100.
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
            Total.SetAttrs("Width2,ColorBlack");
            global::JalveVel.Edge.Scripting.FormulaData RT = @REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Average over 20 bars of the two-bar range: the higher of this high and the previous
            // high, minus the lower of this low and the previous low. Highs of 12 and 11 with lows
            // of 9 and 10 give a two-bar range of 3.
            global::JalveVel.Edge.Scripting.FormulaData AVTR = @MA((@HHV(this.H, 2) - @LLV(this.L, 2)), 20);
            AVTR.Name = "AVTR";
            // The deviation of the same two-bar range over 20 bars. It uses STD, while the bands
            // above use STDP. It sets the step between neighbouring levels below, one SD apart
            // before the 20-bar extremes are taken.
            global::JalveVel.Edge.Scripting.FormulaData SD = @STD((@HHV(this.H, 2) - @LLV(this.L, 2)), 20);
            SD.Name = "SD";
            // Each BLV level is the highest value, over 20 bars, of the high minus AVTR plus k
            // deviations, with k running from -3 for BLV7 up to +3 for BLV1. SD is never negative,
            // so on each bar the terms rise from BLV7 to BLV1, and their 20-bar maxima keep that
            // order. One bar with H 110, AVTR 4 and SD 1 gives 103 for BLV7, 106 for BLV4 and 109
            // for BLV1.
            global::JalveVel.Edge.Scripting.FormulaData BLV7 = @HHV(((this.H - AVTR) 
                            - (3 * SD)), 20);
            BLV7.Name = "BLV7";
            // The BrV levels mirror the BLV levels under the lows. Each is the lowest value, over
            // 20 bars, of the low plus AVTR, shifted by deviations, with BrV7 the highest level
            // and BrV1 the lowest. L 100, AVTR 4 and SD 1 give 107 for BrV7, 104 for BrV4 and 101
            // for BrV1.
            global::JalveVel.Edge.Scripting.FormulaData BrV7 = @LLV(((this.L + AVTR) 
                            + (3 * SD)), 20);
            BrV7.Name = "BrV7";
            global::JalveVel.Edge.Scripting.FormulaData BLV6 = @HHV(((this.H - AVTR) 
                            - (2 * SD)), 20);
            BLV6.Name = "BLV6";
            global::JalveVel.Edge.Scripting.FormulaData BrV6 = @LLV(((this.L + AVTR) 
                            + (2 * SD)), 20);
            BrV6.Name = "BrV6";
            global::JalveVel.Edge.Scripting.FormulaData BLV5 = @HHV(((this.H - AVTR) 
                            - SD), 20);
            BLV5.Name = "BLV5";
            global::JalveVel.Edge.Scripting.FormulaData BrV5 = @LLV(((this.L + AVTR) 
                            + SD), 20);
            BrV5.Name = "BrV5";
            global::JalveVel.Edge.Scripting.FormulaData BLV4 = @HHV((this.H - AVTR), 20);
            BLV4.Name = "BLV4";
            global::JalveVel.Edge.Scripting.FormulaData BrV4 = @LLV((this.L + AVTR), 20);
            BrV4.Name = "BrV4";
            global::JalveVel.Edge.Scripting.FormulaData BLV3 = @HHV(((this.H - AVTR) 
                            + SD), 20);
            BLV3.Name = "BLV3";
            global::JalveVel.Edge.Scripting.FormulaData BrV3 = @LLV(((this.L + AVTR) 
                            - SD), 20);
            BrV3.Name = "BrV3";
            global::JalveVel.Edge.Scripting.FormulaData BLV2 = @HHV(((this.H - AVTR) 
                            + (2 * SD)), 20);
            BLV2.Name = "BLV2";
            global::JalveVel.Edge.Scripting.FormulaData BrV2 = @LLV(((this.L + AVTR) 
                            - (2 * SD)), 20);
            BrV2.Name = "BrV2";
            global::JalveVel.Edge.Scripting.FormulaData BLV1 = @HHV(((this.H - AVTR) 
                            + (3 * SD)), 20);
            BLV1.Name = "BLV1";
            global::JalveVel.Edge.Scripting.FormulaData BrV1 = @LLV(((this.L + AVTR) 
                            - (3 * SD)), 20);
            BrV1.Name = "BrV1";
            // Each Val line takes its BLV level when the ordering score is 0 or more and its BrV
            // level when the score is negative. A bar with no passing test, or with a tie among
            // the five values, takes the BLV side. When the score changes sign, all seven lines
            // move together from one family to the other, since they share the same condition.
            global::JalveVel.Edge.Scripting.FormulaData Val7 = @IF((Total >= 0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            global::JalveVel.Edge.Scripting.FormulaData Val6 = @IF((Total >= 0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            global::JalveVel.Edge.Scripting.FormulaData Val5 = @IF((Total >= 0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            global::JalveVel.Edge.Scripting.FormulaData Val4 = @IF((Total >= 0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            global::JalveVel.Edge.Scripting.FormulaData Val3 = @IF((Total >= 0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            global::JalveVel.Edge.Scripting.FormulaData Val2 = @IF((Total >= 0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            global::JalveVel.Edge.Scripting.FormulaData Val1 = @IF((Total >= 0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // The six fills pass the constant 1 as their first argument, where the price-line
            // fills below pass a comparison. Each fill spans two neighbouring Val lines, and the
            // ordering within each level family keeps neighbours from crossing on a bar.
            global::JalveVel.Edge.Scripting.FormulaData DD1AZ0 = @FILLRGN(1, Val1, Val2);
            DD1AZ0.SetAttrs("Brush#45FFD700");
            global::JalveVel.Edge.Scripting.FormulaData DD2AZ1 = @FILLRGN(1, Val2, Val3);
            DD2AZ1.SetAttrs("Brush#55ADFF2F");
            global::JalveVel.Edge.Scripting.FormulaData DD3AZ2 = @FILLRGN(1, Val3, Val4);
            DD3AZ2.SetAttrs("Brush#35008000");
            global::JalveVel.Edge.Scripting.FormulaData DD4AZ3 = @FILLRGN(1, Val4, Val5);
            DD4AZ3.SetAttrs("Brush#30FF0000");
            global::JalveVel.Edge.Scripting.FormulaData DD5AZ4 = @FILLRGN(1, Val5, Val6);
            DD5AZ4.SetAttrs("Brush#2000FFFF");
            global::JalveVel.Edge.Scripting.FormulaData DD6AZ5 = @FILLRGN(1, Val6, Val7);
            DD6AZ5.SetAttrs("Brush#30D3D3D3");
            // Text visibility is off for all seven Val lines. The lines are still placed in the
            // returned package.
            @SETTEXTVISIBLE(Val7, false);
            @SETTEXTVISIBLE(Val6, false);
            @SETTEXTVISIBLE(Val5, false);
            @SETTEXTVISIBLE(Val4, false);
            @SETTEXTVISIBLE(Val3, false);
            @SETTEXTVISIBLE(Val2, false);
            @SETTEXTVISIBLE(Val1, false);
            // A three-bar average of the typical price, shifted one bar, so C0 on bar t averages
            // bars t-3 to t-1. Typical prices of 10, 11 and 12 on those bars give 11. The series
            // is named DD, so its label differs from the variable name.
            global::JalveVel.Edge.Scripting.FormulaData C0 = @REF(@MA((((this.H + this.L) 
                                    + this.C) 
                                    / 3), 3), 1);
            C0.Name = "DD";
            C0.SetAttrs("Width2,ColorDarkGreen");
            // C0 shifted one more bar: C1 on bar t is C0 from bar t-1, the mean over bars t-4 to
            // t-2. Comparing C0 with C1 therefore compares two overlapping three-bar averages one
            // bar apart. Their difference is one third of the typical price on bar t-1 minus that
            // on bar t-4.
            global::JalveVel.Edge.Scripting.FormulaData C1 = @REF(C0, 1);
            C1.Name = "DD1";
            C1.SetAttrs("Width2,ColorDarkGreen");
            // A fifteen-bar average of the typical price, shifted one bar like C0 and named WD. It
            // is returned for drawing but takes part in none of the AA tests.
            global::JalveVel.Edge.Scripting.FormulaData C10 = @REF(@MA((((this.H + this.L) 
                                    + this.C) 
                                    / 3), 15), 1);
            C10.Name = "WD";
            C10.SetAttrs("Width3,ColorRed");
            // Per-bar upper and lower values of C0 and C1, the two edges used by mode 22. With C0
            // 101 and C1 99, PLmx is 101 and PLmn is 99. When C0 equals C1, the two edges
            // coincide.
            global::JalveVel.Edge.Scripting.FormulaData PLmx = @MAX(new global::JalveVel.Edge.Scripting.FormulaData[] {
                        C0,
                        C1});
            PLmx.Name = "PLmx";
            global::JalveVel.Edge.Scripting.FormulaData PLmn = @MIN(new global::JalveVel.Edge.Scripting.FormulaData[] {
                        C0,
                        C1});
            PLmn.Name = "PLmn";
            @SETTEXTVISIBLE(C0, false);
            @SETTEXTVISIBLE(C1, false);
            @SETTEXTVISIBLE(C10, false);
            // Two fills split the space between C0 and C1 by which line is higher: DD3AZ4 where C0
            // is above and DD3AZ5 where C0 is below. On a bar where C0 equals C1, neither
            // condition holds.
            global::JalveVel.Edge.Scripting.FormulaData DD3AZ4 = @FILLRGN((C0 > C1), C0, C1);
            DD3AZ4.SetAttrs("Brush#5000FF00");
            global::JalveVel.Edge.Scripting.FormulaData DD3AZ5 = @FILLRGN((C0 < C1), C0, C1);
            DD3AZ5.SetAttrs("Brush#80008000");
            // B1 to B20 apply the two-pole Butterworth function to the midpoint of open and close
            // at periods 3 to 60, in steps of 3. B21 to B36 continue from 75 to 300 in steps of
            // 15. All 36 take the same input and differ only in period, so a change to the input
            // expression must be made in all of them to keep the pairs below comparable.
            global::JalveVel.Edge.Scripting.FormulaData B1 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 3);
            B1.Name = "B1";
            global::JalveVel.Edge.Scripting.FormulaData B2 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 6);
            B2.Name = "B2";
            global::JalveVel.Edge.Scripting.FormulaData B3 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 9);
            B3.Name = "B3";
            global::JalveVel.Edge.Scripting.FormulaData B4 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 12);
            B4.Name = "B4";
            global::JalveVel.Edge.Scripting.FormulaData B5 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 15);
            B5.Name = "B5";
            global::JalveVel.Edge.Scripting.FormulaData B6 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 18);
            B6.Name = "B6";
            global::JalveVel.Edge.Scripting.FormulaData B7 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 21);
            B7.Name = "B7";
            global::JalveVel.Edge.Scripting.FormulaData B8 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 24);
            B8.Name = "B8";
            global::JalveVel.Edge.Scripting.FormulaData B9 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 27);
            B9.Name = "B9";
            global::JalveVel.Edge.Scripting.FormulaData B10 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 30);
            B10.Name = "B10";
            global::JalveVel.Edge.Scripting.FormulaData B11 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 33);
            B11.Name = "B11";
            global::JalveVel.Edge.Scripting.FormulaData B12 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 36);
            B12.Name = "B12";
            global::JalveVel.Edge.Scripting.FormulaData B13 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 39);
            B13.Name = "B13";
            global::JalveVel.Edge.Scripting.FormulaData B14 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 42);
            B14.Name = "B14";
            global::JalveVel.Edge.Scripting.FormulaData B15 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 45);
            B15.Name = "B15";
            global::JalveVel.Edge.Scripting.FormulaData B16 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 48);
            B16.Name = "B16";
            global::JalveVel.Edge.Scripting.FormulaData B17 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 51);
            B17.Name = "B17";
            global::JalveVel.Edge.Scripting.FormulaData B18 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 54);
            B18.Name = "B18";
            global::JalveVel.Edge.Scripting.FormulaData B19 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 57);
            B19.Name = "B19";
            global::JalveVel.Edge.Scripting.FormulaData B20 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 60);
            B20.Name = "B20";
            // The step changes here from 3 to 15: B21 has period 75, and B36 ends at 75 + 15 x 15
            // = 300.
            global::JalveVel.Edge.Scripting.FormulaData B21 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 75);
            B21.Name = "B21";
            global::JalveVel.Edge.Scripting.FormulaData B22 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 90);
            B22.Name = "B22";
            global::JalveVel.Edge.Scripting.FormulaData B23 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 105);
            B23.Name = "B23";
            global::JalveVel.Edge.Scripting.FormulaData B24 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 120);
            B24.Name = "B24";
            global::JalveVel.Edge.Scripting.FormulaData B25 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 135);
            B25.Name = "B25";
            global::JalveVel.Edge.Scripting.FormulaData B26 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 150);
            B26.Name = "B26";
            global::JalveVel.Edge.Scripting.FormulaData B27 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 165);
            B27.Name = "B27";
            global::JalveVel.Edge.Scripting.FormulaData B28 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 180);
            B28.Name = "B28";
            global::JalveVel.Edge.Scripting.FormulaData B29 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 195);
            B29.Name = "B29";
            global::JalveVel.Edge.Scripting.FormulaData B30 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 210);
            B30.Name = "B30";
            global::JalveVel.Edge.Scripting.FormulaData B31 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 225);
            B31.Name = "B31";
            global::JalveVel.Edge.Scripting.FormulaData B32 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 240);
            B32.Name = "B32";
            global::JalveVel.Edge.Scripting.FormulaData B33 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 255);
            B33.Name = "B33";
            global::JalveVel.Edge.Scripting.FormulaData B34 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 270);
            B34.Name = "B34";
            global::JalveVel.Edge.Scripting.FormulaData B35 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 285);
            B35.Name = "B35";
            global::JalveVel.Edge.Scripting.FormulaData B36 = @BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE) 
                                / 2), 300);
            B36.Name = "B36";
            // Each A flag is 1 when the shorter filter divided by the longer exceeds 1, and 0
            // otherwise. In every pair the longer period is five times the shorter: 3 and 15 here,
            // 15 and 75 for A5, and 60 and 300 for A20. With B1 at 101 and B5 at 100 the ratio is
            // 1.01, so A1 is 1. A ratio of exactly 1 gives 0.
            global::JalveVel.Edge.Scripting.FormulaData A1 = @IF(((B1 
                                / B5) 
                                > 1), 1, 0);
            A1.Name = "A1";
            global::JalveVel.Edge.Scripting.FormulaData A2 = @IF(((B2 
                                / B10) 
                                > 1), 1, 0);
            A2.Name = "A2";
            global::JalveVel.Edge.Scripting.FormulaData A3 = @IF(((B3 
                                / B15) 
                                > 1), 1, 0);
            A3.Name = "A3";
            global::JalveVel.Edge.Scripting.FormulaData A4 = @IF(((B4 
                                / B20) 
                                > 1), 1, 0);
            A4.Name = "A4";
            // From A5 onward, flag An compares Bn with B(n+16), so A5 reads B5 and B21, and A20
            // reads B20 and B36. A1 to A4 instead pair B1, B2, B3 and B4 with B5, B10, B15 and
            // B20. Each flag yields only 0 or 1, so the count built next runs from 0 to 20.
            global::JalveVel.Edge.Scripting.FormulaData A5 = @IF(((B5 
                                / B21) 
                                > 1), 1, 0);
            A5.Name = "A5";
            global::JalveVel.Edge.Scripting.FormulaData A6 = @IF(((B6 
                                / B22) 
                                > 1), 1, 0);
            A6.Name = "A6";
            global::JalveVel.Edge.Scripting.FormulaData A7 = @IF(((B7 
                                / B23) 
                                > 1), 1, 0);
            A7.Name = "A7";
            global::JalveVel.Edge.Scripting.FormulaData A8 = @IF(((B8 
                                / B24) 
                                > 1), 1, 0);
            A8.Name = "A8";
            global::JalveVel.Edge.Scripting.FormulaData A9 = @IF(((B9 
                                / B25) 
                                > 1), 1, 0);
            A9.Name = "A9";
            global::JalveVel.Edge.Scripting.FormulaData A10 = @IF(((B10 
                                / B26) 
                                > 1), 1, 0);
            A10.Name = "A10";
            global::JalveVel.Edge.Scripting.FormulaData A11 = @IF(((B11 
                                / B27) 
                                > 1), 1, 0);
            A11.Name = "A11";
            global::JalveVel.Edge.Scripting.FormulaData A12 = @IF(((B12 
                                / B28) 
                                > 1), 1, 0);
            A12.Name = "A12";
            global::JalveVel.Edge.Scripting.FormulaData A13 = @IF(((B13 
                                / B29) 
                                > 1), 1, 0);
            A13.Name = "A13";
            global::JalveVel.Edge.Scripting.FormulaData A14 = @IF(((B14 
                                / B30) 
                                > 1), 1, 0);
            A14.Name = "A14";
            global::JalveVel.Edge.Scripting.FormulaData A15 = @IF(((B15 
                                / B31) 
                                > 1), 1, 0);
            A15.Name = "A15";
            global::JalveVel.Edge.Scripting.FormulaData A16 = @IF(((B16 
                                / B32) 
                                > 1), 1, 0);
            A16.Name = "A16";
            global::JalveVel.Edge.Scripting.FormulaData A17 = @IF(((B17 
                                / B33) 
                                > 1), 1, 0);
            A17.Name = "A17";
            global::JalveVel.Edge.Scripting.FormulaData A18 = @IF(((B18 
                                / B34) 
                                > 1), 1, 0);
            A18.Name = "A18";
            global::JalveVel.Edge.Scripting.FormulaData A19 = @IF(((B19 
                                / B35) 
                                > 1), 1, 0);
            A19.Name = "A19";
            global::JalveVel.Edge.Scripting.FormulaData A20 = @IF(((B20 
                                / B36) 
                                > 1), 1, 0);
            A20.Name = "A20";
            // Total is reassigned here to a count of the twenty filter comparisons. Val1 to Val7
            // and RT were built from the earlier ordering score and keep that series, because
            // reassigning a C# variable does not change objects already made from its old value.
            // The DALDARA == 1 branches below read this new count, not the ordering score. Its range
            // is 0 to 20.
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
            // The new series is again named Total. It gets width 3, where the first series had
            // width 2.
            Total.SetAttrs("Width3,ColorBlack");
            global::JalveVel.Edge.Scripting.FormulaData TotalA = @MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // A close equal to the previous close counts as up, because Closeup uses >= and
            // CloseDn uses <. Wherever a previous close exists, exactly one of the two holds. For
            // example, a close of 50 after 50 is Closeup.
            global::JalveVel.Edge.Scripting.FormulaData Closeup = (this.CLOSE 
                        >= @REF(this.CLOSE, 1));
            Closeup.Name = "Closeup";
            global::JalveVel.Edge.Scripting.FormulaData CloseDn = (this.CLOSE 
                        < @REF(this.CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // The bar colouring for modes 1 to 21 is a chain of nested IFs: only the branch whose
            // DALDARA value matches can pass STOCK through. DALDARA 1 compares the filter count with the
            // bar before. DALDARA n, for n from 2 to 21, reads A(n-1); for example, DALDARA 2 reads A1
            // (period 3 against 15) and DALDARA 21 reads A20 (60 against 300). AA1 takes the bars
            // where that test is bearish (count falling, or the A flag is 0) and the close rose or
            // held. Any other DALDARA value falls through to NaN, so DALDARA 0, 22 and 23 leave AA1 to AA4
            // empty.
            global::JalveVel.Edge.Scripting.FormulaData AA1 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 1)) 
                                & (Total < @REF(Total, 1))) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 2)) 
                                & (A1 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 3)) 
                                & (A2 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 4)) 
                                & (A3 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 5)) 
                                & (A4 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 6)) 
                                & (A5 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 7)) 
                                & (A6 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 8)) 
                                & (A7 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 9)) 
                                & (A8 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 10)) 
                                & (A9 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 11)) 
                                & (A10 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 12)) 
                                & (A11 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 13)) 
                                & (A12 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 14)) 
                                & (A13 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 15)) 
                                & (A14 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 16)) 
                                & (A15 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 17)) 
                                & (A16 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 18)) 
                                & (A17 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 19)) 
                                & (A18 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 20)) 
                                & (A19 == 0)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 21)) 
                                & (A20 == 0)) 
                                & Closeup), this.STOCK, global::System.Double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // The four attribute strings draw MONOSTOCK bars. The up-close series of each side use
            // a White brush and the down-close series a solid brush. DarkRed marks the bearish
            // pair AA1 and AA2, and Blue the bullish pair AA3 and AA4.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats the AA1 chain with CloseDn, so for a given bar and mode only one of AA1
            // and AA2 can hold the bar. Keep the DALDARA numbering identical across AA1 to AA4. If one
            // chain is shifted, the same mode draws the bearish side from one filter pair and the
            // bullish side from another.
            global::JalveVel.Edge.Scripting.FormulaData AA2 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 1)) 
                                & (Total < @REF(Total, 1))) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 2)) 
                                & (A1 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 3)) 
                                & (A2 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 4)) 
                                & (A3 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 5)) 
                                & (A4 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 6)) 
                                & (A5 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 7)) 
                                & (A6 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 8)) 
                                & (A7 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 9)) 
                                & (A8 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 10)) 
                                & (A9 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 11)) 
                                & (A10 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 12)) 
                                & (A11 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 13)) 
                                & (A12 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 14)) 
                                & (A13 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 15)) 
                                & (A14 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 16)) 
                                & (A15 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 17)) 
                                & (A16 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 18)) 
                                & (A17 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 19)) 
                                & (A18 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 20)) 
                                & (A19 == 0)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 21)) 
                                & (A20 == 0)) 
                                & CloseDn), this.STOCK, global::System.Double.NaN)))))))))))))))))))));
            // Mode 1 worked through: with DALDARA 1, a filter count of 12 on the previous bar and
            // 11 now, and a close of 49 after 50, the first branch of this chain passes and AA2
            // holds STOCK. AA1 is NaN because the close fell, and AA3 and AA4 are NaN because the
            // count fell.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 are the bullish side. The count is not lower than the previous bar's
            // count, or the selected A flag is 1. Because A flags are only ever 0 or 1, AA1 to AA4
            // together cover every bar for modes 2 to 21. For DALDARA 1 on the first bar, the previous
            // count may not exist yet, so that bar can land in none of them.
            global::JalveVel.Edge.Scripting.FormulaData AA3 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 1)) 
                                & (Total >= @REF(Total, 1))) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 2)) 
                                & (A1 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 3)) 
                                & (A2 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 4)) 
                                & (A3 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 5)) 
                                & (A4 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 6)) 
                                & (A5 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 7)) 
                                & (A6 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 8)) 
                                & (A7 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 9)) 
                                & (A8 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 10)) 
                                & (A9 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 11)) 
                                & (A10 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 12)) 
                                & (A11 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 13)) 
                                & (A12 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 14)) 
                                & (A13 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 15)) 
                                & (A14 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 16)) 
                                & (A15 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 17)) 
                                & (A16 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 18)) 
                                & (A17 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 19)) 
                                & (A18 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 20)) 
                                & (A19 == 1)) 
                                & Closeup), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 21)) 
                                & (A20 == 1)) 
                                & Closeup), this.STOCK, global::System.Double.NaN)))))))))))))))))))));
            // Mode 5 worked through: DALDARA 5 reads A4, the filters with periods 12 and 60. With
            // B4 at 101 and B20 at 100, A4 is 1, and a close of 50 after 49 puts the bar in AA3.
            // AA1, AA2 and AA4 stay NaN, since their DALDARA 5 branches need A4 to be 0 or the
            // close to fall.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            global::JalveVel.Edge.Scripting.FormulaData AA4 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 1)) 
                                & (Total >= @REF(Total, 1))) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 2)) 
                                & (A1 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 3)) 
                                & (A2 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 4)) 
                                & (A3 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 5)) 
                                & (A4 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 6)) 
                                & (A5 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 7)) 
                                & (A6 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 8)) 
                                & (A7 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 9)) 
                                & (A8 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 10)) 
                                & (A9 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 11)) 
                                & (A10 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 12)) 
                                & (A11 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 13)) 
                                & (A12 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 14)) 
                                & (A13 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 15)) 
                                & (A14 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 16)) 
                                & (A15 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 17)) 
                                & (A16 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 18)) 
                                & (A17 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 19)) 
                                & (A18 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 20)) 
                                & (A19 == 1)) 
                                & CloseDn), this.STOCK, @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 21)) 
                                & (A20 == 1)) 
                                & CloseDn), this.STOCK, global::System.Double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            // AA4 takes the bullish bars whose close fell. For example, under DALDARA 1 the count
            // holds at 12 and the close goes from 50 to 49.
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 colours by where the close sits against the two price lines C0 and C1. It
            // uses three zones: below PLmn, at or above PLmx, and between them (or on PLmn). A
            // close exactly on PLmn, below PLmx, is gold.
            global::JalveVel.Edge.Scripting.FormulaData AA5 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 22)) 
                                & (this.CLOSE < PLmn)) 
                                & Closeup), this.STOCK, global::System.Double.NaN);
            // Mode 22 worked through: with C0 101 and C1 99, PLmn is 99 and PLmx is 101. A close
            // of 98, up from 97, lands in AA5. A close of 101 goes to AA7 or AA8, and a close of
            // 100 to AA9 or AA10, depending on the previous close.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // When C0 equals C1, PLmn equals PLmx. The gold test, CLOSE >= PLmn and CLOSE < PLmx,
            // then cannot pass, so each bar in mode 22 goes to the red pair or the blue pair.
            global::JalveVel.Edge.Scripting.FormulaData AA6 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 22)) 
                                & (this.CLOSE < PLmn)) 
                                & CloseDn), this.STOCK, global::System.Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close exactly equal to PLmx is in the upper zone, because this test uses >=.
            global::JalveVel.Edge.Scripting.FormulaData AA7 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 22)) 
                                & (this.CLOSE >= PLmx)) 
                                & Closeup), this.STOCK, global::System.Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            global::JalveVel.Edge.Scripting.FormulaData AA8 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 22)) 
                                & (this.CLOSE >= PLmx)) 
                                & CloseDn), this.STOCK, global::System.Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            global::JalveVel.Edge.Scripting.FormulaData AA9 = @IF(((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 22)) 
                                & (this.CLOSE >= PLmn)) 
                                & (this.CLOSE < PLmx)) 
                                & Closeup), this.STOCK, global::System.Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            global::JalveVel.Edge.Scripting.FormulaData AA10 = @IF(((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 22)) 
                                & (this.CLOSE >= PLmn)) 
                                & (this.CLOSE < PLmx)) 
                                & CloseDn), this.STOCK, global::System.Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same three-zone rule against the Tenkan/Kijun range, MnTK to MxTK.
            // A close exactly on MnTK, below MxTK, is gold. When Tenkan equals Kijun, the middle
            // zone is empty and every close falls into one of the outer zones.
            global::JalveVel.Edge.Scripting.FormulaData AA11 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 23)) 
                                & (this.CLOSE < MnTK)) 
                                & Closeup), this.STOCK, global::System.Double.NaN);
            // Mode 23 worked through: with Tenkan 105 and Kijun 101, MnTK is 101 and MxTK is 105.
            // A close of 100, down from 102, goes to AA12. A close of 105 goes to AA13 or AA14,
            // and a close of 103 to AA15 or AA16.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            global::JalveVel.Edge.Scripting.FormulaData AA12 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 23)) 
                                & (this.CLOSE < MnTK)) 
                                & CloseDn), this.STOCK, global::System.Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            global::JalveVel.Edge.Scripting.FormulaData AA13 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 23)) 
                                & (this.CLOSE >= MxTK)) 
                                & Closeup), this.STOCK, global::System.Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            global::JalveVel.Edge.Scripting.FormulaData AA14 = @IF((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 23)) 
                                & (this.CLOSE >= MxTK)) 
                                & CloseDn), this.STOCK, global::System.Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            global::JalveVel.Edge.Scripting.FormulaData AA15 = @IF(((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 23)) 
                                & (this.CLOSE >= MnTK)) 
                                & (this.CLOSE < MxTK)) 
                                & Closeup), this.STOCK, global::System.Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            global::JalveVel.Edge.Scripting.FormulaData AA16 = @IF(((((global::JalveVel.Edge.Scripting.FormulaData)((DALDARA == 23)) 
                                & (this.CLOSE >= MnTK)) 
                                & (this.CLOSE < MxTK)) 
                                & CloseDn), this.STOCK, global::System.Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text visibility is switched off for all sixteen AA series, as it is for the bands
            // and Val lines.
            @SETTEXTVISIBLE(AA1, false);
            @SETTEXTVISIBLE(AA2, false);
            @SETTEXTVISIBLE(AA3, false);
            @SETTEXTVISIBLE(AA4, false);
            @SETTEXTVISIBLE(AA5, false);
            @SETTEXTVISIBLE(AA6, false);
            @SETTEXTVISIBLE(AA7, false);
            @SETTEXTVISIBLE(AA8, false);
            @SETTEXTVISIBLE(AA9, false);
            @SETTEXTVISIBLE(AA10, false);
            @SETTEXTVISIBLE(AA11, false);
            @SETTEXTVISIBLE(AA12, false);
            @SETTEXTVISIBLE(AA13, false);
            @SETTEXTVISIBLE(AA14, false);
            @SETTEXTVISIBLE(AA15, false);
            @SETTEXTVISIBLE(AA16, false);
            // The package lists 39 series: the five bands, the seven Val lines, the six Val fills,
            // C0, C1 and C10, the two C0/C1 fills, and AA1 to AA16. Locals missing from this list,
            // such as Tenkan, Kijun and the A flags, reach the caller only through the listed
            // series built from them.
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
                DD1AZ0, 
                DD2AZ1, 
                DD3AZ2, 
                DD4AZ3, 
                DD5AZ4, 
                DD6AZ5, 
                C0, 
                C1, 
                C10, 
                DD3AZ4, 
                DD3AZ5, 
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
                AA16}, 
                "");
        }
        
        /// <summary>
        /// A fixed label that depends on no parameter and no data.
        /// </summary>
        public override string LongName {
            get {
                return "Clouds";
            }
        }
        
        /// <summary>
        /// Returns the same constant on every call.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }
    }
}

#pragma warning restore 1591
