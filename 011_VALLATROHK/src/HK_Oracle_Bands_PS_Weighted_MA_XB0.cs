/*
 * Flags the bar where one weighted moving average of the close, with period N, leaves its rising
 * state; Run returns only that crossing series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_XB0 : FormulaBase
    {
        /// <summary>
        /// WEIGHTEDMA period read in Run; it is registered in the constructor as a Double parameter
        /// with the values 5, 2 and 100.
        /// </summary>
        public double N;

        public HK_Oracle_Bands_PS_Weighted_MA_XB0()
        {
            AddParam("N", "5", "2", "100", string.Empty, FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            var A = WEIGHTEDMA(C, N) > REF(WEIGHTEDMA(C, N), 1);
            A.Name = "A";
            var B = WEIGHTEDMA(C, N) < REF(WEIGHTEDMA(C, N), 1);
            B.Name = "B";
            var Long = BARSSINCE(A) < BARSSINCE(B);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Maps Long to 1 or 0, so the level 0.5 separates the two states.
            var D = IF(Long, 1, 0);
            D.Name = "D";
            // The operands are reversed compared with a rising cross, so this fires when D falls
            // from 1 to 0, the first bar on which Long turns false.
            var Event = CROSS(0.5, D);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return string.Empty; }
        }
    }
}
