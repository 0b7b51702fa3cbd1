/*
 * Scores each bar by where its open and close sit inside its range, smooths that score over ten
 * lookbacks, and counts how many stay above 50. Each AB series averages the per-bar score over its
 * lookback, then applies two further 2-bar averages, and becomes 1 when the result is strictly
 * above 50, else 0. Total turns the ten flags into a 0 to 100 reading, and Run returns only the
 * Event series for Total crossing below 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{ [UserCategory("HK")]

	public class HK_Oracle_Bands_Pct_Buyers_7_Thru_70_XB50: FormulaBase {

		public HK_Oracle_Bands_Pct_Buyers_7_Thru_70_XB50()
        {
		}


		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {			
			DataProvider = DP;
			// Per-bar score is ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100; e.g. O=10,H=12,L=9,C=11
			// gives (2+2)/3/2*100 ≈ 66.7. A bar with HIGH equal to LOW counts as 50.
			FormulaData AB5 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),7),2)),2)) > 50,1,0); AB5.Name="AB5";
			// The lookbacks step by 7 bars, from 7 in AB5 to 70 in AB50. An average of exactly 50
			// yields 0, as does a run of flat bars scored 50.
			FormulaData AB10 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),14),2)),2)) > 50,1,0); AB10.Name="AB10";
			FormulaData AB15 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),21),2)),2)) > 50,1,0); AB15.Name="AB15";
			FormulaData AB20 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),28),2)),2)) > 50,1,0); AB20.Name="AB20";
			FormulaData AB25 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),35),2)),2)) > 50,1,0); AB25.Name="AB25";
			FormulaData AB30 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),42),2)),2)) > 50,1,0); AB30.Name="AB30";
			FormulaData AB35 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),49),2)),2)) > 50,1,0); AB35.Name="AB35";
			FormulaData AB40 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),56),2)),2)) > 50,1,0); AB40.Name="AB40";
			FormulaData AB45 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),63),2)),2)) > 50,1,0); AB45.Name="AB45";
			FormulaData AB50 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),70),2)),2)) > 50,1,0); AB50.Name="AB50";
			// Each set flag adds 10, so Total moves in steps of 10 from 0 to 100. For example, six
			// flags set give 60, and a drop to four gives 40, which carries Total below 50.
			FormulaData Total = ((AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50)) * 10; Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Total must fall to 40 or lower to sit under 50, since five flags give exactly 50.
			FormulaData Event = CROSSBELOW(Total,50); Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			return new FormulaPackage(Event);
            
        }
	
		// Code window properties
		public override string LongName          { get {  return @"Event";     } }
		public override string Description       { get { return @""; } }

	}
}
