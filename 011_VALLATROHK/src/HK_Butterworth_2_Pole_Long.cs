/*
 * Marks bars where a two-pole Butterworth filter of the open-close midpoint turns upward, and
 * returns that event as its only series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Butterworth_2_Pole_Long : FormulaBase
	{
		public double N1;

		public HK_Butterworth_2_Pole_Long()
		{
			AddParam("N1", "10", "0", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData b1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / (FormulaData)2d), this.N1);
			b1.Name = "A1";
			b1.SetAttrs("width2,ColorCyan");
			// Crossing above its own one-bar-lagged copy means the bar-to-bar change has gone from
			// not positive to positive, so a rising run fires once, at its start.
			FormulaData ev = CROSSABOVE(b1, REF(b1, 1d));
			ev.Name = "Event";
			ev.SetAttrs("Width2,ColorCyan");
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
