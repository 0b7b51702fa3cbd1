/*
 * Emits one stick series from the 50- and 200-bar moving averages of the close: 0.5 on a bar where
 * the short average crosses above the long one, -0.5 where it crosses below, and 0 otherwise.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static System.Math;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Golden_Cross_vs_Death_Cross : FormulaBase
	{
		#region members
		#endregion
		public HK_Golden_Cross_vs_Death_Cross()	
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";
			
			var ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";
			
			var GX = CROSSABOVE(ML1, ML2);
			GX.Name = "GX";
			GX.SetAttrs("Width2,ColorCyan");
			
			var DX = CROSSBELOW(ML1, ML2);
			DX.Name = "DX";
			DX.SetAttrs("Width2,ColorDarkRed");
			
			// The upward cross is tested first, so it would win if both flags were set on one bar;
			// GX and DX are styled but only X is returned.
			var X = IF(GX, 0.5, IF(DX, -0.5, 0));
			X.Name = "X";
			X.SetAttrs("width2,ColorStick");

			return new FormulaPackage(new FormulaData[] {	X});
		}
		#region Properties
		public override string LongName
		{
			get { return "Binary"; }
		}
		public override string Description
		{
			get { return @""; }
		}
		#endregion
		
	}
}
