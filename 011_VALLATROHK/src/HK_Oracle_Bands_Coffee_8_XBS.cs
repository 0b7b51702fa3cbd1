/*
 * Scores CLOSE within a band from REF(CLOSE, 8), HIGH and LOW. It turns ten weighted averages of
 * that score, lengths 5 to 50, into 0 or 1 flags and sums them times 10 into Total. Run returns
 * only Event, which marks bars where Total crosses below TotalA, its 3-bar MA.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Coffee_8_XBS : FormulaBase
	{

		public HK_Oracle_Bands_Coffee_8_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// MAX with REF(CLOSE, 8) here and MIN with it below stretch the bar's HIGH-LOW range,
			// so the band always contains that reference close.
			FormulaData MaxHigh = MAX(REF(CLOSE, 8), HIGH);
			MaxHigh.Name = "MaxHigh";
			FormulaData MinLow = MIN(REF(CLOSE, 8), LOW);
			MinLow.Name = "MinLow";
			FormulaData Range = MaxHigh - MinLow;
			Range.Name = "Range";
			FormulaData Divisor = IF(Range == 0, 0.0001, Range);
			Divisor.Name = "Divisor";
			FormulaData Coffee = (CLOSE - MinLow - (MaxHigh - CLOSE)) / Divisor;
			Coffee.Name = "Coffee";
			FormulaData A5 = IF(WMA(Coffee, 5) > 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(WMA(Coffee, 10) > 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(WMA(Coffee, 15) > 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(WMA(Coffee, 20) > 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(WMA(Coffee, 25) > 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(WMA(Coffee, 30) > 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(WMA(Coffee, 35) > 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(WMA(Coffee, 40) > 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(WMA(Coffee, 45) > 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(WMA(Coffee, 50) > 0, 1, 0);
			A50.Name = "A50";

			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// For example, taking MA as a plain mean, Totals of 70, 70 and 40 give a TotalA of 60,
			// so Total sits below it on that last bar.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			FormulaData Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs( "ColorRed");

			return new FormulaPackage(
				new FormulaData[] {
					Event
				}, ""
			);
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
