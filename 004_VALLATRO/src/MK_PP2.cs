/*
 * Plots one scan script at two lookbacks side by side. Both series come from the same script text,
 * the first with N1 in blue and the second with N2 in red. SETNAME gives the pair one display
 * title.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Morales and Kacher")]
    public class MK_PP2 : FormulaBase
    {
        public double N1;
        public double N2;

        public MK_PP2()
        {
            this.AddParam("N1", "5", "1", "1000", "", FormulaParamType.Generic);
            this.AddParam("N2", "10", "1", "1000", "", FormulaParamType.Generic);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            this.SETNAME("Pocket Pivot 2 Periods");

            // The script text names N1 here and N2 below, so changing either parameter changes
            // only that run's lookback.
            FormulaData PP1 = FML("Scan.MK_PP(N1)");
            PP1.Name = "PP1";
            PP1.SetAttrs("ColorBlue");

            FormulaData PP2 = FML("Scan.MK_PP(N2)");
            PP2.Name = "PP2";
            PP2.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { PP1, PP2 }, "");              }

        public override string LongName
        {
            get { return "Pocket Pivots 2 periods"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
