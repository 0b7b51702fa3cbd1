/*
 * Builds the same ten-flag count as the 7-to-70 formula beside it, from per-bar scores averaged
 * over 7 to 70 bars in steps of 7 and then twice more over 2 bars. Each flag is 1 when its result
 * is above 50. Total sums the flags times 10, TotalA averages Total over 3 bars, and Run returns
 * the crossings of Total below TotalA rather than below a fixed level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{ [UserCategory("HK")]

	public class HK_Oracle_Bands_Pct_Buyers_7_Thru_70_XBS: FormulaBase {

		public HK_Oracle_Bands_Pct_Buyers_7_Thru_70_XBS()
        {
		}


		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {			
			DataProvider = DP;
			// A bar that opens at its high and closes at its low scores 0. For example, O=12,
			// H=12, L=10, C=10 gives (0+0)/2/2*100 = 0. Flat bars score 50, which never counts as
			// above 50.
			FormulaData AB5 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),7),2)),2)) > 50,1,0); AB5.Name="AB5";
			FormulaData AB10 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),14),2)),2)) > 50,1,0); AB10.Name="AB10";
			FormulaData AB15 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),21),2)),2)) > 50,1,0); AB15.Name="AB15";
			FormulaData AB20 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),28),2)),2)) > 50,1,0); AB20.Name="AB20";
			FormulaData AB25 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),35),2)),2)) > 50,1,0); AB25.Name="AB25";
			FormulaData AB30 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),42),2)),2)) > 50,1,0); AB30.Name="AB30";
			FormulaData AB35 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),49),2)),2)) > 50,1,0); AB35.Name="AB35";
			FormulaData AB40 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),56),2)),2)) > 50,1,0); AB40.Name="AB40";
			FormulaData AB45 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),63),2)),2)) > 50,1,0); AB45.Name="AB45";
			FormulaData AB50 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),70),2)),2)) > 50,1,0); AB50.Name="AB50";
			FormulaData Total = ((AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50)) * 10; Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			// With Total at 70 for two bars and then 50, TotalA is (70+70+50)/3 ≈ 63.3, so Total
			// sits below its own average.
			FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The reference line moves with Total, so a drop from 100 to 90 can signal here, which
			// the fixed-50 variant would not.
			FormulaData Event = CROSSBELOW(Total,TotalA); Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			return new FormulaPackage(Event);
            
        }
	
		// Code window properties
		public override string LongName          { get {  return @"Event";     } }
		public override string Description       { get { return @""; } }

	}
}
