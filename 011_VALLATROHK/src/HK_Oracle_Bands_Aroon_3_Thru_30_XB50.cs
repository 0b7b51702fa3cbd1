/*
 * Scores trend agreement across ten short Aroon lookbacks, 3 through 30 in steps of 3, and flags
 * bars where that score falls below the fixed midpoint of 50. Each period adds 1 when Up is at or
 * above Down, and the sum is scaled to 0–100. The crossing series is the only one Run returns,
 * drawn in red.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;

namespace VALLATRO.HK;

// HK Oracle Bands Aroon 3-30 XB50
[UserCategory("HK")]
public class HK_Oracle_Bands_Aroon_3_Thru_30_XB50 : FormulaBase
{
    public HK_Oracle_Bands_Aroon_3_Thru_30_XB50()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;

        // A tie between Up and Down yields 1, as it does for each period below.
        FormulaData A5  = IF(FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]") >= 0, 1, 0);
        A5.Name = "A5";
        FormulaData A10 = IF(FML("Aroon(6)[UP]") - FML("Aroon(6)[DOWN]") >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(FML("Aroon(9)[UP]") - FML("Aroon(9)[DOWN]") >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(FML("Aroon(15)[UP]") - FML("Aroon(15)[DOWN]") >= 0, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= 0, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]") >= 0, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(FML("Aroon(27)[UP]") - FML("Aroon(27)[DOWN]") >= 0, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0);
        A50.Name = "A50";

        // Values run from 0 to 100 in steps of 10, so a score under 50 means at most four agreeing
        // periods, giving 40 or less.
        FormulaData total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10;
        total.Name = "Total";
        total.SetAttrs("Width2,ColorBlack");
        FormulaData totalA = MA(total, 3);
        totalA.Name = "TotalA";
        totalA.SetAttrs("Width2,ColorRed");
        // The comparison is against the constant 50, not the moving average; a score moving from
        // 50 to 40 is such a crossing.
        FormulaData evt = CROSSBELOW(total, 50);
        evt.Name = "Event";
        evt.SetAttrs("ColorRed");

        return new FormulaPackage(new FormulaData[] { evt }, "");
    }

    public override string LongName => "Event";
    public override string Description => "";
}
