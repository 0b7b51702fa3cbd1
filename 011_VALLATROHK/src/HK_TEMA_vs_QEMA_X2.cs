/*
 * Runs two four-level nested EMA chains on the bar midpoint, one of length N1 and one of length
 * N2. It plots the third and fourth levels of each chain and shades each pair by which line is
 * higher. The N2 pair is drawn with wider lines and its own brushes, so the chains can be told
 * apart when they overlap.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TEMA_vs_QEMA_X2 : FormulaBase
    {
        public double N1 = 0.0;
        public double N2 = 0.0;


        public HK_TEMA_vs_QEMA_X2 () 
            : base()
        {
            	// N1 sets the MA chain and N2 the MAB chain; with N1 below N2, the MA pair reacts
            	// sooner.
            	base.AddParam("N1","3","0","100","");
	base.AddParam("N2","9","0","100","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // BEGIN_YOUR_CODE
            DataProvider = DP;

	FormulaData MA1 = EMA((OPEN+CLOSE)/2,N1); MA1.Name="MA1";
	FormulaData MA2 = EMA(MA1,N1); MA2.Name="MA2";
	FormulaData MA3 = EMA(MA2,N1); MA3.Name="MA3"; MA3.SetAttrs("Width2,ColorBlue");
	FormulaData MA4 = EMA(MA3,N1); MA4.Name="MA4"; MA4.SetAttrs("Width2,ColorRed");
	// The MAB chain starts again from the raw midpoint rather than from the MA chain, so the two
	// chains are independent.
	FormulaData MAB1 = EMA((OPEN+CLOSE)/2,N2); MAB1.Name="MAB1";
	FormulaData MAB2 = EMA(MAB1,N2); MAB2.Name="MAB2";
	FormulaData MAB3 = EMA(MAB2,N2); MAB3.Name="MAB3"; MAB3.SetAttrs("Width3,ColorBlue");
	// MAB4 trails MAB3 by one further EMA of length N2.
	FormulaData MAB4 = EMA(MAB3,N2); MAB4.Name="MAB4"; MAB4.SetAttrs("Width3,ColorRed");
	// Plot0 and Plot1 shade the N1 pair; strict comparisons leave equal bars unfilled.
	FormulaData Plot0 = FILLRGN((MA3 > MA4),MA3,MA4); Plot0.SetAttrs("Brush#400000FF");
	FormulaData Plot1 = FILLRGN((MA4 > MA3),MA4,MA3); Plot1.SetAttrs("Brush#40FF0000");
	// Plot2 and Plot3 shade the N2 pair the same way with separate brushes.
	FormulaData Plot2 = FILLRGN((MAB3 > MAB4),MAB3,MAB4); Plot2.SetAttrs("Brush#800000FF");
	FormulaData Plot3 = FILLRGN((MAB4 > MAB3),MAB4,MAB3); Plot3.SetAttrs("Brush#80FF0000");
	// Four lines and four fills are returned; the first two levels of each chain stay internal.
	return new  FormulaPackage(new FormulaData[] { MA3,MA4,MAB3,MAB4,Plot0,Plot1,Plot2,Plot3});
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
