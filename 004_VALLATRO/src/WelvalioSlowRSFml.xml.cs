/*
 * Scores momentum on each bar as 70 times the return over the last 12 bars plus 30 times the
 * return from 25 bars back to 13 bars back. For example, closes of 110 now, 100 twelve back, 95
 * thirteen back and 90 twenty-five back give 7 + 1.67 = 8.67.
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
    public class WelvalioSlowRSFml : FormulaBase
    {	    
	    public WelvalioSlowRSFml() : base()
	    {
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        TIMEFRAMES(@">=D");
	        FormulaData C12 = REF(C,12); C12.Name = "C12";
	        FormulaData C13 = REF(C,13); C13.Name = "C13";
	        FormulaData C25 = REF(C,25); C25.Name = "C25";
	        // The returns are fractions, not percents, so a 10% gain over 12 bars adds 7 to
	        // IANSLOW.
	        FormulaData SEG1 = ((C-C12)/C12)*70.0; SEG1.Name = "SEG1";
	        FormulaData SEG2 = ((C13-C25)/C25)*30.0; SEG2.Name = "SEG2";
	        FormulaData IANSLOW = SEG1+SEG2; IANSLOW.Name = "IANSLOW";
	        return new FormulaPackage(new FormulaData[]
                    {
                        IANSLOW
                    },"");
	    }
	
	    public override String LongName {get{ return "Welvalio Slow Relative Strength Formula"; }}
	    public override String Description {get{ return "";}}
    }
}
