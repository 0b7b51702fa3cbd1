/*
 * Computes the same stacking score as the -4 variant and flags the bar where it first reaches -5,
 * the lowest score. That score means ma4 > ma3 > ma2 > ma1: the 60-bar average is on top, and the
 * 3-bar average is at the bottom and falling. The four lines are typical-price averages over 60,
 * 15 and 3 bars lagged one bar, plus the 3-bar one lagged a second bar. The scored orderings are
 * summed into Total, and only the Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.ComponentModel;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PLDots_Rank_Falling_M5 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // All three averages share the typical price (H+L+C)/3 and the same one-bar lag, so
            // only their periods differ.
            var ma4 = REF(MA((H + L + C) / 3, 60), 1); ma4.Name = "SMA4"; ma4.SetAttrs("width2,ColorBlue");
            var ma3 = REF(MA((H + L + C) / 3, 15), 1); ma3.Name = "SMA3"; ma3.SetAttrs("Width2,ColorRed");
            var ma1 = REF(MA((H + L + C) / 3, 3), 1); ma1.Name = "SMA1"; ma1.SetAttrs("Width2,ColorLime");
            // Comparing ma1 with ma2 tells whether the 3-bar average fell (ma2 > ma1) or rose over
            // the last bar.
            var ma2 = REF(ma1, 1); ma2.Name = "SMA2"; ma2.SetAttrs("Width2,ColorDarkGreen");

            var P5 = IF(ma1 > ma2 & ma2 > ma3 & ma3 > ma4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(ma1 > ma2 & ma2 > ma4 & ma4 > ma3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(ma1 > ma3 & ma3 > ma2 & ma2 > ma4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(ma2 > ma1 & ma1 > ma3 & ma3 > ma4, 4, 0); Con4C.Name = "Con4C";


            var P4 = (Con4A + Con4B + Con4C); P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(ma2 > ma1 & ma1 > ma4 & ma4 > ma3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF(ma1 > ma3 & ma3 > ma4 & ma4 > ma2, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(ma1 > ma4 & ma4 > ma2 & ma2 > ma3, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(ma2 > ma3 & ma3 > ma1 & ma1 > ma4, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(ma3 > ma1 & ma1 > ma2 & ma2 > ma4, 2, 0); Con2D.Name = "Con2D";
            var P2 = (Con2A + Con2B + Con2C + Con2D); P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(ma1 > ma4 & ma4 > ma3 & ma3 > ma2, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(ma3 > ma2 & ma2 > ma1 & ma1 > ma4, 1, 0); Con1B.Name = "Con1B";
            var P1 = (Con1A + Con1B); P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The negative groups mirror the positive ones. M5 is the only ordering scoring -5,
            // the exact reverse of P5.
            var M5 = IF(ma4 > ma3 & ma3 > ma2 & ma2 > ma1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(ma3 > ma4 & ma4 > ma2 & ma2 > ma1, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(ma4 > ma2 & ma2 > ma3 & ma3 > ma1, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(ma4 > ma3 & ma3 > ma1 & ma1 > ma2, -4, 0); ConM4C.Name = "ConM4C";
            var M4 = (ConM4A + ConM4B + ConM4C); M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(ma3 > ma4 & ma4 > ma1 & ma1 > ma2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(ma2 > ma4 & ma4 > ma3 & ma3 > ma1, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(ma3 > ma2 & ma2 > ma4 & ma4 > ma1, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(ma4 > ma1 & ma1 > ma3 & ma3 > ma2, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(ma4 > ma2 & ma2 > ma1 & ma1 > ma3, -2, 0); ConM2D.Name = "ConM2D";
            var M2 = (ConM2A + ConM2B + ConM2C + ConM2D); M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(ma2 > ma3 & ma3 > ma4 & ma4 > ma1, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(ma4 > ma1 & ma1 > ma2 & ma2 > ma3, -1, 0); ConM1B.Name = "ConM1B";
            var M1 = (ConM1A + ConM1B); M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one condition can be true per bar, so Total lies in -5..5. Ties and the
            // orderings ma2>ma4>ma1>ma3 and ma3>ma1>ma4>ma2 yield 0.
            var result = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; result.Name = "Total"; result.SetAttrs("ColorBlack");

            // Since -5 is the minimum, REF(result, 1) > -5 only requires that the previous bar was
            // not -5. Previous -3 and now -5 fires, while a second -5 bar in a row does not.
            var result2 = result == -5 & REF(result, 1) > -5; result2.Name = "Event";

            return new FormulaPackage(new[] { result2 }, "");
        }
        public override String LongName { get { return "Event"; } }
        public override String Description { get { return ""; } }
    }
}
