/*
 * Scores price trend agreement across ten lookbacks, 4 to 40 bars in steps of 4, and draws the
 * result as a 0–100 line and as stacked colored strips. Each lookback turns the SLOPELR of close,
 * divided by close, into a 0/1 flag: 1 while it last crossed above its own 15-bar average more
 * recently than below it. The ten flags are summed and multiplied by 10 to give Total, and TotalA
 * smooths it over 3 bars. Eleven fixed levels from 100 down to 0 split the pane into ten strips,
 * one per lookback from top to bottom. Each strip is filled green or red from its flag.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting.DataProvider;

	/// <summary> 
	/// Description   : PORT FROM CQG FORMULAS
	/// Example Usage : None
	/// </summary>

    [JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v3_4_Thru_40 : JalveVel.Edge.Scripting.FormulaBase
	{


		/// <summary>
		/// Constructor of the Bands Formula
		/// <returns>HK_Oracle_Bands_PS_Division_v3_4_Thru_40: FormulaBase</returns>
		/// </summary>
		public HK_Oracle_Bands_PS_Division_v3_4_Thru_40()
		{


        }



        /// <summary>
        /// Run: Called once per bar update (except during streaming bars period). Calculates the values of the 
        ///       FormulaPackage that will be returned.
        /// </summary>
        //'''Run'''

        public override FormulaPackage Run(IDataProvider DP)
        {

            // The provider is stored before C or any series function is used below, so every
            // series in Run comes from the bars passed in this call.
            this.DataProvider = DP;

            //'''Var5'''
            FormulaData v5 = SLOPELR(C, 4.0) / C;
            // The SLOPELR value is divided by close so the slope is relative to price and
            // lookbacks and instruments compare on one scale. For example, a slope of 0.5 on a
            // close of 100 gives 0.005.
            v5.Name = "Var5";

            // A5 is true only on bars where Var5 is strictly above its 15-bar average. On a bar
            // where the two are equal, neither A5 nor B5 holds.
            FormulaData a5 = v5 > MA(v5, 15);
            a5.Name = "A5";

            // B5 is the strict mirror of A5, so on any bar at most one of the two is true.
            FormulaData b5 = v5 < MA(v5, 15);
            b5.Name = "B5";

            // Long5 compares how long ago each event last happened, so it keeps its state between
            // crossings. For example, A5 true 2 bars ago and B5 true 6 bars ago gives 2 < 6, so
            // Long5 is 1. Only this 0/1 value is used later.
            FormulaData Long5 = BARSSINCE(a5) < BARSSINCE(b5);
            Long5.Name = "Long5";
            // The color attribute only affects how Long5 would be drawn; its value is what feeds
            // Total and the PS5 strip.
            Long5.SetAttrs("ColorGreen");

            // Short5 uses the reverse comparison. When the two counts are equal, Long5 and Short5
            // are both 0.
            FormulaData Short5 = BARSSINCE(a5) > BARSSINCE(b5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");



            //'''Var10'''
            FormulaData v10 = SLOPELR(C, 8.0) / C;
            // The same chain as Var5 is repeated with an 8-bar lookback. Every block uses a
            // lookback of 4 times its index (4, 8, ... 40), while the 15-bar average stays fixed
            // for all of them.
            v10.Name = "Var10";

            FormulaData a10 = v10 > MA(v10, 15);
            a10.Name = "A10";

            FormulaData b10 = v10 < MA(v10, 15);
            b10.Name = "B10";

            // Long10 follows the same recency rule as Long5 and later controls the second strip
            // from the top.
            FormulaData Long10 = BARSSINCE(a10) < BARSSINCE(b10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(a10) > BARSSINCE(b10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");



            //'''Var15'''
            FormulaData v15 = SLOPELR(C, 12.0) / C;
            // This block uses a 12-bar lookback; its Long15 flag drives the third strip.
            v15.Name = "Var15";

            FormulaData a15 = v15 > MA(v15, 15);
            a15.Name = "A15";

            FormulaData b15 = v15 < MA(v15, 15);
            b15.Name = "B15";

            FormulaData Long15 = BARSSINCE(a15) < BARSSINCE(b15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(a15) > BARSSINCE(b15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");


            //'''Var20'''
            FormulaData v20 = SLOPELR(C, 16.0) / C;
            // This block uses a 16-bar lookback; its Long20 flag drives the fourth strip.
            v20.Name = "Var20";

            FormulaData a20 = v20 > MA(v20, 15);
            a20.Name = "A20";

            FormulaData b20 = v20 < MA(v20, 15);
            b20.Name = "B20";

            FormulaData Long20 = BARSSINCE(a20) < BARSSINCE(b20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(a20) > BARSSINCE(b20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");


            //'''Var25'''
            FormulaData v25 = SLOPELR(C, 20.0) / C;
            // This block uses a 20-bar lookback; its Long25 flag drives the fifth strip.
            v25.Name = "Var25";

            FormulaData a25 = v25 > MA(v25, 15);
            a25.Name = "A25";

            FormulaData b25 = v25 < MA(v25, 15);
            b25.Name = "B25";

            FormulaData Long25 = BARSSINCE(a25) < BARSSINCE(b25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(a25) > BARSSINCE(b25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");



            //'''Var30'''
            FormulaData v30 = SLOPELR(C, 24.0) / C;
            // This block uses a 24-bar lookback; its Long30 flag drives the sixth strip.
            v30.Name = "Var30";

            FormulaData a30 = v30 > MA(v30, 15);
            a30.Name = "A30";

            FormulaData b30 = v30 < MA(v30, 15);
            b30.Name = "B30";

            FormulaData Long30 = BARSSINCE(a30) < BARSSINCE(b30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(a30) > BARSSINCE(b30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");




            //'''Var35'''
            FormulaData v35 = SLOPELR(C, 28.0) / C;
            // This block uses a 28-bar lookback; its Long35 flag drives the seventh strip.
            v35.Name = "Var35";

            FormulaData a35 = v35 > MA(v35, 15);
            a35.Name = "A35";

            FormulaData b35 = v35 < MA(v35, 15);
            b35.Name = "B35";

            FormulaData Long35 = BARSSINCE(a35) < BARSSINCE(b35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(a35) > BARSSINCE(b35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");




            //'''Var40'''

            FormulaData v40 = SLOPELR(C, 32.0) / C;
            // This block uses a 32-bar lookback; its Long40 flag drives the eighth strip.
            v40.Name = "Var40";

            FormulaData a40 = v40 > MA(v40, 15);
            a40.Name = "A40";

            FormulaData b40 = v40 < MA(v40, 15);
            b40.Name = "B40";

            FormulaData Long40 = BARSSINCE(a40) < BARSSINCE(b40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(a40) > BARSSINCE(b40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");




            //'''Var45'''
            FormulaData v45 = SLOPELR(C, 36.0) / C;
            // This block uses a 36-bar lookback; its Long45 flag drives the ninth strip.
            v45.Name = "Var45";

            FormulaData a45 = v45 > MA(v45, 15);
            a45.Name = "A45";

            FormulaData b45 = v45 < MA(v45, 15);
            b45.Name = "B45";

            FormulaData Long45 = BARSSINCE(a45) < BARSSINCE(b45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(a45) > BARSSINCE(b45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");



            //'''Var50'''
            FormulaData v50 = SLOPELR(C, 40.0) / C;
            // This block uses a 40-bar lookback, the longest; its Long50 flag drives the bottom
            // strip.
            v50.Name = "Var50";

            FormulaData a50 = v50 > MA(v50, 15);
            a50.Name = "A50";

            FormulaData b50 = v50 < MA(v50, 15);
            b50.Name = "B50";

            FormulaData Long50 = BARSSINCE(a50) < BARSSINCE(b50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(a50) > BARSSINCE(b50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");






            // Each Long flag is 0 or 1, so the sum of ten flags times 10 stays between 0 and 100.
            // For example, seven lookbacks long gives 7 × 10 = 70. Adding or removing a block
            // changes this range and must be matched by the band levels below.
            FormulaData total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.0;

            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");


            // Three-bar simple average of Total. For example, Totals of 70, 80 and 90 give 80.
            FormulaData totalAvg = MA(total, 3);
            totalAvg.Name = "TotalA";
            totalAvg.SetAttrs("Width2,ColorRed");



            // The 0–110 span is divided into 11 equal steps. Only the top 11 levels (100 down to
            // 0) are used as strip edges.
            FormulaData width = 11.0;
            width.Name = "width";

            FormulaData lowest = 0.0;
            lowest.Name = "lowest";

            FormulaData highest = 110.0;
            highest.Name = "highest";

            // BandWidth works out to (110 − 0) / 11 = 10, so the strips are 10 units tall and line
            // up with Total's steps of 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Levels are built by repeated subtraction from the top: band1 = 110 − 10 = 100, band2
            // = 90, and so on. Changing highest, lowest or width moves every band.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            // band2 = 90 and forms the lower edge of the PS5 strip and the upper edge of the PS10
            // strip.
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");


            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");





            // band4 = 70.
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");




            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");




            // band6 = 50 and is the midpoint of the strip stack.
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");



            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");




            // band8 = 30.
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");




            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");




            // band10 = 10.
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");



            // band11 = 100 − 10 × 10 = 0. The 11 levels bound exactly 10 strips, one per lookback.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");




            //'''PS5'''

            FormulaData track1_Long5 = IF(Long5 == 1.0, band1, band2);
            // When Long5 is 1 this track sits on band1 (100), otherwise on band2 (90). Either way
            // the strip covers 90–100.
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");

            // This track takes the opposite band of track1. The pair always spans the same two
            // levels, and only their order flips with Long5.
            FormulaData track2_Long5 = IF(Long5 == 1.0, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");

            // FILLRGN shades between the two tracks on bars where the condition holds, so the
            // 90–100 strip is drawn in the green brush while Long5 is 1.
            FormulaData PSLong5_green = FILLRGN(Long5 == 1.0, track1_Long5, track2_Long5);
            PSLong5_green.SetAttrs("Brush#70008000");

            // The red fill uses the complementary condition, so for a 0/1 flag every bar of the
            // strip gets exactly one of the two fills.
            FormulaData PSLong5_red = FILLRGN(Long5 == 0.0, track1_Long5, track2_Long5);
            PSLong5_red.SetAttrs("Brush#70800000");


            //PS10

            FormulaData track1_Long10 = IF(Long10 == 1.0, band2, band3);
            // The PS10 strip sits between band2 (90) and band3 (80), one strip below PS5.
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long10 = IF(Long10 == 1.0, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData PSLong10_green = FILLRGN(Long10 == 1.0, track1_Long10, track2_Long10);
            PSLong10_green.SetAttrs("Brush#70008000");

            FormulaData PSLong10_red = FILLRGN(Long10 == 0.0, track1_Long10, track2_Long10);
            PSLong10_red.SetAttrs("Brush#70800000");


            // PS15

            FormulaData track1_Long15 = IF(Long15 == 1.0, band3, band4);
            // The PS15 strip spans band3 (80) to band4 (70).
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long15 = IF(Long15 == 1.0, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData PSLong15_green = FILLRGN(Long15 == 1.0, track1_Long15, track2_Long15);
            PSLong15_green.SetAttrs("Brush#70008000");


            FormulaData PSLong15_red = FILLRGN(Long15 == 0.0, track1_Long15, track2_Long15);
            PSLong15_red.SetAttrs("Brush#70800000");



            //PS20

            FormulaData track1_Long20 = IF(Long20 == 1.0, band4, band5);
            // The PS20 strip spans band4 (70) to band5 (60).
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long20 = IF(Long20 == 1.0, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");


            FormulaData PSLong20_green = FILLRGN(Long20 == 1.0, track1_Long20, track2_Long20);
            PSLong20_green.SetAttrs("Brush#70008000");

            FormulaData PSLong20_red = FILLRGN(Long20 == 0.0, track1_Long20, track2_Long20);
            PSLong20_red.SetAttrs("Brush#70800000");




            //PS25

            FormulaData track1_Long25 = IF(Long25 == 1.0, band5, band6);
            // The PS25 strip spans band5 (60) to band6 (50).
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");


            FormulaData track2_Long25 = IF(Long25 == 1.0, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");



            FormulaData PSLong25_green = FILLRGN(Long25 == 1.0, track1_Long25, track2_Long25);
            PSLong25_green.SetAttrs("Brush#70008000");


            FormulaData PSLong25_red = FILLRGN(Long25 == 0.0, track1_Long25, track2_Long25);
            PSLong25_red.SetAttrs("Brush#70800000");


            //PS30

            FormulaData track1_Long30 = IF(Long30 == 1.0, band6, band7);
            // The PS30 strip spans band6 (50) to band7 (40).
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");



            FormulaData track2_Long30 = IF(Long30 == 1.0, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");



            FormulaData PSLong30_green = FILLRGN(Long30 == 1.0, track1_Long30, track2_Long30);
            PSLong30_green.SetAttrs("Brush#70008000");


            FormulaData PSLong30_red = FILLRGN(Long30 == 0.0, track1_Long30, track2_Long30);
            PSLong30_red.SetAttrs("Brush#70800000");


            //PS35

            FormulaData track1_Long35 = IF(Long35 == 1.0, band7, band8);
            // The PS35 strip spans band7 (40) to band8 (30).
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long35 = IF(Long35 == 1.0, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");


            FormulaData PSLong35_green = FILLRGN(Long35 == 1.0, track1_Long35, track2_Long35);
            PSLong35_green.SetAttrs("Brush#70008000");


            FormulaData PSLong35_red = FILLRGN(Long35 == 0.0, track1_Long35, track2_Long35);
            PSLong35_red.SetAttrs("Brush#70800000");



            //PS40

            FormulaData track1_Long40 = IF(Long40 == 1.0, band8, band9);
            // The PS40 strip spans band8 (30) to band9 (20).
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");


            FormulaData track2_Long40 = IF(Long40 == 1.0, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");



            FormulaData PSLong40_green = FILLRGN(Long40 == 1.0, track1_Long40, track2_Long40);
            PSLong40_green.SetAttrs("Brush#70008000");


            FormulaData PSLong40_red = FILLRGN(Long40 == 0.0, track1_Long40, track2_Long40);
            PSLong40_red.SetAttrs("Brush#70800000");




            // PS45

            FormulaData track1_Long45 = IF(Long45 == 1.0, band9, band10);
            // The PS45 strip spans band9 (20) to band10 (10).
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");


            FormulaData track2_Long45 = IF(Long45 == 1.0, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");



            FormulaData PSLong45_green = FILLRGN(Long45 == 1.0, track1_Long45, track2_Long45);
            PSLong45_green.SetAttrs("Brush#70008000");

            FormulaData PSLong45_red = FILLRGN(Long45 == 0.0, track1_Long45, track2_Long45);
            PSLong45_red.SetAttrs("Brush#70800000");




            //  PS50

            FormulaData track1_Long50 = IF(Long50 == 1.0, band10, band11);
            // The PS50 strip spans band10 (10) to band11 (0), the bottom of the stack.
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long50 = IF(Long50 == 1.0, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");

            // The fill pair follows the same green/red rule as the other strips, driven by Long50.
            FormulaData PSLong50_green = FILLRGN(Long50 == 1.0, track1_Long50, track2_Long50);
            PSLong50_green.SetAttrs("Brush#70008000");


            FormulaData PSLong50_red = FILLRGN(Long50 == 0.0, track1_Long50, track2_Long50);
            PSLong50_red.SetAttrs("Brush#70800000");



            // '''PSAll'''

            SETTEXTVISIBLE(track1_Long5, false);
            // Text display is turned off for all twenty track series. They exist to carry strip
            // edges, not values to label.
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


            // The PS50 tracks are the last pair to have their text hidden.
            SETTEXTVISIBLE(track1_Long50, false);
            SETTEXTVISIBLE(track2_Long50, false);



            // Output order is Total, then TotalA, then for each lookback from 4 to 40 its two
            // tracks followed by its green and red fills. The band series are not listed; their
            // values reach the output only through the tracks.
            return new FormulaPackage(new FormulaData[] {
             total,
             totalAvg,
              track1_Long5,
              track2_Long5,
            PSLong5_green,
            PSLong5_red,

        track1_Long10,
             track2_Long10,
        PSLong10_green,
        PSLong10_red,


        track1_Long15,
              track2_Long15,
         PSLong15_green,
         PSLong15_red,

        track1_Long20,
            track2_Long20,
            PSLong20_green,
         PSLong20_red,


        track1_Long25,
            track2_Long25,

            PSLong25_green,
         PSLong25_red,
         track1_Long30,

            track2_Long30,


            PSLong30_green,

            PSLong30_red,


        track1_Long35,
            track2_Long35,
            PSLong35_green,


            PSLong35_red,



        track1_Long40,
            track2_Long40,


            PSLong40_green,

            PSLong40_red,



        track1_Long45,

            track2_Long45,

            PSLong45_green,

            PSLong45_red,


        track1_Long50,

            track2_Long50,
            PSLong50_green,

            PSLong50_red


            },"");

        }





        /// <summary>
        /// Long Name: Description of study.
        /// </summary>
        public override string LongName
        {
            // Returns "Bands" as the study's long name, separate from the class name.
            get { return "Bands"; }
        }



        /// <summary>
        /// Description: Description of functions.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

    }
}
