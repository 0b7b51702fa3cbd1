/*
 * Converts ten momentum readings, each comparing the close with the close 8 to 80 bars back, into
 * a 0–100 breadth line worth 10 points per non-negative reading. It returns one series marking
 * bars where that line crosses above the fixed level 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_8_Thru_80_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Momentum_8_Thru_80_XA50() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, as they are computed from the bars this provider
			// supplies.
			this.DataProvider = DP;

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

			// Ties count as up, because IF yields 1 when the change is zero or positive.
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
			
			// If three of the ten readings are negative, the line is 7 × 10 = 70.
			FormulaData Total = ( (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// The event compares Total against the fixed midpoint 50 rather than the 3-bar
			// average. The line sits above 50 only when six or more readings are up, since five up
			// gives exactly 50.
			FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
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
