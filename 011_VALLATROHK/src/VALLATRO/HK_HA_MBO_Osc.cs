/*
 * Builds an oscillator, MBO, from the gap between a 25-bar and a 200-bar SMA of HC. It splits MBO
 * into four coloured series by its sign and by its direction against the previous bar. Each split
 * series holds MBO on its own bars and 0 elsewhere. One FILLRGN per series, with a constant
 * condition of 1, shades between that series and zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using Scripting = JalveVel.Edge.Scripting;
using FormulaParamType = JalveVel.Edge.Scripting.FormulaParamType;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO
{
namespace LANDERA
{
[UserCategory("LANDERA")]
public class HK_HA_MBO_Osc : FormulaBase
{
	public HK_HA_MBO_Osc ()
	{
	}
	public override FormulaPackage Run (Scripting.DataProvider.IDataProvider DP)
	{
		DataProvider = DP;
		FormulaData HC = STOCKHEIKINASHI;
		HC.Name = "HC";
		FormulaData MBO = SMA (HC, 25) - SMA (HC, 200);
		MBO.Name = "MBO";
		MBO.SetAttrs ("Width2,ColorBlack");
		FormulaData Con1 = MBO >= 0;
		Con1.Name = "Con1";
		FormulaData Con2 = MBO < 0;
		Con2.Name = "Con2";
		// Con3 and Con4 compare with the value one bar back. A bar equal to the previous one meets
		// neither, so all four split series are 0 there.
		FormulaData Con3 = MBO > REF (MBO, 1);
		Con3.Name = "Con3";
		FormulaData Con4 = MBO < REF (MBO, 1);
		Con4.Name = "Con4";
		// Example: MBO 1.5 after 1.0 meets Con1 and Con3, so BullRise is 1.5 on that bar.
		FormulaData BullRise = IF (Con1 & Con3, MBO, 0);
		BullRise.Name = "BullRise";
		BullRise.SetAttrs ("Width2,ColorLime");
		FormulaData BullFall = IF (Con1 & Con4, MBO, 0);
		BullFall.Name = "BullFall";
		BullFall.SetAttrs ("Width2,ColorGreen");
		FormulaData BearFall = IF (Con2 & Con4, MBO, 0);
		BearFall.Name = "BearFall";
		BearFall.SetAttrs ("Width2,ColorRed");
		FormulaData BearRise = IF (Con2 & Con3, MBO, 0);
		BearRise.Name = "BearRise";
		BearRise.SetAttrs ("Width2,ColorDarkRed");
		FormulaData PotGreenLong = FILLRGN (1, BullRise, 0);
		PotGreenLong.SetAttrs ("Brush#5000FF00");
		FormulaData PotGreenShort = FILLRGN (1, BullFall, 0);
		PotGreenShort.SetAttrs ("Brush#50006400");
		FormulaData PotRedLong = FILLRGN (1, BearRise, 0);
		PotRedLong.SetAttrs ("Brush#508B0000");
		FormulaData PotRedShort = FILLRGN (1, BearFall, 0);
		PotRedShort.SetAttrs ("Brush#50FF0000");
		
		return new FormulaPackage (new FormulaData[] {BullRise,BullFall,BearFall,BearRise,PotGreenLong,PotGreenShort,PotRedLong,
			PotRedShort}, "");
	}
	public override string LongName {
		get {
			return "Osc";
		}
	}
	public override string Description {
		get {
			return "";
		}
	}
}
}
}
