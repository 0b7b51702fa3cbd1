/*
 * Multiplies Bollinger %B by bandwidth, both built from an N-bar mean and P population deviations,
 * and plots only the product in blue. The band width cancels: (C-LOWER)/(UPPER-LOWER) times
 * (UPPER-LOWER)/MID equals (C-LOWER)/MID. The result is therefore the close's distance above the
 * lower band as a fraction of the mean. With MID 100, LOWER 90 and C 95, it gives .05.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Woodward and Brown")]
    public class Woody : FormulaBase
    {	    
	    public double P;
	    public double N;

	    public Woody() : base()
	    {
	        AddParam("P", "2", "1", "1000", "", FormulaParamType.Integer );
	        AddParam("N", "20", "1", "1000", "", FormulaParamType.Integer );
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        FormulaData MID = MA(CLOSE,N); MID.Name = "MID";
	        FormulaData UPPER = MID+P*STDP(CLOSE,N); UPPER.Name = "UPPER";
	        FormulaData LOWER = MID-P*STDP(CLOSE,N); LOWER.Name = "LOWER";
	        FormulaData BW = (UPPER-LOWER)/MID; BW.Name = "BW";
	        FormulaData B = (C-LOWER)/(UPPER-LOWER); B.Name = "B";
	        FormulaData BxBW = B*BW; BxBW.Name = "BxBW"; BxBW.SetAttrs(" Color#0000FF");
	        return new FormulaPackage(new FormulaData[]
                    {
                        BxBW
                    },"");
	    }
	
	    public override String LongName {get{ return "%B x BW"; }}
	    public override String Description {get{ return "Welvalio Woodward's %B x Bandwidth indicator";}}
    }
}
