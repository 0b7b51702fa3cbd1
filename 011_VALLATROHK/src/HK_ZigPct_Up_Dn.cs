/*
 * Plots a single zigzag line that the ZIGP helper builds from the low and high series. The
 * separate PUP and PDN values are passed in that order; both default to 10 and are limited to the
 * range 0–100.
 */
namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_ZigPct_Up_Dn : FormulaBase
	{
		public HK_ZigPct_Up_Dn()
		{
			AddParam("PUP", "10", "0", "100", "", FormulaParamType.Double);
			AddParam("PDN", "10", "0", "100", "", FormulaParamType.Double);
		}

		public double PUP;
		public double PDN;

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData zp = this.ZIGP(this.LOW, this.HIGH, PUP, PDN);
			zp.Name = "ZP";
			zp.SetAttrs("width2,ColorBlue");

			return new FormulaPackage(new FormulaData[] 
			{
				zp,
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
