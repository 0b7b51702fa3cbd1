/*
 * Counts how many of ten lookbacks, 10 to 100 bars, leave the close at or above the older close,
 * scales that count to 0–100 as Total, and flags bars where Total crosses above its 3-bar mean
 * TotalA; only that Event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_10_Thru_100_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Momentum_10_Thru_100_LANDANIX() : base() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Each name's number is half its lookback: MTM5 uses the close 10 bars back, MTM50 the
			// close 100 bars back.
			FormulaData MTM5 = CLOSE - REF(CLOSE, 10);
			MTM5.Name = "MTM5";
			FormulaData MTM10 = CLOSE - REF(CLOSE, 20);
			MTM10.Name = "MTM10";
			FormulaData MTM15 = CLOSE - REF(CLOSE, 30);
			MTM15.Name = "MTM15";
			FormulaData MTM20 = CLOSE - REF(CLOSE, 40);
			MTM20.Name = "MTM20";
			FormulaData MTM25 = CLOSE - REF(CLOSE, 50);
			MTM25.Name = "MTM25";
			FormulaData MTM30 = CLOSE - REF(CLOSE, 60);
			MTM30.Name = "MTM30";
			FormulaData MTM35 = CLOSE - REF(CLOSE, 70);
			MTM35.Name = "MTM35";
			FormulaData MTM40 = CLOSE - REF(CLOSE, 80);
			MTM40.Name = "MTM40";
			FormulaData MTM45 = CLOSE - REF(CLOSE, 90);
			MTM45.Name = "MTM45";
			FormulaData MTM50 = CLOSE - REF(CLOSE, 100);
			MTM50.Name = "MTM50";

			// A zero change counts as up and adds 1.
			FormulaData A5 = IF(MTM5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(MTM10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(MTM15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(MTM20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(MTM25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(MTM30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(MTM35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(MTM40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(MTM45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(MTM50 >= 0, 1, 0);
			A50.Name = "A50";

			// With 7 of the 10 flags at 1, Total is 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// If Totals of 80, 70 and 60 give TotalA 70 while Total sits at 60, a next Total of 90
			// beats the new mean of about 73.3, and Event marks that bar.
			FormulaData Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorGreen");

			return new FormulaPackage(new[] { Event }, "");
		}

		public override string LongName => "Event";
		public override string Description => "";
	}
}
