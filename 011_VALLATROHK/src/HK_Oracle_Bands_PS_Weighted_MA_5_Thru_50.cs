/*
 * Scores trend agreement across ten weighted moving averages of the close, with lengths 5 through
 * 50 in steps of 5, and draws that score plus a stack of ten colored strips. For each length, the
 * moving average is compared with its previous bar to mark rising and falling bars. Whichever of
 * the two happened more recently sets a Long or Short flag. The Long flags are summed into Total
 * and smoothed into TotalA. The same flags pick how two boundary series are ordered within a fixed
 * horizontal strip, and a fill for each state colors that strip on every bar. All series are
 * rebuilt from local variables on every call to Run; the only state kept on the object is the
 * DataProvider assignment.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category groups this formula under LANDERA in the formula list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Parameterless constructor that does nothing; every series is created inside Run, so no
        /// setup has to happen before it.
        /// </summary>
        public HK_Oracle_Bands_PS_Weighted_MA_5_Thru_50() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before the close series C or any series
            // function is used below, so this assignment has to stay first.
            DataProvider = DP;

            #region Sub Formulas
            
            
            // A5 is 1 on bars where the 5-bar weighted average of close is above its own value one
            // bar earlier, and B5 is 1 where it is below. On a bar where the average is unchanged,
            // both are 0, so A5 and B5 are never 1 on the same bar.
            FormulaData A5 = (WEIGHTEDMA(C, 5) > REF(WEIGHTEDMA(C, 5), 1));
            A5.Name = "A5";
            FormulaData B5 = (WEIGHTEDMA(C, 5) < REF(WEIGHTEDMA(C, 5), 1));
            B5.Name = "B5";
            // Long5 is 1 when the latest rise is more recent than the latest fall. Example: the
            // average last rose 2 bars ago and last fell 6 bars ago, so BARSSINCE(A5)=2 < 6 gives
            // Long5=1 and Short5=0. A flat bar adds 1 to both counts, so it keeps the previous
            // state. Because both comparisons are strict, equal counts make Long5 and Short5 both
            // 0.
            FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the strict opposite test. It is drawn in red but is not returned and does
            // not enter Total. Only Long5 drives the score and the strips.
            FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            
            // Each later block repeats the 5-bar logic unchanged except for the averaging length.
            // The blocks do not depend on each other, so a length can be changed in one block
            // without touching the others, as long as its band pair and returned series are kept
            // in step.
            FormulaData A10 = (WEIGHTEDMA(C, 10) > REF(WEIGHTEDMA(C, 10), 1));
            A10.Name = "A10";
            FormulaData B10 = (WEIGHTEDMA(C, 10) < REF(WEIGHTEDMA(C, 10), 1));
            B10.Name = "B10";
            FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData A15 = (WEIGHTEDMA(C, 15) > REF(WEIGHTEDMA(C, 15), 1));
            A15.Name = "A15";
            FormulaData B15 = (WEIGHTEDMA(C, 15) < REF(WEIGHTEDMA(C, 15), 1));
            B15.Name = "B15";
            FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData A20 = (WEIGHTEDMA(C, 20) > REF(WEIGHTEDMA(C, 20), 1));
            A20.Name = "A20";
            FormulaData B20 = (WEIGHTEDMA(C, 20) < REF(WEIGHTEDMA(C, 20), 1));
            B20.Name = "B20";
            FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData A25 = (WEIGHTEDMA(C, 25) > REF(WEIGHTEDMA(C, 25), 1));
            A25.Name = "A25";
            FormulaData B25 = (WEIGHTEDMA(C, 25) < REF(WEIGHTEDMA(C, 25), 1));
            B25.Name = "B25";
            FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData A30 = (WEIGHTEDMA(C, 30) > REF(WEIGHTEDMA(C, 30), 1));
            A30.Name = "A30";
            FormulaData B30 = (WEIGHTEDMA(C, 30) < REF(WEIGHTEDMA(C, 30), 1));
            B30.Name = "B30";
            FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            
            FormulaData A35 = (WEIGHTEDMA(C, 35) > REF(WEIGHTEDMA(C, 35), 1));
            A35.Name = "A35";
            FormulaData B35 = (WEIGHTEDMA(C, 35) < REF(WEIGHTEDMA(C, 35), 1));
            B35.Name = "B35";
            FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            
            FormulaData A40 = (WEIGHTEDMA(C, 40) > REF(WEIGHTEDMA(C, 40), 1));
            A40.Name = "A40";
            FormulaData B40 = (WEIGHTEDMA(C, 40) < REF(WEIGHTEDMA(C, 40), 1));
            B40.Name = "B40";
            FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            
            FormulaData A45 = (WEIGHTEDMA(C, 45) > REF(WEIGHTEDMA(C, 45), 1));
            A45.Name = "A45";
            FormulaData B45 = (WEIGHTEDMA(C, 45) < REF(WEIGHTEDMA(C, 45), 1));
            B45.Name = "B45";
            FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            
            // The 50-bar block is the slowest of the ten. Its Long50 flag drives the lowest strip,
            // between band10 and band11.
            FormulaData A50 = (WEIGHTEDMA(C, 50) > REF(WEIGHTEDMA(C, 50), 1));
            A50.Name = "A50";
            FormulaData B50 = (WEIGHTEDMA(C, 50) < REF(WEIGHTEDMA(C, 50), 1));
            B50.Name = "B50";
            FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");


            // Each Long flag is a comparison result of 1 or 0, so the sum of ten flags times 10
            // ranges from 0 to 100 in steps of 10. Example: seven lengths long and three not gives
            // 7*10 = 70. A length whose Long flag is 0 lowers the score whether it is short or
            // undecided.
            FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar simple average of Total. Example: Total values 70, 80, 90 give
            // TotalA = 80, so it lags Total and can fall between the 10-point steps.
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constant series. They give BandWidth = (110 - 0) / 11
            // = 10, so each strip spans 10 units on the same scale as Total.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest-lowest)/width;
            BandWidth.Name = "BandWidth";


            // The bands step down from highest by BandWidth: band1 = 100, band2 = 90, and so on
            // down to band11 = 0. Exactly eleven levels are written out, so changing width, lowest
            // or highest changes the spacing but not the count. The bottom band then reaches
            // lowest only when width is 11.
            FormulaData band1 = (highest-BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1-BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2-BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3-BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4-BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5-BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6-BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7-BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8-BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9-BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10-BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            
            
            // For the 5-bar length, the two tracks are band1 and band2, the 90–100 strip. When
            // Long5 is 1, track1 is the upper band; otherwise the two swap. Either way, the pair
            // always bounds the same strip, and only their order follows the state.
            FormulaData track1_Long5 = IF(Long5 == 1,band1,band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1,band2,band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // The two fills share the same tracks, and their conditions are complementary. long5
            // uses the long brush where Long5 == 1, and short5 uses the short brush where Long5 ==
            // 0. This includes bars where neither Long5 nor Short5 holds, so every bar in the
            // strip takes exactly one of the two brushes.
            FormulaData long5 = FILLRGN(Long5 == 1,track1_Long5,track2_Long5);
            long5.SetAttrs("Brush#70008000");
            FormulaData short5 = FILLRGN(Long5 == 0,track1_Long5,track2_Long5);
            short5.SetAttrs("Brush#70800000");


            // Each longer average moves one strip lower. The 10-bar length uses band2 and band3
            // (80–90), the 15-bar uses band3 and band4, and so on. Shorter lengths therefore sit
            // at the top of the stack and the 50-bar length at the bottom.
            FormulaData track1_Long10 = IF(Long10 == 1,band2,band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1,band3,band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData long10 = FILLRGN(Long10 == 1,track1_Long10,track2_Long10);
            long10.SetAttrs("Brush#70008000");
            FormulaData short10 = FILLRGN(Long10 == 0,track1_Long10,track2_Long10);
            short10.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == 1,band3,band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1,band4,band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData long15 = FILLRGN(Long15 == 1,track1_Long15,track2_Long15);
            long15.SetAttrs("Brush#70008000");
            FormulaData short15 = FILLRGN(Long15 == 0,track1_Long15,track2_Long15);
            short15.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == 1,band4,band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1,band5,band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData long20 = FILLRGN(Long20 == 1,track1_Long20,track2_Long20);
            long20.SetAttrs("Brush#70008000");
            FormulaData short20 = FILLRGN(Long20 == 0,track1_Long20,track2_Long20);
            short20.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == 1,band5,band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1,band6,band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData long25 = FILLRGN(Long25 == 1,track1_Long25,track2_Long25);
            long25.SetAttrs("Brush#70008000");
            FormulaData short25 = FILLRGN(Long25 == 0,track1_Long25,track2_Long25);
            short25.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == 1,band6,band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1,band7,band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData long30 = FILLRGN(Long30 == 1,track1_Long30,track2_Long30);
            long30.SetAttrs("Brush#70008000");
            FormulaData short30 = FILLRGN(Long30 == 0,track1_Long30,track2_Long30);
            short30.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == 1,band7,band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1,band8,band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData long35 = FILLRGN(Long35 == 1,track1_Long35,track2_Long35);
            long35.SetAttrs("Brush#70008000");
            FormulaData short35 = FILLRGN(Long35 == 0,track1_Long35,track2_Long35);
            short35.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == 1,band8,band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1,band9,band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData long40 = FILLRGN(Long40 == 1,track1_Long40,track2_Long40);
            long40.SetAttrs("Brush#70008000");
            FormulaData short40 = FILLRGN(Long40 == 0,track1_Long40,track2_Long40);
            short40.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == 1,band9,band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1,band10,band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData long45 = FILLRGN(Long45 == 1,track1_Long45,track2_Long45);
            long45.SetAttrs("Brush#70008000");
            FormulaData short45 = FILLRGN(Long45 == 0,track1_Long45,track2_Long45);
            short45.SetAttrs("Brush#70800000");

            // The 50-bar pair uses band10 and band11, the 0–10 strip. This is the only place
            // band11 is used.
            FormulaData track1_Long50 = IF(Long50 == 1,band10,band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1,band11,band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData long50 = FILLRGN(Long50 == 1,track1_Long50,track2_Long50);
            long50.SetAttrs("Brush#70008000");
            FormulaData short50 = FILLRGN(Long50 == 0,track1_Long50,track2_Long50);
            short50.SetAttrs("Brush#70800000");




            // Text display is turned off for each of the twenty track series. Total, TotalA and
            // the twenty fill series are not passed here, so their text settings are left as they
            // are.
            SETTEXTVISIBLE(track1_Long5, false);
            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10, false);
            SETTEXTVISIBLE(track2_Long10, false);
            SETTEXTVISIBLE(track1_Long15, false);
            SETTEXTVISIBLE(track2_Long15, false);
            SETTEXTVISIBLE(track1_Long20, false);
            SETTEXTVISIBLE(track2_Long20, false);
            SETTEXTVISIBLE(track1_Long25, false);
            SETTEXTVISIBLE(track2_Long25, false);
            SETTEXTVISIBLE(track1_Long30, false);
            SETTEXTVISIBLE(track2_Long30, false);
            SETTEXTVISIBLE(track1_Long35, false);
            SETTEXTVISIBLE(track2_Long35, false);
            SETTEXTVISIBLE(track1_Long40, false);
            SETTEXTVISIBLE(track2_Long40, false);
            SETTEXTVISIBLE(track1_Long45, false);
            SETTEXTVISIBLE(track2_Long45, false);
            SETTEXTVISIBLE(track1_Long50, false);
            SETTEXTVISIBLE(track2_Long50, false);
#endregion


            // Only the series in this array are output: Total and TotalA first, then for each
            // length in ascending order its track1, track2, long fill and short fill, 42 series in
            // all. The A, B, Long, Short and band series reach the chart only through Total and
            // these tracks and fills. A new series has to be added to this array to be output.
            return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_Long5,track2_Long5,long5,short5,track1_Long10,
                                                           track2_Long10,long10,short10,track1_Long15,track2_Long15,long15,short15,
                                                          track1_Long20,track2_Long20,long20,short20,track1_Long25,
                                                          track2_Long25,long25,short25,track1_Long30,track2_Long30,long30,short30,
                                                          track1_Long35,track2_Long35,long35,short35,track1_Long40,track2_Long40,
                                                          long40,short40,track1_Long45,track2_Long45,long45,short45,track1_Long50,
                                                          track2_Long50,long50,short50 }, "");

        }

        
        /// <summary>
        /// The display name is a fixed literal and does not come from the class name.
        /// </summary>
        public override string LongName { get { return @"Bands"; } }
        public override string Description { get { return ""; } }

        
    }



}
