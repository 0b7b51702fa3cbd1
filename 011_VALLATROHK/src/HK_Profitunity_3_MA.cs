/*
 * Plots three weighted moving averages of each bar's midpoint, (H + L) / 2, over 5, 13 and 34
 * bars, each drawn with Width2 in its own colour. There are no parameters, and Run returns all
 * three lines.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 3MA指标函数
    /// </summary>
    [UserCategory("HK")]
    public class HK_Profitunity_3_MA : FormulaBase
    {
        public HK_Profitunity_3_MA()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // With H = 12 and L = 8 the midpoint fed to each WMA is 10; only the period differs
            // between A1, A2 and A3.
            FormulaData A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("Width2,ColorGreen");
            FormulaData A2 = WMA((H + L) / 2, 13); A2.Name = "A2"; A2.SetAttrs("Width2,ColorRed");
            FormulaData A3 = WMA((H + L) / 2, 34); A3.Name = "A3"; A3.SetAttrs("Width2,ColorBlue");

            // The returned order A1, A2, A3 runs from the shortest to the longest period.
            return new FormulaPackage(
                                    new FormulaData[] {  
                                                        A1, A2, A3,
                                    }, "");

        }
        public override string LongName
        {
            get { return "3MA"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
