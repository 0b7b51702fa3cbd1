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
	public class HK_8_EMA_Luckman_System_V2_Long_WKLY : FormulaBase
	{
		public override string LongName => "Event";
		public override string Description => "";

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Runs the daily long-event formula on weekly bars, so an event marks the week a long
			// regime begins.
			FormulaData Event = FML ("HK.HK_8_EMA_Luckman_System_V2_Long#WEEK1");
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event}, "");

		}
	}
}
