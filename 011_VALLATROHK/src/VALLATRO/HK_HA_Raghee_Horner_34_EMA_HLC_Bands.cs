/*
 * Plots three 34-period exponential averages taken from the STOCKHEIKINASHI series. They are its
 * highs HH as the upper band HB, HC as the centre CB and its lows HL as the lower band LB. They
 * are returned in that order, top to bottom, and LongName and Description are both empty strings.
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
public class HK_HA_Raghee_Horner_34_EMA_HLC_Bands : FormulaBase
{
	public HK_HA_Raghee_Horner_34_EMA_HLC_Bands ()
	{
	}
	public override FormulaPackage Run (Scripting.DataProvider.IDataProvider DP)
	{
		DataProvider = DP;
		FormulaData HC = STOCKHEIKINASHI;
		HC.Name = "HC";
		FormulaData HO = HC ["O"];
		HO.Name = "HO";
		FormulaData HH = HC ["H"];
		HH.Name = "HH";
		FormulaData HL = HC ["L"];
		HL.Name = "HL";
		FormulaData HB = EMA (HH, 34);
		HB.Name = "HB";
		HB.SetAttrs ("width2,ColorGreen");
		FormulaData CB = EMA (HC, 34);
		CB.Name = "CB";
		CB.SetAttrs ("width2,ColorBlue");
		FormulaData LB = EMA (HL, 34);
		LB.Name = "LB";
		LB.SetAttrs ("width2,ColorRed");
		
		return new FormulaPackage (new FormulaData[] {HB,CB,LB}, "");
	}
	public override string LongName {
		get {
			return "";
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
