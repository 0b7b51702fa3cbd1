/*
 * Takes an N-bar EMA of the close, finds its two-bar slope with ROR, and smooths that slope with
 * an M-bar EMA. Both lines are plotted against a dark red zero line whose value text is hidden.
 * EMA2 therefore depends on N and on the ROR span as well as on M.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("MINOZO Indicators")]
    [PanePlacement(Overlay = false)]
    public class MINOZO_EMAOfSlope : FormulaBase
    {	    
	    public double N;
	    public double M;

	    public MINOZO_EMAOfSlope() : base()
	    {
	        AddParam("N", "22", "1", "1000", "The period for the Slope", FormulaParamType.Integer );
	        AddParam("M", "6", "1", "1000", "The period fo the EMA of the Slope", FormulaParamType.Integer );
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        FormulaData EMA1 = EMA(C,N); EMA1.Name = "EMA1";
	        // The 2 sets how many bars the slope spans. MINOZO_SlopeOfSlope computes SLOPE1 the
	        // same way, so changing the span in only one file makes the two disagree.
	        FormulaData SLOPE1 = ROR(EMA1,2); SLOPE1.Name = "SLOPE1";
	        FormulaData EMA2 = EMA(SLOPE1,M); EMA2.Name = "EMA2";
	        FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs( @" Color#880000"); SETTEXTVISIBLE(ZeroLine ,false);
	        return new FormulaPackage(new FormulaData[]
                    {
                        SLOPE1,
                        EMA2,
                        ZeroLine
                    },"");
	    }
	
	    public override String LongName {get{ return "Exponential Moving Average of the MINOZO Slope"; }}
	    public override String Description {get{ return "Displays the MINOZOSlope and the M period EMA of that slope";}}
    }
}
