/*
 * Scores, bar by bar, how four lagged averages of typical price are stacked, and flags the bar
 * where that score first drops to -4. Simple averages of (H+L+C)/3 over 60, 15 and 3 bars are each
 * taken one bar back, and the 3-bar one is lagged once more to make a fourth line. Each IF tests
 * one strict top-to-bottom ordering of the four lines and yields a fixed score. The groups are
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
    public class HK_PLDots_Rank_Falling_M4 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // REF(...,1) shifts each average one bar back, so the current bar's prices never enter
            // the score.
            var ma4 = REF(MA((H + L + C) / 3, 60), 1); ma4.Name = "SMA4"; ma4.SetAttrs("width2,ColorBlue");
            var ma3 = REF(MA((H + L + C) / 3, 15), 1); ma3.Name = "SMA3"; ma3.SetAttrs("Width2,ColorRed");
            var ma1 = REF(MA((H + L + C) / 3, 3), 1); ma1.Name = "SMA1"; ma1.SetAttrs("Width2,ColorLime");
            // ma2 is the 3-bar average two bars back, so ma1 > ma2 means that short average rose
            // over the last bar.
            var ma2 = REF(ma1, 1); ma2.Name = "SMA2"; ma2.SetAttrs("Width2,ColorDarkGreen");

            var P5 = IF(ma1 > ma2 & ma2 > ma3 & ma3 > ma4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(ma1 > ma2 & ma2 > ma4 & ma4 > ma3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(ma1 > ma3 & ma3 > ma2 & ma2 > ma4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(ma2 > ma1 & ma1 > ma3 & ma3 > ma4, 4, 0); Con4C.Name = "Con4C";


            // The three orderings are distinct, so at most one Con term is nonzero and P4 is 4 or
            // 0; ties fail every strict test and score 0.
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

            // At most one ordering can match, so Total is a single score in -5..5. The orderings
            // ma2>ma4>ma1>ma3 and ma3>ma1>ma4>ma2 match no group and give 0.
            var result = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; result.Name = "Total"; result.SetAttrs("ColorBlack");

            // True only on the bar where Total becomes -4 from a higher score: previous -2 and now
            // -4 fires, while previous -5 or -4 and now -4 does not, so a run of -4 bars fires
            // once.
            var result2 = result == -4 & REF(result, 1) > -4; result2.Name = "Event";

            return new FormulaPackage(new[] { result2 }, "");
        }
        public override String LongName { get { return "Event"; } }
        public override String Description { get { return ""; } }
    }

}
