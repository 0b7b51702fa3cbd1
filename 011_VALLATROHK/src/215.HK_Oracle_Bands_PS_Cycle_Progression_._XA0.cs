/*
 * Signals the bar where an N-bar close-direction majority turns upward. It counts up-closes
 * against down-closes, compares how long ago each side last led, and returns only Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_XA0 : FormulaBase
    {
        public double N;

        public HK_Oracle_Bands_PS_Cycle_Progression_XA0()
        {
            // N sets the window length in bars for both counts and is registered as an input with
            // the text value 10.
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
            // D is 1 while Long holds and 0 otherwise, so crossing 0.5 upward fires on the bar
            // where Long turns true after being false.
            FormulaData Event = CROSS(D, 0.5);
            Event.Name = "Event";
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
