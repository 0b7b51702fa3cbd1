/*
 * Computes the same midpoint-over-EMA oscillator as the equal-weight version, except that A
 * weights the five ratios 1 to 5 so the slower averages count more. Signal, the bands, the line at
 * 1 and two fills between Signal and A are returned together from Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_C_Divided_5X_EMAs_Weighted : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double SIGNALN;

        public HK_C_Divided_5X_EMAs_Weighted()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Int);
            AddParam("N2", "5", "0", "150", "", FormulaParamType.Int);
            AddParam("N3", "8", "0", "200", "", FormulaParamType.Int);
            AddParam("N4", "13", "0", "250", "", FormulaParamType.Int);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.Int);
            AddParam("SignalN", "3", "0", "50", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each ratio divides the open-close midpoint by one of its EMAs; a value above 1 means
            // the midpoint is above that average.
            FormulaData price = (O + C) / (FormulaData)2;
            price.Name = "Price";
            FormulaData _SMA1 = price / EMA(price, N1);
            _SMA1.Name = "SMA1";
            FormulaData _SMA2 = price / EMA(price, N2);
            _SMA2.Name = "SMA2";
            FormulaData _SMA3 = price / EMA(price, N3);
            _SMA3.Name = "SMA3";
            FormulaData _SMA4 = price / EMA(price, N4);
            _SMA4.Name = "SMA4";
            FormulaData _SMA5 = price / EMA(price, N5);
            _SMA5.Name = "SMA5";

            // Weights 1 to 5 sum to 15. Ratios of 1.00, 1.01, 1.02, 1.03 and 1.04 give 15.40 / 15,
            // about 1.0267, against 1.02 for a plain mean, which pulls A toward the slowest EMA's
            // ratio.
            FormulaData A = (_SMA1 + (FormulaData)2 * _SMA2 + (FormulaData)3 * _SMA3 + (FormulaData)4 * _SMA4 + (FormulaData)5 * _SMA5) / (FormulaData)(5 + 4 + 3 + 2 + 1);
            A.Name = "A";
            A.SetAttrs("Width2,ColorGreen");
            FormulaData Signal = EMA(A, SIGNALN);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorRed");

            // Both bands use the same deviation term, 1.3185 times the 10-bar spread of A's 10-bar
            // mean, placed around the smoothed 10-bar highs or lows.
            FormulaData Upper = MA(HHV(A, 10), 10) + (FormulaData)1.3185 * STD(MA(A, 10), 10);
            Upper.Name = "Upper";
            Upper.SetAttrs("Width2,ColorViolet");
            FormulaData Lower = MA(LLV(A, 10), 10) - (FormulaData)1.3185 * STD(MA(A, 10), 10);
            Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorViolet");

            FormulaData One = (FormulaData)1;
            One.Name = "One";
            One.SetAttrs(" ColorBlack");

            // Shades between Signal and A, first where Signal is below A, then where it is above.
            FormulaData Filln = FILLRGN(Signal < A, Signal, A);
            Filln.SetAttrs("Brush#70008000");
            FormulaData Fillp = FILLRGN(Signal > A, Signal, A);
            Fillp.SetAttrs("Brush#70800000");
            return new FormulaPackage(new FormulaData[] { A, Signal, Upper, Lower, One, Filln, Fillp }, "");
        }
        public override string LongName
        {
            get { return "OSC"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
