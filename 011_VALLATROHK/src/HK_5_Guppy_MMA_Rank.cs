/*
 * Scores how five EMA spreads (short EMA minus long EMA of the close) are ordered against each
 * other on every bar, and draws that score with shaded bands. Run builds the five spreads and
 * tests each against a fixed set of strict orderings of all five. Each ordering adds one signed
 * value from 10 down to -10, and these are summed into groups by rank and then into Total. Each
 * group also drives one filled region, shaded over a band whose height is its rank. Run must set
 * DataProvider before any series is built, and it returns Total followed by the twenty regions.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the HK category; the only state it uses is the DataProvider that
    /// Run assigns.
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_Guppy_MMA_Rank : FormulaBase
    {
        public HK_5_Guppy_MMA_Rank() { }

        /// <summary>
        /// Works on whole series, not single values, so each comparison, IF and sum below yields a
        /// per-bar result computed once for the full history.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned first so that CLOSE and the EMA calls read this provider's bars; moving it
            // below them would build the spreads before any data source is set.
            this.DataProvider = DP;

            // Each spread pairs a faster EMA with a slower one: periods 5/35, 8/40, 10/45, 12/50
            // and 15/60. Ma1 is the fastest pair and Ma5 the slowest, and the rank tests only
            // compare these five spreads with each other.
            var Ma1 = EMA(CLOSE,5) - EMA(CLOSE,35); 
            Ma1.Name = "SMA1";
            var Ma2 = EMA(CLOSE,8) - EMA(CLOSE,40);
            Ma2.Name = "SMA2"; 
            var Ma3 = EMA(CLOSE,10) - EMA(CLOSE,45); 
            Ma3.Name = "SMA3";
            var Ma4 = EMA(CLOSE,12) - EMA(CLOSE,50);
            Ma4.Name = "SMA4";
            var Ma5 = EMA(CLOSE,15) - EMA(CLOSE,60);
            Ma5.Name = "SMA5";

            // Every condition chains four strict > tests that fix a full order of all five
            // spreads, and IF gives the listed value on bars where all four hold and 0 elsewhere.
            // Example: Ma1..Ma5 = 3, 2, 1, 0, -1 meets Ma1>Ma2>Ma3>Ma4>Ma5, so P10 is 10 on that
            // bar. Any tie between two spreads fails a strict test, so tied bars score 0 here and
            // in every condition below.
            var P10 = IF(Ma1>Ma2 & Ma2>Ma3 & Ma3>Ma4 & Ma4>Ma5, 10, 0); P10.Name = "P10";
            // A condition fixes one complete order, so two conditions with different orders cannot
            // both be true on the same bar. The four orders in this group differ, so P9 is either
            // 9 or 0. Example: 3, 2, 1, -1, 0 matches Con9A, since Ma5 (0) sits above Ma4 (-1).
            var Con9A = IF(Ma1>Ma2 & Ma2>Ma3 & Ma3>Ma5 & Ma5>Ma4, 9, 0);Con9A.Name = "Con9A";
            var Con9B = IF(Ma1>Ma3 & Ma3>Ma2 & Ma2>Ma4 & Ma4>Ma5, 9, 0);Con9B.Name = "Con9B";
            var Con9C = IF(Ma2>Ma1 & Ma1>Ma3 & Ma3>Ma4 & Ma4>Ma5, 9, 0);Con9C.Name = "Con9C";
            var Con9D = IF(Ma1>Ma2 & Ma2>Ma4 & Ma4>Ma3 & Ma3>Ma5, 9, 0);Con9D.Name = "Con9D";
            var P9 = Con9A+Con9B+Con9C+Con9D;P9.Name = "P9";
            // The groups run 10, 9, 8 and so on down to 1, and the number of orders in each group
            // varies (here three, below up to ten). Adding or moving a condition changes which
            // band lights up, so check the new order does not already appear in another group.
            var Con8A = IF(Ma1>Ma3 & Ma3>Ma2 & Ma2>Ma5 & Ma5>Ma4,8,0);Con8A.Name = "Con8A";
            var Con8B = IF (Ma2>Ma1 & Ma1>Ma3 & Ma3>Ma5 & Ma5>Ma4,8,0);Con8B.Name = "Con8B";
            var Con8C = IF (Ma2>Ma1 &Ma1>Ma4 &Ma4>Ma3 &Ma3>Ma5,8,0);Con8C.Name = "Con8C";
            var P8 = Con8A+Con8B+Con8C;P8.Name = "P8";
            // Con7A keeps Ma1 and Ma2 on top and drops Ma5 to third. Orders that keep the faster
            // spreads higher tend to sit in the higher groups.
            var Con7A = IF(Ma1>Ma2 & Ma2>Ma5 & Ma5>Ma3 & Ma3>Ma4,7,0);Con7A.Name = "Con7A";
            var Con7B = IF(Ma2>Ma3 &Ma3>Ma1 &Ma1>Ma4 &Ma4>Ma5,7,0);Con7B.Name = "Con7B";
            var Con7C = IF(Ma3>Ma1 &Ma1>Ma2 &Ma2>Ma4 &Ma4>Ma5,7,0);Con7C.Name = "Con7C";
            var Con7D = IF(Ma1>Ma2 &Ma2>Ma4 & Ma4>Ma5 &Ma5>Ma3,7,0);Con7D.Name = "Con7D";
            var Con7E = IF(Ma1>Ma3 &Ma3>Ma4 &Ma4>Ma2 &Ma2>Ma5,7,0);Con7E.Name = "Con7E";
            var Con7F = IF(Ma1>Ma4 &Ma4>Ma2 &Ma2>Ma3&Ma3>Ma5,7,0);Con7F.Name = "Con7F";
            var P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;P7.Name = "P7";
            var Con6A = IF(Ma2>Ma1 &Ma1>Ma5 & Ma5>Ma3 &Ma3>Ma4,6,0);Con6A.Name = "Con6A";
            var Con6B = IF(Ma2>Ma3 &Ma3>Ma1 &Ma1>Ma5 &Ma5>Ma4,6,0);Con6B.Name = "Con6B";
            var Con6C = IF(Ma3>Ma1 &Ma1>Ma2 &Ma2>Ma5 &Ma5>Ma4,6,0);Con6C.Name = "Con6C";
            var Con6D = IF(Ma3>Ma2 &Ma2>Ma1 &Ma1>Ma4 &Ma4>Ma5,6,0);Con6D.Name = "Con6D";
            var Con6E = IF(Ma1>Ma2 &Ma2>Ma5 &Ma5>Ma4 &Ma4>Ma3,6,0);Con6E.Name = "Con6E";
            var Con6F = IF(Ma1>Ma4 &Ma4>Ma3 &Ma3>Ma2 &Ma2>Ma5,6,0);Con6F.Name = "Con6F";
            var Con6G = IF(Ma2>Ma1 &Ma1>Ma4 &Ma4>Ma5 &Ma5>Ma3,6,0);Con6G.Name = "Con6G";
          var P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;P6.Name = "P6";
          var Con5A = IF(Ma1>Ma3 & Ma3>Ma5 &Ma5>Ma2 &Ma2>Ma4,5,0);Con5A.Name = "Con5A";
          var Con5B = IF(Ma3>Ma2 &Ma2>Ma1 &Ma1>Ma5 &Ma5>Ma4,5,0);Con5B.Name = "Con5B";
          var Con5C = IF(Ma2>Ma1 &Ma1>Ma5 &Ma5>Ma4 &Ma4>Ma3,5,0);Con5C.Name = "Con5C";
          var Con5D = IF(Ma3>Ma1 &Ma1>Ma4 &Ma4>Ma2 &Ma2>Ma5,5,0);Con5D.Name = "Con5D";
          var Con5E = IF(Ma1>Ma4 &Ma4>Ma2 &Ma2>Ma5 &Ma5>Ma3,5,0);Con5E.Name = "Con5E";
          var Con5F = IF(Ma2>Ma4 &Ma4>Ma1 &Ma1>Ma3&Ma3>Ma5,5,0);Con5F.Name = "Con5F";
          var P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;P5.Name = "P5";
          // Con4D is the first condition in the positive groups where Ma4 leads; in rank 4 the
          // lead has moved away from Ma1 in half of the orders.
          var Con4A = IF(Ma1>Ma5 &Ma5>Ma2&Ma2>Ma3&Ma3>Ma4,4,0);Con4A.Name = "Con4A";
          var Con4B = IF(Ma1>Ma3&Ma3>Ma4 &Ma4>Ma5&Ma5>Ma2,4,0);Con4B.Name = "Con4B";
          var Con4C = IF(Ma2>Ma3& Ma3> Ma4 &Ma4>Ma1& Ma1>Ma5,4,0);Con4C.Name = "Con4C";
          var Con4D = IF(Ma4>Ma1 &Ma1>Ma2 &Ma2>Ma3 &Ma3>Ma5,4,0);Con4D.Name = "Con4D";
          var P4 = Con4A+Con4B+Con4C+Con4D;P4.Name = "P4";
          var Con3A = IF(Ma1>Ma5 &Ma5>Ma3 &Ma3>Ma2 &Ma2>Ma4,3,0);Con3A.Name = "Con3A";
          var Con3B = IF(Ma3>Ma1 &Ma1>Ma5 &Ma5>Ma2 &Ma2>Ma4,3,0);Con3B.Name = "Con3B";
          var Con3C = IF(Ma1>Ma5 &Ma5>Ma2 &Ma2>Ma4 &Ma4>Ma3,3,0);Con3C.Name = "Con3C";
          var Con3D = IF(Ma1>Ma3 &Ma3>Ma5 &Ma5>Ma4 &Ma4>Ma2,3,0);Con3D.Name = "Con3D";
          var Con3E = IF(Ma3>Ma2 &Ma2>Ma4 &Ma4>Ma1 &Ma1>Ma5,3,0);Con3E.Name = "Con3E";
          var Con3F = IF(Ma1>Ma4 &Ma4>Ma3 &Ma3>Ma5 &Ma5>Ma2,3,0);Con3F.Name = "Con3F";
          var Con3G = IF(Ma2>Ma4 &Ma4>Ma1 &Ma1>Ma5 &Ma5>Ma3,3,0);Con3G.Name = "Con3G";
          var Con3H = IF(Ma2>Ma4 &Ma4>Ma3 &Ma3>Ma1 &Ma1>Ma5,3,0);Con3H.Name = "Con3H";
          var Con3I = IF(Ma4>Ma1 &Ma1>Ma3 &Ma3>Ma2 &Ma2>Ma5,3,0);Con3I.Name = "Con3I";
          var Con3J = IF(Ma4>Ma2 &Ma2>Ma1 &Ma1>Ma3 &Ma3>Ma5,3,0);Con3J.Name = "Con3J";
          var P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;P3.Name = "P3";
          // The rank-2 and rank-1 orders mostly put Ma1 in the middle or lower, yet every positive
          // group still uses its own positive value.
          var Con2A = IF(Ma2>Ma5 &Ma5>Ma1 &Ma1>Ma3 &Ma3>Ma4,2,0);Con2A.Name = "Con2A";
          var Con2B = IF(Ma2> Ma3 &Ma3>Ma5 & Ma5>Ma1 & Ma1> Ma4,2,0);Con2B.Name = "Con2B";
          var Con2C = IF(Ma3>Ma1 &Ma1>Ma4 &Ma4>Ma5 &Ma5>Ma2,2,0);Con2C.Name = "Con2C";
          var Con2D = IF(Ma1>Ma4 &Ma4>Ma5 &Ma5>Ma2 &Ma2>Ma3,2,0);Con2D.Name = "Con2D";
          var Con2E = IF(Ma3>Ma4 &Ma4>Ma1 &Ma1>Ma2 &Ma2> Ma5,2,0);Con2E.Name = "Con2E";
          var Con2F = IF(Ma4>Ma1 &Ma1>Ma2&Ma2>Ma5 &Ma5>Ma3,2,0);Con2F.Name = "Con2F";
          var P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;P2.Name = "P2";
          // The ten rank-1 orders are distinct, so P1 is 1 on a bar matching one of them and 0
          // otherwise; the FILLRGN test P1==1 depends on this.
          var Con1A = IF(Ma3>Ma2 &Ma2>Ma5 &Ma5>Ma1 &Ma1>Ma4,1,0);Con1A.Name = "Con1A";
          var Con1B = IF(Ma1>Ma5 &Ma5>Ma3 &Ma3>Ma4 &Ma4>Ma2,1,0);Con1B.Name = "Con1B";
          var Con1C = IF(Ma2>Ma5 &Ma5>Ma1 &Ma1>Ma4 &Ma4>Ma3,1,0);Con1C.Name = "Con1C";
          var Con1D = IF(Ma3>Ma1 &Ma1>Ma5 &Ma5>Ma4 &Ma4>Ma2,1,0);Con1D.Name = "Con1D";
          var Con1E = IF(Ma1>Ma5 &Ma5>Ma4 &Ma4>Ma2 &Ma2>Ma3,1,0);Con1E.Name = "Con1E";
          var Con1F = IF(Ma1>Ma4 &Ma4>Ma5 &Ma5>Ma3 &Ma3>Ma2,1,0);Con1F.Name = "Con1F";
          var Con1G = IF(Ma3>Ma4 &Ma4>Ma2 &Ma2>Ma1 &Ma1> Ma5,1,0);Con1G.Name = "Con1G";
          var Con1H = IF(Ma4>Ma2 &Ma2>Ma1 &Ma1>Ma5 &Ma5>Ma3,1,0);Con1H.Name = "Con1H";
          var Con1I = IF(Ma4>Ma2 &Ma2>Ma3 &Ma3>Ma1 &Ma1>Ma5,1,0);Con1I.Name = "Con1I";
          var Con1J = IF(Ma4>Ma3 &Ma3>Ma1 &Ma1>Ma2 &Ma2>Ma5,1,0);Con1J.Name = "Con1J";
          var P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;P1.Name = "P1";
          // The negative groups mirror the positive scheme with values -1 to -10. For example
          // ConM9D (4>5>3>2>1) is Con9A (1>2>3>5>4) read backwards. Counting all groups gives 57
          // positive and 57 negative conditions, 114 in total, against 120 possible strict orders
          // of five series. At least six orders therefore score 0 in every group.
          var ConM1A = IF(Ma5>Ma1 &Ma1>Ma3 &Ma3>Ma2 &Ma2>Ma4,-1,0);ConM1A.Name = "ConM1A";
          var ConM1B = IF(Ma5>Ma2 &Ma2>Ma1 &Ma1>Ma3 &Ma3>Ma4,-1,0);ConM1B.Name = "ConM1B";
          var ConM1C = IF(Ma3>Ma5 &Ma5>Ma1 &Ma1>Ma2 &Ma2>Ma4,-1,0);ConM1C.Name = "ConM1C";
          var ConM1D = IF(Ma5>Ma1 &Ma1>Ma2 &Ma2>Ma4 &Ma4>Ma3,-1,0);ConM1D.Name = "ConM1D";
          var ConM1E = IF(Ma2>Ma3 &Ma3>Ma5 &Ma5>Ma4 &Ma4>Ma1,-1,0);ConM1E.Name = "ConM1E";          
          var ConM1F = IF(Ma3>Ma2 &Ma2>Ma4 &Ma4>Ma5 &Ma5>Ma1,-1,0);ConM1F.Name = "ConM1F";
          var ConM1G = IF(Ma2>Ma4 &Ma4>Ma5 &Ma5>Ma1 &Ma1>Ma3,-1,0);ConM1G.Name = "ConM1G";
          var ConM1H = IF(Ma2>Ma4& Ma4 >Ma3 &Ma3 >Ma5 &Ma5>Ma1,-1,0);ConM1H.Name = "ConM1H";
          var ConM1I = IF(Ma3>Ma4 &Ma4>Ma1 &Ma1>Ma5 &Ma5>Ma2,-1,0);ConM1I.Name = "ConM1I";
          var ConM1J = IF(Ma4>Ma1 &Ma1>Ma5 &Ma5>Ma2 &Ma2>Ma3,-1,0);ConM1J.Name = "ConM1J";
          var M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;M1.Name = "M1";
          var ConM2A = IF(Ma5>Ma2 &Ma2>Ma1 &Ma1>Ma4 &Ma4>Ma3,-2,0);ConM2A.Name = "ConM2A";
          var ConM2B = IF (Ma3>Ma5 &Ma5>Ma2 &Ma2>Ma1 &Ma1>Ma4,-2,0);ConM2B.Name = "ConM2B";
          var ConM2C = IF (Ma3>Ma2 &Ma2>Ma5 &Ma5>Ma4 &Ma4>Ma1,-2,0);ConM2C.Name = "ConM2C";
          var ConM2D = IF (Ma2>Ma5 &Ma5>Ma4&Ma4>Ma1 &Ma1>Ma3,-2,0);ConM2D.Name = "ConM2D";
          var ConM2E = IF (Ma4>Ma1 &Ma1>Ma5 &Ma5>Ma3 &Ma3>Ma2,-2,0);ConM2E.Name = "ConM2E";
          var ConM2F = IF (Ma4>Ma3 &Ma3>Ma1 &Ma1>Ma5 &Ma5>Ma2,-2,0);ConM2F.Name = "ConM2F";
          var M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;M2.Name = "M2";
          // The ten rank -3 orders differ from each other, so M3 takes only the values -3 or 0.
          var ConM3A = IF(Ma5>Ma2 &Ma2>Ma3 &Ma3>Ma1 &Ma1>Ma4,-3,0);ConM3A.Name = "ConM3A";
          var ConM3B = IF(Ma5>Ma3 &Ma3>Ma1 &Ma1>Ma2 &Ma2>Ma4,-3,0);ConM3B.Name = "ConM3B";
          var ConM3C = IF (Ma5>Ma1 &Ma1>Ma3 &Ma3>Ma4 &Ma4>Ma2,-3,0);ConM3C.Name = "ConM3C";
          var ConM3D = IF (Ma2>Ma5 &Ma5>Ma3 &Ma3>Ma4 &Ma4>Ma1,-3,0);ConM3D.Name = "ConM3D";
          var ConM3E = IF (Ma3>Ma5 &Ma5>Ma1 &Ma1>Ma4 &Ma4>Ma2,-3,0);ConM3E.Name = "ConM3E";
          var ConM3F = IF (Ma5>Ma1 &Ma1>Ma4 &Ma4>Ma2 &Ma2>Ma3,-3,0);ConM3F.Name = "ConM3F";
          var ConM3G = IF (Ma2>Ma4 &Ma4>Ma5 &Ma5>Ma3 &Ma3>Ma1,-3,0);ConM3G.Name = "ConM3G";
          var ConM3H = IF(Ma3>Ma4 &Ma4>Ma2 &Ma2>Ma5 &Ma5>Ma1,-3,0);ConM3H.Name = "ConM3H";
          var ConM3I = IF(Ma4>Ma2 &Ma2>Ma5 &Ma5>Ma1 &Ma1>Ma3,-3,0);ConM3I.Name = "ConM3I";
          var ConM3J = IF(Ma4>Ma2 &Ma2>Ma3 &Ma3>Ma5 &Ma5>Ma1,-3,0);ConM3J.Name = "ConM3J";
          var M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;M3.Name = "M3";
          var ConM4A = IF(Ma5>Ma3 &Ma3>Ma2 &Ma2>Ma1 &Ma1>Ma4,-4,0);ConM4A.Name = "ConM4A";
          var ConM4B = IF(Ma5>Ma1 &Ma1>Ma4 &Ma4>Ma3 &Ma3>Ma2,-4,0);ConM4B.Name = "ConM4B";
          var ConM4C = IF(Ma2> Ma5& Ma5> Ma4 &Ma4>Ma3 &Ma3>Ma1,-4,0);ConM4C.Name = "ConM4C";
          var ConM4D = IF(Ma4>Ma3 &Ma3>Ma2&Ma2>Ma5 &Ma5>Ma1,-4,0);ConM4D.Name = "ConM4D";
          var M4 = ConM4A+ConM4B+ConM4C+ConM4D;M4.Name = "M4";
          var ConM5A = IF(Ma5>Ma3 &Ma3>Ma1 &Ma1>Ma4 &Ma4>Ma2,-5,0);ConM5A.Name = "ConM5A";
          var ConM5B = IF(Ma3>Ma5 &Ma5>Ma2 &Ma2>Ma4 &Ma4>Ma1,-5,0);ConM5B.Name = "ConM5B";
          var ConM5C = IF(Ma5>Ma2 &Ma2>Ma4 &Ma4>Ma1 &Ma1>Ma3,-5,0);ConM5C.Name = "ConM5C";
          var ConM5D = IF(Ma3>Ma4 &Ma4>Ma5 &Ma5 >Ma1 &Ma1>Ma2,-5,0);ConM5D.Name = "ConM5D";
          var ConM5E = IF(Ma4>Ma5& Ma5>Ma1 &Ma1>Ma2 &Ma2>Ma3,-5,0);ConM5E.Name = "ConM5E";
          var ConM5F = IF(Ma4>Ma2 &Ma2>Ma5 &Ma5>Ma3 &Ma3>Ma1,-5,0);ConM5F.Name = "ConM5F";
          var M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;M5.Name = "M5";
          var ConM6A = IF(Ma5>Ma2 &Ma2>Ma3 &Ma3>Ma4 &Ma4>Ma1,-6,0);ConM6A.Name = "ConM6A";
          var ConM6B = IF(Ma3>Ma5 &Ma5>Ma4 &Ma4>Ma1 &Ma1>Ma2,-6,0);ConM6B.Name = "ConM6B";
          var ConM6C = IF(Ma3>Ma4 &Ma4>Ma5 &Ma5>Ma2 &Ma2>Ma1,-6,0);ConM6C.Name = "ConM6C";
          var ConM6D = IF(Ma5>Ma4 &Ma4>Ma1 &Ma1>Ma2 &Ma2>Ma3,-6,0);ConM6D.Name = "ConM6D";
          var ConM6E = IF(Ma4>Ma5 &Ma5>Ma1 &Ma1>Ma3 &Ma3>Ma2,-6,0);ConM6E.Name = "ConM6E";
          var ConM6F = IF(Ma4>Ma5 &Ma5>Ma2 &Ma2>Ma1 &Ma1>Ma3,-6,0);ConM6F.Name = "ConM6F";
          var ConM6G = IF(Ma4>Ma3 &Ma3>Ma5 &Ma5>Ma1 &Ma1>Ma2,-6,0); ConM6G.Name = "ConM6G";
          var M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;M6.Name = "M6";
          var ConM7A = IF(Ma5>Ma3 &Ma3>Ma2 &Ma2>Ma4 &Ma4>Ma1,-7,0);ConM7A.Name = "ConM7A";
          var ConM7B = IF(Ma5>Ma2 &Ma2>Ma4 &Ma4>Ma3 &Ma3>Ma1,-7,0);ConM7B.Name = "ConM7B";
          var ConM7C = IF(Ma3>Ma5 &Ma5>Ma4 &Ma4>Ma2 &Ma2>Ma1,-7,0);ConM7C.Name = "ConM7C";
          var ConM7D = IF(Ma5>Ma4 &Ma4>Ma1 &Ma1>Ma3 &Ma3>Ma2,-7,0);ConM7D.Name = "ConM7D";
          var ConM7E = IF(Ma5>Ma4 &Ma4>Ma2 &Ma2>Ma1 &Ma1>Ma3,-7,0);ConM7E.Name = "ConM7E";
          var ConM7F = IF(Ma4>Ma3 &Ma3>Ma5 &Ma5>Ma2 &Ma2>Ma1,-7,0);ConM7F.Name = "ConM7F";
          var M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;M7.Name = "M7";
          // Only three orders give -8, the same count as the +8 group.
          var ConM8A = IF(Ma5>Ma3 &Ma3>Ma4 &Ma4>Ma1 &Ma1>Ma2,-8,0);ConM8A.Name = "ConM8A";
          var ConM8B = IF(Ma4>Ma5 &Ma5>Ma2 &Ma2>Ma3 &Ma3>Ma1,-8,0);ConM8B.Name = "ConM8B";
          var ConM8C = IF(Ma4>Ma5 &Ma5>Ma3 &Ma3>Ma1 &Ma1>Ma2,-8,0);ConM8C.Name = "ConM8C";
          var M8 = ConM8A+ConM8B+ConM8C;M8.Name = "M8";
          var ConM9A = IF(Ma5>Ma3 &Ma3>Ma4 &Ma4>Ma2 &Ma2>Ma1,-9,0);ConM9A.Name = "ConM9A";
          var ConM9B = IF(Ma5>Ma4 &Ma4>Ma2& Ma2>Ma3 &Ma3>Ma1,-9,0);ConM9B.Name = "ConM9B";
          var ConM9C = IF(Ma5>Ma4 &Ma4>Ma3&Ma3>Ma1& Ma1>Ma2,-9,0);ConM9C.Name = "ConM9C";
          var ConM9D = IF(Ma4>Ma5&Ma5>Ma3& Ma3>Ma2 &Ma2>Ma1,-9,0);ConM9D.Name = "ConM9D";
          var M9 = ConM9A+ConM9B+ConM9C+ConM9D;M9.Name = "M9";
          // The fully reversed order Ma5>Ma4>Ma3>Ma2>Ma1 is the single -10 case. It mirrors P10,
          // and the two are the ends of the score.
          var M10 = IF(Ma5>Ma4 &Ma4>Ma3 &Ma3>Ma2& Ma2>Ma1,-10,0);M10.Name = "M10";
          // Each term is nonzero only on bars that match its own order, so Total carries the value
          // of the order matched on that bar. It is 0 on tied bars and on bars whose order is not
          // listed. Example: 3, 2, 1, -1, 0 gives P9 = 9 and 0 from every other term, so Total =
          // 9.
          var Total =  P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;Total.Name = "Total";
          //### colors
          Total.SetAttrs("Width2,  ColorBlack");
          // Each positive region is passed its group's condition and the two bounds 0 and the
          // rank, so a rank-1 bar is shaded over the band 0 to 1. The equality test matches the
          // value a group takes when one of its orders holds.
          var R1 = FILLRGN(P1==1,0,1);R1.SetAttrs("ExtendLR,Brush#10006400");
          var R2 = FILLRGN(P2==2,0,2); R2.SetAttrs("ExtendLR,Brush#20006400");
          var R3 = FILLRGN(P3==3,0,3); R3.SetAttrs("ExtendLR,Brush#30006400");
          var R4 = FILLRGN(P4==4,0,4); R4.SetAttrs("ExtendLR,Brush#40006400");
          var R5 = FILLRGN(P5==5,0,5); R5.SetAttrs("ExtendLR,Brush#50006400");
          var R6 = FILLRGN(P6==6,0,6); R6.SetAttrs("ExtendLR,Brush#60006400");
          var R7 = FILLRGN(P7==7,0,7); R7.SetAttrs("ExtendLR,Brush#70006400");
          var R8 = FILLRGN(P8==8,0,8); R8.SetAttrs("ExtendLR,Brush#80006400");
          var R9 = FILLRGN(P9==9,0,9); R9.SetAttrs("ExtendLR,Brush#90006400");
          // The brush strings differ only in their leading digit pair, which steps 10, 20 … 90, 99
          // with the rank. The top rank uses 99 rather than following the step to a three-digit
          // value.
          var R10 = FILLRGN(P10==10,0,10); R10.SetAttrs("ExtendLR,Brush#99006400");
            
          // The negative regions use the band from the negative rank up to 0, so a bar scoring -1
          // is shaded between -1 and 0. They use their own colour digits, again stepping with the
          // rank.
          var Rn1 = FILLRGN(M1 == -1, -1, 0); Rn1.SetAttrs("ExtendLR,Brush#10800080");
          var Rn2 = FILLRGN(M2==-2, -2, 0); Rn2.SetAttrs("ExtendLR,Brush#20800080");
          var Rn3 = FILLRGN(M3== -3, -3, 0);Rn3.SetAttrs("ExtendLR,Brush#30800080");
          var Rn4 = FILLRGN(M4 == -4, -4, 0);Rn4.SetAttrs("ExtendLR,Brush#40800080");
          var Rn5 = FILLRGN(M5 == -5, -5, 0); Rn5.SetAttrs("ExtendLR,Brush#50800080");
          var Rn6 = FILLRGN(M6 == -6, -6, 0); Rn6.SetAttrs("ExtendLR,Brush#60800080");
          var Rn7 = FILLRGN(M7 == -7, -7, 0); Rn7.SetAttrs("ExtendLR,Brush#70800080");
          var Rn8 = FILLRGN(M8 == -8, -8, 0); Rn8.SetAttrs("ExtendLR,Brush#80800080");
          var Rn9 = FILLRGN(M9 == -9, -9, 0); Rn9.SetAttrs("ExtendLR,Brush#90800080");
          // M10 is built from a single IF, so it is either -10 or 0, and the test below follows
          // the same pattern as the grouped ranks.
          var Rn10 = FILLRGN(M10 == -10, -10, 0);Rn10.SetAttrs("ExtendLR,Brush#99800080");


            
            // Total is placed first and is the only line series; the twenty regions follow in
            // order from +1 to +10 and then -1 to -10. Leaving a region out of this array removes
            // its shading even though it was still computed above.
            return new FormulaPackage(new[]{Total,
                R1,R2,R3,R4,R5,R6,R7,R8,R9,R10,Rn1,Rn2,Rn3,Rn4,Rn5,Rn6,Rn7,Rn8,Rn9,Rn10
            }, "");
    }
     

        /// <summary>
        /// Returns the fixed display name "Rank".
        /// </summary>
        public override string LongName {
            get {
                return "Rank";
            }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }

    }

    }
