/*
 * Computes the same per-bar money-flow value and ten window tests as the 11-step variant, but with
 * windows of 12 to 120 in steps of 12. Each window scores 1 when its average money flow per unit
 * of average volume is zero or positive. The ten scores sum into a total from 0 to 100. The total
 * is compared with its own 3-bar average, and the result marks bars where the total rises above
 * that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_Chaikin_Money_Flow_12_Thru_120_LANDANIX : FormulaBase
{
    public HK_Oracle_Bands_Chaikin_Money_Flow_12_Thru_120_LANDANIX() { }
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;

        FormulaData d = HIGH - LOW;
        d.Name = "D";
        // High equal to low gives 0 rather than a division by zero. Otherwise a close at the high
        // gives +volume and a close at the low gives −volume.
        FormulaData ad = (IF(d == 0, 0, (((CLOSE - LOW) - (HIGH - CLOSE)) / d) * VOL));
        ad.Name = "AD";

        // The lengths are 12×1 through 12×10, and the longest window, 120, decides when all ten
        // tests have data.
        FormulaData mv5 = MA(VOL, 12);
        mv5.Name = "MV5";
        FormulaData mv10 = MA(VOL, 24);
        mv10.Name = "MV10";
        FormulaData mv15 = MA(VOL, 36);
        mv15.Name = "MV15";
        FormulaData mv20 = MA(VOL, 48);
        mv20.Name = "MV20";
        FormulaData mv25 = MA(VOL, 60);
        mv25.Name = "MV25";
        FormulaData mv30 = MA(VOL, 72);
        mv30.Name = "MV30";
        FormulaData mv35 = MA(VOL, 84);
        mv35.Name = "MV35";
        FormulaData mv40 = MA(VOL, 96);
        mv40.Name = "MV40";
        FormulaData mv45 = MA(VOL, 108);
        mv45.Name = "MV45";
        FormulaData mv50 = MA(VOL, 120);
        mv50.Name = "MV50";

        // Only the sign of the ratio counts. A zero average volume falls through to 0 and scores
        // 1.
        FormulaData A5 = IF(IF(mv5 == 0, 0, MA(ad, 12) / mv5) >= 0, 1, 0);
        A5.Name = "A5";
        FormulaData A10 = IF(IF(mv10 == 0, 0, MA(ad, 24) / mv10) >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(IF(mv15 == 0, 0, MA(ad, 36) / mv15) >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(IF(mv20 == 0, 0, MA(ad, 48) / mv20) >= 0, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(IF(mv25 == 0, 0, MA(ad, 60) / mv25) >= 0, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(IF(mv30 == 0, 0, MA(ad, 72) / mv30) >= 0, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(IF(mv35 == 0, 0, MA(ad, 84) / mv35) >= 0, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(IF(mv40 == 0, 0, MA(ad, 96) / mv40) >= 0, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(IF(mv45 == 0, 0, MA(ad, 108) / mv45) >= 0, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(IF(mv50 == 0, 0, MA(ad, 120) / mv50) >= 0, 1, 0);
        A50.Name = "A50";

        // For example, 4 negative windows leave 6 ones, and 6×10 = 60.
        FormulaData total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
        total.Name = "Total";
        total.SetAttrs("width2,ColorBlack");
        FormulaData totalA = MA(total, 3);
        totalA.Name = "TotalA";
        totalA.SetAttrs("Width2,ColorRed");

        // Unlike the 11-step variant, which crosses below, this signals the total crossing upward
        // through totalA.
        FormulaData eventOutput = CROSSABOVE(total, totalA);
        eventOutput.Name = "Event";
        eventOutput.SetAttrs("width2,colorGreen");

        return new FormulaPackage(new[] { eventOutput }, "");
    }
        
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }
}
}
