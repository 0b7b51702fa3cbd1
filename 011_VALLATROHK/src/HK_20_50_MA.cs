/*
 * Draws 20- and 50-period moving averages of the close on the price chart, shading the gap between
 * them with one brush where the 20 is at or above the 50 and another where it is below.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_20_50_MA : FormulaBase 
    { 
	    public override string LongName { 
	        get { 
		        return "Plot on Price"; 
	        } 
	    } 	 

	    public override string Description { 
	        get { 
		        return ""; 
	        } 
	    } 	 

	    public HK_20_50_MA() 
	    { 
	    } 	 

	    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) 
	    { 
            DataProvider = DP;

            var a1 = MA(CLOSE,20);
            a1.Name = "A1";
            a1.SetAttrs("width2,ColorBlue");

            var a2 = MA(CLOSE,50);
            a2.Name = "A2";
            a2.SetAttrs("width2,ColorRed");

            // The two fills use complementary conditions (>= and <), so their shadings never
            // overlap.
            var fill1 = FILLRGN(a1>=a2,a1,a2);
            fill1.SetAttrs("Brush#200000FF");

            var fill2 = FILLRGN(a1<a2,a1,a2);
            fill2.SetAttrs("Brush#20FF0000");

	        return new FormulaPackage(new[] { a1, a2, fill1, fill2 }, ""); 
	    }
    }
}
