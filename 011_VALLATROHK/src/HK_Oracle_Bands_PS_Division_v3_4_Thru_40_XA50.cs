/*
 * Computes the same ten-stage Long count as its sibling formula: each stage divides SLOPELR of C
 * by C, with windows 4 through 40 in steps of 4. Each ratio is compared with MA of itself over 15,
 * and the BARSSINCE counts of the two comparisons are set against each other. The Long flags are
 * summed and scaled by 10 into Total. Event is CROSSABOVE of Total against the constant 50 rather
 * than a moving series, and it is the only series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tagged with UserCategory "HK". It holds no fields, so Run depends only on inherited members
    /// and its argument.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]  public class HK_Oracle_Bands_PS_Division_v3_4_Thru_40_XA50 : JalveVel.Edge.Scripting.FormulaBase
        {


            public HK_Oracle_Bands_PS_Division_v3_4_Thru_40_XA50() : base()
            {


            }



            /// <summary>
            /// Recomputes every stage on each call and keeps no results between calls.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {

                // Assigns the provider to the inherited DataProvider member before the first
                // series expression. Each call overwrites the previous value.
                DataProvider = DP;

                // Divides the SLOPELR result for window 4 by C. With SLOPELR at 2 and C at 50 this
                // gives 0.04. The suffix 5 in the names is not the window; suffixes step by 5
                // while windows step by 4.
                var Var5 = SLOPELR(C, 4.000000000000) / C;
                Var5.Name = "Var5";

                // A5 and B5 use strict comparisons against one shared MA(Var5, 15) value. A bar
                // where the two are equal sets neither.
                var A5 = Var5 > MA(Var5, 15.000000000000);
                A5.Name = "A5";

                var B5 = Var5 < MA(Var5, 15.000000000000);
                B5.Name = "B5";

                // Long5 needs a smaller BARSSINCE count for A5 than for B5. Counts of 1 and 4 set
                // it, and equal counts set neither Long5 nor Short5.
                var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
                Long5.Name = "Long5";
                Long5.SetAttrs("ColorGreen");

                // Short5 is the reversed comparison. Only the Long series are added into Total.
                var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
                Short5.Name = "Short5";
                Short5.SetAttrs("ColorRed");
                // Stage two uses window 8. Each later stage adds 4 to the window and keeps the MA
                // length at 15.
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
                // The tenth stage uses window 40. The stage count, the sum in Total and the factor
                // 10 have to change together.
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
                // Sums the ten Long series and multiplies by 10. Counting each set Long as 1, four
                // stages set give 40 and all ten give 100.
                var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.000000000000;
                Total.Name = "Total";
                Total.SetAttrs("Width2,ColorBlack");

                // TotalA is MA of Total over 3. Unlike the sibling formula, Event here does not
                // take it as an input.
                var TotalA = MA(Total, 3.000000000000);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width2,ColorRed");
                // Compares Total with the fixed level 50, the value Total takes when exactly five
                // of the ten Long series are set, counting each as 1.
                var Event = CROSSABOVE(Total, 50.000000000000);
                Event.Name = "Event";
                Event.SetAttrs("ColorGreen");


               // Returns a package holding only Event, with an empty string as the second
               // argument.
               return new FormulaPackage( new FormulaData[]{  Event  },"");


            }

            /// <summary>
            /// Returns "Event", matching the Name given to the returned series.
            /// </summary>
            public override string LongName { get { return "Event"; } }

            public override string Description { get { return ""; } }

        }


}
