/*
 * Builds the same breadth score as the 12-bar variant, but uses periods of 13, 26, … 130 and
 * reports bars where the score crosses above its 3-bar average. Run builds the fixed levels 110
 * down to 0 first, then ten flags, each true when an average of close minus open is non-negative.
 * It then builds their sum scaled to 0–100 (Total), a 3-bar smoothing of it (TotalA) and the
 * cross. Only the cross series is packaged.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_13_Thru_130_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Qstick_13_Thru_130_LANDANIX()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider must be set first, so the base C and O series read below come from this
			// call.
			base.DataProvider = DP;
			FormulaData namedAs1a = 11;
			namedAs1a.Name = "width";
			FormulaData namedAs0a = 0;
			namedAs0a.Name = "lowest";
			FormulaData namedAs110 = 110;
			namedAs110.Name = "highest";
			// (110 - 0) / 11 gives a step of 10, which yields bands at 100, 90, … 0.
			FormulaData namedAs = (namedAs110 - namedAs0a) / namedAs1a;
			namedAs.Name = "BandWidth";
			FormulaData namedAs2 = namedAs110 - namedAs;
			namedAs2.Name = "band1";
			namedAs2.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs3 = namedAs2 - namedAs;
			namedAs3.Name = "band2";
			namedAs3.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs4 = namedAs3 - namedAs;
			namedAs4.Name = "band3";
			namedAs4.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs5 = namedAs4 - namedAs;
			namedAs5.Name = "band4";
			namedAs5.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs6 = namedAs5 - namedAs;
			namedAs6.Name = "band5";
			namedAs6.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs7 = namedAs6 - namedAs;
			namedAs7.Name = "band6";
			namedAs7.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs8 = namedAs7 - namedAs;
			namedAs8.Name = "band7";
			namedAs8.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs9 = namedAs8 - namedAs;
			namedAs9.Name = "band8";
			namedAs9.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs10 = namedAs9 - namedAs;
			namedAs10.Name = "band9";
			namedAs10.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs11 = namedAs10 - namedAs;
			namedAs11.Name = "band10";
			namedAs11.SetAttrs("Width2,ColorBlack");
			FormulaData namedAs12 = namedAs11 - namedAs;
			namedAs12.Name = "band11";
			namedAs12.SetAttrs("Width2,ColorBlack");
			// Periods are multiples of 13, from 13 to 130. A flag is 1 when its average of C - O
			// is zero or above, and 0 otherwise.
			FormulaData namedAs13 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 13.0) >= 0, 1, 0);
			namedAs13.Name = "A5";
			FormulaData namedAs14 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 26.0) >= 0, 1, 0);
			namedAs14.Name = "A10";
			FormulaData namedAs15 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 39.0) >= 0, 1, 0);
			namedAs15.Name = "A15";
			FormulaData namedAs16 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 52.0) >= 0, 1, 0);
			namedAs16.Name = "A20";
			FormulaData namedAs17 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 65.0) >= 0, 1, 0);
			namedAs17.Name = "A25";
			FormulaData namedAs18 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 78.0) >= 0, 1, 0);
			namedAs18.Name = "A30";
			FormulaData namedAs19 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 91.0) >= 0, 1, 0);
			namedAs19.Name = "A35";
			FormulaData namedAs20 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 104.0) >= 0, 1, 0);
			namedAs20.Name = "A40";
			FormulaData namedAs21 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 117.0) >= 0, 1, 0);
			namedAs21.Name = "A45";
			FormulaData namedAs22 = FormulaBase.IF(FormulaBase.MA(base.C - base.O, 130.0) >= 0, 1, 0);
			namedAs22.Name = "A50";
			// The sum of ten 0/1 flags, times 10, gives a range of 0 to 100. For example, four up
			// flags give 40.
			FormulaData namedAs23 = (namedAs13 + namedAs14 + namedAs15 + namedAs16 + namedAs17 + namedAs18 + namedAs19 + namedAs20 + namedAs21 + namedAs22) * 10;
			namedAs23.Name = "Total";
			namedAs23.SetAttrs("Width2,ColorBlack");
			// The 3-bar mean of Total. For example, 30, 40 and 50 give 40.
			FormulaData namedAs24 = FormulaBase.MA(namedAs23, 3);
			namedAs24.Name = "TotalA";
			namedAs24.SetAttrs("Width2,ColorRed");
			// Marks Total rising through its own average, as when Total reaches 60 against a
			// TotalA of 50. The event line is drawn green.
			FormulaData namedAs25 = FormulaBase.CROSSABOVE(namedAs23, namedAs24);
			namedAs25.Name = "Event";
			namedAs25.SetAttrs("Width2,ColorGreen");
			return new FormulaPackage(new FormulaData[1] { namedAs25 }, "");
		}

		public override String LongName => "Event";

		public override String Description => "";
	}
    
}
