/*
 * Blends four smoothed ROR series of the close into KST, then builds bands, sign and direction
 * flags and a two-bar MA of KST, and returns only CROSS(Signal, KST) as the Event series. Every
 * series is rebuilt inside Run from the provider passed in. DataProvider is assigned before any of
 * these series is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_10_13_15_20_XBS : FormulaBase
    {
        public HK_Pring_KST_10_13_15_20_XBS()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
        DataProvider = DP;
        // Weights 1 to 4 add up to 10, so the division keeps KST on the scale of its parts. For
        // example, if each EMA term is 2, KST = (2 + 4 + 6 + 8) / 10 = 2. Here each EMA span
        // equals its ROR span.
        var KST = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 13), 13) * 2 + EMA(ROR(C, 15), 15) * 3 + EMA(ROR(C, 20), 20) * 4) / 10;
        KST.Name = "KST";
        var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
        UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
        var LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
        LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
        var Con1 = KST >= 0.0;
        Con1.Name = "Con1";
        var Con2 = KST < 0.0;
        Con2.Name = "Con2";
        var Con3 = KST > REF(KST, 1);
        Con3.Name = "Con3";
        var Con4 = KST < REF(KST, 1);
        Con4.Name = "Con4";
        var BullRise = IF(Con1 & Con3, 1, 0);
        BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
        var BullFall = IF(Con1 & Con4, 1, 0);
        BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
        var BearFall = IF(Con2 & Con4, 1, 0);
        BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
        var BearRise = IF(Con2 & Con3, 1, 0);
        BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
        var Signal = MA(KST, 2);
        Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
        var Event = CROSS(Signal, KST);
        Event.Name = "Event";
            return new FormulaPackage(new FormulaData[1] {
                Event
            }, "");
        }

        public override string LongName
        {
            get { return "Event";}
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
