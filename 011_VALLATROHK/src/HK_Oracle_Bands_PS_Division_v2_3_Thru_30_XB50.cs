/*
 * Builds one signal series from C for a chart formula in ten identical blocks, with lookbacks 3,
 * 6, 9 and so on up to 30. Each block divides SLOPELR(C, n) by C and compares that ratio against
 * MA(ratio, 10) in both directions. It then sets a Long flag when the "greater than" condition
 * held more recently than the "less than" condition. The ten Long flags are summed and scaled into
 * Total, and Event marks where Total crosses below 50. Event is the only series handed back to the
 * caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
    /// <summary>
    /// The UserCategory attribute files this formula under "HK".
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_3_Thru_30_XB50 : FormulaBase
    {

        /// <summary>
        /// Assigns the provider before any series is built. Every later call such as C, SLOPELR, MA
        /// and BARSSINCE reads through base.DataProvider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This line must come first, because the series calls below read data through this
            // property.
            base.DataProvider = DP;

            // Dividing by C turns the slope into a ratio of C. That keeps the ten blocks
            // comparable across different value levels of the data.
            FormulaData Var5 = SLOPELR(C, 3) / C;
            Var5.Name = "Var5";

            // A5 and B5 test the same ratio against the same MA in opposite directions. On a bar
            // where the two are equal, both tests are false.
            FormulaData A5 = Var5 > MA(Var5,10);
            A5.Name = "A5";

            FormulaData B5 = Var5 < MA(Var5,10);
            B5.Name = "B5";
            
            // Long5 is set when BARSSINCE(A5) is smaller than BARSSINCE(B5), meaning A5 held more
            // recently than B5. For example, if A5 was last true 2 bars ago and B5 was last true 7
            // bars ago, Long5 is set. When the two counts are equal, both Long5 and Short5 are
            // false.
            FormulaData Long5 = BARSSINCE(A5)< BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            // Short5 is the mirror test of Long5. It only gets a colour and is not part of Total.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");


            // This block repeats the 3-bar one with a lookback of 6. The lookbacks step by 3 up to
            // 30, while the MA length stays 10 in every block.
            FormulaData Var10 = SLOPELR(C, 6) / C;
            Var10.Name = "Var10";

            FormulaData A10 = Var10 > MA(Var10, 10);
            A10.Name = "A10";

            FormulaData B10 = Var10 < MA(Var10,10);
            B10.Name = "B10";
            
            FormulaData Long10 = BARSSINCE(A10)< BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");


            FormulaData Var15 = SLOPELR(C, 9) / C;
            Var15.Name = "Var15";

            FormulaData A15 = Var15 > MA(Var15, 10);
            A15.Name = "A15";

            FormulaData B15 = Var15 < MA(Var15,10);
            B15.Name = "B15";
            
            FormulaData Long15 = BARSSINCE(A15)< BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");


            FormulaData Var20 = SLOPELR(C, 12) / C;
            Var20.Name = "Var20";

            FormulaData A20 = Var20 > MA(Var20, 10);
            A20.Name = "A20";

            FormulaData B20 = Var20 < MA(Var20,10);
            B20.Name = "B20";
            
            FormulaData Long20 = BARSSINCE(A20)< BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");


            FormulaData Var25 = SLOPELR(C, 15) / C;
            Var25.Name = "Var25";


            FormulaData A25 = Var25 > MA(Var25, 10);
            A25.Name = "A25";

            FormulaData B25 = Var25 < MA(Var25,10);
            B25.Name = "B25";
            
            FormulaData Long25 = BARSSINCE(A25)< BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData Var30 = SLOPELR(C, 18) / C;
            Var30.Name = "Var30";

            FormulaData A30 = Var30 > MA(Var30, 10);
            A30.Name = "A30";

            FormulaData B30 = Var30 < MA(Var30,10);
            B30.Name = "B30";
            
            FormulaData Long30 = BARSSINCE(A30)< BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");



            FormulaData Var35 = SLOPELR(C, 21) / C;
            Var35.Name = "Var35";

            FormulaData A35 = Var35 > MA(Var35,10);
            A35.Name = "A35";

            FormulaData B35 = Var35 < MA(Var35, 10);
            B35.Name = "B35";
            
            FormulaData Long35 = BARSSINCE(A35)< BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");


            FormulaData Var40 = SLOPELR(C, 24) / C;
            Var40.Name = "Var40";

            FormulaData A40 = Var40 > MA(Var40,10);
            A40.Name = "A40";

            FormulaData B40 = Var40 < MA(Var40, 10);
            B40.Name = "B40";
            
            FormulaData Long40 = BARSSINCE(A40)< BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");



            FormulaData Var45 = SLOPELR(C, 27) / C;
            Var45.Name = "Var45";

            FormulaData A45 = Var45 > MA(Var45, 10);
            A45.Name = "A45";

            FormulaData B45 = Var45 < MA(Var45, 10);
            B45.Name = "B45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");


            // This is the longest lookback, 30 bars. The steps are the same as in the earlier
            // blocks.
            FormulaData Var50 = SLOPELR(C, 30) / C;

            Var50.Name = "Var50";

            FormulaData A50 = Var50 > MA(Var50, 10);

            A50.Name = "A50";



            FormulaData B50 = Var50 < MA(Var50, 10);

            B50.Name = "B50";



            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);

            Long50.Name = "Long50";

            Long50.SetAttrs("ColorGreen");



            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);

            Short50.Name = "Short50";

            Short50.SetAttrs("ColorRed");

            // Total adds the ten Long flags and multiplies the sum by 10. If the flags are 0 or 1,
            // Total ranges from 0 to 100. For example, 6 of 10 Long flags set gives 60. Adding or
            // removing a block changes that scale.
            FormulaData Total = (Long5 + Long10+ Long15+ Long20+ Long25+ Long30 + Long35+ Long40+ Long45+ Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is MA(Total, 3), built with a width and colour attribute.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Event compares Total with the fixed level 50, so it fires when the count of set Long
            // flags drops from more than 5 to 5 or fewer. For example, Total moving from 60 to 40
            // crosses below 50.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Only Event goes into the returned package, with an empty string as its second
            // argument.
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        /// <summary>
        /// LongName returns "Event", matching the name of the single returned series.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
