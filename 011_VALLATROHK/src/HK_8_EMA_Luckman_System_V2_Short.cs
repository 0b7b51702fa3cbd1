/*
 * Emits a one-bar event when the Luckman state built from the LE and SE tests turns short, so only
 * the start of each short run is marked.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge; 
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using static JalveVel.Edge.Scripting.FormulaBase;
	using VALLATRO;

	/// <summary>
	/// Luckman System with event change to start of trend v2
	/// Input: weeks
	/// </summary>

	[UserCategory("HK")]
	public class HK_8_EMA_Luckman_System_V2_Short : FormulaBase
	{
		public override string LongName => "Event";
		public override string Description => "";

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData LE = IF(C > REF(C,1) & C > O & C > EMA(C,8) & C > REF(H,1),1,0);
			LE.Name = "LE";
			LE.SetAttrs("ColorGreen");

			FormulaData SE = IF(C < REF(C,1) & C < O & C < EMA(C,8) & C < REF(L,1),1,0);
			SE.Name = "SE";
			SE.SetAttrs("ColorRed");

			FormulaData System = IF(BARSSINCE(LE)<BARSSINCE(SE),1,IF(BARSSINCE(SE)<BARSSINCE(LE),-1,0));
			System.Name = "System";

			// True only when the state is -1 now and was 0 or 1 one bar earlier; in the sequence
			// 1, -1, -1 only the middle bar fires.
			FormulaData Event = System==-1 & REF(System,1)>-1;
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");

			return new FormulaPackage(new FormulaData[]{Event}, "");

		}
	}
}
