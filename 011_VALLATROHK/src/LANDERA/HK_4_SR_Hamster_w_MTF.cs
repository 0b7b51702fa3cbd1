/*
 * Registers a formula in the HK user category that supplies only a display name and an empty
 * description.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace LANDERA
{
	[UserCategory("HK")]
	public class HK_4_SR_Hamster_w_MTF : FormulaBase
	{
		public override string LongName => "SR Hamster - w MTF";
		public override string Description => "";
	}
}
