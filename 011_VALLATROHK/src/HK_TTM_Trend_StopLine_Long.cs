/*
 * Emits a single event series that marks bars where the stop line crosses above its own value from
 * one bar earlier, that is, where the line turns upward. The stop line is the N1-bar moving
 * average of lows plus half the N1-bar ATR.
 */
namespace VALLATRO.HK;

[JalveVel.Edge.UserCategory("HK")]
public class HK_TTM_Trend_StopLine_Long : JalveVel.Edge.Scripting.FormulaBase
{
    public double N1;
    public double TYPE1;

    public HK_TTM_Trend_StopLine_Long()
    {
        AddParam("N1", "6", "2", "100", string.Empty, JalveVel.Edge.Scripting.FormulaParamType.Int);
        AddParam("Type1", "5", "1", "8", string.Empty, JalveVel.Edge.Scripting.FormulaParamType.Int);
    }

    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;
        var m = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))))
    .Named("Price");
        var a = (ATR(N1) * 0.5).Named("A");

        var al = (MA(L, N1) + a).Named("AL").WithAttrs("Width2,ColorBlue");
        var ral = REF(al, 1.0).Named("RAL").WithAttrs("Width2,ColorRed");

        // Because ral is al one bar back, the cross lands on the bar where the line starts rising
        // after falling. For example, values 50, 49, 51 signal on the 51 bar, where 51 exceeds the
        // lagged 49.
        var n = CROSSABOVE(al, ral).Named("Event").WithAttrs("Width2,ColorGreen");

        return new JalveVel.Edge.Scripting.FormulaPackage([n], string.Empty);
    }

    public override string LongName => "event";
    public override string Description => string.Empty;
}
