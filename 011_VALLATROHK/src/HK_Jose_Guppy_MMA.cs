/*
 * Builds an oscillator from the gap between a fast group of six and a slow group of six
 * exponential averages of each bar's open-close midpoint, scaled by ten. A 5-period exponential
 * average of that oscillator is the signal line, and the oscillator minus the signal is drawn as a
 * histogram. Two further lines follow the oscillator only while it is falling (red) or rising
 * (yellow), and otherwise take the signal's value.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jose_Guppy_MMA : FormulaBase
    {
        public HK_Jose_Guppy_MMA()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Periods 3 to 15 make up the fast group and 30 to 60 the slow group; each group has
            // six members, so the two sums are on the same scale.
            FormulaData pds1 = 3.0;
            pds1.Name = "pds1";
            FormulaData pds2 = 5.0;
            pds2.Name = "pds2";
            FormulaData pds3 = 8.0;
            pds3.Name = "pds3";
            FormulaData pds4 = 10.0;
            pds4.Name = "pds4";
            FormulaData pds5 = 12.0;
            pds5.Name = "pds5";
            FormulaData pds6 = 15.0;
            pds6.Name = "pds6";
            FormulaData pds7 = 30.0;
            pds7.Name = "pds7";
            FormulaData pds8 = 35.0;
            pds8.Name = "pds8";
            FormulaData pds9 = 40.0;
            pds9.Name = "pds9";
            FormulaData pds10 = 45.0;
            pds10.Name = "pds10";
            FormulaData pds11 = 50.0;
            pds11.Name = "pds11";
            FormulaData pds12 = 60.0;
            pds12.Name = "pds12";
            // The signal line is an exponential average over 5 bars.
            FormulaData signalpds = 5.0;
            signalpds.Name = "signalpds";
            // The oscillator is the sum of the six fast averages minus the sum of the six slow
            // averages, times 10. A fast sum of 606 and a slow sum of 600 give 60. The value is
            // positive when the short-term averages sit above the long-term ones.
            FormulaData GuppyEMA = (EMA((O + C) / 2, pds1) + EMA((O + C) / 2, pds2) + EMA((O + C) / 2, pds3) +
                            EMA((O + C) / 2, pds4) + EMA((O + C) / 2, pds5) + EMA((O + C) / 2, pds6) -
                            (EMA((O + C) / 2, pds7) + EMA((O + C) / 2, pds8) + EMA((O + C) / 2, pds9) +
                            EMA((O + C) / 2, pds10) + EMA((O + C) / 2, pds11) + EMA((O + C) / 2, pds12)))
                            * 10;
            GuppyEMA.Name = "GuppyEMA";
            FormulaData signal = EMA(GuppyEMA, signalpds);
            signal.Name = "signal";
            signal.SetAttrs("width2,ColorBlue");
            // The histogram is positive when the oscillator is above its signal line.
            FormulaData hist = GuppyEMA - signal;
            hist.Name = "hist";
            hist.SetAttrs("ColorStick");
            // When the oscillator drops from the previous bar, red equals it; otherwise red sits
            // on the signal line, so the red trace leaves the signal only during declines.
            FormulaData red = IF(GuppyEMA < REF(GuppyEMA, 1), GuppyEMA, signal);
            red.Name = "red";
            red.SetAttrs("width2,ColorRed");
            // On a rise, yellow equals the oscillator. An unchanged value leaves both red and
            // yellow on the signal line.
            FormulaData yellow = IF(GuppyEMA > REF(GuppyEMA, 1), GuppyEMA, signal);
            yellow.Name = "yellow";
            yellow.SetAttrs("width2,Coloryellow");
            // The oscillator itself is not returned and appears only through hist, red and yellow.
            return new FormulaPackage(new[] { signal, hist, red, yellow }, "");
        }

        public override string LongName => "Osc";

        public override string Description => "";
    }
}
