/*
 * Shows how far each bar's volume is from its N1-bar average, as a fraction of that average, drawn
 * as a stick series.
 */
using System;

using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Volume_Pct_P_M_Average : FormulaBase
    {
        public double N1;

        #region Object Methods
        public HK_Volume_Pct_P_M_Average()
        {
            // N1 defaults to 21 and is limited to 2 through 100.
            AddParam("N1", "21", "2", "100", "", FormulaParamType.Value);
        }
        #endregion
        #region Function Methods
       
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // Volume 120 against an average of 100 gives (120 - 100) / 100 = 0.2, and 80 gives
            // -0.2. The result is a fraction and is not multiplied by 100.
            FormulaData A = (V - MA(V, N1)) / MA(V, N1); A.Name = "A"; A.SetAttrs("ColorStick");
            return new FormulaPackage(new FormulaData[]{A}, "");
        }

        public override string LongName { get { return "Osc"; } }

        public override string Description { get { return ""; } }

        #endregion
    }
}
