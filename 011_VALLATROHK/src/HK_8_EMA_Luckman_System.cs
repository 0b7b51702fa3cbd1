/*
 * Flags bars that pass four long tests or four short tests against the open, an 8-bar EMA and the
 * prior bar, and shades each bar by which set passed.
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
	public class HK_8_EMA_Luckman_System : FormulaBase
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

			FormulaData OSLE = FILLRGN(LE==1,0,LE);
			OSLE.SetAttrs("Brush#50008000");

			FormulaData OSSE = FILLRGN(SE==1,0,SE);
			OSSE.SetAttrs("Brush#50800000");

			// Covers bars where neither flag is set; LE and SE are never both 1, because one needs
			// C above REF(C,1) and the other below it.
			FormulaData FREE = FILLRGN(LE==0 & SE==0,0,1);
			FREE.SetAttrs("Brush#501E90FF");

			return new FormulaPackage(new FormulaData[]{OSLE, OSSE, FREE}, "");
		}
	}
}
