/*
 * Builds the same Aroon long and short states as the plain reversal formula. It returns the two
 * shaded fills plus Event, which marks the bars where the short state switches on.
 */
using JalveVel.Edge; 
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_Short : FormulaBase
    {
        public double N;
        public HK_PS_Aroon_Reversal_Short()
        {
            AddParam("N", "14", "3", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A1 = FML(DP, "Aroon(N)[Up]"); A1.Name = "A1";
            FormulaData A2 = FML(DP, "Aroon(N)[Down]"); A2.Name = "A2";

            // a needs Aroon Up at exactly 100 with Down at 0, and b needs the reverse; any other
            // pair matches neither and leaves both BARSSINCE counts running.
            FormulaData a = A1 == 100 & A2 == 0; a.Name = "a";
            FormulaData b = A1 == 0 & A2 == 100; b.Name = "b";

            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData FillGreen = FILLRGN((Long > 0), 0, Long); FillGreen.SetAttrs("Brush#50008000");
            // Short is a 0/1 series, so the CROSS over 0.5 that follows fires only on the bar
            // where Short rises from 0 to 1, not on every bar it stays on.
            FormulaData FillRed = FILLRGN((Short > 0), 0, Short); FillRed.SetAttrs("Brush#50800000");

            // Cross with 50% level
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";

            // Output
            return new FormulaPackage(new FormulaData[] { FillGreen, FillRed, Event });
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
