/*
 * Plots volume divided by its LEN-bar moving average, with horizontal reference lines at 1, 2 and
 * 3. Fills shade the area above 1, add a second layer above 2, and shade the area below 1.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Relative_Volume : FormulaBase
    {
        public Double LEN;

        public HK_Relative_Volume()
        {
            #region "Parameters"
            AddParam("Len", "10", "0", "100", "", FormulaParamType.Int);
            #endregion
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData a = VOLUME; a.Name = "A";

            FormulaData av = FormulaBase.MA(a, LEN); av.Name = "AV";

            // Example: a volume of 3000 against an average of 1500 gives 2.0. At 2.5, both Cross1
            // and Cross2 draw and their shades stack.
            FormulaData rv = a / av; rv.Name = "RV";
            rv.SetAttrs("Width2,ColorBlue");

            this.SETHLINE(new double[] { 1, 2, 3 });
            FormulaData Cross1 = this.FILLRGN(rv > 1, rv, 1);
            Cross1.SetAttrs("Brush#300000FF");
            FormulaData Cross2 = this.FILLRGN(rv > 2, rv, 2);
            Cross2.SetAttrs("Brush#400000FF");
            // The arguments are reversed here, so the first one, 1, is the upper edge while rv
            // sits below it.
            FormulaData Cross3 = this.FILLRGN(rv < 1, 1, rv);
            Cross3.SetAttrs("Brush#30FF0000");

            this.SETTEXTVISIBLE(rv, false);

            FormulaData[] vals = new FormulaData[] { rv, Cross1, Cross2, Cross3 };

            return new FormulaPackage(vals, "");
        }
        public override string LongName
        {
            get { return "Osc"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
