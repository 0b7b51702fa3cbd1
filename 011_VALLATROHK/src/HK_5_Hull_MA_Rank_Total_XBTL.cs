/*
 * Scores, on every bar, how five Hull moving averages of the bar's average price are ranked
 * against each other, and reports where that score crosses below a threshold. Run first builds the
 * price series and one HULLMA per period N1..N5. It then tests many fixed strict orderings of the
 * five averages. Each ordering is an IF that yields its score (from 10 down to -10) when it holds
 * and 0 otherwise. The per-score groups are summed into Total. Only the CROSSBELOW of Total
 * against TL is returned in the FormulaPackage; the intermediate series are named but are not part
 * of the output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
    /// <summary>
    /// Files the indicator under the "HK" user category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_5_Hull_MA_Rank_Total_XBTL : FormulaBase {
        /// <summary>
        /// Period of the first Hull average; it is the left-hand side of the top comparison in the
        /// highest-scoring ordering.
        /// </summary>
        public double N1;
        /// <summary>
        /// Period of the second Hull average, used the same way as N1 but one rank lower in the top
        /// ordering.
        /// </summary>
        public double N2;
        /// <summary>
        /// Period of the third Hull average.
        /// </summary>
        public double N3;
        /// <summary>
        /// Period of the fourth Hull average.
        /// </summary>
        public double N4;
        /// <summary>
        /// Period of the fifth Hull average; in the score-10 ordering it must be the lowest of the
        /// five.
        /// </summary>
        public double N5;
        /// <summary>
        /// Threshold that Total is tested against by CROSSBELOW. Total only takes whole values, so
        /// a fractional TL such as 2.5 lies strictly between two possible scores.
        /// </summary>
        public double TL;
        /// <summary>
        /// Registers the six inputs under the same names as the public fields that Run reads. Each
        /// call passes a default value followed by two bounds, all as strings.
        /// </summary>
        public HK_5_Hull_MA_Rank_Total_XBTL() {
            // Default period 3 with bounds 0 and 100; the five defaults 3, 5, 8, 13 and 21
            // increase, so by default SMA1 is the fastest average and SMA5 the slowest.
            base.AddParam("N1", "3", "0", "100", "", FormulaParamType.INDICATOR);
            base.AddParam("N2", "5", "0", "200", "", FormulaParamType.INDICATOR);
            base.AddParam("N3", "8", "0", "300", "", FormulaParamType.INDICATOR);
            base.AddParam("N4", "13", "0", "400", "", FormulaParamType.INDICATOR);
            base.AddParam("N5", "21", "0", "300", "", FormulaParamType.INDICATOR);
            // TL defaults to 0, so by default the event fires around Total moving from positive to
            // non-positive. Its bounds of -9.5 and 9.5 sit just inside the extreme scores of -10
            // and 10.
            base.AddParam("TL", "0", "-9.5", "9.5", "", FormulaParamType.INDICATOR);
        }

        /// <summary>
        /// Builds every series from the provider on each call and returns a package holding only
        /// the event series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned before any series is read, so that O, H, L, C and the later functions work
            // on the data passed in this call.
            base.DataProvider = DP;

            // Average of the four prices per bar. For example, O=10, H=12, L=8, C=10 gives 40/4 =
            // 10.
            FormulaData FD_PRICE = (O + H + L + C) / 4; FD_PRICE.Name = "Price";
            // All five averages use the same price series and differ only in period. Their names
            // SMA1..SMA5 follow the parameter order N1..N5, not their rank on the chart.
            FormulaData s_SMA1 = HULLMA(FD_PRICE, N1);s_SMA1.Name="SMA1";
            FormulaData s_SMA2 = HULLMA(FD_PRICE, N2);s_SMA2.Name="SMA2";
            FormulaData s_SMA3 = HULLMA(FD_PRICE, N3);s_SMA3.Name="SMA3";
            FormulaData s_SMA4 = HULLMA(FD_PRICE, N4);s_SMA4.Name="SMA4";
            FormulaData s_SMA5 = HULLMA(FD_PRICE, N5);s_SMA5.Name="SMA5";
                     
            // Score 10 requires a strictly descending chain SMA1 > SMA2 > SMA3 > SMA4 > SMA5. The
            // & operators combine the four per-bar comparisons, so one equal pair fails the whole
            // chain and the bar scores 0 here.
            FormulaData s_10 = IF(s_SMA1>s_SMA2 & s_SMA2>s_SMA3 &
                              s_SMA3>s_SMA4 & s_SMA4>s_SMA5, 10, 0);s_10.Name="P10";
            // Each score-9 condition keeps SMA1 or SMA2 on top but swaps one adjacent pair of the
            // score-10 chain. Here SMA5 and SMA4 trade places: for example, values 105, 104, 103,
            // 101 and 102 for SMA1..SMA5 match this chain and give 9.
            FormulaData s_9a = IF(s_SMA1> s_SMA2 & s_SMA2>s_SMA3 & 
                                s_SMA3>s_SMA5 & s_SMA5>s_SMA4, 9, 0);s_9a.Name="Con9A";
            FormulaData s_9b = IF(s_SMA1> s_SMA3 & s_SMA3>s_SMA2 &
                                s_SMA2> s_SMA4 & s_SMA4>s_SMA5, 9, 0);s_9b.Name="Con9B";
            FormulaData s_9c = IF(s_SMA2> s_SMA1 & s_SMA1>s_SMA3 &
                                s_SMA3>s_SMA4 & s_SMA4>s_SMA5, 9, 0);s_9c.Name="Con9C";
            FormulaData s_9d = IF(s_SMA1> s_SMA2 & s_SMA2> s_SMA4 &
                                s_SMA4> s_SMA3 &s_SMA3>s_SMA5, 9, 0);s_9d.Name="Con9D";
            // A bar's ordering can satisfy at most one of the four chains, since each chain fixes
            // a different full order. P9 is therefore 9 or 0 on a bar.
            FormulaData s_9  = s_9a+s_9b+s_9c+s_9d;s_9.Name="P9";
            
            // Score-8 orderings follow. Each again pins the full order of all five averages with
            // strict comparisons.
            FormulaData s_8a = IF(s_SMA1> s_SMA3 &s_SMA3>s_SMA2 & 
                                s_SMA2>s_SMA5 &s_SMA5>s_SMA4, 8, 0);s_8a.Name="Con8A";
            FormulaData s_8b = IF(s_SMA2> s_SMA1 &s_SMA1>s_SMA3 &
                                s_SMA3>s_SMA5 & s_SMA5> s_SMA4, 8, 0);s_8b.Name="Con8B";
            FormulaData s_8c = IF(s_SMA2> s_SMA1 & s_SMA1>s_SMA4 &
                                s_SMA4>s_SMA3 &s_SMA3>s_SMA5, 8, 0);s_8c.Name="Con8C";
            // Sum of the three score-8 chains; like P9, it is 8 on a bar that matches one of them
            // and 0 otherwise.
            FormulaData s_8  = s_8a+s_8b+s_8c;s_8.Name="P8";
            
            // Score-7 orderings, six chains in all. As with every group, an equality anywhere in a
            // chain leaves that chain at 0.
            FormulaData s_7a = IF(s_SMA1> s_SMA2 &s_SMA2>s_SMA5 & 
                                s_SMA5>s_SMA3 & s_SMA3>s_SMA4, 7, 0);s_7a.Name="Con7A";
            FormulaData s_7b = IF(s_SMA2> s_SMA3 & s_SMA3>s_SMA1 & 
                                s_SMA1>s_SMA4 & s_SMA4>s_SMA5, 7, 0);s_7b.Name="Con7B"; 
            FormulaData s_7c = IF(s_SMA3> s_SMA1 & s_SMA1>s_SMA2 & 
                                s_SMA2>s_SMA4 & s_SMA4>s_SMA5, 7, 0);s_7c.Name="Con7C";
            FormulaData s_7d = IF(s_SMA1> s_SMA2 & s_SMA2>s_SMA4 & 
                                s_SMA4>s_SMA5 & s_SMA5>s_SMA3, 7, 0);s_7d.Name="Con7D";
            FormulaData s_7e = IF(s_SMA1> s_SMA3 & s_SMA3>s_SMA4 & 
                                s_SMA4>s_SMA2 & s_SMA2>s_SMA5, 7, 0);s_7e.Name="Con7E";   
            FormulaData s_7f = IF(s_SMA1> s_SMA4 & s_SMA4>s_SMA2 & 
                                s_SMA2>s_SMA3 & s_SMA3>s_SMA5, 7, 0);s_7f.Name="Con7F";
            // P7 collects the six score-7 chains into one series.
            FormulaData s_7  = s_7a+s_7b+s_7c+s_7d+s_7e+s_7f;s_7.Name="P7";
            
            // Score-6 orderings, seven chains; these are summed into P6 below.
            FormulaData s_6a = IF(s_SMA2> s_SMA1 &s_SMA1>s_SMA5 & 
                                s_SMA5>s_SMA3 & s_SMA3>s_SMA4, 6, 0);s_6a.Name="Con6A";
            FormulaData s_6b = IF(s_SMA2> s_SMA3 & s_SMA3>s_SMA1 & 
                                s_SMA1>s_SMA5 & s_SMA5>s_SMA4, 6, 0);s_6b.Name="Con6B";
            FormulaData s_6c = IF(s_SMA3> s_SMA1 & s_SMA1>s_SMA2 & 
                                s_SMA2>s_SMA5 & s_SMA5>s_SMA4, 6, 0);s_6c.Name="Con6C";
            FormulaData s_6d = IF(s_SMA3> s_SMA2 & s_SMA2>s_SMA1 & 
                                s_SMA1>s_SMA4 & s_SMA4>s_SMA5, 6, 0);s_6d.Name="Con6D";
            FormulaData s_6e = IF(s_SMA1> s_SMA2 & s_SMA2>s_SMA5 &
                                s_SMA5>s_SMA4 & s_SMA4>s_SMA3, 6, 0);s_6e.Name="Con6E";
            FormulaData s_6f = IF(s_SMA1> s_SMA4 & s_SMA4>s_SMA3 & 
                                s_SMA3> s_SMA2 & s_SMA2>s_SMA5, 6, 0);s_6f.Name="Con6F";
            FormulaData s_6g = IF(s_SMA2> s_SMA1 & s_SMA1> s_SMA4 & 
                                s_SMA4>s_SMA5 & s_SMA5>s_SMA3, 6, 0);s_6g.Name="Con6G";
            // P6 is 6 when the bar's order of SMA1..SMA5 matches one of the seven chains above,
            // else 0.
            FormulaData s_6  = s_6a+s_6b+s_6c+s_6d+s_6e+s_6f+s_6g;s_6.Name="P6";
            
            // Score-5 orderings, six chains; in this one SMA1 leads and SMA4 is lowest.
            FormulaData s_5a = IF(s_SMA1> s_SMA3 &s_SMA3>s_SMA5 & 
                                s_SMA5>s_SMA2 &s_SMA2>s_SMA4, 5, 0);s_5a.Name="Con5A";
            FormulaData s_5b = IF(s_SMA3> s_SMA2 & s_SMA2>s_SMA1 & 
                                s_SMA1>s_SMA5 & s_SMA5>s_SMA4, 5, 0);s_5b.Name="Con5B";
            FormulaData s_5c = IF(s_SMA2> s_SMA1 & s_SMA1>s_SMA5 & 
                                s_SMA5>s_SMA4 & s_SMA4>s_SMA3, 5, 0);s_5c.Name="Con5C";
            FormulaData s_5d = IF(s_SMA3> s_SMA1 & s_SMA1>s_SMA4 & 
                                s_SMA4>s_SMA2 &s_SMA2>s_SMA5, 5, 0);s_5d.Name="Con5D";
            FormulaData s_5e = IF(s_SMA1> s_SMA4 &s_SMA4>s_SMA2 & 
                                s_SMA2>s_SMA5 & s_SMA5>s_SMA3, 5, 0);s_5e.Name="Con5E";
            FormulaData s_5f = IF(s_SMA2> s_SMA4 & s_SMA4>s_SMA1 & 
                                s_SMA1>s_SMA3 & s_SMA3>s_SMA5, 5, 0);s_5f.Name="Con5F";
            // P5 collects the six score-5 chains.
            FormulaData s_5  = s_5a+s_5b+s_5c+s_5d+s_5e+s_5f;s_5.Name="P5";
            
            // Score-4 orderings, four chains; this one has SMA1 on top with SMA5 second.
            FormulaData s_4a = IF(s_SMA1> s_SMA5 & s_SMA5>s_SMA2 & 
                                s_SMA2>s_SMA3 & s_SMA3>s_SMA4, 4, 0);s_4a.Name="Con4A";  
            FormulaData s_4b = IF(s_SMA1> s_SMA3 & s_SMA3>s_SMA4 & 
                                s_SMA4>s_SMA5 & s_SMA5>s_SMA2, 4, 0);s_4b.Name="Con4B";
            FormulaData s_4c = IF(s_SMA2> s_SMA3 & s_SMA3>s_SMA4 & 
                                s_SMA4>s_SMA1 & s_SMA1>s_SMA5, 4, 0);s_4c.Name="Con4C";
            FormulaData s_4d = IF(s_SMA4> s_SMA1 & s_SMA1>s_SMA2 & 
                                s_SMA2>s_SMA3 & s_SMA3>s_SMA5, 4, 0);s_4d.Name="Con4D";
            // P4 is 4 or 0 per bar.
            FormulaData s_4  = s_4a+s_4b+s_4c+s_4d;s_4.Name="P4";
            
            // Score-3 orderings, ten chains.
            FormulaData s_3a = IF(s_SMA1> s_SMA5 & s_SMA5>s_SMA3 & 
                                s_SMA3>s_SMA2 & s_SMA2>s_SMA4, 3, 0);s_3a.Name="Con3A";
            FormulaData s_3b = IF(s_SMA3> s_SMA1 & s_SMA1>s_SMA5 & 
                                s_SMA5>s_SMA2 & s_SMA2>s_SMA4, 3, 0);s_3b.Name="Con3B";
            FormulaData s_3c = IF(s_SMA1> s_SMA5 & s_SMA5>s_SMA2 & 
                                s_SMA2>s_SMA4 & s_SMA4>s_SMA3, 3, 0);s_3c.Name="Con3C";
            FormulaData s_3d = IF(s_SMA1> s_SMA3 & s_SMA3>s_SMA5 & 
                                s_SMA5>s_SMA4 & s_SMA4>s_SMA2, 3, 0);s_3d.Name="Con3D";
            FormulaData s_3e = IF(s_SMA3> s_SMA2 & s_SMA2>s_SMA4 & 
                                s_SMA4>s_SMA1 & s_SMA1>s_SMA5, 3, 0);s_3e.Name="Con3E";
            FormulaData s_3f = IF(s_SMA1> s_SMA4 & s_SMA4>s_SMA3 & 
                                s_SMA3>s_SMA5 &s_SMA5>s_SMA2, 3, 0);s_3f.Name="Con3F";
            FormulaData s_3g = IF(s_SMA2> s_SMA4 & s_SMA4>s_SMA1 & 
                                s_SMA1>s_SMA5 &s_SMA5>s_SMA3, 3, 0);s_3g.Name="Con3G";
            FormulaData s_3h = IF(s_SMA2> s_SMA4 & s_SMA4>s_SMA3 & 
                                s_SMA3>s_SMA1 & s_SMA1>s_SMA5, 3, 0);s_3h.Name="Con3H";
            FormulaData s_3i = IF(s_SMA4> s_SMA1 & s_SMA1>s_SMA3 & 
                                s_SMA3>s_SMA2 & s_SMA2>s_SMA5, 3, 0);s_3i.Name="Con3I";
            FormulaData s_3j = IF(s_SMA4> s_SMA2 & s_SMA2>s_SMA1 &
                                s_SMA1>s_SMA3 & s_SMA3>s_SMA5, 3, 0);s_3j.Name="Con3J";
            // P3 adds the ten score-3 chains; any bar matches at most one of them, because each
            // chain fixes a different full order.
            FormulaData s_3  = s_3a+s_3b+s_3c+s_3d+s_3e+s_3f+s_3g+s_3h+s_3i+s_3j;s_3.Name="P3";
            
            // Score-2 orderings, six chains.
            FormulaData s_2a = IF(s_SMA2> s_SMA5 & s_SMA5>s_SMA1 & 
                                s_SMA1>s_SMA3 & s_SMA3>s_SMA4, 2, 0);s_2a.Name="Con2A";
            FormulaData s_2b = IF(s_SMA2> s_SMA3 & s_SMA3>s_SMA5 & 
                                s_SMA5>s_SMA1 & s_SMA1>s_SMA4, 2, 0);s_2b.Name="Con2B";
            FormulaData s_2c = IF(s_SMA3> s_SMA1 & s_SMA1>s_SMA4 & 
                                s_SMA4>s_SMA5 & s_SMA5>s_SMA2, 2, 0);s_2c.Name="Con2C";
            FormulaData s_2d = IF(s_SMA1> s_SMA4 & s_SMA4>s_SMA5 & 
                                s_SMA5>s_SMA2 & s_SMA2>s_SMA3, 2, 0);s_2d.Name="Con2D";
            FormulaData s_2e = IF(s_SMA3> s_SMA4 & s_SMA4>s_SMA1 & 
                                s_SMA1>s_SMA2 & s_SMA2>s_SMA5, 2, 0);s_2e.Name="Con2E";
            FormulaData s_2f = IF(s_SMA4> s_SMA1 & s_SMA1>s_SMA2 & 
                                s_SMA2>s_SMA5 & s_SMA5>s_SMA3, 2, 0);s_2f.Name="Con2F";
            // P2 collects the six score-2 chains.
            FormulaData s_2  = s_2a+s_2b+s_2c+s_2d+s_2e+s_2f;s_2.Name="P2"; 
            
            // Score-1 orderings, ten chains: the last positive group.
            FormulaData s_1a = IF(s_SMA3> s_SMA2 & s_SMA2>s_SMA5 & 
                                s_SMA5>s_SMA1 &s_SMA1>s_SMA4, 1, 0);s_1a.Name="Con1A";
            FormulaData s_1b = IF(s_SMA1> s_SMA5 & s_SMA5>s_SMA3 &
                                s_SMA3>s_SMA4 & s_SMA4>s_SMA2, 1, 0);s_1b.Name="Con1B";
            FormulaData s_1c = IF(s_SMA2> s_SMA5 & s_SMA5>s_SMA1 & 
                                s_SMA1>s_SMA4 & s_SMA4>s_SMA3, 1, 0);s_1c.Name="Con1C";
            FormulaData s_1d = IF(s_SMA3> s_SMA1 & s_SMA1>s_SMA5 & 
                                s_SMA5>s_SMA4 & s_SMA4>s_SMA2, 1, 0);s_1d.Name="Con1D";
            FormulaData s_1e = IF(s_SMA1> s_SMA5 & s_SMA5>s_SMA4 & 
                                s_SMA4>s_SMA2 & s_SMA2>s_SMA3, 1, 0);s_1e.Name="Con1E";
            FormulaData s_1f = IF(s_SMA1> s_SMA4 & s_SMA4>s_SMA5 & 
                                s_SMA5>s_SMA3 & s_SMA3>s_SMA2, 1, 0);s_1f.Name="Con1F";
            FormulaData s_1g = IF(s_SMA3> s_SMA4 & s_SMA4>s_SMA2 & 
                                s_SMA2>s_SMA1 & s_SMA1>s_SMA5, 1, 0);s_1g.Name="Con1G";
            FormulaData s_1h = IF(s_SMA4> s_SMA2 & s_SMA2>s_SMA1 & 
                                s_SMA1>s_SMA5 & s_SMA5>s_SMA3, 1, 0);s_1h.Name="Con1H";
            FormulaData s_1i = IF(s_SMA4> s_SMA2 & s_SMA2>s_SMA3 & 
                                s_SMA3>s_SMA1 & s_SMA1>s_SMA5, 1, 0);s_1i.Name="Con1I";
            FormulaData s_1j = IF(s_SMA4> s_SMA3 & s_SMA3>s_SMA1 & 
                                s_SMA1>s_SMA2 & s_SMA2>s_SMA5, 1, 0);s_1j.Name="Con1J";
            // P1 is 1 on a bar matching any of the ten chains above, else 0.
            FormulaData s_1  = s_1a+s_1b+s_1c+s_1d+s_1e+s_1f+s_1g+s_1h+s_1i+s_1j;s_1.Name="P1";
            
            // Negative scores start here and run from -1 down to -10, with the same IF pattern and
            // 0 as the non-matching value.
            FormulaData s_M1a = IF(s_SMA5> s_SMA1 & s_SMA1>s_SMA3 & 
                                s_SMA3>s_SMA2 &s_SMA2>s_SMA4, -1, 0);s_M1a.Name="ConM1A";
            FormulaData s_M1b = IF(s_SMA5> s_SMA2 & s_SMA2>s_SMA1 & 
                                s_SMA1>s_SMA3 & s_SMA3>s_SMA4, -1, 0);s_M1b.Name="ConM1B";
            FormulaData s_M1c = IF(s_SMA3> s_SMA5 & s_SMA5>s_SMA1 & 
                                s_SMA1>s_SMA2 & s_SMA2>s_SMA4, -1, 0);s_M1c.Name="ConM1C";
            FormulaData s_M1d = IF(s_SMA5> s_SMA1 & s_SMA1>s_SMA2 & 
                                s_SMA2>s_SMA4 & s_SMA4>s_SMA3, -1, 0);s_M1d.Name="ConM1D";
            FormulaData s_M1e = IF(s_SMA2> s_SMA3 & s_SMA3>s_SMA5 & 
                                s_SMA5>s_SMA4 & s_SMA4>s_SMA1, -1, 0);s_M1e.Name="ConM1E";
            FormulaData s_M1f = IF(s_SMA3> s_SMA2 & s_SMA2>s_SMA4 & 
                                s_SMA4>s_SMA5 & s_SMA5>s_SMA1, -1, 0);s_M1f.Name="ConM1F";
            FormulaData s_M1g = IF(s_SMA2> s_SMA4 & s_SMA4>s_SMA5 & 
                                s_SMA5>s_SMA1 & s_SMA1>s_SMA3, -1, 0);s_M1g.Name="ConM1G";
            FormulaData s_M1h = IF(s_SMA2> s_SMA4 & s_SMA4>s_SMA3 & 
                                s_SMA3>s_SMA5 & s_SMA5>s_SMA1, -1, 0);s_M1h.Name="ConM1H";
            FormulaData s_M1i = IF(s_SMA3> s_SMA4 & s_SMA4>s_SMA1 & 
                                s_SMA1>s_SMA5 &s_SMA5>s_SMA2, -1, 0);s_M1i.Name="ConM1I";
            FormulaData s_M1j = IF(s_SMA4> s_SMA1 & s_SMA1>s_SMA5 & 
                                s_SMA5>s_SMA2 & s_SMA2>s_SMA3, -1, 0);s_M1j.Name="ConM1J";
            // M1 sums ten chains that each yield -1.
            FormulaData s_M1  = s_M1a+s_M1b+s_M1c+s_M1d+s_M1e+s_M1f+s_M1g+s_M1h+s_M1i+s_M1j;s_M1.Name="M1";
            
            // Orderings scored -2, six chains.
            FormulaData s_M2a = IF(s_SMA5> s_SMA2 & s_SMA2>s_SMA1 & 
                                s_SMA1>s_SMA4 &s_SMA4>s_SMA3, -2, 0);s_M2a.Name="ConM2A";
            FormulaData s_M2b = IF(s_SMA3> s_SMA5 & s_SMA5>s_SMA2 & 
                                s_SMA2>s_SMA1 &s_SMA1>s_SMA4, -2, 0);s_M2b.Name="ConM2B"; 
            FormulaData s_M2c = IF(s_SMA3> s_SMA2 & s_SMA2>s_SMA5 & 
                                s_SMA5>s_SMA4 & s_SMA4>s_SMA1, -2, 0);s_M2c.Name="ConM2C";
            FormulaData s_M2d = IF(s_SMA2> s_SMA5 & s_SMA5>s_SMA4 & 
                                s_SMA4>s_SMA1 & s_SMA1>s_SMA3, -2, 0);s_M2d.Name="ConM2D";
            FormulaData s_M2e = IF(s_SMA4> s_SMA1 & s_SMA1>s_SMA5 & 
                                s_SMA5>s_SMA3 & s_SMA3>s_SMA2, -2, 0);s_M2e.Name="ConM2E";   
            FormulaData s_M2f = IF(s_SMA4> s_SMA3 & s_SMA3>s_SMA1 & 
                                s_SMA1>s_SMA5 & s_SMA5>s_SMA2, -2, 0);s_M2f.Name="ConM2F";
            // M2 is -2 or 0 per bar.
            FormulaData s_M2  = s_M2a+s_M2b+s_M2c+s_M2d+s_M2e+s_M2f;s_M2.Name="M2"; 
            
            // Orderings scored -3, ten chains.
            FormulaData s_M3a = IF(s_SMA5> s_SMA2 & s_SMA2>s_SMA3 & 
                                s_SMA3>s_SMA1 &s_SMA1>s_SMA4, -3, 0);s_M3a.Name="ConM3A";
            FormulaData s_M3b = IF(s_SMA5> s_SMA3 & s_SMA3>s_SMA1 & 
                                s_SMA1>s_SMA2 &s_SMA2>s_SMA4, -3, 0);s_M3b.Name="ConM3B"; 
            FormulaData s_M3c = IF(s_SMA5> s_SMA1 & s_SMA1>s_SMA3 & 
                                s_SMA3>s_SMA4 & s_SMA4>s_SMA2, -3, 0);s_M3c.Name="ConM3C";
            FormulaData s_M3d = IF(s_SMA2> s_SMA5 & s_SMA5>s_SMA3 & 
                                s_SMA3>s_SMA4 & s_SMA4>s_SMA1, -3, 0);s_M3d.Name="ConM3D";
            FormulaData s_M3e = IF(s_SMA3> s_SMA5 & s_SMA5>s_SMA1 & 
                                s_SMA1>s_SMA4 &s_SMA4>s_SMA2, -3, 0);s_M3e.Name="ConM3E";   
            FormulaData s_M3f = IF(s_SMA5> s_SMA1 & s_SMA1>s_SMA4 & 
                                s_SMA4>s_SMA2 & s_SMA2>s_SMA3, -3, 0);s_M3f.Name="ConM3F";
            FormulaData s_M3g = IF(s_SMA2> s_SMA4 & s_SMA4>s_SMA5 & 
                                s_SMA5>s_SMA3 & s_SMA3>s_SMA1, -3, 0);s_M3g.Name="ConM3G";
            FormulaData s_M3h = IF(s_SMA3> s_SMA4 & s_SMA4>s_SMA2 & 
                                s_SMA2>s_SMA5 & s_SMA5>s_SMA1, -3, 0);s_M3h.Name="ConM3H";
            FormulaData s_M3i = IF(s_SMA4> s_SMA2 & s_SMA2>s_SMA5 & 
                                s_SMA5>s_SMA1 & s_SMA1>s_SMA3, -3, 0);s_M3i.Name="ConM3I";
            FormulaData s_M3j = IF(s_SMA4> s_SMA2 & s_SMA2>s_SMA3 & 
                                s_SMA3>s_SMA5 & s_SMA5>s_SMA1, -3, 0);s_M3j.Name="ConM3J";                    
            // M3 sums the ten -3 chains.
            FormulaData s_M3  = s_M3a+s_M3b+s_M3c+s_M3d+s_M3e+s_M3f+s_M3g+s_M3h+s_M3i+s_M3j;s_M3.Name="M3"; 
            
            // Orderings scored -4, four chains.
            FormulaData s_M4a = IF(s_SMA5> s_SMA3 & s_SMA3>s_SMA2 & 
                                s_SMA2>s_SMA1 &s_SMA1>s_SMA4, -4, 0);s_M4a.Name="ConM4A";
            FormulaData s_M4b = IF(s_SMA5> s_SMA1 & s_SMA1>s_SMA4 & 
                                s_SMA4>s_SMA3 & s_SMA3>s_SMA2, -4, 0);s_M4b.Name="ConM4B"; 
            FormulaData s_M4c = IF(s_SMA2> s_SMA5 & s_SMA5>s_SMA4 & 
                                s_SMA4>s_SMA3 & s_SMA3>s_SMA1, -4, 0);s_M4c.Name="ConM4C";
            FormulaData s_M4d = IF(s_SMA4> s_SMA3 & s_SMA3>s_SMA2 & 
                                s_SMA2>s_SMA5 & s_SMA5>s_SMA1, -4, 0);s_M4d.Name="ConM4D";
            // M4 is -4 or 0 per bar.
            FormulaData s_M4  = s_M4a+s_M4b+s_M4c+s_M4d;s_M4.Name="M4";
            
            // Orderings scored -5, six chains.
            FormulaData s_M5a = IF(s_SMA5> s_SMA3 & s_SMA3>s_SMA1 & 
                                s_SMA1>s_SMA4 & s_SMA4>s_SMA2, -5, 0);s_M5a.Name="ConM5A";
            FormulaData s_M5b = IF(s_SMA3> s_SMA5 & s_SMA5>s_SMA2 & 
                                s_SMA2>s_SMA4 &s_SMA4>s_SMA1, -5, 0);s_M5b.Name="ConM5B"; 
            FormulaData s_M5c = IF(s_SMA5> s_SMA2 & s_SMA2>s_SMA4 & 
                                s_SMA4>s_SMA1 & s_SMA1>s_SMA3, -5, 0);s_M5c.Name="ConM5C";
            FormulaData s_M5d = IF(s_SMA3> s_SMA4 & s_SMA4>s_SMA5 & 
                                s_SMA5>s_SMA1 & s_SMA1>s_SMA2, -5, 0);s_M5d.Name="ConM5D";
            FormulaData s_M5e = IF(s_SMA4> s_SMA5 & s_SMA5>s_SMA1 & 
                                s_SMA1>s_SMA2 & s_SMA2>s_SMA3, -5, 0);s_M5e.Name="ConM5E"; 
            FormulaData s_M5f = IF(s_SMA4> s_SMA2 & s_SMA2>s_SMA5 & 
                                s_SMA5>s_SMA3 & s_SMA3>s_SMA1, -5, 0);s_M5f.Name="ConM5F";
            // M5 sums the six -5 chains.
            FormulaData s_M5  = s_M5a+s_M5b+s_M5c+s_M5d+s_M5e+s_M5f;s_M5.Name="M5"; 
            
            // Orderings scored -6, seven chains.
            FormulaData s_M6a = IF(s_SMA5> s_SMA2 & s_SMA2>s_SMA3 & 
                                s_SMA3>s_SMA4 &s_SMA4>s_SMA1, -6, 0);s_M6a.Name="ConM6A";
            FormulaData s_M6b = IF(s_SMA3> s_SMA5 & s_SMA5>s_SMA4 & 
                                s_SMA4>s_SMA1 & s_SMA1>s_SMA2, -6, 0);s_M6b.Name="ConM6B"; 
            FormulaData s_M6c = IF(s_SMA3> s_SMA4 & s_SMA4>s_SMA5 & 
                                s_SMA5>s_SMA2 & s_SMA2>s_SMA1, -6, 0);s_M6c.Name="ConM6C";
            FormulaData s_M6d = IF(s_SMA5> s_SMA4 & s_SMA4>s_SMA1 & 
                                s_SMA1>s_SMA2 & s_SMA2>s_SMA3, -6, 0);s_M6d.Name="ConM6D";
            FormulaData s_M6e = IF(s_SMA4> s_SMA5 & s_SMA5>s_SMA1 & 
                                s_SMA1>s_SMA3 & s_SMA3>s_SMA2, -6, 0);s_M6e.Name="ConM6E"; 
            FormulaData s_M6f = IF(s_SMA4> s_SMA5 & s_SMA5>s_SMA2 & 
                                s_SMA2>s_SMA1 & s_SMA1>s_SMA3, -6, 0);s_M6f.Name="ConM6F";
            FormulaData s_M6g = IF(s_SMA4> s_SMA3 & s_SMA3>s_SMA5 & 
                                s_SMA5>s_SMA1 & s_SMA1>s_SMA2, -6, 0);s_M6g.Name="ConM6G"; 
            // M6 is -6 or 0 per bar.
            FormulaData s_M6  = s_M6a+s_M6b+s_M6c+s_M6d+s_M6e+s_M6f+s_M6g;s_M6.Name="M6";   
            
            // Orderings scored -7, six chains.
            FormulaData s_M7a = IF(s_SMA5> s_SMA3 & s_SMA3>s_SMA2 & 
                                s_SMA2>s_SMA4 &s_SMA4>s_SMA1, -7, 0);s_M7a.Name="ConM7A";
            FormulaData s_M7b = IF(s_SMA5> s_SMA2 & s_SMA2>s_SMA4 & 
                                s_SMA4>s_SMA3 & s_SMA3>s_SMA1, -7, 0);s_M7b.Name="ConM7B"; 
            FormulaData s_M7c = IF(s_SMA3> s_SMA5 & s_SMA5>s_SMA4 & 
                                s_SMA4>s_SMA2 & s_SMA2>s_SMA1, -7, 0);s_M7c.Name="ConM7C";
            FormulaData s_M7d = IF(s_SMA5> s_SMA4 & s_SMA4>s_SMA1 & 
                                s_SMA1>s_SMA3 & s_SMA3>s_SMA2, -7, 0);s_M7d.Name="ConM7D";
            FormulaData s_M7e = IF(s_SMA5> s_SMA4 & s_SMA4>s_SMA2 & 
                                s_SMA2>s_SMA1 & s_SMA1>s_SMA3, -7, 0);s_M7e.Name="ConM7E"; 
            FormulaData s_M7f = IF(s_SMA4> s_SMA3 & s_SMA3>s_SMA5 &
                                s_SMA5>s_SMA2 & s_SMA2>s_SMA1, -7, 0);s_M7f.Name="ConM7F";
            // M7 sums the six -7 chains.
            FormulaData s_M7  = s_M7a+s_M7b+s_M7c+s_M7d+s_M7e+s_M7f;s_M7.Name="M7";  
            
            // Orderings scored -8, three chains.
            FormulaData s_M8a = IF(s_SMA5> s_SMA3 & s_SMA3>s_SMA4 & 
                                s_SMA4>s_SMA1 & s_SMA1>s_SMA2, -8, 0);s_M8a.Name="ConM8A";
            FormulaData s_M8b = IF(s_SMA4> s_SMA5 & s_SMA5>s_SMA2 & 
                                s_SMA2>s_SMA3 & s_SMA3>s_SMA1, -8, 0);s_M8b.Name="ConM8B"; 
            FormulaData s_M8c = IF(s_SMA4> s_SMA5 & s_SMA5>s_SMA3 & 
                                s_SMA3>s_SMA1 & s_SMA1>s_SMA2, -8, 0);s_M8c.Name="ConM8C";
            // M8 is -8 or 0 per bar.
            FormulaData s_M8  = s_M8a+s_M8b+s_M8c;s_M8.Name="M8"; 
            
            // Orderings scored -9, four chains; M9d (SMA4 > SMA5 > SMA3 > SMA2 > SMA1) is Con9A's
            // chain read backwards.
            FormulaData s_M9a = IF(s_SMA5> s_SMA3 & s_SMA3>s_SMA4 & 
                                s_SMA4>s_SMA2 &s_SMA2>s_SMA1, -9, 0);s_M9a.Name="ConM9A";
            FormulaData s_M9b = IF(s_SMA5> s_SMA4 & s_SMA4>s_SMA2 & 
                                s_SMA2>s_SMA3 & s_SMA3>s_SMA1, -9, 0);s_M9b.Name="ConM9B"; 
            FormulaData s_M9c = IF(s_SMA5> s_SMA4 & s_SMA4>s_SMA3 & 
                                s_SMA3>s_SMA1 & s_SMA1>s_SMA2, -9, 0);s_M9c.Name="ConM9C";
            FormulaData s_M9d = IF(s_SMA4> s_SMA5 & s_SMA5>s_SMA3 & 
                                s_SMA3>s_SMA2 &s_SMA2>s_SMA1, -9, 0);s_M9d.Name="ConM9D";
            // M9 sums the four -9 chains.
            FormulaData s_M9  = s_M9a+s_M9b+s_M9c+s_M9d;s_M9.Name="M9";
            
            // Exactly the score-10 chain reversed: SMA5 highest down to SMA1 lowest.
            FormulaData s_M10 = IF(s_SMA5> s_SMA4 & s_SMA4>s_SMA3 & 
                                s_SMA3>s_SMA2 & s_SMA2>s_SMA1, -10, 0);s_M10.Name="M10";
                    
            // Addition order does not matter here. A strict ordering of five values can satisfy
            // only one distinct chain, so Total equals that chain's score, between -10 and 10. It
            // is 0 when no listed chain matches or when any two averages are equal. For example,
            // 105, 104, 103, 101 and 102 give 9 from Con9A and 0 from every other term.
            FormulaData s_TOTAL= (s_10+s_8+s_5+s_4+s_3+s_2+s_1+s_M1+s_M2+s_M3+s_M4+s_M5+s_M6+s_M7+
                                s_M8+s_M9+s_M10+s_9+s_7+s_6);s_TOTAL.Name="Total";
            // Display attributes for the Total series, passed as one string.
            s_TOTAL.SetAttrs("Width2,  ColorBlack");
            
            // The only output series; it is derived from Total against the TL parameter. Changing
            // TL moves the score level at which events are reported without touching the ranking
            // logic above.
            FormulaData EventLabel = CROSSBELOW(s_TOTAL, TL); EventLabel.Name = "Event";
            // The package holds this single series, so the chart shows the event and not Total or
            // the individual averages.
            return new FormulaPackage(new FormulaData[] { EventLabel }, "");
        }

        /// <summary>
        /// Display name; it matches the Name given to the returned event series.
        /// </summary>
        public override string LongName {
            get {
                return "Event";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
