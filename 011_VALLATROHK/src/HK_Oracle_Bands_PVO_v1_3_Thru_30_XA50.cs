/*
 * Builds the same 0–100 volume score and emits an event when it crosses above the fixed level 50.
 * Ten volume oscillators, each the gap between two EMAs of volume three bars apart in span, are
 * turned into negative/non-negative flags. The flags are summed into Total, which alone drives
 * Event. Only Event is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_Oracle_Bands_PVO_v1_3_Thru_30_XA50 : FormulaBase
{
    public HK_Oracle_Bands_PVO_v1_3_Thru_30_XA50()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        this.DataProvider = DP;
        // Shorter EMA minus longer EMA, divided by the shorter EMA, times 100. EMA(V,9)=90 and
        // EMA(V,12)=100 give about -11.1, so that band is negative.
        var PVO5 = (EMA(V, 3) - EMA(V, 6)) / EMA(V, 3) * 100;
        PVO5.Name = "PVO5";
        var PVO10 = (EMA(V, 6) - EMA(V, 9)) / EMA(V, 6) * 100;
        PVO10.Name = "PVO10";
        var PVO15 = (EMA(V, 9) - EMA(V, 12)) / EMA(V, 9) * 100;
        PVO15.Name = "PVO15";
        var PVO20 = (EMA(V, 12) - EMA(V, 15)) / EMA(V, 12) * 100;
        PVO20.Name = "PVO20";
        var PVO25 = (EMA(V, 15) - EMA(V, 18)) / EMA(V, 15) * 100;
        PVO25.Name = "PVO25";
        var PVO30 = (EMA(V, 18) - EMA(V, 21)) / EMA(V, 18) * 100;
        PVO30.Name = "PVO30";
        var PVO35 = (EMA(V, 21) - EMA(V, 24)) / EMA(V, 21) * 100;
        PVO35.Name = "PVO35";
        var PVO40 = (EMA(V, 24) - EMA(V, 27)) / EMA(V, 24) * 100;
        PVO40.Name = "PVO40";
        var PVO45 = (EMA(V, 27) - EMA(V, 30)) / EMA(V, 27) * 100;
        PVO45.Name = "PVO45";
        var PVO50 = (EMA(V, 30) - EMA(V, 33)) / EMA(V, 30) * 100;
        PVO50.Name = "PVO50";
        // Each flag is 0 when its oscillator is at or above zero and 1 when it is below zero.
        var A5 = IF(PVO5 >= 0, 0, 1);
        A5.Name = "A5";
        var A10 = IF(PVO10 >= 0, 0, 1);
        A10.Name = "A10";
        var A15 = IF(PVO15 >= 0, 0, 1);
        A15.Name = "A15";
        var A20 = IF(PVO20 >= 0, 0, 1);
        A20.Name = "A20";
        var A25 = IF(PVO25 >= 0, 0, 1);
        A25.Name = "A25";
        var A30 = IF(PVO30 >= 0, 0, 1);
        A30.Name = "A30";
        var A35 = IF(PVO35 >= 0, 0, 1);
        A35.Name = "A35";
        var A40 = IF(PVO40 >= 0, 0, 1);
        A40.Name = "A40";
        var A45 = IF(PVO45 >= 0, 0, 1);
        A45.Name = "A45";
        var A50 = IF(PVO50 >= 0, 0, 1);
        A50.Name = "A50";
        // Multiplying the 0–10 flag count by 10 gives a score from 0 to 100 in steps of 10. For
        // example, seven negative bands make 70.
        var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        var TotalA = MA(Total, 3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
        // Because Total moves in steps of 10, passing 50 means six or more bands are negative on
        // the crossing bar.
        var Event = CROSSABOVE(Total, 50);
        Event.Name = "Event";
        Event.SetAttrs("ColorGreen");

        return new FormulaPackage(new[] { Event });
    }

    public override string LongName => "Event";

    public override string Description => "";
}
