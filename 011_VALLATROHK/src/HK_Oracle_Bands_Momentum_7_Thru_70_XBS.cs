/*
 * Counts how many of ten close-to-close momentum readings, looking back 7 to 70 bars in steps of
 * 7, are not negative. It scales that count to a 0–100 line, smooths the line with a 3-bar
 * average, and returns one series flagging bars where the line crosses below that average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_7_Thru_70_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Momentum_7_Thru_70_XBS() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// MTM5 looks back 7 bars and MTM50 looks back 70, so the suffixes do not give the bar
			// count.
			FormulaData MTM5 = (CLOSE - (REF(CLOSE,7))); MTM5.Name = "MTM5";
			FormulaData MTM10 = (CLOSE - (REF(CLOSE,14))); MTM10.Name = "MTM10";
			FormulaData MTM15 = (CLOSE - (REF(CLOSE,21))); MTM15.Name = "MTM15";
			FormulaData MTM20 = (CLOSE - (REF(CLOSE,28))); MTM20.Name = "MTM20";
			FormulaData MTM25 = (CLOSE - (REF(CLOSE,35))); MTM25.Name = "MTM25";
			FormulaData MTM30 = (CLOSE - (REF(CLOSE,42))); MTM30.Name = "MTM30";
			FormulaData MTM35 = (CLOSE - (REF(CLOSE,49))); MTM35.Name = "MTM35";
			FormulaData MTM40 = (CLOSE - (REF(CLOSE,56))); MTM40.Name = "MTM40";
			FormulaData MTM45 = (CLOSE - (REF(CLOSE,63))); MTM45.Name = "MTM45";
			FormulaData MTM50 = (CLOSE - (REF(CLOSE,70))); MTM50.Name = "MTM50";

			// A zero change counts as up, so a close equal to the past close scores 1.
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
			
			// With seven readings up, the line is 7 × 10 = 70.
			FormulaData Total = ( (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// Only this crossing is returned; Total and TotalA feed it but are not output
			// themselves.
			FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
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
