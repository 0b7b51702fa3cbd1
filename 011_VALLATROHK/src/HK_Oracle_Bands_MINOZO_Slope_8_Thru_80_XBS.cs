/*
 * Computes the same 0 to 100 slope score as the other 8 through 80 variant, from ten exponential
 * averages of the close with periods 8 to 80 and a sign flag on each one's two-bar ROR. It then
 * smooths the score with a 3-bar MA. The returned Event series tests Total crossing below its own
 * smoothed line TotalA, not a fixed level, so TotalA must be built before the crossing test.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_MINOZO_Slope_8_Thru_80_XBS : FormulaBase
	{
		#region Data Provider

		#endregion

		public HK_Oracle_Bands_MINOZO_Slope_8_Thru_80_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base class before any series below is built from it.
			DataProvider = DP;

			// EMA5 here is an 8-period average; the name suffixes step by 5 while the periods step
			// by 8, up to 80.
			var EMA5 = EMA(C, 8);
			EMA5.Name = "EMA5";
			var SLOPE5 = ROR(EMA5, 2);
			SLOPE5.Name = "SLOPE5";

			var EMA10 = EMA(C, 16);
			EMA10.Name = "EMA10";
			var SLOPE10 = ROR(EMA10, 2);
			SLOPE10.Name = "SLOPE10";

			var EMA15 = EMA(C, 24);
			EMA15.Name = "EMA15";
			var SLOPE15 = ROR(EMA15, 2);
			SLOPE15.Name = "SLOPE15";

			var EMA20 = EMA(C, 32);
			EMA20.Name = "EMA20";
			var SLOPE20 = ROR(EMA20, 2);
			SLOPE20.Name = "SLOPE20";

			var EMA25 = EMA(C, 40);
			EMA25.Name = "EMA25";
			var SLOPE25 = ROR(EMA25, 2);
			SLOPE25.Name = "SLOPE25";

			var EMA30 = EMA(C, 48);
			EMA30.Name = "EMA30";
			var SLOPE30 = ROR(EMA30, 2);
			SLOPE30.Name = "SLOPE30";

			var EMA35 = EMA(C, 56);
			EMA35.Name = "EMA35";
			var SLOPE35 = ROR(EMA35, 2);
			SLOPE35.Name = "SLOPE35";

			var EMA40 = EMA(C, 64);
			EMA40.Name = "EMA40";
			var SLOPE40 = ROR(EMA40, 2);
			SLOPE40.Name = "SLOPE40";

			var EMA45 = EMA(C, 72);
			EMA45.Name = "EMA45";
			var SLOPE45 = ROR(EMA45, 2);
			SLOPE45.Name = "SLOPE45";

			var EMA50 = EMA(C, 80);
			EMA50.Name = "EMA50";
			var SLOPE50 = ROR(EMA50, 2);
			SLOPE50.Name = "SLOPE50";

			// IF maps each slope to 1 where it is zero or above, and to 0 otherwise.
			FormulaData A5 = IF(SLOPE5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(SLOPE10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(SLOPE15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(SLOPE20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(SLOPE25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(SLOPE30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(SLOPE35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(SLOPE40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(SLOPE45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(SLOPE50 >= 0, 1, 0);
			A50.Name = "A50";

			// Ten flags times 10 keep Total between 0 and 100; for example, seven rising averages
			// give 70.
			FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");

			// A three-bar average of Total, so values of 70, 60 and 50 give 60; unlike Total, it
			// need not be a multiple of 10.
			FormulaData totalA = MA(total, 3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");


			// Both sides change from bar to bar, so an event can occur at any score level, not
			// only around 50.
			FormulaData Event = CROSSBELOW(total, totalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			// Event is the sole output series.
			return new FormulaPackage(new FormulaData[] { Event }, "");		
		}

		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
