/*
 * Builds a chart indicator that scores trend agreement across ten lookback periods and draws one
 * shaded strip per period. For each period from 3 to 30 bars, in steps of 3, the linear-regression
 * slope of the close is divided by the close and compared with its own 10-bar moving average. A
 * flag stays on while the above-average reading is more recent than the below-average reading. The
 * ten flags are summed and scaled into a 0 to 100 score, which is also smoothed over 3 bars.
 * Eleven fixed levels 10 apart divide the same 0 to 100 range into strips, and each period's flag
 * chooses which of two fills shades its strip.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;


using System.Reflection.Emit;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class is listed under the LANDERA user category in the platform's formula list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Only calls the base constructor. The class declares no fields or inputs, so every
        /// period, average length and band level is a constant inside Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Division_v2_3_Thru_30()
            :
            base()
            { }
        /// <summary>
        /// Computes every series in one pass over whole-series expressions, with no per-bar loop.
        /// Each period repeats the same four steps: normalized slope, above and below tests, a
        /// Long/Short pair, and later a strip. The returned package holds only the series listed at
        /// the end.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any series is built, and every
            // expression below is created after this assignment.
            DataProvider = DP;
            // Dividing the slope by the close gives the slope as a fraction of price, so readings
            // compare across price levels. For example, a slope of 0.5 per bar at a close of 50
            // gives 0.01.
            var Var5 = SLOPELR(C, 3) / C;
            Var5.Name = "Var5";


            // Strict comparisons make A5 and B5 mutually exclusive on any bar. When Var5 equals
            // its average, neither is true.
            var A5 = Var5 > MA(Var5, 10);
            A5.Name = "A5";

            var B5 = Var5 < MA(Var5, 10);
            B5.Name = "B5";

            // Long5 is true when A5 held more recently than B5. For example, if A5 was last true 2
            // bars ago and B5 7 bars ago, then 2 < 7 gives true. Because A5 and B5 never hold on
            // the same bar, the two counts can only be equal before both have occurred.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");


            // Short5 is the mirror of Long5 and is built from the same two bar counts. It gets its
            // own name and color attribute.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // Same four steps with a 6-bar slope. The numeric suffix in these names is not the bar
            // count: each later block adds 3 bars to the slope period while the suffix grows by 5.
            // The 10-bar average stays the same for every period.
            var Var10 = SLOPELR(C, 6) / C;
            Var10.Name = "Var10";


            var A10 = Var10 > MA(Var10, 10);
            A10.Name = "A10";

            var B10 = Var10 < MA(Var10, 10);
            B10.Name = "B10";

            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");


            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            // The 9-bar block. Only the slope period differs from the blocks above.
            var Var15 = SLOPELR(C, 9) / C;
            Var15.Name = "Var15";


            var A15 = Var15 > MA(Var15, 10);
            A15.Name = "A15";

            var B15 = Var15 < MA(Var15, 10);
            B15.Name = "B15";

            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");


            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            var Var20 = SLOPELR(C, 12) / C;
            Var20.Name = "Var20";


            var A20 = Var20 > MA(Var20, 10);
            A20.Name = "A20";

            var B20 = Var20 < MA(Var20, 10);
            B20.Name = "B20";

            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");


            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            var Var25 = SLOPELR(C, 15) / C;
            Var25.Name = "Var25";


            var A25 = Var25 > MA(Var25, 10);
            A25.Name = "A25";

            var B25 = Var25 < MA(Var25, 10);
            B25.Name = "B25";

            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");


            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            // The 18-bar block. A longer slope period reacts more slowly to price changes, so this
            // flag tends to switch less often than the earlier ones.
            var Var30 = SLOPELR(C, 18) / C;
            Var30.Name = "Var30";


            var A30 = Var30 > MA(Var30, 10);
            A30.Name = "A30";

            var B30 = Var30 < MA(Var30, 10);
            B30.Name = "B30";

            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");


            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            var Var35 = SLOPELR(C, 21) / C;
            Var35.Name = "Var35";


            var A35 = Var35 > MA(Var35, 10);
            A35.Name = "A35";

            var B35 = Var35 < MA(Var35, 10);
            B35.Name = "B35";

            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");


            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            var Var40 = SLOPELR(C, 24) / C;
            Var40.Name = "Var40";


            var A40 = Var40 > MA(Var40, 10);
            A40.Name = "A40";

            var B40 = Var40 < MA(Var40, 10);
            B40.Name = "B40";

            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");


            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            var Var45 = SLOPELR(C, 27) / C;
            Var45.Name = "Var45";


            var A45 = Var45 > MA(Var45, 10);
            A45.Name = "A45";

            var B45 = Var45 < MA(Var45, 10);
            B45.Name = "B45";

            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");


            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            // The longest period, 30 bars, ends the ten-block sequence. Its Long50 flag feeds the
            // lowest strip.
            var Var50 = SLOPELR(C, 30) / C;
            Var50.Name = "Var50";


            var A50 = Var50 > MA(Var50, 10);
            A50.Name = "A50";

            var B50 = Var50 < MA(Var50, 10);
            B50.Name = "B50";

            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");


            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Adds the ten Long flags, each counted as 1 when true (the == 1 tests below assume
            // the same), then multiplies by 10. The result runs from 0 to 100 in steps of 10. For
            // example, seven flags on gives 70.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");


            // A 3-bar simple average of Total that smooths single-bar jumps. For example, scores
            // of 60, 70 and 80 give 70.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Width, lowest and highest are constant series that define the strip grid. Changing
            // any of them moves every band line and strip together.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 = 10, so each band sits 10 below the previous one.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // band1 = 110 - 10 = 100. Each later band subtracts another 10, giving 90, 80 and so
            // on down to band11. The grid therefore shares the 0 to 100 scale of Total.
            var band1 = highest - BandWidth;
            band1.Name = "band1";

            band1.SetAttrs("Width2,ColorBlack");

            var band2 = band1 - BandWidth;
            band2.Name = "band2";

            band2.SetAttrs("Width2,ColorBlack");

            var band3 = band2 - BandWidth;
            band3.Name = "band3";

            band3.SetAttrs("Width2,ColorBlack");

            var band4 = band3 - BandWidth;
            band4.Name = "band4";

            band4.SetAttrs("Width2,ColorBlack");

            var band5 = band4 - BandWidth;
            band5.Name = "band5";

            band5.SetAttrs("Width2,ColorBlack");

            var band6 = band5 - BandWidth;
            band6.Name = "band6";

            band6.SetAttrs("Width2,ColorBlack");

            var band7 = band6 - BandWidth;
            band7.Name = "band7";

            band7.SetAttrs("Width2,ColorBlack");

            var band8 = band7 - BandWidth;
            band8.Name = "band8";

            band8.SetAttrs("Width2,ColorBlack");

            var band9 = band8 - BandWidth;
            band9.Name = "band9";

            band9.SetAttrs("Width2,ColorBlack");

            var band10 = band9 - BandWidth;
            band10.Name = "band10";

            band10.SetAttrs("Width2,ColorBlack");

            // band11 = 10 - 10 = 0, the floor of the grid and the lower edge of the last strip.
            var band11 = band10 - BandWidth;
            band11.Name = "band11";

            band11.SetAttrs("Width2,ColorBlack");

            // The shortest period owns the top strip, from band1 = 100 down to band2 = 90. When
            // Long5 is 1, track1 is 100 and track2 is 90. Otherwise the two values swap, so the
            // pair always spans the same strip and only their order changes with the flag.
            var track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");


            var track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");


            // Shades the area between the two tracks on bars where Long5 is 1, using the first
            // brush string. Because the tracks always span 100 to 90, the whole strip is covered.
            var S_fillrgn_0 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            S_fillrgn_0.SetAttrs("Brush#70008000");


            // Shades the same strip with the second brush on bars where Long5 is 0. With the fill
            // above, each bar of the strip gets exactly one of the two brushes.
            var S_fillrgn_1 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            S_fillrgn_1.SetAttrs("Brush#70800000");

            // Long10 uses the next strip down, band2 to band3 (90 to 80), with the same swap and
            // the same two fills. Each later period moves down one band in turn.
            var track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");


            var track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");


            var S_fillrgn_2 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            S_fillrgn_2.SetAttrs("Brush#70008000");


            var S_fillrgn_3 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            S_fillrgn_3.SetAttrs("Brush#70800000");

            var track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");


            var track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");


            var S_fillrgn_4 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            S_fillrgn_4.SetAttrs("Brush#70008000");


            var S_fillrgn_5 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            S_fillrgn_5.SetAttrs("Brush#70800000");

            var track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");


            var track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");


            var S_fillrgn_6 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            S_fillrgn_6.SetAttrs("Brush#70008000");


            var S_fillrgn_7 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            S_fillrgn_7.SetAttrs("Brush#70800000");

            var track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");


            var track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");


            var S_fillrgn_8 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            S_fillrgn_8.SetAttrs("Brush#70008000");


            var S_fillrgn_9 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            S_fillrgn_9.SetAttrs("Brush#70800000");

            var track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");


            var track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");


            var S_fillrgn_10 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            S_fillrgn_10.SetAttrs("Brush#70008000");


            var S_fillrgn_11 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            S_fillrgn_11.SetAttrs("Brush#70800000");

            var track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");


            var track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");


            var S_fillrgn_12 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            S_fillrgn_12.SetAttrs("Brush#70008000");


            var S_fillrgn_13 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            S_fillrgn_13.SetAttrs("Brush#70800000");

            var track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");


            var track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");


            var S_fillrgn_14 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            S_fillrgn_14.SetAttrs("Brush#70008000");


            var S_fillrgn_15 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            S_fillrgn_15.SetAttrs("Brush#70800000");

            var track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");


            var track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");


            var S_fillrgn_16 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            S_fillrgn_16.SetAttrs("Brush#70008000");


            var S_fillrgn_17 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            S_fillrgn_17.SetAttrs("Brush#70800000");

            // The longest period fills the bottom strip, band10 to band11 (10 to 0), completing
            // ten strips between 0 and 100.
            var track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");


            var track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");


            var S_fillrgn_18 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            S_fillrgn_18.SetAttrs("Brush#70008000");


            var S_fillrgn_19 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            S_fillrgn_19.SetAttrs("Brush#70800000");

            // Hides the value text for all twenty track lines. The tracks only carry strip edges,
            // so their values would repeat fixed band levels.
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



            // Package order is Total and TotalA, then each period's two tracks and two fills, from
            // the 3-bar period down to the 30-bar period. The band lines and the intermediate
            // slope and flag series are not part of it.
            return new FormulaPackage(new[] { Total, TotalA,track1_Long5,track2_Long5,S_fillrgn_0,S_fillrgn_1,track1_Long10,track2_Long10,S_fillrgn_2,S_fillrgn_3,track1_Long15,track2_Long15,S_fillrgn_4,S_fillrgn_5,track1_Long20,track2_Long20,S_fillrgn_6,S_fillrgn_7,track1_Long25,track2_Long25,S_fillrgn_8,S_fillrgn_9,track1_Long30,track2_Long30,S_fillrgn_10,S_fillrgn_11,track1_Long35,track2_Long35,S_fillrgn_12,S_fillrgn_13,track1_Long40,track2_Long40,S_fillrgn_14,S_fillrgn_15,track1_Long45,track2_Long45,S_fillrgn_16,S_fillrgn_17,track1_Long50,track2_Long50,S_fillrgn_18,S_fillrgn_19 }, "");
        }
    /// <summary>
    /// Display name shown for the indicator.
    /// </summary>
    public override string LongName
    {
      get
      {
        return "Bands";
      }
    }
    /// <summary>
    /// Returns an empty description.
    /// </summary>
    public override string Description
    {
      get
      {
        return "";
      }
    }}}
