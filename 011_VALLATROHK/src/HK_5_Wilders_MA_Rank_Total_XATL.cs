/*
 * Scores how five moving averages of the bar's average price are ordered and flags when that score
 * crosses a threshold. The constructor registers five period parameters and a threshold. Run
 * averages open, high, low and close, takes WMA over each period, and tests the five series
 * against a fixed list of complete strict orderings. Each ordering carries a score from +10 to
 * -10, and the matching scores are summed into Total. Run then returns only the Event series,
 * which is CROSSABOVE of Total against TL.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The HK user category groups this formula with the others in that category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_Wilders_MA_Rank_Total_XATL: FormulaBase
    {
        /// <summary>
        /// Period for SMA1, the first of the five averages. Its default of 3 is the shortest of the
        /// five defaults.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        /// <summary>
        /// Threshold that Total is compared against in CROSSABOVE. Its range of -9.5 to 9.5 lies
        /// between the possible scores, so a crossing means Total moved past a half-step boundary,
        /// never sat on one.
        /// </summary>
        public double TL;
        /// <summary>
        /// Registers each parameter under the same name as its public field. The strings give a
        /// default followed by two bounds; for example, N1 defaults to 3 and is bounded by 0 and
        /// 100.
        /// </summary>
        public HK_5_Wilders_MA_Rank_Total_XATL()
        {
            this.AddParam("N1", "3", "0", "100");
            this.AddParam("N2", "5", "0", "200");
            this.AddParam("N3", "8", "0", "300");
            this.AddParam("N4", "13", "0", "400");
            this.AddParam("N5", "21", "0", "300");
            this.AddParam("TL", "0", "-9.5", "9.5");
        }

        /// <summary>
        /// Reports "Event", the same name given to the single series that Run returns.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// The description is empty, so any text shown for this formula comes from LongName alone.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

                /// <summary>
                /// Builds every series in one pass over the data provider. Each intermediate series
                /// gets a Name so it can be identified, but only Event is packed into the result.
                /// </summary>
                public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // The provider is stored first because the price series O, H, L and C are read from
            // the base class on the next step.
            DataProvider = DP;
            
// Takes the mean of the four prices per bar. For example, O=10, H=12, L=8, C=10 gives 40/4 = 10.
FormulaData Price = (O + H + L + C) / (FormulaData)4.0d;
Price.Name = "Price";
// SMA1 through SMA5 are WMA of the same Price series over N1 to N5. Only their relative order is
// used below, never their values.
FormulaData SMA1 = WMA(Price , N1);
SMA1.Name = "SMA1";
FormulaData SMA2 = WMA(Price , N2);
SMA2.Name = "SMA2";
FormulaData SMA3 = WMA(Price , N3);
SMA3.Name = "SMA3";
FormulaData SMA4 = WMA(Price , N4);
SMA4.Name = "SMA4";
FormulaData SMA5 = WMA(Price , N5);
SMA5.Name = "SMA5";
// Each condition chains four strict comparisons, so it holds only when all five averages are
// distinct and in exactly that order. If any two averages are equal, no condition can hold and
// Total is 0 on that bar. P10 requires SMA1>SMA2>SMA3>SMA4>SMA5, so averages 5,4,3,2,1 score 10.
FormulaData P10 = IF((((SMA1 > SMA2)& (SMA2 > SMA3))& (SMA3 > SMA4))& (SMA4 > SMA5), (FormulaData)10.0d, (FormulaData)0.0d);
P10.Name = "P10";
// The +9 orderings differ from the P10 ordering by one swap of neighbouring averages. Con9A swaps
// SMA4 and SMA5, so averages 5,4,3,1,2 pass: 5>4, 4>3, 3>2 and 2>1, giving 9.
FormulaData Con9A = IF((((SMA1 > SMA2)& (SMA2 > SMA3))& (SMA3 > SMA5))& (SMA5 > SMA4), (FormulaData)9.0d, (FormulaData)0.0d);
Con9A.Name = "Con9A";
FormulaData Con9B = IF((((SMA1 > SMA3)& (SMA3 > SMA2))& (SMA2 > SMA4))& (SMA4 > SMA5), (FormulaData)9.0d, (FormulaData)0.0d);
Con9B.Name = "Con9B";
FormulaData Con9C = IF((((SMA2 > SMA1)& (SMA1 > SMA3))& (SMA3 > SMA4))& (SMA4 > SMA5), (FormulaData)9.0d, (FormulaData)0.0d);
Con9C.Name = "Con9C";
FormulaData Con9D = IF((((SMA1 > SMA2)& (SMA2 > SMA4))& (SMA4 > SMA3))& (SMA3 > SMA5), (FormulaData)9.0d, (FormulaData)0.0d);
Con9D.Name = "Con9D";
// Each condition contributes its own score or 0, so P9 is 9 when one of its four orderings matches
// and 0 otherwise.
FormulaData P9 = (((Con9A + Con9B)+ Con9C)+ Con9D);
P9.Name = "P9";
// Three orderings score +8. Con8A, for example, needs SMA1>SMA3>SMA2>SMA5>SMA4.
FormulaData Con8A = IF((((SMA1 > SMA3)& (SMA3 > SMA2))& (SMA2 > SMA5))& (SMA5 > SMA4), (FormulaData)8.0d, (FormulaData)0.0d);
Con8A.Name = "Con8A";
FormulaData Con8B = IF((((SMA2 > SMA1)& (SMA1 > SMA3))& (SMA3 > SMA5))& (SMA5 > SMA4), (FormulaData)8.0d, (FormulaData)0.0d);
Con8B.Name = "Con8B";
FormulaData Con8C = IF((((SMA2 > SMA1)& (SMA1 > SMA4))& (SMA4 > SMA3))& (SMA3 > SMA5), (FormulaData)8.0d, (FormulaData)0.0d);
Con8C.Name = "Con8C";
// P8 adds the three +8 conditions into one series, the same way P9 adds its four.
FormulaData P8 = ((Con8A + Con8B)+ Con8C);
P8.Name = "P8";
// Six orderings score +7. Con7B, for example, puts SMA2 on top with SMA1 third.
FormulaData Con7A = IF((((SMA1 > SMA2)& (SMA2 > SMA5))& (SMA5 > SMA3))& (SMA3 > SMA4), (FormulaData)7.0d, (FormulaData)0.0d);
Con7A.Name = "Con7A";
FormulaData Con7B = IF((((SMA2 > SMA3)& (SMA3 > SMA1))& (SMA1 > SMA4))& (SMA4 > SMA5), (FormulaData)7.0d, (FormulaData)0.0d);
Con7B.Name = "Con7B";
FormulaData Con7C = IF((((SMA3 > SMA1)& (SMA1 > SMA2))& (SMA2 > SMA4))& (SMA4 > SMA5), (FormulaData)7.0d, (FormulaData)0.0d);
Con7C.Name = "Con7C";
FormulaData Con7D = IF((((SMA1 > SMA2)& (SMA2 > SMA4))& (SMA4 > SMA5))& (SMA5 > SMA3), (FormulaData)7.0d, (FormulaData)0.0d);
Con7D.Name = "Con7D";
FormulaData Con7E = IF((((SMA1 > SMA3)& (SMA3 > SMA4))& (SMA4 > SMA2))& (SMA2 > SMA5), (FormulaData)7.0d, (FormulaData)0.0d);
Con7E.Name = "Con7E";
FormulaData Con7F = IF((((SMA1 > SMA4)& (SMA4 > SMA2))& (SMA2 > SMA3))& (SMA3 > SMA5), (FormulaData)7.0d, (FormulaData)0.0d);
Con7F.Name = "Con7F";
FormulaData P7 = (((((Con7A + Con7B)+ Con7C)+ Con7D)+ Con7E)+ Con7F);
P7.Name = "P7";
// Seven orderings score +6. This is the largest group among the scores from 10 down to 6.
FormulaData Con6A = IF((((SMA2 > SMA1)& (SMA1 > SMA5))& (SMA5 > SMA3))& (SMA3 > SMA4), (FormulaData)6.0d, (FormulaData)0.0d);
Con6A.Name = "Con6A";
FormulaData Con6B = IF((((SMA2 > SMA3)& (SMA3 > SMA1))& (SMA1 > SMA5))& (SMA5 > SMA4), (FormulaData)6.0d, (FormulaData)0.0d);
Con6B.Name = "Con6B";
FormulaData Con6C = IF((((SMA3 > SMA1)& (SMA1 > SMA2))& (SMA2 > SMA5))& (SMA5 > SMA4), (FormulaData)6.0d, (FormulaData)0.0d);
Con6C.Name = "Con6C";
FormulaData Con6D = IF((((SMA3 > SMA2)& (SMA2 > SMA1))& (SMA1 > SMA4))& (SMA4 > SMA5), (FormulaData)6.0d, (FormulaData)0.0d);
Con6D.Name = "Con6D";
FormulaData Con6E = IF((((SMA1 > SMA2)& (SMA2 > SMA5))& (SMA5 > SMA4))& (SMA4 > SMA3), (FormulaData)6.0d, (FormulaData)0.0d);
Con6E.Name = "Con6E";
FormulaData Con6F = IF((((SMA1 > SMA4)& (SMA4 > SMA3))& (SMA3 > SMA2))& (SMA2 > SMA5), (FormulaData)6.0d, (FormulaData)0.0d);
Con6F.Name = "Con6F";
FormulaData Con6G = IF((((SMA2 > SMA1)& (SMA1 > SMA4))& (SMA4 > SMA5))& (SMA5 > SMA3), (FormulaData)6.0d, (FormulaData)0.0d);
Con6G.Name = "Con6G";
FormulaData P6 = ((((((Con6A + Con6B)+ Con6C)+ Con6D)+ Con6E)+ Con6F)+ Con6G);
P6.Name = "P6";
// Six orderings score +5. In Con5C, for example, SMA2 and SMA1 lead and SMA3 is lowest.
FormulaData Con5A = IF((((SMA1 > SMA3)& (SMA3 > SMA5))& (SMA5 > SMA2))& (SMA2 > SMA4), (FormulaData)5.0d, (FormulaData)0.0d);
Con5A.Name = "Con5A";
FormulaData Con5B = IF((((SMA3 > SMA2)& (SMA2 > SMA1))& (SMA1 > SMA5))& (SMA5 > SMA4), (FormulaData)5.0d, (FormulaData)0.0d);
Con5B.Name = "Con5B";
FormulaData Con5C = IF((((SMA2 > SMA1)& (SMA1 > SMA5))& (SMA5 > SMA4))& (SMA4 > SMA3), (FormulaData)5.0d, (FormulaData)0.0d);
Con5C.Name = "Con5C";
FormulaData Con5D = IF((((SMA3 > SMA1)& (SMA1 > SMA4))& (SMA4 > SMA2))& (SMA2 > SMA5), (FormulaData)5.0d, (FormulaData)0.0d);
Con5D.Name = "Con5D";
FormulaData Con5E = IF((((SMA1 > SMA4)& (SMA4 > SMA2))& (SMA2 > SMA5))& (SMA5 > SMA3), (FormulaData)5.0d, (FormulaData)0.0d);
Con5E.Name = "Con5E";
FormulaData Con5F = IF((((SMA2 > SMA4)& (SMA4 > SMA1))& (SMA1 > SMA3))& (SMA3 > SMA5), (FormulaData)5.0d, (FormulaData)0.0d);
Con5F.Name = "Con5F";
FormulaData P5 = (((((Con5A + Con5B)+ Con5C)+ Con5D)+ Con5E)+ Con5F);
P5.Name = "P5";
// Four orderings score +4. Con4D, for example, is the first positive ordering with SMA4 on top.
FormulaData Con4A = IF((((SMA1 > SMA5)& (SMA5 > SMA2))& (SMA2 > SMA3))& (SMA3 > SMA4), (FormulaData)4.0d, (FormulaData)0.0d);
Con4A.Name = "Con4A";
FormulaData Con4B = IF((((SMA1 > SMA3)& (SMA3 > SMA4))& (SMA4 > SMA5))& (SMA5 > SMA2), (FormulaData)4.0d, (FormulaData)0.0d);
Con4B.Name = "Con4B";
FormulaData Con4C = IF((((SMA2 > SMA3)& (SMA3 > SMA4))& (SMA4 > SMA1))& (SMA1 > SMA5), (FormulaData)4.0d, (FormulaData)0.0d);
Con4C.Name = "Con4C";
FormulaData Con4D = IF((((SMA4 > SMA1)& (SMA1 > SMA2))& (SMA2 > SMA3))& (SMA3 > SMA5), (FormulaData)4.0d, (FormulaData)0.0d);
Con4D.Name = "Con4D";
FormulaData P4 = (((Con4A + Con4B)+ Con4C)+ Con4D);
P4.Name = "P4";
// Ten orderings score +3. P3 sums them the same way as the smaller groups.
FormulaData Con3A = IF((((SMA1 > SMA5)& (SMA5 > SMA3))& (SMA3 > SMA2))& (SMA2 > SMA4), (FormulaData)3.0d, (FormulaData)0.0d);
Con3A.Name = "Con3A";
FormulaData Con3B = IF((((SMA3 > SMA1)& (SMA1 > SMA5))& (SMA5 > SMA2))& (SMA2 > SMA4), (FormulaData)3.0d, (FormulaData)0.0d);
Con3B.Name = "Con3B";
FormulaData Con3C = IF((((SMA1 > SMA5)& (SMA5 > SMA2))& (SMA2 > SMA4))& (SMA4 > SMA3), (FormulaData)3.0d, (FormulaData)0.0d);
Con3C.Name = "Con3C";
FormulaData Con3D = IF((((SMA1 > SMA3)& (SMA3 > SMA5))& (SMA5 > SMA4))& (SMA4 > SMA2), (FormulaData)3.0d, (FormulaData)0.0d);
Con3D.Name = "Con3D";
FormulaData Con3E = IF((((SMA3 > SMA2)& (SMA2 > SMA4))& (SMA4 > SMA1))& (SMA1 > SMA5), (FormulaData)3.0d, (FormulaData)0.0d);
Con3E.Name = "Con3E";
FormulaData Con3F = IF((((SMA1 > SMA4)& (SMA4 > SMA3))& (SMA3 > SMA5))& (SMA5 > SMA2), (FormulaData)3.0d, (FormulaData)0.0d);
Con3F.Name = "Con3F";
FormulaData Con3G = IF((((SMA2 > SMA4)& (SMA4 > SMA1))& (SMA1 > SMA5))& (SMA5 > SMA3), (FormulaData)3.0d, (FormulaData)0.0d);
Con3G.Name = "Con3G";
FormulaData Con3H = IF((((SMA2 > SMA4)& (SMA4 > SMA3))& (SMA3 > SMA1))& (SMA1 > SMA5), (FormulaData)3.0d, (FormulaData)0.0d);
Con3H.Name = "Con3H";
FormulaData Con3I = IF((((SMA4 > SMA1)& (SMA1 > SMA3))& (SMA3 > SMA2))& (SMA2 > SMA5), (FormulaData)3.0d, (FormulaData)0.0d);
Con3I.Name = "Con3I";
FormulaData Con3J = IF((((SMA4 > SMA2)& (SMA2 > SMA1))& (SMA1 > SMA3))& (SMA3 > SMA5), (FormulaData)3.0d, (FormulaData)0.0d);
Con3J.Name = "Con3J";
FormulaData P3 = (((((((((Con3A + Con3B)+ Con3C)+ Con3D)+ Con3E)+ Con3F)+ Con3G)+ Con3H)+ Con3I)+ Con3J);
P3.Name = "P3";
// Six orderings score +2. Con2A, for example, needs SMA2>SMA5>SMA1>SMA3>SMA4.
FormulaData Con2A = IF((((SMA2 > SMA5)& (SMA5 > SMA1))& (SMA1 > SMA3))& (SMA3 > SMA4), (FormulaData)2.0d, (FormulaData)0.0d);
Con2A.Name = "Con2A";
FormulaData Con2B = IF((((SMA2 > SMA3)& (SMA3 > SMA5))& (SMA5 > SMA1))& (SMA1 > SMA4), (FormulaData)2.0d, (FormulaData)0.0d);
Con2B.Name = "Con2B";
FormulaData Con2C = IF((((SMA3 > SMA1)& (SMA1 > SMA4))& (SMA4 > SMA5))& (SMA5 > SMA2), (FormulaData)2.0d, (FormulaData)0.0d);
Con2C.Name = "Con2C";
FormulaData Con2D = IF((((SMA1 > SMA4)& (SMA4 > SMA5))& (SMA5 > SMA2))& (SMA2 > SMA3), (FormulaData)2.0d, (FormulaData)0.0d);
Con2D.Name = "Con2D";
FormulaData Con2E = IF((((SMA3 > SMA4)& (SMA4 > SMA1))& (SMA1 > SMA2))& (SMA2 > SMA5), (FormulaData)2.0d, (FormulaData)0.0d);
Con2E.Name = "Con2E";
FormulaData Con2F = IF((((SMA4 > SMA1)& (SMA1 > SMA2))& (SMA2 > SMA5))& (SMA5 > SMA3), (FormulaData)2.0d, (FormulaData)0.0d);
Con2F.Name = "Con2F";
FormulaData P2 = (((((Con2A + Con2B)+ Con2C)+ Con2D)+ Con2E)+ Con2F);
P2.Name = "P2";
// Ten orderings score +1, the lowest positive score.
FormulaData Con1A = IF((((SMA3 > SMA2)& (SMA2 > SMA5))& (SMA5 > SMA1))& (SMA1 > SMA4), (FormulaData)1.0d, (FormulaData)0.0d);
Con1A.Name = "Con1A";
FormulaData Con1B = IF((((SMA1 > SMA5)& (SMA5 > SMA3))& (SMA3 > SMA4))& (SMA4 > SMA2), (FormulaData)1.0d, (FormulaData)0.0d);
Con1B.Name = "Con1B";
FormulaData Con1C = IF((((SMA2 > SMA5)& (SMA5 > SMA1))& (SMA1 > SMA4))& (SMA4 > SMA3), (FormulaData)1.0d, (FormulaData)0.0d);
Con1C.Name = "Con1C";
FormulaData Con1D = IF((((SMA3 > SMA1)& (SMA1 > SMA5))& (SMA5 > SMA4))& (SMA4 > SMA2), (FormulaData)1.0d, (FormulaData)0.0d);
Con1D.Name = "Con1D";
FormulaData Con1E = IF((((SMA1 > SMA5)& (SMA5 > SMA4))& (SMA4 > SMA2))& (SMA2 > SMA3), (FormulaData)1.0d, (FormulaData)0.0d);
Con1E.Name = "Con1E";
FormulaData Con1F = IF((((SMA1 > SMA4)& (SMA4 > SMA5))& (SMA5 > SMA3))& (SMA3 > SMA2), (FormulaData)1.0d, (FormulaData)0.0d);
Con1F.Name = "Con1F";
FormulaData Con1G = IF((((SMA3 > SMA4)& (SMA4 > SMA2))& (SMA2 > SMA1))& (SMA1 > SMA5), (FormulaData)1.0d, (FormulaData)0.0d);
Con1G.Name = "Con1G";
FormulaData Con1H = IF((((SMA4 > SMA2)& (SMA2 > SMA1))& (SMA1 > SMA5))& (SMA5 > SMA3), (FormulaData)1.0d, (FormulaData)0.0d);
Con1H.Name = "Con1H";
FormulaData Con1I = IF((((SMA4 > SMA2)& (SMA2 > SMA3))& (SMA3 > SMA1))& (SMA1 > SMA5), (FormulaData)1.0d, (FormulaData)0.0d);
Con1I.Name = "Con1I";
FormulaData Con1J = IF((((SMA4 > SMA3)& (SMA3 > SMA1))& (SMA1 > SMA2))& (SMA2 > SMA5), (FormulaData)1.0d, (FormulaData)0.0d);
Con1J.Name = "Con1J";
FormulaData P1 = (((((((((Con1A + Con1B)+ Con1C)+ Con1D)+ Con1E)+ Con1F)+ Con1G)+ Con1H)+ Con1I)+ Con1J);
P1.Name = "P1";
// The negative groups start here. Each uses the same pattern but passes a negated constant, so a
// match subtracts from Total.
FormulaData ConM1A = IF((((SMA5 > SMA1)& (SMA1 > SMA3))& (SMA3 > SMA2))& (SMA2 > SMA4), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1A.Name = "ConM1A";
FormulaData ConM1B = IF((((SMA5 > SMA2)& (SMA2 > SMA1))& (SMA1 > SMA3))& (SMA3 > SMA4), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1B.Name = "ConM1B";
FormulaData ConM1C = IF((((SMA3 > SMA5)& (SMA5 > SMA1))& (SMA1 > SMA2))& (SMA2 > SMA4), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1C.Name = "ConM1C";
FormulaData ConM1D = IF((((SMA5 > SMA1)& (SMA1 > SMA2))& (SMA2 > SMA4))& (SMA4 > SMA3), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1D.Name = "ConM1D";
FormulaData ConM1E = IF((((SMA2 > SMA3)& (SMA3 > SMA5))& (SMA5 > SMA4))& (SMA4 > SMA1), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1E.Name = "ConM1E";
FormulaData ConM1F = IF((((SMA3 > SMA2)& (SMA2 > SMA4))& (SMA4 > SMA5))& (SMA5 > SMA1), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1F.Name = "ConM1F";
FormulaData ConM1G = IF((((SMA2 > SMA4)& (SMA4 > SMA5))& (SMA5 > SMA1))& (SMA1 > SMA3), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1G.Name = "ConM1G";
FormulaData ConM1H = IF((((SMA2 > SMA4)& (SMA4 > SMA3))& (SMA3 > SMA5))& (SMA5 > SMA1), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1H.Name = "ConM1H";
FormulaData ConM1I = IF((((SMA3 > SMA4)& (SMA4 > SMA1))& (SMA1 > SMA5))& (SMA5 > SMA2), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1I.Name = "ConM1I";
FormulaData ConM1J = IF((((SMA4 > SMA1)& (SMA1 > SMA5))& (SMA5 > SMA2))& (SMA2 > SMA3), (FormulaData)(-1.0d), (FormulaData)0.0d);
ConM1J.Name = "ConM1J";
FormulaData M1 = (((((((((ConM1A + ConM1B)+ ConM1C)+ ConM1D)+ ConM1E)+ ConM1F)+ ConM1G)+ ConM1H)+ ConM1I)+ ConM1J);
M1.Name = "M1";
// Six orderings score -2, the same count as the +2 group.
FormulaData ConM2A = IF((((SMA5 > SMA2)& (SMA2 > SMA1))& (SMA1 > SMA4))& (SMA4 > SMA3), (FormulaData)(-2.0d), (FormulaData)0.0d);
ConM2A.Name = "ConM2A";
FormulaData ConM2B = IF((((SMA3 > SMA5)& (SMA5 > SMA2))& (SMA2 > SMA1))& (SMA1 > SMA4), (FormulaData)(-2.0d), (FormulaData)0.0d);
ConM2B.Name = "ConM2B";
FormulaData ConM2C = IF((((SMA3 > SMA2)& (SMA2 > SMA5))& (SMA5 > SMA4))& (SMA4 > SMA1), (FormulaData)(-2.0d), (FormulaData)0.0d);
ConM2C.Name = "ConM2C";
FormulaData ConM2D = IF((((SMA2 > SMA5)& (SMA5 > SMA4))& (SMA4 > SMA1))& (SMA1 > SMA3), (FormulaData)(-2.0d), (FormulaData)0.0d);
ConM2D.Name = "ConM2D";
FormulaData ConM2E = IF((((SMA4 > SMA1)& (SMA1 > SMA5))& (SMA5 > SMA3))& (SMA3 > SMA2), (FormulaData)(-2.0d), (FormulaData)0.0d);
ConM2E.Name = "ConM2E";
FormulaData ConM2F = IF((((SMA4 > SMA3)& (SMA3 > SMA1))& (SMA1 > SMA5))& (SMA5 > SMA2), (FormulaData)(-2.0d), (FormulaData)0.0d);
ConM2F.Name = "ConM2F";
FormulaData M2 = (((((ConM2A + ConM2B)+ ConM2C)+ ConM2D)+ ConM2E)+ ConM2F);
M2.Name = "M2";
// Ten orderings score -3, the same count as the +3 group.
FormulaData ConM3A = IF((((SMA5 > SMA2)& (SMA2 > SMA3))& (SMA3 > SMA1))& (SMA1 > SMA4), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3A.Name = "ConM3A";
FormulaData ConM3B = IF((((SMA5 > SMA3)& (SMA3 > SMA1))& (SMA1 > SMA2))& (SMA2 > SMA4), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3B.Name = "ConM3B";
FormulaData ConM3C = IF((((SMA5 > SMA1)& (SMA1 > SMA3))& (SMA3 > SMA4))& (SMA4 > SMA2), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3C.Name = "ConM3C";
FormulaData ConM3D = IF((((SMA2 > SMA5)& (SMA5 > SMA3))& (SMA3 > SMA4))& (SMA4 > SMA1), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3D.Name = "ConM3D";
FormulaData ConM3E = IF((((SMA3 > SMA5)& (SMA5 > SMA1))& (SMA1 > SMA4))& (SMA4 > SMA2), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3E.Name = "ConM3E";
FormulaData ConM3F = IF((((SMA5 > SMA1)& (SMA1 > SMA4))& (SMA4 > SMA2))& (SMA2 > SMA3), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3F.Name = "ConM3F";
FormulaData ConM3G = IF((((SMA2 > SMA4)& (SMA4 > SMA5))& (SMA5 > SMA3))& (SMA3 > SMA1), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3G.Name = "ConM3G";
FormulaData ConM3H = IF((((SMA3 > SMA4)& (SMA4 > SMA2))& (SMA2 > SMA5))& (SMA5 > SMA1), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3H.Name = "ConM3H";
FormulaData ConM3I = IF((((SMA4 > SMA2)& (SMA2 > SMA5))& (SMA5 > SMA1))& (SMA1 > SMA3), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3I.Name = "ConM3I";
FormulaData ConM3J = IF((((SMA4 > SMA2)& (SMA2 > SMA3))& (SMA3 > SMA5))& (SMA5 > SMA1), (FormulaData)(-3.0d), (FormulaData)0.0d);
ConM3J.Name = "ConM3J";
FormulaData M3 = (((((((((ConM3A + ConM3B)+ ConM3C)+ ConM3D)+ ConM3E)+ ConM3F)+ ConM3G)+ ConM3H)+ ConM3I)+ ConM3J);
M3.Name = "M3";
// Four orderings score -4. ConM4A, for example, needs SMA5>SMA3>SMA2>SMA1>SMA4.
FormulaData ConM4A = IF((((SMA5 > SMA3)& (SMA3 > SMA2))& (SMA2 > SMA1))& (SMA1 > SMA4), (FormulaData)(-4.0d), (FormulaData)0.0d);
ConM4A.Name = "ConM4A";
FormulaData ConM4B = IF((((SMA5 > SMA1)& (SMA1 > SMA4))& (SMA4 > SMA3))& (SMA3 > SMA2), (FormulaData)(-4.0d), (FormulaData)0.0d);
ConM4B.Name = "ConM4B";
FormulaData ConM4C = IF((((SMA2 > SMA5)& (SMA5 > SMA4))& (SMA4 > SMA3))& (SMA3 > SMA1), (FormulaData)(-4.0d), (FormulaData)0.0d);
ConM4C.Name = "ConM4C";
FormulaData ConM4D = IF((((SMA4 > SMA3)& (SMA3 > SMA2))& (SMA2 > SMA5))& (SMA5 > SMA1), (FormulaData)(-4.0d), (FormulaData)0.0d);
ConM4D.Name = "ConM4D";
FormulaData M4 = (((ConM4A + ConM4B)+ ConM4C)+ ConM4D);
M4.Name = "M4";
// Six orderings score -5, the same count as the +5 group.
FormulaData ConM5A = IF((((SMA5 > SMA3)& (SMA3 > SMA1))& (SMA1 > SMA4))& (SMA4 > SMA2), (FormulaData)(-5.0d), (FormulaData)0.0d);
ConM5A.Name = "ConM5A";
FormulaData ConM5B = IF((((SMA3 > SMA5)& (SMA5 > SMA2))& (SMA2 > SMA4))& (SMA4 > SMA1), (FormulaData)(-5.0d), (FormulaData)0.0d);
ConM5B.Name = "ConM5B";
FormulaData ConM5C = IF((((SMA5 > SMA2)& (SMA2 > SMA4))& (SMA4 > SMA1))& (SMA1 > SMA3), (FormulaData)(-5.0d), (FormulaData)0.0d);
ConM5C.Name = "ConM5C";
FormulaData ConM5D = IF((((SMA3 > SMA4)& (SMA4 > SMA5))& (SMA5 > SMA1))& (SMA1 > SMA2), (FormulaData)(-5.0d), (FormulaData)0.0d);
ConM5D.Name = "ConM5D";
FormulaData ConM5E = IF((((SMA4 > SMA5)& (SMA5 > SMA1))& (SMA1 > SMA2))& (SMA2 > SMA3), (FormulaData)(-5.0d), (FormulaData)0.0d);
ConM5E.Name = "ConM5E";
FormulaData ConM5F = IF((((SMA4 > SMA2)& (SMA2 > SMA5))& (SMA5 > SMA3))& (SMA3 > SMA1), (FormulaData)(-5.0d), (FormulaData)0.0d);
ConM5F.Name = "ConM5F";
FormulaData M5 = (((((ConM5A + ConM5B)+ ConM5C)+ ConM5D)+ ConM5E)+ ConM5F);
M5.Name = "M5";
// Seven orderings score -6, the same count as the +6 group.
FormulaData ConM6A = IF((((SMA5 > SMA2)& (SMA2 > SMA3))& (SMA3 > SMA4))& (SMA4 > SMA1), (FormulaData)(-6.0d), (FormulaData)0.0d);
ConM6A.Name = "ConM6A";
FormulaData ConM6B = IF((((SMA3 > SMA5)& (SMA5 > SMA4))& (SMA4 > SMA1))& (SMA1 > SMA2), (FormulaData)(-6.0d), (FormulaData)0.0d);
ConM6B.Name = "ConM6B";
FormulaData ConM6C = IF((((SMA3 > SMA4)& (SMA4 > SMA5))& (SMA5 > SMA2))& (SMA2 > SMA1), (FormulaData)(-6.0d), (FormulaData)0.0d);
ConM6C.Name = "ConM6C";
FormulaData ConM6D = IF((((SMA5 > SMA4)& (SMA4 > SMA1))& (SMA1 > SMA2))& (SMA2 > SMA3), (FormulaData)(-6.0d), (FormulaData)0.0d);
ConM6D.Name = "ConM6D";
FormulaData ConM6E = IF((((SMA4 > SMA5)& (SMA5 > SMA1))& (SMA1 > SMA3))& (SMA3 > SMA2), (FormulaData)(-6.0d), (FormulaData)0.0d);
ConM6E.Name = "ConM6E";
FormulaData ConM6F = IF((((SMA4 > SMA5)& (SMA5 > SMA2))& (SMA2 > SMA1))& (SMA1 > SMA3), (FormulaData)(-6.0d), (FormulaData)0.0d);
ConM6F.Name = "ConM6F";
FormulaData ConM6G = IF((((SMA4 > SMA3)& (SMA3 > SMA5))& (SMA5 > SMA1))& (SMA1 > SMA2), (FormulaData)(-6.0d), (FormulaData)0.0d);
ConM6G.Name = "ConM6G";
FormulaData M6 = ((((((ConM6A + ConM6B)+ ConM6C)+ ConM6D)+ ConM6E)+ ConM6F)+ ConM6G);
M6.Name = "M6";
// Six orderings score -7, the same count as the +7 group.
FormulaData ConM7A = IF((((SMA5 > SMA3)& (SMA3 > SMA2))& (SMA2 > SMA4))& (SMA4 > SMA1), (FormulaData)(-7.0d), (FormulaData)0.0d);
ConM7A.Name = "ConM7A";
FormulaData ConM7B = IF((((SMA5 > SMA2)& (SMA2 > SMA4))& (SMA4 > SMA3))& (SMA3 > SMA1), (FormulaData)(-7.0d), (FormulaData)0.0d);
ConM7B.Name = "ConM7B";
FormulaData ConM7C = IF((((SMA3 > SMA5)& (SMA5 > SMA4))& (SMA4 > SMA2))& (SMA2 > SMA1), (FormulaData)(-7.0d), (FormulaData)0.0d);
ConM7C.Name = "ConM7C";
FormulaData ConM7D = IF((((SMA5 > SMA4)& (SMA4 > SMA1))& (SMA1 > SMA3))& (SMA3 > SMA2), (FormulaData)(-7.0d), (FormulaData)0.0d);
ConM7D.Name = "ConM7D";
FormulaData ConM7E = IF((((SMA5 > SMA4)& (SMA4 > SMA2))& (SMA2 > SMA1))& (SMA1 > SMA3), (FormulaData)(-7.0d), (FormulaData)0.0d);
ConM7E.Name = "ConM7E";
FormulaData ConM7F = IF((((SMA4 > SMA3)& (SMA3 > SMA5))& (SMA5 > SMA2))& (SMA2 > SMA1), (FormulaData)(-7.0d), (FormulaData)0.0d);
ConM7F.Name = "ConM7F";
FormulaData M7 = (((((ConM7A + ConM7B)+ ConM7C)+ ConM7D)+ ConM7E)+ ConM7F);
M7.Name = "M7";
// Each -8 ordering is the full reverse of one +8 ordering. For example, ConM8B
// (SMA4>SMA5>SMA2>SMA3>SMA1) reverses Con8A.
FormulaData ConM8A = IF((((SMA5 > SMA3)& (SMA3 > SMA4))& (SMA4 > SMA1))& (SMA1 > SMA2), (FormulaData)(-8.0d), (FormulaData)0.0d);
ConM8A.Name = "ConM8A";
FormulaData ConM8B = IF((((SMA4 > SMA5)& (SMA5 > SMA2))& (SMA2 > SMA3))& (SMA3 > SMA1), (FormulaData)(-8.0d), (FormulaData)0.0d);
ConM8B.Name = "ConM8B";
FormulaData ConM8C = IF((((SMA4 > SMA5)& (SMA5 > SMA3))& (SMA3 > SMA1))& (SMA1 > SMA2), (FormulaData)(-8.0d), (FormulaData)0.0d);
ConM8C.Name = "ConM8C";
FormulaData M8 = ((ConM8A + ConM8B)+ ConM8C);
M8.Name = "M8";
// Each -9 ordering is the reverse of one +9 ordering. For example, ConM9D
// (SMA4>SMA5>SMA3>SMA2>SMA1) reverses Con9A.
FormulaData ConM9A = IF((((SMA5 > SMA3)& (SMA3 > SMA4))& (SMA4 > SMA2))& (SMA2 > SMA1), (FormulaData)(-9.0d), (FormulaData)0.0d);
ConM9A.Name = "ConM9A";
FormulaData ConM9B = IF((((SMA5 > SMA4)& (SMA4 > SMA2))& (SMA2 > SMA3))& (SMA3 > SMA1), (FormulaData)(-9.0d), (FormulaData)0.0d);
ConM9B.Name = "ConM9B";
FormulaData ConM9C = IF((((SMA5 > SMA4)& (SMA4 > SMA3))& (SMA3 > SMA1))& (SMA1 > SMA2), (FormulaData)(-9.0d), (FormulaData)0.0d);
ConM9C.Name = "ConM9C";
FormulaData ConM9D = IF((((SMA4 > SMA5)& (SMA5 > SMA3))& (SMA3 > SMA2))& (SMA2 > SMA1), (FormulaData)(-9.0d), (FormulaData)0.0d);
ConM9D.Name = "ConM9D";
FormulaData M9 = (((ConM9A + ConM9B)+ ConM9C)+ ConM9D);
M9.Name = "M9";
FormulaData M10 = IF((((SMA5 > SMA4)& (SMA4 > SMA3))& (SMA3 > SMA2))& (SMA2 > SMA1), (FormulaData)(-10.0d), (FormulaData)0.0d);
M10.Name = "M10";
// Adds all twenty group series. Strict orderings exclude each other, and any ordering absent from
// the lists adds nothing, so on any bar Total is the score of the matching listed ordering, or 0.
// With averages 5,4,3,2,1, P10 is 10 and every other term is 0, so Total is 10.
FormulaData Total = (((((((((((((((((((P10 + P9)+ P8)+ P7)+ P6)+ P5)+ P4)+ P3)+ P2)+ P1)+ M10)+ M9)+ M8)+ M7)+ M6)+ M5)+ M4)+ M3)+ M2)+ M1);
Total.Name = "Total";
// The width and colour attributes are set on Total, but Total itself is not part of the returned
// package.
Total.SetAttrs("Width2,  ColorBlack");
// Compares the score series with the TL threshold. With the default TL of 0, Event depends on
// Total moving from zero or below to a positive score.
FormulaData Event = CROSSABOVE(Total , TL);
Event.Name = "Event";
// The package holds only Event, so callers of this formula see nothing of Total or the group
// series.
return new FormulaPackage(new FormulaData[] {Event}, "");
}
    }
}
