/*
 * Plots a single zigzag line from the ZIG helper over the low and high series. It uses one value N
 * (default 10, range 0–100), whereas the ZigPct indicator takes two separate values.
 */
namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;




	[UserCategory("HK")]
	public class HK_Zig_High_Low : FormulaBase
	{
		public HK_Zig_High_Low()
		{
			AddParam("N", "10", "0", "100", "", FormulaParamType.Double);
		}

		public double N;

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData zig = this.ZIG(this.LOW, this.HIGH, N);
			zig.Name = "Z";
			zig.SetAttrs("Width2,ColorBlue");

			return new FormulaPackage(new FormulaData[] 
			{
				zig,
			}, "");
		}

		public override string LongName
		{
			get
			{
				return string.Empty;
			}
		}

		public override string Description
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
