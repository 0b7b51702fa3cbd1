/*
 * Marks the bars where a long phase of the fractal breakout system begins. F1 and F2 hold levels
 * taken from five-bar highs and lows, crossings of those levels are timed with BARSSINCE, and the
 * side with the more recent crossing holds. No trend score gates either side. Run returns the
 * shaded long and short regions and an Event series.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_PS_Fractal_Trading_System_2_Long : JalveVel.Edge.Scripting.FormulaBase
    {
        public Double N;
        public Double N2;
        public HK_PS_Fractal_Trading_System_2_Long()
        {
            AddParam("N", "63", "2", "100", "", FormulaParamType.Double);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData F1 = VALUEWHEN(REF(H, 2.0), H < REF(H, 2.0) & REF(H, 1.0) < REF(H, 2.0) & REF(H, 3.0) < REF(H, 2.0) & REF(H, 4.0) < REF(H, 2.0), 1.0); F1.Name = "F1";
            // The low two bars back must be under the lows of the current bar and of the bars one,
            // three and four back.
            FormulaData F2 = VALUEWHEN(REF(L, 2.0), L > REF(L, 2.0) & REF(L, 1.0) > REF(L, 2.0) & REF(L, 3.0) > REF(L, 2.0) & REF(L, 4.0) > REF(L, 2.0), 2.0); F2.Name = "F2";
            FormulaData a = CROSS(H, F1); a.Name = "a";
            FormulaData b = CROSS(F2, L); b.Name = "b";
            // When a and b last fired on the same bar, or neither has fired, the counts are equal
            // and Long stays off.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData r1 = FILLRGN(Long > 0.0, 0.0, Long); r1.SetAttrs("Brush#50008000");
            FormulaData r2 = FILLRGN(Short > 0.0, 0.0, Short); r2.SetAttrs("Brush#50800000");
            // Long is 0 or 1, so crossing 0.5 fires only on the bar where Long turns on. For Long
            // values 0, 0, 1, 1 it fires on the third bar alone.
            FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { r1, r2, Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
