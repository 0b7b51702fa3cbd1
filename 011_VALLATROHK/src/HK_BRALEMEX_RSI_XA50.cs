/*
 * Computes the close-based momentum index with its signal line and bands, and marks bars where the
 * index crosses above 50 with a green event series. Run sets DataProvider first so that every
 * series uses the supplied bars. The returned package holds the upper band, the lower band and the
 * event, in that order.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_BRALEMEX_RSI_XA50 : FormulaBase
    {
        public double N;
        public double SIG;

        public HK_BRALEMEX_RSI_XA50()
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
            FormulaData signal = MA(index, SIG);
            signal.Name = "Signal";
            signal.SetAttrs("Width2,ColorBlue");
            // Both bands share the 34-bar mean of the index and sit 1.3185 standard deviations
            // above or below it, independent of the N and SIG settings.
            FormulaData upperZone = MA(index, 34.0) + 1.3185 * STD(index, 34.0);
            upperZone.Name = "UZ";
            upperZone.SetAttrs("Width2,ColorViolet");
            FormulaData lowerZone = MA(index, 34.0) - 1.3185 * STD(index, 34.0);
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("Width2,ColorViolet");
            // An index of 50 means zero N-bar change, so this level marks the change moving from
            // below zero to above it.
            FormulaData crossEvent = CROSSABOVE(index, 50.0);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { upperZone, lowerZone, crossEvent }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
