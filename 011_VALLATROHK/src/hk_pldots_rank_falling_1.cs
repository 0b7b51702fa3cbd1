/*
 * Scores each bar by how four moving averages of the typical price (H + L + C) / 3 rank against
 * each other, and marks the bars where that score falls from above 1 to exactly 1. The 60-, 15-
 * and 3-period averages are taken as of the previous bar, and a copy of the 3-period one is taken
 * a further bar back. Twenty-two exclusive ranking tests give fixed values from 5 to -5. Their
 * sum, Total, feeds the one returned series, Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PLDots_Rank_Falling_1 : FormulaBase
    {
        public HK_PLDots_Rank_Falling_1() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // SMA4
            FormulaData SMA4 = REF(MA((H + L + C) / 3, 60), 1);
            // Shifting by one bar means a bar's score depends only on prices up to the bar before
            // it; SMA3 and SMA1 get the same shift.
            SMA4.Name = "SMA4";
            SMA4.SetAttrs("width2,ColorBlue");

            // SMA3
            FormulaData SMA3 = REF(MA((H + L + C) / 3, 15), 1);
            SMA3.Name = "SMA3";
            SMA3.SetAttrs("Width2,ColorRed");

            // SMA1
            FormulaData SMA1 = REF(MA((H + L + C) / 3, 3), 1);
            SMA1.Name = "SMA1";
            SMA1.SetAttrs("Width2,ColorLime");

            // SMA2
            FormulaData SMA2 = REF(SMA1, 1);
            // Comparing SMA1 with this copy shows the direction of the 3-period average over its
            // last step: SMA1 > SMA2 means it rose.
            SMA2.Name = "SMA2";
            SMA2.SetAttrs("Width2,ColorDarkGreen");

            // P5
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            // Each IF matches one strict high-to-low order of the four series and yields its
            // value, or 0. Two different strict orders cannot both hold, so on any bar at most one
            // test is nonzero. For example, 12, 11, 10, 9 for SMA1 to SMA4 sets only P5.
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Con4A
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            // Con4B
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            // Con4C
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            // P4
            FormulaData P4 = Con4A + Con4B + Con4C;
            // With exclusive parts, this sum is either 4 or 0; for example, SMA2 = 12, SMA1 =
            // 11.5, SMA3 = 10, SMA4 = 9 sets only Con4C.
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            // P3
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            // Con2A
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";

            // Con2B
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";

            // Con2C
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";

            // Con2D
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";

            // P2
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            // Con1A
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";

            // Con1B
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            // A Total of 1 can come only from Con1A (SMA1 > SMA4 > SMA3 > SMA2) or from this
            // ranking, SMA3 > SMA2 > SMA1 > SMA4.
            Con1B.Name = "Con1B";

            // P1
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // M5
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            // Negative tests mirror the positive ones: each is a positive test's ranking reversed,
            // with its value negated.
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            // ConM4A
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";

            // ConM4B
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";

            // ConM4C
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";

            // M4
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            // M3
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            // ConM2A
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";

            // ConM2B
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";

            // ConM2C
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";

            // ConM2D
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";

            // M2
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            // ConM1A
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";

            // ConM1B
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";

            // M1
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total
            FormulaData Total = P5 + P4 + P3 + P2 + P1
                              + M5 + M4 + M3 + M2 + M1;
            // Total is always one of -5 to 5. It is 0 on any tie between series, and also on the
            // unlisted rankings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2.
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // 事件: Total == 1 且前一天 > 1
            FormulaData result = (Total == 1) & (REF(Total, 1) > 1);
            // Event holds only where Total is 1 and the prior bar's Total exceeded 1: 5 then 1
            // fires, but 1 then 1 or 0 then 1 does not.
            result.Name = "Event";

            return new FormulaPackage(new FormulaData[] { result }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
