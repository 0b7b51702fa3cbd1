/*
 * Marks bars where a two-pole Butterworth filter of the open-close midpoint turns downward,
 * mirroring the long variant with CROSSBELOW.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Butterworth_2_Pole_Short : FormulaBase
	{
		public double N1;

		public HK_Butterworth_2_Pole_Short()
		{
			AddParam("N1", "10", "0", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData b1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / (FormulaData)2d), this.N1);
			b1.Name = "A1";
			b1.SetAttrs("width2,ColorCyan");
			// Fires where the filter drops below its previous value after not doing so, so each
			// falling run gives one event at its start.
			FormulaData ev = CROSSBELOW(b1, REF(b1, 1d));
			ev.Name = "Event";
			ev.SetAttrs("Width2,ColorMagenta");
			return new FormulaPackage(new FormulaData[]
			{
				ev
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "Event";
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
