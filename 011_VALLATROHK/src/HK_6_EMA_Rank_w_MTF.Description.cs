using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
	/// <summary>
	/// This class is in namespace VALLATRO.HK, unlike its siblings, so references must use that
	/// path.
	/// </summary>
	public partial class HK_6_EMA_Rank_w_MTF : FormulaBase
	{
		public override string LongName => "Rank";
		public override string Description => "";
	}
}
