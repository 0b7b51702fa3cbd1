/*
 * Builds an oscillator, line A, by dividing the open-close midpoint by five of its own exponential
 * moving averages and averaging the five ratios. It adds an EMA of A as Signal, two bands around A
 * and a constant line at 1, and returns all of them with two fills to the host.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_C_Divided_5X_EMAs : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double SIGNALN;
        public HK_C_Divided_5X_EMAs()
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

            // Midpoint of each bar, e.g. O 10 and C 12 give 11. Each ratio below divides it by one
            // EMA, so 11 over an EMA of 10 gives 1.1, and a ratio above 1 means price is above
            // that average.
            FormulaData price= (O + C) / (FormulaData)2;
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

            FormulaData A = (_SMA1 + _SMA2 + _SMA3 + _SMA4 + _SMA5) / (FormulaData)5;
            A.Name = "A";
            A.SetAttrs("Width2,ColorGreen");
            FormulaData Signal = EMA(A, SIGNALN);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorRed");

            // Upper adds 1.3185 times the 10-bar deviation of A's 10-bar mean to the 10-bar mean
            // of A's 10-bar highs; Lower below subtracts the same term from the smoothed lows.
            FormulaData Upper = MA(HHV(A, 10), 10) + (FormulaData)1.3185 * STD(MA(A, 10), 10);
            Upper.Name = "Upper";
            Upper.SetAttrs("Width2,ColorViolet");
            FormulaData Lower = MA(LLV(A, 10), 10) - (FormulaData)1.3185 * STD(MA(A, 10), 10);
            Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorViolet");

            FormulaData One = (FormulaData)1;
            One.Name = "One";
            One.SetAttrs(" ColorBlack");

            // Each fill shades between Signal and A, the first where Signal is under A, the second
            // where it is over.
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
