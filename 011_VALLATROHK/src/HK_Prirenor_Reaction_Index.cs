/*
 * Multiplies the N-bar change in close by a factor that compares the bar's range with its N-period
 * exponential average, divided by the same ratio for volume. It then brackets the result with
 * bands 1.3185 standard deviations either side of its 34-bar moving average. Two FILLRGN series
 * shade the oscillator above and below zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static System.Math;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Prirenor_Reaction_Index : FormulaBase
	{
		#region members
		public double N;
		#endregion
		public HK_Prirenor_Reaction_Index()	
		{
			AddParam("N", "10", "0", "100", "", FormulaParamType.INTEGER);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			var M = C - REF(C, N);
			M.Name = "M";
			
			var RNG = H - L;
			RNG.Name = "RNG";
			
			// F grows when the range is wide against its average while volume is light against its
			// own.
			var F = (RNG / EMA(RNG, N)) / (V / EMA(V, N));
			F.Name = "F";
			
			var A1 = F * M;
			A1.Name = "A1";
			A1.SetAttrs("Width2,ColorBlue");
			
			var UZ = MA(A1, 34) + 1.3185 * STD(A1, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");
			
			var LZ = MA(A1, 34) - 1.3185 * STD(A1, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			
			var P1 = FILLRGN(A1 > 0, A1, 0);
			P1.SetAttrs("Brush#300000FF");
			
			var P2 = FILLRGN(A1 < 0, A1, 0);
			P2.SetAttrs("Brush#30FF0000");

			return new FormulaPackage(new FormulaData[] {	A1, UZ, LZ, P1, P2});
		}
		#region Properties
		public override string LongName
		{
			get { return "Osc"; }
		}
		public override string Description
		{
			get { return @""; }
		}
		#endregion
		
	}
}
