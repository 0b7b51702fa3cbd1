/*
 * Computes the same wick score A as HK_Accumulation_DT and returns it together with two shaded
 * regions. AUp spans A to zero on bars where A is 1, and ADown does the same where A is -1. Bars
 * that score 0 get no fill.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Accumulation_DT_Distribution_UT : FormulaBase{
        public HK_Accumulation_DT_Distribution_UT() {
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            DataProvider = DP;
            FormulaData Range = H - L;
            Range.Name = "Range";
            // Both ratios are fractions of Range. For example, O = 2, C = 8, H = 10, L = 0 gives
            // 0.2 for each wick, so A is 0.
            FormulaData ACCumDT = IF(C < O, C - L, O - L) / Range;
            ACCumDT.Name = "ACCumDT";
            FormulaData DistUT = IF(C > O, H - C, H - O) / Range;
            DistUT.Name = "DistUT";
            // Both wicks can pass only if together they cover at least 0.9 of the range; in that
            // case the nested IF yields 1.
            FormulaData A = IF(ACCumDT >= 0.45, 1, IF(DistUT >= 0.45, -1, 0) );
            A.Name = "A";
            A.SetAttrs("Width2,ColorBlack");
            // The condition A > 0 holds only where A is 1, so the fill always runs from 1 down to
            // 0.
            FormulaData AUp = FILLRGN(A > 0, A, 0);
            AUp.SetAttrs("Brush#66008000");
            FormulaData ADown = FILLRGN(A < 0, A, 0);
            ADown.SetAttrs("Brush#66800000");
            return new FormulaPackage(new FormulaData[]{A, AUp, ADown},"");
        }
        public override string LongName {
            get {
                return "Binary";
            }
        }
        public override string Description {
            get {
                return "";
            }
        }
    }
}
