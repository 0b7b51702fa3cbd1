/*
 * Computes the ten-period breadth score of the typical price and flags the bars where the score
 * falls below its 3-bar average. Run sets DataProvider before reading prices, then builds each
 * series from TYP in turn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_CCI_6_Thru_60_XBS : FormulaBase
	{
		public HK_Oracle_Bands_CCI_6_Thru_60_XBS()
			: base() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
			TYP.Name = "TYP";

			// A term is 1 when TYP minus its moving average, divided by 0.015 times AVEDEV, is
			// zero or above. The windows grow by 6 bars each, from 6 to 60.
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


			// Ten flags times 10 give 0 to 100. For example, all ten flags at 1 give 100.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// A 3-bar mean of Total: for example, 80, 70 and 60 give 70, so a fall to 60 sits
			// below it.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Fires where Total drops under TotalA, the mirror of the cross-above signal.
			FormulaData Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");


			// The package holds Event alone.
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
