namespace VALLATRO.HK
{
	using JalveVel.Edge; 
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using static JalveVel.Edge.Scripting.FormulaBase;
	using VALLATRO;

	/// <summary>
	/// EMA Rank with MTF filter
	/// Input: Intervals
	/// </summary>

	public partial class HK_6_EMA_Rank_w_MTF_w_Pointscore_XBPSL : FormulaBase
	{
		public override string LongName => "Event";
		public override string Description => "";
	}
}
