/*
 * Computes a trend-filtered linear-regression crossover signal for a chart. TD reads the last five
 * closes against their 105-bar average. The flags a and b mark where LRC sits above or below the
 * N-bar average of the close. Long or Short is set when the more recent of those two flags agrees
 * with the sign of TD. Both series and their shaded fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_105CC : FormulaBase
    {
        public double N;

        public HK_PS_Linear_Regression_Crossover_w_105CC()
        {
            AddParam("N", "21", "2", "100", "", FormulaParamType.Interval);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // TD is -1 when the close-below-average test, summed over 5 bars, exceeds 4, so with
            // 1/0 comparisons all five bars must hold. It is +1 likewise for closes above the
            // average. Mixed bars, or a close equal to the average, give 0.
            FormulaData TD = IF(	SUM(C < MA(C, 105) , 5) > 4, -1, IF(SUM(C > MA(C, 105) , 5) > 4, 1, 0));
            TD.Name = "TD";            
            TD.SetAttrs("colorstick");

            FormulaData a = LRC(C, N) > MA(C, N);
            a.Name = "a";
            FormulaData b = LRC(C, N) < MA(C, N);
            b.Name = "b";

            // A smaller BARSSINCE means a more recent event. If a was 2 bars ago and b 7 bars ago,
            // then 2 < 7 and Long holds only while TD is 1.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData P1 = FILLRGN(Long > 0, 0, Long);
            P1.SetAttrs("Brush#50008000");
            FormulaData M1 = FILLRGN(Short > 0, 0, Short);
            M1.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Long, Short, P1, M1 }, "");
        }

        public override string LongName
        {
            get { return @"System"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }
}
