/*
 * Builds the close-based momentum index and smooths it into a signal line, then marks with a red
 * event the bars where the index crosses below that signal. DataProvider is set first so that C
 * reads the supplied bars. The violet bands and the event are returned; the index and signal
 * themselves are not part of the package.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_BRALEMEX_RSI_XBS : FormulaBase
    {
        public double N;
        public double SIG;

        public HK_BRALEMEX_RSI_XBS()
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
            FormulaData index = (change / range + 1.0) * 50.0;
            index.Name = "B";
            index.SetAttrs("Width2,ColorBlack");
            // SIG sets the smoothing length, 3 by default, so the signal trails the index by a
            // short window and the cross below reacts quickly.
            FormulaData signal = MA(index, SIG);
            signal.Name = "Signal";
            signal.SetAttrs("Width2,ColorBlue");
            FormulaData upperZone = MA(index, 34.0) + 1.3185 * STD(index, 34.0);
            upperZone.Name = "UZ";
            upperZone.SetAttrs("Width2,ColorViolet");
            FormulaData lowerZone = MA(index, 34.0) - 1.3185 * STD(index, 34.0);
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("Width2,ColorViolet");
            // Because both sides of the cross are derived from the same index, changing N shifts
            // the index and signal together.
            FormulaData crossEvent = CROSSBELOW(index, signal);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { upperZone, lowerZone, crossEvent }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
