/*
 * Computes the trend-filtered fractal breakout states, shades the long and short regions, and
 * emits an event series that fires on each bar where the filtered short state switches on,
 * mirroring the long event study.
 */
using System.Linq.Expressions;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_2_w_105CC_Short: FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Fractal_Trading_System_2_w_105CC_Short()
        {
            AddParam("N", "63", "2", "100", "", FormulaParamType.Default);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Default);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //Variables
            FormulaData TD = IF(SUM((C < MA(C, 105)), 5) > 4, -1, IF(SUM((C > MA(C, 105)), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
            // The F1 test finds a five-bar peak: the high two bars back exceeds the highs of the
            // current bar, the prior bar, and bars three and four back.
            FormulaData F1 = VALUEWHEN(REF(H, 2), H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2), 1); F1.Name = "F1";
            FormulaData F2 = VALUEWHEN(REF(L, 2), L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2), 2); F2.Name = "F2";
            FormulaData a = CROSS(H, F1); a.Name = "a";
            FormulaData b = CROSS(F2, L); b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            // Short requires the downside break to be newer than the upside break and TD at -1;
            // equal bar counts or a mixed trend leave it 0.
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData Fill_Area = FILLRGN(Long > 0, 0, Long); Fill_Area.SetAttrs("Brush#50008000");
            FormulaData Fill_Area1 = FILLRGN(Short > 0, 0, Short); Fill_Area1.SetAttrs("Brush#50800000");
            // Short is 0 or 1, so crossing 0.5 fires once at the start of each short stretch,
            // including one that begins only when TD drops to -1 after the break.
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
