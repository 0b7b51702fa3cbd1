/*
 * Computes the same ten-period breadth score from the typical price and flags the bars where that
 * score rises above the fixed level 50. DP is stored before any series is read, because HIGH, LOW
 * and CLOSE come from the provider.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_CCI_6_Thru_60_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_CCI_6_Thru_60_XA50()
			: base() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
			TYP.Name = "TYP";

			// Gives 1 when TYP minus its 6-bar average, scaled by 0.015 times the mean deviation,
			// is non-negative. Each following term repeats this with 6 more bars, reaching 60 for
			// A50.
			FormulaData A5 = IF((((TYP - MA(TYP, 6)) / (.015 * AVEDEV(TYP, 6))) >= 0), 1, 0);
			A5.Name = "A5";

			FormulaData A10 = IF((((TYP - MA(TYP, 12)) / (.015 * AVEDEV(TYP, 12))) >= 0), 1, 0);
			A10.Name = "A10";

			FormulaData A15 = IF((((TYP - MA(TYP, 18)) / (.015 * AVEDEV(TYP, 18))) >= 0), 1, 0);
			A15.Name = "A15";

			FormulaData A20 = IF((((TYP - MA(TYP, 24)) / (.015 * AVEDEV(TYP, 24))) >= 0), 1, 0);
			A20.Name = "A20";

			FormulaData A25 = IF((((TYP - MA(TYP, 30)) / (.015 * AVEDEV(TYP, 30))) >= 0), 1, 0);
			A25.Name = "A25";

			FormulaData A30 = IF((((TYP - MA(TYP, 36)) / (.015 * AVEDEV(TYP, 36))) >= 0), 1, 0);
			A30.Name = "A30";

			FormulaData A35 = IF((((TYP - MA(TYP, 42)) / (.015 * AVEDEV(TYP, 42))) >= 0), 1, 0);
			A35.Name = "A35";

			FormulaData A40 = IF((((TYP - MA(TYP, 48)) / (.015 * AVEDEV(TYP, 48))) >= 0), 1, 0);
			A40.Name = "A40";

			FormulaData A45 = IF((((TYP - MA(TYP, 54)) / (.015 * AVEDEV(TYP, 54))) >= 0), 1, 0);
			A45.Name = "A45";

			FormulaData A50 = IF((((TYP - MA(TYP, 60)) / (.015 * AVEDEV(TYP, 60))) >= 0), 1, 0);
			A50.Name = "A50";


			// Ranges 0 to 100 in steps of 10. For example, four terms at 1 give 40.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Because Total only takes multiples of 10, crossing above 50 means moving to 60 or
			// more.
			FormulaData Event = CROSSABOVE(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");


			// Event is the single returned series, drawn green.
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
