/*
 * Builds a channel from moving averages of highs and lows taken four bars back, and reports where
 * the close sits against it. Run lags the high and low, averages each over 6 bars, then derives
 * close-to-band ratios and cross signals, returning all six series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_64_High_Low_Bands_Template : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var RH = REF(HIGH, d(4));
            RH.Name = "RH";
            var RL = REF(LOW, d(4));
            RL.Name = "RL";
            var HBand = MA(RH, d(6));
            HBand.Name = "HBand";
            HBand.SetAttrs("Width2,colorgreen");
            var LBand = MA(RL, d(6));
            LBand.Name = "LBand";
            LBand.SetAttrs("Width2,colorred");
            // A ratio above 1 means the close is above the band: close 102 against HBand 100 gives
            // 1.02.
            var CLPctHigh = CLOSE / HBand;
            CLPctHigh.Name = "CLPctHigh";
            var CLPctLow = CLOSE / LBand;
            CLPctLow.Name = "CLPctLow";
            // Cross above is tested first and gives 1, cross below gives -1, and any other bar
            // gives 0.
            var HBandSig = IF(CROSSABOVE(CLOSE, HBand), d(1), IF(CROSSBELOW(CLOSE, HBand), d(-1), d(0)));
            HBandSig.Name = "HBandSig";
            var LBandSig = IF(CROSSABOVE(CLOSE, LBand), d(1), IF(CROSSBELOW(CLOSE, LBand), d(-1), d(0)));
            LBandSig.Name = "LBandSig";
            return new FormulaPackage(new FormulaData[] {HBand, LBand, CLPctHigh, CLPctLow, HBandSig, LBandSig});
        }

        public override string LongName
        {
            get
            {
                return @"Template";
            }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }

    }
}
