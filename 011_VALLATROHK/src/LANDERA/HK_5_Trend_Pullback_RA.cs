/*
 * Lists a formula under the HK user category by giving it a display name and an empty description.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace LANDERA
{
	[UserCategory("HK")]
	public class HK_5_Trend_Pullback_RA : FormulaBase
	{
		public override string LongName => "Trend Pullback - RA";
		public override string Description => "";
	}
}
