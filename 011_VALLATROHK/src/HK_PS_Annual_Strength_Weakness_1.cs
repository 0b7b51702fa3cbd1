/*
 * Flags a long or short state from the sign of a roughly yearly return. Four 63-bar percent
 * changes, lagged by 0, 63, 126 and 189 bars, are summed, and the state follows whichever sign
 * appeared most recently.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_PS_Annual_Strength_Weakness_1 : FormulaBase
{
    public HK_PS_Annual_Strength_Weakness_1()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;
        var YearReturn = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63); YearReturn.Name = "var1";

        var Up = YearReturn > 0; Up.Name = "a";
        var Down = YearReturn < 0; Down.Name = "b";

        // A sum of exactly 0 sets neither Up nor Down, so the previous state holds until a sign
        // appears again.
        var Long = BARSSINCE(Up) < BARSSINCE(Down); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
        var Short = BARSSINCE(Up) > BARSSINCE(Down); Short.Name = "Short"; Short.SetAttrs("ColorRed");

        var FillLong = FILLRGN(Long > 0, 0, Long); FillLong.SetAttrs("Brush#50008000");
        var FillShort = FILLRGN(Short > 0, 0, Short); FillShort.SetAttrs("Brush#50800000");

        return new FormulaPackage(new FormulaData[] { Long, Short, FillLong, FillShort }, "");
    }

    public override string LongName => "System";
    public override string Description => "";
}
