/*
 * Scores how a 10-bar simple average and 20- and 30-bar EMAs of the close are stacked, from +2 to
 * -2, and returns the score as Total with a shaded band for each level. DataProvider must be set
 * from DP first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Steckler_Bowtie_Rank : FormulaBase
	{

		public HK_Steckler_Bowtie_Rank() : base()
		{


		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData A1 = MA(C, 10);
			A1.Name = "A1";
			A1.SetAttrs("Width2,ColorGreen");
			FormulaData A2 = EMA(C, 20);
			A2.Name = "A2";
			A2.SetAttrs("Width2,ColorRed");
			FormulaData A3 = EMA(C, 30);
			A3.Name = "A3";
			A3.SetAttrs("Width2,ColorBlue");
			// Because > binds tighter than &, each test chains pairwise comparisons. The six
			// strict orderings split as one to +2, two to +1, two to -1 and one to -2, so at most
			// one of P2, P1, M1 and M2 is non-zero, and any tie leaves all four at 0.
			FormulaData P2 = IF(A1 > A2 & A2 > A3, 2, 0);
			P2.Name = "P2";
			FormulaData P1 = IF((A1 > A3 & A3 > A2) | (A2 > A1 & A1 > A3), 1, 0);
			P1.Name = "P1";
			FormulaData M1 = IF((A2 > A3 & A3 > A1) | (A3 > A1 & A1 > A2), -1, 0);
			M1.Name = "M1";
			FormulaData M2 = IF(A3 > A2 & A2 > A1, -2, 0);
			M2.Name = "M2";
			// A1 105, A2 103 and A3 101 set only P2, so Total is 2.
			FormulaData Total = P2 + P1 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Each fill spans from 0 to its score level, so a +1 bar shades 0 to 1.
			FormulaData PlotUp1 = FILLRGN(P1 > 0, 0, 1);
			PlotUp1.Name = "PlotUp1";
			PlotUp1.SetAttrs("ExtendLR,Brush#803CB371");
			FormulaData PlotUp2 = FILLRGN(P2 > 0, 0, 2);
			PlotUp2.Name = "PlotUp2";
			PlotUp2.SetAttrs("ExtendLR,Brush#80006400");
			FormulaData PlotDn1 = FILLRGN(M1 < 0, -1, 0);
			PlotDn1.Name = "PlotDn1";
			PlotDn1.SetAttrs("ExtendLR,Brush#80FF0000");
			FormulaData PlotDn2 = FILLRGN(M2 < 0, -2, 0);
			PlotDn2.Name = "PlotDn2";
			PlotDn2.SetAttrs("ExtendLR,Brush#908B008B");
			return new FormulaPackage(new[] { Total, PlotUp1, PlotUp2, PlotDn1, PlotDn2 },"");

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
