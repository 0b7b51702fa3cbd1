/*
 * Computes the same ten-flag count as the 7-to-70 formulas, but with lookbacks of 8 to 80 bars in
 * steps of 8, and signals the opposite side. Each flag is 1 when the per-bar score, averaged over
 * its lookback and then twice over 2 bars, is strictly above 50. Run returns the Event series for
 * Total crossing above 50, drawn in green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{ [UserCategory("HK")]

	public class HK_Oracle_Bands_Pct_Buyers_8_Thru_80_XA50: FormulaBase {

		public HK_Oracle_Bands_Pct_Buyers_8_Thru_80_XA50()
        {
		}


		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {			
			DataProvider = DP;
			FormulaData AB5 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),8),2)),2)) > 50,1,0); AB5.Name="AB5";
			FormulaData AB10 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),16),2)),2)) > 50,1,0); AB10.Name="AB10";
			FormulaData AB15 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),24),2)),2)) > 50,1,0); AB15.Name="AB15";
			FormulaData AB20 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),32),2)),2)) > 50,1,0); AB20.Name="AB20";
			FormulaData AB25 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),40),2)),2)) > 50,1,0); AB25.Name="AB25";
			FormulaData AB30 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),48),2)),2)) > 50,1,0); AB30.Name="AB30";
			FormulaData AB35 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),56),2)),2)) > 50,1,0); AB35.Name="AB35";
			FormulaData AB40 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),64),2)),2)) > 50,1,0); AB40.Name="AB40";
			FormulaData AB45 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),72),2)),2)) > 50,1,0); AB45.Name="AB45";
			FormulaData AB50 = IF((MA((MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100),80),2)),2)) > 50,1,0); AB50.Name="AB50";
			// Total counts set flags in tens, from 0 to 100. For example, flags on AB5 through
			// AB25 only give exactly 50.
			FormulaData Total = ((AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50)) * 10; Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Rising above 50 needs at least six of the ten flags set, since five give exactly 50
			// and the next step is 60.
			FormulaData Event = CROSSABOVE(Total,50); Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			return new FormulaPackage(Event);
            
        }
	
		// Code window properties
		public override string LongName          { get {  return @"Event";     } }
		public override string Description       { get { return @""; } }

	}
}
