/*
 * Emits a 1/0 direction flag for a two-pole Butterworth filter of the open-close midpoint with
 * length N1.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Butterworth_2_Pole_Binary : FormulaBase
	{
		public double N1;

		public HK_Butterworth_2_Pole_Binary()
		{
			AddParam("N1", "10", "0", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData b1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / (FormulaData)2d), this.N1);
			b1.Name = "A1";
			b1.SetAttrs("width2,ColorCyan");
			// 1 when the filtered value is at or above the previous bar's, so a flat bar counts as
			// up, and 0 only when it fell; for example 10.2 after 10.1 gives 1.
			FormulaData bs = IF((b1 >= REF(b1, 1d)), (FormulaData)1d, (FormulaData)0d);
			bs.Name = "BS";
			return new FormulaPackage(new FormulaData[]
			{
				bs
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "";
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
