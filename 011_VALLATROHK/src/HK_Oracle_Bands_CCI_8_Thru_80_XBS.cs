/*
 * Flags each bar where a breadth score crosses below its own 3-bar moving average. The score
 * counts, across look-backs of 8 to 80 bars in steps of 8, how often the typical price is at or
 * above its mean, and scales the count to 0–100. Only the event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK;
[UserCategory("HK")]
public class HK_Oracle_Bands_CCI_8_Thru_80_XBS : FormulaBase
{
    public override string LongName => "Event";
    public override string Description => "";
	public override FormulaPackage Run(IDataProvider DP)
	{
	    DataProvider = DP;

        var TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";
        // This flag is 1 when TYP is at or above its 8-bar mean. The positive 0.015·AVEDEV divisor
        // leaves the sign of the ratio unchanged.
        var A5 = IF(((TYP - MA(TYP, 8)) / (0.015 * AVEDEV(TYP, 8)) >= 0), 1, 0); A5.Name = "A5";
        var A10 = IF(((TYP - MA(TYP, 16)) / (0.015 * AVEDEV(TYP, 16)) >= 0), 1, 0); A10.Name = "A10";
        var A15 = IF(((TYP - MA(TYP, 24)) / (0.015 * AVEDEV(TYP, 24)) >= 0), 1, 0); A15.Name = "A15";
        var A20 = IF(((TYP - MA(TYP, 32)) / (0.015 * AVEDEV(TYP, 32)) >= 0), 1, 0); A20.Name = "A20";
        var A25 = IF(((TYP - MA(TYP, 40)) / (0.015 * AVEDEV(TYP, 40)) >= 0), 1, 0); A25.Name = "A25";
        var A30 = IF(((TYP - MA(TYP, 48)) / (0.015 * AVEDEV(TYP, 48)) >= 0), 1, 0); A30.Name = "A30";
        var A35 = IF(((TYP - MA(TYP, 56)) / (0.015 * AVEDEV(TYP, 56)) >= 0), 1, 0); A35.Name = "A35";
        var A40 = IF(((TYP - MA(TYP, 64)) / (0.015 * AVEDEV(TYP, 64)) >= 0), 1, 0); A40.Name = "A40";
        var A45 = IF(((TYP - MA(TYP, 72)) / (0.015 * AVEDEV(TYP, 72)) >= 0), 1, 0); A45.Name = "A45";
        var A50 = IF(((TYP - MA(TYP, 80)) / (0.015 * AVEDEV(TYP, 80)) >= 0), 1, 0); A50.Name = "A50";
        var TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width2,ColorBlack");
        // This is the plain 3-bar mean of TOTAL. For example, readings of 80, 80 and 50 give 70,
        // which puts a TOTAL of 50 below it.
        var TOTALA = MA(TOTAL, 3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed");
        var ALRTMSG = CROSSBELOW(TOTAL, TOTALA); ALRTMSG.Name = "Event"; ALRTMSG.SetAttrs("ColorRed");
		return new FormulaPackage([ALRTMSG], "");
	}
}
