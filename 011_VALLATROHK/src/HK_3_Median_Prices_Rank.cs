/*
 * Scores how three moving averages of the bar midpoint (H+L)/2, over 5, 8 and 13 bars, are
 * ordered. Each strict ordering maps to one score from -2 to +2. The partial scores are summed
 * into Total, and shaded bands between zero and the score level show which score holds on each
 * bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

	[UserCategory("HK")]
	public class HK_3_Median_Prices_Rank : FormulaBase
	{
		public HK_3_Median_Prices_Rank() : base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{

			base.DataProvider = DP;

			FormulaData A1 = MA((H + L) / 2, 5); A1.Name = "A1" ;A1.SetAttrs("ColorGreen");
			FormulaData A2 = MA((H + L) / 2, 8); A2.Name = "A2" ;A2.SetAttrs("ColorRed");
			FormulaData A3 = MA((H + L) / 2, 13); A3.Name = "A3" ;A3.SetAttrs("ColorBlue");

			// The four conditions cover the six strict orderings once each, so at most one of P2,
			// P1, M1 and M2 is nonzero on a bar. A tie between any two averages leaves all four at
			// 0. Example: A2>A1>A3 gives P1=1 and Total=1.
			FormulaData P2= IF((A1 > A2) & (A2 > A3), 2, 0); P2.Name="P2";
			FormulaData P1 = IF(((A1 > A3) & (A3 > A2) | ((A2 > A1) & (A1 > A3))), 1, 0); P1.Name="P1";
			FormulaData M1 = IF(((A2 > A3) & (A3 > A1) | ((A3 > A1) & (A1 > A2))), -1, 0); M1.Name="M1";
			FormulaData M2 = IF((A3 > A2) & (A2 > A1), -2, 0); M2.Name="M2";

			FormulaData Total = P2 + P1 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

			FormulaData PlotUp1 = FILLRGN((P1 > 0), 0, 1); PlotUp1.Name = "PlotUp1" ;PlotUp1.SetAttrs("ExtendLR,Brush#803CB371");
			FormulaData PlotUp2 = FILLRGN((P2 > 0), 0, 2); PlotUp2.Name = "PlotUp2" ;PlotUp2.SetAttrs("ExtendLR,Brush#80006400");
			FormulaData PlotDn1 = FILLRGN((M1 < 0), -1, 0); PlotDn1.Name = "PlotDn1" ;PlotDn1.SetAttrs("ExtendLR,Brush#80FF0000");
			FormulaData PlotDn2 = FILLRGN((M2 < 0), -2, 0); PlotDn2.Name = "PlotDn2" ;PlotDn2.SetAttrs("ExtendLR,Brush#908B008B");

			// A1 to A3 and the partial scores are only intermediates and are left out of the
			// returned package.
			return new FormulaPackage(new FormulaData[]{Total, PlotUp1, PlotUp2, PlotDn1, PlotDn2}, "");
			
		}
	    
		public override string LongName
		{
			get { return "Rank"; }
		}
	    
		public override string Description
		{
			get { return ""; }
		}
	}
}
