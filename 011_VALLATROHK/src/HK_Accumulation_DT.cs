/*
 * Scores each bar by its wicks. A is 1 when the lower wick, measured from the low to the lower of
 * open and close, is at least 45% of the high-low range. Otherwise A is -1 when the upper wick
 * reaches 45%, and 0 in all other cases. Only the crossing series Event is returned.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Accumulation_DT : FormulaBase{
        public HK_Accumulation_DT() {
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            DataProvider = DP;
            FormulaData Range = H - L;
            Range.Name = "Range";
            FormulaData ACCumDT = IF(C < O, C - L, O - L) / Range;
            ACCumDT.Name = "ACCumDT";
            FormulaData DistUT = IF(C > O, H - C, H - O) / Range;
            DistUT.Name = "DistUT";
            // The lower-wick test runs first and wins. Example: H = 10, L = 0, O = 6, C = 5 gives
            // ACCumDT = 0.5, so A = 1.
            FormulaData A = IF(ACCumDT >= 0.45, 1, IF(DistUT >= 0.45, -1, 0) );
            A.Name = "A";
            A.SetAttrs("Width2,ColorBlack");
            // A takes only the values -1, 0 or 1, so the 0.5 level separates the value 1 from the
            // other two.
            FormulaData Event = CROSSABOVE(A, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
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
