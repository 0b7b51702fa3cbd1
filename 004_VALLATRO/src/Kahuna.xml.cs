/*
 * Computes Bollinger-style %B from an N-bar mean and P population standard deviations, then takes
 * its change from the prior bar. That change is sorted into stick series. A change of .4 or more
 * plots 1 or -1, and a change between .24 and .4 plots .5 or -.5. For example, B going from .30 to
 * .75 gives Chg .45 and BigUp 1.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Woodward and Brown")]
    [PanePlacement(Overlay = false)]
    public class Kahuna : FormulaBase
    {	    
	    public double N;
	    public double P;

	    public Kahuna() : base()
	    {
	        AddParam("N", "20", "2", "300", "", FormulaParamType.Integer );
	        AddParam("P", "2", ".1", "10", "", FormulaParamType.Integer );
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        // Target1 is a constant 0 series and is returned as the first output.
	        FormulaData Target1 = 0; FormulaData MID = MA(CLOSE,N); MID.Name = "MID";
	        FormulaData UPPER = MID+P*STDP(CLOSE,N); UPPER.Name = "UPPER";
	        FormulaData LOWER = MID-P*STDP(CLOSE,N); LOWER.Name = "LOWER";
	        // B is 0 at the lower band and 1 at the upper band. When all N closes are equal, the
	        // denominator UPPER-LOWER is zero.
	        FormulaData B = (C-LOWER)/(UPPER-LOWER); B.Name = "B";
	        FormulaData Chg = B-REF(B,1); Chg.Name = "Chg";
	        FormulaData BigUp = IF(Chg>=.4,1,0); BigUp.Name = "BigUp"; BigUp.SetAttrs(@"colorstick");
	        FormulaData BigDn = IF(Chg<=-.4,-1,0); BigDn.Name = "BigDn"; BigDn.SetAttrs(@"colorstick");
	        FormulaData LittleUp = IF(BETWEEN(Chg,.24,.4),.5,0); LittleUp.Name = "LittleUp"; LittleUp.SetAttrs(@"colorstick");
	        FormulaData LittleDn = IF(BETWEEN(Chg,-.4,-.24),-.5,0); LittleDn.Name = "LittleDn"; LittleDn.SetAttrs(@"colorstick");
	        // These horizontal lines sit at the same thresholds that the stick series test.
	        SETHLINE(-.4, -.24, 0, .24,.4);
	        return new FormulaPackage(new FormulaData[]
                    {
                        Target1,
                        Chg,
                        BigUp,
                        BigDn,
                        LittleUp,
                        LittleDn
                    },"");
	    }
	
	    public override String LongName {get{ return "Kahuna"; }}
	    public override String Description {get{ return "Woodward and Brown's Kahuna indicator, looking for 1 day %B changes of plus or minus .24 for a small kahuna and plus or minus .4 for a big kahuna";}}
    }
}
