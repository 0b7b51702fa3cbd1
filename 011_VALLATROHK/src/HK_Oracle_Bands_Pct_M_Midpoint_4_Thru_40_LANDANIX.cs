/*
 * Counts how many of ten lookback windows, 4 to 40 bars in steps of 4, have the close above the
 * middle of their high-low range, and flags bars where that count crosses above its own 3-bar
 * average. Run sets the data provider first, then builds each window's oscillator, turns each into
 * a 0 or 1 flag, and sums the flags into a score from 0 to 100. It returns only the crossing
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK {
[UserCategory("HK")] 	public class HK_Oracle_Bands_Pct_M_Midpoint_4_Thru_40_LANDANIX : FormulaBase {
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// Twice the close, minus the window's highest high and lowest low, divided by the
			// range, scales the close to -100 at the lowest low and +100 at the highest high.
			// Example: with high 110, low 90 and close 105 over 4 bars, it gives 100 × (210 − 200)
			// / 20 = 50.
			FormulaData B5 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 4) - LLV(L, 4))/(HHV(H, 4) - LLV(L, 4));
			B5.Name="B5";
			B5.SetAttrs("ColorGreen");

			// The same formula repeats with windows growing by 4 bars each step, up to 40 bars.
			FormulaData B10 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 8) - LLV(L, 8))/(HHV(H, 8) - LLV(L, 8));
			B10.Name="B10";
			B10.SetAttrs("ColorGreen");

			FormulaData B15 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 12) - LLV(L, 12))/(HHV(H, 12) - LLV(L, 12));
			B15.Name="B15";
			B15.SetAttrs("ColorGreen");

			FormulaData B20 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 16) - LLV(L, 16))/(HHV(H, 16) - LLV(L, 16));
			B20.Name="B20";
			B20.SetAttrs("ColorGreen");

			FormulaData B25 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 20) - LLV(L, 20))/(HHV(H, 20) - LLV(L, 20));
			B25.Name="B25";
			B25.SetAttrs("ColorGreen");

			FormulaData B30 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 24) - LLV(L, 24))/(HHV(H, 24) - LLV(L, 24));
			B30.Name="B30";
			B30.SetAttrs("ColorGreen");

			FormulaData B35 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 28) - LLV(L, 28))/(HHV(H, 28) - LLV(L, 28));
			B35.Name="B35";
			B35.SetAttrs("ColorGreen");

			FormulaData B40 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 32) - LLV(L, 32))/(HHV(H, 32) - LLV(L, 32));
			B40.Name="B40";
			B40.SetAttrs("ColorGreen");

			FormulaData B45 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 36) - LLV(L, 36))/(HHV(H, 36) - LLV(L, 36));
			B45.Name="B45";
			B45.SetAttrs("ColorGreen");

			FormulaData B50 = (FormulaData)100 * ((FormulaData)2 * C - HHV(H, 40) - LLV(L, 40))/(HHV(H, 40) - LLV(L, 40));
			B50.Name="B50";
			B50.SetAttrs("ColorGreen");

			// The test is strictly greater than zero, so a close exactly on the midpoint counts as
			// 0, the same as a close below it.
			FormulaData Α5 = IF(B5 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α5.Name="A5";
			FormulaData Α10 = IF(B10 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α10.Name="A10";
			FormulaData Α15 = IF(B15 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α15.Name="A15";
			FormulaData Α20 = IF(B20 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α20.Name="A20";
			FormulaData Α25 = IF(B25 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α25.Name="A25";
			FormulaData Α30 = IF(B30 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α30.Name="A30";
			FormulaData Α35 = IF(B35 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α35.Name="A35";
			FormulaData Α40 = IF(B40 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α40.Name="A40";
			FormulaData Α45 = IF(B45 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α45.Name="A45";
			FormulaData Α50 = IF(B50 > (FormulaData)0 ,(FormulaData)1,(FormulaData)0);
			Α50.Name="A50";
			// Ten flags times 10 gives a score from 0 to 100. For example, seven windows above
			// their midpoint give 70.
			FormulaData Total = (Α5 	+   Α10 	+   Α15 	+   Α20 	+   Α25 	+   Α30 	+   Α35 	+   Α40 	+   Α45 	+   Α50)  *(FormulaData)10 ;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA = MA(Total, 3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Total is compared with its own 3-bar average. The B and A series and the average
			// exist only to feed this signal.
			FormulaData Event = CROSSABOVE(Total , TotalA );
			Event.Name="Event";
			Event.SetAttrs("ColorGreen");

			return new FormulaPackage(new[] { Event }, "");
		}
		public override string LongName => "Event";
		public override string Description => "";
	}
}
