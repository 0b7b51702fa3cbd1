/*
 * Sums three RSI votes on the close into a single oscillator drawn as sticks.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

	[UserCategory("HK")]
	public class HK_3_RSI_System : FormulaBase
	{
		/// <summary>
		/// RSI periods read by Run; each one matches an integer parameter registered in the
		/// constructor.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		
		public HK_3_RSI_System() : base()
		{
			base.AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
			base.AddParam("N2", "8", "4", "100", "", FormulaParamType.Integer);
			base.AddParam("N3", "13", "5", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{

			base.DataProvider = DP;

			// Each vote is +1 when the RSI over its period is above 50, and -1 otherwise,
			// including when it is exactly 50.
			FormulaData A1 = IF(RSI(C, N1) > 50, 1, -1); A1.Name = "A1";
			FormulaData A2 = IF(RSI(C, N2) > 50, 1, -1); A2.Name = "A2";
			FormulaData A3 = IF(RSI(C, N3) > 50, 1, -1); A3.Name = "A3";
			// Con1 can only be -3, -1, 1 or 3. Example: two votes up and one down give 1.
			FormulaData Con1 = A1 + A2 + A3; Con1.Name = "Con1"; Con1.SetAttrs("Colorstick");

			return new FormulaPackage(new FormulaData[]{Con1}, "");
			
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
