using JalveVel.Edge.Scripting; 
using JalveVel.Edge;

/// <summary>
/// 
/// --- Code Summary ---
/// 
/// Description: Looking at the relationship of the stock price and the HA_Waist. 
/// S > HW - Bearish (wait for S < O)
/// S < HW - Bullish (wait for S > O)
/// Bottom fishing strategy
///
/// </summary>

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_Waist_Strat_V2 : FormulaBase
    {
        public HK_HA_Waist_Strat_V2() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first so the series built below draw on the data passed in.
            DataProvider = DP;

            var HeC = STOCKHEIKINASHI; HeC.Name = "HC"; HeC.SetAttrs("Width2,ColorGreen");
            var HeO = HeC["O"]; HeO.Name = "HO"; HeO.SetAttrs("Width2,ColorRed");
            // Averaged bar by bar, so HW always lies between HC and HO.
            var HeW = (HeC + HeO) / 2; HeW.Name = "HW"; HeW.SetAttrs("Width2,ColorBlue");

            // HW <= HC holds exactly when HO <= HC, because HW is their midpoint; e.g. HC 10, HO
            // 12 gives HW 11 and a 0. Equal values give 1.
            var result = IF(HeW <= HeC, 1, 0); result.Name = "Strat"; result.SetAttrs("width2,ColorBlack");
      
            return new FormulaPackage(new FormulaData[] { result }, "");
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
