/*
 * Computes the averaged log-ratio line of the close against the shifted high-low midpoint and
 * emits an event where it crosses above its lower zone. The lower zone is the 34-bar mean minus
 * 1.3185 standard deviations of that same line. Run binds the data provider first, and the zone is
 * built from Signal, so it lags Signal by up to 34 bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_BRALEMEX_HiLo_Index_Smoothed_XALZ : FormulaBase
    {
        public double N;
        public double N2;
        public double SIG;
        public double SMN;
        public HK_BRALEMEX_HiLo_Index_Smoothed_XALZ()
        {
            AddParam("N", "12", "0", "100");
            AddParam("N2", "12", "0", "100");
            AddParam("Sig", "5", "0", "100");
            AddParam("SMN", "3", "0", "100");
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            var B = (LOG(C / REF((HHV(H, N) + LLV(L, N)) / 2, N2)) + 1) * 50; B.Name = "B"; B.SetAttrs("Width2,ColorBlack");
            var Signal = MA(B, SIG); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlack");
            var Smooth = EMA(Signal, SMN); Smooth.Name = "Smooth"; Smooth.SetAttrs("Width2,ColorBlue");
            var UZ = ((MA(Signal, 34) + 1.3185 * STD(Signal, 34))); UZ.Name = "UZ";UZ.SetAttrs("Width2,ColorViolet");
            // With a 34-bar mean of 48 and a standard deviation of 2, LZ = 48 - 1.3185 * 2 =
            // 45.363, and the event below tests Signal against that moving value bar by bar.
            var LZ = ((MA(Signal, 34) - 1.3185 * STD(Signal, 34))); LZ.Name = "LZ";LZ.SetAttrs("Width2,ColorViolet");
            var Event = CROSSABOVE(Signal, LZ); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
