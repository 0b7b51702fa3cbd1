/*
 * Marks an uptrend with 1 on bars where every one of the last five closes is above the 105-bar
 * moving average of the bar midpoint (H+L)/2, and 0 otherwise, drawn as Colorstick.
 */
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_5_CCGreater105_Trend_Up : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_5_CCGreater105_Trend_Up()
        { }

        /// <summary>
        /// SUM adds the 1-or-0 comparison over five bars and must exceed 4, so a single close at or
        /// below the average within the window returns 0.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
              
              // Price: (H+L)/2;  
              FormulaData Price= (H+L)/2 ; Price.Name = "Price";
              
              // Trendup: IF(SUM( C > MA(Price, 105 )  , 5) >4,   1, 0 ),  Colorstick;
              FormulaData Trendup= IF(SUM((C> MA(Price,105)),5)>4,1,  0 ) ; Trendup.Name = "Trendup"; Trendup.SetAttrs("Colorstick");
              
              
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { Trendup }, "");
        }

        
        
        public override string LongName => "Up";

        public override string Description => "";
    }
}
