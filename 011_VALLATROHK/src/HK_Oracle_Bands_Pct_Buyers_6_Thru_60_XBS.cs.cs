/*
 * Scores each bar from 0 to 100 by counting how many of ten smoothed buying-pressure series sit
 * above 50. The series use averaging lengths of 6, 12, … 60 bars. The method then marks bars where
 * that score crosses below its own 3-bar average. Run builds each series from the ones before it,
 * and only the crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_6_Thru_60_XBS : FormulaBase
    {
        
		 
		public HK_Oracle_Bands_Pct_Buyers_6_Thru_60_XBS() : base()
		{
		
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
		
		// The provider is assigned before any of the price series below are read.
		DataProvider = DP;
		// The per-bar ratio adds the rise from open to high to the rise from low to close, divides
		// by the range, halves it and scales it to a percent. With H=10, L=8, O=9 and C=9.5 this
		// gives (1+1.5)/2/2*100 = 62.5. Bars with no range get 50 so nothing is divided by zero.
		// The ratio is averaged over 6 bars and then twice over 2 bars. The vote is 1 only when
		// the result is strictly above 50.
		FormulaData AB5 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),6),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB5.Name = @"AB5";
FormulaData AB10 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),12),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB10.Name = @"AB10";
FormulaData AB15 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),18),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB15.Name = @"AB15";
FormulaData AB20 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),24),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB20.Name = @"AB20";
FormulaData AB25 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),30),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB25.Name = @"AB25";
FormulaData AB30 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),36),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB30.Name = @"AB30";
FormulaData AB35 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),42),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB35.Name = @"AB35";
FormulaData AB40 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),48),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB40.Name = @"AB40";
FormulaData AB45 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),54),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB45.Name = @"AB45";
FormulaData AB50 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),60),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB50.Name = @"AB50";
// Ten 0/1 votes times 10 give a score from 0 to 100 in steps of 10, so seven votes give 70.
FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50)*(FormulaData)10 ; Total.Name = @"Total"; Total.SetAttrs("width2,ColorBlack");
FormulaData TotalA = MA(Total,3) ; TotalA.Name = @"TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Only this series is packaged, so Total and TotalA feed into it but are not returned.
FormulaData Event = CROSSBELOW(Total,TotalA) ; Event.Name = @"Event"; Event.SetAttrs("ColorRed");

		
		return new FormulaPackage(new FormulaData[] { Event },"");

		}
		    public override string LongName { get { return "Event"; } }
    	    public override string Description { get { return ""; } }
    }
}
