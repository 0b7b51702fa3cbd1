/*
 * Builds one signal series from the series C through ten identical stages that differ only in the
 * SLOPELR window: 4, 8, 12 and so on up to 40. Each stage divides SLOPELR of C by C and compares
 * that ratio with MA of itself over 15. The BARSSINCE counts of the two comparisons are then set
 * against each other to give a Long flag. The ten Long flags are summed and scaled by 10 into
 * Total, MA of Total over 3 gives TotalA, and Event, from CROSSABOVE of Total and TotalA, is the
 * only series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tagged with UserCategory "HK". The class declares no fields, so each Run works only from
    /// inherited members and the provider it is handed.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]  public class HK_Oracle_Bands_PS_Division_v3_4_Thru_40_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
        {


            public HK_Oracle_Bands_PS_Division_v3_4_Thru_40_LANDANIX() : base()
            {


            }



            /// <summary>
            /// Rebuilds every series from scratch on each call. Nothing is cached between calls, so
            /// each invocation repeats all ten stages against the given provider.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {

                // Stores the provider on the inherited DataProvider member before any series is
                // built. A later Run call replaces it.
                DataProvider = DP;

                // Stage one divides the SLOPELR result for window 4 by C, which puts the slope
                // relative to C at each bar: a SLOPELR value of 0.5 with C at 100 gives 0.005.
                // Windows run 4, 8 … 40 while the name suffixes run 5, 10 … 50, so a suffix is not
                // the window.
                var Var5 = SLOPELR(C, 4.000000000000) / C;
                Var5.Name = "Var5";

                // A5 and B5 are strict comparisons against the same MA(Var5, 15) value. On a bar
                // where Var5 equals that value, neither is set.
                var A5 = Var5 > MA(Var5, 15.000000000000);
                A5.Name = "A5";

                var B5 = Var5 < MA(Var5, 15.000000000000);
                B5.Name = "B5";

                // Long5 is set when BARSSINCE gives a smaller count for A5 than for B5. For
                // example, counts of 2 and 6 set Long5. Equal counts leave both Long5 and Short5
                // unset.
                var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
                Long5.Name = "Long5";
                Long5.SetAttrs("ColorGreen");

                // Short5 mirrors Long5 with the comparison reversed. Total below sums only the
                // Long series.
                var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
                Short5.Name = "Short5";
                Short5.SetAttrs("ColorRed");
                // Stage two repeats stage one with window 8. Every stage keeps the 15 in its MA
                // call, so only the SLOPELR window changes between stages.
                var Var10 = SLOPELR(C, 8.000000000000) / C;
                Var10.Name = "Var10";

                var A10 = Var10 > MA(Var10, 15.000000000000);
                A10.Name = "A10";

                var B10 = Var10 < MA(Var10, 15.000000000000);
                B10.Name = "B10";

                var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
                Long10.Name = "Long10";
                Long10.SetAttrs("ColorGreen");

                var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
                Short10.Name = "Short10";
                Short10.SetAttrs("ColorRed");
                var Var15 = SLOPELR(C, 12.000000000000) / C;
                Var15.Name = "Var15";

                var A15 = Var15 > MA(Var15, 15.000000000000);
                A15.Name = "A15";

                var B15 = Var15 < MA(Var15, 15.000000000000);
                B15.Name = "B15";

                var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
                Long15.Name = "Long15";
                Long15.SetAttrs("ColorGreen");

                var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
                Short15.Name = "Short15";
                Short15.SetAttrs("ColorRed");
                var Var20 = SLOPELR(C, 16.000000000000) / C;
                Var20.Name = "Var20";

                var A20 = Var20 > MA(Var20, 15.000000000000);
                A20.Name = "A20";

                var B20 = Var20 < MA(Var20, 15.000000000000);
                B20.Name = "B20";

                var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
                Long20.Name = "Long20";
                Long20.SetAttrs("ColorGreen");

                var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
                Short20.Name = "Short20";
                Short20.SetAttrs("ColorRed");
                var Var25 = SLOPELR(C, 20.000000000000) / C;
                Var25.Name = "Var25";

                var A25 = Var25 > MA(Var25, 15.000000000000);
                A25.Name = "A25";

                var B25 = Var25 < MA(Var25, 15.000000000000);
                B25.Name = "B25";

                var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
                Long25.Name = "Long25";
                Long25.SetAttrs("ColorGreen");

                var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
                Short25.Name = "Short25";
                Short25.SetAttrs("ColorRed");
                var Var30 = SLOPELR(C, 24.000000000000) / C;
                Var30.Name = "Var30";

                var A30 = Var30 > MA(Var30, 15.000000000000);
                A30.Name = "A30";

                var B30 = Var30 < MA(Var30, 15.000000000000);
                B30.Name = "B30";

                var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
                Long30.Name = "Long30";
                Long30.SetAttrs("ColorGreen");

                var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
                Short30.Name = "Short30";
                Short30.SetAttrs("ColorRed");
                var Var35 = SLOPELR(C, 28.000000000000) / C;
                Var35.Name = "Var35";

                var A35 = Var35 > MA(Var35, 15.000000000000);
                A35.Name = "A35";

                var B35 = Var35 < MA(Var35, 15.000000000000);
                B35.Name = "B35";

                var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
                Long35.Name = "Long35";
                Long35.SetAttrs("ColorGreen");

                var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
                Short35.Name = "Short35";
                Short35.SetAttrs("ColorRed");
                var Var40 = SLOPELR(C, 32.000000000000) / C;
                Var40.Name = "Var40";

                var A40 = Var40 > MA(Var40, 15.000000000000);
                A40.Name = "A40";

                var B40 = Var40 < MA(Var40, 15.000000000000);
                B40.Name = "B40";

                var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
                Long40.Name = "Long40";
                Long40.SetAttrs("ColorGreen");

                var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
                Short40.Name = "Short40";
                Short40.SetAttrs("ColorRed");
                var Var45 = SLOPELR(C, 36.000000000000) / C;
                Var45.Name = "Var45";

                var A45 = Var45 > MA(Var45, 15.000000000000);
                A45.Name = "A45";

                var B45 = Var45 < MA(Var45, 15.000000000000);
                B45.Name = "B45";

                var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
                Long45.Name = "Long45";
                Long45.SetAttrs("ColorGreen");

                var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
                Short45.Name = "Short45";
                Short45.SetAttrs("ColorRed");
                // The last stage uses window 40, ten times the first. Adding or removing a stage
                // also means editing the sum in Total, whose factor of 10 is tied to ten stages.
                var Var50 = SLOPELR(C, 40.000000000000) / C;
                Var50.Name = "Var50";

                var A50 = Var50 > MA(Var50, 15.000000000000);
                A50.Name = "A50";

                var B50 = Var50 < MA(Var50, 15.000000000000);
                B50.Name = "B50";

                var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
                Long50.Name = "Long50";
                Long50.SetAttrs("ColorGreen");

                var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
                Short50.Name = "Short50";
                Short50.SetAttrs("ColorRed");
                // Adds the ten Long series and multiplies the sum by 10. If each Long counts 1
                // when set and 0 otherwise, Total spans 0 to 100: seven stages set give 70.
                var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.000000000000;
                Total.Name = "Total";
                Total.SetAttrs("Width2,ColorBlack");

                // TotalA applies MA with length 3 to Total. Event below compares Total with this
                // derived series rather than with a fixed level.
                var TotalA = MA(Total, 3.000000000000);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width2,ColorRed");
                // Event comes from CROSSABOVE with Total first and TotalA second, so TotalA has to
                // be built before this line.
                var Event = CROSSABOVE(Total, TotalA);
                Event.Name = "Event";
                Event.SetAttrs("ColorGreen");


               // The package holds just the Event series, passed in a one-element array together
               // with an empty string argument.
               return new FormulaPackage( new FormulaData[]{  Event  },"");


            }

            /// <summary>
            /// Returns "Event", the same text given as Name to the returned series.
            /// </summary>
            public override string LongName { get { return "Event"; } }

            public override string Description { get { return ""; } }

        }


}
