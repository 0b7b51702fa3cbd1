/*
 * Scores how many of ten percent deviations of CLOSE from MA(CLOSE, n), for n = 8, 16, ..., 80,
 * are at or above zero, and returns the series marking when that score crosses below 50. Run binds
 * the data provider, builds each deviation, maps it to a 0/1 flag, sums the flags times 10 and
 * packages the crossing series as its only output.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Bias_8_Thru_80_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Bias_8_Thru_80_XB50 () { }

		public override FormulaPackage Run (IDataProvider DP)
		{
			base.DataProvider = (DP);
			// Example: CLOSE 102 with MA 100 gives (102 − 100) / 100 × 100 = 2. The BIAS5 to
			// BIAS50 labels step by 5, while the periods step by 8.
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
			// A deviation of exactly 0 yields 1, so a close equal to its MA counts as above.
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
			// Ten 0/1 flags times 10 keep Total a multiple of 10 from 0 to 100; seven non-negative
			// deviations give 70.
			FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50)) * (10);
			Total.Name = ("Total");
			Total.SetAttrs ("width2,ColorBlack");
			FormulaData TotalA = MA (Total, 3);
			TotalA.Name = ("TotalA");
			TotalA.SetAttrs ("Width2,ColorRed");
			// Total is compared with the fixed level 50, which is one of the values it can take.
			FormulaData Event = CROSSBELOW (Total, 50);
			Event.Name = ("Event");
			Event.SetAttrs ("ColorRed");
			return new FormulaPackage (new FormulaData[] { Event}, "");

		}
		public override string LongName {
			get { return "Event"; }
		}
		public override string Description {
			get { return ""; }
		}
	}
}
