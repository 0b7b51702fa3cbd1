/*
 * Computes a crossing signal from bar highs and lows. Each bar's rise in the high and drop in the
 * low are averaged over ten periods, 4 to 40 in steps of 4. Each period gives a 0 to 100 share of
 * the averaged rises in the two averages combined. Shares of 50 or more each add one vote, and ten
 * times the vote count forms Total. Event flags where Total rises through its own 3-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_DeMarker_1_4_Thru_40_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_4_Thru_40_LANDANIX() 
        {

        }

        public override string LongName { get { return @"Event"; } }
        public override string Description { get { return @""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first; every series below is built from H and L, which rely on the
            // provider set here.
            base.DataProvider = DP;

            // Zero unless the high beats the previous high: 50 after 48 gives 2.
            var A = IF((H > REF(H, 1)), (H - REF(H, 1)), Zero);
            A.Name = @"A";
            // Zero unless the low is below the previous low, then the size of that drop: 47 after
            // 49 gives 2.
            var B = IF((L > REF(L, 1)), Zero, (REF(L, 1) - L));
            B.Name = @"B";
            // With MA(A,4)=1 and MA(B,4)=3 the ratio is 100*1/4 = 25, under the 50 cutoff. D5 to
            // D50 use periods 4 to 40.
            var D5 = ((One * 100) * ((MA(A, 4)) / ((MA(A, 4)) + (MA(B, 4)))));
            D5.Name = @"D5";
            D5.SetAttrs(@"ColorGreen");
            var D10 = ((One * 100) * ((MA(A, 8)) / ((MA(A, 8)) + (MA(B, 8)))));
            D10.Name = @"D10";
            D10.SetAttrs(@"ColorGreen");
            var D15 = ((One * 100) * ((MA(A, 12)) / ((MA(A, 12)) + (MA(B, 12)))));
            D15.Name = @"D15";
            D15.SetAttrs(@"ColorGreen");
            var D20 = ((One * 100) * ((MA(A, 16)) / ((MA(A, 16)) + (MA(B, 16)))));
            D20.Name = @"D20";
            D20.SetAttrs(@"ColorGreen");
            var D25 = ((One * 100) * ((MA(A, 20)) / ((MA(A, 20)) + (MA(B, 20)))));
            D25.Name = @"D25";
            D25.SetAttrs(@"ColorGreen");
            var D30 = ((One * 100) * ((MA(A, 24)) / ((MA(A, 24)) + (MA(B, 24)))));
            D30.Name = @"D30";
            D30.SetAttrs(@"ColorGreen");
            var D35 = ((One * 100) * ((MA(A, 28)) / ((MA(A, 28)) + (MA(B, 28)))));
            D35.Name = @"D35";
            D35.SetAttrs(@"ColorGreen");
            var D40 = ((One * 100) * ((MA(A, 32)) / ((MA(A, 32)) + (MA(B, 32)))));
            D40.Name = @"D40";
            D40.SetAttrs(@"ColorGreen");
            var D45 = ((One * 100) * ((MA(A, 36)) / ((MA(A, 36)) + (MA(B, 36)))));
            D45.Name = @"D45";
            D45.SetAttrs(@"ColorGreen");
            var D50 = ((One * 100) * ((MA(A, 40)) / ((MA(A, 40)) + (MA(B, 40)))));
            D50.Name = @"D50";
            D50.SetAttrs(@"ColorGreen");
            // Flags are 1 at 50 or more and 0 otherwise, so they can be summed as votes.
            var A5 = IF((D5 >= (One * 50)), One, Zero);
            A5.Name = @"A5";
            var A10 = IF((D10 >= (One * 50)), One, Zero);
            A10.Name = @"A10";
            var A15 = IF((D15 >= (One * 50)), One, Zero);
            A15.Name = @"A15";
            var A20 = IF((D20 >= (One * 50)), One, Zero);
            A20.Name = @"A20";
            var A25 = IF((D25 >= (One * 50)), One, Zero);
            A25.Name = @"A25";
            var A30 = IF((D30 >= (One * 50)), One, Zero);
            A30.Name = @"A30";
            var A35 = IF((D35 >= (One * 50)), One, Zero);
            A35.Name = @"A35";
            var A40 = IF((D40 >= (One * 50)), One, Zero);
            A40.Name = @"A40";
            var A45 = IF((D45 >= (One * 50)), One, Zero);
            A45.Name = @"A45";
            var A50 = IF((D50 >= (One * 50)), One, Zero);
            A50.Name = @"A50";
            // Total is 0 to 100 in steps of 10; four flags set gives 40.
            var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (One * 10));
            Total.Name = @"Total";
            Total.SetAttrs(@"Width2,ColorBlack");
            // A 3-bar mean of Total; for Totals 40, 50, 90 it is 60.
            var TotalA = (MA(Total, 3));
            TotalA.Name = @"TotalA";
            TotalA.SetAttrs(@"Width2,ColorRed");
            // Fires where Total goes from below TotalA to above it. With the numbers above, Total
            // at 90 against TotalA at 60 is above the average.
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = @"Event";
            Event.SetAttrs(@"ColorGreen");

            // The package carries only Event, whose name matches the LongName text.
            return new FormulaPackage(new[] {Event}, "");
        }
        }
}
