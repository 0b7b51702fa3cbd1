/*
 * Scores trend breadth from ten percentage gaps between exponential averages of the close, with
 * periods from 3 to 60. It then emits one series marking where the score crosses below its own
 * 3-bar average, which is the downward counterpart of the crossing-above variant. DataProvider
 * must be set before any series is computed from CLOSE.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_PPO_v1_6_Thru_60_XBS: FormulaBase
	{
		public HK_Oracle_Bands_PPO_v1_6_Thru_60_XBS() : base(){}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Each gap is the shorter EMA minus the longer EMA, divided by the longer EMA, times
			// 100, using pairs that step by 6 bars from 3/6 to 54/60.
			FormulaData PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 6))/EMA(CLOSE, 6) * 100;
			PPO5.Name = "PPO5";
			FormulaData PPO10 = (EMA(CLOSE, 6) - EMA(CLOSE, 12))/EMA(CLOSE, 12) * 100;
			PPO10.Name = "PPO10";
			FormulaData PPO15 = (EMA(CLOSE, 12) - EMA(CLOSE, 18))/EMA(CLOSE, 18) * 100;
			PPO15.Name = "PPO15";
			FormulaData PPO20 = (EMA(CLOSE, 18) - EMA(CLOSE, 24))/EMA(CLOSE, 24) * 100;
			PPO20.Name = "PPO20";
			FormulaData PPO25 = (EMA(CLOSE, 24) - EMA(CLOSE, 30))/EMA(CLOSE, 30) * 100;
			PPO25.Name = "PPO25";
			FormulaData PPO30 = (EMA(CLOSE, 30) - EMA(CLOSE, 36))/EMA(CLOSE, 36) * 100;
			PPO30.Name = "PPO30";
			FormulaData PPO35 = (EMA(CLOSE, 36) - EMA(CLOSE, 42))/EMA(CLOSE, 42) * 100;
			PPO35.Name = "PPO35";
			FormulaData PPO40 = (EMA(CLOSE, 42) - EMA(CLOSE, 48))/EMA(CLOSE, 48) * 100;
			PPO40.Name = "PPO40";
			FormulaData PPO45 = (EMA(CLOSE, 48) - EMA(CLOSE, 54))/EMA(CLOSE, 54) * 100;
			PPO45.Name = "PPO45";
			FormulaData PPO50 = (EMA(CLOSE, 54) - EMA(CLOSE, 60))/EMA(CLOSE, 60) * 100;
			PPO50.Name = "PPO50";
			// A flag is 1 for a zero or positive gap and 0 otherwise.
			FormulaData A5 = IF(PPO5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(PPO10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(PPO15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(PPO20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(PPO25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(PPO30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(PPO35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(PPO40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(PPO45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(PPO50 >= 0, 1, 0);
			A50.Name = "A50";
			// Scaling by 10 maps the count of nonnegative gaps onto 0 to 100; for example, nine
			// gives 90.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Because the average includes the current bar, a sharp drop pulls Total below it at
			// once. Totals of 80, 80 and 50 average 70, leaving 50 underneath.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Total is compared with its own moving average, so the signal follows a falling score
			// rather than a fixed level.
			var Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			// Only this crossing series is packaged and returned.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
