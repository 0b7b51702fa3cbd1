/*
 * Scores trend breadth from ten percentage gaps between exponential averages of the close, with
 * periods from 3 to 60. It then emits one series that marks where the score crosses below the
 * fixed level 50, meaning fewer than half the gaps stay nonnegative. DataProvider must be assigned
 * before any series is read.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_PPO_v1_6_Thru_60_XB50: FormulaBase
	{
		public HK_Oracle_Bands_PPO_v1_6_Thru_60_XB50() : base(){}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Each gap is the shorter EMA minus the longer EMA, divided by the longer EMA, times
			// 100, over pairs 3/6, 6/12 through 54/60. For example, 99 against 100 gives -1.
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
			// A gap of exactly zero still sets its flag to 1, so flat pairs count toward the
			// score.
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
			// Total ranges from 0 to 100 in steps of 10; six nonnegative gaps give 60 and four
			// give 40.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The threshold is the constant 50, not the 3-bar average built above. A fall from 60
			// to 40, which is six gaps down to four, passes it; Total can never equal 50 exactly.
			var Event = CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			// The package carries only the crossing series; the intermediate series are not
			// returned.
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
