/*
 * Computes the close-based momentum index, its signal line and two bands, then marks with a green
 * event the bars where the index crosses above its own lower band. DataProvider is assigned first
 * so that C reads the supplied data. The package returns both bands together with the event
 * series.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_BRALEMEX_RSI_XALZ : FormulaBase
    {
        public double N;
        public double SIG;

        public HK_BRALEMEX_RSI_XALZ()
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
            FormulaData upperZone = MA(index, 34.0) + 1.3185 * STD(index, 34.0);
            upperZone.Name = "UZ";
            upperZone.SetAttrs("Width2,ColorViolet");
            // The lower band is also the event reference, so it must be built before the cross
            // test and any change to its width moves the event too.
            FormulaData lowerZone = MA(index, 34.0) - 1.3185 * STD(index, 34.0);
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("Width2,ColorViolet");
            // The reference is a moving series rather than a fixed level, so the cross is judged
            // against the band's value on each bar.
            FormulaData crossEvent = CROSSABOVE(index, lowerZone);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { upperZone, lowerZone, crossEvent }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
