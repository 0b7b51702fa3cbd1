/*
 * Computes an Aroon-style pair of lines from how many bars back the highest high and the lowest
 * low lie within N+1 bars, scaled to a percentage of N. Up and Down are shaded by which one is
 * larger, with reference levels at 30, 50 and 70.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Aroon_Indicator : FormulaBase
    {
        public double N;

        public HK_Aroon_Indicator()
        {
            AddParam("N", "25", "2", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Bars with a NaN close yield NaN here, so Up and Down are blank on those bars too.
            var BSHH = IF(ISNAN(C), d(double.NaN), HHVBARS(H, N + 1));
            BSHH.Name = "BSHH";
            var BSLL = IF(ISNAN(C), d(double.NaN), LLVBARS(L, N + 1));
            BSLL.Name = "BSLL";
            // With N at 25, a BSHH of 1 gives (25-0)/25*100 = 100, and a BSHH of 26 gives
            // (25-25)/25*100 = 0.
            var Up = ((d(N) - (BSHH - d(1))) / d(N) * d(100));
            Up.Name = "Up";
            Up.SetAttrs("colorCyan,width2");
            var Down = ((d(N) - (BSLL - d(1))) / d(N) * d(100));
            Down.Name = "Down";
            Down.SetAttrs("colorMagenta,width2");
            SETHLINE(30, 50, 70);
            var FillUp = FILLRGN((Up > Down), Up, Down);
            FillUp.SetAttrs("Brush#2000FFFF");
            var FillDown = FILLRGN((Up < Down), Up, Down);
            FillDown.SetAttrs("Brush#20FF00FF");
            return new FormulaPackage(new FormulaData[] {Up, Down, FillUp, FillDown});
        }

        public override string LongName
        {
            get
            {
                return @"";
            }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }

    }
}
