/*
 * Weights each bar's volume by where the close sits in the bar's range, then smooths the result
 * with an N1-bar EMA (default 13, range 1 to 100).
 */
using System;

using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Volume_Rating : FormulaBase
    {
        public double N1;

        #region Object Methods
        public HK_Volume_Rating()
        {
            AddParam("N1", "13", "1", "100", "", FormulaParamType.Value);
        }
        #endregion
        #region Function Methods
       
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // The ratio runs from -1 when the close is on the low to 1 when it is on the high. For
            // example, H=10, L=8, C=9.5 gives (1.5 - 0.5) / 2 = 0.5. Bars where H equals L get 0
            // instead of dividing by zero.
            FormulaData A = EMA(IF(H > L, (C - L - (H - C)) / (H - L), 0) * V, N1); A.Name = "A"; A.SetAttrs("colorStick");
            return new FormulaPackage(new FormulaData[]{A}, "");
        }

        public override string LongName { get { return "Osc"; } }

        public override string Description { get { return ""; } }

        #endregion
    }
}
