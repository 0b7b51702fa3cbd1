/*
 * Computes the close-based momentum index, signal line and bands, and marks with a red event the
 * bars where the index crosses below 70. DataProvider is assigned first because C and every helper
 * read through it. The package returns both bands and the event series.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_BRALEMEX_RSI_XB70 : FormulaBase
    {
        public double N;
        public double SIG;

        public HK_BRALEMEX_RSI_XB70()
        {
            AddParam("N", "14", "0", "100", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData change = C - REF(C, N);
            change.Name = "A";
            FormulaData range = MA(ABS(C - REF(C, 1.0)) * N, N);
            range.Name = "A1";
            // Solving (x + 1) * 50 = 70 gives x = 0.4, so the level 70 tested below equals an
            // N-bar change of 0.4 times range.
            FormulaData index = (change / range + 1.0) * 50.0;
            index.Name = "B";
            index.SetAttrs("Width2,ColorBlack");
            FormulaData signal = MA(index, SIG);
            signal.Name = "Signal";
            signal.SetAttrs("Width2,ColorBlue");
            FormulaData upperZone = MA(index, 34.0) + 1.3185 * STD(index, 34.0);
            upperZone.Name = "UZ";
            upperZone.SetAttrs("Width2,ColorViolet");
            FormulaData lowerZone = MA(index, 34.0) - 1.3185 * STD(index, 34.0);
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("Width2,ColorViolet");
            // The event series uses red, as the other crossing-below formulas do.
            FormulaData crossEvent = CROSSBELOW(index, 70.0);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { upperZone, lowerZone, crossEvent }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
