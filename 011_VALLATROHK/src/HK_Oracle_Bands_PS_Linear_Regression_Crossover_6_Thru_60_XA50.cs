/*
 * Builds ten paired conditions on this.C for periods 6 to 60 in steps of 6, each comparing LRC
 * with MA over that period. Each pair feeds BARSSINCE to give Long and Short flags. The ten Long
 * flags are summed and scaled into Total. Event, the only series returned, is CROSSABOVE of Total
 * against the fixed level 50. TotalA is still built as MA of Total over 3. The provider is set
 * first and the series are built in order, since each depends on those before it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK user category; its body matches the LANDANIX class except for the Event
    /// line.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_6_Thru_60_XA50 : FormulaBase
    {
        /// <summary>
        /// All series are locals rebuilt on every call from this.C, and the returned package holds
        /// only Event.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned before any series reads this.C.
            this.DataProvider = DP;
            // The group suffix differs from its period: A5 uses 6, and each group's period is its
            // suffix times 1.2, up to period 60 for group 50.
            FormulaData A5 = LRC(this.C, 6) > MA(this.C, 6);
            A5.Name = "A5";
            // Because both tests are strict, a bar where LRC equals MA makes A5 and B5 both false.
            FormulaData B5 = LRC(this.C, 6) < MA(this.C, 6);
            B5.Name = "B5";
            // Long5 is true when A5's BARSSINCE count is below B5's, and Short5 is the reverse.
            // Equal counts leave both false.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Period 12 repeats the period-6 pattern, as do the groups for 18 through 60.
            FormulaData A10 = LRC(this.C, 12) > MA(this.C, 12);
            A10.Name = "A10";
            FormulaData b10 = LRC(this.C, 12) < MA(this.C, 12);
            b10.Name = "b10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(b10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(b10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData A15 = LRC(this.C, 18) > MA(this.C, 18);
            A15.Name = "A15";
            FormulaData b15 = LRC(this.C, 18) < MA(this.C, 18);
            b15.Name = "b15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(b15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(b15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData A20 = LRC(this.C, 24) > MA(this.C, 24);
            A20.Name = "A20";
            FormulaData b20 = LRC(this.C, 24) < MA(this.C, 24);
            b20.Name = "b20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(b20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(b20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData A25 = LRC(this.C, 30) > MA(this.C, 30);
            A25.Name = "A25";
            FormulaData B25 = LRC(this.C, 30) < MA(this.C, 30);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData A30 = LRC(this.C, 36) > MA(this.C, 36);
            A30.Name = "A30";
            FormulaData b30 = LRC(this.C, 36) < MA(this.C, 36);
            b30.Name = "b30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(b30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(b30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData A35 = LRC(this.C, 42) > MA(this.C, 42);
            A35.Name = "A35";
            FormulaData b35 = LRC(this.C, 42) < MA(this.C, 42);
            b35.Name = "b35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(b35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(b35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData A40 = LRC(this.C, 48) > MA(this.C, 48);
            FormulaData b40 = LRC(this.C, 48) < MA(this.C, 48);
            b40.Name = "b40";
            A40.Name = "A40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(b40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(b40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData A45 = LRC(this.C, 54) > MA(this.C, 54);
            A45.Name = "A45";
            FormulaData B45 = LRC(this.C, 54) < MA(this.C, 54);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData A50 = LRC(this.C, 60) > MA(this.C, 60);
            // B50 is named before A50, and the naming order does not change any value.
            FormulaData B50 = LRC(this.C, 60) < MA(this.C, 60);
            B50.Name = "B50";
            A50.Name = "A50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // With Long flags of 1 or 0, Total takes values 0, 10, …, 100; for example, four long
            // periods give 40.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is computed and styled, but the Event test below uses the constant 50
            // instead.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Total equal to 50 means five of the ten periods are long. Because Total moves in
            // steps of 10, a rise from 40 to 60 moves it from below 50 to above it.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Only Event goes into the package; the second argument is an empty string.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName
        {
            get
            {
                // The same text as the name set on the returned Event series.
                return "Event";
            }
        }
        public override string Description
        {
            get
            {
                // Returned empty.
                return "";
            }
        }
    }
}
