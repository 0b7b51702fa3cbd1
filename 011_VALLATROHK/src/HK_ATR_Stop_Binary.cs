/*
 * Outputs +1, -1 or 0 for each bar, depending on whether the close breaks above or below the
 * previous bar's close plus or minus its 10-bar ATR.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ATR_Stop_Binary : FormulaBase
    {
        public override string LongName => "ATR";
        public override string Description => "";

        public HK_ATR_Stop_Binary()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // For example, with a prior close of 100 and a prior ATR of 2, a close of 97.5 gives
            // -1, 102.5 gives 1, and 101 gives 0.
            FormulaData A = IF(C < REF(C - ATR(10), 1), -1, IF(C > REF(C + ATR(10), 1), 1, 0));
            A.Name = "A";
            A.SetAttrs("ColorStick");
            return new FormulaPackage(new FormulaData[] { A }, "");
        }
    }
}
