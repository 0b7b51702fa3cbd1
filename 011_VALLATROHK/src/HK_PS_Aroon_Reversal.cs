/*
 * Flags a long state when the most recent Aroon extreme had Up at 100 and Down at 0, and a short
 * state when it had the reverse. Both 0/1 series are returned together with their shaded fills.
 */
using JalveVel.Edge; 
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal : FormulaBase
    {
        public double N;
        public HK_PS_Aroon_Reversal()
        {
            // N is declared through AddParam and is named inside the Aroon(N) strings passed to
            // FML in Run.
            AddParam("N", "14", "3", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A1 = FML(DP, "Aroon(N)[Up]"); A1.Name = "A1";
            FormulaData A2 = FML(DP, "Aroon(N)[Down]"); A2.Name = "A2";

            FormulaData a = A1 == 100 & A2 == 0; a.Name = "a";
            FormulaData b = A1 == 0 & A2 == 100; b.Name = "b";

            // Long holds while a occurred more recently than b, and Short holds in the opposite
            // case, so a bar that matches neither extreme keeps the previous state.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData FillGreen = FILLRGN((Long > 0), 0, Long); FillGreen.SetAttrs("Brush#50008000");
            FormulaData FillRed = FILLRGN((Short > 0), 0, Short); FillRed.SetAttrs("Brush#50800000");

            // Output
            return new FormulaPackage(new FormulaData[] { Long, Short, FillGreen, FillRed});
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
