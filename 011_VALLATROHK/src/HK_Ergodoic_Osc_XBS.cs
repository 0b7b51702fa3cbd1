/*
 * Builds an oscillator from bar-to-bar close changes, smoothed by an EMA of LongL periods and then
 * one of ShortL periods, and scaled by the same smoothing of their absolute values. Erg is that
 * value minus its SignalL-period EMA. Run assigns DataProvider before building any series. The
 * package it returns holds only the Event series, which marks where Erg falls below its 3-bar
 * average EM.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Ergodoic_Osc_XBS : FormulaBase
    {
        public double LONGL;
        public double SHORTL;
        public double SIGNALL;

        public HK_Ergodoic_Osc_XBS()
        {
            AddParam("LongL", "25", "5", "100", "", FormulaParamType.Auto);
            AddParam("ShortL", "13", "2", "100", "", FormulaParamType.Auto);
            AddParam("SignalL", "8", "2", "100", "", FormulaParamType.Auto);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var diff = CLOSE - REF(CLOSE, 1);
            diff.Name = "diff";

            var doubleSmoothedAbsDiff = EMA(EMA(ABS(diff), LONGL), SHORTL);
            doubleSmoothedAbsDiff.Name = "doubleSmoothedAbsDiff";

            // A smoothed absolute change of 0, as with flat closes, sets TSI to 0 so there is no
            // division by zero. Otherwise a smoothed change of 0.4 over a smoothed absolute change
            // of 0.8 gives 0.5 * 100 = 50.
            var tsi = IF(doubleSmoothedAbsDiff == 0, 0, EMA(EMA(diff, LONGL), SHORTL) / doubleSmoothedAbsDiff * 100);
            tsi.Name = "TSI";

            var signal = EMA(tsi, SIGNALL);
            signal.Name = "Signal";
            var Erg = tsi - signal;
            Erg.Name = "Erg";
            Erg.SetAttrs("ColorStick");

            var EM = MA(Erg, 3);
            EM.Name = "EM";
            EM.SetAttrs("width2,ColorBlue");

            var UZ = MA(Erg, 30) + 1.3185 * STD(Erg, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            var LZ = MA(Erg, 30) - 1.3185 * STD(Erg, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // Event marks bars where Erg crosses from above EM to below it.
            var Event = CROSSBELOW(Erg, EM);
            Event.Name = "Event";
            return new FormulaPackage(new[] {Event}, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
