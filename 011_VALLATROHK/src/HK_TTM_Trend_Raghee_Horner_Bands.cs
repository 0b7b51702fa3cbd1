/*
 * Draws four bands from N1-bar moving averages of highs and of lows. The two averages are the
 * outer lines, and each is pulled inward by half of the N1-bar average true range. The lines are
 * returned as HB, AH, AL, LB for plotting.
 */
namespace VALLATRO.HK;

[JalveVel.Edge.UserCategory("HK")]
public class HK_TTM_Trend_Raghee_Horner_Bands : JalveVel.Edge.Scripting.FormulaBase
{
    public double N1;
    public double TYPE1;

    public HK_TTM_Trend_Raghee_Horner_Bands()
    {
        AddParam("N1", "34", "3", "100", string.Empty, JalveVel.Edge.Scripting.FormulaParamType.Int);
        AddParam("Type1", "5", "1", "8", string.Empty, JalveVel.Edge.Scripting.FormulaParamType.Int);
    }

    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;
        var m = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))))
.Named("Price");
        var a = (ATR(N1) * 0.5).Named("A");

        // HB is the plain average of highs and LB the plain average of lows. Since a is half an
        // ATR and not negative, AH never exceeds HB and AL never sits under LB.
        var hb = MA(H, N1).Named("HB").WithAttrs("width2,ColorGreen");
        // With MA(H) at 110 and ATR at 4, a is 2 and AH is 108. When the ATR exceeds the gap
        // between the two averages, AH ends below AL.
        var ah = (MA(H, N1) - a).Named("AH").WithAttrs("Width1,ColorCyan");
        var al = (MA(L, N1) + a).Named("AL").WithAttrs("Width1,ColorBlue");
        var lb = MA(L, N1).Named("LB").WithAttrs("Width2,ColorRed");

        return new JalveVel.Edge.Scripting.FormulaPackage([hb, ah, al, lb], string.Empty);
    }

    public override string LongName => "Bands";
    public override string Description => string.Empty;
}
