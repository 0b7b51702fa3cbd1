/*
 * Builds oscillators and moving-average lines from bar prices. HK_2_EMAs_vs_Ref_Back plots the gap
 * between a fast and a slow EMA of the open/close midpoint against a lagged copy of that gap. It
 * adds a smoothed signal line, shaded regions, and bands placed a fixed multiple of the standard
 * deviation around the gap's 34-bar mean. The two HK_2_MA classes simply plot two simple moving
 * averages of close or of the open/close midpoint.
 */
using System.Collections.Generic;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_2_EMAs_vs_Ref_Back : FormulaBase
    {
        public double N1;
        public double N1R;
        public double N2;
        public double N2R;
        public double SN;
        public HK_2_EMAs_vs_Ref_Back()
            : base()
        {
            // N1 and N2 are the fast and slow EMA lengths; N1R and N2R are the REF lags applied to
            // each EMA before differencing; SN is the signal smoothing length.
            AddParam("N1", "4", "0", "200", "", FormulaParamType.Short);
            AddParam("N1R", "1", "0", "20", "", FormulaParamType.Short);
            AddParam("N2", "34", "0", "300", "", FormulaParamType.Short);
            AddParam("N2R", "1", "0", "20", "", FormulaParamType.Short);
            AddParam("SN", "4", "0", "100", "", FormulaParamType.Short);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Every series in this class derives from this open/close midpoint.
            FormulaData DA = (O + C) / 2; DA.Name = "DA";
            // Fast minus slow EMA; a fast EMA of 105 and a slow one of 100 give 5.
            FormulaData IN1 = EMA(DA, N1) - EMA(DA, N2); IN1.Name = "IN1"; IN1.SetAttrs("width2,ColorBlue");
            // Each EMA is lagged separately before subtracting, so unequal N1R and N2R make IN2
            // mix two different bars rather than simply delay IN1.
            FormulaData IN2 = REF(EMA(DA, N1), N1R) - REF(EMA(DA, N2), N2R); IN2.Name = "IN2"; IN2.SetAttrs("width2,ColorRed");
            // Smooths IN1 only; IN2 does not feed into the signal.
            FormulaData Signal = EMA(IN1, SN);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorBlack");


            // F1 and F2 shade between IN1 and IN2 according to which one is higher.
            FormulaData F1 = FILLRGN(IN1 > IN2, IN1, IN2); F1.SetAttrs("Brush#600000FF");
            FormulaData F2 = FILLRGN(IN2 > IN1, IN2, IN1); F2.SetAttrs("Brush#60FF0000");
            FormulaData MX = MAX(IN1, IN2); MX.Name = "MaxX";
            FormulaData MN = MIN(IN1, IN2); MN.Name = "MinX";
            // F3 shades when both oscillators are above zero and F4 when both are below, using the
            // min and max of the pair as the edge nearest zero.
            FormulaData F3 = FILLRGN(MN > 0, MN, 0); F3.SetAttrs("Brush#8000FF00");
            FormulaData F4 = FILLRGN(MX < 0, MX, 0); F4.SetAttrs("Brush#80FFB6C1");
            // Bands are the 34-bar mean of IN1 plus or minus 1.31850 times its 34-bar standard
            // deviation; a mean of 2 and a deviation of 1 give UZ 3.3185 and LZ 0.6815, and the
            // window stays at 34 whatever the parameters are.
            FormulaData UZ = MA(IN1, 34) + (FormulaData)1.31850 * STD(IN1, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(IN1, 34) - (FormulaData)1.31850 * STD(IN1, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            return new FormulaPackage(new List<FormulaData>() {IN1, IN2, 
                Signal,
                F1,F2,
                F3,F4, UZ, LZ }, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
    /// <summary>
    /// Plots simple moving averages of close over N1 and N2 bars, which default to 12 and 26.
    /// </summary>
    [UserCategory("HK")]
    public class HK_2_MA_Close : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_2_MA_Close()
            : base()
        {
            AddParam("N1", "12", "0", "100", "", FormulaParamType.Short);
            AddParam("N2", "26", "0", "200", "", FormulaParamType.Short);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MA1 = MA(CLOSE, N1); MA1.Name = "MA1"; MA1.SetAttrs("Width3,ColorGreen");
            FormulaData MA2 = MA(CLOSE, N2); MA2.Name = "MA2"; MA2.SetAttrs("Width3,ColorRed");
            return new FormulaPackage(new List<FormulaData>() {
                MA1 , MA2
            }, "");
        }
        public override string LongName { get { return "MA's"; } }
        public override string Description { get { return ""; } }
    }
    [UserCategory("HK")]
    public class HK_2_MA_Close_OC2 : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_2_MA_Close_OC2()
            : base()
        {
            AddParam("N1", "12", "0", "100", "", FormulaParamType.Short);
            AddParam("N2", "26", "0", "200", "", FormulaParamType.Short);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Same pair as HK_2_MA_Close, but averaged over the open/close midpoint instead of
            // close.
            FormulaData MA1 = MA((OPEN + CLOSE) / 2, N1); MA1.Name = "MA1"; MA1.SetAttrs("Width3,ColorGreen");
            FormulaData MA2 = MA((OPEN + CLOSE) / 2, N2); MA2.Name = "MA2"; MA2.SetAttrs("Width3,ColorRed");
            return new FormulaPackage(new List<FormulaData>() {
                MA1 , MA2
            }, "");
        }
        public override string LongName { get { return "MA's"; } }
        public override string Description { get { return ""; } }
    }
}
