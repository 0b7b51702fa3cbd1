/*
 * Scores how many of ten horizons show a non-falling bar range and flags when that score crosses
 * its own short average. For each period from 11 to 110 in steps of 11, an EMA of HIGH-LOW is
 * compared with its own value that many bars back as a percent change. Each change becomes a 0/1
 * flag, and the ten flags are summed and scaled into a 0–100 score named Total. Total is smoothed
 * over 3 bars into TotalA, and only Event, from CROSSABOVE(Total, TotalA), is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_11_Thru_110_LANDANIX:FormulaBase
	{
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// DataProvider must be set first because HIGH, LOW and every series call below draw on
			// it.
			DataProvider = DP;
			FormulaData EC5=EMA(HIGH-LOW,11); EC5.Name="EC5";
			// Worked example: EC5 at 2.2 now and 2.0 eleven bars back gives ((2.2-2.0)/2.0)*100 =
			// 10.
			FormulaData CV5=((EC5-REF(EC5,11))/REF(EC5,11))*100; CV5.Name="CV5";
			
			FormulaData EC10=EMA(HIGH-LOW,22); EC10.Name="EC10";
			FormulaData CV10=((EC10-REF(EC10,22))/REF(EC10,22))*100; CV10.Name="CV10";
			
			FormulaData EC15=EMA(HIGH-LOW,33); EC15.Name="EC15";
			FormulaData CV15=((EC15-REF(EC15,33))/REF(EC15,33))*100; CV15.Name="CV15";
			
			FormulaData EC20=EMA(HIGH-LOW,44); EC20.Name="EC20";
			FormulaData CV20=((EC20-REF(EC20,44))/REF(EC20,44))*100; CV20.Name="CV20";
									
			FormulaData EC25=EMA(HIGH-LOW,55); EC25.Name="EC25";
			FormulaData CV25=((EC25-REF(EC25,55))/REF(EC25,55))*100; CV25.Name="CV25";
			
			FormulaData EC30=EMA(HIGH-LOW,66); EC30.Name="EC30";
			FormulaData CV30=((EC30-REF(EC30,66))/REF(EC30,66))*100; CV30.Name="CV30";
			
			FormulaData EC35=EMA(HIGH-LOW,77); EC35.Name="EC35";
			FormulaData CV35=((EC35-REF(EC35,77))/REF(EC35,77))*100; CV35.Name="CV35";
			
			FormulaData EC40=EMA(HIGH-LOW,88); EC40.Name="EC40";
			FormulaData CV40=((EC40-REF(EC40,88))/REF(EC40,88))*100; CV40.Name="CV40";
			
			FormulaData EC45=EMA(HIGH-LOW,99); EC45.Name="EC45";
			FormulaData CV45=((EC45-REF(EC45,99))/REF(EC45,99))*100; CV45.Name="CV45";
			
			FormulaData EC50=EMA(HIGH-LOW,110); EC50.Name="EC50";
			FormulaData CV50=((EC50-REF(EC50,110))/REF(EC50,110))*100; CV50.Name="CV50";
			
			
			// With >=, a flat average (CV exactly 0) scores 1, the same as a rising one.
			FormulaData A5=IF(CV5>=0,1,0); A5.Name="A5";
			FormulaData A10=IF(CV10>=0,1,0); A10.Name="A10";
			FormulaData A15=IF(CV15>=0,1,0); A15.Name="A15";
			FormulaData A20=IF(CV20>=0,1,0); A20.Name="A20";
			FormulaData A25=IF(CV25>=0,1,0); A25.Name="A25";
			FormulaData A30=IF(CV30>=0,1,0); A30.Name="A30";
			FormulaData A35=IF(CV35>=0,1,0); A35.Name="A35";
			FormulaData A40=IF(CV40>=0,1,0); A40.Name="A40";
			FormulaData A45=IF(CV45>=0,1,0); A45.Name="A45";
			FormulaData A50=IF(CV50>=0,1,0); A50.Name="A50";
			
			// Each flag weighs 10, so seven non-falling horizons give 70, and Total moves only in
			// steps of 10.
			FormulaData Total= (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA=MA(Total,3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
			
			FormulaData Event=CROSSABOVE(Total,TotalA); Event.Name="Event"; Event.SetAttrs("width2,colorGreen"); 
			// Total and TotalA feed Event but are not in the returned array.
			return new FormulaPackage(new FormulaData[]{Event},"");
		}
		
		public override string LongName => "Event";

		public override string Description => "";

	}
	
}
