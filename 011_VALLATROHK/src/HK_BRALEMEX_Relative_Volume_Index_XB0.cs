/*
 * Scores each bar by volume relative to its recent average, signed by whether the close is above
 * the close N bars back, and smooths that score into an index. A signal line and bands are
 * computed from the index, but the package returns only the red event marking bars where the index
 * crosses below zero. DataProvider is set first so that C and V read the supplied data.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_BRALEMEX_Relative_Volume_Index_XB0 : FormulaBase
    {
        public double N;
        public double SIGN;
        public double SN;

        public HK_BRALEMEX_Relative_Volume_Index_XB0()
        {
            AddParam("N", "12", "0", "100", "");
            AddParam("SigN", "3", "0", "100", "");
            AddParam("SN", "12", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A close exactly equal to the one N bars back counts as -1, not zero, because the
            // comparison is strict.
            FormulaData direction = IF(C > REF(C, N), 1.0, -1.0);
            direction.Name = "A";
            // A bar with volume 2000 against a 1000 average gives 2.0; on a rising bar the product
            // below is +2.0.
            FormulaData volumeRatio = V / MA(V, N);
            volumeRatio.Name = "B";
            FormulaData index = MA(direction * volumeRatio, SN);
            index.Name = "D";
            index.SetAttrs("Width2,ColorBlack");
            FormulaData signal = MA(index, SIGN);
            signal.Name = "Signal";
            signal.SetAttrs("Width2,ColorBlue");
            FormulaData upperZone = MA(index, 34.0) + 1.3185 * STD(index, 34.0);
            upperZone.Name = "UZ";
            upperZone.SetAttrs("Width2,ColorViolet");
            FormulaData lowerZone = MA(index, 34.0) - 1.3185 * STD(index, 34.0);
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("Width2,ColorViolet");
            // Zero separates rising-weighted from falling-weighted volume in the smoothed score.
            FormulaData crossEvent = CROSSBELOW(index, 0.0);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { crossEvent }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
