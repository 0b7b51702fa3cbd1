/*
 * Computes a score for how five weighted moving averages of the bar's mean price are ranked
 * against each other, and flags bars where that score crosses above a threshold. The constructor
 * registers the five periods and the threshold, and Run reads them from the matching public
 * fields. Run averages open, high, low and close, smooths that series five times, and tests each
 * listed strict ordering of the five averages for every bar. It then sums the per-ordering scores,
 * which run from +10 down to -10, into Total. Only the crossing series Event is returned to the
 * caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_5_Weighted_MA_Rank_Total_XATL : FormulaBase
    {
        /// <summary>
        /// Periods N1 to N5 feed the five WEIGHTEDMA calls, and TL is the level that Total must
        /// cross; these names match the ones passed to AddParam.
        /// </summary>
        public double N1, N2, N3, N4, N5, TL;
        /// <summary>
        /// Registers one parameter per public field. Each AddParam call passes a name, then the
        /// value strings (for example "3", "0", "100" for N1), then an empty string and
        /// FormulaParamType.None.
        /// </summary>
        public HK_5_Weighted_MA_Rank_Total_XATL()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.None);
            AddParam("N2", "5", "0", "200", "", FormulaParamType.None);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.None);
            AddParam("N4", "13", "0", "400", "", FormulaParamType.None);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.None);
            // TL's limits of -9.5 and 9.5 fall inside the -10 to +10 span of the scores used
            // below, and halfway between whole numbers at the ends.
            AddParam("TL", "0", "-9.5", "9.5", "", FormulaParamType.None);
        }
        /// <summary>
        /// Builds every intermediate series from the bound data provider and returns a package
        /// holding only Event; each intermediate gets a Name, but none of them is returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, because the O, H, L and C inputs read below come
            // from the provider set here.
            this.DataProvider = DP;
            // Typical-price input for all five averages, for example O=10, H=12, L=9, C=11 gives
            // 42/4 = 10.5.
            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            // Sma1 to Sma5 all smooth the same Price series with WEIGHTEDMA and differ only in
            // period; with the defaults they use 3, 5, 8, 13 and 21 bars.
            FormulaData Sma1 = WEIGHTEDMA(Price, N1); Sma1.Name = "SMA1";
            FormulaData Sma2 = WEIGHTEDMA(Price, N2); Sma2.Name = "SMA2";
            FormulaData Sma3 = WEIGHTEDMA(Price, N3); Sma3.Name = "SMA3";
            FormulaData Sma4 = WEIGHTEDMA(Price, N4); Sma4.Name = "SMA4";
            FormulaData Sma5 = WEIGHTEDMA(Price, N5); Sma5.Name = "SMA5";
			
			// Each test chains four strict comparisons with &, evaluated bar by bar, so it holds
			// only when the five averages stand in exactly that order. A tie between any two
			// averages fails every test on that bar. This one is the fully descending order
			// 1>2>3>4>5 and scores 10, for example Sma values 5, 4, 3, 2, 1.
			FormulaData P10 = IF(Sma1>Sma2 & Sma2>Sma3 & Sma3>Sma4 & Sma4>Sma5 , (FormulaData)10, (FormulaData)0 ) ; P10.Name = "P10";
			// The four 9-point orders each differ from 1>2>3>4>5 by one swap of neighbours: 5 and
			// 4 here, then 3 and 2, 2 and 1, and 4 and 3 in the next three lines.
			FormulaData Con9A = IF(Sma1>Sma2 & Sma2>Sma3 & Sma3>Sma5 & Sma5>Sma4 , (FormulaData)9, (FormulaData)0 ) ; Con9A.Name = "Con9A";
			FormulaData Con9B = IF(Sma1>Sma3 & Sma3>Sma2 & Sma2>Sma4 & Sma4>Sma5 , (FormulaData)9, (FormulaData)0 ) ; Con9B.Name = "Con9B";
			FormulaData Con9C = IF(Sma2>Sma1 & Sma1>Sma3 & Sma3>Sma4 & Sma4>Sma5 , (FormulaData)9, (FormulaData)0 ) ; Con9C.Name = "Con9C";
			FormulaData Con9D = IF(Sma1>Sma2 & Sma2>Sma4 & Sma4>Sma3 & Sma3>Sma5 , (FormulaData)9, (FormulaData)0 ) ; Con9D.Name = "Con9D";
			// Adding the branches works as an "any of" because each IF yields 0 when its order
			// does not hold. Two different full orders cannot both hold on one bar, so P9 is 9 or
			// 0 unless the same chain is listed twice.
			FormulaData P9 = Con9A+Con9B+Con9C+Con9D; P9.Name = "P9";
		
			// The 8-point orders each contain two swaps of neighbours from the descending order,
			// for example 1>3>2>5>4 swaps 2 with 3 and 4 with 5.
			FormulaData Con8A = IF(Sma1>Sma3 & Sma3>Sma2 & Sma2>Sma5 & Sma5>Sma4 , (FormulaData)8, (FormulaData)0 ) ; Con8A.Name = "Con8A";
			FormulaData Con8B = IF(Sma2>Sma1 & Sma1>Sma3 & Sma3>Sma5 & Sma5>Sma4 , (FormulaData)8, (FormulaData)0 ) ; Con8B.Name = "Con8B";
			FormulaData Con8C = IF(Sma2>Sma1 & Sma1>Sma4 & Sma4>Sma3 & Sma3>Sma5 , (FormulaData)8, (FormulaData)0 ) ; Con8C.Name = "Con8C";
			// Same summing pattern as P9; a bar gets 8 here when any of the three chains holds.
			FormulaData P8 = Con8A+Con8B+Con8C; P8.Name = "P8";
		
			// From this level down the chains mix positions more widely. The score attached to
			// each order is fixed by this table, not derived from a formula, so changing one order
			// means editing its IF line.
			FormulaData Con7A = IF(Sma1>Sma2 & Sma2>Sma5 & Sma5>Sma3 & Sma3>Sma4 , (FormulaData)7, (FormulaData)0 ) ; Con7A.Name = "Con7A";
			FormulaData Con7B = IF(Sma2>Sma3 & Sma3>Sma1 & Sma1>Sma4 & Sma4>Sma5 , (FormulaData)7, (FormulaData)0 ) ; Con7B.Name = "Con7B";
			FormulaData Con7C = IF(Sma3>Sma1 & Sma1>Sma2 & Sma2>Sma4 & Sma4>Sma5 , (FormulaData)7, (FormulaData)0 ) ; Con7C.Name = "Con7C";
			FormulaData Con7D = IF(Sma1>Sma2 & Sma2>Sma4 & Sma4>Sma5 & Sma5>Sma3 , (FormulaData)7, (FormulaData)0 ) ; Con7D.Name = "Con7D";
			FormulaData Con7E = IF(Sma1>Sma3 & Sma3>Sma4 & Sma4>Sma2 & Sma2>Sma5 , (FormulaData)7, (FormulaData)0 ) ; Con7E.Name = "Con7E";
			FormulaData Con7F = IF(Sma1>Sma4 & Sma4>Sma2 & Sma2>Sma3 & Sma3>Sma5 , (FormulaData)7, (FormulaData)0 ) ; Con7F.Name = "Con7F";
			// Collects the six 7-point orders; the same 0-when-false summing applies to every P
			// and M group below.
			FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F; P7.Name = "P7";
		
			// The 6-point group has seven chains, one more than its neighbours, so P6 adds seven
			// terms.
			FormulaData Con6A = IF(Sma2>Sma1 & Sma1>Sma5 & Sma5>Sma3 & Sma3>Sma4 , (FormulaData)6, (FormulaData)0 ) ; Con6A.Name = "Con6A";
			FormulaData Con6B = IF(Sma2>Sma3 & Sma3>Sma1 & Sma1>Sma5 & Sma5>Sma4 , (FormulaData)6, (FormulaData)0 ) ; Con6B.Name = "Con6B";
			FormulaData Con6C = IF(Sma3>Sma1 & Sma1>Sma2 & Sma2>Sma5 & Sma5>Sma4 , (FormulaData)6, (FormulaData)0 ) ; Con6C.Name = "Con6C";
			FormulaData Con6D = IF(Sma3>Sma2 & Sma2>Sma1 & Sma1>Sma4 & Sma4>Sma5 , (FormulaData)6, (FormulaData)0 ) ; Con6D.Name = "Con6D";
			FormulaData Con6E = IF(Sma1>Sma2 & Sma2>Sma5 & Sma5>Sma4 & Sma4>Sma3 , (FormulaData)6, (FormulaData)0 ) ; Con6E.Name = "Con6E";
			FormulaData Con6F = IF(Sma1>Sma4 & Sma4>Sma3 & Sma3>Sma2 & Sma2>Sma5 , (FormulaData)6, (FormulaData)0 ) ; Con6F.Name = "Con6F";
			FormulaData Con6G = IF(Sma2>Sma1 & Sma1>Sma4 & Sma4>Sma5 & Sma5>Sma3 , (FormulaData)6, (FormulaData)0 ) ; Con6G.Name = "Con6G";
			// Sum of the seven 6-point conditions.
			FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G; P6.Name = "P6";
		
			// The 5-point orders include chains with Sma5 ranked second or third, such as
			// 1>3>5>2>4.
			FormulaData Con5A = IF(Sma1>Sma3 & Sma3>Sma5 & Sma5>Sma2 & Sma2>Sma4 , (FormulaData)5, (FormulaData)0 ) ; Con5A.Name = "Con5A";
			FormulaData Con5B = IF(Sma3>Sma2 & Sma2>Sma1 & Sma1>Sma5 & Sma5>Sma4 , (FormulaData)5, (FormulaData)0 ) ; Con5B.Name = "Con5B";
			FormulaData Con5C = IF(Sma2>Sma1 & Sma1>Sma5 & Sma5>Sma4 & Sma4>Sma3 , (FormulaData)5, (FormulaData)0 ) ; Con5C.Name = "Con5C";
			FormulaData Con5D = IF(Sma3>Sma1 & Sma1>Sma4 & Sma4>Sma2 & Sma2>Sma5 , (FormulaData)5, (FormulaData)0 ) ; Con5D.Name = "Con5D";
			FormulaData Con5E = IF(Sma1>Sma4 & Sma4>Sma2 & Sma2>Sma5 & Sma5>Sma3 , (FormulaData)5, (FormulaData)0 ) ; Con5E.Name = "Con5E";
			FormulaData Con5F = IF(Sma2>Sma4 & Sma4>Sma1 & Sma1>Sma3 & Sma3>Sma5 , (FormulaData)5, (FormulaData)0 ) ; Con5F.Name = "Con5F";
			// Sum of the six 5-point conditions.
			FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F; P5.Name = "P5";
		
			// The 4-point orders, such as 4>1>2>3>5, where the 13-bar default average leads.
			FormulaData Con4A = IF(Sma1>Sma5 & Sma5>Sma2 & Sma2>Sma3 & Sma3>Sma4 , (FormulaData)4, (FormulaData)0 ) ; Con4A.Name = "Con4A";
			FormulaData Con4B = IF(Sma1>Sma3 & Sma3>Sma4 & Sma4>Sma5 & Sma5>Sma2 , (FormulaData)4, (FormulaData)0 ) ; Con4B.Name = "Con4B";
			FormulaData Con4C = IF(Sma2>Sma3 & Sma3>Sma4 & Sma4>Sma1 & Sma1>Sma5 , (FormulaData)4, (FormulaData)0 ) ; Con4C.Name = "Con4C";
			FormulaData Con4D = IF(Sma4>Sma1 & Sma1>Sma2 & Sma2>Sma3 & Sma3>Sma5 , (FormulaData)4, (FormulaData)0 ) ; Con4D.Name = "Con4D";
			// Sum of the four 4-point conditions.
			FormulaData P4 = Con4A+Con4B+Con4C+Con4D; P4.Name = "P4";
		
			// The 3-point group has ten chains, named A to J, and all of them go into P3.
			FormulaData Con3A = IF(Sma1>Sma5 & Sma5>Sma3 & Sma3>Sma2 & Sma2>Sma4 , (FormulaData)3, (FormulaData)0 ) ; Con3A.Name = "Con3A";
			FormulaData Con3B = IF(Sma3>Sma1 & Sma1>Sma5 & Sma5>Sma2 & Sma2>Sma4 , (FormulaData)3, (FormulaData)0 ) ; Con3B.Name = "Con3B";
			FormulaData Con3C = IF(Sma1>Sma5 & Sma5>Sma2 & Sma2>Sma4 & Sma4>Sma3 , (FormulaData)3, (FormulaData)0 ) ; Con3C.Name = "Con3C";
			FormulaData Con3D = IF(Sma1>Sma3 & Sma3>Sma5 & Sma5>Sma4 & Sma4>Sma2 , (FormulaData)3, (FormulaData)0 ) ; Con3D.Name = "Con3D";
			FormulaData Con3E = IF(Sma3>Sma2 & Sma2>Sma4 & Sma4>Sma1 & Sma1>Sma5 , (FormulaData)3, (FormulaData)0 ) ; Con3E.Name = "Con3E";
			FormulaData Con3F = IF(Sma1>Sma4 & Sma4>Sma3 & Sma3>Sma5 & Sma5>Sma2 , (FormulaData)3, (FormulaData)0 ) ; Con3F.Name = "Con3F";
			FormulaData Con3G = IF(Sma2>Sma4 & Sma4>Sma1 & Sma1>Sma5 & Sma5>Sma3 , (FormulaData)3, (FormulaData)0 ) ; Con3G.Name = "Con3G";
			FormulaData Con3H = IF(Sma2>Sma4 & Sma4>Sma3 & Sma3>Sma1 & Sma1>Sma5 , (FormulaData)3, (FormulaData)0 ) ; Con3H.Name = "Con3H";
			FormulaData Con3I = IF(Sma4>Sma1 & Sma1>Sma3 & Sma3>Sma2 & Sma2>Sma5 , (FormulaData)3, (FormulaData)0 ) ; Con3I.Name = "Con3I";
			FormulaData Con3J = IF(Sma4>Sma2 & Sma2>Sma1 & Sma1>Sma3 & Sma3>Sma5 , (FormulaData)3, (FormulaData)0 ) ; Con3J.Name = "Con3J";
			// Sum of the ten 3-point conditions.
			FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J; P3.Name = "P3";
		
			// The 2-point orders, such as 2>5>1>3>4.
			FormulaData Con2A = IF(Sma2>Sma5 & Sma5>Sma1 & Sma1>Sma3 & Sma3>Sma4 , (FormulaData)2, (FormulaData)0 ) ; Con2A.Name = "Con2A";
			FormulaData Con2B = IF(Sma2>Sma3 & Sma3>Sma5 & Sma5>Sma1 & Sma1>Sma4 , (FormulaData)2, (FormulaData)0 ) ; Con2B.Name = "Con2B";
			FormulaData Con2C = IF(Sma3>Sma1 & Sma1>Sma4 & Sma4>Sma5 & Sma5>Sma2 , (FormulaData)2, (FormulaData)0 ) ; Con2C.Name = "Con2C";
			FormulaData Con2D = IF(Sma1>Sma4 & Sma4>Sma5 & Sma5>Sma2 & Sma2>Sma3 , (FormulaData)2, (FormulaData)0 ) ; Con2D.Name = "Con2D";
			FormulaData Con2E = IF(Sma3>Sma4 & Sma4>Sma1 & Sma1>Sma2 & Sma2>Sma5 , (FormulaData)2, (FormulaData)0 ) ; Con2E.Name = "Con2E";
			FormulaData Con2F = IF(Sma4>Sma1 & Sma1>Sma2 & Sma2>Sma5 & Sma5>Sma3 , (FormulaData)2, (FormulaData)0 ) ; Con2F.Name = "Con2F";
			// Sum of the six 2-point conditions.
			FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F; P2.Name = "P2";
		
			// The 1-point group has ten chains, A to J; these are the weakest positive orders.
			FormulaData Con1A = IF(Sma3>Sma2 & Sma2>Sma5 & Sma5>Sma1 & Sma1>Sma4 , (FormulaData)1, (FormulaData)0 ) ; Con1A.Name = "Con1A";
			FormulaData Con1B = IF(Sma1>Sma5 & Sma5>Sma3 & Sma3>Sma4 & Sma4>Sma2 , (FormulaData)1, (FormulaData)0 ) ; Con1B.Name = "Con1B";
			FormulaData Con1C = IF(Sma2>Sma5 & Sma5>Sma1 & Sma1>Sma4 & Sma4>Sma3 , (FormulaData)1, (FormulaData)0 ) ; Con1C.Name = "Con1C";
			FormulaData Con1D = IF(Sma3>Sma1 & Sma1>Sma5 & Sma5>Sma4 & Sma4>Sma2 , (FormulaData)1, (FormulaData)0 ) ; Con1D.Name = "Con1D";
			FormulaData Con1E = IF(Sma1>Sma5 & Sma5>Sma4 & Sma4>Sma2 & Sma2>Sma3 , (FormulaData)1, (FormulaData)0 ) ; Con1E.Name = "Con1E";
			FormulaData Con1F = IF(Sma1>Sma4 & Sma4>Sma5 & Sma5>Sma3 & Sma3>Sma2 , (FormulaData)1, (FormulaData)0 ) ; Con1F.Name = "Con1F";
			FormulaData Con1G = IF(Sma3>Sma4 & Sma4>Sma2 & Sma2>Sma1 & Sma1>Sma5 , (FormulaData)1, (FormulaData)0 ) ; Con1G.Name = "Con1G";
			FormulaData Con1H = IF(Sma4>Sma2 & Sma2>Sma1 & Sma1>Sma5 & Sma5>Sma3 , (FormulaData)1, (FormulaData)0 ) ; Con1H.Name = "Con1H";
			FormulaData Con1I = IF(Sma4>Sma2 & Sma2>Sma3 & Sma3>Sma1 & Sma1>Sma5 , (FormulaData)1, (FormulaData)0 ) ; Con1I.Name = "Con1I";
			FormulaData Con1J = IF(Sma4>Sma3 & Sma3>Sma1 & Sma1>Sma2 & Sma2>Sma5 , (FormulaData)1, (FormulaData)0 ) ; Con1J.Name = "Con1J";
			// Sum of the ten 1-point conditions; this is the last positive group.
			FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J; P1.Name = "P1";
		
			// Negative scores start here. The parentheses in (FormulaData)(-1) are required: C#
			// would read (FormulaData)-1 as a subtraction from a value named FormulaData rather
			// than as a cast of -1.
			FormulaData ConM1A = IF(Sma5>Sma1 & Sma1>Sma3 & Sma3>Sma2 & Sma2>Sma4 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(Sma5>Sma2 & Sma2>Sma1 & Sma1>Sma3 & Sma3>Sma4 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1B.Name = "ConM1B";
			FormulaData ConM1C = IF(Sma3>Sma5 & Sma5>Sma1 & Sma1>Sma2 & Sma2>Sma4 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1C.Name = "ConM1C";
			FormulaData ConM1D = IF(Sma5>Sma1 & Sma1>Sma2 & Sma2>Sma4 & Sma4>Sma3 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1D.Name = "ConM1D";
			FormulaData ConM1E = IF(Sma2>Sma3 & Sma3>Sma5 & Sma5>Sma4 & Sma4>Sma1 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1E.Name = "ConM1E";
			FormulaData ConM1F = IF(Sma3>Sma2 & Sma2>Sma4 & Sma4>Sma5 & Sma5>Sma1 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF(Sma2>Sma4 & Sma4>Sma5 & Sma5>Sma1 & Sma1>Sma3 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1G.Name = "ConM1G";
			FormulaData ConM1H = IF(Sma2>Sma4 & Sma4>Sma3 & Sma3>Sma5 & Sma5>Sma1 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF(Sma3>Sma4 & Sma4>Sma1 & Sma1>Sma5 & Sma5>Sma2 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF(Sma4>Sma1 & Sma1>Sma5 & Sma5>Sma2 & Sma2>Sma3 , (FormulaData)(-1), (FormulaData)0 ) ; ConM1J.Name = "ConM1J";
			// Sum of the ten -1 conditions, so M1 is -1 or 0 under the same one-order-per-bar
			// rule.
			FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J; M1.Name = "M1";
		
			// The -2 orders, such as 5>2>1>4>3, where the longest default average leads.
			FormulaData ConM2A = IF(Sma5>Sma2 & Sma2>Sma1 & Sma1>Sma4 & Sma4>Sma3 , (FormulaData)(-2), (FormulaData)0 ) ; ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(Sma3>Sma5 & Sma5>Sma2 & Sma2>Sma1 & Sma1>Sma4 , (FormulaData)(-2), (FormulaData)0 ) ; ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(Sma3>Sma2 & Sma2>Sma5 & Sma5>Sma4 & Sma4>Sma1 , (FormulaData)(-2), (FormulaData)0 ) ; ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(Sma2>Sma5 & Sma5>Sma4 & Sma4>Sma1 & Sma1>Sma3 , (FormulaData)(-2), (FormulaData)0 ) ; ConM2D.Name = "ConM2D";
			FormulaData ConM2E = IF(Sma4>Sma1 & Sma1>Sma5 & Sma5>Sma3 & Sma3>Sma2 , (FormulaData)(-2), (FormulaData)0 ) ; ConM2E.Name = "ConM2E";
			FormulaData ConM2F = IF(Sma4>Sma3 & Sma3>Sma1 & Sma1>Sma5 & Sma5>Sma2 , (FormulaData)(-2), (FormulaData)0 ) ; ConM2F.Name = "ConM2F";
			// Sum of the six -2 conditions.
			FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F; M2.Name = "M2";
		
			// Ten chains, A to J, score -3.
			FormulaData ConM3A = IF(Sma5>Sma2 & Sma2>Sma3 & Sma3>Sma1 & Sma1>Sma4 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF(Sma5>Sma3 & Sma3>Sma1 & Sma1>Sma2 & Sma2>Sma4 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF(Sma5>Sma1 & Sma1>Sma3 & Sma3>Sma4 & Sma4>Sma2 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF(Sma2>Sma5 & Sma5>Sma3 & Sma3>Sma4 & Sma4>Sma1 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF(Sma3>Sma5 & Sma5>Sma1 & Sma1>Sma4 & Sma4>Sma2 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF(Sma5>Sma1 & Sma1>Sma4 & Sma4>Sma2 & Sma2>Sma3 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF(Sma2>Sma4 & Sma4>Sma5 & Sma5>Sma3 & Sma3>Sma1 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF(Sma3>Sma4 & Sma4>Sma2 & Sma2>Sma5 & Sma5>Sma1 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF(Sma4>Sma2 & Sma2>Sma5 & Sma5>Sma1 & Sma1>Sma3 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF(Sma4>Sma2 & Sma2>Sma3 & Sma3>Sma5 & Sma5>Sma1 , (FormulaData)(-3), (FormulaData)0 ) ; ConM3J.Name = "ConM3J";
			// Sum of the ten -3 conditions.
			FormulaData M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J; M3.Name = "M3";
		
			// Four chains score -4, for example 5>3>2>1>4.
			FormulaData ConM4A = IF(Sma5>Sma3 & Sma3>Sma2 & Sma2>Sma1 & Sma1>Sma4 , (FormulaData)(-4), (FormulaData)0 ) ; ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(Sma5>Sma1 & Sma1>Sma4 & Sma4>Sma3 & Sma3>Sma2 , (FormulaData)(-4), (FormulaData)0 ) ; ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(Sma2>Sma5 & Sma5>Sma4 & Sma4>Sma3 & Sma3>Sma1 , (FormulaData)(-4), (FormulaData)0 ) ; ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF(Sma4>Sma3 & Sma3>Sma2 & Sma2>Sma5 & Sma5>Sma1 , (FormulaData)(-4), (FormulaData)0 ) ; ConM4D.Name = "ConM4D";
			// Sum of the four -4 conditions.
			FormulaData M4 = ConM4A+ConM4B+ConM4C+ConM4D; M4.Name = "M4";
		
			// Six chains score -5.
			FormulaData ConM5A = IF(Sma5>Sma3 & Sma3>Sma1 & Sma1>Sma4 & Sma4>Sma2 , (FormulaData)(-5), (FormulaData)0 ) ; ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF(Sma3>Sma5 & Sma5>Sma2 & Sma2>Sma4 & Sma4>Sma1 , (FormulaData)(-5), (FormulaData)0 ) ; ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF(Sma5>Sma2 & Sma2>Sma4 & Sma4>Sma1 & Sma1>Sma3 , (FormulaData)(-5), (FormulaData)0 ) ; ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF(Sma3>Sma4 & Sma4>Sma5 & Sma5>Sma1 & Sma1>Sma2 , (FormulaData)(-5), (FormulaData)0 ) ; ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF(Sma4>Sma5 & Sma5>Sma1 & Sma1>Sma2 & Sma2>Sma3 , (FormulaData)(-5), (FormulaData)0 ) ; ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF(Sma4>Sma2 & Sma2>Sma5 & Sma5>Sma3 & Sma3>Sma1 , (FormulaData)(-5), (FormulaData)0 ) ; ConM5F.Name = "ConM5F";
			// Sum of the six -5 conditions.
			FormulaData M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F; M5.Name = "M5";
		
			// Seven chains score -6, matching the count of the +6 group.
			FormulaData ConM6A = IF(Sma5>Sma2 & Sma2>Sma3 & Sma3>Sma4 & Sma4>Sma1 , (FormulaData)(-6), (FormulaData)0 ) ; ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF(Sma3>Sma5 & Sma5>Sma4 & Sma4>Sma1 & Sma1>Sma2 , (FormulaData)(-6), (FormulaData)0 ) ; ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF(Sma3>Sma4 & Sma4>Sma5 & Sma5>Sma2 & Sma2>Sma1 , (FormulaData)(-6), (FormulaData)0 ) ; ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF(Sma5>Sma4 & Sma4>Sma1 & Sma1>Sma2 & Sma2>Sma3 , (FormulaData)(-6), (FormulaData)0 ) ; ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF(Sma4>Sma5 & Sma5>Sma1 & Sma1>Sma3 & Sma3>Sma2 , (FormulaData)(-6), (FormulaData)0 ) ; ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF(Sma4>Sma5 & Sma5>Sma2 & Sma2>Sma1 & Sma1>Sma3 , (FormulaData)(-6), (FormulaData)0 ) ; ConM6F.Name = "ConM6F";
			FormulaData ConM6G = IF(Sma4>Sma3 & Sma3>Sma5 & Sma5>Sma1 & Sma1>Sma2 , (FormulaData)(-6), (FormulaData)0 ) ; ConM6G.Name = "ConM6G";
			// Sum of the seven -6 conditions.
			FormulaData M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G; M6.Name = "M6";
		
			// Six chains score -7.
			FormulaData ConM7A = IF(Sma5>Sma3 & Sma3>Sma2 & Sma2>Sma4 & Sma4>Sma1 , (FormulaData)(-7), (FormulaData)0 ) ; ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF(Sma5>Sma2 & Sma2>Sma4 & Sma4>Sma3 & Sma3>Sma1 , (FormulaData)(-7), (FormulaData)0 ) ; ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF(Sma3>Sma5 & Sma5>Sma4 & Sma4>Sma2 & Sma2>Sma1 , (FormulaData)(-7), (FormulaData)0 ) ; ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF(Sma5>Sma4 & Sma4>Sma1 & Sma1>Sma3 & Sma3>Sma2 , (FormulaData)(-7), (FormulaData)0 ) ; ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF(Sma5>Sma4 & Sma4>Sma2 & Sma2>Sma1 & Sma1>Sma3 , (FormulaData)(-7), (FormulaData)0 ) ; ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF(Sma4>Sma3 & Sma3>Sma5 & Sma5>Sma2 & Sma2>Sma1 , (FormulaData)(-7), (FormulaData)0 ) ; ConM7F.Name = "ConM7F";
			// Sum of the six -7 conditions.
			FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F; M7.Name = "M7";
		
			// Three chains score -8, matching the count of the +8 group.
			FormulaData ConM8A = IF(Sma5>Sma3 & Sma3>Sma4 & Sma4>Sma1 & Sma1>Sma2 , (FormulaData)(-8), (FormulaData)0 ) ; ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF(Sma4>Sma5 & Sma5>Sma2 & Sma2>Sma3 & Sma3>Sma1 , (FormulaData)(-8), (FormulaData)0 ) ; ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF(Sma4>Sma5 & Sma5>Sma3 & Sma3>Sma1 & Sma1>Sma2 , (FormulaData)(-8), (FormulaData)0 ) ; ConM8C.Name = "ConM8C";
			// Sum of the three -8 conditions.
			FormulaData M8 = ConM8A+ConM8B+ConM8C; M8.Name = "M8";
		
			// The four -9 orders; for example ConM9D, 4>5>3>2>1, is the exact reverse of Con9A,
			// 1>2>3>5>4.
			FormulaData ConM9A = IF(Sma5>Sma3 & Sma3>Sma4 & Sma4>Sma2 & Sma2>Sma1 , (FormulaData)(-9), (FormulaData)0 ) ; ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF(Sma5>Sma4 & Sma4>Sma2 & Sma2>Sma3 & Sma3>Sma1 , (FormulaData)(-9), (FormulaData)0 ) ; ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF(Sma5>Sma4 & Sma4>Sma3 & Sma3>Sma1 & Sma1>Sma2 , (FormulaData)(-9), (FormulaData)0 ) ; ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF(Sma4>Sma5 & Sma5>Sma3 & Sma3>Sma2 & Sma2>Sma1 , (FormulaData)(-9), (FormulaData)0 ) ; ConM9D.Name = "ConM9D";
			// Sum of the four -9 conditions.
			FormulaData M9 = ConM9A+ConM9B+ConM9C+ConM9D; M9.Name = "M9";
			// The fully ascending order 5>4>3>2>1, the reverse of P10, scores -10. It stands
			// alone, so it needs no group sum.
			FormulaData M10 = IF(Sma5>Sma4 & Sma4>Sma3 & Sma3>Sma2 & Sma2>Sma1 , (FormulaData)(-10), (FormulaData)0 ) ; M10.Name = "M10";
			
		
			// Adds all twenty group series. On a bar where one strict ordering holds, Total is the
			// sum of the scores of the conditions that spell out that ordering. Bars with tied
			// averages, or with an ordering not listed above, get 0. The width and colour
			// attributes are set on Total itself.
			FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;	Total.Name = "Total"; Total.SetAttrs("Width2,  ColorBlack"); 
            // Marks bars where Total crosses above the constant TL. With TL=0, a move from -3 on
            // one bar to 2 on the next is such a crossing. Because the scores are whole numbers,
            // any TL between two integers, such as 2.5, behaves like a crossing to 3 or above.
            FormulaData Event = CROSSABOVE(Total, (FormulaData)TL); Event.Name = "Event";
			

            // Only Event goes into the package, so Price, the averages and Total are not part of
            // the returned output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The long name reported for this formula is the same text as the returned series' name.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
