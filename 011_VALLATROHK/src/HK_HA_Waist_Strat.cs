using JalveVel.Edge.Scripting; 
using JalveVel.Edge;

/// <summary>
/// 
/// --- Code Summary ---
/// Description:Looking at the relationship of the stock price and the HA_Waist. 
/// S > HW - Bullish (wait for S > O)
/// S < HW - Bearish (wait for S < O)
/// to Find out short term defence and long term offence. Longer the offence  
/// 
///
/// </summary>

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_Waist_Strat : FormulaBase
    {
        public HK_HA_Waist_Strat() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first so the series built below draw on the data passed in.
            DataProvider = DP;

            var HeC = STOCKHEIKINASHI; HeC.Name = "HC"; HeC.SetAttrs("Width2,ColorGreen");
            var HeO = HeC["O"]; HeO.Name = "HO"; HeO.SetAttrs("Width2,ColorRed");
            // Averaged bar by bar, so HW always lies between HC and HO.
            var HeW = (HeC + HeO) / 2; HeW.Name = "HW"; HeW.SetAttrs("Width2,ColorBlue");

            // Because HW is the midpoint of HC and HO, HW >= HO holds exactly when HC >= HO; e.g.
            // HC 10, HO 8 gives HW 9 and a 1. Equal values also give 1.
            var result = IF(HeW >= HeO, 1, 0); result.Name = "Strat"; result.SetAttrs("width2,ColorBlack");
      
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
