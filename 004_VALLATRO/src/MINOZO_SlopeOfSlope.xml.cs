using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("MINOZO Indicators")]
    [PanePlacement(Overlay = false)]
    public class MINOZO_SlopeOfSlope : FormulaBase
    {	    
	    public double N;

	    public MINOZO_SlopeOfSlope() : base()
	    {
	        AddParam("N", "22", "1", "1000", "The period for the EMA to find the slope for", FormulaParamType.Integer );
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        FormulaData EMA1 = EMA(C,N); EMA1.Name = "EMA1";
	        FormulaData SLOPE1 = ROR(EMA1,2); SLOPE1.Name = "SLOPE1";
	        // Only SOS and the zero line are returned, so neither EMA1 nor SLOPE1 is drawn.
	        FormulaData SOS = ROR(SLOPE1,2); SOS.Name = "SOS";
	        FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs( @" Color#880000"); SETTEXTVISIBLE(ZeroLine ,false);
	        return new FormulaPackage(new FormulaData[]
                    {
                        SOS,
                        ZeroLine
                    },"");
	    }
	
	    public override String LongName {get{ return "MINOZO Slope of Slope"; }}
	    public override String Description {get{ return "The rise over run (Slope) of the most recent two bars of the MINOZOSlope.";}}
    }
}
