/*
 * Counts how many of ten percent deviations of CLOSE from MA(CLOSE, n), with n = 8 to 80 in steps
 * of 8, are at or above zero, and scales that count by 10. It returns the series marking when that
 * score crosses below MA(score, 3). Run sets the data provider before any series is built, and the
 * crossing series is its only output.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Bias_8_Thru_80_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Bias_8_Thru_80_XBS () { }

		public override FormulaPackage Run (IDataProvider DP)
		{
			base.DataProvider = (DP);
			// Percent gap: CLOSE 99 with MA 100 gives −1. The Name strings BIAS5 to BIAS50 do not
			// match the periods 8 to 80.
			FormulaData BIAS = (((CLOSE - MA (CLOSE, 8))) / MA (CLOSE, 8)) * (100);
			BIAS.Name = ("BIAS5");
			FormulaData BIAS0 = (((CLOSE - MA (CLOSE, 16))) / MA (CLOSE, 16)) * (100);
			BIAS0.Name = ("BIAS10");
			FormulaData BIAS1 = (((CLOSE - MA (CLOSE, 24))) / MA (CLOSE, 24)) * (100);
			BIAS1.Name = ("BIAS15");
			FormulaData BIAS2 = (((CLOSE - MA (CLOSE, 32))) / MA (CLOSE, 32)) * (100);
			BIAS2.Name = ("BIAS20");
			FormulaData BIAS3 = (((CLOSE - MA (CLOSE, 40))) / MA (CLOSE, 40)) * (100);
			BIAS3.Name = ("BIAS25");
			FormulaData BIAS4 = (((CLOSE - MA (CLOSE, 48))) / MA (CLOSE, 48)) * (100);
			BIAS4.Name = ("BIAS30");
			FormulaData BIAS5 = (((CLOSE - MA (CLOSE, 56))) / MA (CLOSE, 56)) * (100);
			BIAS5.Name = ("BIAS35");
			FormulaData BIAS6 = (((CLOSE - MA (CLOSE, 64))) / MA (CLOSE, 64)) * (100);
			BIAS6.Name = ("BIAS40");
			FormulaData BIAS7 = (((CLOSE - MA (CLOSE, 72))) / MA (CLOSE, 72)) * (100);
			BIAS7.Name = ("BIAS45");
			FormulaData BIAS8 = (((CLOSE - MA (CLOSE, 80))) / MA (CLOSE, 80)) * (100);
			BIAS8.Name = ("BIAS50");
			// Zero maps to 1, so only a strictly negative deviation leaves the flag at 0.
			FormulaData A5 = IF ((BIAS >= (0)), (1), (0));
			A5.Name = ("A5");
			FormulaData A10 = IF ((BIAS0 >= (0)), (1), (0));
			A10.Name = ("A10");
			FormulaData A15 = IF ((BIAS1 >= (0)), (1), (0));
			A15.Name = ("A15");
			FormulaData A20 = IF ((BIAS2 >= (0)), (1), (0));
			A20.Name = ("A20");
			FormulaData A25 = IF ((BIAS3 >= (0)), (1), (0));
			A25.Name = ("A25");
			FormulaData A30 = IF ((BIAS4 >= (0)), (1), (0));
			A30.Name = ("A30");
			FormulaData A35 = IF ((BIAS5 >= (0)), (1), (0));
			A35.Name = ("A35");
			FormulaData A40 = IF ((BIAS6 >= (0)), (1), (0));
			A40.Name = ("A40");
			FormulaData A45 = IF ((BIAS7 >= (0)), (1), (0));
			A45.Name = ("A45");
			FormulaData A50 = IF ((BIAS8 >= (0)), (1), (0));
			A50.Name = ("A50");
			// Ranges from 0 to 100 in steps of 10; three non-negative deviations give 30.
			FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50)) * (10);
			Total.Name = ("Total");
			Total.SetAttrs ("width2,ColorBlack");
			FormulaData TotalA = MA (Total, 3);
			TotalA.Name = ("TotalA");
			TotalA.SetAttrs ("Width2,ColorRed");
			// Unlike a fixed level, the reference here is TotalA, which is derived from Total
			// itself, so the two series move together.
			FormulaData Event = CROSSBELOW (Total, TotalA);
			Event.Name = ("Event");
			Event.SetAttrs ("ColorRed");
			return new FormulaPackage (new FormulaData[] { Event}, "");

		}
		/// <summary>
		/// LongName and the output series both read Event.
		/// </summary>
		public override string LongName {
			get { return "Event"; }
		}
		public override string Description {
			get { return ""; }
		}
	}
}
