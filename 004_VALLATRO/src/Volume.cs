/*
 * Defines volume- and price-based indicators that each build series arithmetic from close and
 * volume and return one or more named series in a FormulaPackage. Every Run keeps the same order:
 * store the provider, select the SUB pane, compute, then package. ADV and PVT take no parameters;
 * the others declare theirs with AddParam, whose names match the public fields Run reads.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = false)]
    public class ADV : FormulaBase
    {
        public ADV()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");

            // Per-bar traded value: a close of 20 on volume of 1,000 gives 20,000.
            var CV = C * V;
            CV.Name = "CV";

            // Averaged over a fixed 50 bars; unlike the other classes here, this period is not a
            // parameter.
            var ADV = MA(CV, 50 );
            ADV.Name = "ADV";

            return new FormulaPackage(new FormulaData[] { ADV }, "");
        }

        public override string LongName { get { return "Average Dollar Volume"; } }

        public override string Description { get { return "A moving average of Price * Volume"; } }
    }

    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = false)]
    public class PctChg : FormulaBase
    {
        /// <summary>
        /// Holds the text of the indicator chosen through the Ind parameter, default C, which Run
        /// passes to FML to obtain the series.
        /// </summary>
        public string IND = "";
        public double N;

        public PctChg()
        {
            AddParam("Ind", "C", "0", "0", "", FormulaParamType.IndParam);
            AddParam("N", "20", "1", "1000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");

            var A = FML(IND);
            A.Name = "IndVal";

            // Percent change against the value N bars back: 110 now versus 100 then gives 100 *
            // (110 - 100) / 100 = 10, and a fall to 90 gives -10.
            var PCTCHG = 100 * (A - REF(A, N)) / REF(A, N);
            PCTCHG.Name = "PCTCHG";

            

            return new FormulaPackage(new FormulaData[] { PCTCHG }, "");
        }

        public override string LongName { get { return "% Change over N bars"; } }

        public override string Description { get { return "% Change over N bars"; } }
    }

    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = false)]
    public class PVT : FormulaBase
    {
        public PVT()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");

            // Each bar adds its fractional close change times volume: a move from 100 to 102 on
            // volume of 5,000 adds 0.02 * 5,000 = 100. SUM is given 0 as its period argument.
            var PVT = SUM((CLOSE - REF(CLOSE, 1)) / REF(CLOSE, 1) * VOL, 0);

            return new FormulaPackage(new FormulaData[] { PVT }, "");
        }

        public override string LongName { get { return "Price and Volume Trend"; } }

        public override string Description {
            get
            {
                return "Price and Volume Trend (PVT) is a variation of On Balance Volume, used to determine the strength of trends and warn of reversals. The key difference from OBV is that the amount " +
                       "of volume added to the total is dependent on the relationship of current bar's close to previous bar's close.";
            }
        }
    }

    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = false)]
    public class NVI : FormulaBase
    {
        /// <summary>
        /// Multiplier applied to the MUL result; with the default of 1 the NVI line equals that
        /// result unscaled.
        /// </summary>
        public double START;

        public double N1;

        public double N2;

        public NVI()
        {
            AddParam("Start", "1", "0", "1000000000", "", FormulaParamType.Integer);
            AddParam("N1", "9", "0", "10000", "", FormulaParamType.Integer);
            AddParam("N2", "255", "0", "10000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");

            // A is the close ratio on bars whose volume is not above the prior bar's, and 1
            // otherwise. A close going from 50 to 51 on lower volume gives 1.02; on higher volume
            // it gives 1. Equal volume counts here and in PVI, since one test uses <= and the
            // other >=.
            var A = IF(V <= REF(V,1), C / REF(C,1), 1);
            A.Name ="A";

            var NVI = START*MUL(A);
            NVI.Name = "NVI";

            // The two signal lines smooth NVI with EMA over N1 and N2 bars, whereas PVI builds its
            // matching lines with MA.
            var M1 = EMA(NVI, N1);
            M1.Name = "M1";
            var M2 = EMA(NVI, N2);
            M2.Name = "M2";

            return new FormulaPackage(new FormulaData[] { NVI, M1, M2 }, "");
        }

        public override string LongName { get { return "Negative Volume Index"; } }

        public override string Description
        {
            get
            {
                return
                    "The Negative Volume Index (NVI) was introduced by Norman Fosback, and is often treated as a couterpart of the positive volume index (PVI). The two indicators assume that 'smart' money is traded on low volume days and that the crowd trades on high volume days. The NVI picks out days when the volume is lower than the previous day, the PVI picks out days when the volume is greater than the previous day.";
            }
        }
    }

    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = false)]
    public class PVI : FormulaBase
    {
        public double START;
        public double N1;
        public double N2;

        public PVI()
        {
            AddParam("Start", "1", "0", "1000000000", "", FormulaParamType.Integer);
            AddParam("N1", "9", "0", "10000", "", FormulaParamType.Integer);
            AddParam("N2", "255", "0", "10000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");

            // Mirror of the NVI test: the price ratio is kept on bars whose volume is at or above
            // the prior bar's. Bars with falling volume contribute a factor of 1.
            var A = IF(V >= REF(V, 1), C / REF(C, 1), 1);
            A.Name = "A";

            // START scales the MUL result the same way as in NVI, so both indexes are on one scale
            // when their defaults match.
            var PVI = START*MUL(A);
            PVI.Name = "PVI";

            var M1 = MA(PVI, N1);
            M1.Name = "M1";
            var M2 = MA(PVI, N2);
            M2.Name = "M2";
			

            return new FormulaPackage(new FormulaData[] { PVI, M1, M2 }, "");
        }

        public override string LongName { get { return "Positive Volume Index"; } }

        public override string Description
        {
            get
            {
                return
                    "The Positive Volume Index (PVI) was introduced by Norman Fosback, and is often treated as a couterpart of the Negative Volume Index (NVI). The two indicators assume that 'smart' money is traded on low volume days and that the crowd trades on high volume days. The NVI picks out days when the volume is lower than the previous day, the PVI picks out days when the volume is greater than the previous day.";
            }
        }
    }

    
    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = false)]
    public class ForceIndex : FormulaBase
    {
        public double N;

        public ForceIndex()
        {
            AddParam("N", "1", "1", "100", "The smoothing period for the EMA, 1 means no smoothing", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");

            // Raw force is volume times the one-bar close change. Volume of 1,000 with the close
            // up 0.5 gives 500, and a falling close gives a negative value.
            var VF = V *(C - REF(C, 1));
            VF.Name = "RAW";

            // A constant zero series drawn as a red reference line with no value label, packaged
            // ahead of FI.
            var ZERO = (FormulaData)0;
            ZERO.SetAttrs("ColorRed,NoValueLabel");

            // FI is the EMA of the raw force over N bars and is drawn in blue; only ZERO and FI
            // are returned.
            var FI = EMA(VF, N);
            FI.Name = "FI";
            FI.SetAttrs("ColorBlue");

            return new FormulaPackage(new FormulaData[] { ZERO, FI }, "");
        }

        public override string LongName { get { return "Force Index"; } }

        public override string Description
        {
            get
            {
                return "Alexander Elder's Force Index smoothed with an exponential moving average.";
            }
        }
    }

}
