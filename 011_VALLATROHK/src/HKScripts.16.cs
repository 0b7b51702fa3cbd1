/*
 * Builds chart formulas for a scripting host. Each class derives from FormulaBase, registers
 * numeric parameters in its constructor, and in Run turns the provider's closing prices into
 * named, styled series returned in a FormulaPackage. One class draws four exponential averages of
 * the close, with shaded fills between neighbouring pairs. The rest share one momentum pipeline: a
 * double-smoothed ratio of close-to-close change, minus its own EMA, plus a short mean and upper
 * and lower bands. One of these plots that oscillator, and the others return a single Event series
 * marking where it crosses zero, a band or its short mean.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The formulas in this namespace are grouped under the LANDERA category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_EMA4_Tinted : FormulaBase
    {
        /// <summary>
        /// Periods for the four averages, read in Run. They match the names P1 to P4 passed to
        /// AddParam in the constructor.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        /// <summary>
        /// Registers each period as a numeric parameter. The defaults are 5, 10, 20 and 60, and all
        /// four share the same later strings of 1 and 300.
        /// </summary>
        public HK_EMA4_Tinted()
        {
            AddParam("P1", "5", "1", "300", "", FormulaParamType.Number);
            AddParam("P2", "10", "1", "300", "", FormulaParamType.Number);
            AddParam("P3", "20", "1", "300", "", FormulaParamType.Number);
            AddParam("P4", "60", "1", "300", "", FormulaParamType.Number);
        }

        /// <summary>
        /// LongName and Description return fixed strings built fresh on each read.
        /// </summary>
        public override string LongName
        {
            get
            {
                string longName = "Exponential Moving Averages";
                return longName;
            }
        }

        public override string Description
        {
            get
            {
                string description = "A ribbon of 4 exponential moving averages.";
                return description;
            }
        }

        /// <summary>
        /// Builds the ribbon in two stages: first the four EMAs of the close, then three pairs of
        /// fills, one pair for each adjacent pair of lines. Within a pair, one fill covers bars
        /// where the lower-numbered line is above and the other covers bars where it is below.
        /// Every bar with two unequal lines therefore gets exactly one fill, and bars where the
        /// lines are equal get neither.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built from CLOSE, so keep this
            // assignment first.
            DataProvider = DP;

            // Each average is named MA1 to MA4 so the package keeps them apart. SetAttrs takes a
            // comma-separated style list of width and colour.
            var ma1 = EMA(CLOSE, P1);
            ma1.Name = "MA1";
            ma1.SetAttrs("Width2,ColorGreen");
            var ma2 = EMA(CLOSE, P2);
            ma2.Name = "MA2";
            ma2.SetAttrs("Width2,ColorRed");
            var ma3 = EMA(CLOSE, P3);
            ma3.Name = "MA3";
            ma3.SetAttrs("Width2,ColorBlue");
            var ma4 = EMA(CLOSE, P4);
            ma4.Name = "MA4";
            ma4.SetAttrs("Width2,ColorBlack");
            // FILLRGN takes the condition first and then two bounding series. The bound passed
            // second of the pair is always the upper one whenever the condition holds, here ma1
            // then ma2 for ma1 > ma2.
            var RibUp1 = FILLRGN(ma1 > ma2, ma1, ma2);
            RibUp1.Name = "RibUp1";
            RibUp1.SetAttrs("ExtendLR,Brush#3000FF00");
            // Mirror of RibUp1 with the bounds swapped so the upper line is still passed first.
            // With ma1 = 10.2 and ma2 = 10.5, this fill applies and RibUp1 does not.
            var RibDn1 = FILLRGN(ma2 > ma1, ma2, ma1);
            RibDn1.Name = "RibDn1";
            RibDn1.SetAttrs("ExtendLR,Brush#50008000");
            var RibUp2 = FILLRGN(ma2 > ma3, ma2, ma3);
            RibUp2.Name = "RibUp2";
            RibUp2.SetAttrs("ExtendLR,Brush#30FA8072");
            // Written as ma2 < ma3, which is the same test as ma3 > ma2, with ma3 passed first as
            // the upper bound. The ma3 and ma4 pair below follows the same form.
            var RibDn2 = FILLRGN(ma2 < ma3, ma3, ma2);
            RibDn2.Name = "RibDn2";
            RibDn2.SetAttrs("ExtendLR,Brush#50FF0000");
            var RibUp3 = FILLRGN(ma3 > ma4, ma3, ma4);
            RibUp3.Name = "RibUp3";
            RibUp3.SetAttrs("ExtendLR,Brush#3000FFFF");
            var RibDn3 = FILLRGN(ma3 < ma4, ma4, ma3);
            RibDn3.Name = "RibDn3";
            RibDn3.SetAttrs("ExtendLR,Brush#504169E1");


            // All ten series are returned, the four lines ahead of the six fills. A series left
            // out of this array is computed but not returned.
            return new FormulaPackage(new[] { ma1, ma2, ma3, ma4, RibUp1, RibDn1, RibUp2, RibDn2, RibUp3, RibDn3 }, "");
        }
    }


    /// <summary>
    /// Plots the momentum oscillator itself, with its three-bar mean, its upper and lower bands,
    /// shading above and below zero, and a zero line.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Ergodoic_Osc : FormulaBase
    {
        /// <summary>
        /// Smoothing lengths: LONGL is the first EMA pass over the price change, SHORTL the second
        /// pass, and SIGNALL the EMA of the resulting ratio.
        /// </summary>
        public double LONGL;
        public double SHORTL;
        public double SIGNALL;


        /// <summary>
        /// Defaults are 25, 13 and 8, with lower bounds of 5, 2 and 2 as the strings read.
        /// </summary>
        public HK_Ergodoic_Osc()
        {
            AddParam("LongL", "25", "5", "100", "", FormulaParamType.Number);
            AddParam("ShortL", "13", "2", "100", "", FormulaParamType.Number);
            AddParam("SignalL", "8", "2", "100", "", FormulaParamType.Number);
        }

        public override string LongName
        {
            get
            {
                string longName = "OSC";
                return longName;
            }
        }

        public override string Description
        {
            get
            {
                string description = "";
                return description;
            }
        }

        /// <summary>
        /// Computes the oscillator in dependent steps. It takes the one-bar change of the close and
        /// divides its double EMA by the double EMA of its absolute value. The result is scaled to
        /// percent, and then its own EMA is subtracted.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Change from the previous bar's close; REF shifts the close back by one bar.
            var diff = CLOSE - REF(CLOSE, 1);
            diff.Name = "diff";
            // Absolute change smoothed twice, first over LONGL and then over SHORTL. The numerator
            // below uses the same two lengths in the same order, so both sides are smoothed alike.
            var doubleSmoothedAbsDiff = EMA(EMA(ABS(diff), LONGL), SHORTL);
            doubleSmoothedAbsDiff.Name = "doubleSmoothedAbsDiff";
            // Guards the division: where the smoothed absolute change is 0, as on identical
            // closes, the IF yields 0 instead of dividing. Otherwise a smoothed change of 2 over a
            // smoothed absolute change of 4 gives 2 / 4 * 100 = 50. When every change is a rise,
            // numerator and denominator are the same series and TSI is 100.
            var TSI = IF(doubleSmoothedAbsDiff == 0, 0.0, EMA(EMA(diff, LONGL), SHORTL) / doubleSmoothedAbsDiff * 100.0);
            TSI.Name = "TSI";
            // Signal line: an EMA of TSI over SIGNALL bars, 8 by default.
            var signal = EMA(TSI, SIGNALL);
		    signal.Name = "Signal";
            // Erg is positive while TSI runs above its signal; TSI 50 with signal 40 gives 10.
            // ColorStick styles it as the histogram.
            var erg = TSI - signal;
            erg.Name = "Erg";
            erg.SetAttrs("ColorStick");
            // Three-bar simple mean of Erg, named EM and drawn in blue.
            var erg2 = MA(erg, 3);
            erg2.Name = "EM";
            erg2.SetAttrs("width2,ColorBlue");
            // Upper band: the 30-bar mean of Erg plus 1.3185 times its 30-bar standard deviation.
            // With a mean of 2 and a deviation of 4, it sits at 2 + 5.274 = 7.274.
            var uz = MA(erg, 30) + 1.3185 * STD(erg, 30);
            uz.Name = "UZ";
            uz.SetAttrs("Width2,ColorViolet");
            // Lower band, symmetric about the same mean. With the numbers above, it sits at 2 -
            // 5.274 = -3.274.
            var lz = MA(erg, 30) - 1.3185 * STD(erg, 30);
            lz.Name = "LZ";
            lz.SetAttrs("Width2,ColorViolet");
            // Shades between zero and Erg on bars where Erg is positive, and the next fill does
            // the same for negative bars. A bar with Erg exactly 0 is shaded by neither.
            var osc = FILLRGN(erg > 0, 0, erg);
            osc.SetAttrs("Brush#50008000");
            var osc2 = FILLRGN(erg < 0, 0, erg);
            osc2.SetAttrs("Brush#50800000");
            // A constant series made from 0 by implicit conversion, drawn as a flat reference
            // line.
            FormulaData zeroline = 0;
            zeroline.Name = "ZeroLine";
            zeroline.SetAttrs("ColorBlack");

            // diff, TSI, signal and the smoothing series are not in the array, so only the
            // oscillator, EM, the bands, the two fills and the zero line are returned.
            return new FormulaPackage(new[] { erg, erg2, uz, lz, osc, osc2, zeroline }, "");
        }
    }

    /// <summary>
    /// Same computation as the plotting class, but the package holds only one series, named Event.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Ergodoic_Osc_XA0 : FormulaBase
    {
        public double LONGL;
        public double SHORTL;
        public double SIGNALL;


        public HK_Ergodoic_Osc_XA0()
        {
            AddParam("LongL", "25", "5", "100", "", FormulaParamType.Number);
            AddParam("ShortL", "13", "2", "100", "", FormulaParamType.Number);
            AddParam("SignalL", "8", "2", "100", "", FormulaParamType.Number);
        }

        public override string LongName
        {
            get
            {
                string longName = "Event";
                return longName;
            }
        }

        public override string Description
        {
            get
            {
                string description = "";
                return description;
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var diff = CLOSE - REF(CLOSE, 1);
            diff.Name = "diff";
            var doubleSmoothedAbsDiff = EMA(EMA(ABS(diff), LONGL), SHORTL);
            doubleSmoothedAbsDiff.Name = "doubleSmoothedAbsDiff";
            var TSI = IF(doubleSmoothedAbsDiff == 0, 0.0, EMA(EMA(diff, LONGL), SHORTL) / doubleSmoothedAbsDiff * 100.0);
            TSI.Name = "TSI";
            var signal = EMA(TSI, SIGNALL);
            signal.Name = "Signal";
            var erg = TSI - signal;
            erg.Name = "Erg";
            erg.SetAttrs("ColorStick");
            var erg2 = MA(erg, 3);
            erg2.Name = "EM";
            erg2.SetAttrs("width2,ColorBlue");
            var uz = MA(erg, 30) + 1.3185 * STD(erg, 30);
            uz.Name = "UZ";
            uz.SetAttrs("Width2,ColorViolet");
            var lz = MA(erg, 30) - 1.3185 * STD(erg, 30);
            lz.Name = "LZ";
            lz.SetAttrs("Width2,ColorViolet");

            // Marks bars where Erg crosses above the constant 0.
            var Event = CROSSABOVE(erg, 0);
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    /// <summary>
    /// Same pipeline as the other Event classes; only the crossing test below differs.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Ergodoic_Osc_XALZ : FormulaBase
    {
        public double LONGL;
        public double SHORTL;
        public double SIGNALL;


        public HK_Ergodoic_Osc_XALZ()
        {
            AddParam("LongL", "25", "5", "100", "", FormulaParamType.Number);
            AddParam("ShortL", "13", "2", "100", "", FormulaParamType.Number);
            AddParam("SignalL", "8", "2", "100", "", FormulaParamType.Number);
        }

        public override string LongName
        {
            get
            {
                string longName = "Event";
                return longName;
            }
        }

        public override string Description
        {
            get
            {
                string description = "";
                return description;
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var diff = CLOSE - REF(CLOSE, 1);
            diff.Name = "diff";
            var doubleSmoothedAbsDiff = EMA(EMA(ABS(diff), LONGL), SHORTL);
            doubleSmoothedAbsDiff.Name = "doubleSmoothedAbsDiff";
            var TSI = IF(doubleSmoothedAbsDiff == 0, 0.0, EMA(EMA(diff, LONGL), SHORTL) / doubleSmoothedAbsDiff * 100.0);
            TSI.Name = "TSI";
            var signal = EMA(TSI, SIGNALL);
            signal.Name = "Signal";
            var erg = TSI - signal;
            erg.Name = "Erg";
            erg.SetAttrs("ColorStick");
            var erg2 = MA(erg, 3);
            erg2.Name = "EM";
            erg2.SetAttrs("width2,ColorBlue");
            var uz = MA(erg, 30) + 1.3185 * STD(erg, 30);
            uz.Name = "UZ";
            uz.SetAttrs("Width2,ColorViolet");
            var lz = MA(erg, 30) - 1.3185 * STD(erg, 30);
            lz.Name = "LZ";
            lz.SetAttrs("Width2,ColorViolet");

            // Tests Erg against the lower band, which is a moving series rather than a constant.
            // The relation can therefore flip because the band falls as well as because Erg rises.
            var Event = CROSSABOVE(erg, lz);
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    /// <summary>
    /// Same pipeline; this variant tests Erg against its own three-bar mean.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Ergodoic_Osc_LANDANIX : FormulaBase
    {
        public double LONGL;
        public double SHORTL;
        public double SIGNALL;


        public HK_Ergodoic_Osc_LANDANIX()
        {
            AddParam("LongL", "25", "5", "100", "", FormulaParamType.Number);
            AddParam("ShortL", "13", "2", "100", "", FormulaParamType.Number);
            AddParam("SignalL", "8", "2", "100", "", FormulaParamType.Number);
        }

        public override string LongName
        {
            get
            {
                string longName = "Event";
                return longName;
            }
        }

        public override string Description
        {
            get
            {
                string description = "";
                return description;
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var diff = CLOSE - REF(CLOSE, 1);
            diff.Name = "diff";
            var doubleSmoothedAbsDiff = EMA(EMA(ABS(diff), LONGL), SHORTL);
            doubleSmoothedAbsDiff.Name = "doubleSmoothedAbsDiff";
            var TSI = IF(doubleSmoothedAbsDiff == 0, 0.0, EMA(EMA(diff, LONGL), SHORTL) / doubleSmoothedAbsDiff * 100.0);
            TSI.Name = "TSI";
            var signal = EMA(TSI, SIGNALL);
            signal.Name = "Signal";
            var erg = TSI - signal;
            erg.Name = "Erg";
            erg.SetAttrs("ColorStick");
            var erg2 = MA(erg, 3);
            erg2.Name = "EM";
            erg2.SetAttrs("width2,ColorBlue");
            var uz = MA(erg, 30) + 1.3185 * STD(erg, 30);
            uz.Name = "UZ";
            uz.SetAttrs("Width2,ColorViolet");
            var lz = MA(erg, 30) - 1.3185 * STD(erg, 30);
            lz.Name = "LZ";
            lz.SetAttrs("Width2,ColorViolet");

            // Erg crossing above EM fires when Erg rises past the mean of its own last three
            // values.
            var Event = CROSSABOVE(erg, erg2);
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    /// <summary>
    /// Same pipeline; this variant tests Erg against the upper band.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Ergodoic_Osc_XAUZ : FormulaBase
    {
        public double LONGL;
        public double SHORTL;
        public double SIGNALL;


        public HK_Ergodoic_Osc_XAUZ()
        {
            AddParam("LongL", "25", "5", "100", "", FormulaParamType.Number);
            AddParam("ShortL", "13", "2", "100", "", FormulaParamType.Number);
            AddParam("SignalL", "8", "2", "100", "", FormulaParamType.Number);
        }

        public override string LongName
        {
            get
            {
                string longName = "Event";
                return longName;
            }
        }

        public override string Description
        {
            get
            {
                string description = "";
                return description;
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var diff = CLOSE - REF(CLOSE, 1);
            diff.Name = "diff";
            var doubleSmoothedAbsDiff = EMA(EMA(ABS(diff), LONGL), SHORTL);
            doubleSmoothedAbsDiff.Name = "doubleSmoothedAbsDiff";
            var TSI = IF(doubleSmoothedAbsDiff == 0, 0.0, EMA(EMA(diff, LONGL), SHORTL) / doubleSmoothedAbsDiff * 100.0);
            TSI.Name = "TSI";
            var signal = EMA(TSI, SIGNALL);
            signal.Name = "Signal";
            var erg = TSI - signal;
            erg.Name = "Erg";
            erg.SetAttrs("ColorStick");
            var erg2 = MA(erg, 3);
            erg2.Name = "EM";
            erg2.SetAttrs("width2,ColorBlue");
            var uz = MA(erg, 30) + 1.3185 * STD(erg, 30);
            uz.Name = "UZ";
            uz.SetAttrs("Width2,ColorViolet");
            var lz = MA(erg, 30) - 1.3185 * STD(erg, 30);
            lz.Name = "LZ";
            lz.SetAttrs("Width2,ColorViolet");

            // With the band at 7.274 from the earlier example, Erg moving from 6 to 8 while the
            // band holds still is an upward crossing.
            var Event = CROSSABOVE(erg, uz);
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    /// <summary>
    /// Same pipeline with a downward test against zero, the counterpart of the class using
    /// CROSSABOVE(erg, 0).
    /// </summary>
    [UserCategory("HK")]
    public class HK_Ergodoic_Osc_XB0 : FormulaBase
    {
        public double LONGL;
        public double SHORTL;
        public double SIGNALL;


        public HK_Ergodoic_Osc_XB0()
        {
            AddParam("LongL", "25", "5", "100", "", FormulaParamType.Number);
            AddParam("ShortL", "13", "2", "100", "", FormulaParamType.Number);
            AddParam("SignalL", "8", "2", "100", "", FormulaParamType.Number);
        }

        public override string LongName
        {
            get
            {
                string longName = "Event";
                return longName;
            }
        }

        public override string Description
        {
            get
            {
                string description = "";
                return description;
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var diff = CLOSE - REF(CLOSE, 1);
            diff.Name = "diff";
            var doubleSmoothedAbsDiff = EMA(EMA(ABS(diff), LONGL), SHORTL);
            doubleSmoothedAbsDiff.Name = "doubleSmoothedAbsDiff";
            var TSI = IF(doubleSmoothedAbsDiff == 0, 0.0, EMA(EMA(diff, LONGL), SHORTL) / doubleSmoothedAbsDiff * 100.0);
            TSI.Name = "TSI";
            var signal = EMA(TSI, SIGNALL);
            signal.Name = "Signal";
            var erg = TSI - signal;
            erg.Name = "Erg";
            erg.SetAttrs("ColorStick");
            var erg2 = MA(erg, 3);
            erg2.Name = "EM";
            erg2.SetAttrs("width2,ColorBlue");
            var uz = MA(erg, 30) + 1.3185 * STD(erg, 30);
            uz.Name = "UZ";
            uz.SetAttrs("Width2,ColorViolet");
            var lz = MA(erg, 30) - 1.3185 * STD(erg, 30);
            lz.Name = "LZ";
            lz.SetAttrs("Width2,ColorViolet");

            // Marks bars where Erg crosses below 0, for example 1.5 on one bar and -0.5 on the
            // next.
            var Event = CROSSBELOW(erg, 0);
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    /// <summary>
    /// Same pipeline with a downward test against the lower band.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Ergodoic_Osc_XBLZ : FormulaBase
    {
        public double LONGL;
        public double SHORTL;
        public double SIGNALL;


        public HK_Ergodoic_Osc_XBLZ()
        {
            AddParam("LongL", "25", "5", "100", "", FormulaParamType.Number);
            AddParam("ShortL", "13", "2", "100", "", FormulaParamType.Number);
            AddParam("SignalL", "8", "2", "100", "", FormulaParamType.Number);
        }

        public override string LongName
        {
            get
            {
                string longName = "Event";
                return longName;
            }
        }

        public override string Description
        {
            get
            {
                string description = "";
                return description;
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var diff = CLOSE - REF(CLOSE, 1);
            diff.Name = "diff";
            var doubleSmoothedAbsDiff = EMA(EMA(ABS(diff), LONGL), SHORTL);
            doubleSmoothedAbsDiff.Name = "doubleSmoothedAbsDiff";
            var TSI = IF(doubleSmoothedAbsDiff == 0, 0.0, EMA(EMA(diff, LONGL), SHORTL) / doubleSmoothedAbsDiff * 100.0);
            TSI.Name = "TSI";
            var signal = EMA(TSI, SIGNALL);
            signal.Name = "Signal";
            var erg = TSI - signal;
            erg.Name = "Erg";
            erg.SetAttrs("ColorStick");
            var erg2 = MA(erg, 3);
            erg2.Name = "EM";
            erg2.SetAttrs("width2,ColorBlue");
            var uz = MA(erg, 30) + 1.3185 * STD(erg, 30);
            uz.Name = "UZ";
            uz.SetAttrs("Width2,ColorViolet");
            var lz = MA(erg, 30) - 1.3185 * STD(erg, 30);
            lz.Name = "LZ";
            lz.SetAttrs("Width2,ColorViolet");

            // Counterpart of CROSSABOVE(erg, lz). Both depend on the 30-bar mean and deviation of
            // Erg, so changing that window or the 1.3185 factor moves where either fires.
            var Event = CROSSBELOW(erg, lz);
            Event.Name = "Event";

            // Only the Event series is packaged, and LongName reports Event to match.
            return new FormulaPackage(new[] { Event }, "");
        }
    }


}
