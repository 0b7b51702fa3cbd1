/*
 * Computes the same four nested EMAs of the bar midpoint as the plotted version. Instead of lines,
 * it outputs a single Event series from CROSSABOVE(MA3, MA4), marking bars where the third level
 * crosses above the fourth.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TEMA_vs_QEMA_Long : FormulaBase
    {
        public double N1 = 0.0;


        public HK_TEMA_vs_QEMA_Long () 
            : base()
        {
            	// N1 sets the length of every EMA step in the chain.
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
	// Only MA3 and MA4 enter the crossing; MA1 and MA2 exist only to build them.
	FormulaData Event = CROSSABOVE(MA3,MA4); Event.Name="Event"; Event.SetAttrs("Width2,ColorGreen");
	// Only the Event series is returned, so the lines styled above are not drawn.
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
