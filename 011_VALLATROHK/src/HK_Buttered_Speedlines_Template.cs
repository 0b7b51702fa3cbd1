/*
 * Builds two displaced Butterworth-smoothed typical-price lines and a set of state and entry flags
 * from them. Run filters (high + low + close) / 3 with lengths N1 and N2 and shifts both by
 * DISPLACE bars. It records whether the first line is at or above the second, plus nine lagged
 * copies of that flag, and derives two +1/-1/0 entry signals. All fourteen listed series are
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Buttered_Speedlines_Template : FormulaBase
	{
		public double DISPLACE;
		public double N1;
		public double N2;

		public HK_Buttered_Speedlines_Template()
		{
			AddParam("Displace", "0", "0", "100", "", FormulaParamType.Integer);
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
			AddParam("N2", "5", "0", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// REF shifts the filtered line back DISPLACE bars, so with the default 0 the line is
			// unshifted.
			FormulaData a1 = REF(BUTTERWORTHFILTER_2POLE(((HIGH + LOW + CLOSE) / (FormulaData)3d), this.N1), this.DISPLACE);
			a1.Name = "A1";
			a1.SetAttrs("width3,ColorCyan");
			FormulaData a2 = REF(BUTTERWORTHFILTER_2POLE(((HIGH + LOW + CLOSE) / (FormulaData)3d), this.N2), this.DISPLACE);
			a2.Name = "A2";
			a2.SetAttrs("width3,ColorMagenta");
			// 1 when the first line is at or above the second, else 0; the REF copies below expose
			// this flag's values one to nine bars back as separate series.
			FormulaData bb = IF((a1 >= a2), (FormulaData)1d, (FormulaData)0d);
			bb.Name = "BorB";
			FormulaData a1bb = REF(bb, 1d);
			a1bb.Name = "R1BorB";
			FormulaData a2bb = REF(bb, 2d);
			a2bb.Name = "R2BorB";
			FormulaData a3bb = REF(bb, 3d);
			a3bb.Name = "R3BorB";
			FormulaData a4bb = REF(bb, 4d);
			a4bb.Name = "R4BorB";
			FormulaData a5bb = REF(bb, 5d);
			a5bb.Name = "R5BorB";
			FormulaData a6bb = REF(bb, 6d);
			a6bb.Name = "R6BorB";
			FormulaData a7bb = REF(bb, 7d);
			a7bb.Name = "R7BorB";
			FormulaData a8bb = REF(bb, 8d);
			a8bb.Name = "R8BorB";
			FormulaData a9bb = REF(bb, 9d);
			a9bb.Name = "R9BorB";
			FormulaData slmx = MAX(new FormulaData[]
			{
				a1,
				a2
			});
			slmx.Name = "SLMx";
			FormulaData slmn = MIN(new FormulaData[]
			{
				a1,
				a2
			});
			slmn.Name = "SLMn";
			// A close above the higher line cannot also be below the lower one, so at most one
			// branch is nonzero: +1 on a break above both lines, -1 on a break below both.
			FormulaData entry1 = IF(CROSSABOVE(CLOSE, slmx), (FormulaData)1d, IF(CROSSBELOW(CLOSE, slmn), (FormulaData)(-1d), (FormulaData)0d));
			entry1.Name = "entry1";
			// Same +1/-1/0 coding for the two lines crossing each other, with +1 when the first
			// line moves above the second.
			FormulaData entry2 = IF(CROSSABOVE(a1, a2), (FormulaData)1d, IF(CROSSBELOW(a1, a2), (FormulaData)(-1d), (FormulaData)0d));
			entry2.Name = "entry2";
			return new FormulaPackage(new FormulaData[]
			{
				a1,
				a2,
				bb,
				a1bb,
				a2bb,
				a3bb,
				a4bb,
				a5bb,
				a6bb,
				a7bb,
				a8bb,
				a9bb,
				entry1,
				entry2
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "Template";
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
