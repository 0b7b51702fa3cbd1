/*
 * Builds a fractal breakout study: it tracks the latest five-bar swing high and swing low, notes
 * price breaking past either, and calls each bar long or short by which break is more recent. It
 * returns the shaded long and short regions and a series marking where short begins.
 */
using System.Linq.Expressions;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_2_Short: FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Fractal_Trading_System_2_Short()
        {
            AddParam("N", "63", "2", "100", "", FormulaParamType.Default);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Default);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //Variables

            FormulaData F1 = VALUEWHEN(REF(H, 2), H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2), 1); F1.Name = "F1";
            // Mirrors F1 for lows: the test passes when the low two bars back sits below the
            // current bar, the prior bar, and bars three and four back, a five-bar trough.
            FormulaData F2 = VALUEWHEN(REF(L, 2), L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2), 2); F2.Name = "F2";
            // a marks the high crossing above the swing-high level F1, and b marks the swing-low
            // level F2 crossing above the low, meaning price drops under it.
            FormulaData a = CROSS(H, F1); a.Name = "a";
            FormulaData b = CROSS(F2, L); b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            // When both bar counts are equal, Long and Short are both 0, so a bar can be neither.
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData Fill_Area = FILLRGN(Long > 0, 0, Long); Fill_Area.SetAttrs("Brush#50008000");
            FormulaData Fill_Area1 = FILLRGN(Short > 0, 0, Short); Fill_Area1.SetAttrs("Brush#50800000");
            // Short holds only 0 or 1, so crossing 0.5 marks the first bar of each short stretch.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Fill_Area, Fill_Area1, Event }, "");
        }
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
