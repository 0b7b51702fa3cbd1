/*
 * Builds an oscillator from the VN-bar RORPCT of volume smoothed by an EMA, then plots it against
 * its own moving average with shaded crossover regions. It also adds a 30-bar band of its mean
 * plus or minus 1.3185 standard deviations, along with a zero line.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Average_of_Volume_ROC : FormulaBase
    {
        public double N1;
        public double N2;
        public double VN;

        public override string LongName => "Osc";
        public override string Description => "";

        public HK_Average_of_Volume_ROC()
        {
            this.AddParam("N1", "10", "2", "100", "", FormulaParamType.Double);
            this.AddParam("N2", "10", "2", "100", "", FormulaParamType.Double);
            this.AddParam("VN", "10", "2", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // VN sets the look-back of the volume change and N1 sets its EMA smoothing; all three
            // parameters default to 10 with a range of 2 to 100.
            FormulaData A = EMA(RORPCT(V, VN), N1);
            A.Name = "A";
            A.SetAttrs("ColorBlue");
            FormulaData A1 = MA(A, N2);
            A1.Name = "A1";
            A1.SetAttrs("ColorRed");
            FormulaData RibUp3 = this.FILLRGN(A > A1, A, A1);
            RibUp3.Name = "RibUp3";
            RibUp3.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData RibDn3 = this.FILLRGN(A < A1, A, A1);
            RibDn3.Name = "RibDn3";
            RibDn3.SetAttrs("ExtendLR,Brush#504169E1");
            // If A's 30-bar mean is 5 and its deviation is 2, UZ is 7.637 and LZ is 2.363.
            FormulaData UZ = MA(A, 30) + 1.3185 * STD(A, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(A, 30) - 1.3185 * STD(A, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            // Constant zero series drawn as a reference line.
            FormulaData x = (FormulaData)0d;
            x.SetAttrs("HighSpeed,ColorBlack");
            return new FormulaPackage(new FormulaData[] { A, A1, RibUp3, RibDn3, UZ, LZ, x }, "");
        }
    }
}
