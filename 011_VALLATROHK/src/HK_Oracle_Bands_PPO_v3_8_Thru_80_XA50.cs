/*
 * Computes the same ten EMA-based percentage-oscillator lines on the closing price, each with its
 * own EMA signal line. Each line gives a 0/1 vote for being at or above its signal. The summed
 * votes form a 0–100 Total. The returned event is Total crossing the fixed level 50, which is half
 * the scale.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v3_8_Thru_80_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_PPO_v3_8_Thru_80_XA50() { }
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Percent gap between the 8- and 16-bar EMAs over the slower one; EMA8 = 99 and EMA16
			// = 100 give −1. The later pairs step both lengths up by 8 bars.
			FormulaData PPO5 = ((EMA(CLOSE, 8) - EMA(CLOSE, 16)) / EMA(CLOSE, 16) * 100);
			PPO5.Name = "PPO5";

			// Signal length starts at 4 here, then grows by 8 per line up to 72.
			FormulaData M5 = EMA(PPO5, 4);
			M5.Name = "M5";

			FormulaData PPO10 = ((EMA(CLOSE, 16) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100);
			PPO10.Name = "PPO10";

			FormulaData M10 = EMA(PPO10, 8);
			M10.Name = "M10";

			FormulaData PPO15 = ((EMA(CLOSE, 24) - EMA(CLOSE, 32)) / EMA(CLOSE, 32) * 100);
			PPO15.Name = "PPO15";

			FormulaData M15 = EMA(PPO15, 16);
			M15.Name = "M15";

			FormulaData PPO20 = ((EMA(CLOSE, 32) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100);
			PPO20.Name = "PPO20";

			FormulaData M20 = EMA(PPO20, 24);
			M20.Name = "M20";

			FormulaData PPO25 = ((EMA(CLOSE, 40) - EMA(CLOSE, 48)) / EMA(CLOSE, 48) * 100);
			PPO25.Name = "PPO25";

			FormulaData M25 = EMA(PPO25, 32);
			M25.Name = "M25";

			FormulaData PPO30 = ((EMA(CLOSE, 48) - EMA(CLOSE, 56)) / EMA(CLOSE, 56) * 100);
			PPO30.Name = "PPO30";

			FormulaData M30 = EMA(PPO30, 40);
			M30.Name = "M30";

			FormulaData PPO35 = ((EMA(CLOSE, 56) - EMA(CLOSE, 64)) / EMA(CLOSE, 64) * 100);
			PPO35.Name = "PPO35";

			FormulaData M35 = EMA(PPO35, 48);
			M35.Name = "M35";

			FormulaData PPO40 = ((EMA(CLOSE, 64) - EMA(CLOSE, 72)) / EMA(CLOSE, 72) * 100);
			PPO40.Name = "PPO40";

			FormulaData M40 = EMA(PPO40, 56);
			M40.Name = "M40";

			FormulaData PPO45 = ((EMA(CLOSE, 72) - EMA(CLOSE, 80)) / EMA(CLOSE, 80) * 100);
			PPO45.Name = "PPO45";

			FormulaData M45 = EMA(PPO45, 64);
			M45.Name = "M45";

			FormulaData PPO50 = ((EMA(CLOSE, 80) - EMA(CLOSE, 88)) / EMA(CLOSE, 88) * 100);
			PPO50.Name = "PPO50";

			FormulaData M50 = EMA(PPO50, 72);
			M50.Name = "M50";

			// Using >= makes a line exactly on its signal vote 1.
			FormulaData A5 = IF(PPO5 >= M5, 1, 0);
			A5.Name = "A5";

			FormulaData A10 = IF(PPO10 >= M10, 1, 0);
			A10.Name = "A10";

			FormulaData A15 = IF(PPO15 >= M15, 1, 0);
			A15.Name = "A15";

			FormulaData A20 = IF(PPO20 >= M20, 1, 0);
			A20.Name = "A20";

			FormulaData A25 = IF(PPO25 >= M25, 1, 0);
			A25.Name = "A25";

			FormulaData A30 = IF(PPO30 >= M30, 1, 0);
			A30.Name = "A30";

			FormulaData A35 = IF(PPO35 >= M35, 1, 0);
			A35.Name = "A35";

			FormulaData A40 = IF(PPO40 >= M40, 1, 0);
			A40.Name = "A40";

			FormulaData A45 = IF(PPO45 >= M45, 1, 0);
			A45.Name = "A45";

			FormulaData A50 = IF(PPO50 >= M50, 1, 0);
			A50.Name = "A50";

			// Ten votes scaled by 10 give a 0–100 range; four up-votes give 40 and six give 60.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// On this scale, 50 equals five of the ten lines at or above their signals. The
			// crossing is therefore a move from fewer than half agreeing to at least half.
			FormulaData Event = CROSSABOVE(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			// Only Event is returned.
			FormulaData[] Result = { Event };
			return new FormulaPackage(Result, "");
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
