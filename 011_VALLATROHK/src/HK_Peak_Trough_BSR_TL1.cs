/*
 * Builds the same four pairs of peak and trough markers as HK_Peak_Trough, then turns each trough
 * marker into a count from BARSSINCE on that marker's own nonzero code. Only the four counts BSTL1
 * to BSTL4 are returned, so the peak series and the trough markers are built and named but left
 * out of the package. Each count tests for the exact code its trough series carries, so the two
 * must change together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	
	[UserCategory("HK")]
	public class HK_Peak_Trough_BSR_TL1 : FormulaBase
	{

		public double N1;

		public double N2;

		public double N3;

		public double N4;

		public HK_Peak_Trough_BSR_TL1()
		{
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
			
			// tl1 holds -1 on flagged bars and 0 elsewhere, so the test == -1 picks out the
			// flagged bars; if tl1's code changed, this test would never match. With a trough
			// flagged three bars back and none since, BSTL1 counts 3 at the current bar.
			FormulaData bstl1 = BARSSINCE(tl1 == -1);
			bstl1.Name = "BSTL1";
			bstl1.SetAttrs("ColorLime");
			
			FormulaData bstl2 = BARSSINCE(tl2 == -2);
			bstl2.Name = "BSTL2";
			bstl2.SetAttrs("ColorGreen");
			
			FormulaData bstl3 = BARSSINCE(tl3 == -3);
			bstl3.Name = "BSTL3";
			bstl3.SetAttrs("ColorCyan");

			FormulaData bstl4 = BARSSINCE(tl4 == -4);
			bstl4.Name = "BSTL4";
			bstl4.SetAttrs("ColorBlue");
			
			return new FormulaPackage(new FormulaData[] { bstl1, bstl2, bstl3, bstl4 }, string.Empty);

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
