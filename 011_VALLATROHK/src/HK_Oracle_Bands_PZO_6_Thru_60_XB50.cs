/*
 * Builds the same ten-horizon vote as its siblings, but raises Event when the scaled count falls
 * through the fixed level 50 rather than through its moving average. Each close is signed by
 * whether it rose from the prior bar. The signed and plain closes are smoothed with EMAs of
 * periods 6 to 60, and the sign of each ratio gives a 1-or-0 vote. The votes are summed and
 * multiplied by 10. Only Event is returned, so Total and TotalA serve as intermediate series here.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_6_Thru_60_XB50 : FormulaBase 
    {
	    public HK_Oracle_Bands_PZO_6_Thru_60_XB50() {}
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
		    DataProvider = DP;


		    // Equal consecutive closes give -C, so flat bars weigh against the vote.
		    FormulaData R = IF(C>REF(C,1),C,-C);
		    R.Name = "R";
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
		
		    // A ratio of exactly zero still votes 1, so a perfectly balanced horizon counts as
		    // non-negative.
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
		    // Total moves in steps of 10, so a value below 50 means at most four of the ten
		    // horizons are non-negative.
		    FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10;
		    Total.Name = "Total";
		    Total.SetAttrs("Width2,ColorBlack");
		    FormulaData TotalA = MA(Total,3);
		    TotalA.Name = "TotalA";
		    TotalA.SetAttrs("Width2,ColorRed");
		    // Total reaching exactly 50 is not below the level; a move from 60 to 40 is needed to
		    // cross it, which is a net loss of two votes.
		    FormulaData Event = CROSSBELOW(Total, 50);
		    Event.Name = "Event";
		
		    Event.SetAttrs("ColorRed");
		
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
