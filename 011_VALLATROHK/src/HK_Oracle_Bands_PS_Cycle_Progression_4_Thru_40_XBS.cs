/*
 * Scores how persistently the series C has moved one way over ten look-back windows, and flags the
 * bars where that score turns down. Each block counts the bars in a window where C rose against
 * REF(C,1) and the bars where it fell, then marks which side is ahead. BARSSINCE then decides
 * which side was ahead more recently. The ten Long flags are summed and scaled into Total,
 * smoothed by a three-bar MA, and the bars where Total crosses below that average form the only
 * series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_Oracle_Bands_PS_Cycle_Progression_4_Thru_40_XBS : FormulaBase
{
    public HK_Oracle_Bands_PS_Cycle_Progression_4_Thru_40_XBS()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;
        // B5 and A5 compare the up count and the down count over the last 4 bars. A tie, such as 2
        // up and 2 down, leaves both false, and bars where C equals REF(C,1) add to neither count.
        var B5=SUM(IF(C>REF(C,1),1,0),4)<SUM(IF(C<REF(C,1),1,0),4);
        B5.Name = "B5";
        var A5=SUM(IF(C>REF(C,1),1,0),4)>SUM(IF(C<REF(C,1),1,0),4);
        A5.Name = "A5";
        // Long5 holds while A5 was true more recently than B5. For example, A5 last true 1 bar ago
        // and B5 last true 6 bars ago gives 1 < 6. Equal counts leave both Long5 and Short5 false.
        var Long5=BARSSINCE(A5)<BARSSINCE(B5);
        Long5.Name = "Long5";
        Long5.SetAttrs("ColorGreen");
        var Short5=BARSSINCE(A5)>BARSSINCE(B5);
        Short5.Name = "Short5";
        Short5.SetAttrs("ColorRed");
        // The same block repeats with windows of 8, 12, 16 and so on up to 40 bars, so the number
        // in each name is not the window length.
        var B10=SUM(IF(C>REF(C,1),1,0),8)<SUM(IF(C<REF(C,1),1,0),8);
        B10.Name = "B10";
        var A10=SUM(IF(C>REF(C,1),1,0),8)>SUM(IF(C<REF(C,1),1,0),8);
        A10.Name = "A10";
        var Long10=BARSSINCE(A10)<BARSSINCE(B10);
        Long10.Name = "Long10";
        Long10.SetAttrs("ColorGreen");
        var Short10=BARSSINCE(A10)>BARSSINCE(B10);
        Short10.Name = "Short10";
        Short10.SetAttrs("ColorRed");
        var B15=SUM(IF(C>REF(C,1),1,0),12)<SUM(IF(C<REF(C,1),1,0),12);
        B15.Name = "B15";
        var A15=SUM(IF(C>REF(C,1),1,0),12)>SUM(IF(C<REF(C,1),1,0),12);
        A15.Name = "A15";
        var Long15=BARSSINCE(A15)<BARSSINCE(B15);
        Long15.Name = "Long15";
        Long15.SetAttrs("ColorGreen");
        var Short15=BARSSINCE(A15)>BARSSINCE(B15);
        Short15.Name = "Short15";
        Short15.SetAttrs("ColorRed");
        var B20=SUM(IF(C>REF(C,1),1,0),16)<SUM(IF(C<REF(C,1),1,0),16);
        B20.Name = "B20";
        var A20=SUM(IF(C>REF(C,1),1,0),16)>SUM(IF(C<REF(C,1),1,0),16);
        A20.Name = "A20";
        var Long20=BARSSINCE(A20)<BARSSINCE(B20);
        Long20.Name = "Long20";
        Long20.SetAttrs("ColorGreen");
        var Short20=BARSSINCE(A20)>BARSSINCE(B20);
        Short20.Name = "Short20";
        Short20.SetAttrs("ColorRed");
        var B25=SUM(IF(C>REF(C,1),1,0),20)<SUM(IF(C<REF(C,1),1,0),20);
        B25.Name = "B25";
        var A25=SUM(IF(C>REF(C,1),1,0),20)>SUM(IF(C<REF(C,1),1,0),20);
        A25.Name = "A25";
        var Long25=BARSSINCE(A25)<BARSSINCE(B25);
        Long25.Name = "Long25";
        Long25.SetAttrs("ColorGreen");
        var Short25=BARSSINCE(A25)>BARSSINCE(B25);
        Short25.Name = "Short25";
        Short25.SetAttrs("ColorRed");
        var B30=SUM(IF(C>REF(C,1),1,0),24)<SUM(IF(C<REF(C,1),1,0),24);
        B30.Name = "B30";
        var A30=SUM(IF(C>REF(C,1),1,0),24)>SUM(IF(C<REF(C,1),1,0),24);
        A30.Name = "A30";
        var Long30=BARSSINCE(A30)<BARSSINCE(B30);
        Long30.Name = "Long30";
        Long30.SetAttrs("ColorGreen");
        var Short30=BARSSINCE(A30)>BARSSINCE(B30);
        Short30.Name = "Short30";
        Short30.SetAttrs("ColorRed");
        var B35=SUM(IF(C>REF(C,1),1,0),28)<SUM(IF(C<REF(C,1),1,0),28);
        B35.Name = "B35";
        var A35=SUM(IF(C>REF(C,1),1,0),28)>SUM(IF(C<REF(C,1),1,0),28);
        A35.Name = "A35";
        var Long35=BARSSINCE(A35)<BARSSINCE(B35);
        Long35.Name = "Long35";
        Long35.SetAttrs("ColorGreen");
        var Short35=BARSSINCE(A35)>BARSSINCE(B35);
        Short35.Name = "Short35";
        Short35.SetAttrs("ColorRed");
        var B40=SUM(IF(C>REF(C,1),1,0),32)<SUM(IF(C<REF(C,1),1,0),32);
        B40.Name = "B40";
        var A40=SUM(IF(C>REF(C,1),1,0),32)>SUM(IF(C<REF(C,1),1,0),32);
        A40.Name = "A40";
        var Long40=BARSSINCE(A40)<BARSSINCE(B40);
        Long40.Name = "Long40";
        Long40.SetAttrs("ColorGreen");
        var Short40=BARSSINCE(A40)>BARSSINCE(B40);
        Short40.Name = "Short40";
        Short40.SetAttrs("ColorRed");
        var B45=SUM(IF(C>REF(C,1),1,0),36)<SUM(IF(C<REF(C,1),1,0),36);
        B45.Name = "B45";
        var A45=SUM(IF(C>REF(C,1),1,0),36)>SUM(IF(C<REF(C,1),1,0),36);
        A45.Name = "A45";
        var Long45=BARSSINCE(A45)<BARSSINCE(B45);
        Long45.Name = "Long45";
        Long45.SetAttrs("ColorGreen");
        var Short45=BARSSINCE(A45)>BARSSINCE(B45);
        Short45.Name = "Short45";
        Short45.SetAttrs("ColorRed");
        var B50=SUM(IF(C>REF(C,1),1,0),40)<SUM(IF(C<REF(C,1),1,0),40);
        B50.Name = "B50";
        var A50=SUM(IF(C>REF(C,1),1,0),40)>SUM(IF(C<REF(C,1),1,0),40);
        A50.Name = "A50";
        var Long50=BARSSINCE(A50)<BARSSINCE(B50);
        Long50.Name = "Long50";
        Long50.SetAttrs("ColorGreen");
        var Short50=BARSSINCE(A50)>BARSSINCE(B50);
        Short50.Name = "Short50";
        Short50.SetAttrs("ColorRed");
        // Each Long flag adds 1 when true, so Total runs from 0 to 100 in steps of 10; seven true
        // flags give 70.
        var Total=(Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        // Averages Total over three bars; values of 80, 70 and 60 give 70.
        var TotalA=MA(Total,3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
        // Marks the bars where Total crosses from above TotalA to below it, as when the Long flags
        // start dropping faster than the average follows.
        var Event=CROSSBELOW(Total,TotalA);
        Event.Name = "Event";
        Event.SetAttrs("ColorRed");
        // Only Event goes into the package; the other named series are built for the calculation
        // and are not returned.
        return new(new FormulaData[] { Event }, "");
    }

    /// <summary>
    /// Matches the Name given to the returned Event series.
    /// </summary>
    public override string LongName => "Event";
    public override string Description => "";
}
