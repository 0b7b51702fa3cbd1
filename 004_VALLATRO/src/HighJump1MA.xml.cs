/*
 * Measures how far each bar's high sits above an N-bar moving average of the close, as a percent.
 * ZIG smooths that value at threshold Z, and local peaks of the smoothed line are marked. With MA1
 * at 100 and a high of 110, HighJump is 10.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Woodward and Brown")]
    public class HighJump1MA : FormulaBase
    {	    
	    public double N;
	    public double Z;

	    public HighJump1MA() : base()
	    {
	        AddParam("N", "200", "1", "1000", "", FormulaParamType.Integer );
	        AddParam("Z", "6", "0", "100", "", FormulaParamType.Integer );
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        FormulaData MA1 = MA(C,N); MA1.Name = "MA1";
	        FormulaData HighJump = 100*(H-MA1)/MA1; HighJump.Name = "HighJump";
	        FormulaData HZ = ZIG(100+HighJump,Z)-100; HZ.Name = "HZ";
	        // Peak is true only where HZ is strictly above both REF(HZ,1) and REF(HZ,-1). Flat
	        // tops made of equal values are never marked.
	        FormulaData Peak = REF(HZ,1) < HZ & HZ > REF(HZ,-1); Peak.Name = "Peak";
	        // PV holds the peak value on peak bars and 0 on every other bar.
	        FormulaData PV = IF(Peak,VALUEWHEN(HZ,Peak),0); PV.Name = "PV";
	        return new FormulaPackage(new FormulaData[]
                    {
                        HighJump,
                        HZ,
                        PV
                    },"");
	    }
	
	    public override String LongName {get{ return ""; }}
	    public override String Description {get{ return "";}}
    }
}
