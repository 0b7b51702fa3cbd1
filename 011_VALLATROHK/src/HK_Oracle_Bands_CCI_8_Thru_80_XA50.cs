/*
 * Flags each bar where a 0–100 breadth score crosses above 50. The score counts how many of ten
 * moving averages of the typical price, with periods of 8, 16 and so on up to 80, the typical
 * price is at or above, then multiplies that count by ten. Only the crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK;
[UserCategory("HK")]
public class HK_Oracle_Bands_CCI_8_Thru_80_XA50 : FormulaBase
{
    public override string LongName => "Event";
    public override string Description => "";
	public override FormulaPackage Run(IDataProvider DP)
	{
	    // The provider is assigned first so that the HIGH, LOW and CLOSE read below come from this
	    // call's data.
	    DataProvider = DP;

        var TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";
        // The flag depends only on the sign of the ratio: its positive scaling cannot flip it, so
        // it is 1 exactly when TYP is not below its mean.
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
        var TOTALA = MA(TOTAL, 3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed");
        // TOTAL moves in steps of 10, so being above 50 means at least six of the ten periods
        // agree.
        var ALRTMSG = CROSSABOVE(TOTAL, 50); ALRTMSG.Name = "Event"; ALRTMSG.SetAttrs("ColorGreen");
		return new FormulaPackage([ALRTMSG], "");
	}
}
