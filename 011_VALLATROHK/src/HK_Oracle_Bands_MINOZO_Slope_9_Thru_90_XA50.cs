/*
 * Scores agreement in direction across ten exponential averages of the close, with periods 9
 * through 90 in steps of 9, and returns one event series for Total crossing above 50. The sign of
 * each average's two-bar ROR becomes a 1 or 0 flag, and the flags are summed and scaled to 0 to
 * 100. Alongside the score, Run builds eleven evenly spaced constant levels from 100 down to 0 and
 * a 3-bar average of Total. Run returns the Event series alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_MINOZO_Slope_9_Thru_90_XA50 : FormulaBase
	{
		#region Data Provider

		#endregion

		public HK_Oracle_Bands_MINOZO_Slope_9_Thru_90_XA50()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base class before any series below is built from it.
			DataProvider = DP;

			// The name suffixes do not match the periods: EMA5 is 9 periods and EMA50 is 90, with
			// each step adding 9.
			var EMA5 = EMA(C, 9);
			EMA5.Name = "EMA5";
			var SLOPE5 = ROR(EMA5, 2);
			SLOPE5.Name = "SLOPE5";

			var EMA10 = EMA(C, 18);
			EMA10.Name = "EMA10";
			var SLOPE10 = ROR(EMA10, 2);
			SLOPE10.Name = "SLOPE10";

			var EMA15 = EMA(C, 27);
			EMA15.Name = "EMA15";
			var SLOPE15 = ROR(EMA15, 2);
			SLOPE15.Name = "SLOPE15";

			var EMA20 = EMA(C, 36);
			EMA20.Name = "EMA20";
			var SLOPE20 = ROR(EMA20, 2);
			SLOPE20.Name = "SLOPE20";

			var EMA25 = EMA(C, 45);
			EMA25.Name = "EMA25";
			var SLOPE25 = ROR(EMA25, 2);
			SLOPE25.Name = "SLOPE25";

			var EMA30 = EMA(C, 54);
			EMA30.Name = "EMA30";
			var SLOPE30 = ROR(EMA30, 2);
			SLOPE30.Name = "SLOPE30";

			var EMA35 = EMA(C, 63);
			EMA35.Name = "EMA35";
			var SLOPE35 = ROR(EMA35, 2);
			SLOPE35.Name = "SLOPE35";

			var EMA40 = EMA(C, 72);
			EMA40.Name = "EMA40";
			var SLOPE40 = ROR(EMA40, 2);
			SLOPE40.Name = "SLOPE40";

			var EMA45 = EMA(C, 81);
			EMA45.Name = "EMA45";
			var SLOPE45 = ROR(EMA45, 2);
			SLOPE45.Name = "SLOPE45";

			var EMA50 = EMA(C, 90);
			EMA50.Name = "EMA50";
			var SLOPE50 = ROR(EMA50, 2);
			SLOPE50.Name = "SLOPE50";

			// These constants define the band grid, splitting the range from 0 to 110 into 11
			// equal steps.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";

			// (110 - 0) / 11 gives a band width of 10.
			var bandWidth = (highest - lowest) / width; bandWidth.Name = "BandWidth";

			// Each band sits one width below the one before, so band1 is 100, band6 is 50 and
			// band11 reaches 0, matching every value Total can take.
			var band1 = (highest - bandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = (band1 - bandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = (band2 - bandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = (band3 - bandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = (band4 - bandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = (band5 - bandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = (band6 - bandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = (band7 - bandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = (band8 - bandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = (band9 - bandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = (band10 - bandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			// A zero slope counts as rising and yields 1.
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

			// Total is always a multiple of 10 from 0 to 100; for example, five non-negative
			// slopes give 50, so Total always lands on one of the band levels.
			FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");

			FormulaData totalA = MA(total, 3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");


			// Fires on an upward cross of the fixed level 50, which is the value of band6.
			FormulaData Event = CROSSABOVE(total, 50);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorGreen");

			// Event is the only series returned.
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
