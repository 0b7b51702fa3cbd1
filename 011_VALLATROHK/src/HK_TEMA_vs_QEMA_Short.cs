/*
 * Computes four nested EMAs of the bar midpoint with length N1. It outputs a single Event series
 * from CROSSBELOW(MA3, MA4), marking bars where the third level crosses below the fourth. It
 * mirrors the long variant, which uses CROSSABOVE on the same pair.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TEMA_vs_QEMA_Short : FormulaBase
    {
        public double N1 = 0.0;


        public HK_TEMA_vs_QEMA_Short () 
            : base()
        {
            	// N1 is shared by all four EMA steps, as in the long variant.
            	base.AddParam("N1","3","0","100","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // BEGIN_YOUR_CODE
            DataProvider = DP;

	FormulaData MA1 = EMA((OPEN+CLOSE)/2,N1); MA1.Name="MA1";
	FormulaData MA2 = EMA(MA1,N1); MA2.Name="MA2";
	FormulaData MA3 = EMA(MA2,N1); MA3.Name="MA3"; MA3.SetAttrs("Width2,ColorBlue");
	FormulaData MA4 = EMA(MA3,N1); MA4.Name="MA4"; MA4.SetAttrs("Width2,ColorRed");
	// Same operands as the long variant but CROSSBELOW, so the two events mark opposite crossings
	// of MA3 and MA4.
	FormulaData Event = CROSSBELOW(MA3,MA4); Event.Name="Event"; Event.SetAttrs("Width2,ColorRed");
	return new  FormulaPackage(new FormulaData[] { Event});
            // END_YOUR_CODE
        }
        
        //======================================================================
        // Format
        //======================================================================
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
        	
        //======================================================================
    }
  
}
