/*
 * Scores range volatility over ten periods from 10 to 100 bars and emits the bars where that score
 * rises above 50. For each period p, the p-bar EMA of high minus low is compared as a percent
 * change with its own value p bars back. A nonnegative change counts 1 and a drop counts 0. The
 * ten flags times 10 give a 0–100 score, so a score above 50 means at least six periods show
 * volatility not falling.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_10_Thru_100_XA50 : FormulaBase
	{
		/// <summary>
		/// No parameters are registered, and every period is fixed in Run.
		/// </summary>
		public HK_Oracle_Bands_Chaikin_Volatility_10_Thru_100_XA50()
		{
		}
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData EC5 = EMA(HIGH-LOW, 10); EC5.Name = "EC5";
			// The lookback equals the EMA period. For example, EC5 at 2.2 against 2.0 ten bars
			// earlier gives (0.2/2.0)*100 = 10.
			FormulaData CV5 = (EC5-REF(EC5,10))/REF(EC5,10)*100; CV5.Name = "CV5";
			FormulaData EC10 = EMA(HIGH-LOW, 20); EC10.Name = "EC10";
			FormulaData CV10 = (EC10-REF(EC10,20))/REF(EC10,20)*100; CV10.Name = "CV10";
			FormulaData EC15 = EMA(HIGH-LOW, 30); EC15.Name = "EC15";
			FormulaData CV15 = (EC15-REF(EC15,30))/REF(EC15,30)*100; CV15.Name = "CV15";
			FormulaData EC20 = EMA(HIGH-LOW, 40); EC20.Name = "EC20";
			FormulaData CV20 = (EC20-REF(EC20,40))/REF(EC20,40)*100; CV20.Name = "CV20";
			FormulaData EC25 = EMA(HIGH-LOW,50); EC25.Name = "EC25";
			FormulaData CV25 = (EC25-REF(EC25,50))/REF(EC25,50)*100; CV25.Name = "CV25";
			FormulaData EC30 = EMA(HIGH-LOW, 60); EC30.Name = "EC30";
			FormulaData CV30 = (EC30-REF(EC30,60))/REF(EC30,60)*100; CV30.Name = "CV30";
			FormulaData EC35 = EMA(HIGH-LOW, 70); EC35.Name = "EC35";
			FormulaData CV35 = (EC35-REF(EC35,70))/REF(EC35,70)*100; CV35.Name = "CV35";
			FormulaData EC40 = EMA(HIGH-LOW, 80); EC40.Name = "EC40";
			FormulaData CV40 = (EC40-REF(EC40,80))/REF(EC40,80)*100; CV40.Name = "CV40";
			FormulaData EC45 = EMA(HIGH-LOW, 90); EC45.Name = "EC45";
			FormulaData CV45 = (EC45-REF(EC45,90))/REF(EC45,90)*100; CV45.Name = "CV45";
			FormulaData EC50 = EMA(HIGH-LOW,100); EC50.Name = "EC50";
			FormulaData CV50 = (EC50-REF(EC50,100))/REF(EC50,100)*100; CV50.Name = "CV50";

			// Unchanged volatility (a 0 percent change) counts as 1.
			FormulaData A5 = IF(CV5 >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(CV10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(CV15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(CV20 >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(CV25 >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(CV30 >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(CV35 >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(CV40 >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(CV45 >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(CV50 >= 0, 1, 0); A50.Name = "A50";

			FormulaData Total = (A5 +A10 +A15 +A20 +A25 +A30 +A35 +A40 +A45 +A50)*10; Total.Name = "Total";Total.SetAttrs ("Width2,ColorBlack");
			// TotalA is built and styled, but the returned Event compares Total only with the
			// constant 50.
			FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA";TotalA.SetAttrs ("Width2,ColorRed");
			FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event";Event.SetAttrs ("width2,colorGreen");
			
			// Only Event is packaged, and LongName reports the same name.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		
		override public string LongName
		{
			get{
				return "Event";
			}
		}
		
		override public string Description
		{
			get{
				return "";
			}
		}
	}
}
