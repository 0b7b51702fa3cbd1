/*
 * Computes a per-bar ratio A from open, high, low and close and derives A2 from A over N bars and
 * A3 from A2 over SN bars. Run returns these lines for drawing, together with a constant 50 line,
 * two bands set 1.3185 STD(A2, 30) above and below MA(A2, 30), and four shaded regions. The fills
 * compare A2 with A3, and compare both with 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PctB_Barics : FormulaBase
	{
		public double N;
		public double SN;

		public HK_PctB_Barics()
		{
			AddParam("N", "3", "2", "100", "", FormulaParamType.Normal);
			AddParam("SN", "8", "3", "100", "", FormulaParamType.Normal);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any formula is built from H, O, C and L.
			DataProvider = DP;

			FormulaData Q = (IF(H > O, (H - O) + (C - L), (C - L)));
			// Worked example: H=12, O=10, C=11, L=9 gives Q=4 and a second term of 2, so
			// A=100*4/6≈66.7. A bar with H equal to L takes 50. When L≤O,C≤H and H>L, the divisor
			// is positive.
			FormulaData A = IF(H > L, 100 * (Q / (IF(H > O, (H - O) + (C - L), (C - L)) + IF(O > L, (O - L) + (H - C), (H - C)))), 50); A.Name = "A";
			FormulaData A2 = MA(A, N); A2.Name = "A2"; A2.SetAttrs("ColorGreen");
			FormulaData A3 = MA(A2, SN); A3.Name = "A3"; A3.SetAttrs("ColorRed");

			FormulaData Fifty = 50; Fifty.Name = "Fifty"; Fifty.SetAttrs("colorBlack");
			FormulaData UZ = MA(A2, 30) + 1.3185 * STD(A2, 30); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
			FormulaData LZ = MA(A2, 30) - 1.3185 * STD(A2, 30); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
			FormulaData FRGra = FILLRGN((A2 > A3), A3, A2); FRGra.SetAttrs("Brush#50008000");
			FormulaData FRRed = FILLRGN((A2 < A3), A3, A2); FRRed.SetAttrs("Brush#50800000");
			FormulaData AMX = MAX(A2, A3); AMX.Name = "AMX";
			FormulaData AMN = MIN(A2, A3); AMN.Name = "AMN";
			// FRBlue shades only where the lower of A2 and A3 is above 50, so both lines are above
			// it; FRPink is the mirror case below 50.
			FormulaData FRBlue = FILLRGN((AMN > Fifty), AMN, Fifty); FRBlue.SetAttrs("Brush#500000FF");
			FormulaData FRPink = FILLRGN((AMX < Fifty), AMX, Fifty); FRPink.SetAttrs("Brush#75FF00FF");

			return new FormulaPackage(new[] { A2, A3, Fifty, UZ, LZ, FRGra, FRRed, FRBlue, FRPink });
		}

		public override string LongName
		{
			get { return "Osc"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
