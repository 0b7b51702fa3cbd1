/*
 * Marks a downtrend with -1 on bars where every one of the last five closes is below the 105-bar
 * moving average of the bar midpoint (H+L)/2, and 0 otherwise, drawn as colorstick.
 */
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_5_CCGreater105_Trend_Dn : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_5_CCGreater105_Trend_Dn()
        { }

        /// <summary>
        /// SUM adds the 1-or-0 comparison over five bars and must exceed 4, so four closes below
        /// out of five gives a sum of 4 and returns 0.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
              
              // Price: (H+L)/2;  
              FormulaData Price= (H+L)/2 ; Price.Name = "Price";
              
              // TrendDn: IF(SUM(  C < MA(Price, 105 ), 5) > 4,  –1, 0  )  ,colorstick;
              FormulaData TrendDn= IF(SUM((  C < MA(Price,105)), 5) > 4,  -1,  0  ) ; TrendDn.Name = "TrendDn"; TrendDn.SetAttrs("colorstick");
              
              
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { TrendDn }, "");
        }

        
        
        public override string LongName => "Dn";

        public override string Description => "";
    }
}
