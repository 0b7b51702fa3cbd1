/*
 * Puts a formula in the HK user category, declaring only its display name and an empty
 * description.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace LANDERA
{
	[UserCategory("HK")]
	public class HK_5_Trend_Pullback_w_MTF : FormulaBase
	{
		public override string LongName => "Trend Pullback - w MTF";
		public override string Description => "";
	}
}
