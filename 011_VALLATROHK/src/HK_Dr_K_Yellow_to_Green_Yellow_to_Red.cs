/*
 * Marks Heikin-Ashi colour changes that pass through a yellow bar. A bar is green when HC is at or
 * above its open and red when HC is at or below it, so a flat bar is both. Yellow means the colour
 * flipped from the previous bar. Color codes green 1, red 2, yellow 3 and otherwise 0, tested in
 * that order. YtG and YtR flag a yellow bar followed by green or red.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
	[UserCategory("HK")]
	public class HK_Dr_K_Yellow_to_Green_Yellow_to_Red : FormulaBase
	{
		public HK_Dr_K_Yellow_to_Green_Yellow_to_Red()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var HC = STOCKHEIKINASHI; HC.Name = "HC";
			var HO = HC["O"]; HO.Name = "HO";
			var HH = HC["H"]; HH.Name = "HH";
			var HL = HC["L"]; HL.Name = "HL";
			var Green = HC >= HO; Green.Name = "Green";
			var Red = HC <= HO; Red.Name = "Red";
			var Yellow = (REF(Green, 1) & Red | REF(Red, 1) & Green); Yellow.Name = "Yellow";
			var Color = IF(Green & NOT(REF(Red, 1)), 1, IF(Red & NOT(REF(Green, 1)), 2, IF(Yellow, 3, 0))); Color.Name = "Color";
			var YtG = ((REF(Color, 1) == 3) & (Color == 1)); YtG.Name = "YtG";
			var YtR = ((REF(Color, 1) == 3) & (Color == 2));YtR.Name = "YtR";
			
			FormulaData[] allPlots = { YtG,YtR};

			return new FormulaPackage(allPlots, "");
		}
		public override string LongName
		{
			get
			{
				return "Osc";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
