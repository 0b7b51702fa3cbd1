/*
 * Scores on a 0 to 100 scale how many of ten smoothed price-distance tests are non-negative, and
 * signals the bar where that score drops below 50. The tests use EMA periods 3 to 30 in steps of
 * 3, and Total sums them. Only the resulting Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_Oracle_Bands_Pct_Abstand_3_thru_30_XB50 : FormulaBase
{
	public HK_Oracle_Bands_Pct_Abstand_3_thru_30_XB50() { }

	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;

		FormulaData Width = 11;
		Width.Name = "width";
		FormulaData Lowest = 0;
		Lowest.Name = "lowest";
		FormulaData Highest = 110;
		Highest.Name = "highest";
		// (110 − 0) / 11 = 10, so the bands below step down by 10, from band1 = 100 through band2
		// = 90 to band11 = 0. This matches the range Total can take.
		var BandWidth = (Highest - Lowest) / Width;
		BandWidth.Name = "BandWidth";

		var band1 = Highest - BandWidth;
		band1.Name = "band1";
		band1.SetAttrs("Width2,ColorBlack");
		var band2 = band1 - BandWidth;
		band2.Name = "band2";
		band2.SetAttrs("Width2,ColorBlack");
		var band3 = band2 - BandWidth;
		band3.Name = "band3";
		band3.SetAttrs("Width2,ColorBlack");
		var band4 = band3 - BandWidth;
		band4.Name = "band4";
		band4.SetAttrs("Width2,ColorBlack");
		var band5 = band4 - BandWidth;
		band5.Name = "band5";
		band5.SetAttrs("Width2,ColorBlack");
		var band6 = band5 - BandWidth;
		band6.Name = "band6";
		band6.SetAttrs("Width2,ColorBlack");
		var band7 = band6 - BandWidth;
		band7.Name = "band7";
		band7.SetAttrs("Width2,ColorBlack");
		var band8 = band7 - BandWidth;
		band8.Name = "band8";
		band8.SetAttrs("Width2,ColorBlack");
		var band9 = band8 - BandWidth;
		band9.Name = "band9";
		band9.SetAttrs("Width2,ColorBlack");
		var band10 = band9 - BandWidth;
		band10.Name = "band10";
		band10.SetAttrs("Width2,ColorBlack");
		var band11 = band10 - BandWidth;
		band11.Name = "band11";
		band11.SetAttrs("Width2,ColorBlack");

		// This is the percent gap of the close from its 3-bar EMA, smoothed by a further 3-bar
		// EMA. The flag is 1 when the smoothed gap is zero or above, else 0. The next nine flags
		// repeat this with periods 6, 9, … 30.
		var A5 = IF((EMA((C - EMA(C, 3)) * 100 / C, 3) >= 0), 1, 0);
		A5.Name = "A5";
		var A10 = IF((EMA((C - EMA(C, 6)) * 100 / C, 3) >= 0), 1, 0);
		A10.Name = "A10";
		var A15 = IF((EMA((C - EMA(C, 9)) * 100 / C, 3) >= 0), 1, 0);
		A15.Name = "A15";
		var A20 = IF((EMA((C - EMA(C, 12)) * 100 / C, 3) >= 0), 1, 0);
		A20.Name = "A20";
		var A25 = IF((EMA((C - EMA(C, 15)) * 100 / C, 3) >= 0), 1, 0);
		A25.Name = "A25";
		var A30 = IF((EMA((C - EMA(C, 18)) * 100 / C, 3) >= 0), 1, 0);
		A30.Name = "A30";
		var A35 = IF((EMA((C - EMA(C, 21)) * 100 / C, 3) >= 0), 1, 0);
		A35.Name = "A35";
		var A40 = IF((EMA((C - EMA(C, 24)) * 100 / C, 3) >= 0), 1, 0);
		A40.Name = "A40";
		var A45 = IF((EMA((C - EMA(C, 27)) * 100 / C, 3) >= 0), 1, 0);
		A45.Name = "A45";
		var A50 = IF((EMA((C - EMA(C, 30)) * 100 / C, 3) >= 0), 1, 0);
		A50.Name = "A50";
		// Ten 0/1 flags times 10 keep Total on multiples of 10 between 0 and 100. For example,
		// seven flags set gives 70.
		var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
		Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");

		// This is the three-bar average of Total. For example, Totals of 40, 60 and 80 give 60.
		var TotalA = MA(Total, 3);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");

		// This marks a bar where Total passes from above 50 to below it, for example 60 on the
		// previous bar and 40 now.
		var Event = CROSSBELOW(Total, 50);
		Event.Name = "Event";
		Event.SetAttrs("Width2,ColorRed");

		return new FormulaPackage(
			[Event],
			""
		);
	}

	public override string LongName => "Event";

	public override string Description => "";
}
