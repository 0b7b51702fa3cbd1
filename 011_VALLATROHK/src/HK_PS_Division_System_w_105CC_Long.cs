/*
 * Builds long signals from closing prices by combining a trend filter TD, based on MA(C,105), with
 * var1, SLOPELR(C, N) divided by C and compared against its own N2 average. DataProvider must be
 * assigned before any series call. Run returns the two shaded regions and Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_Division_System_w_105CC_Long : FormulaBase
	{
		public double N;
		public double N2;

		public HK_PS_Division_System_w_105CC_Long():base()
		{
			AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The inner IF runs only where the below-average count fails, so -1 wins. Where
			// neither count exceeds 4, TD is 0.
			FormulaData TD = IF(SUM((C < MA(C,105)),5) > 4, -1, IF(SUM((C > MA(C,105)),5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
			FormulaData var1 = SLOPELR(C, N) / C; var1.Name = "var1";
			FormulaData a = (var1 > MA(var1, N2)); a.Name = "a";
			FormulaData b = (var1 < MA(var1, N2)); b.Name = "b";
			// When BARSSINCE(a) equals BARSSINCE(b), Long and Short are both 0.
			FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & (TD > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & (TD < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");
			FormulaData bBuy = FILLRGN(Long > 0, 0, Long);bBuy.SetAttrs("Brush#50008000");
			FormulaData bSell = FILLRGN(Short > 0, 0, Short);bSell.SetAttrs("Brush#50800000");
			// Long only takes the values 0 and 1, so 0.5 lies between them and the cross marks
			// each bar where Long switches.
			FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { bBuy, bSell, Event }, "");
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get {return "";}
		}
	}
}
