/*
 * Draws the upper and lower edges of ten bands, each a moving average of base.L plus half the ATR
 * over the same period, with the periods taken from N1 to N10. Run builds all ten bands, reduces
 * them on each bar to MX, the highest, and MN, the lowest, and returns those two lines.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_TTM_Trend_X10_Mi_Max_Lines : FormulaBase
    {
        /// <summary>
        /// Lookback for band a1; N2 to N10 do the same for bands a2 to a10, each serving as both
        /// the MA length and the ATR length.
        /// </summary>
        public double N1;
        public double N10;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;

        public HK_TTM_Trend_X10_Mi_Max_Lines()
        {
            // Taken by period, the first numeric strings run 3 to 12 in steps of one, half the
            // matching values registered by HK_TTM_Trend_X10_Long.
            base.AddParam("N1", "3", "2", "100", "", FormulaParamType.Range);
            base.AddParam("N10", "12", "11", "1000", "", FormulaParamType.Range);
            base.AddParam("N2", "4", "3", "200", "", FormulaParamType.Range);
            base.AddParam("N3", "5", "4", "300", "", FormulaParamType.Range);
            base.AddParam("N4", "6", "5", "400", "", FormulaParamType.Range);
            base.AddParam("N5", "7", "6", "500", "", FormulaParamType.Range);
            base.AddParam("N6", "8", "7", "600", "", FormulaParamType.Range);
            base.AddParam("N7", "9", "8", "700", "", FormulaParamType.Range);
            base.AddParam("N8", "10", "9", "800", "", FormulaParamType.Range);
            base.AddParam("N9", "11", "10", "900", "", FormulaParamType.Range);
        }

        /// <summary>
        /// DataProvider must be set before the bands are built, since MA and ATR read its bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Variable's Definition
            base.DataProvider = DP;
            // Example: an MA of 50 and an ATR of 2 give a1 = 51.
            FormulaData a1 = (MA(base.L, N1) + (base.ATR(N1) * 0.5d));
            a1.Name = "A1";
            FormulaData a2 = (MA(base.L, N2) + (base.ATR(N2) * 0.5d));
            a2.Name = "A2";
            FormulaData a3 = (MA(base.L, N3) + (base.ATR(N3) * 0.5d));
            a3.Name = "A3";
            FormulaData a4 = (MA(base.L, N4) + (base.ATR(N4) * 0.5d));
            a4.Name = "A4";
            FormulaData a5 = (MA(base.L, N5) + (base.ATR(N5) * 0.5d));
            a5.Name = "A5";
            FormulaData a6 = (MA(base.L, N6) + (base.ATR(N6) * 0.5d));
            a6.Name = "A6";
            FormulaData a7 = (MA(base.L, N7) + (base.ATR(N7) * 0.5d));
            a7.Name = "A7";
            FormulaData a8 = (MA(base.L, N8) + (base.ATR(N8) * 0.5d));
            a8.Name = "A8";
            FormulaData a9 = (MA(base.L, N9) + (base.ATR(N9) * 0.5d));
            a9.Name = "A9";
            FormulaData a10 = (MA(base.L, N10) + (base.ATR(N10) * 0.5d));
            a10.Name = "A10";
            // The nested two-way MAX calls reduce to the largest of all ten bands on each bar;
            // bands at 101, 103 and 99 would give MX 103.
            FormulaData maxLine = MAX(new FormulaData[] {a1, MAX(new FormulaData[] {a2, MAX(new FormulaData[] {a3, MAX(new FormulaData[] {a4, 
			MAX(new FormulaData[] {a5, MAX(new FormulaData[] {a6, MAX(new FormulaData[] {a7, MAX(new FormulaData[] {a8, 
			MAX(new FormulaData[] {a9, a10})})})})})})})})});
            maxLine.Name = "MX"; maxLine.SetAttrs("Width2,ColorGreen");
            // The same nesting with MIN gives the smallest band per bar, so the bands 101, 103 and
            // 99 give MN 99, and MN never exceeds MX.
            FormulaData minLine = MIN(new FormulaData[] {a1, MIN(new FormulaData[] {a2, MIN(new FormulaData[] {a3, MIN(new FormulaData[] {a4, 
			MIN(new FormulaData[] {a5, MIN(new FormulaData[] {a6, MIN(new FormulaData[] {a7, MIN(new FormulaData[] {a8, 
			MIN(new FormulaData[] {a9, a10})})})})})})})})});
            minLine.Name = "MN"; minLine.SetAttrs("Width2,ColorRed");
            // Both lines are returned, MX first and then MN, under the LongName Plot Stop.
            return new FormulaPackage(new FormulaData[] {maxLine, minLine}, "");
        }

        public override string LongName { get { return "Plot Stop"; } }
        public override string Description { get { return ""; } }
    }
}
