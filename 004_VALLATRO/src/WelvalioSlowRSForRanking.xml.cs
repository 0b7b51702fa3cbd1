/*
 * Returns the weekly WelvalioSlowRSFml value as WelvalioSlow, alongside Event. The attribute and
 * the TIMEFRAMES call both limit it to daily or coarser charts.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Woodward and Brown")]
    [Timeframes(Expression = ">=D")]
    [PanePlacement(Overlay = false)]
    public class WelvalioSlowRSForRanking : FormulaBase
    {	    
	    public WelvalioSlowRSForRanking() : base()
	    {
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        TIMEFRAMES(@">=D");
	        // Same weekly WelvalioSlowRSFml value that WelvalioSlowRS shows, exposed here for ranking.
	        FormulaData WelvalioSlow = FML(@"WelvalioSlowRSFml#WEEK1()"); WelvalioSlow.Name = "WelvalioSlow";
	        // SERIES(1) makes Event a series whose value is 1 on every bar.
	        FormulaData Event = SERIES(1); Event.Name = "Event";
	        return new FormulaPackage(new FormulaData[]
                    {
                        WelvalioSlow,
                        Event
                    },"");
	    }
	
	    public override String LongName {get{ return ""; }}
	    public override String Description {get{ return "";}}
    }
}
