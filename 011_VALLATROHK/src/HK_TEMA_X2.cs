/*
 * Draws two triple-smoothed averages of the bar midpoint (OPEN+CLOSE)/2, one with length N1 and
 * one with length N2. Each is three EMAs nested in turn. The gap between the two lines is shaded
 * with one brush where the N1 line is above and another where the N2 line is above.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TEMA_X2 : FormulaBase
    {
        public double N1 = 0.0;
        public double N2 = 0.0;


        public HK_TEMA_X2 () 
            : base()
        {
            	// N1 and N2 are the two EMA lengths; with N1 below N2, the MA chain is the faster
            	// one.
            	base.AddParam("N1","3","0","100","");
	base.AddParam("N2","9","0","100","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // BEGIN_YOUR_CODE
            DataProvider = DP;

	// Each bar is smoothed on the mean of its open and close, not on the close alone.
	FormulaData MA1 = EMA((OPEN+CLOSE)/2,N1); MA1.Name="MA1";
	FormulaData MA2 = EMA(MA1,N1); MA2.Name="MA2";
	// MA3 is the EMA of the EMA of the EMA, so each step adds further lag and smoothing.
	FormulaData MA3 = EMA(MA2,N1); MA3.Name="MA3"; MA3.SetAttrs("Width2,ColorBlue");
	FormulaData MAB1 = EMA((OPEN+CLOSE)/2,N2); MAB1.Name="MAB1";
	FormulaData MAB2 = EMA(MAB1,N2); MAB2.Name="MAB2";
	FormulaData MAB3 = EMA(MAB2,N2); MAB3.Name="MAB3"; MAB3.SetAttrs("Width2,ColorRed");
	// Plot0 fills only where MA3 is strictly above MAB3; on bars where they are equal, neither
	// fill applies.
	FormulaData Plot0 = FILLRGN((MA3 > MAB3),MA3,MAB3); Plot0.SetAttrs("Brush#200000FF");
	FormulaData Plot1 = FILLRGN((MAB3 > MA3),MAB3,MA3); Plot1.SetAttrs("Brush#20FF0000");
	// Both lines and both fills are returned, and the fills lie between the two lines.
	return new  FormulaPackage(new FormulaData[] { MA3,MAB3,Plot0,Plot1});
            // END_YOUR_CODE
        }
        
        //======================================================================
        // Format
        //======================================================================
        public override string LongName
        {
            get { return "MA's"; }
        }

        public override string Description
        {
            get { return @""; }
        }
        	
        //======================================================================
    }
  
}
