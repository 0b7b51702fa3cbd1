/*
 * Counts how many of ten smoothing horizons show rising closes outweighing falling ones, and flags
 * bars where that count crosses above its own short average. Run gives each close a sign from
 * whether it rose from the prior bar, smooths the signed close and the plain close with EMAs of
 * periods 6 to 60 in steps of 6, and takes their ratio as a percentage. Each horizon scores 1 when
 * its ratio is non-negative. The scores are summed and scaled into Total, and Event compares Total
 * with its 3-bar mean; only Event is handed back to the host.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_6_Thru_60_LANDANIX : FormulaBase 
    {
	    public HK_Oracle_Bands_PZO_6_Thru_60_LANDANIX() {}
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
		    DataProvider = DP;


		    // A close equal to the prior close fails the strict comparison, so a flat bar counts
		    // as a fall and contributes -C.
		    FormulaData R = IF(C>REF(C,1),C,-C);
		    R.Name = "R";
		    // For positive closes |R| equals C, so each ratio stays between -100 and 100; its sign
		    // alone decides the vote below.
		    FormulaData PZO5 = 100 * (EMA(R, 6) / EMA(C, 6));
		    PZO5.Name = "PZO5";
		    FormulaData PZO10 = 100 * (EMA(R, 12) / EMA(C, 12));
		    PZO10.Name = "PZO10";
		    FormulaData PZO15 = 100  * (EMA(R, 18) / EMA(C, 18));
		    PZO15.Name = "PZO15";
		    FormulaData PZO20 = 100 * (EMA(R, 24) / EMA(C, 24));
		    PZO20.Name = "PZO20";
		    FormulaData PZO25 = 100 * (EMA(R, 30) / EMA(C, 30));
		    PZO25.Name = "PZO25";
		    FormulaData PZO30 = 100 * (EMA(R, 36) / EMA(C, 36));
		    PZO30.Name = "PZO30";
		    FormulaData PZO35 = 100 * (EMA(R, 42) / EMA(C, 42));
		    PZO35.Name = "PZO35";
		    FormulaData PZO40 = 100 * (EMA(R, 48) / EMA(C, 48));
		    PZO40.Name = "PZO40";
		    FormulaData PZO45 = 100 * (EMA(R, 54) / EMA(C, 54));
		    PZO45.Name = "PZO45";
		    FormulaData PZO50 = 100 * (EMA(R, 60) / EMA(C, 60));
		    PZO50.Name = "PZO50";
		
		    // A ratio of exactly zero still scores 1.
		    FormulaData A5 = IF(PZO5>=0, 1, 0);
		    A5.Name = "A5";
		    FormulaData A10 = IF(PZO10>=0, 1, 0);
		    A10.Name = "A10";
		    FormulaData A15 = IF(PZO15>=0, 1, 0);
		    A15.Name = "A15";
		    FormulaData A20 = IF(PZO20>=0, 1, 0);
		    A20.Name = "A20";
		    FormulaData A25 = IF(PZO25>=0, 1, 0);
		    A25.Name = "A25";
		    FormulaData A30 = IF(PZO30>=0, 1, 0);
		    A30.Name = "A30";
		    FormulaData A35 = IF(PZO35>=0, 1, 0);
		    A35.Name = "A35";
		    FormulaData A40 = IF(PZO40>=0, 1, 0);
		    A40.Name = "A40";
		    FormulaData A45 = IF(PZO45>=0, 1, 0);
		    A45.Name = "A45";
		    FormulaData A50 = IF(PZO50>=0, 1, 0);
		    A50.Name = "A50";
		    // Total is a multiple of 10 from 0 to 100; for example, seven non-negative horizons
		    // give 70.
		    FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10;
		    Total.Name = "Total";
		    Total.SetAttrs("Width2,ColorBlack");
		    FormulaData TotalA = MA(Total,3);
		    TotalA.Name = "TotalA";
		    TotalA.SetAttrs("Width2,ColorRed");
		    // Totals of 40, 50 and 90 give a TotalA of 60 on the third bar, where Total sits above
		    // its average.
		    FormulaData Event = CROSSABOVE(Total, TotalA);
		    Event.Name = "Event";
		
		    Event.SetAttrs("ColorGreen");
		
		    return new FormulaPackage(new []{Event},"");
	    }

        public override string LongName
        {
            get { return @"Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
