/*
 * Builds a chart indicator from price bars: a shifted typical-price average with two pairs of
 * deviation bands, a seven-level ladder of stop-like levels, two short shifted averages with
 * fills, and bar colouring. Run derives Tenkan, Kijun and the two Senkou lines, ranks them against
 * the close, and turns that ranking into a score through the Con, P and M series summed into
 * Total. The sign of Total decides whether the ladder trails below the highs or above the lows.
 * DALDARA picks one of three colouring schemes: one uses a daily and weekly signal fetched through
 * FML, one compares the close with PL and PL1, and one compares it with Tenkan and Kijun.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    
    /// <summary>
    /// The category attribute files the class under the string HK. As a FormulaBase it supplies
    /// Run, which builds every series from the data provider, and it overrides LongName and
    /// Description.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_Bongo_D_W_w_ICDevStop : FormulaBase
    {
        
        /// <summary>
        /// BBN is the bar count for both the typical-price average TP and the STDP of the close
        /// behind the four band lines.
        /// </summary>
        public double BBN;
        
        /// <summary>
        /// PZ1 multiplies the STDP of the close for the inner lines HL and LL. PZ2 below does the
        /// same for the outer lines HL2 and LL2, so with the registered 1 and 2 the outer pair sits
        /// twice as far from TP.
        /// </summary>
        public double PZ1;
        
        public double PZ2;
        
        /// <summary>
        /// TENKANPERIOD is the high/low window for Tenkan. Tenkan feeds MnTK and MxTK for DALDARA
        /// 3, and it is SMA2 in the ranking.
        /// </summary>
        public double TENKANPERIOD;
        
        /// <summary>
        /// KIJUNPERIOD has three roles. It is the Kijun window, twice its value is the SenkouB
        /// window, and it is the shift applied to SenkouA, SenkouB and Chikou.
        /// </summary>
        public double KIJUNPERIOD;
        
        /// <summary>
        /// CHIKOU_PLT is tested only for equality with 0, and any other value switches the Chikou
        /// series from NaN to shifted closes.
        /// </summary>
        public double CHIKOU_PLT;
        
        /// <summary>
        /// DALDARA is compared exactly with 1, 2 and 3, so only those values let an AA group paint.
        /// Any other value, such as 0 or 1.5, leaves every AA series NaN on every bar.
        /// </summary>
        public double DALDARA;
        
        /// <summary>
        /// The constructor only registers parameters: seven AddParam calls, one for each public
        /// field, all of type DOUBLE.
        /// </summary>
        public DALDARA_HK_Bongo_D_W_w_ICDevStop()
        {
            // Each call passes a name, three numeric strings, an empty string and the type. In
            // every call the first number lies within or on the other two, as for BBN, where 60
            // sits between 10 and 100.
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
            // DALDARA's bounds of 0 and 3 include 0, a value that no AA condition matches.
            this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.DOUBLE);
        }
        
        /// <summary>
        /// Run builds every series in one pass of whole-series expressions, in this order: the
        /// bands, the Ichimoku lines and their ranking into Total, the Val ladder chosen by the
        /// sign of Total, the PL lines, Sys from FML, and last the DALDARA colouring, which reads
        /// Sys, PL and PL1, or Tenkan and Kijun.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DP is stored on the instance before any use of H, L, C or CLOSE in this method. It
            // is also passed straight to FML further down.
            this.DataProvider = DP;
            // TP is the MA of the typical price (H+L+C)/3 over BBN bars, shifted back one bar.
            // With BBN 60, on bar 100 it averages bars 40 to 99.
            JalveVel.Edge.Scripting.FormulaData TP = REF(MA((H + L + C) / 3, BBN), 1);
            TP.Name = "MID";
            TP.SetAttrs("Width3,ColorBlue");
            // The band width uses STDP of CLOSE over the same BBN bars but without the one-bar
            // REF, so the width ends on the current bar while TP ends on the previous one. With TP
            // 100, a deviation of 2 and PZ1 1, HL is 102 and LL 98. With PZ2 2, HL2 is 104 and LL2
            // 96.
            JalveVel.Edge.Scripting.FormulaData TP_Up1 = (TP + (PZ1 * STDP(CLOSE, BBN)));
            TP_Up1.Name = "HL";
            TP_Up1.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData TP_Dwn1 = (TP - (PZ1 * STDP(CLOSE, BBN)));
            TP_Dwn1.Name = "LL";
            TP_Dwn1.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData TP_Up2 = (TP + (PZ2 * STDP(CLOSE, BBN)));
            TP_Up2.Name = "HL2";
            TP_Up2.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData TP_Dwn2 = (TP - (PZ2 * STDP(CLOSE, BBN)));
            TP_Dwn2.Name = "LL2";
            TP_Dwn2.SetAttrs("Width2,ColorBlack");
            // SETTEXTVISIBLE is called with false for each of the five band lines, and the lines
            // themselves stay in the returned package with their Width and Color attributes.
            this.SETTEXTVISIBLE(TP, false);
            this.SETTEXTVISIBLE(TP_Up1, false);
            this.SETTEXTVISIBLE(TP_Dwn1, false);
            this.SETTEXTVISIBLE(TP_Up2, false);
            this.SETTEXTVISIBLE(TP_Dwn2, false);
            // The Tenkan, Kijun and Senkou lines below are computed for the trend score and the
            // DALDARA 3 colouring. None of them is plotted, because none is in the returned package.
            JalveVel.Edge.Scripting.FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
            // their own window. With a 9-bar high of 110 and a low of 100, Tenkan is 105.
            JalveVel.Edge.Scripting.FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT == 0 compares a plain double, so the condition is the same on every bar.
            // At 0 every Chikou value is NaN. Otherwise it is REF of the close at minus
            // KIJUNPERIOD, a negative shift that points 26 bars ahead by default.
            JalveVel.Edge.Scripting.FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // SenkouA is the Tenkan/Kijun average as it stood KIJUNPERIOD bars earlier. If Tenkan
            // was 105 and Kijun 103 twenty-six bars back, SenkouA on this bar is 104, and the
            // ranking below compares that shifted value with the current close, Tenkan and Kijun.
            JalveVel.Edge.Scripting.FormulaData SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes its high/low midpoint over twice KIJUNPERIOD, 52 bars at the
            // registered 26, and has the same KIJUNPERIOD shift as SenkouA.
            JalveVel.Edge.Scripting.FormulaData SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // The lower and upper of Tenkan and Kijun, used as the band edges for the DALDARA 3
            // colouring.
            JalveVel.Edge.Scripting.FormulaData MnTK = MIN(new JalveVel.Edge.Scripting.FormulaData[] {
                        Tenkan,
                        Kijun});
            MnTK.Name = "MnTK";
            JalveVel.Edge.Scripting.FormulaData MxTK = MAX(new JalveVel.Edge.Scripting.FormulaData[] {
                        Tenkan,
                        Kijun});
            MxTK.Name = "MxTK";
            // BLTK and BRTK split bars by Tenkan against Kijun, with equality counted in BLTK.
            // BLSAB and BRSAB below do the same for SenkouA against SenkouB.
            JalveVel.Edge.Scripting.FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            JalveVel.Edge.Scripting.FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // MnSAB and MxSAB take the lower and upper of the two Senkou lines on each bar, in the
            // same way MnTK and MxTK do for Tenkan and Kijun.
            JalveVel.Edge.Scripting.FormulaData MnSAB = MIN(new JalveVel.Edge.Scripting.FormulaData[] {
                        SenkouA,
                        SenkouB});
            MnSAB.Name = "MnSAB";
            JalveVel.Edge.Scripting.FormulaData MxSAB = MAX(new JalveVel.Edge.Scripting.FormulaData[] {
                        SenkouA,
                        SenkouB});
            MxSAB.Name = "MxSAB";
            JalveVel.Edge.Scripting.FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            JalveVel.Edge.Scripting.FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // The five SMA series are the values being ranked: SMA1 is the close, SMA2 Tenkan,
            // SMA3 Kijun, SMA4 SenkouA and SMA5 SenkouB, with the last four taken through Clone.
            // Every Con condition below chains four strict comparisons, so it holds only when all
            // five values differ and stand in one exact order. Any tie sets every Con series to 0.
            JalveVel.Edge.Scripting.FormulaData SMA1 = (CLOSE);
            SMA1.Name = "SMA1";
            JalveVel.Edge.Scripting.FormulaData SMA2 = (Tenkan.Clone());
            SMA2.Name = "SMA2";
            JalveVel.Edge.Scripting.FormulaData SMA3 = (Kijun.Clone());
            SMA3.Name = "SMA3";
            JalveVel.Edge.Scripting.FormulaData SMA4 = (SenkouA.Clone());
            SMA4.Name = "SMA4";
            JalveVel.Edge.Scripting.FormulaData SMA5 = (SenkouB.Clone());
            SMA5.Name = "SMA5";
            // P10 scores 10 for the order close > Tenkan > Kijun > SenkouA > SenkouB, for example
            // 105, 104, 103, 102, 101. The & operators join the four comparisons, and IF yields 10
            // or 0.
            JalveVel.Edge.Scripting.FormulaData P10 = IF(((SMA1 > SMA2) 
                            & ((SMA2 > SMA3) 
                            & ((SMA3 > SMA4) & (SMA4 > SMA5)))), 10, 0);
            P10.Name = "P10";
            // Each of the four 9-point orderings differs from the P10 order by one swap of
            // neighbours. Con9A swaps the two Senkou lines, Con9B Tenkan and Kijun, Con9C the
            // close and Tenkan, and Con9D Kijun and SenkouA.
            JalveVel.Edge.Scripting.FormulaData Con9A = IF(((SMA1 > SMA2) 
                            & ((SMA2 > SMA3) 
                            & ((SMA3 > SMA5) & (SMA5 > SMA4)))), 9, 0);
            Con9A.Name = "Con9A";
            JalveVel.Edge.Scripting.FormulaData Con9B = IF(((SMA1 > SMA3) 
                            & ((SMA3 > SMA2) 
                            & ((SMA2 > SMA4) & (SMA4 > SMA5)))), 9, 0);
            Con9B.Name = "Con9B";
            JalveVel.Edge.Scripting.FormulaData Con9C = IF(((SMA2 > SMA1) 
                            & ((SMA1 > SMA3) 
                            & ((SMA3 > SMA4) & (SMA4 > SMA5)))), 9, 0);
            Con9C.Name = "Con9C";
            JalveVel.Edge.Scripting.FormulaData Con9D = IF(((SMA1 > SMA2) 
                            & ((SMA2 > SMA4) 
                            & ((SMA4 > SMA3) & (SMA3 > SMA5)))), 9, 0);
            Con9D.Name = "Con9D";
            // The four Con9 orderings are all different, so on a bar at most one of them is
            // nonzero and P9 is 9 or 0. The same pattern of IF scores summed into one P or M
            // series repeats for every level down to M10.
            JalveVel.Edge.Scripting.FormulaData P9 = (((Con9A + Con9B) 
                        + (Con9C + Con9D)));
            P9.Name = "P9";
            // Con8A is close > Kijun > Tenkan > SenkouB > SenkouA. Con8B is Tenkan > close > Kijun
            // > SenkouB > SenkouA. Con8C is Tenkan > close > SenkouA > Kijun > SenkouB.
            JalveVel.Edge.Scripting.FormulaData Con8A = IF(((SMA1 > SMA3) 
                            & ((SMA3 > SMA2) 
                            & ((SMA2 > SMA5) & (SMA5 > SMA4)))), 8, 0);
            Con8A.Name = "Con8A";
            JalveVel.Edge.Scripting.FormulaData Con8B = IF(((SMA2 > SMA1) 
                            & ((SMA1 > SMA3) 
                            & ((SMA3 > SMA5) & (SMA5 > SMA4)))), 8, 0);
            Con8B.Name = "Con8B";
            JalveVel.Edge.Scripting.FormulaData Con8C = IF(((SMA2 > SMA1) 
                            & ((SMA1 > SMA4) 
                            & ((SMA4 > SMA3) & (SMA3 > SMA5)))), 8, 0);
            Con8C.Name = "Con8C";
            JalveVel.Edge.Scripting.FormulaData P8 = ((Con8A + Con8B) + Con8C);
            P8.Name = "P8";
            // The 7 level has six orderings, Con7A to Con7F. Con7B, for example, is Tenkan > Kijun
            // > close > SenkouA > SenkouB.
            JalveVel.Edge.Scripting.FormulaData Con7A = IF(((SMA1 > SMA2) 
                            & ((SMA2 > SMA5) 
                            & ((SMA5 > SMA3) & (SMA3 > SMA4)))), 7, 0);
            Con7A.Name = "Con7A";
            JalveVel.Edge.Scripting.FormulaData Con7B = IF(((SMA2 > SMA3) 
                            & ((SMA3 > SMA1) 
                            & ((SMA1 > SMA4) & (SMA4 > SMA5)))), 7, 0);
            Con7B.Name = "Con7B";
            JalveVel.Edge.Scripting.FormulaData Con7C = IF(((SMA3 > SMA1) 
                            & ((SMA1 > SMA2) 
                            & ((SMA2 > SMA4) & (SMA4 > SMA5)))), 7, 0);
            Con7C.Name = "Con7C";
            JalveVel.Edge.Scripting.FormulaData Con7D = IF(((SMA1 > SMA2) 
                            & ((SMA2 > SMA4) 
                            & ((SMA4 > SMA5) & (SMA5 > SMA3)))), 7, 0);
            Con7D.Name = "Con7D";
            JalveVel.Edge.Scripting.FormulaData Con7E = IF(((SMA1 > SMA3) 
                            & ((SMA3 > SMA4) 
                            & ((SMA4 > SMA2) & (SMA2 > SMA5)))), 7, 0);
            Con7E.Name = "Con7E";
            JalveVel.Edge.Scripting.FormulaData Con7F = IF(((SMA1 > SMA4) 
                            & ((SMA4 > SMA2) 
                            & ((SMA2 > SMA3) & (SMA3 > SMA5)))), 7, 0);
            Con7F.Name = "Con7F";
            JalveVel.Edge.Scripting.FormulaData P7 = ((((Con7A + Con7B) 
                        + (Con7C + Con7D)) 
                        + (Con7E + Con7F)));
            P7.Name = "P7";
            // Con6A is Tenkan > close > SenkouB > Kijun > SenkouA, and the 6 level holds seven
            // orderings, Con6A to Con6G.
            JalveVel.Edge.Scripting.FormulaData Con6A = IF(((SMA2 > SMA1) 
                            & ((SMA1 > SMA5) 
                            & ((SMA5 > SMA3) & (SMA3 > SMA4)))), 6, 0);
            Con6A.Name = "Con6A";
            JalveVel.Edge.Scripting.FormulaData Con6B = IF(((SMA2 > SMA3) 
                            & ((SMA3 > SMA1) 
                            & ((SMA1 > SMA5) & (SMA5 > SMA4)))), 6, 0);
            Con6B.Name = "Con6B";
            JalveVel.Edge.Scripting.FormulaData Con6C = IF(((SMA3 > SMA1) 
                            & ((SMA1 > SMA2) 
                            & ((SMA2 > SMA5) & (SMA5 > SMA4)))), 6, 0);
            Con6C.Name = "Con6C";
            JalveVel.Edge.Scripting.FormulaData Con6D = IF(((SMA3 > SMA2) 
                            & ((SMA2 > SMA1) 
                            & ((SMA1 > SMA4) & (SMA4 > SMA5)))), 6, 0);
            Con6D.Name = "Con6D";
            JalveVel.Edge.Scripting.FormulaData Con6E = IF(((SMA1 > SMA2) 
                            & ((SMA2 > SMA5) 
                            & ((SMA5 > SMA4) & (SMA4 > SMA3)))), 6, 0);
            Con6E.Name = "Con6E";
            JalveVel.Edge.Scripting.FormulaData Con6F = IF(((SMA1 > SMA4) 
                            & ((SMA4 > SMA3) 
                            & ((SMA3 > SMA2) & (SMA2 > SMA5)))), 6, 0);
            Con6F.Name = "Con6F";
            JalveVel.Edge.Scripting.FormulaData Con6G = IF(((SMA2 > SMA1) 
                            & ((SMA1 > SMA4) 
                            & ((SMA4 > SMA5) & (SMA5 > SMA3)))), 6, 0);
            Con6G.Name = "Con6G";
            // P6 adds all seven Con6 series. Addition does not depend on grouping, so the nested
            // parentheses here and in the other sums do not change the result.
            JalveVel.Edge.Scripting.FormulaData P6 = (((((Con6A + Con6B) 
                        + (Con6C + Con6D)) 
                        + (Con6E + Con6F)) 
                        + Con6G));
            P6.Name = "P6";
            // Con5A is close > Kijun > SenkouB > Tenkan > SenkouA, the first of six orderings
            // worth 5.
            JalveVel.Edge.Scripting.FormulaData Con5A = IF(((SMA1 > SMA3) 
                            & ((SMA3 > SMA5) 
                            & ((SMA5 > SMA2) & (SMA2 > SMA4)))), 5, 0);
            Con5A.Name = "Con5A";
            JalveVel.Edge.Scripting.FormulaData Con5B = IF(((SMA3 > SMA2) 
                            & ((SMA2 > SMA1) 
                            & ((SMA1 > SMA5) & (SMA5 > SMA4)))), 5, 0);
            Con5B.Name = "Con5B";
            JalveVel.Edge.Scripting.FormulaData Con5C = IF(((SMA2 > SMA1) 
                            & ((SMA1 > SMA5) 
                            & ((SMA5 > SMA4) & (SMA4 > SMA3)))), 5, 0);
            Con5C.Name = "Con5C";
            JalveVel.Edge.Scripting.FormulaData Con5D = IF(((SMA3 > SMA1) 
                            & ((SMA1 > SMA4) 
                            & ((SMA4 > SMA2) & (SMA2 > SMA5)))), 5, 0);
            Con5D.Name = "Con5D";
            JalveVel.Edge.Scripting.FormulaData Con5E = IF(((SMA1 > SMA4) 
                            & ((SMA4 > SMA2) 
                            & ((SMA2 > SMA5) & (SMA5 > SMA3)))), 5, 0);
            Con5E.Name = "Con5E";
            JalveVel.Edge.Scripting.FormulaData Con5F = IF(((SMA2 > SMA4) 
                            & ((SMA4 > SMA1) 
                            & ((SMA1 > SMA3) & (SMA3 > SMA5)))), 5, 0);
            Con5F.Name = "Con5F";
            JalveVel.Edge.Scripting.FormulaData P5 = ((((Con5A + Con5B) 
                        + (Con5C + Con5D)) 
                        + (Con5E + Con5F)));
            P5.Name = "P5";
            // Con4A is close > SenkouB > Tenkan > Kijun > SenkouA, the first of four orderings
            // worth 4.
            JalveVel.Edge.Scripting.FormulaData Con4A = IF(((SMA1 > SMA5) 
                            & ((SMA5 > SMA2) 
                            & ((SMA2 > SMA3) & (SMA3 > SMA4)))), 4, 0);
            Con4A.Name = "Con4A";
            JalveVel.Edge.Scripting.FormulaData Con4B = IF(((SMA1 > SMA3) 
                            & ((SMA3 > SMA4) 
                            & ((SMA4 > SMA5) & (SMA5 > SMA2)))), 4, 0);
            Con4B.Name = "Con4B";
            JalveVel.Edge.Scripting.FormulaData Con4C = IF(((SMA2 > SMA3) 
                            & ((SMA3 > SMA4) 
                            & ((SMA4 > SMA1) & (SMA1 > SMA5)))), 4, 0);
            Con4C.Name = "Con4C";
            JalveVel.Edge.Scripting.FormulaData Con4D = IF(((SMA4 > SMA1) 
                            & ((SMA1 > SMA2) 
                            & ((SMA2 > SMA3) & (SMA3 > SMA5)))), 4, 0);
            Con4D.Name = "Con4D";
            JalveVel.Edge.Scripting.FormulaData P4 = (((Con4A + Con4B) + Con4C) 
                        + Con4D);
            P4.Name = "P4";
            // The 3 level is one of the widest, with ten orderings. Con3A is close > SenkouB >
            // Kijun > Tenkan > SenkouA.
            JalveVel.Edge.Scripting.FormulaData Con3A = IF(((SMA1 > SMA5) 
                            & ((SMA5 > SMA3) 
                            & ((SMA3 > SMA2) & (SMA2 > SMA4)))), 3, 0);
            Con3A.Name = "Con3A";
            JalveVel.Edge.Scripting.FormulaData Con3B = IF(((SMA3 > SMA1) 
                            & ((SMA1 > SMA5) 
                            & ((SMA5 > SMA2) & (SMA2 > SMA4)))), 3, 0);
            Con3B.Name = "Con3B";
            JalveVel.Edge.Scripting.FormulaData Con3C = IF(((SMA1 > SMA5) 
                            & ((SMA5 > SMA2) 
                            & ((SMA2 > SMA4) & (SMA4 > SMA3)))), 3, 0);
            Con3C.Name = "Con3C";
            JalveVel.Edge.Scripting.FormulaData Con3D = IF(((SMA1 > SMA3) 
                            & ((SMA3 > SMA5) 
                            & ((SMA5 > SMA4) & (SMA4 > SMA2)))), 3, 0);
            Con3D.Name = "Con3D";
            JalveVel.Edge.Scripting.FormulaData Con3E = IF(((SMA3 > SMA2) 
                            & ((SMA2 > SMA4) 
                            & ((SMA4 > SMA1) & (SMA1 > SMA5)))), 3, 0);
            Con3E.Name = "Con3E";
            JalveVel.Edge.Scripting.FormulaData Con3F = IF(((SMA1 > SMA4) 
                            & ((SMA4 > SMA3) 
                            & ((SMA3 > SMA5) & (SMA5 > SMA2)))), 3, 0);
            Con3F.Name = "Con3F";
            JalveVel.Edge.Scripting.FormulaData Con3G = IF(((SMA2 > SMA4) 
                            & ((SMA4 > SMA1) 
                            & ((SMA1 > SMA5) & (SMA5 > SMA3)))), 3, 0);
            Con3G.Name = "Con3G";
            JalveVel.Edge.Scripting.FormulaData Con3H = IF(((SMA2 > SMA4) 
                            & ((SMA4 > SMA3) 
                            & ((SMA3 > SMA1) & (SMA1 > SMA5)))), 3, 0);
            Con3H.Name = "Con3H";
            JalveVel.Edge.Scripting.FormulaData Con3I = IF(((SMA4 > SMA1) 
                            & ((SMA1 > SMA3) 
                            & ((SMA3 > SMA2) & (SMA2 > SMA5)))), 3, 0);
            Con3I.Name = "Con3I";
            JalveVel.Edge.Scripting.FormulaData Con3J = IF(((SMA4 > SMA2) 
                            & ((SMA2 > SMA1) 
                            & ((SMA1 > SMA3) & (SMA3 > SMA5)))), 3, 0);
            Con3J.Name = "Con3J";
            JalveVel.Edge.Scripting.FormulaData P3 = (((((Con3A + Con3B) 
                        + (Con3C + Con3D)) 
                        + (Con3E + Con3F)) 
                        + ((Con3G + Con3H) + (Con3I + Con3J))));
            P3.Name = "P3";
            // Con2A is Tenkan > SenkouB > close > Kijun > SenkouA, the first of six orderings
            // worth 2.
            JalveVel.Edge.Scripting.FormulaData Con2A = IF(((SMA2 > SMA5) 
                            & ((SMA5 > SMA1) 
                            & ((SMA1 > SMA3) & (SMA3 > SMA4)))), 2, 0);
            Con2A.Name = "Con2A";
            JalveVel.Edge.Scripting.FormulaData Con2B = IF(((SMA2 > SMA3) 
                            & ((SMA3 > SMA5) 
                            & ((SMA5 > SMA1) & (SMA1 > SMA4)))), 2, 0);
            Con2B.Name = "Con2B";
            JalveVel.Edge.Scripting.FormulaData Con2C = IF(((SMA3 > SMA1) 
                            & ((SMA1 > SMA4) 
                            & ((SMA4 > SMA5) & (SMA5 > SMA2)))), 2, 0);
            Con2C.Name = "Con2C";
            JalveVel.Edge.Scripting.FormulaData Con2D = IF(((SMA1 > SMA4) 
                            & ((SMA4 > SMA5) 
                            & ((SMA5 > SMA2) & (SMA2 > SMA3)))), 2, 0);
            Con2D.Name = "Con2D";
            JalveVel.Edge.Scripting.FormulaData Con2E = IF(((SMA3 > SMA4) 
                            & ((SMA4 > SMA1) 
                            & ((SMA1 > SMA2) & (SMA2 > SMA5)))), 2, 0);
            Con2E.Name = "Con2E";
            JalveVel.Edge.Scripting.FormulaData Con2F = IF(((SMA4 > SMA1) 
                            & ((SMA1 > SMA2) 
                            & ((SMA2 > SMA5) & (SMA5 > SMA3)))), 2, 0);
            Con2F.Name = "Con2F";
            JalveVel.Edge.Scripting.FormulaData P2 = (((Con2A + Con2B) + Con2C) 
                        + ((Con2D + Con2E) + Con2F));
            P2.Name = "P2";
            // Con1A is Kijun > Tenkan > SenkouB > close > SenkouA, the first of ten orderings
            // worth 1.
            JalveVel.Edge.Scripting.FormulaData Con1A = IF(((SMA3 > SMA2) 
                            & ((SMA2 > SMA5) 
                            & ((SMA5 > SMA1) & (SMA1 > SMA4)))), 1, 0);
            Con1A.Name = "Con1A";
            JalveVel.Edge.Scripting.FormulaData Con1B = IF(((SMA1 > SMA5) 
                            & ((SMA5 > SMA3) 
                            & ((SMA3 > SMA4) & (SMA4 > SMA2)))), 1, 0);
            Con1B.Name = "Con1B";
            JalveVel.Edge.Scripting.FormulaData Con1C = IF(((SMA2 > SMA5) 
                            & ((SMA5 > SMA1) 
                            & ((SMA1 > SMA4) & (SMA4 > SMA3)))), 1, 0);
            Con1C.Name = "Con1C";
            JalveVel.Edge.Scripting.FormulaData Con1D = IF(((SMA3 > SMA1) 
                            & ((SMA1 > SMA5) 
                            & ((SMA5 > SMA4) & (SMA4 > SMA2)))), 1, 0);
            Con1D.Name = "Con1D";
            JalveVel.Edge.Scripting.FormulaData Con1E = IF(((SMA1 > SMA5) 
                            & ((SMA5 > SMA4) 
                            & ((SMA4 > SMA2) & (SMA2 > SMA3)))), 1, 0);
            Con1E.Name = "Con1E";
            JalveVel.Edge.Scripting.FormulaData Con1F = IF(((SMA1 > SMA4) 
                            & ((SMA4 > SMA5) 
                            & ((SMA5 > SMA3) & (SMA3 > SMA2)))), 1, 0);
            Con1F.Name = "Con1F";
            JalveVel.Edge.Scripting.FormulaData Con1G = IF(((SMA3 > SMA4) 
                            & ((SMA4 > SMA2) 
                            & ((SMA2 > SMA1) & (SMA1 > SMA5)))), 1, 0);
            Con1G.Name = "Con1G";
            JalveVel.Edge.Scripting.FormulaData Con1H = IF(((SMA4 > SMA2) 
                            & ((SMA2 > SMA1) 
                            & ((SMA1 > SMA5) & (SMA5 > SMA3)))), 1, 0);
            Con1H.Name = "Con1H";
            JalveVel.Edge.Scripting.FormulaData Con1I = IF(((SMA4 > SMA2) 
                            & ((SMA2 > SMA3) 
                            & ((SMA3 > SMA1) & (SMA1 > SMA5)))), 1, 0);
            Con1I.Name = "Con1I";
            JalveVel.Edge.Scripting.FormulaData Con1J = IF(((SMA4 > SMA3) 
                            & ((SMA3 > SMA1) 
                            & ((SMA1 > SMA2) & (SMA2 > SMA5)))), 1, 0);
            Con1J.Name = "Con1J";
            // P1 sums Con1A through Con1J. Con1J is added outside the inner grouping, which gives
            // the same total.
            JalveVel.Edge.Scripting.FormulaData P1 = (((Con1A + Con1B) 
                        + (Con1C + Con1D)) 
                        + ((Con1E + Con1F) 
                        + ((Con1G + Con1H) + Con1I)) + Con1J);
            P1.Name = "P1";
            // From here on the scores are negative. ConM1A is SenkouB > close > Kijun > Tenkan >
            // SenkouA, and it scores -1.
            JalveVel.Edge.Scripting.FormulaData ConM1A = IF(((SMA5 > SMA1) 
                            & ((SMA1 > SMA3) 
                            & ((SMA3 > SMA2) & (SMA2 > SMA4)))), -1, 0);
            ConM1A.Name = "ConM1A";
            JalveVel.Edge.Scripting.FormulaData ConM1B = IF(((SMA5 > SMA2) 
                            & ((SMA2 > SMA1) 
                            & ((SMA1 > SMA3) & (SMA3 > SMA4)))), -1, 0);
            ConM1B.Name = "ConM1B";
            JalveVel.Edge.Scripting.FormulaData ConM1C = IF(((SMA3 > SMA5) 
                            & ((SMA5 > SMA1) 
                            & ((SMA1 > SMA2) & (SMA2 > SMA4)))), -1, 0);
            ConM1C.Name = "ConM1C";
            JalveVel.Edge.Scripting.FormulaData ConM1D = IF(((SMA5 > SMA1) 
                            & ((SMA1 > SMA2) 
                            & ((SMA2 > SMA4) & (SMA4 > SMA3)))), -1, 0);
            ConM1D.Name = "ConM1D";
            JalveVel.Edge.Scripting.FormulaData ConM1E = IF(((SMA2 > SMA3) 
                            & ((SMA3 > SMA5) 
                            & ((SMA5 > SMA4) & (SMA4 > SMA1)))), -1, 0);
            ConM1E.Name = "ConM1E";
            JalveVel.Edge.Scripting.FormulaData ConM1F = IF(((SMA3 > SMA2) 
                            & ((SMA2 > SMA4) 
                            & ((SMA4 > SMA5) & (SMA5 > SMA1)))), -1, 0);
            ConM1F.Name = "ConM1F";
            JalveVel.Edge.Scripting.FormulaData ConM1G = IF(((SMA2 > SMA4) 
                            & ((SMA4 > SMA5) 
                            & ((SMA5 > SMA1) & (SMA1 > SMA3)))), -1, 0);
            ConM1G.Name = "ConM1G";
            JalveVel.Edge.Scripting.FormulaData ConM1H = IF(((SMA2 > SMA4) 
                            & ((SMA4 > SMA3) 
                            & ((SMA3 > SMA5) & (SMA5 > SMA1)))), -1, 0);
            ConM1H.Name = "ConM1H";
            JalveVel.Edge.Scripting.FormulaData ConM1I = IF(((SMA3 > SMA4) 
                            & ((SMA4 > SMA1) 
                            & ((SMA1 > SMA5) & (SMA5 > SMA2)))), -1, 0);
            ConM1I.Name = "ConM1I";
            JalveVel.Edge.Scripting.FormulaData ConM1J = IF(((SMA4 > SMA1) 
                            & ((SMA1 > SMA5) 
                            & ((SMA5 > SMA2) & (SMA2 > SMA3)))), -1, 0);
            ConM1J.Name = "ConM1J";
            JalveVel.Edge.Scripting.FormulaData M1 = (((ConM1A + ConM1B) 
                        + (ConM1C + ConM1D)) 
                        + ((ConM1E + ConM1F) 
                        + ((ConM1G + ConM1H) + ConM1I)) + ConM1J);
            M1.Name = "M1";
            // ConM2A is SenkouB > Tenkan > close > SenkouA > Kijun, the first of six orderings
            // worth -2.
            JalveVel.Edge.Scripting.FormulaData ConM2A = IF(((SMA5 > SMA2) 
                            & ((SMA2 > SMA1) 
                            & ((SMA1 > SMA4) & (SMA4 > SMA3)))), -2, 0);
            ConM2A.Name = "ConM2A";
            JalveVel.Edge.Scripting.FormulaData ConM2B = IF(((SMA3 > SMA5) 
                            & ((SMA5 > SMA2) 
                            & ((SMA2 > SMA1) & (SMA1 > SMA4)))), -2, 0);
            ConM2B.Name = "ConM2B";
            JalveVel.Edge.Scripting.FormulaData ConM2C = IF(((SMA3 > SMA2) 
                            & ((SMA2 > SMA5) 
                            & ((SMA5 > SMA4) & (SMA4 > SMA1)))), -2, 0);
            ConM2C.Name = "ConM2C";
            JalveVel.Edge.Scripting.FormulaData ConM2D = IF(((SMA2 > SMA5) 
                            & ((SMA5 > SMA4) 
                            & ((SMA4 > SMA1) & (SMA1 > SMA3)))), -2, 0);
            ConM2D.Name = "ConM2D";
            JalveVel.Edge.Scripting.FormulaData ConM2E = IF(((SMA4 > SMA1) 
                            & ((SMA1 > SMA5) 
                            & ((SMA5 > SMA3) & (SMA3 > SMA2)))), -2, 0);
            ConM2E.Name = "ConM2E";
            JalveVel.Edge.Scripting.FormulaData ConM2F = IF(((SMA4 > SMA3) 
                            & ((SMA3 > SMA1) 
                            & ((SMA1 > SMA5) & (SMA5 > SMA2)))), -2, 0);
            ConM2F.Name = "ConM2F";
            JalveVel.Edge.Scripting.FormulaData M2 = (((ConM2A + ConM2B) 
                        + (ConM2C + ConM2D)) 
                        + (ConM2E + ConM2F));
            M2.Name = "M2";
            // ConM3A is SenkouB > Tenkan > Kijun > close > SenkouA, the first of ten orderings
            // worth -3.
            JalveVel.Edge.Scripting.FormulaData ConM3A = IF(((SMA5 > SMA2) 
                            & ((SMA2 > SMA3) 
                            & ((SMA3 > SMA1) & (SMA1 > SMA4)))), -3, 0);
            ConM3A.Name = "ConM3A";
            JalveVel.Edge.Scripting.FormulaData ConM3B = IF(((SMA5 > SMA3) 
                            & ((SMA3 > SMA1) 
                            & ((SMA1 > SMA2) & (SMA2 > SMA4)))), -3, 0);
            ConM3B.Name = "ConM3B";
            JalveVel.Edge.Scripting.FormulaData ConM3C = IF(((SMA5 > SMA1) 
                            & ((SMA1 > SMA3) 
                            & ((SMA3 > SMA4) & (SMA4 > SMA2)))), -3, 0);
            ConM3C.Name = "ConM3C";
            JalveVel.Edge.Scripting.FormulaData ConM3D = IF(((SMA2 > SMA5) 
                            & ((SMA5 > SMA3) 
                            & ((SMA3 > SMA4) & (SMA4 > SMA1)))), -3, 0);
            ConM3D.Name = "ConM3D";
            JalveVel.Edge.Scripting.FormulaData ConM3E = IF(((SMA3 > SMA5) 
                            & ((SMA5 > SMA1) 
                            & ((SMA1 > SMA4) & (SMA4 > SMA2)))), -3, 0);
            ConM3E.Name = "ConM3E";
            JalveVel.Edge.Scripting.FormulaData ConM3F = IF(((SMA5 > SMA1) 
                            & ((SMA1 > SMA4) 
                            & ((SMA4 > SMA2) & (SMA2 > SMA3)))), -3, 0);
            ConM3F.Name = "ConM3F";
            JalveVel.Edge.Scripting.FormulaData ConM3G = IF(((SMA2 > SMA4) 
                            & ((SMA4 > SMA5) 
                            & ((SMA5 > SMA3) & (SMA3 > SMA1)))), -3, 0);
            ConM3G.Name = "ConM3G";
            JalveVel.Edge.Scripting.FormulaData ConM3H = IF(((SMA3 > SMA4) 
                            & ((SMA4 > SMA2) 
                            & ((SMA2 > SMA5) & (SMA5 > SMA1)))), -3, 0);
            ConM3H.Name = "ConM3H";
            JalveVel.Edge.Scripting.FormulaData ConM3I = IF(((SMA4 > SMA2) 
                            & ((SMA2 > SMA5) 
                            & ((SMA5 > SMA1) & (SMA1 > SMA3)))), -3, 0);
            ConM3I.Name = "ConM3I";
            JalveVel.Edge.Scripting.FormulaData ConM3J = IF(((SMA4 > SMA2) 
                            & ((SMA2 > SMA3) 
                            & ((SMA3 > SMA5) & (SMA5 > SMA1)))), -3, 0);
            ConM3J.Name = "ConM3J";
            JalveVel.Edge.Scripting.FormulaData M3 = ((((ConM3A + ConM3B) 
                        + (ConM3C + ConM3D)) 
                        + (ConM3E + ConM3F) 
                        + ((ConM3G + ConM3H) + (ConM3I + ConM3J))));
            M3.Name = "M3";
            // ConM4A is SenkouB > Kijun > Tenkan > close > SenkouA, the first of four orderings
            // worth -4.
            JalveVel.Edge.Scripting.FormulaData ConM4A = IF(((SMA5 > SMA3) 
                            & ((SMA3 > SMA2) 
                            & ((SMA2 > SMA1) & (SMA1 > SMA4)))), -4, 0);
            ConM4A.Name = "ConM4A";
            JalveVel.Edge.Scripting.FormulaData ConM4B = IF(((SMA5 > SMA1) 
                            & ((SMA1 > SMA4) 
                            & ((SMA4 > SMA3) & (SMA3 > SMA2)))), -4, 0);
            ConM4B.Name = "ConM4B";
            JalveVel.Edge.Scripting.FormulaData ConM4C = IF(((SMA2 > SMA5) 
                            & ((SMA5 > SMA4) 
                            & ((SMA4 > SMA3) & (SMA3 > SMA1)))), -4, 0);
            ConM4C.Name = "ConM4C";
            JalveVel.Edge.Scripting.FormulaData ConM4D = IF(((SMA4 > SMA3) 
                            & ((SMA3 > SMA2) 
                            & ((SMA2 > SMA5) & (SMA5 > SMA1)))), -4, 0);
            ConM4D.Name = "ConM4D";
            JalveVel.Edge.Scripting.FormulaData M4 = (((ConM4A + ConM4B) 
                        + (ConM4C + ConM4D)));
            M4.Name = "M4";
            // ConM5A is SenkouB > Kijun > close > SenkouA > Tenkan, the first of six orderings
            // worth -5.
            JalveVel.Edge.Scripting.FormulaData ConM5A = IF(((SMA5 > SMA3) 
                            & ((SMA3 > SMA1) 
                            & ((SMA1 > SMA4) & (SMA4 > SMA2)))), -5, 0);
            ConM5A.Name = "ConM5A";
            JalveVel.Edge.Scripting.FormulaData ConM5B = IF(((SMA3 > SMA5) 
                            & ((SMA5 > SMA2) 
                            & ((SMA2 > SMA4) & (SMA4 > SMA1)))), -5, 0);
            ConM5B.Name = "ConM5B";
            JalveVel.Edge.Scripting.FormulaData ConM5C = IF(((SMA5 > SMA2) 
                            & ((SMA2 > SMA4) 
                            & ((SMA4 > SMA1) & (SMA1 > SMA3)))), -5, 0);
            ConM5C.Name = "ConM5C";
            JalveVel.Edge.Scripting.FormulaData ConM5D = IF(((SMA3 > SMA4) 
                            & ((SMA4 > SMA5) 
                            & ((SMA5 > SMA1) & (SMA1 > SMA2)))), -5, 0);
            ConM5D.Name = "ConM5D";
            JalveVel.Edge.Scripting.FormulaData ConM5E = IF(((SMA4 > SMA5) 
                            & ((SMA5 > SMA1) 
                            & ((SMA1 > SMA2) & (SMA2 > SMA3)))), -5, 0);
            ConM5E.Name = "ConM5E";
            JalveVel.Edge.Scripting.FormulaData ConM5F = IF(((SMA4 > SMA2) 
                            & ((SMA2 > SMA5) 
                            & ((SMA5 > SMA3) & (SMA3 > SMA1)))), -5, 0);
            ConM5F.Name = "ConM5F";
            JalveVel.Edge.Scripting.FormulaData M5 = (((ConM5A + ConM5B) 
                        + (ConM5C + ConM5D)) 
                        + (ConM5E + ConM5F));
            M5.Name = "M5";
            // ConM6A is SenkouB > Tenkan > Kijun > SenkouA > close, the first of seven orderings
            // worth -6.
            JalveVel.Edge.Scripting.FormulaData ConM6A = IF(((SMA5 > SMA2) 
                            & ((SMA2 > SMA3) 
                            & ((SMA3 > SMA4) & (SMA4 > SMA1)))), -6, 0);
            ConM6A.Name = "ConM6A";
            JalveVel.Edge.Scripting.FormulaData ConM6B = IF(((SMA3 > SMA5) 
                            & ((SMA5 > SMA4) 
                            & ((SMA4 > SMA1) & (SMA1 > SMA2)))), -6, 0);
            ConM6B.Name = "ConM6B";
            JalveVel.Edge.Scripting.FormulaData ConM6C = IF(((SMA3 > SMA4) 
                            & ((SMA4 > SMA5) 
                            & ((SMA5 > SMA2) & (SMA2 > SMA1)))), -6, 0);
            ConM6C.Name = "ConM6C";
            JalveVel.Edge.Scripting.FormulaData ConM6D = IF(((SMA5 > SMA4) 
                            & ((SMA4 > SMA1) 
                            & ((SMA1 > SMA2) & (SMA2 > SMA3)))), -6, 0);
            ConM6D.Name = "ConM6D";
            JalveVel.Edge.Scripting.FormulaData ConM6E = IF(((SMA4 > SMA5) 
                            & ((SMA5 > SMA1) 
                            & ((SMA1 > SMA3) & (SMA3 > SMA2)))), -6, 0);
            ConM6E.Name = "ConM6E";
            JalveVel.Edge.Scripting.FormulaData ConM6F = IF(((SMA4 > SMA3) 
                            & ((SMA3 > SMA5) 
                            & ((SMA5 > SMA1) & (SMA1 > SMA2)))), -6, 0);
            ConM6F.Name = "ConM6F";
            JalveVel.Edge.Scripting.FormulaData ConM6G = IF(((SMA4 > SMA5) 
                            & ((SMA5 > SMA2) 
                            & ((SMA2 > SMA1) & (SMA1 > SMA3)))), -6, 0);
            ConM6G.Name = "ConM6G";
            JalveVel.Edge.Scripting.FormulaData M6 = (((ConM6A + ConM6B) 
                        + (ConM6C + ConM6D)) 
                        + (ConM6E + ConM6F + ConM6G));
            M6.Name = "M6";
            // ConM7A is SenkouB > Kijun > Tenkan > SenkouA > close, the first of six orderings
            // worth -7.
            JalveVel.Edge.Scripting.FormulaData ConM7A = IF(((SMA5 > SMA3) 
                            & ((SMA3 > SMA2) 
                            & ((SMA2 > SMA4) & (SMA4 > SMA1)))), -7, 0);
            ConM7A.Name = "ConM7A";
            JalveVel.Edge.Scripting.FormulaData ConM7B = IF(((SMA5 > SMA2) 
                            & ((SMA2 > SMA4) 
                            & ((SMA4 > SMA3) & (SMA3 > SMA1)))), -7, 0);
            ConM7B.Name = "ConM7B";
            JalveVel.Edge.Scripting.FormulaData ConM7C = IF(((SMA3 > SMA5) 
                            & ((SMA5 > SMA4) 
                            & ((SMA4 > SMA2) & (SMA2 > SMA1)))), -7, 0);
            ConM7C.Name = "ConM7C";
            JalveVel.Edge.Scripting.FormulaData ConM7D = IF(((SMA5 > SMA4) 
                            & ((SMA4 > SMA1) 
                            & ((SMA1 > SMA3) & (SMA3 > SMA2)))), -7, 0);
            ConM7D.Name = "ConM7D";
            JalveVel.Edge.Scripting.FormulaData ConM7E = IF(((SMA5 > SMA4) 
                            & ((SMA4 > SMA2) 
                            & ((SMA2 > SMA1) & (SMA1 > SMA3)))), -7, 0);
            ConM7E.Name = "ConM7E";
            JalveVel.Edge.Scripting.FormulaData ConM7F = IF(((SMA4 > SMA3) 
                            & ((SMA3 > SMA5) 
                            & ((SMA5 > SMA2) & (SMA2 > SMA1)))), -7, 0);
            ConM7F.Name = "ConM7F";
            JalveVel.Edge.Scripting.FormulaData M7 = (((ConM7A + ConM7B) 
                        + (ConM7C + ConM7D)) 
                        + (ConM7E + ConM7F));
            M7.Name = "M7";
            // Each M8 ordering is the reverse of a P8 ordering: ConM8A reverses Con8C, ConM8B
            // reverses Con8A, and ConM8C reverses Con8B.
            JalveVel.Edge.Scripting.FormulaData ConM8A = IF(((SMA5 > SMA3) 
                            & ((SMA3 > SMA4) 
                            & ((SMA4 > SMA1) & (SMA1 > SMA2)))), -8, 0);
            ConM8A.Name = "ConM8A";
            JalveVel.Edge.Scripting.FormulaData ConM8B = IF(((SMA4 > SMA5) 
                            & ((SMA5 > SMA2) 
                            & ((SMA2 > SMA3) & (SMA3 > SMA1)))), -8, 0);
            ConM8B.Name = "ConM8B";
            JalveVel.Edge.Scripting.FormulaData ConM8C = IF(((SMA4 > SMA5) 
                            & ((SMA5 > SMA3) 
                            & ((SMA3 > SMA1) & (SMA1 > SMA2)))), -8, 0);
            ConM8C.Name = "ConM8C";
            JalveVel.Edge.Scripting.FormulaData M8 = ((ConM8A + ConM8B) + ConM8C);
            M8.Name = "M8";
            // Each M9 ordering likewise reverses a P9 ordering and is one neighbour swap away from
            // the M10 order. ConM9A reverses Con9D, ConM9B reverses Con9B, ConM9C reverses Con9C,
            // and ConM9D reverses Con9A.
            JalveVel.Edge.Scripting.FormulaData ConM9A = IF(((SMA5 > SMA3) 
                            & ((SMA3 > SMA4) 
                            & ((SMA4 > SMA2) & (SMA2 > SMA1)))), -9, 0);
            ConM9A.Name = "ConM9A";
            JalveVel.Edge.Scripting.FormulaData ConM9B = IF(((SMA5 > SMA4) 
                            & ((SMA4 > SMA2) 
                            & ((SMA2 > SMA3) & (SMA3 > SMA1)))), -9, 0);
            ConM9B.Name = "ConM9B";
            JalveVel.Edge.Scripting.FormulaData ConM9C = IF(((SMA5 > SMA4) 
                            & ((SMA4 > SMA3) 
                            & ((SMA3 > SMA1) & (SMA1 > SMA2)))), -9, 0);
            ConM9C.Name = "ConM9C";
            JalveVel.Edge.Scripting.FormulaData ConM9D = IF(((SMA4 > SMA5) 
                            & ((SMA5 > SMA3) 
                            & ((SMA3 > SMA2) & (SMA2 > SMA1)))), -9, 0);
            ConM9D.Name = "ConM9D";
            JalveVel.Edge.Scripting.FormulaData M9 = (((ConM9A + ConM9B) 
                        + (ConM9C + ConM9D)));
            M9.Name = "M9";
            // M10 is the exact reverse of P10, SenkouB > SenkouA > Kijun > Tenkan > close. For
            // example, a close of 101, Tenkan 102, Kijun 103, SenkouA 104 and SenkouB 105 score
            // -10.
            JalveVel.Edge.Scripting.FormulaData M10 = IF(((SMA5 > SMA4) 
                            & ((SMA4 > SMA3) 
                            & ((SMA3 > SMA2) & (SMA2 > SMA1)))), -10, 0);
            M10.Name = "M10";
            // Total adds every P and M series. The conditions listed above cover 114 orderings,
            // against the 120 possible for five distinct values, so some strict orderings score 0,
            // as every tie does. With the P10 example Total is 10, and with the M10 example it is
            // -10.
            JalveVel.Edge.Scripting.FormulaData Total = ((((P10 + P9) + P8) 
                        + (P7 + P6)) 
                        + ((P5 + P4) + (P3 + P2)) 
                        + ((P1 + M10) + (M9 + M8)) 
                        + ((M7 + M6) + (M5 + M4)) 
                        + ((M3 + M2) + M1));
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // RT holds Total from one bar earlier.
            JalveVel.Edge.Scripting.FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // AVTR averages the two-bar range over 20 bars. With highs of 101 and then 103 and
            // lows of 98 and then 100 on the previous and current bars, HHV(H,2) is 103, LLV(L,2)
            // is 98, and that bar's range is 5.
            JalveVel.Edge.Scripting.FormulaData AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
            AVTR.Name = "AVTR";
            // SD is the STD of the same two-bar range over 20 bars, and it sets the spacing
            // between the ladder levels below.
            JalveVel.Edge.Scripting.FormulaData SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
            SD.Name = "SD";
            // Each BLV level is the 20-bar highest of (high minus AVTR) with an SD offset: 3 SD
            // subtracted for BLV7, none for BLV4, and 3 SD added for BLV1. Because SD is not
            // negative, BLV7 <= BLV6 <= … <= BLV1 on every bar. If every maximum falls on a bar
            // with high 100, AVTR 4 and SD 1, BLV4 is 96, BLV7 is 93 and BLV1 is 99.
            JalveVel.Edge.Scripting.FormulaData BLV7 = HHV((H - AVTR) 
                            - (3 * SD), 20);
            BLV7.Name = "BLV7";
            // The BrV levels mirror this above the lows. Each is the 20-bar lowest of (low plus
            // AVTR), with 3 SD added for BrV7 and 3 SD subtracted for BrV1, so BrV1 <= … <= BrV7.
            // With low 90, AVTR 4 and SD 1 on the bar that gives every minimum, BrV4 is 94, BrV7
            // is 97 and BrV1 is 91.
            JalveVel.Edge.Scripting.FormulaData BrV7 = LLV((L + AVTR) 
                            + (3 * SD), 20);
            BrV7.Name = "BrV7";
            JalveVel.Edge.Scripting.FormulaData BLV6 = HHV((H - AVTR) 
                            - (2 * SD), 20);
            BLV6.Name = "BLV6";
            JalveVel.Edge.Scripting.FormulaData BrV6 = LLV((L + AVTR) 
                            + (2 * SD), 20);
            BrV6.Name = "BrV6";
            JalveVel.Edge.Scripting.FormulaData BLV5 = HHV((H - AVTR) - SD, 20);
            BLV5.Name = "BLV5";
            JalveVel.Edge.Scripting.FormulaData BrV5 = LLV((L + AVTR) + SD, 20);
            BrV5.Name = "BrV5";
            // BLV4 and BrV4 carry no SD term, so they sit in the middle of their ladders.
            JalveVel.Edge.Scripting.FormulaData BLV4 = HHV((H - AVTR), 20);
            BLV4.Name = "BLV4";
            JalveVel.Edge.Scripting.FormulaData BrV4 = LLV((L + AVTR), 20);
            BrV4.Name = "BrV4";
            JalveVel.Edge.Scripting.FormulaData BLV3 = HHV((H - AVTR) + SD, 20);
            BLV3.Name = "BLV3";
            JalveVel.Edge.Scripting.FormulaData BrV3 = LLV((L + AVTR) - SD, 20);
            BrV3.Name = "BrV3";
            JalveVel.Edge.Scripting.FormulaData BLV2 = HHV((H - AVTR) 
                            + (2 * SD), 20);
            BLV2.Name = "BLV2";
            JalveVel.Edge.Scripting.FormulaData BrV2 = LLV((L + AVTR) 
                            - (2 * SD), 20);
            BrV2.Name = "BrV2";
            JalveVel.Edge.Scripting.FormulaData BLV1 = HHV((H - AVTR) 
                            + (3 * SD), 20);
            BLV1.Name = "BLV1";
            JalveVel.Edge.Scripting.FormulaData BrV1 = LLV((L + AVTR) 
                            - (3 * SD), 20);
            BrV1.Name = "BrV1";
            // Each Val takes its BLV level while Total is 0 or above and its BrV level while Total
            // is negative. A zero score, which every tie gives, keeps the ladder under the highs.
            // On a bar where Total goes from 3 to -2, all seven lines switch from the BLV set to
            // the BrV set.
            JalveVel.Edge.Scripting.FormulaData Val7 = IF((Total >= 0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            JalveVel.Edge.Scripting.FormulaData Val6 = IF((Total >= 0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            JalveVel.Edge.Scripting.FormulaData Val5 = IF((Total >= 0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            JalveVel.Edge.Scripting.FormulaData Val4 = IF((Total >= 0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData Val3 = IF((Total >= 0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Val2 = IF((Total >= 0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            JalveVel.Edge.Scripting.FormulaData Val1 = IF((Total >= 0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // FILLRGN gets the constant condition 1, so the band between Val1 and Val2 is filled
            // on every bar. The next five calls fill each following pair of neighbouring levels
            // down to Val6 and Val7, six bands in all, each with its own brush.
            JalveVel.Edge.Scripting.FormulaData FF = FILLRGN(1, Val1, Val2);
            FF.SetAttrs("Brush#45FFD700");
            JalveVel.Edge.Scripting.FormulaData FF1 = FILLRGN(1, Val2, Val3);
            FF1.SetAttrs("Brush#55ADFF2F");
            JalveVel.Edge.Scripting.FormulaData FF2 = FILLRGN(1, Val3, Val4);
            FF2.SetAttrs("Brush#35008000");
            JalveVel.Edge.Scripting.FormulaData FF3 = FILLRGN(1, Val4, Val5);
            FF3.SetAttrs("Brush#30FF0000");
            JalveVel.Edge.Scripting.FormulaData FF4 = FILLRGN(1, Val5, Val6);
            FF4.SetAttrs("Brush#2000FFFF");
            JalveVel.Edge.Scripting.FormulaData FF5 = FILLRGN(1, Val6, Val7);
            FF5.SetAttrs("Brush#30D3D3D3");
            // Text display is switched off for all seven Val lines, and their fills and colours
            // remain.
            this.SETTEXTVISIBLE(Val7, false);
            this.SETTEXTVISIBLE(Val6, false);
            this.SETTEXTVISIBLE(Val5, false);
            this.SETTEXTVISIBLE(Val4, false);
            this.SETTEXTVISIBLE(Val3, false);
            this.SETTEXTVISIBLE(Val2, false);
            this.SETTEXTVISIBLE(Val1, false);
            // PL, labelled DD, is the 3-bar average of the typical price ending one bar back, and
            // PL1 (DD1) is that line one bar further back. With typical prices of 10, 11, 12 and
            // 13 on four bars in a row, PL on the next bar is 12 and PL1 is 11.
            JalveVel.Edge.Scripting.FormulaData PL = REF(MA((H + L + C) / 3, 3), 1);
            PL.Name = "DD";
            PL.SetAttrs("Width2,ColorDarkGreen");
            JalveVel.Edge.Scripting.FormulaData PL1 = REF(PL, 1);
            PL1.Name = "DD1";
            PL1.SetAttrs("Width2,ColorDarkGreen");
            // WV_PL, labelled WD, is the 15-bar average of the typical price with the same one-bar
            // shift, drawn at width 3 in red.
            JalveVel.Edge.Scripting.FormulaData WV_PL = REF(MA((H + L + C) / 3, 15), 1);
            WV_PL.Name = "WD";
            WV_PL.SetAttrs("Width3,ColorRed");
            // The upper and lower of PL and PL1. The DALDARA 2 colouring places the close above, below
            // or between them.
            JalveVel.Edge.Scripting.FormulaData Pchnmx = MAX(new JalveVel.Edge.Scripting.FormulaData[] {
                        PL,
                        PL1});
            Pchnmx.Name = "PLmx";
            JalveVel.Edge.Scripting.FormulaData Pchnmn = MIN(new JalveVel.Edge.Scripting.FormulaData[] {
                        PL,
                        PL1});
            Pchnmn.Name = "PLmn";
            this.SETTEXTVISIBLE(PL, false);
            this.SETTEXTVISIBLE(PL1, false);
            this.SETTEXTVISIBLE(WV_PL, false);
            // The two fills between PL and PL1 use one brush where PL is above PL1 and another
            // where it is below. On bars where the two are equal, neither condition holds and
            // nothing is filled.
            JalveVel.Edge.Scripting.FormulaData FF_Pchn2 = FILLRGN((PL > PL1), PL, PL1);
            FF_Pchn2.SetAttrs("Brush#5000FF00");
            JalveVel.Edge.Scripting.FormulaData FF_Pchn22 = FILLRGN((PL < PL1), PL, PL1);
            FF_Pchn22.SetAttrs("Brush#80008000");
            // The four series come from FML, called with DP and a specifier that names a Bongo
            // output, BongoDn or BongoUp, at a DAY1 or Week1 cycle. Below, each is used only
            // through its equality with 1.
            JalveVel.Edge.Scripting.FormulaData DailyDn = FML(DP, "Bongo[BongoDn]#DAY1");
            DailyDn.Name = "DailyDn";
            JalveVel.Edge.Scripting.FormulaData DailyUp = FML(DP, "Bongo[BongoUp]#DAY1");
            DailyUp.Name = "DailyUp";
            JalveVel.Edge.Scripting.FormulaData WeeklyDn = FML(DP, "Bongo[BongoDn]#Week1");
            WeeklyDn.Name = "WeeklyDn";
            JalveVel.Edge.Scripting.FormulaData WeeklyUp = FML(DP, "Bongo[BongoUp]#Week1");
            WeeklyUp.Name = "WeeklyUp";
            // Sys is 1 when both up series equal 1 on the bar, -1 when both down series do, and 0
            // otherwise. The up test comes first, so Sys is 1 if all four equal 1. If only DailyUp
            // and WeeklyDn are 1, neither pair matches and Sys is 0.
            JalveVel.Edge.Scripting.FormulaData Sys = IF(((DailyUp == 1) 
                            & (WeeklyUp == 1)), 1, IF(((WeeklyDn == 1) 
                            & (DailyDn == 1)), -1, 0));
            Sys.Name = "Sys";
            // An unchanged close counts as up, since Closeup uses >= and CloseDn the strict <.
            // Wherever both closes are numbers, exactly one of the two is true.
            JalveVel.Edge.Scripting.FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            JalveVel.Edge.Scripting.FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // Within each DALDARA mode the six AA series split bars by a state and by Closeup/CloseDn.
            // Each series draws the bar only where its condition holds and is NaN elsewhere, so at
            // most one of them paints a given bar. Up closes use a white brush, and down closes
            // are filled with the state's colour.
            JalveVel.Edge.Scripting.FormulaData AA1 = IF(((DALDARA == 1) 
                            & ((Sys == -1) 
                            & Closeup)), STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA2 = IF(((DALDARA == 1) 
                            & ((Sys == -1) 
                            & CloseDn)), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA3 = IF(((DALDARA == 1) 
                            & ((Sys == 1) 
                            & Closeup)), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA4 = IF(((DALDARA == 1) 
                            & ((Sys == 1) 
                            & CloseDn)), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // Sys 0 covers every bar where the daily and weekly series do not agree in either
            // direction, so in mode 1 the gold bars are all bars that are neither red nor blue.
            JalveVel.Edge.Scripting.FormulaData AA5 = IF(((DALDARA == 1) 
                            & ((Sys == 0) 
                            & Closeup)), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData AA6 = IF(((DALDARA == 1) 
                            & ((Sys == 0) 
                            & CloseDn)), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // In mode 2, with PL 50 and PL1 52, Pchnmn is 50 and Pchnmx is 52. A close of 49 is
            // red, 52 or more is blue, and 50 up to just under 52 is gold. When PL equals PL1 the
            // gold range is empty and every bar is red or blue.
            JalveVel.Edge.Scripting.FormulaData AA7 = IF(((DALDARA == 2) 
                            & ((CLOSE < Pchnmn) 
                            & Closeup)), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA8 = IF(((DALDARA == 2) 
                            & ((CLOSE < Pchnmn) 
                            & CloseDn)), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The blue test uses >= against the upper line, so a close equal to Pchnmx is blue,
            // not gold.
            JalveVel.Edge.Scripting.FormulaData AA9 = IF(((DALDARA == 2) 
                            & ((CLOSE >= Pchnmx) 
                            & Closeup)), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA10 = IF(((DALDARA == 2) 
                            & ((CLOSE >= Pchnmx) 
                            & CloseDn)), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on Pchnmn, below Pchnmx, is gold.
            JalveVel.Edge.Scripting.FormulaData AA11 = IF(((DALDARA == 2) 
                            & ((CLOSE >= Pchnmn) 
                            & ((CLOSE < Pchnmx) 
                            & Closeup))), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData AA12 = IF(((DALDARA == 2) 
                            & ((CLOSE >= Pchnmn) 
                            & ((CLOSE < Pchnmx) 
                            & CloseDn))), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 applies the same red, gold and blue split to MnTK and MxTK. With Tenkan 105
            // and Kijun 103, a close under 103 is red, 103 up to just under 105 is gold, and 105
            // or more is blue.
            JalveVel.Edge.Scripting.FormulaData AA13 = IF(((DALDARA == 3) 
                            & ((CLOSE < MnTK) 
                            & Closeup)), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA14 = IF(((DALDARA == 3) 
                            & ((CLOSE < MnTK) 
                            & CloseDn)), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // As in mode 2, a close equal to MxTK falls in the blue pair, and when Tenkan equals
            // Kijun no close is gold.
            JalveVel.Edge.Scripting.FormulaData AA15 = IF(((DALDARA == 3) 
                            & ((CLOSE >= MxTK) 
                            & Closeup)), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA16 = IF(((DALDARA == 3) 
                            & ((CLOSE >= MxTK) 
                            & CloseDn)), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on MnTK, below MxTK, is gold.
            JalveVel.Edge.Scripting.FormulaData AA17 = IF(((DALDARA == 3) 
                            & ((CLOSE >= MnTK) 
                            & ((CLOSE < MxTK) 
                            & Closeup))), STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // AA18 completes the six mode-3 series. The DALDARA value decides which group of six,
            // AA1–AA6, AA7–AA12 or AA13–AA18, can be other than NaN.
            JalveVel.Edge.Scripting.FormulaData AA18 = IF(((DALDARA == 3) 
                            & ((CLOSE >= MnTK) 
                            & ((CLOSE < MxTK) 
                            & CloseDn))), STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text display is switched off for all eighteen colouring series, so only the coloured
            // bars they draw remain.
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
            this.SETTEXTVISIBLE(AA17, false);
            this.SETTEXTVISIBLE(AA18, false);
            // The package sets what the chart receives, in this order: the five band lines, the
            // seven Val levels and their six fills, PL, PL1 and WV_PL with their two fills, Sys,
            // and AA1 to AA18. Total, the Ichimoku lines and the BLV/BrV inputs reach the chart
            // only through the Val and AA series.
            return new FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {
                        TP,
                        TP_Up1,
                        TP_Dwn1,
                        TP_Up2,
                        TP_Dwn2,
                        Val7,
                        Val6,
                        Val5,
                        Val4,
                        Val3,
                        Val2,
                        Val1,
                        FF,
                        FF1,
                        FF2,
                        FF3,
                        FF4,
                        FF5,
                        PL,
                        PL1,
                        WV_PL,
                        FF_Pchn2,
                        FF_Pchn22,
                        Sys,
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
                        AA16,
                        AA17,
                        AA18}, "");
        }
        
        public override string LongName
        {
            get
            {
                return "";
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
