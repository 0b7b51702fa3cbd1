/*
 * Smooths the bar midpoint through four nested EMAs of length N1. It plots the third and fourth
 * levels and shades the gap between them according to which level is higher. The fourth level lags
 * the third, so the shading shows the direction the third level has taken relative to its own
 * further smoothing.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TEMA_vs_QEMA : FormulaBase
    {
        public double N1 = 0.0;


        public HK_TEMA_vs_QEMA () 
            : base()
        {
            	// N1 is the one length shared by all four EMA steps.
            	base.AddParam("N1","3","0","100","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // BEGIN_YOUR_CODE
            DataProvider = DP;

	FormulaData MA1 = EMA((OPEN+CLOSE)/2,N1); MA1.Name="MA1";
	FormulaData MA2 = EMA(MA1,N1); MA2.Name="MA2";
	FormulaData MA3 = EMA(MA2,N1); MA3.Name="MA3"; MA3.SetAttrs("Width2,ColorBlue");
	// MA4 is one more EMA of MA3, so it always trails MA3 by one further smoothing step.
	FormulaData MA4 = EMA(MA3,N1); MA4.Name="MA4"; MA4.SetAttrs("Width2,ColorRed");
	// The two fills use strict comparisons, so bars where MA3 equals MA4 get no shading.
	FormulaData Plot0 = FILLRGN((MA3 > MA4),MA3,MA4); Plot0.SetAttrs("Brush#400000FF");
	FormulaData Plot1 = FILLRGN((MA4 > MA3),MA4,MA3); Plot1.SetAttrs("Brush#40FF0000");
	return new  FormulaPackage(new FormulaData[] { MA3,MA4,Plot0,Plot1});
            // END_YOUR_CODE
        }
        
        //======================================================================
        // Format
        // Name: Ma
        //======================================================================
        public override string LongName
        {
            get { return "Ma"; }
        }

        public override string Description
        {
            get { return @""; }
        }
        	
        //======================================================================
    }
  
}
