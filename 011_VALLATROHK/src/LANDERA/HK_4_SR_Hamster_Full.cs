using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace LANDERA
{
	/// <summary>
	/// Filed under the "LANDERA" category with the other LANDERA entries; declares only a display
	/// name.
	/// </summary>
	[UserCategory("HK")]
	public class HK_4_SR_Hamster_Full : FormulaBase
	{
		public override string LongName => "SR Hamster - Full";
		public override string Description => "";
	}
}
