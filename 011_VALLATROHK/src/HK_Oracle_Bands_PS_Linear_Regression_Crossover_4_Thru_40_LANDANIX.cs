/*
 * Builds a signal series from the provider's series C. For ten periods stepping by 4, from 4 to
 * 40, it compares LRC(C, n) with MA(C, n) and turns that pair of comparisons into a Long flag
 * through BARSSINCE. The ten flags are summed and scaled by 10 into Total, and Total is then
 * tested with CROSSABOVE against MA(Total, 3). Every series flows one way, from C to Total to
 * Event. Only Event goes back to the caller; the other named series are steps toward it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK 
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_4_Thru_40_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_Linear_Regression_Crossover_4_Thru_40_LANDANIX()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // DataProvider must be assigned before any series below is built, because C and every
            // LRC, MA and BARSSINCE call here come after this line; keep it first.
            DataProvider = DP;
            // The number in each name is not the period: A5 and B5 use period 4, and each later
            // pair adds 4 to the period while the name adds 5, ending with A50 and B50 at period
            // 40. On a bar where LRC equals MA, both A5 and B5 are false.
            FormulaData A5 = LRC(C, 4) > MA(C, 4);
                A5.Name = @"A5";
FormulaData B5 = LRC(C, 4) < MA(C, 4);
                B5.Name = @"B5";
// Long5 holds where BARSSINCE(A5) is smaller than BARSSINCE(B5). With values 2 and 5, Long5 holds
// and Short5 does not. When the two counts are equal, neither holds.
FormulaData Long5 = BARSSINCE((A5)) < BARSSINCE(B5);
                Long5.Name = @"Long5";
Long5.SetAttrs(@"ColorGreen");
FormulaData Short5 = BARSSINCE((A5)) > BARSSINCE(B5);
                Short5.Name = @"Short5";
Short5.SetAttrs(@"ColorRed");
FormulaData A10 = LRC(C, 8) > MA(C, 8);
                A10.Name = @"A10";
FormulaData B10 = LRC(C, 8) < MA(C, 8);
                // Name strings are set as written and do not always match the variable's case; B10
                // carries the name b10, as do B15, b20, b30, b35 and b40 in lower case.
                B10.Name = @"b10";
FormulaData Long10 = BARSSINCE((A10)) < BARSSINCE(B10);
                Long10.Name = @"Long10";
Long10.SetAttrs(@"ColorGreen");
FormulaData Short10 = BARSSINCE((A10)) > BARSSINCE(B10);
                Short10.Name = @"Short10";
Short10.SetAttrs(@"ColorRed");
FormulaData A15 = LRC(C, 12) > MA(C, 12);
                A15.Name = @"A15";
FormulaData B15 = LRC(C, 12) < MA(C, 12);
                B15.Name = @"b15";
FormulaData Long15 = BARSSINCE((A15)) < BARSSINCE(B15);
                Long15.Name = @"Long15";
Long15.SetAttrs(@"ColorGreen");
FormulaData Short15 = BARSSINCE((A15)) > BARSSINCE(B15);
                Short15.Name = @"Short15";
Short15.SetAttrs(@"ColorRed");
FormulaData A20 = LRC(C, 16) > MA(C, 16);
                A20.Name = @"A20";
FormulaData b20 = LRC(C, 16) < MA(C, 16);
                b20.Name = @"b20";
FormulaData Long20 = BARSSINCE((A20)) < BARSSINCE(b20);
                Long20.Name = @"Long20";
Long20.SetAttrs(@"ColorGreen");
FormulaData Short20 = BARSSINCE((A20)) > BARSSINCE(b20);
                Short20.Name = @"Short20";
Short20.SetAttrs(@"ColorRed");
FormulaData A25 = LRC(C, 20) > MA(C, 20);
                A25.Name = @"A25";
FormulaData B25 = LRC(C, 20) < MA(C, 20);
                B25.Name = @"B25";
FormulaData Long25 = BARSSINCE((A25)) < BARSSINCE(B25);
                Long25.Name = @"Long25";
Long25.SetAttrs(@"ColorGreen");
FormulaData Short25 = BARSSINCE((A25)) > BARSSINCE(B25);
                Short25.Name = @"Short25";
Short25.SetAttrs(@"ColorRed");
FormulaData A30 = LRC(C, 24) > MA(C, 24);
                A30.Name = @"A30";
FormulaData b30 = LRC(C, 24) < MA(C, 24);
                b30.Name = @"b30";
FormulaData Long30 = BARSSINCE((A30)) < BARSSINCE(b30);
                Long30.Name = @"Long30";
Long30.SetAttrs(@"ColorGreen");
FormulaData Short30 = BARSSINCE((A30)) > BARSSINCE(b30);
                Short30.Name = @"Short30";
Short30.SetAttrs(@"ColorRed");
FormulaData A35 = LRC(C, 28) > MA(C, 28);
                A35.Name = @"A35";
FormulaData b35 = LRC(C, 28) < MA(C, 28);
                b35.Name = @"b35";
FormulaData Long35 = BARSSINCE((A35)) < BARSSINCE(b35);
                Long35.Name = @"Long35";
Long35.SetAttrs(@"ColorGreen");
FormulaData Short35 = BARSSINCE((A35)) > BARSSINCE(b35);
                Short35.Name = @"Short35";
Short35.SetAttrs(@"ColorRed");
FormulaData A40 = LRC(C, 32) > MA(C, 32);
                A40.Name = @"A40";
FormulaData b40 = LRC(C, 32) < MA(C, 32);
                b40.Name = @"b40";
FormulaData Long40 = BARSSINCE((A40)) < BARSSINCE(b40);
                Long40.Name = @"Long40";
Long40.SetAttrs(@"ColorGreen");
FormulaData Short40 = BARSSINCE((A40)) > BARSSINCE(b40);
                Short40.Name = @"Short40";
Short40.SetAttrs(@"ColorRed");
FormulaData A45 = LRC(C, 36) > MA(C, 36);
                A45.Name = @"A45";
FormulaData B45 = LRC(C, 36) < MA(C, 36);
                B45.Name = @"B45";
FormulaData Long45 = BARSSINCE((A45)) < BARSSINCE(B45);
                Long45.Name = @"Long45";
Long45.SetAttrs(@"ColorGreen");
FormulaData Short45 = BARSSINCE((A45)) > BARSSINCE(B45);
                Short45.Name = @"Short45";
Short45.SetAttrs(@"ColorRed");
FormulaData A50 = LRC(C, 40) > MA(C, 40);
                A50.Name = @"A50";
FormulaData B50 = LRC(C, 40) < MA(C, 40);
                B50.Name = @"B50";
FormulaData Long50 = BARSSINCE((A50)) < BARSSINCE(B50);
                Long50.Name = @"Long50";
Long50.SetAttrs(@"ColorGreen");
FormulaData Short50 = BARSSINCE((A50)) > BARSSINCE(B50);
                Short50.Name = @"Short50";
Short50.SetAttrs(@"ColorRed");
// Total adds only the Long flags; Short flags take no part in it. If each flag is 0 or 1, a bar
// with six flags set gives 6 * 10 = 60, and Total stays between 0 and 100.
FormulaData Total = (((((((((Long5 + Long10) + Long15) + Long20) + Long25) + Long30) + Long35) + Long40) + Long45) + Long50) * 10;
                Total.Name = @"Total";
Total.SetAttrs(@"Width2,ColorBlack");
// TotalA is MA of Total over 3, the line that Event tests Total against.
FormulaData TotalA = MA(Total, 3);
                TotalA.Name = @"TotalA";
TotalA.SetAttrs(@"Width2,ColorRed");
// Event is the only output, so a change to Total or TotalA reaches the caller only through this
// CROSSABOVE call.
FormulaData Event = CROSSABOVE(Total, TotalA);
                Event.Name = @"Event";
Event.SetAttrs(@"ColorGreen");

            // The package holds just Event in a one-element array with an empty second argument;
            // any other series must be added to this array to be returned.
            FormulaData[] formulas = { Event };
            return new FormulaPackage(formulas, "");
        }

        /// <summary>
        /// LongName returns the same text as the Name given to the returned series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// Description is an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
