/*
 * Marks long and short states by which fractal level was broken more recently. A five-bar peak in
 * the highs gives the upper level F1, and a five-bar trough in the lows gives the lower level F2.
 * Run returns both states and their fill regions.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_1 : FormulaBase
    {
        public double N;
        public double N2;


        public HK_PS_Fractal_Trading_System_1()
        {
            AddParam("N", "63", "2", "100", "", FormulaParamType.Default);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Default);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // With highs of 10, 11, 14, 12 and 9, oldest first, the middle high of 14 beats all
            // four others. The peak is therefore confirmed two bars after it forms. F2 mirrors
            // this test on the lows.
            var F1 = VALUEWHEN(REF(H, 2), (H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2)), 1); F1.Name = "F1";
            var F2 = VALUEWHEN(REF(L, 2), (L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2)), 1); F2.Name = "F2";
            var breakUp = CROSS(H, F1); breakUp.Name = "a" ;
            var breakDown = CROSS(F2, L); breakDown.Name = "b";
            // Whichever break happened fewer bars ago sets the state, so Long and Short never hold
            // on the same bar.
            var Long = BARSSINCE(breakUp) < BARSSINCE(breakDown); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(breakUp) > BARSSINCE(breakDown); Short.Name = "Short" ; Short.SetAttrs("ColorRed");
            var UU = FILLRGN(Long > 0, 0, (Long)); UU.SetAttrs("Brush#50008000");
            var WW = FILLRGN(Short > 0, 0, (Short)); WW.SetAttrs("Brush#50800000");

            return new FormulaPackage(
               new FormulaData[]
                {
                   Long,
                   Short,
                   UU,
                   WW
                });

        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
