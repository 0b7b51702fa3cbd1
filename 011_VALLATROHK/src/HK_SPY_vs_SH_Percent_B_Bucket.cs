/*
 * Shades the chart on each bar where either of two chosen symbols has a percent-B reading of 0.5
 * or more. One percent-B expression is built and then evaluated for each symbol. Each result is
 * turned into a 0/1 series, and each of those drives its own fill band.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_SPY_vs_SH_Percent_B_Bucket : FormulaBase
	{
		public string SH = "";
		public string SPY = "";

		public HK_SPY_vs_SH_Percent_B_Bucket()
		{
			AddParam("SH", "SH", "", "", "", FormulaParamType.Symbol);
			AddParam("SPY", "SPY", "", "", "", FormulaParamType.Symbol);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// The two FML calls below pass the text "Ind", which matches the name set here.
			FormulaData Ind = FML(DP, "PercentB(20,2)[B]");
			Ind.Name = "Ind";
			FormulaData ShPercentB = FML(SH, "Ind");
			ShPercentB.Name = "SCA1";
			FormulaData SpyPercentB = FML(SPY, "Ind");
			SpyPercentB.Name = "SCA2";

			// A reading of exactly 0.5 gives 1.0, and 0.49 gives 0.0. The fills below test for
			// exactly 1.0.
			FormulaData Binary1 = IF((ShPercentB >= 0.5), 1.0, 0.0);
			Binary1.Name = "Binary1";
			FormulaData Binary2 = IF((SpyPercentB >= 0.5), 1.0, 0.0);
			Binary2.Name = "Binary2";

			FormulaData color = FILLRGN((Binary1 == 1.0), 1.0, 0.0);
			color.SetAttrs("ExtendLR,Brush#95FF00FF");
			FormulaData color1 = FILLRGN((Binary2 == 1.0), 1.0, 0.0);
			color1.SetAttrs("ExtendLR,Brush#95008000");

			return new FormulaPackage(new FormulaData[] { Binary1, Binary2, color, color1 }, "");
		}

		public override string LongName
		{
			get { return "Binary"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
