/*
 * Computes the same Erg oscillator: close changes and their absolute values are double-smoothed by
 * EMAs of LongL then ShortL periods, and their scaled quotient has its SignalL-period EMA
 * subtracted. Run assigns DataProvider before building any series. The package it returns holds
 * only the Event series, which marks where Erg drops below the upper band UZ instead of below EM.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Ergodoic_Osc_XBUZ : FormulaBase
    {
        public double LONGL;
        public double SHORTL;
        public double SIGNALL;

        public HK_Ergodoic_Osc_XBUZ()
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

            // A zero denominator gives TSI 0. Otherwise a smoothed change of 0.3 over a smoothed
            // absolute change of 0.6 gives 50.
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

            // UZ sits 1.3185 standard deviations of Erg above its 30-bar mean. With a mean of 2
            // and a deviation of 4, that is 2 + 5.274 = 7.274.
            var UZ = MA(Erg, 30) + 1.3185 * STD(Erg, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            var LZ = MA(Erg, 30) - 1.3185 * STD(Erg, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // Event fires where Erg crosses from above UZ to below it, falling back under the
            // upper band.
            var Event = CROSSBELOW(Erg, UZ);
            Event.Name = "Event";
            return new FormulaPackage(new[] {Event}, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
