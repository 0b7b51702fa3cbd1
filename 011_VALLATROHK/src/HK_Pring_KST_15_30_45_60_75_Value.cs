/*
 * Builds the weighted KST of the close for display, with upper and lower bands around its 34-bar
 * average and a two-bar Signal line. It returns all four series and builds no flags.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// Plots KST with its bands and signal line.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_15_30_45_60_75_Value : FormulaBase
    {
        public override FormulaPackage Run( IDataProvider DP )
        {
            DataProvider = DP;
            // The weights 1 to 5 sum to 15, so the division makes KST their weighted average.
            var KST = (EMA(ROR(C, 15), 15) * 1 + EMA(ROR(C, 30), 30) * 2 + EMA(ROR(C, 45), 45) * 3 +
                         EMA(ROR(C, 60), 60) * 4 + EMA(ROR(C, 75), 75) * 5) / 15;
            KST.Name = "KST";
            KST.SetAttrs("Width2,ColorGreen");
            // UZ and Lz sit 1.3185 STD above and below the same 34-bar MA, so they are symmetric
            // about it. With an MA of 1 and an STD of 2, they are 3.637 and -1.637.
            var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            var Lz = MA(KST, 34) - 1.3185 * STD(KST, 34);
            Lz.Name = "LZ";
            Lz.SetAttrs("width2,ColorViolet");

            var Signal = MA(KST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            return new FormulaPackage(new FormulaData[] { KST, UZ, Lz, Signal }, "");
        }

        public override string LongName
        {
            get { return "KST";}
        }

        public override string Description =>
            "";
    }
}
