/*
 * Plots a stop line equal to the N1-bar moving average of lows plus half the N1-bar average true
 * range. It also plots the same line lagged one bar. The gap between the two is shaded with one
 * brush where the line rose since the previous bar and another where it fell.
 */
namespace VALLATRO.HK;

[JalveVel.Edge.UserCategory("HK")]
public class HK_TTM_Trend_StopLine : JalveVel.Edge.Scripting.FormulaBase
{
    public double N1;
    public double TYPE1;

    public HK_TTM_Trend_StopLine()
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
        // REF by 1 shifts AL one bar back, so comparing al with ral tests whether the line rose or
        // fell on each bar. When the two are equal, neither region is filled.
        var ral = REF(al, 1.0).Named("RAL").WithAttrs("Width2,ColorRed");

        var a1 = FILLRGN(al > ral, al, ral).WithAttrs("Brush#850000FF");
        var a2 = FILLRGN(al < ral, al, ral).WithAttrs("Brush#85FF0000");

        return new JalveVel.Edge.Scripting.FormulaPackage([al, ral, a1, a2], string.Empty);
    }

    public override string LongName => "Plot on Price";
    public override string Description => string.Empty;
}
