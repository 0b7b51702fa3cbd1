/*
 * Computes the same 0–100 range-volatility score as its sibling files, from ten range averages
 * (periods 10 to 100) whose percent change over their own period is turned into 0/1 flags and
 * summed. Unlike the siblings, the returned event compares the score with a fixed level of 50
 * rather than with its 3-bar average, so the smoothed line plays no part in the output.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK;

[JalveVel.Edge.UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_Chaikin_Volatility_10_Thru_100_XB50 : FormulaBase
{
	public HK_Oracle_Bands_Chaikin_Volatility_10_Thru_100_XB50()
	{
	}

	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		DataProvider = DP;
		// Range average over 10 bars; the name suffix is half the period, and the same pattern
		// repeats up to EC50 with 100 bars.
		var ec5 = EMA(HIGH - LOW, 10.0);
		ec5.Name = "EC5";
		// The divisor is the average one period back, so the change is relative to the older
		// value.
		var cv5 = ((ec5 - REF(ec5, 10.0)) / REF(ec5, 10.0)) * 100.0;
		cv5.Name = "CV5";
		var ec10 = EMA(HIGH - LOW, 20.0);
		ec10.Name = "EC10";
		var cv10 = ((ec10 - REF(ec10, 20.0)) / REF(ec10, 20.0)) * 100.0;
		cv10.Name = "CV10";
		var ec15 = EMA(HIGH - LOW, 30.0);
		ec15.Name = "EC15";
		var cv15 = ((ec15 - REF(ec15, 30.0)) / REF(ec15, 30.0)) * 100.0;
		cv15.Name = "CV15";
		var ec20 = EMA(HIGH - LOW, 40.0);
		ec20.Name = "EC20";
		var cv20 = ((ec20 - REF(ec20, 40.0)) / REF(ec20, 40.0)) * 100.0;
		cv20.Name = "CV20";
		var ec25 = EMA(HIGH - LOW, 50.0);
		ec25.Name = "EC25";
		var cv25 = ((ec25 - REF(ec25, 50.0)) / REF(ec25, 50.0)) * 100.0;
		cv25.Name = "CV25";
		var ec30 = EMA(HIGH - LOW, 60.0);
		ec30.Name = "EC30";
		var cv30 = ((ec30 - REF(ec30, 60.0)) / REF(ec30, 60.0)) * 100.0;
		cv30.Name = "CV30";
		var ec35 = EMA(HIGH - LOW, 70.0);
		ec35.Name = "EC35";
		var cv35 = ((ec35 - REF(ec35, 70.0)) / REF(ec35, 70.0)) * 100.0;
		cv35.Name = "CV35";
		var ec40 = EMA(HIGH - LOW, 80.0);
		ec40.Name = "EC40";
		var cv40 = ((ec40 - REF(ec40, 80.0)) / REF(ec40, 80.0)) * 100.0;
		cv40.Name = "CV40";
		var ec45 = EMA(HIGH - LOW, 90.0);
		ec45.Name = "EC45";
		var cv45 = ((ec45 - REF(ec45, 90.0)) / REF(ec45, 90.0)) * 100.0;
		cv45.Name = "CV45";
		var ec50 = EMA(HIGH - LOW, 100.0);
		ec50.Name = "EC50";
		var cv50 = ((ec50 - REF(ec50, 100.0)) / REF(ec50, 100.0)) * 100.0;
		cv50.Name = "CV50";
		// Scores 1 for a change of zero or more and 0 for a fall.
		var a5 = IF(cv5 >= 0.0, 1.0, 0.0);
		a5.Name = "A5";
		var a10 = IF(cv10 >= 0.0, 1.0, 0.0);
		a10.Name = "A10";
		var a15 = IF(cv15 >= 0.0, 1.0, 0.0);
		a15.Name = "A15";
		var a20 = IF(cv20 >= 0.0, 1.0, 0.0);
		a20.Name = "A20";
		var a25 = IF(cv25 >= 0.0, 1.0, 0.0);
		a25.Name = "A25";
		var a30 = IF(cv30 >= 0.0, 1.0, 0.0);
		a30.Name = "A30";
		var a35 = IF(cv35 >= 0.0, 1.0, 0.0);
		a35.Name = "A35";
		var a40 = IF(cv40 >= 0.0, 1.0, 0.0);
		a40.Name = "A40";
		var a45 = IF(cv45 >= 0.0, 1.0, 0.0);
		a45.Name = "A45";
		var a50 = IF(cv50 >= 0.0, 1.0, 0.0);
		a50.Name = "A50";
		// Five non-falling averages give 50, the level tested below; the score only takes
		// multiples of 10.
		var total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10.0;
		total.Name = "Total";
		total.SetAttrs("Width2,ColorBlack");
		// Named and styled here but neither returned nor used by the event.
		var totalAverage = MA(total, 3.0);
		totalAverage.Name = "TotalA";
		totalAverage.SetAttrs("Width2,ColorRed");
		// Fires where the score falls through 50, for example from 60 on one bar to 40 on the
		// next.
		var cross = CROSSBELOW(total, 50.0);
		cross.Name = "Event";
		cross.SetAttrs("width2,colorRed");
		return new FormulaPackage(new FormulaData[] { cross }, "");
	}

	public override string LongName => "Event";

	public override string Description => "";
}
