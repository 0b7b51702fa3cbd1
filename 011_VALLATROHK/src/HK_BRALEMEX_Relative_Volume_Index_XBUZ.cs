/*
 * Builds a volume index from each bar's volume relative to its N-bar average, signed by the N-bar
 * close comparison and smoothed over SN bars. Bands are placed 1.3185 standard deviations around
 * the index's 34-bar mean, and the red event marks bars where the index crosses below the upper
 * band. DataProvider must be set first, and only the event series is returned.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_BRALEMEX_Relative_Volume_Index_XBUZ : FormulaBase
    {
        public double N;
        public double SIGN;
        public double SN;

        public HK_BRALEMEX_Relative_Volume_Index_XBUZ()
        {
            AddParam("N", "12", "0", "100", "");
            AddParam("SigN", "3", "0", "100", "");
            AddParam("SN", "12", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Ties with the close N bars back fall to -1, since the comparison is strict.
            FormulaData direction = IF(C > REF(C, N), 1.0, -1.0);
            direction.Name = "A";
            FormulaData volumeRatio = V / MA(V, N);
            volumeRatio.Name = "B";
            FormulaData index = MA(direction * volumeRatio, SN);
            index.Name = "D";
            index.SetAttrs("Width2,ColorBlack");
            FormulaData signal = MA(index, SIGN);
            signal.Name = "Signal";
            signal.SetAttrs("Width2,ColorBlue");
            // The upper band feeds the event below, so it must be computed before the cross test
            // and its width directly sets where the event fires.
            FormulaData upperZone = MA(index, 34.0) + 1.3185 * STD(index, 34.0);
            upperZone.Name = "UZ";
            upperZone.SetAttrs("Width2,ColorViolet");
            FormulaData lowerZone = MA(index, 34.0) - 1.3185 * STD(index, 34.0);
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("Width2,ColorViolet");
            // The reference moves with the band on every bar, unlike the fixed zero level used by
            // the zero-cross formula.
            FormulaData crossEvent = CROSSBELOW(index, upperZone);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { crossEvent }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
