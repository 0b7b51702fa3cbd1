/*
 * Assigns each bar one of six phase levels, +1 to +3 or -1 to -3, from the ordering of three
 * longer moving-average spreads of the close: 5 minus 35, 10 minus 45, and 15 minus 55 bars. The
 * conditions, levels and shaded bands are laid out the same way as in the shorter-period phase
 * formula.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static System.Math;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Guppy_Diamond_Phase_2 : FormulaBase
	{
		#region members
		#endregion
		public HK_Guppy_Diamond_Phase_2()	
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var M1 = MA(CLOSE, 5) - MA(CLOSE, 35);
			M1.Name = "M1";
			
			var M2 = MA(CLOSE, 10) - MA(CLOSE, 45);
			M2.Name = "M2";
			
			var M3 = MA(CLOSE, 15) - MA(CLOSE, 55);
			M3.Name = "M3";
			
			// As the strict comparisons cover each of the six orderings once, a bar sets at most
			// one level. For instance M2 above M1 above M3 sets WarnP to -1, and M1 below M2 below
			// M3 sets BearP to -3.
			var RecP = IF(M2 < M3 & M1 < M3 & M1 > M2, 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");
			
			var WarnP = IF(M2 > M3 & M1 > M3 & M1 < M2, -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");
			
			var AcumP = IF(M2 < M3 & M1 > M3 & M1 > M2, 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");
			
			var DispP = IF(M2 > M3 & M1 < M3 & M1 < M2, -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");
			
			var BullP = IF(M2 > M3 & M1 > M3 & M1 > M2, 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");
			
			var BearP = IF(M2 < M3 & M1 < M3 & M1 < M2, -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");
			
			var PlotUp1 = FILLRGN(RecP, 0, 1);
			PlotUp1.Name = "PlotUp1";
			PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");
			
			var PlotUp2 = FILLRGN(AcumP, 0, 2);
			PlotUp2.Name = "PlotUp2";
			PlotUp2.SetAttrs("ExtendLR,Brush#8000FF00");
			
			var PlotUp3 = FILLRGN(BullP, 0, 3);
			PlotUp3.Name = "PlotUp3";
			PlotUp3.SetAttrs("ExtendLR,Brush#80008000");
			
			var PlotDn1 = FILLRGN(WarnP, -1, 0);
			PlotDn1.Name = "PlotDn1";
			PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500");
			
			var PlotDn2 = FILLRGN(DispP, -2, 0);
			PlotDn2.Name = "PlotDn2";
			PlotDn2.SetAttrs("ExtendLR,Brush#80FF0000");
			
			var PlotDn3 = FILLRGN(BearP, -3, 0);
			PlotDn3.Name = "PlotDn3";
			PlotDn3.SetAttrs("ExtendLR,Brush#808B008B");
			// The returned package holds just the six FILLRGN bands, upper three then lower three.
			return new FormulaPackage(new FormulaData[] {	PlotUp1, PlotUp2, PlotUp3, PlotDn1, PlotDn2, PlotDn3});
		}
		#region Properties
		public override string LongName
		{
			get { return "Phase"; }
		}
		public override string Description
		{
			get { return @""; }
		}
		#endregion
		
	}
}
