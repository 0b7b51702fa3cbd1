/*
 * Adds a 65-bar MA trend filter to the Luckman long and short flags, then shades each bar as long,
 * short or neither.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge; 
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using static JalveVel.Edge.Scripting.FormulaBase;
	using VALLATRO;

	/// <summary>
	/// Luckman System
	/// Input: Weeks
	/// </summary>

	[UserCategory("HK")]
	public class HK_8_EMA_Luckman_w_3cc65_Trend_System : FormulaBase
	{
		public override string LongName => "System";
		public override string Description => "";

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// SUM of the 0/1 test over 3 bars exceeds 2 only when it equals 3, so the close must
			// sit above the 65-bar MA on all of the last three bars.
			FormulaData LE = IF(C > REF(C,1) & C > O & C > EMA(C,8) & C > REF(H,1) & SUM((C > MA(C,65)),3) > 2 ,1,0);
			LE.Name = "LE";
			LE.SetAttrs("ColorGreen");

			// Short mirror: all three closes must be below the MA.
			FormulaData SE = IF(C < REF(C,1) & C < O & C < EMA(C,8) & C < REF(L,1) & SUM((C < MA(C,65)),3) > 2 ,1,0);
			SE.Name = "SE";
			SE.SetAttrs("ColorRed");

			FormulaData OSLE = FILLRGN(LE==1,0,LE);
			OSLE.SetAttrs("Brush#50008000");

			FormulaData OSSE = FILLRGN(SE==1,0,SE);
			OSSE.SetAttrs("Brush#50800000");

			FormulaData FREE = FILLRGN(LE==0 & SE==0,0,1);
			FREE.SetAttrs("Brush#501E90FF");

			return new FormulaPackage(new FormulaData[]{OSLE, OSSE, FREE}, "");
		}
	}
}
