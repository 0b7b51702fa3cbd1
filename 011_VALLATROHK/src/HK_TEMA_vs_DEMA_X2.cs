/*
 * Builds the same nested EMA chains of the bar midpoint for lengths N1 and N2, but outputs the
 * second and third nesting levels of each. Shading between the double and triple EMA of a chain
 * shows which one leads. The N2 pair is drawn with wider lines and a different fill brush from the
 * N1 pair.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TEMA_vs_DEMA_X2 : FormulaBase
    {
        public double N1 = 0.0;
        public double N2 = 0.0;


        public HK_TEMA_vs_DEMA_X2 () 
            : base()
        {
            	// N1 sets the length of the MA chain and N2 the length of the MAB chain.
            	base.AddParam("N1","3","0","100","");
	base.AddParam("N2","9","0","100","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // BEGIN_YOUR_CODE
            DataProvider = DP;

	FormulaData MA1 = EMA((OPEN+CLOSE)/2,N1); MA1.Name="MA1";
	// MA2 is the double-smoothed level and is drawn against MA3, the triple-smoothed one.
	FormulaData MA2 = EMA(MA1,N1); MA2.Name="MA2"; MA2.SetAttrs("Width2,Color Blue");
	FormulaData MA3 = EMA(MA2,N1); MA3.Name="MA3"; MA3.SetAttrs("Width2,ColorRed");
	FormulaData MAB1 = EMA((OPEN+CLOSE)/2,N2); MAB1.Name="MAB1";
	FormulaData MAB2 = EMA(MAB1,N2); MAB2.Name="MAB2"; MAB2.SetAttrs("Width3,ColorBlue");
	FormulaData MAB3 = EMA(MAB2,N2); MAB3.Name="MAB3"; MAB3.SetAttrs("Width3,ColorRed");
	// Plot0 and Plot1 shade the N1 pair; strict comparisons leave bars where MA2 equals MA3
	// unfilled.
	FormulaData Plot0 = FILLRGN((MA2 > MA3),MA2,MA3); Plot0.SetAttrs("Brush#400000FF");
	FormulaData Plot1 = FILLRGN((MA3 > MA2),MA3,MA2); Plot1.SetAttrs("Brush#40FF0000");
	// Plot2 and Plot3 shade the N2 pair the same way.
	FormulaData Plot2 = FILLRGN((MAB2 > MAB3),MAB2,MAB3); Plot2.SetAttrs("Brush#800000FF");
	FormulaData Plot3 = FILLRGN((MAB3 > MAB2),MAB3,MAB2); Plot3.SetAttrs("Brush#80FF0000");
	// Four lines and four fills are returned; only MA1 and MAB1 stay internal.
	return new  FormulaPackage(new FormulaData[] { MA2,MA3,MAB2,MAB3,Plot0,Plot1,Plot2,Plot3});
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
