/*
 * Emits an event on the bar where a fractal breakout system turns long. Five-bar peaks in the
 * highs and troughs in the lows set the two levels. A high crossing above the upper level or a low
 * crossing below the lower one sets the direction. Run returns the two fill regions and the event
 * series.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_1_Long : FormulaBase
    {
        public double N;
        public double N2;


        public HK_PS_Fractal_Trading_System_1_Long()
        {
            AddParam("N", "63", "2", "100", "", FormulaParamType.Default);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Default);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A peak needs the high two bars back to be strictly above the current high and the
            // highs one, three and four bars back. It is therefore confirmed only two bars later.
            // F2 mirrors this test on the lows.
            var F1 = VALUEWHEN(REF(H, 2), (H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2)), 1); F1.Name = "F1";
            var F2 = VALUEWHEN(REF(L, 2), (L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2)), 1); F2.Name = "F2";
            var breakUp = CROSS(H, F1); breakUp.Name = "a" ;
            var breakDown = CROSS(F2, L); breakDown.Name = "b";
            // The more recent of the two breaks decides the state.
            var Long = BARSSINCE(breakUp) < BARSSINCE(breakDown) ; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(breakUp) > BARSSINCE(breakDown) ; Short.Name = "Short" ; Short.SetAttrs("ColorRed");
            var UU = FILLRGN(Long > 0, 0, Long); UU.SetAttrs("Brush#50008000");
            var WW = FILLRGN(Short > 0, 0, Short); WW.SetAttrs("Brush#50800000");
            // Long is 0 or 1, so crossing 0.5 marks the first bar of each long run.
            var Event = CROSS(Long, 0.5) ; Event.Name = "Event" ;
            return new FormulaPackage(
               new FormulaData[]
                {
                   
                   UU,
                   WW,
                   Event
                });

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
