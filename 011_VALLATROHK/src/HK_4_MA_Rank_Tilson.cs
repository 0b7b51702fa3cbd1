/*
 * Builds a ranking oscillator from eight Tilson-style smoothed lines of each bar's average price.
 * Run averages open, high, low and close, then passes that through eight chains of six EMAs with
 * periods from 3 to 65. It folds the third to sixth stage of each chain into one line using four
 * fixed coefficients. The four short lines and the four long lines are then ranked within their
 * own group, and each strict ordering maps to a score: 5 to -5 for the short group and 50 to -50
 * for the long one. WT carries the long score and TT adds the short score to it, and Run returns
 * those two series with shaded bands and the fills between them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK //Name spaces can be declared
{
    /// <summary>
    /// FormulaBase subclass whose Run builds the whole output in one pass, while LongName and
    /// Description supply its labels; the attribute files it under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Rank_Tilson : FormulaBase
    {
        /// <summary>
        /// Computes every series from scratch on each call and writes no fields apart from
        /// DataProvider, so nothing else carries over between calls. Data flows from A1 to the EMA
        /// chains, then to the eight T lines, to the D and W ranks, to WT and TT, and finally to
        /// the fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, before O, H, L and C are read in the next statement.
            DataProvider = DP;




            // Bar-by-bar mean of the four prices; for example O 10, H 12, L 9 and C 11 give 42 / 4
            // = 10.5. Every chain below starts from this one series.
            FormulaData A1 = (O + H + L + C) / 4;

            // The names set here and on each intermediate label the series and do not change its
            // values.
            A1.Name = "A1";

            // Period-3 chain, in which each EMA smooths the previous stage, so e6 is six
            // smoothings deep. Only e3 to e6 feed T3; e1 and e2 exist to build them.
            FormulaData e1 = EMA(A1, 3);
            e1.Name = "e1";

            FormulaData e2 = EMA(e1, 3);
            e2.Name = "e2";

            FormulaData e3 = EMA(e2, 3);
            e3.Name = "e3";

            FormulaData e4 = EMA(e3, 3);
            e4.Name = "e4";

            FormulaData e5 = EMA(e4, 3);
            e5.Name = "e5";

            FormulaData e6 = EMA(e5, 3);
            e6.Name = "e6";

            // Tilson 5

            FormulaData e1a = EMA(A1, 5);
            e1a.Name = "e1a";
            // The a through g chains repeat the same six-stage pattern with periods 5, 8, 13, 15,
            // 25, 40 and 65. A change to the number of stages has to be made in all eight chains
            // and in the eight T formulas.
            FormulaData e2a = EMA(e1a, 5);
            e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 5);
            e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 5);
            e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 5);
            e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 5);
            e6a.Name = "e6a";



            // Tilson 8

            FormulaData e1b = EMA(A1, 8);
            e1b.Name = "e1b";
            FormulaData e2b = EMA(e1b, 8);
            e2b.Name = "e2b";
            FormulaData e3b = EMA(e2b, 8);
            e3b.Name = "e3b";
            FormulaData e4b = EMA(e3b, 8);
            e4b.Name = "e4b";
            FormulaData e5b = EMA(e4b, 8);
            e5b.Name = "e5b";
            FormulaData e6b = EMA(e5b, 8);
            e6b.Name = "e6b";




            // Tilson 13

            FormulaData e1c = EMA(A1, 13);
            e1c.Name = "e1c";
            FormulaData e2c = EMA(e1c, 13);
            e2c.Name = "e2c";
            FormulaData e3c = EMA(e2c, 13);
            e3c.Name = "e3c";
            FormulaData e4c = EMA(e3c, 13);
            e4c.Name = "e4c";
            FormulaData e5c = EMA(e4c, 13);
            e5c.Name = "e5c";
            FormulaData e6c = EMA(e5c, 13);
            e6c.Name = "e6c";





            // Tilson 15

            FormulaData e1d = EMA(A1, 15);
            e1d.Name = "e1d";
            FormulaData e2d = EMA(e1d, 15);
            e2d.Name = "e2d";
            FormulaData e3d = EMA(e2d, 15);
            e3d.Name = "e3d";
            FormulaData e4d = EMA(e3d, 15);
            e4d.Name = "e4d";
            FormulaData e5d = EMA(e4d, 15);
            e5d.Name = "e5d";
            FormulaData e6d = EMA(e5d, 15);
            e6d.Name = "e6d";



            // Tilson 25

            FormulaData e1e = EMA(A1, 25);
            e1e.Name = "e1e";
            FormulaData e2e = EMA(e1e, 25);
            e2e.Name = "e2e";
            FormulaData e3e = EMA(e2e, 25);
            e3e.Name = "e3e";
            FormulaData e4e = EMA(e3e, 25);
            e4e.Name = "e4e";
            FormulaData e5e = EMA(e4e, 25);
            e5e.Name = "e5e";
            FormulaData e6e = EMA(e5e, 25);
            e6e.Name = "e6e";



            // Tilson 40

            FormulaData e1f = EMA(A1, 40);
            // The 40 and 65 chains stack six EMAs of long period, so their lines follow a price
            // move more slowly than the short chains do.
            e1f.Name = "e1f";
            FormulaData e2f = EMA(e1f, 40);
            e2f.Name = "e2f";
            FormulaData e3f = EMA(e2f, 40);
            e3f.Name = "e3f";
            FormulaData e4f = EMA(e3f, 40);
            e4f.Name = "e4f";
            FormulaData e5f = EMA(e4f, 40);
            e5f.Name = "e5f";
            FormulaData e6f = EMA(e5f, 40);
            e6f.Name = "e6f";




            // Tilson 65

            FormulaData e1g = EMA(A1, 65);
            e1g.Name = "e1g";
            FormulaData e2g = EMA(e1g, 65);
            e2g.Name = "e2g";
            FormulaData e3g = EMA(e2g, 65);
            e3g.Name = "e3g";
            FormulaData e4g = EMA(e3g, 65);
            e4g.Name = "e4g";
            FormulaData e5g = EMA(e4g, 65);
            e5g.Name = "e5g";
            FormulaData e6g = EMA(e5g, 65);
            e6g.Name = "e6g";




            // The same four weights serve all eight T lines, and they add up to exactly 1
            // (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032 = 1). So if e3 to e6 all sit
            // at 10, the T line is 10 too, and changing one coefficient without the others breaks
            // that balance.
            FormulaData c1 = -0.236029032;
            c1.Name = "c1";

            FormulaData c2 = 1.8538590959999999;
            c2.Name = "c2";

            FormulaData c3 = -4.853631096;
            c3.Name = "c3";

            FormulaData c4 = 4.2358010319999995;
            c4.Name = "c4";


            // Weighted mix of stages six, five, four and three of the period-65 chain; e1g and e2g
            // reach it only through the later stages. Every other period uses the same form, so
            // the T lines differ only in their chain.
            FormulaData T65 = (c1 * e6g + c2 * e5g + c3 * e4g) + c4 * e3g;

            T65.Name = "T65";

            // Attributes follow a Width<n>,Color<name> string. T15 and the longer lines get width
            // 3, while T13 and the shorter ones get width 2.
            T65.SetAttrs("Width3,ColorBlue");




            FormulaData T40 = (c1 * e6f + c2 * e5f + c3 * e4f) + c4 * e3f;

            T40.Name = "T40";

            T40.SetAttrs("Width3,ColorCyan");




            FormulaData T25 = (c1 * e6e + c2 * e5e + c3 * e4e) + c4 * e3e;

            T25.Name = "T25";

            T25.SetAttrs("Width3,ColorRed");


            FormulaData T15 = (c1 * e6d + c2 * e5d + c3 * e4d) + c4 * e3d;

            T15.Name = "T15";

            T15.SetAttrs("Width3,ColorGreen");


            FormulaData T13 = (c1 * e6c + c2 * e5c + c3 * e4c) + c4 * e3c;

            T13.Name = "T13";

            T13.SetAttrs("Width2,ColorBlue");



            FormulaData T8 = (c1 * e6b + c2 * e5b + c3 * e4b) + c4 * e3b;

            T8.Name = "T8";

            T8.SetAttrs("Width2,ColorCyan");

            FormulaData T5 = (c1 * e6a + c2 * e5a + c3 * e4a) + c4 * e3a;

            T5.Name = "T5";

            T5.SetAttrs("Width2,ColorRed");

            FormulaData T3 = (c1 * e6 + c2 * e5 + c3 * e4) + c4 * e3;

            T3.Name = "T3";

            T3.SetAttrs("Width2,ColorGreen");



            // The eight T lines split into two groups of four for ranking. D1 to D4 are T3, T5, T8
            // and T13, and W1 to W4 are T15, T25, T40 and T65, each group in rising period order.
            // The T series are not in the returned package; only these ranks reach the output.
            FormulaData D1 = T3.Clone();

            D1.Name = "D1";

            FormulaData W1 = T15.Clone();

            W1.Name = "W1";

            FormulaData D2 = T5.Clone();

            D2.Name = "D2";

            FormulaData W2 = T25.Clone();

            W2.Name = "W2";

            FormulaData D3 = T8.Clone();

            D3.Name = "D3";

            FormulaData W3 = T40.Clone();

            W3.Name = "W3";

            FormulaData D4 = T13.Clone();

            D4.Name = "D4";

            FormulaData W4 = T65.Clone();

            W4.Name = "W4";











            // Scores the order of the short lines on each bar, starting at 5 when they stand D1 >
            // D2 > D3 > D4. Every branch tests a full strict ordering of all four, so at most one
            // branch can match and the nesting order does not change the result. If any two lines
            // are equal, every test fails and the result is 0. Of the 24 possible orderings, 11
            // score here; for example D2 > D1 > D4 > D3 gives 3.
            FormulaData DCondition1 = IF(

                                            D1 > D2 & D2 > D3 &
                                            D3 > D4
                                        ,
                                            5,

                                            IF(

                                                D1 > D2 & D2 > D4 &
                                                D4 > D3
                                            |

                                                D1 > D3 & D3 > D2 &
                                                D2 > D4
                                            |

                                                D2 > D1 & D1 > D3 &
                                                D3 > D4
                                            ,
                                                4,

                                                IF(

                                                    D2 > D1 & D1 > D4 &
                                                    D4 > D3
                                                ,
                                                    3,

                                                    IF(

                                                        D1 > D3 & D3 > D4 &
                                                        D4 > D2
                                                    |

                                                        D1 > D4 & D4 > D2 &
                                                        D2 > D3
                                                    |

                                                        D2 > D3 & D3 > D1 &
                                                        D1 > D4

                                                    |

                                                        D3 > D1 & D1 > D2 &
                                                        D2 > D4
                                                    ,
                                                        2,

                                                        IF(

                                                            D1 > D4 & D4 > D3
                                                            & D3 > D2
                                                        |

                                                            D3 > D2 & D2 > D1 &
                                                            D1 > D4

                                                        ,
                                                            1,

                                                            0

                                                        )

                                                    )
                                                )
                                            )
                                        );

            DCondition1.Name = "DCondition1";


            // Mirror of DCondition1: each ordering here is the reverse of one scored there and
            // gets the negated score. For example, D4 > D3 > D2 > D1 gives -5 and D3 > D4 > D1 >
            // D2 gives -3. The two sets do not overlap, so on any bar at most one of DCondition1
            // and DCondition2 is non-zero. D2 > D4 > D1 > D3 and its reverse D3 > D1 > D4 > D2
            // appear in neither and score 0.
            FormulaData DCondition2 = IF(

                                            D4 > D3 & D3 > D2 &
                                            D2 > D1
                                        ,
                                            -5,

                                            IF(

                                                D3 > D4 & D4 > D2 &
                                                D2 > D1
                                            |

                                                D4 > D2 & D2 > D3 &
                                                D3 > D1
                                            |

                                                D4 > D3 & D3 > D1 &
                                                D1 > D2
                                            ,
                                                -4,

                                                IF(

                                                    D3 > D4 & D4 > D1 &
                                                    D1 > D2
                                                ,
                                                    -3,

                                                    IF(

                                                        D2 > D4 & D4 > D3 &
                                                        D3 > D1
                                                    |

                                                        D3 > D2 & D2 > D4 &
                                                        D4 > D1
                                                    |

                                                        D4 > D1 & D1 > D3 &
                                                        D3 > D2
                                                    |

                                                        D4 > D2 & D2 > D1 &
                                                        D1 > D3
                                                    ,
                                                        -2,
                                                        IF(

                                                            D2 > D3 & D3 > D4 &
                                                            D4 > D1
                                                        |

                                                            D4 > D1 & D1 > D2 &
                                                            D2 > D3

                                                        ,
                                                            -1,

                                                            0

                                                        )

                                                    )
                                                )
                                            )
                                        );

            DCondition2.Name = "DCondition2";


            // Applies the same ordering table as DCondition1 to the long lines, with every score
            // multiplied by 10 (50, 40, 30, 20, 10). As a result, the long group outweighs the
            // short scores in any sum.
            FormulaData WCondition1 = IF(

                                            W1 > W2 & W2 > W3 &
                                            W3 > W4
                                        ,
                                            50,

                                            IF(

                                                W1 > W2 & W2 > W4 &
                                                W4 > W3
                                            |

                                                W1 > W3 & W3 > W2 &
                                                W2 > W4
                                            |

                                                W2 > W1 & W1 > W3 &
                                                W3 > W4
                                            ,
                                                40,

                                                IF(

                                                    W2 > W1 & W1 > W4 &
                                                    W4 > W3
                                                ,
                                                    30,

                                                    IF(

                                                        W1 > W3 & W3 > W4 &
                                                        W4 > W2
                                                    |

                                                        W1 > W4 & W4 > W2 &
                                                        W2 > W3
                                                    |

                                                        W2 > W3 & W3 > W1 &
                                                        W1 > W4
                                                    |

                                                        W3 > W1 & W1 > W2 &
                                                        W2 > W4
                                                    ,
                                                        20,

                                                        IF(

                                                            W1 > W4 & W4 > W3
                                                            & W3 > W2
                                                        |

                                                            W3 > W2 & W2 > W1 &
                                                            W1 > W4

                                                        ,
                                                            10,

                                                            0

                                                        )

                                                    )
                                                )
                                            )
                                        );

            WCondition1.Name = "WCondition1";


            // Negative counterpart of WCondition1, equal to DCondition2's table times 10; for
            // example W4 > W3 > W2 > W1 gives -50.
            FormulaData WCondition2 = IF(

                                            W4 > W3 & W3 > W2 &
                                            W2 > W1
                                        ,
                                            -50,

                                            IF(

                                                W3 > W4 & W4 > W2 &
                                                W2 > W1
                                            |

                                                W4 > W2 & W2 > W3 &
                                                W3 > W1
                                            |

                                                W4 > W3 & W3 > W1 &
                                                W1 > W2
                                            ,
                                                -40,

                                                IF(

                                                    W3 > W4 & W4 > W1 &
                                                    W1 > W2
                                                ,
                                                    -30,

                                                    IF(

                                                        W2 > W4 & W4 > W3 &
                                                        W3 > W1
                                                    |

                                                        W3 > W2 & W2 > W4 &
                                                        W4 > W1
                                                    |

                                                        W4 > W1 & W1 > W3 &
                                                        W3 > W2
                                                    |

                                                        W4 > W2 & W2 > W1 &
                                                        W1 > W3
                                                    ,
                                                        -20,
                                                        IF(

                                                            W2 > W3 & W3 > W4 &
                                                            W4 > W1
                                                        |

                                                            W4 > W1 & W1 > W2 &
                                                            W2 > W3

                                                        ,
                                                            -10,

                                                            0

                                                        )

                                                    )
                                                )
                                            )
                                        );

            WCondition2.Name = "WCondition2";


            // Long-group score alone, one of 0, ±10, ±20, ±30, ±40 or ±50 on each bar, since at
            // most one of the two terms is non-zero.
            FormulaData WT = WCondition1 + WCondition2;

            WT.Name = "WT";

            WT.SetAttrs("Width2,ColorRed");




            // Full score, equal to WT plus the short score, so TT stays within 5 of WT and ranges
            // from -55 to 55. Example: W1 > W2 > W3 > W4 gives WT = 50, and D2 > D1 > D4 > D3 adds
            // 3, so TT = 53.
            FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2;

            TT.Name = "TT";

            TT.SetAttrs("Width2,ColorBlack");




            // Lower and upper of the two scores on each bar. The positive bands below test mn, so
            // both WT and TT must reach a level, and the negative bands test mx, so both must be
            // at or under it. With WT 50 and TT 53, mn is 50 and mx is 53.
            FormulaData mn = MIN(WT, TT);

            mn.Name = "mn";

            FormulaData mx = MAX(WT, TT);

            mx.Name = "mx";



            // Five green bands with levels 40, 30, 20, 10 and 0, each given mn as one edge and its
            // level as the other, and each applied where mn reaches that level. The higher mn
            // goes, the more bands apply; with mn at 25, only the conditions for 20, 10 and 0
            // hold.
            FormulaData Fill40 = FILLRGN(mn >= 40, mn, 40);
            Fill40.SetAttrs("Brush#30008000"); //Green


            FormulaData Fill30 = FILLRGN(mn >= 30, mn, 30);
            Fill30.SetAttrs("Brush#30008000"); //Green


            FormulaData Fill20 = FILLRGN(mn >= 20, mn, 20);
            Fill20.SetAttrs("Brush#30008000"); //Green


            FormulaData Fill10 = FILLRGN(mn >= 10, mn, 10);
            Fill10.SetAttrs("Brush#30008000"); //Green


            FormulaData Fill0 = FILLRGN(mn >= 0, mn, 0);
            Fill0.SetAttrs("Brush#30008000"); //Green



            // The magenta bands mirror the green ones at and below zero, using mx. Fill_40 takes
            // the 0 level and Fill_0 the -40 level, so read the arguments to know each band's
            // level. With mx at -25, the conditions for 0, -10 and -20 hold.
            FormulaData Fill_40 = FILLRGN(mx <= 0, mx, 0);
            Fill_40.SetAttrs("Brush#308B008B"); //Dark Magenta


            FormulaData Fill_30 = FILLRGN(mx <= -10, mx, -10);
            Fill_30.SetAttrs("Brush#308B008B"); //Dark Magenta

            FormulaData Fill_20 = FILLRGN(mx <= -20, mx, -20);
            Fill_20.SetAttrs("Brush#308B008B"); //Dark Magenta


            FormulaData Fill_10 = FILLRGN(mx <= -30, mx, -30);
            Fill_10.SetAttrs("Brush#308B008B"); //Dark Magenta


            FormulaData Fill_0 = FILLRGN(mx <= -40, mx, -40);
            Fill_0.SetAttrs("Brush#308B008B"); //Dark Magenta




            // TT minus WT is exactly DCondition1 + DCondition2. So this blue zone between TT and
            // WT applies where the short score is positive, and the red zone below applies where
            // it is negative; at 0 neither condition holds.
            FormulaData FXColorZone1 = FILLRGN(TT > WT, TT, WT);

            FXColorZone1.SetAttrs("Brush#FF0000FF"); //Blue



            FormulaData FXColorZone2 = FILLRGN(TT < WT, TT, WT);

            FXColorZone2.SetAttrs("Brush#FFFF0000"); //Red



            // Turns off text display for both score lines, which are still placed in the returned
            // package.
            SETTEXTVISIBLE(WT, false);

            SETTEXTVISIBLE(TT, false);







            // Returns only WT, TT, the ten bands and the two zones, in this order. Every other
            // series, including the eight T lines, mn and mx, serves only as an intermediate.
            return
            new FormulaPackage(new FormulaData[] { WT,

                                                       TT,

                                                            Fill40,

                                                            Fill30,

                                                            Fill20,

                                                            Fill10,

                                                            Fill0,

                                                            Fill_40,

                                                            Fill_30,

                                                            Fill_20,

                                                            Fill_10,

                                                            Fill_0,

                                FXColorZone1,

                                FXColorZone2,

                        }, "");
        }



        /// <summary>
        /// Display name reported for the formula.
        /// </summary>
        public override string LongName

        {

            get

            {

                return "Rank";

            }

        }

        public override string Description

        {

            get

            {

                return "";

            }

        }


        /// <summary>
        /// Empty constructor; all the work happens in Run.
        /// </summary>
        public HK_4_MA_Rank_Tilson()

        {

        }
    }
}
