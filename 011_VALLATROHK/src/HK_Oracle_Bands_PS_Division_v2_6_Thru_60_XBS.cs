/*
 * Builds ten trend bands from input series C with SLOPELR windows 6 through 60 in steps of 6. Each
 * band divides the slope by C, tests it against MA(Var, 10) in both directions, and turns those
 * tests into Long and Short series via BARSSINCE. The Long series are summed and scaled by 10 into
 * Total, and TotalA is MA(Total, 3). Run returns Event, which is CROSSBELOW of Total against
 * TotalA rather than against a fixed level.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v2_6_Thru_60_XBS() : base() {
        }
        /// <summary>
        /// The statements run in a fixed top-down order, because every series depends only on
        /// series declared earlier. TotalA must therefore stay above the Event line that reads it.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // {====================================================
            // · Oracle Bands (Trend Indicator) Long and Short
            // {====================================================
            // {----------------------------------------------------
            // · Load Quotes
            // {----------------------------------------------------
            DataProvider = DP;
            // {----------------------------------------------------
            // · Calculations and Indicators
            // {----------------------------------------------------
            var Var5 = SLOPELR(C, 6) / C;
            // The line above scales the SLOPELR slope by C, so Var5 is a ratio to C. The Name
            // string matches the variable name here and in every band below.
            Var5.Name = "Var5";
            // The > and < tests are strict, so a bar where Var5 equals MA(Var5, 10) leaves both A5
            // and B5 false.
            var A5 = Var5 > MA(Var5, 10);
            A5.Name = "A5";
            var B5 = Var5 < MA(Var5, 10);
            B5.Name = "B5";
            // Long5 and Short5 are opposite comparisons of the same two BARSSINCE values. At most
            // one is true on any bar, and neither is true when the values are equal.
            var Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            var Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Each band uses a SLOPELR window of 1.2 times its number, for example 10 gives 12 and
            // 25 gives 30. The MA window is 10 in every band. The five lines of a band (Var, A, B,
            // Long, Short) share one window and change together.
            var Var10 = SLOPELR(C, 12) / C;
            Var10.Name = "Var10";
            var A10 = Var10 > MA(Var10, 10);
            A10.Name = "A10";
            var B10 = Var10 < MA(Var10, 10);
            B10.Name = "B10";
            var Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            var Var15 = SLOPELR(C, 18) / C;
            Var15.Name = "Var15";
            var A15 = Var15 > MA(Var15, 10);
            A15.Name = "A15";
            var B15 = Var15 < MA(Var15, 10);
            B15.Name = "B15";
            var Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            var Var20 = SLOPELR(C, 24) / C;
            Var20.Name = "Var20";
            var A20 = Var20 > MA(Var20, 10);
            A20.Name = "A20";
            var B20 = Var20 < MA(Var20, 10);
            B20.Name = "B20";
            var Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            var Var25 = SLOPELR(C, 30) / C;
            Var25.Name = "Var25";
            var A25 = Var25 > MA(Var25, 10);
            A25.Name = "A25";
            var B25 = Var25 < MA(Var25, 10);
            B25.Name = "B25";
            var Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            // Band 30 uses window 36, following the same 1.2× rule.
            var Var30 = SLOPELR(C, 36) / C;
            Var30.Name = "Var30";
            var A30 = Var30 > MA(Var30, 10);
            A30.Name = "A30";
            var B30 = Var30 < MA(Var30, 10);
            B30.Name = "B30";
            var Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            var Var35 = SLOPELR(C, 42) / C;
            Var35.Name = "Var35";
            var A35 = Var35 > MA(Var35, 10);
            A35.Name = "A35";
            var B35 = Var35 < MA(Var35, 10);
            B35.Name = "B35";
            var Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            var Var40 = SLOPELR(C, 48) / C;
            Var40.Name = "Var40";
            var A40 = Var40 > MA(Var40, 10);
            A40.Name = "A40";
            var B40 = Var40 < MA(Var40, 10);
            B40.Name = "B40";
            var Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            var Var45 = SLOPELR(C, 54) / C;
            Var45.Name = "Var45";
            var A45 = Var45 > MA(Var45, 10);
            A45.Name = "A45";
            var B45 = Var45 < MA(Var45, 10);
            B45.Name = "B45";
            var Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // The last band uses window 60, the largest, and Long50 is the final term of the Total
            // sum.
            var Var50 = SLOPELR(C, 60) / C;
            Var50.Name = "Var50";
            var A50 = Var50 > MA(Var50, 10);
            A50.Name = "A50";
            var B50 = Var50 < MA(Var50, 10);
            B50.Name = "B50";
            var Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Calculating Total = ((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10);
            var Total = ((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10);
            // Total is the sum of the ten Long series times 10. Treating true as 1 and false as 0,
            // Total spans 0 to 100. Three bands long gives Total = 3 × 10 = 30, and all ten long
            // gives 100.
            Total.Name = "Total";
            // The comma-separated attribute string sets a line width and a color for Total.
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is MA(Total, 3), drawn with the same width as Total but in red. Event reads
            // it below, so it must be built first.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Calculating Event = CROSSBELOW(Total, TotalA);
            var Event = CROSSBELOW(Total, TotalA);
            // Here Event compares Total with its own MA(Total, 3) instead of a fixed level.
            // Because of this, a fall in Total relative to that series can produce an Event at any
            // height, not only around the middle of the 0–100 range.
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Event is the single element of the FormulaData array, so it is the only series Run
            // returns.
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }
        /// <summary>
        /// LongName matches the returned series' Name, "Event".
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
}
