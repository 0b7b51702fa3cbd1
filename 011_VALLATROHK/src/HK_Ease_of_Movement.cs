/*
 * Takes the bar-to-bar change in the midpoint of H and L, divides it by V per unit of H minus L,
 * and smooths the result with an EMA over N bars. It returns that one blue series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Ease_of_Movement : FormulaBase
	{
		public double N;
		public HK_Ease_of_Movement()
		{
			AddParam("N", "13", "2", "100", "", FormulaParamType.Default);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;///Required
			
			// A bar where H equals L makes the inner divisor H minus L zero.
			FormulaData _A = EMA(((H+L)/2-REF((H+L)/2,1))/(V/(H-L)),N);
			_A.Name = "A";
			_A.SetAttrs("ColorBlue");
			
			return new FormulaPackage(new FormulaData[]{_A}, "");
		}

		public override string LongName
		{
			get
			{
				return "Plot";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
