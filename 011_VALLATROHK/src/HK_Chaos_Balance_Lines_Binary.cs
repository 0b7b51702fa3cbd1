/*
 * Scores how three weighted averages of the bar midpoint (H+L)/2, over 5, 13 and 34 bars, are
 * ordered. Fast over middle over slow scores 2 and the reverse -2. Of the mixed orders, fast on
 * top or slow at the bottom scores 1, and fast at the bottom or slow on top scores -1. The score
 * is averaged over 3 bars and each level gets its own shaded band.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;


	using static JalveVel.Edge.Scripting.FormulaBase;

	[UserCategory ("HK")]
	public class HK_Chaos_Balance_Lines_Binary: FormulaBase
	{
		public HK_Chaos_Balance_Lines_Binary ()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
			FormulaData A1 = WMA((H + L) / 2, 5);A1.Name=@"A1";A1.SetAttrs(@"ColorGreen");
			FormulaData A2 = WMA((H + L) / 2, 13);A2.Name=@"A2";A2.SetAttrs(@"ColorRed");
			FormulaData A3 = WMA((H + L) / 2, 34);A3.Name=@"A3";A3.SetAttrs(@"ColorBlue");
			FormulaData P2 = IF((A1 > A2 & A2 > A3), 2, 0);P2.Name=@"P2";
			FormulaData P1a = IF((A1 > A3 & A3 > A2), 1, 0);P1a.Name=@"P1a";
			FormulaData P1b = IF((A2 > A1 & A1 > A3), 1, 0);P1b.Name=@"P1b";
			FormulaData M1a = IF((A2 > A3 & A3 > A1), -1, 0);M1a.Name=@"M1a";
			FormulaData M1b = IF((A3 > A1 & A1 > A2), -1, 0);M1b.Name=@"M1b";
			FormulaData M2 = IF((A3 > A2 & A2 > A1), -2, 0);M2.Name=@"M2";
			// At most one term is nonzero; with A1=10, A2=9, A3=8 only P2 fires and Total is 2,
			// while any tie between averages matches no case and gives 0.
			FormulaData Total = P2 + P1a + P1b + M2 + M1a + M1b;Total.Name=@"Total";Total.SetAttrs(@"ColorBlack");
			FormulaData TotalA = MA(Total,3);TotalA.Name=@"TotalA";
			// Each fill shades the band from zero to the score level on bars where that score
			// applies.
			FormulaData PlotUp1 = FILLRGN (((P1a > 0) | (P1b > 0)), 0, 1);PlotUp1.Name=@"PlotUp1";PlotUp1.SetAttrs(@"ExtendLR,Brush#803CB371");
			FormulaData PlotUp2 = FILLRGN (((P2 > 0)), 0, 2);PlotUp2.Name=@"PlotUp2";PlotUp2.SetAttrs(@"ExtendLR,Brush#80006400");
			FormulaData PlotDn1 = FILLRGN (((M1a < 0) | (M1b < 0)), (-1), 0);PlotDn1.Name=@"PlotDn1";PlotDn1.SetAttrs(@"ExtendLR,Brush#80FF0000");
			FormulaData PlotDn2 = FILLRGN (((M2 < 0)), -2, 0);PlotDn2.Name=@"PlotDn2";PlotDn2.SetAttrs(@"ExtendLR,Brush#908B008B");
			 return new FormulaPackage(new FormulaData[] { Total, TotalA, PlotUp1, PlotUp2, PlotDn1, PlotDn2}, "");
		}
		
			public override string LongName { get { return @"Binary";}}
			public override string Description { get { return @"";}}
		}
}
