/*
 * Plots an RSI-based line, two moving averages of it, shaded areas where it leaves the 0 to 100
 * range, and flat reference lines at 100, 50 and 0. The constructor registers no parameters, so
 * every window length is fixed in Run.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Cutoff_Index : FormulaBase
	{
		public HK_Cutoff_Index()
		{
		}

		public override string LongName
		{
			get
			{
				return "Osc";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// IndexY adds the 9-bar change of the 14-bar RSI to a 3-bar average of the 3-bar RSI.
			// Because of that sum it can go above 100 or below 0, even though each RSI term stays
			// within that range.
			FormulaData IndexY = RSI(C, 14) - REF(RSI(C, 14), 9) + MA(RSI(C, 3), 3);
			IndexY.Name = "A";
			IndexY.SetAttrs("Width2,ColorGreen");
			FormulaData IndexM = MA(IndexY, 13);
			IndexM.Name = "A1";
			IndexM.SetAttrs("Width2,ColorRed");
			FormulaData IndexM2 = MA(IndexY, 33);
			IndexM2.Name = "A2";
			IndexM2.SetAttrs("Width2,ColorBlue");
			// Each fill covers only the bars where IndexY is beyond a reference line, between
			// IndexY and that line at 100 or 0.
			FormulaData NegZone = FILLRGN((IndexY > 100), IndexY, 100);
			NegZone.SetAttrs("Brush#200000C0");
			FormulaData OverboughtZone = FILLRGN((IndexY < 0), IndexY, 0);
			OverboughtZone.SetAttrs("Brush#200000C0");
			// These constants are plotted as horizontal lines at 100, 50 and 0 alongside IndexY.
			FormulaData U2 = 100;
			U2.SetAttrs("HighSpeed,ColorBlack");
			FormulaData Zero = 50;
			Zero.SetAttrs("HighSpeed,ColorBlack");
			FormulaData D2 = 0;
			D2.SetAttrs("HighSpeed,ColorBlack");
			return new FormulaPackage(new FormulaData[] {
			IndexY,
			IndexM,
			IndexM2,
			NegZone,
			OverboughtZone,
			U2,
			Zero,
			D2}, "");
		}
	}
}
