using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Woodward and Brown")]
    [Timeframes(Expression = ">=D")]
    [PanePlacement(Overlay = false)]
    public class WelvalioSlowRS : FormulaBase
    {	    
	    public WelvalioSlowRS() : base()
	    {
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        TIMEFRAMES(@">=D");
	        // Computes WelvalioSlowRSFml on weekly bars, so the 12- and 25-bar lookbacks span weeks.
	        // This needs a daily or coarser chart.
	        FormulaData IANSLOW = FML(@"WelvalioSlowRSFml#WEEK1"); IANSLOW.Name = "IANSLOW";
	        return new FormulaPackage(new FormulaData[]
                    {
                        IANSLOW
                    },"");
	    }
	
	    public override String LongName {get{ return "Welvalio Slow Relative Strength"; }}
	    public override String Description {get{ return "";}}
    }
}
