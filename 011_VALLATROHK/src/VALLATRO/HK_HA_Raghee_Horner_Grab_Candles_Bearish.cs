/*
 * Signals the bar on which HC first drops below LB, the lower band of a 34-period EMA channel
 * built from the highs, HC and the lows. Only Event is returned; the Bullish and Neutral series
 * are computed beside it.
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
public class HK_HA_Raghee_Horner_Grab_Candles_Bearish : FormulaBase
{
	public HK_HA_Raghee_Horner_Grab_Candles_Bearish ()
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
		FormulaData Bullish = IF (HC > HB, 1, 0);
		Bullish.Name = "Bullish";
		Bullish.SetAttrs ("width2,ColorGreen");
		FormulaData Bearish = IF (HC < LB, 1, 0);
		Bearish.Name = "Bearish";
		Bearish.SetAttrs ("width2,ColorRed");
		FormulaData Neutral = IF (HC < HB & C > LB, 1, 0);
		Neutral.Name = "Neutral";
		Neutral.SetAttrs ("width2,ColorBlue");
		// Bearish is 1 or 0, so it crosses above 0.5 only on a bar where it turns from 0 to 1. A
		// run of consecutive bars below LB therefore yields one event, at its first bar.
		FormulaData Event = CROSSABOVE (Bearish, 0.5);
		Event.Name = "Event";
		
		return new FormulaPackage (new FormulaData[] {Event}, "");
	}
	public override string LongName {
		get {
			return "Event";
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
