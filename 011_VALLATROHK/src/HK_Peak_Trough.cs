/*
 * Flags, on each bar, whether H or L equals a ZIG series computed from L and H at four thresholds,
 * N1 to N4, which gives eight marker series. Peak series PH1 to PH4 carry the codes 1 to 4 and
 * trough series TL1 to TL4 carry -1 to -4, with 0 as the other value in each IF. This keeps the
 * eight series apart when they are drawn together. Run assigns DP to DataProvider first, ahead of
 * every series it reads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	
	[UserCategory("HK")]
	public class HK_Peak_Trough : FormulaBase
	{

		public double N1;

		public double N2;

		public double N3;

		public double N4;

		public HK_Peak_Trough()
		{
			// The defaults 3, 6, 9 and 12 give four increasing thresholds, each registered with
			// the bounds 0 and 100.
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Double);
			AddParam("N2", "6", "0", "100", "", FormulaParamType.Double);
			AddParam("N3", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("N4", "12", "0", "100", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			
			this.DataProvider = DP;
			
			FormulaData ph1 = IF((H == this.ZIG(L, H, N1)),1,0);
			ph1.Name = "PH1";
			ph1.SetAttrs("Width2,ColorRed");
			
			FormulaData tl1 = IF((L == this.ZIG(L, H, N1)),-1,0);
			tl1.Name = "TL1";
			tl1.SetAttrs("Width2,ColorLime");

			FormulaData ph2 = IF((H == this.ZIG(L, H, N2)),2,0);
			ph2.Name = "PH2";
			ph2.SetAttrs("Width2,ColorDarkRed");

			FormulaData tl2 = IF((L == this.ZIG(L, H, N2)),-2,0);
			tl2.Name = "TL2";
			tl2.SetAttrs("Width2,ColorGreen");
			
			FormulaData ph3 = IF((H == this.ZIG(L, H, N3)),3,0);
			ph3.Name = "PH3";
			ph3.SetAttrs("Width2,ColorViolet");
			
			FormulaData tl3 = IF((L == this.ZIG(L, H, N3)),-3,0);
			tl3.Name = "TL3";
			tl3.SetAttrs("Width2,ColorCyan");
			
			FormulaData ph4 = IF((H == this.ZIG(L, H, N4)),4,0);
			ph4.Name = "PH4";
			ph4.SetAttrs("Width2,ColorOrange");
			
			FormulaData tl4 = IF((L == this.ZIG(L, H, N4)),-4,0);
			tl4.Name = "TL4";
			tl4.SetAttrs("Width2,ColorBlue");
			
			return new FormulaPackage(new FormulaData[] { ph1, tl1, ph2, tl2, ph3, tl3, ph4, tl4 }, string.Empty);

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
