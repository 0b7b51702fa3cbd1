/*
 * Builds one signal series from bar highs and lows. Each bar's rise in the high and drop in the
 * low are averaged over ten periods, 3 to 30 in steps of 3. Each period gives a 0 to 100 ratio of
 * the averaged rises to the sum of both averages. A ratio at or above 50 counts as one vote, the
 * votes times 10 make Total, and a 3-bar average of Total smooths it. The returned Event series
 * marks where Total crosses below that smoothed line.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_DeMarker_1_3_Thru_30_XBS : FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_3_Thru_30_XBS() 
        {

        }

        public override string LongName { get { return @"Event"; } }
        public override string Description { get { return @""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression so that H, L and the functions below work on
            // the bars of the supplied provider.
            base.DataProvider = DP;

            // Size of the rise in the high over the previous bar, else zero: a high of 105 after
            // 102 gives 3, and a high of 100 after 102 gives 0.
            var A = IF((H > REF(H, 1)), (H - REF(H, 1)), Zero);
            A.Name = @"A";
            // Size of the drop in the low, else zero; an equal low also yields zero: a low of 95
            // after 98 gives 3.
            var B = IF((L > REF(L, 1)), Zero, (REF(L, 1) - L));
            B.Name = @"B";
            // Both averages are non-negative, so the ratio stays within 0 to 100; with MA(A,3)=2
            // and MA(B,3)=1 it is 100*2/3, about 66.7. The names D5 to D50 go with periods 3 to
            // 30.
            var D5 = ((One * 100) * ((MA(A, 3)) / ((MA(A, 3)) + (MA(B, 3)))));
            D5.Name = @"D5";
            D5.SetAttrs(@"ColorGreen");
            var D10 = ((One * 100) * ((MA(A, 6)) / ((MA(A, 6)) + (MA(B, 6)))));
            D10.Name = @"D10";
            D10.SetAttrs(@"ColorGreen");
            var D15 = ((One * 100) * ((MA(A, 9)) / ((MA(A, 9)) + (MA(B, 9)))));
            D15.Name = @"D15";
            D15.SetAttrs(@"ColorGreen");
            var D20 = ((One * 100) * ((MA(A, 12)) / ((MA(A, 12)) + (MA(B, 12)))));
            D20.Name = @"D20";
            D20.SetAttrs(@"ColorGreen");
            var D25 = ((One * 100) * ((MA(A, 15)) / ((MA(A, 15)) + (MA(B, 15)))));
            D25.Name = @"D25";
            D25.SetAttrs(@"ColorGreen");
            var D30 = ((One * 100) * ((MA(A, 18)) / ((MA(A, 18)) + (MA(B, 18)))));
            D30.Name = @"D30";
            D30.SetAttrs(@"ColorGreen");
            var D35 = ((One * 100) * ((MA(A, 21)) / ((MA(A, 21)) + (MA(B, 21)))));
            D35.Name = @"D35";
            D35.SetAttrs(@"ColorGreen");
            var D40 = ((One * 100) * ((MA(A, 24)) / ((MA(A, 24)) + (MA(B, 24)))));
            D40.Name = @"D40";
            D40.SetAttrs(@"ColorGreen");
            var D45 = ((One * 100) * ((MA(A, 27)) / ((MA(A, 27)) + (MA(B, 27)))));
            D45.Name = @"D45";
            D45.SetAttrs(@"ColorGreen");
            var D50 = ((One * 100) * ((MA(A, 30)) / ((MA(A, 30)) + (MA(B, 30)))));
            D50.Name = @"D50";
            D50.SetAttrs(@"ColorGreen");
            // A ratio of exactly 50 still sets the flag to 1.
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
            // Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10; seven flags set
            // gives 70.
            var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (One * 10));
            Total.Name = @"Total";
            Total.SetAttrs(@"Width2,ColorBlack");
            var TotalA = (MA(Total, 3));
            TotalA.Name = @"TotalA";
            TotalA.SetAttrs(@"Width2,ColorRed");
            // Fires where Total goes from above its 3-bar average to below it, for example Total
            // falling from 80 to 50 while TotalA is near 70.
            var Event = CROSSBELOW(Total, TotalA);
            Event.Name = @"Event";
            Event.SetAttrs(@"ColorRed");

            // Only Event is returned; the other named series feed into it but are not in the
            // package.
            return new FormulaPackage(new[] {Event}, "");
        }
        }
}
