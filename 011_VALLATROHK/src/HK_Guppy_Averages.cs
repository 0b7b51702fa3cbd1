/*
 * Plots two groups of six exponential moving averages of the close: a fast group with periods 3 to
 * 15 and a slow group with periods 30 to 60. The gap between each neighbouring pair in a group is
 * shaded. Each adjacent pair gets two FILLRGN series with opposite strict comparisons, one brush
 * for when the shorter average is above and another for when it is below. At most one of the two
 * is active on a bar, and where the neighbours are exactly equal neither is.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static System.Math;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Guppy_Averages : FormulaBase
	{
		#region members
		#endregion
		public HK_Guppy_Averages()	
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var A1 = EMA(CLOSE, 3); A1.Name = "A1"; A1.SetAttrs("ColorBlue");
			var A2 = EMA(CLOSE, 5); A2.Name = "A2"; A2.SetAttrs("ColorBlue");
			var A3 = EMA(CLOSE, 8); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
			var A4 = EMA(CLOSE, 10); A4.Name = "A4"; A4.SetAttrs("ColorBlue");
			var A5 = EMA(CLOSE, 12); A5.Name = "A5"; A5.SetAttrs("ColorBlue");
			var A6 = EMA(CLOSE, 15); A6.Name = "A6"; A6.SetAttrs("ColorBlue");
			
			var B1 = EMA(CLOSE, 30); B1.Name = "B1"; B1.SetAttrs("ColorRed");
			var B2 = EMA(CLOSE, 35); B2.Name = "B2"; B2.SetAttrs("ColorRed");
			var B3 = EMA(CLOSE, 40); B3.Name = "B3"; B3.SetAttrs("ColorRed");
			var B4 = EMA(CLOSE, 45); B4.Name = "B4"; B4.SetAttrs("ColorRed");
			var B5 = EMA(CLOSE, 50); B5.Name = "B5"; B5.SetAttrs("ColorRed");
			var B6 = EMA(CLOSE, 60); B6.Name = "B6"; B6.SetAttrs("ColorRed");
			
			// C1 to C10 cover the five adjacent pairs of the fast group, odd members for
			// shorter-above and even members for shorter-below.
			var C1 = FILLRGN(A1 > A2, A1, A2); C1.SetAttrs("Brush#5000FFFF");
			var C2 = FILLRGN(A1 < A2, A1, A2); C2.SetAttrs("Brush#50FF00FF");
			var C3 = FILLRGN(A2 > A3, A2, A3); C3.SetAttrs("Brush#5000FFFF");
			var C4 = FILLRGN(A2 < A3, A2, A3); C4.SetAttrs("Brush#50FF00FF");
			var C5 = FILLRGN(A3 > A4, A3, A4); C5.SetAttrs("Brush#5000FFFF");
			var C6 = FILLRGN(A3 < A4, A3, A4); C6.SetAttrs("Brush#50FF00FF");
			var C7 = FILLRGN(A4 > A5, A4, A5); C7.SetAttrs("Brush#5000FFFF");
			var C8 = FILLRGN(A4 < A5, A4, A5); C8.SetAttrs("Brush#50FF00FF");
			var C9 = FILLRGN(A5 > A6, A5, A6); C9.SetAttrs("Brush#5000FFFF");
			var C10 = FILLRGN(A5 < A6, A5, A6); C10.SetAttrs("Brush#50FF00FF");
			
			// Z1 to Z10 apply the same pairing to the slow group, with a separate pair of brushes.
			var Z1 = FILLRGN(B1 > B2, B1, B2); Z1.SetAttrs("Brush#500000FF");
			var Z2 = FILLRGN(B1 < B2, B1, B2); Z2.SetAttrs("Brush#50FF0000");
			var Z3 = FILLRGN(B2 > B3, B2, B3); Z3.SetAttrs("Brush#500000FF");
			var Z4 = FILLRGN(B2 < B3, B2, B3); Z4.SetAttrs("Brush#50FF0000");
			var Z5 = FILLRGN(B3 > B4, B3, B4); Z5.SetAttrs("Brush#500000FF");
			var Z6 = FILLRGN(B3 < B4, B3, B4); Z6.SetAttrs("Brush#50FF0000");
			var Z7 = FILLRGN(B4 > B5, B4, B5); Z7.SetAttrs("Brush#500000FF");
			var Z8 = FILLRGN(B4 < B5, B4, B5); Z8.SetAttrs("Brush#50FF0000");
			var Z9 = FILLRGN(B5 > B6, B5, B6); Z9.SetAttrs("Brush#500000FF");
			var Z10 = FILLRGN(B5 < B6, B5, B6); Z10.SetAttrs("Brush#50FF0000");
			// The package holds all 32 series: the twelve averages, then the ten fast fills, then
			// the ten slow fills.
			return new FormulaPackage(new FormulaData[] {	A1, A2, A3, A4, A5, A6, B1, B2, B3, B4, B5, B6, C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,Z1, Z2, Z3, Z4, Z5, Z6, Z7, Z8, Z9, Z10});
		}
		#region Properties
		public override string LongName
		{
			get { return "Averages"; }
		}
		public override string Description
		{
			get { return @""; }
		}
		#endregion
		
	}
}
