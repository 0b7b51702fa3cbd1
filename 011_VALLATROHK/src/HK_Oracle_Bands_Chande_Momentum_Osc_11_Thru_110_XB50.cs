/*
 * Computes the same momentum score as the crossover variant and returns a signal for when that
 * score falls below the midpoint 50. The close's rises and falls are summed over ten windows from
 * 11 to 110 bars. Each window gives a ratio from -100 to 100, and each non-negative ratio adds 10
 * points to a 0-100 score. The returned series flags the bars where the score crosses below the
 * fixed level 50.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;

	
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chande_Momentum_Osc_11_Thru_110_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Chande_Momentum_Osc_11_Thru_110_XB50() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// inc takes only upward close changes and dec only downward ones, each 0 on other
			// bars. This lets each window's sums measure rising and falling movement separately.
			FormulaData inc = IF(C > REF(C, 1), C - REF(C, 1), 0);
inc.Name = "inc";
FormulaData dec = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
dec.Name = "dec";
// Windows run 11, 22, 33, ... 110 bars, following 11 times the suffix divided by 5 rather than the
// suffix itself.
FormulaData sumInc5 = SUM(inc, 11);
sumInc5.Name = "sumInc5";
FormulaData sumDec5 = SUM(dec, 11);
sumDec5.Name = "sumDec5";
// When the window's total movement is zero, the ratio is forced to 0 and does not divide.
// Otherwise up 3 and down 9 give -6 / 12 * 100 = -50.
FormulaData B5 = IF(sumInc5 + sumDec5 == 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100);
B5.Name = "B5";
FormulaData sumInc10 = SUM(inc, 22);
sumInc10.Name = "sumInc10";
FormulaData sumDec10 = SUM(dec, 22);
sumDec10.Name = "sumDec10";
FormulaData B10 = IF(sumInc10 + sumDec10 == 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100);
B10.Name = "B10";
FormulaData sumInc15 = SUM(inc, 33);
sumInc15.Name = "sumInc15";
FormulaData sumDec15 = SUM(dec, 33);
sumDec15.Name = "sumDec15";
FormulaData B15 = IF(sumInc15 + sumDec15 == 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100);
B15.Name = "B15";
FormulaData sumInc20 = SUM(inc, 44);
sumInc20.Name = "sumInc20";
FormulaData sumDec20 = SUM(dec, 44);
sumDec20.Name = "sumDec20";
FormulaData B20 = IF(sumInc20 + sumDec20 == 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100);
B20.Name = "B20";
FormulaData sumInc25 = SUM(inc, 55);
sumInc25.Name = "sumInc25";
FormulaData sumDec25 = SUM(dec, 55);
sumDec25.Name = "sumDec25";
FormulaData B25 = IF(sumInc25 + sumDec25 == 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100);
B25.Name = "B25";
FormulaData sumInc30 = SUM(inc, 66);
sumInc30.Name = "sumInc30";
FormulaData sumDec30 = SUM(dec, 66);
sumDec30.Name = "sumDec30";
FormulaData B30 = IF(sumInc30 + sumDec30 == 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100);
B30.Name = "B30";
FormulaData sumInc35 = SUM(inc, 77);
sumInc35.Name = "sumInc35";
FormulaData sumDec35 = SUM(dec, 77);
sumDec35.Name = "sumDec35";
FormulaData B35 = IF(sumInc35 + sumDec35 == 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100);
B35.Name = "B35";
FormulaData sumInc40 = SUM(inc, 88);
sumInc40.Name = "sumInc40";
FormulaData sumDec40 = SUM(dec, 88);
sumDec40.Name = "sumDec40";
FormulaData B40 = IF(sumInc40 + sumDec40 == 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100);
B40.Name = "B40";
FormulaData sumInc45 = SUM(inc, 99);
sumInc45.Name = "sumInc45";
FormulaData sumDec45 = SUM(dec, 99);
sumDec45.Name = "sumDec45";
FormulaData B45 = IF(sumInc45 + sumDec45 == 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100);
B45.Name = "B45";
FormulaData sumInc50 = SUM(inc, 110);
sumInc50.Name = "sumInc50";
FormulaData sumDec50 = SUM(dec, 110);
sumDec50.Name = "sumDec50";
FormulaData B50 = IF(sumInc50 + sumDec50 == 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100);
B50.Name = "B50";
// A zero ratio sets its flag to 1, so flat windows push the score up.
FormulaData A5 = IF(B5 >= 0, 1, 0);
A5.Name = "A5";
FormulaData A10 = IF(B10 >= 0, 1, 0);
A10.Name = "A10";
FormulaData A15 = IF(B15 >= 0, 1, 0);
A15.Name = "A15";
FormulaData A20 = IF(B20 >= 0, 1, 0);
A20.Name = "A20";
FormulaData A25 = IF(B25 >= 0, 1, 0);
A25.Name = "A25";
FormulaData A30 = IF(B30 >= 0, 1, 0);
A30.Name = "A30";
FormulaData A35 = IF(B35 >= 0, 1, 0);
A35.Name = "A35";
FormulaData A40 = IF(B40 >= 0, 1, 0);
A40.Name = "A40";
FormulaData A45 = IF(B45 >= 0, 1, 0);
A45.Name = "A45";
FormulaData A50 = IF(B50 >= 0, 1, 0);
A50.Name = "A50";
// The score is 10 for each non-negative window, for example four such windows give 40.
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// Because the score moves in steps of 10, a cross below 50 lands on 40 or less, meaning at most
// four of the ten windows are still non-negative.
FormulaData Event = CROSSBELOW(Total, 50);
Event.Name = "Event";
Event.SetAttrs("width2,colorRed");
        // Event is the only series in the package, so Total's styling does not reach the result.
        return new FormulaPackage(new FormulaData[] {Event}, "");

		}

		/// <summary>
		/// LongName returns the name given to the Event series.
		/// </summary>
		public override string LongName
		{
			get {
				return "Event";
			}
		}
		
		public override string Description
		{
			get {
				return "";
			}
		}
	}
}
