/*
 * Turns the same long and short entry tests into a lasting state: 1 after a long signal until a
 * short one, -1 the reverse. It then shades the band for that state.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge; 
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using static JalveVel.Edge.Scripting.FormulaBase;
	using VALLATRO;

	/// <summary>
	/// Luckman System with event change after BS
	/// Input: weeks & months
	/// </summary>

	[UserCategory("HK")]
	public class HK_8_EMA_Luckman_System_V2 : FormulaBase
	{
		public override string LongName => "System";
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

			// Whichever signal fired more recently wins, and equal counts give 0. For example, LE
			// two bars ago and SE five bars ago gives 2 < 5, so System is 1.
			FormulaData System = IF(BARSSINCE(LE)<BARSSINCE(SE),1,IF(BARSSINCE(SE)<BARSSINCE(LE),-1,0));
			System.Name = "System";

			FormulaData OSLE = FILLRGN(System==1,0,1);
			OSLE.SetAttrs("ExtendLR,Brush#50008000");

			FormulaData OSSE = FILLRGN(System==-1,-1,0);
			OSSE.SetAttrs("ExtendLR,Brush#50800000");

			return new FormulaPackage(new FormulaData[]{System,OSLE,OSSE}, "");
		}
	}
}
