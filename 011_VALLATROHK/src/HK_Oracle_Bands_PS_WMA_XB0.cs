/*
 * Emits a one-bar event when an N-bar weighted moving average of the close stops being in a rising
 * state. The state comes from comparing how long ago the average last rose against how long ago it
 * last fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_Oracle_Bands_PS_WMA_XB0 : FormulaBase
{
    public double N;

    public HK_Oracle_Bands_PS_WMA_XB0()
    {
        // Registers N with the strings "5", "2" and "100", so it can be tuned from outside.
        this.AddParam("N", "5", "2", "100", "");
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        this.DataProvider = DP;
        var A = WMA(C, this.N) > REF(WMA(C, this.N), 1);
        A.Name = "A";
        var B = WMA(C, this.N) < REF(WMA(C, this.N), 1);
        B.Name = "B";
        // Flat bars match neither A nor B and keep the previous state. For example, rise, flat,
        // flat gives BARSSINCE(A)=2 and BARSSINCE(B) larger, so Long stays true.
        var Long = BARSSINCE(A) < BARSSINCE(B);
        Long.Name = "Long";
        Long.SetAttrs("ColorGreen");
        var D = IF(Long, 1, 0);
        D.Name = "D";
        var Event = CROSS(0.5, D);
        Event.Name = "Event";

        return new FormulaPackage(new[] { Event });
    }

    public override string LongName => "Event";

    public override string Description => "";
}
