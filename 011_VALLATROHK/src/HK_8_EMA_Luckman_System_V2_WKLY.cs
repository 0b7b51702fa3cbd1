/*
 * Reuses the System series of HK_8_EMA_Luckman_System_V2, fetched with the #Week1 suffix, and
 * shades the same long and short bands from it.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge; 
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using static JalveVel.Edge.Scripting.FormulaBase;
	using VALLATRO;

	/// <summary>
	/// Weekly Luckman System
	/// Input: weeks
	/// </summary>

	[UserCategory("HK")]
	public class HK_8_EMA_Luckman_System_V2_WKLY : FormulaBase
	{
		public override string LongName => "System";
		public override string Description => "";

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Holds 1, -1 or 0 as set by that formula, and this value drives both fills below.
			FormulaData System = FML ("HK.HK_8_EMA_Luckman_System_V2[System]#Week1");
			System.Name = "SystemW";
			
			FormulaData OSLE = FILLRGN(System==1,0,1);
			OSLE.SetAttrs("ExtendLR,Brush#50008000");

			FormulaData OSSE = FILLRGN(System==-1,-1,0);
			OSSE.SetAttrs("ExtendLR,Brush#50800000");

			return new FormulaPackage(new FormulaData[]{System,OSLE,OSSE}, "");
		}
	}
}
