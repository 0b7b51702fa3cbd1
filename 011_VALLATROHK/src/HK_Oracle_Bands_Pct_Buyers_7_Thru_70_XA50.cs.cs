/*
 * Builds the same ten-vote score over lengths of 7, 14, … 70 bars as the crossover variant. Here,
 * though, it signals bars where the score rises above a fixed level of 50 instead of above a
 * moving average. Price series flow through the per-bar ratio, the triple averaging, the 0/1 votes
 * and the scaled sum. The scaled sum then goes to the level test, and only that test's result is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_7_Thru_70_XA50 : FormulaBase
    {
        
		 
		public HK_Oracle_Bands_Pct_Buyers_7_Thru_70_XA50() : base()
		{
		
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
		
		// The provider is assigned before the expressions below read any price series.
		DataProvider = DP;
		// The ratio sits between 0 and 100 when open and close lie within the bar's range, and
		// zero-range bars get 50. After the 7-bar average and the two 2-bar averages, the vote is
		// 1 only when the result is strictly above 50.
		FormulaData AB5 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),7),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB5.Name = @"AB5";
FormulaData AB10 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),14),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB10.Name = @"AB10";
FormulaData AB15 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),21),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB15.Name = @"AB15";
FormulaData AB20 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),28),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB20.Name = @"AB20";
FormulaData AB25 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),35),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB25.Name = @"AB25";
FormulaData AB30 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),42),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB30.Name = @"AB30";
FormulaData AB35 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),49),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB35.Name = @"AB35";
FormulaData AB40 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),56),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB40.Name = @"AB40";
FormulaData AB45 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),63),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB45.Name = @"AB45";
FormulaData AB50 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW))/(HIGH - LOW)/((FormulaData)2)*(FormulaData)100),70),2),2)>(FormulaData)50),(FormulaData)1,(FormulaData)0) ; AB50.Name = @"AB50";
// The score is always a multiple of 10, so being above 50 means at least six of the ten votes are
// 1.
FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50)*(FormulaData)10 ; Total.Name = @"Total"; Total.SetAttrs("width2,ColorBlack");
FormulaData TotalA = MA(Total,3) ; TotalA.Name = @"TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Fires where Total goes from 50 or less to above 50. For example, a move from 50 to 60 means a
// sixth vote has turned on.
FormulaData Event = CROSSABOVE(Total,(FormulaData)50) ; Event.Name = @"Event"; Event.SetAttrs("ColorGreen");

		
		// The returned package holds only Event.
		return new FormulaPackage(new FormulaData[] { Event },"");

		}
		    public override string LongName { get { return "Event"; } }
    	    public override string Description { get { return ""; } }
    }
}
