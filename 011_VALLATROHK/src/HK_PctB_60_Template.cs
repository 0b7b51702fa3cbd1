/*
 * Computes a Bollinger %B indicator from closing prices and derives chart series and crossing
 * signals from it. Run first binds the data provider, then builds a midline as the N-bar moving
 * average and bands P population standard deviations on each side. It expresses the close's
 * position between the bands as %B, and from %B it builds lagged copies, two moving averages, a
 * product with a separately fetched bandwidth series, shaded regions and tri-state cross signals.
 * Everything is returned together in one FormulaPackage, and the constructor registers the four
 * parameters under the same names as the public fields.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_PctB_60_Template : FormulaBase
    {
        /// <summary>
        /// Lookback length for both the midline average and the standard deviation; registered with
        /// default 60.
        /// </summary>
        public double N;
        /// <summary>
        /// Band multiplier applied to the population standard deviation; registered with default 2.
        /// </summary>
        public double P;
        /// <summary>
        /// Length of the first moving average of %B (default 3); LN2 (default 5) is the second, and
        /// nothing here requires LN1 to stay below LN2.
        /// </summary>
        public double LN1;
        public double LN2;

        public HK_PctB_60_Template()
        {
            // The names passed here match the public fields above, and the type is integer even
            // though the fields are doubles.
            base.AddParam("N", "60", "0", "100", "", FormulaParamType.Int);
            base.AddParam("P", "2", "1", "100", "", FormulaParamType.Int);
            base.AddParam("LN1", "3", "2", "100", "", FormulaParamType.Int);
            base.AddParam("LN2", "5", "4", "100", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Bound before any price series is read so that CLOSE, C and the FML lookups below
            // draw on this provider.
            base.DataProvider = DP;
            FormulaData mid = FormulaBase.MA(base.CLOSE, this.N);
            mid.Name = "MID";
            // With a midline of 100, a deviation of 2 and P of 2, the upper band is 104 and the
            // lower band 96.
            FormulaData upper = mid + (FormulaData)this.P * FormulaBase.STDP(base.CLOSE, this.N);
            upper.Name = "UPPER";
            FormulaData lower = mid - (FormulaData)this.P * FormulaBase.STDP(base.CLOSE, this.N);
            lower.Name = "LOWER";
            // With the bands 96 and 104, a close of 102 gives (102 - 96) / (104 - 96) = 0.75; a
            // close on the upper band gives 1 and one on the lower band gives 0. When all N closes
            // are equal, the two bands coincide and the denominator is zero.
            FormulaData pctB = (base.C - lower) / (upper - lower);
            pctB.Name = "B";
            pctB.SetAttrs("width2,ColorBlue");
            // The referenced formula is called with fixed arguments 60 and 2, so this series does
            // not follow changes to N or P.
            FormulaData dailyChange = base.FML(DP, "PercentBChg(60,2)[Chg]");
            dailyChange.Name = "B1DC";
            FormulaData closePrice = base.CLOSE;
            closePrice.Name = "CP";
            // REF shifts %B back by the given number of bars, so RB holds the previous bar's %B
            // and RB5 holds the value from five bars earlier.
            FormulaData refB1 = FormulaBase.REF(pctB, 1.0);
            refB1.Name = "RB";
            FormulaData refB2 = FormulaBase.REF(pctB, 2.0);
            refB2.Name = "RB2";
            FormulaData refB3 = FormulaBase.REF(pctB, 3.0);
            refB3.Name = "RB3";
            FormulaData refB4 = FormulaBase.REF(pctB, 4.0);
            refB4.Name = "RB4";
            FormulaData refB5 = FormulaBase.REF(pctB, 5.0);
            refB5.Name = "RB5";
            // Caps %B at 100 for use as the bound of the upper-half fill; MaxB below floors it at
            // 0 for the lower-half fill.
            FormulaData minB = FormulaBase.MIN(new FormulaData[] { 100.0, pctB });
            minB.Name = "MinB";
            FormulaData maxB = FormulaBase.MAX(new FormulaData[] { 0.0, pctB });
            maxB.Name = "MaxB";
            // Like the daily change, it is fetched with fixed arguments 60 and 2 rather than with
            // N and P.
            FormulaData bandWidth = base.FML(DP, "BandWidth(60,2)[BandWidth]");
            bandWidth.Name = "BW";
            // Scales %B by the bandwidth, so the same %B reads larger when the bands are wide; the
            // WX signals below test this product against 0.01 and 0.035.
            FormulaData woodie = pctB * bandWidth;
            woodie.Name = "Woodie";
            FormulaData refW1 = FormulaBase.REF(woodie, 1.0);
            refW1.Name = "R1W";
            FormulaData refW2 = FormulaBase.REF(woodie, 2.0);
            refW2.Name = "R2W";
            FormulaData refW3 = FormulaBase.REF(woodie, 3.0);
            refW3.Name = "R3W";
            FormulaData refW4 = FormulaBase.REF(woodie, 4.0);
            refW4.Name = "R4W";
            FormulaData refW5 = FormulaBase.REF(woodie, 5.0);
            refW5.Name = "R5W";
            // Reference lines at 1 and 0 mark the upper and lower bands in %B units.
            base.SETHLINE(new double[] { 1.0, 0.0 });
            // Shades where %B is above 1, between %B and the level 1; the next fill does the same
            // below 0.
            FormulaData fillAbove = base.FILLRGN(pctB > (FormulaData)1.0, pctB, 1.0);
            fillAbove.SetAttrs("Brush#80008000");
            FormulaData fillBelow = base.FILLRGN(pctB < (FormulaData)0.0, pctB, 0.0);
            fillBelow.SetAttrs("Brush#80800000");
            // The two half fills split at 0.5 with complementary conditions (> and <=), so every
            // bar falls into exactly one of them.
            FormulaData fillUpperHalf = base.FILLRGN(pctB > (FormulaData)0.5, minB, 0.5);
            fillUpperHalf.SetAttrs("Brush#300000FF");
            FormulaData fillLowerHalf = base.FILLRGN(pctB <= (FormulaData)0.5, maxB, 0.5);
            fillLowerHalf.SetAttrs("Brush#30FF7F50");
            // Both averages smooth %B itself, not price; M1 uses LN1 bars and M2 uses LN2 bars.
            FormulaData ma1 = FormulaBase.MA(pctB, this.LN1);
            ma1.Name = "M1";
            ma1.SetAttrs("Width2,ColorGreen");
            FormulaData ma2 = FormulaBase.MA(pctB, this.LN2);
            ma2.Name = "M2";
            ma2.SetAttrs("Width2,ColorRed");
            // Eleven upward and eleven downward cross tests cover %B levels 0 to 1 in steps of
            // 0.1; the pairs are combined into the CX series further down.
            FormulaData crossAbove0 = FormulaBase.CROSSABOVE(pctB, 0.0);
            crossAbove0.Name = "Ca0";
            FormulaData crossAbove1 = FormulaBase.CROSSABOVE(pctB, 0.1);
            crossAbove1.Name = "Ca1";
            FormulaData crossAbove2 = FormulaBase.CROSSABOVE(pctB, 0.2);
            crossAbove2.Name = "Ca2";
            FormulaData crossAbove3 = FormulaBase.CROSSABOVE(pctB, 0.3);
            crossAbove3.Name = "Ca3";
            FormulaData crossAbove4 = FormulaBase.CROSSABOVE(pctB, 0.4);
            crossAbove4.Name = "Ca4";
            FormulaData crossAbove5 = FormulaBase.CROSSABOVE(pctB, 0.5);
            crossAbove5.Name = "Ca5";
            FormulaData crossAbove6 = FormulaBase.CROSSABOVE(pctB, 0.6);
            crossAbove6.Name = "Ca6";
            FormulaData crossAbove7 = FormulaBase.CROSSABOVE(pctB, 0.7);
            crossAbove7.Name = "Ca7";
            FormulaData crossAbove8 = FormulaBase.CROSSABOVE(pctB, 0.8);
            crossAbove8.Name = "Ca8";
            FormulaData crossAbove9 = FormulaBase.CROSSABOVE(pctB, 0.9);
            crossAbove9.Name = "Ca9";
            FormulaData crossAbove10 = FormulaBase.CROSSABOVE(pctB, 1.0);
            crossAbove10.Name = "Ca10";
            FormulaData crossBelow10 = FormulaBase.CROSSBELOW(pctB, 1.0);
            crossBelow10.Name = "Cb10";
            FormulaData crossBelow9 = FormulaBase.CROSSBELOW(pctB, 0.9);
            crossBelow9.Name = "Cb9";
            FormulaData crossBelow8 = FormulaBase.CROSSBELOW(pctB, 0.8);
            crossBelow8.Name = "Cb8";
            FormulaData crossBelow7 = FormulaBase.CROSSBELOW(pctB, 0.7);
            crossBelow7.Name = "Cb7";
            FormulaData crossBelow6 = FormulaBase.CROSSBELOW(pctB, 0.6);
            crossBelow6.Name = "Cb6";
            FormulaData crossBelow5 = FormulaBase.CROSSBELOW(pctB, 0.5);
            crossBelow5.Name = "Cb5";
            FormulaData crossBelow4 = FormulaBase.CROSSBELOW(pctB, 0.4);
            crossBelow4.Name = "Cb4";
            FormulaData crossBelow3 = FormulaBase.CROSSBELOW(pctB, 0.3);
            crossBelow3.Name = "Cb3";
            FormulaData crossBelow2 = FormulaBase.CROSSBELOW(pctB, 0.2);
            crossBelow2.Name = "Cb2";
            FormulaData crossBelow1 = FormulaBase.CROSSBELOW(pctB, 0.1);
            crossBelow1.Name = "Cb1";
            FormulaData crossBelow0 = FormulaBase.CROSSBELOW(pctB, 0.0);
            crossBelow0.Name = "Cb0";
            // These crosses test %B against each of its own averages, and the M1aM2 and M1bM2 pair
            // below tests the two averages against each other.
            FormulaData crossAboveM1 = FormulaBase.CROSSABOVE(pctB, ma1);
            crossAboveM1.Name = "CaM1";
            FormulaData crossBelowM1 = FormulaBase.CROSSBELOW(pctB, ma1);
            crossBelowM1.Name = "CbM1";
            FormulaData crossAboveM2 = FormulaBase.CROSSABOVE(pctB, ma2);
            crossAboveM2.Name = "CaM2";
            FormulaData crossBelowM2 = FormulaBase.CROSSBELOW(pctB, ma2);
            crossBelowM2.Name = "CbM2";
            FormulaData m1AboveM2 = FormulaBase.CROSSABOVE(ma1, ma2);
            m1AboveM2.Name = "M1aM2";
            FormulaData m1BelowM2 = FormulaBase.CROSSBELOW(ma1, ma2);
            m1BelowM2.Name = "M1bM2";
            // The Woodie product is tested against two fixed thresholds, 0.01 and 0.035, with one
            // cross in each direction.
            FormulaData woodieAbove1 = FormulaBase.CROSSABOVE(woodie, 0.01);
            woodieAbove1.Name = "WXa1";
            FormulaData woodieAbove3 = FormulaBase.CROSSABOVE(woodie, 0.035);
            woodieAbove3.Name = "WXa3";
            FormulaData woodieBelow3 = FormulaBase.CROSSBELOW(woodie, 0.035);
            woodieBelow3.Name = "WXb3";
            FormulaData woodieBelow1 = FormulaBase.CROSSBELOW(woodie, 0.01);
            woodieBelow1.Name = "WXb1";
            // Folds each pair of cross flags into one series: 1 on an upward cross, -1 on a
            // downward cross, 0 otherwise. The upward flag is tested first, so it wins if both are
            // set on the same bar.
            FormulaData cross0 = FormulaBase.IF(crossAbove0, 1.0, FormulaBase.IF(crossBelow0, -1.0, 0.0));
            cross0.Name = "CX0";
            FormulaData cross1 = FormulaBase.IF(crossAbove1, 1.0, FormulaBase.IF(crossBelow1, -1.0, 0.0));
            cross1.Name = "CX1";
            FormulaData cross2 = FormulaBase.IF(crossAbove2, 1.0, FormulaBase.IF(crossBelow2, -1.0, 0.0));
            cross2.Name = "CX2";
            FormulaData cross3 = FormulaBase.IF(crossAbove3, 1.0, FormulaBase.IF(crossBelow3, -1.0, 0.0));
            cross3.Name = "CX3";
            FormulaData cross4 = FormulaBase.IF(crossAbove4, 1.0, FormulaBase.IF(crossBelow4, -1.0, 0.0));
            cross4.Name = "CX4";
            FormulaData cross5 = FormulaBase.IF(crossAbove5, 1.0, FormulaBase.IF(crossBelow5, -1.0, 0.0));
            cross5.Name = "CX5";
            FormulaData cross6 = FormulaBase.IF(crossAbove6, 1.0, FormulaBase.IF(crossBelow6, -1.0, 0.0));
            cross6.Name = "CX6";
            FormulaData cross7 = FormulaBase.IF(crossAbove7, 1.0, FormulaBase.IF(crossBelow7, -1.0, 0.0));
            cross7.Name = "CX7";
            FormulaData cross8 = FormulaBase.IF(crossAbove8, 1.0, FormulaBase.IF(crossBelow8, -1.0, 0.0));
            cross8.Name = "CX8";
            FormulaData cross9 = FormulaBase.IF(crossAbove9, 1.0, FormulaBase.IF(crossBelow9, -1.0, 0.0));
            cross9.Name = "CX9";
            FormulaData cross10 = FormulaBase.IF(crossAbove10, 1.0, FormulaBase.IF(crossBelow10, -1.0, 0.0));
            cross10.Name = "CX10";
            FormulaData crossM1 = FormulaBase.IF(crossAboveM1, 1.0, FormulaBase.IF(crossBelowM1, -1.0, 0.0));
            crossM1.Name = "CXM1";
            FormulaData crossM2 = FormulaBase.IF(crossAboveM2, 1.0, FormulaBase.IF(crossBelowM2, -1.0, 0.0));
            crossM2.Name = "CXM2";
            FormulaData crossM1M2 = FormulaBase.IF(m1AboveM2, 1.0, FormulaBase.IF(m1BelowM2, -1.0, 0.0));
            crossM1M2.Name = "M1XM2";
            FormulaData woodieCross1 = FormulaBase.IF(woodieAbove1, 1.0, FormulaBase.IF(woodieBelow1, -1.0, 0.0));
            woodieCross1.Name = "WX1";
            FormulaData woodieCross3 = FormulaBase.IF(woodieAbove3, 1.0, FormulaBase.IF(woodieBelow3, -1.0, 0.0));
            woodieCross3.Name = "WX3";
            // The output order fixes the series order in the package. MID, UPPER, LOWER, BW, MinB,
            // MaxB and the individual cross flags are not listed here; they only feed the listed
            // series.
            return new FormulaPackage(new FormulaData[] { pctB, dailyChange, closePrice, refB1, refB2, refB3, refB4, refB5, woodie, refW1, refW2, refW3, refW4, refW5, fillAbove, fillBelow, fillUpperHalf, fillLowerHalf, ma1, ma2, cross0, cross1, cross2, cross3, cross4, cross5, cross6, cross7, cross8, cross9, cross10, crossM1, crossM2, crossM1M2, woodieCross1, woodieCross3 }, "");
        }

        public override string Description =>
            "";

        /// <summary>
        /// The label stays "%B 60" even when N is changed.
        /// </summary>
        public override string LongName =>
            "%B 60";
    }
}
