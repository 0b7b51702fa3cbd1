/*
 * Draws two bands from the STOCKHEIKINASHI series: a moving average of its highs HH over HN bars
 * and one of its lows HL over LN bars.
 */
using System;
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
public class HK_HA_HL_Bands : FormulaBase
{
	public HK_HA_HL_Bands ()
	{
		// Registers the two user parameters with defaults 10 and 8 and the limits 0 and 100. Run
		// uses the fields HN and LN as the two MA periods.
		AddParam ("HN", "10", "0", "100", "", FormulaParamType.Double);
		AddParam ("LN", "8", "0", "100", "", FormulaParamType.Double);
	}
	public double HN;
	public double LN;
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
		FormulaData HB = MA (HH, HN);
		HB.Name = "HB";
		HB.SetAttrs ("width2,ColorGreen");
		FormulaData LB = MA (HL, LN);
		LB.Name = "LB";
		LB.SetAttrs ("width2,ColorRed");
		
		return new FormulaPackage (new FormulaData[] {HB,LB}, "");
	}
	public override string LongName {
		get {
			return "Bands";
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
