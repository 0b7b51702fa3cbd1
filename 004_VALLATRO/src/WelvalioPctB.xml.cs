/*
 * Pulls %B and bandwidth from the PercentB and BandWidth formulas, both called with 20 and 2. It
 * shades the region between the two lines on bars where %B is below the bandwidth. The names in
 * brackets, B and BandWidth, must match those formulas' series names for FML to find them.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Woodward and Brown")]
    [PanePlacement(Overlay = false)]
    public class WelvalioPctB : FormulaBase
    {	    
	    public WelvalioPctB() : base()
	    {
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        FormulaData B = FML(@"PercentB(20,2)[B]"); B.Name = "B";
	        FormulaData BW = FML(@"BandWidth(20,2)[BandWidth]"); BW.Name = "BW";
	        // The first FILLRGN argument is the condition, so the fill between B and BW appears
	        // only on bars where B < BW.
	        FormulaData BWRegion = FILLRGN((B<BW),B,BW); BWRegion.SetAttrs("Brush#20800000");
	        return new FormulaPackage(new FormulaData[]
                    {
                        B,
                        BW,
                        BWRegion
                    },"");
	    }
	
	    public override String LongName {get{ return ""; }}
	    public override String Description {get{ return "Developed by Welvalio Woodward. This script implements the base indicators that are used to drive the buy and sell signals. It can be dropped into its own chart sub area and will show the %B and Bandwidth with shaded regions where %B is below the Bandwidth. ";}}
    }
}
