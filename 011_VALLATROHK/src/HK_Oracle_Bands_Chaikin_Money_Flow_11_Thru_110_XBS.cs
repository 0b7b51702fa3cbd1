/*
 * Builds a volume-weighted buying/selling score from each bar's high, low, close and volume. For
 * ten window lengths, 11 to 110 in steps of 11, it tests whether the windowed average of that
 * score, divided by the average volume over the same window, is non-negative. Each window adds 1
 * or 0, and the sum times 10 gives a 0–100 total. A 3-bar average smooths the total, and the only
 * returned series marks the bars where the total crosses below that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110_XBS : FormulaBase
{
    public HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110_XBS() { }
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;

        FormulaData d = HIGH - LOW;
        d.Name = "D";
        // A bar with zero range, where high equals low, yields 0 instead of dividing by zero.
        // Otherwise the multiplier runs from −1 to +1. For example, H=10, L=8, C=9.5 gives
        // ((1.5)−(0.5))/2 = 0.5, times volume.
        FormulaData ad = (IF(d == 0, 0, (((CLOSE - LOW) - (HIGH - CLOSE)) / d) * VOL));
        ad.Name = "AD";

        // The windows are multiples of 11, and the names MV5…MV50 are only labels.
        FormulaData mv5 = MA(VOL, 11);
        mv5.Name = "MV5";
        FormulaData mv10 = MA(VOL, 22);
        mv10.Name = "MV10";
        FormulaData mv15 = MA(VOL, 33);
        mv15.Name = "MV15";
        FormulaData mv20 = MA(VOL, 44);
        mv20.Name = "MV20";
        FormulaData mv25 = MA(VOL, 55);
        mv25.Name = "MV25";
        FormulaData mv30 = MA(VOL, 66);
        mv30.Name = "MV30";
        FormulaData mv35 = MA(VOL, 77);
        mv35.Name = "MV35";
        FormulaData mv40 = MA(VOL, 88);
        mv40.Name = "MV40";
        FormulaData mv45 = MA(VOL, 99);
        mv45.Name = "MV45";
        FormulaData mv50 = MA(VOL, 110);
        mv50.Name = "MV50";

        // The inner IF turns a zero average volume into 0, which then scores 1. A negative ratio
        // scores 0.
        FormulaData A5 = IF(IF(mv5 == 0, 0, MA(ad, 11) / mv5) >= 0, 1, 0);
        A5.Name = "A5";
        FormulaData A10 = IF(IF(mv10 == 0, 0, MA(ad, 22) / mv10) >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(IF(mv15 == 0, 0, MA(ad, 33) / mv15) >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(IF(mv20 == 0, 0, MA(ad, 44) / mv20) >= 0, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(IF(mv25 == 0, 0, MA(ad, 55) / mv25) >= 0, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(IF(mv30 == 0, 0, MA(ad, 66) / mv30) >= 0, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(IF(mv35 == 0, 0, MA(ad, 77) / mv35) >= 0, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(IF(mv40 == 0, 0, MA(ad, 88) / mv40) >= 0, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(IF(mv45 == 0, 0, MA(ad, 99) / mv45) >= 0, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(IF(mv50 == 0, 0, MA(ad, 110) / mv50) >= 0, 1, 0);
        A50.Name = "A50";

        // Ten 0/1 scores times 10 give 0–100 in steps of 10. For example, seven non-negative
        // windows give 70.
        FormulaData total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
        total.Name = "Total";
        total.SetAttrs("width2,ColorBlack");
        FormulaData totalA = MA(total, 3);
        totalA.Name = "TotalA";
        totalA.SetAttrs("Width2,ColorRed");

        // Only this series goes into the package. The named intermediate series are not returned.
        FormulaData eventOutput = CROSSBELOW(total, totalA);
        eventOutput.Name = "Event";
        eventOutput.SetAttrs("width2,colorRed");

        return new FormulaPackage(new[] { eventOutput }, "");
    }
        
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }
}
}
