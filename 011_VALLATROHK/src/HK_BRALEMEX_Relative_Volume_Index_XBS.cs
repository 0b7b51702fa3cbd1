/*
 * Weights each bar's volume ratio by +1 or -1 from the N-bar close comparison, smooths that
 * product over SN bars and derives a signal line over SigN bars. The only series returned is a red
 * event marking bars where the index crosses below its signal line. DataProvider is assigned first
 * so that V and C read from the supplied provider.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_BRALEMEX_Relative_Volume_Index_XBS : FormulaBase
    {
        public double N;
        public double SIGN;
        public double SN;

        public HK_BRALEMEX_Relative_Volume_Index_XBS()
        {
            AddParam("N", "12", "0", "100", "");
            AddParam("SigN", "3", "0", "100", "");
            AddParam("SN", "12", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The sign comes from a strict greater-than, so an unchanged N-bar close gives -1.
            FormulaData direction = IF(C > REF(C, N), 1.0, -1.0);
            direction.Name = "A";
            FormulaData volumeRatio = V / MA(V, N);
            volumeRatio.Name = "B";
            // With a sign of -1 and a volume ratio of 1.5, the product is -1.5, which SN-bar
            // smoothing averages with the preceding bars.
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
            // The signal is built from the index itself, so both the SN and SigN settings affect
            // when this cross fires.
            FormulaData crossEvent = CROSSBELOW(index, signal);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { crossEvent }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
