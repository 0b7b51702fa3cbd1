/*
 * Computes a five-bar weighted average of the close. The current close and the four closes before
 * it are weighted by the sines of 30, 60, 90, 120 and 150, and the result is returned as one
 * width-2 blue line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
	public class HK_SWMA_Sine_Weighted_MA:FormulaBase
	{
		public HK_SWMA_Sine_Weighted_MA():base()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData PI = 3.1415926;
			PI.Name = "PI";
			FormulaData SD = 30D;
			SD.Name = "SD";
			var S1 = SIN( 30)*C;
			S1.Name = "S1";
			var S2 = SIN( 60)*REF(C,1);
			S2.Name = "S2";
			var S3 = SIN( 90)*REF(C,2);
			S3.Name = "S3";
			var S4 = SIN(120)*REF(C,3);
			S4.Name = "S4";
			var S5 = SIN(150)*REF(C,4);
			S5.Name = "S5";
			var Num = S1+S2+S3+S4+S5;
			Num.Name = "Num";
			// The divisor is the sum of the same five sines used as weights in S1 to S5, so
			// Num/Den stays a weighted average of the closes; change both sides together.
			var Den = SIN(SD)+SIN(2*SD)+SIN(3*SD)+SIN(4*SD)+SIN(5*SD);
			Den.Name = "Den";
			
			var SWMA = Num/Den;
			SWMA.Name = "SWMA";
			SWMA.SetAttrs("width2,ColorBlue");
			
			return new FormulaPackage(new[] { SWMA });
		}

		public override string LongName
		{
			get { return "MA"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}
}
