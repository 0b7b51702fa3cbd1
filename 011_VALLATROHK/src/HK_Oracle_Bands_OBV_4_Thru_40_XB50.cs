using JalveVel.Edge;
using JalveVel.Edge.Scripting; //FormulaBase, FormulaPackage, FormulaData
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	//{====================================================================
	//HK_Oracle_Bands_OBV_4_Thru_40_XB50: {100-Point Direction Tester - HK v1.5}

	//WHAT: It calculates on-balance-volume (OBV). For each bar the value of OBV is

	//added to the previous OBV, if today's closing price is above yesterday's closing price;
	//subtracted from the previous OBV, if today's closing price is below yesterday's closing price;
	//OR just copies the previous OBV if today's closing price equals yesterday's closing price.

	//Next it calculates TEN separate Moving Average (MA) lines of the OBV values.
	//The period (n) for each Moving Average are 4, 8, 12, 16, 20, 24, 28, 32, 36 and 40 Days respectively.

	//Next it compares today's OBV value with each of these ten MA values.

	//If today's OBV is ABOVE the value of the n Day Moving Average (MA), it records the VALUE "1".
	//If today's OBV is BELOW the value of the n Day Moving Average (MA), it records the VALUE "0".
	//If today's OBV is EQUAL to the value of the n Day Moving Average (MA), it records the VALUE "1".

	//It then SUMS the VALUES of these ten Indicators, giving a value between "0" and "10".

	//This SUMMATION VALUE is then MULTIPLIED BY 10, to generate an "AXIS VALUE" - call it "Total".

	//The Indicator also SMOOTHS Total using a 3-day MOVING AVERAGE: each day's Total is added
	//to the two previous day's Totals and then Divided by 3 - call this value "TotalA".

	//EVENT: raised when Total crosses below the 50-Point of the 100-Point axis.

	//COLORS: Total is BLACK, "TotalA" is RED, Event is RED.
	//====================================================================
	//}

	[UserCategory("HK")]
	public class HK_Oracle_Bands_OBV_4_Thru_40_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_OBV_4_Thru_40_XB50() { }
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before anything else, because the CLOSE and VOL series below are read through
			// this provider.
			DataProvider = DP;

			//''''''''''''''''''''''''''''''''''''''INDICATOR BEGINS HERE'''''''''''''''''''''''''''''''''''''''''''''''''''''

			//On-balance-trading-volume widget.
			var OBV = SUM(IF(CLOSE > REF(CLOSE, 1),
				VOL,
				IF(CLOSE < REF(CLOSE, 1),
				-VOL,
				0)),
				0);
			// OBV is a running total over all bars so far: plus the day's volume on an up close,
			// minus it on a down close, unchanged on a flat close.
			OBV.Name = "OBV";
			OBV.SetAttrs("Width2");

			//First Moving-Average widget (of OBV).
			var M5 = MA(OBV, 4);
			// The names do not follow the periods. M5 is the 4-bar average, and each later M adds
			// 4 bars, so M50 is the 40-bar average.
			M5.Name = "M5";

			//Second Moving-Average widget (of OBV).
			var M10 = MA(OBV, 8);
			M10.Name = "M10";

			//Third Moving-Average widget (of OBV).
			var M15 = MA(OBV, 12);
			M15.Name = "M15";

			//Fourth Moving-Average widget (of OBV).
			var M20 = MA(OBV, 16);
			M20.Name = "M20";

			//Fifth Moving-Average widget (of OBV).
			var M25 = MA(OBV, 20);
			M25.Name = "M25";

			//Sixth Moving-Average widget (of OBV).
			var M30 = MA(OBV, 24);
			M30.Name = "M30";

			//Seventh Moving-Average widget (of OBV).
			var M35 = MA(OBV, 28);
			M35.Name = "M35";

			//Eighth Moving-Average widget (of OBV).
			var M40 = MA(OBV, 32);
			M40.Name = "M40";

			//Ninth Moving-Average widget (of OBV).
			var M45 = MA(OBV, 36);
			M45.Name = "M45";

			//Tenth Moving-Average widget (of OBV).
			var M50 = MA(OBV, 40);
			M50.Name = "M50";

			//First inequality widget.
			var A5 = IF(OBV >= M5, 1, 0);
			// The test uses >=, so an OBV exactly on its average scores 1. Each A is therefore 0
			// or 1.
			A5.Name = "A5";

			//Second inequality widget.
			var A10 = IF(OBV >= M10, 1, 0);
			A10.Name = "A10";

			//Third inequality widget.
			var A15 = IF(OBV >= M15, 1, 0);
			A15.Name = "A15";

			//Fourth inequality widget.
			var A20 = IF(OBV >= M20, 1, 0);
			A20.Name = "A20";

			//Fifth inequality widget.
			var A25 = IF(OBV >= M25, 1, 0);
			A25.Name = "A25";

			//Sixth inequality widget.
			var A30 = IF(OBV >= M30, 1, 0);
			A30.Name = "A30";

			//Seventh inequality widget.
			var A35 = IF(OBV >= M35, 1, 0);
			A35.Name = "A35";

			//Eighth inequality widget.
			var A40 = IF(OBV >= M40, 1, 0);
			A40.Name = "A40";

			//Nineth inequality widget.
			var A45 = IF(OBV >= M45, 1, 0);
			A45.Name = "A45";

			//Tenth inequality widget.
			var A50 = IF(OBV >= M50, 1, 0);
			A50.Name = "A50";

			//Summation widget of the A's.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			// The range is 0 to 100 in steps of 10. For example, 3 of the 10 A's at 1 gives 30.
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			//Averaging Summation widget.
			var TotalA = MA(Total, 3);
			// TotalA is computed and colored but plays no part in this event, which compares Total
			// with the fixed level 50.
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			//Event sensor.
			var Evnt = CROSSBELOW(Total, 50);
			// Raised when Total moves from 50 or above to below 50. Since Total moves in steps of
			// 10, that means dropping to 40 or less.
			Evnt.Name = "Event";
			Evnt.SetAttrs("ColorRed");

			//''''''''''''''''''''''''''''''''''''''''INDICATOR ENDS HERE'''''''''''''''''''''''''''''''''''''''''''''''''''''''

			return new FormulaPackage(new FormulaData[] { Evnt }, "");
		}

		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }
	}
}
