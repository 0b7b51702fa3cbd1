/*
 * Signals the bar where the most recent N-bar close-direction majority stops being upward. It
 * counts up-closes against down-closes and compares how long ago each side last led; only Event is
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_XB0 : FormulaBase
    {
        public double N;

        public HK_Oracle_Bands_PS_Cycle_Progression_XB0()
        {
            AddParam("N", "10", "0", "100", "", FormulaParamType.Input);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData B = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            B.Name = "B";
            FormulaData A = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            A.Name = "A";
            // Long is true when the up-majority A occurred more recently than the down-majority B.
            FormulaData Long = BARSSINCE(A) < BARSSINCE(B);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData D = IF(Long, 1, 0);
            D.Name = "D";
            // With the arguments reversed, Event fires when D falls from 1 to 0 through 0.5, which
            // is the bar where Long turns false.
            FormulaData Event = CROSS(0.5, D);
            Event.Name = "Event";
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
