/*
 * Rebuilds the equal-weight midpoint-over-EMA oscillator A and returns one Event series marking
 * where A crosses above the constant series One, which is set to 1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_C_Divided_5X_EMAs_XAone : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double SIGNALN;
        public HK_C_Divided_5X_EMAs_XAone()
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

            // Midpoint of the bar; divided by each EMA it gives a ratio, e.g. 11 over 10 is 1.1.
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

            // A is the plain mean of the five ratios, so it equals 1 when their average is 1; e.g.
            // 0.98, 0.99, 1.00, 1.01 and 1.02 average to exactly 1.
            FormulaData A = (_SMA1 + _SMA2 + _SMA3 + _SMA4 + _SMA5) / (FormulaData)5;
            A.Name = "A";
            A.SetAttrs("Width2,ColorGreen");
            FormulaData Signal = EMA(A, SIGNALN);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorRed");

            FormulaData Upper = MA(HHV(A, 10), 10) + (FormulaData)1.3185 * STD(MA(A, 10), 10);
            Upper.Name = "Upper";
            Upper.SetAttrs("Width2,ColorViolet");
            FormulaData Lower = MA(LLV(A, 10), 10) - (FormulaData)1.3185 * STD(MA(A, 10), 10);
            Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorViolet");

            // The cast turns the number 1 into a series, so it can be passed to CROSSABOVE beside
            // A.
            FormulaData One = (FormulaData)1;
            One.Name = "One";
            One.SetAttrs(" ColorBlack");

            // Event flags the upward cross of A through 1, e.g. A at 0.99 on one bar and 1.01 on
            // the next, when the midpoint moves from below to above its EMAs on average.
            FormulaData Event = CROSSABOVE(A, One);
            Event.Name = "Event";
            Event.SetAttrs("Color Green");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
