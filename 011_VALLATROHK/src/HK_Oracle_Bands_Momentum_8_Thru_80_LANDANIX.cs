/*
 * Scores ten momentum readings, each comparing the close with the close 8 to 80 bars back in steps
 * of 8, as 1 when not negative and 0 otherwise. It sums them times 10 into a 0–100 line and
 * returns one series marking bars where that line crosses above its 3-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_8_Thru_80_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Momentum_8_Thru_80_LANDANIX() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored first, since the series built below come from the bars this provider
			// supplies.
			this.DataProvider = DP;

			// MTM5 here compares against the close 8 bars back, and MTM50 against the close 80
			// bars back.
			FormulaData MTM5 = (CLOSE - (REF(CLOSE,8))); MTM5.Name = "MTM5";
			FormulaData MTM10 = (CLOSE - (REF(CLOSE,16))); MTM10.Name = "MTM10";
			FormulaData MTM15 = (CLOSE - (REF(CLOSE,24))); MTM15.Name = "MTM15";
			FormulaData MTM20 = (CLOSE - (REF(CLOSE,32))); MTM20.Name = "MTM20";
			FormulaData MTM25 = (CLOSE - (REF(CLOSE,40))); MTM25.Name = "MTM25";
			FormulaData MTM30 = (CLOSE - (REF(CLOSE,48))); MTM30.Name = "MTM30";
			FormulaData MTM35 = (CLOSE - (REF(CLOSE,56))); MTM35.Name = "MTM35";
			FormulaData MTM40 = (CLOSE - (REF(CLOSE,64))); MTM40.Name = "MTM40";
			FormulaData MTM45 = (CLOSE - (REF(CLOSE,72))); MTM45.Name = "MTM45";
			FormulaData MTM50 = (CLOSE - (REF(CLOSE,80))); MTM50.Name = "MTM50";

			FormulaData A5 = IF(MTM5 >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(MTM10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(MTM15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(MTM20 >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(MTM25 >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(MTM30 >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(MTM35 >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(MTM40 >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(MTM45 >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(MTM50 >= 0, 1, 0); A50.Name = "A50";
			
			FormulaData Total = ( (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// This is a 3-bar simple mean, so totals of 40, 50 and 90 average to 60.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// Fires on bars where Total rises through its smoothed average rather than through a
			// fixed level.
			FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		#region properties

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

		#endregion
	}
}
