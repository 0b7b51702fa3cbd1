/*
 * Scores price trend over ten HULLMA lengths, 5 through 50 in steps of 5, and draws the result
 * both as a summed line and as a stack of colored lanes. For each length, Run compares HULLMA(C,
 * n) with REF of itself at 1, which gives a rising flag (A) and a falling flag (B). BARSSINCE on
 * those two flags then decides whether the Long state holds for that length. The ten Long states
 * are summed into Total, which is smoothed into TotalA, and each state also drives a pair of track
 * lines and two FILLRGN fills in its own lane of a fixed 0 to 110 scale. All work happens inside
 * the one call to Run, in the order written, because every series is built from series declared
 * above it.
 */
using JalveVel.Edge;

using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge.Scripting;



namespace VALLATRO.HK

{
    /// <summary>
    /// The formula has no fields and an empty constructor, so every value it shows comes from the
    /// single call to Run, which reads only the provider passed to it.
    /// </summary>
    [UserCategory("HK")]



    public class HK_Oracle_Bands_PS_Hull_MA_5_Thru_50 : FormulaBase

    {

        public HK_Oracle_Bands_PS_Hull_MA_5_Thru_50()

        {

        }



        public override FormulaPackage Run(IDataProvider DP)

        {

            // Stores the provider on the inherited DataProvider before any series below is formed
            // from C.
            DataProvider = DP;



            // A5 holds where HULLMA(C, 5) is above REF of the same series at 1, and B5 holds where
            // it is below. When the two are equal, neither flag holds. The same three steps repeat
            // below for each length up to 50, with only the number changed.
            FormulaData A5 = HULLMA(C, 5) > REF(HULLMA(C, 5), 1);

            A5.Name = "A5";

            FormulaData B5 = HULLMA(C, 5) < REF(HULLMA(C, 5), 1);

            B5.Name = "B5";

            // Long5 holds when the A5 count from BARSSINCE is smaller than the B5 count, meaning
            // the rise is the more recent event. Short5 is the mirror test. When the two counts
            // are equal, both Long5 and Short5 are false, so a bar can be in neither state.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);

            Long5.Name = "Long5";

            Long5.SetAttrs("ColorGreen");

            // Short5 is named and colored but is not part of the returned package or of Total.
            // Only the Long series feed the sum and the lanes.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);

            Short5.Name = "Short5";

            Short5.SetAttrs("ColorRed");



            // Length 10 follows the same A, B, Long, Short pattern as length 5. Its Long10 later
            // drives the second lane from the top.
            FormulaData A10 = HULLMA(C, 10) > REF(HULLMA(C, 10), 1);

            A10.Name = "A10";

            FormulaData B10 = HULLMA(C, 10) < REF(HULLMA(C, 10), 1);

            B10.Name = "B10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);

            Long10.Name = "Long10";

            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);

            Short10.Name = "Short10";

            Short10.SetAttrs("ColorRed");



            FormulaData A15 = HULLMA(C, 15) > REF(HULLMA(C, 15), 1);

            A15.Name = "A15";

            FormulaData B15 = HULLMA(C, 15) < REF(HULLMA(C, 15), 1);

            B15.Name = "B15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);

            Long15.Name = "Long15";

            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);

            Short15.Name = "Short15";

            Short15.SetAttrs("ColorRed");



            FormulaData A20 = HULLMA(C, 20) > REF(HULLMA(C, 20), 1);

            A20.Name = "A20";

            FormulaData B20 = HULLMA(C, 20) < REF(HULLMA(C, 20), 1);

            B20.Name = "B20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);

            Long20.Name = "Long20";

            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);

            Short20.Name = "Short20";

            Short20.SetAttrs("ColorRed");



            FormulaData A25 = HULLMA(C, 25) > REF(HULLMA(C, 25), 1);

            A25.Name = "A25";

            FormulaData B25 = HULLMA(C, 25) < REF(HULLMA(C, 25), 1);

            B25.Name = "B25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);

            Long25.Name = "Long25";

            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);

            Short25.Name = "Short25";

            Short25.SetAttrs("ColorRed");



            // Length 30 uses the same pattern. Long30 drives the sixth lane, between band6 and
            // band7.
            FormulaData A30 = HULLMA(C, 30) > REF(HULLMA(C, 30), 1);

            A30.Name = "A30";

            FormulaData B30 = HULLMA(C, 30) < REF(HULLMA(C, 30), 1);

            B30.Name = "B30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);

            Long30.Name = "Long30";

            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);

            Short30.Name = "Short30";

            Short30.SetAttrs("ColorRed");



            FormulaData A35 = HULLMA(C, 35) > REF(HULLMA(C, 35), 1);

            A35.Name = "A35";

            FormulaData B35 = HULLMA(C, 35) < REF(HULLMA(C, 35), 1);

            B35.Name = "B35";

            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);

            Long35.Name = "Long35";

            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);

            Short35.Name = "Short35";

            Short35.SetAttrs("ColorRed");



            FormulaData A40 = HULLMA(C, 40) > REF(HULLMA(C, 40), 1);

            A40.Name = "A40";

            FormulaData B40 = HULLMA(C, 40) < REF(HULLMA(C, 40), 1);

            B40.Name = "B40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);

            Long40.Name = "Long40";

            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);

            Short40.Name = "Short40";

            Short40.SetAttrs("ColorRed");



            FormulaData A45 = HULLMA(C, 45) > REF(HULLMA(C, 45), 1);

            A45.Name = "A45";

            FormulaData B45 = HULLMA(C, 45) < REF(HULLMA(C, 45), 1);

            B45.Name = "B45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);

            Long45.Name = "Long45";

            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);

            Short45.Name = "Short45";

            Short45.SetAttrs("ColorRed");



            // Length 50 is the longest HULLMA and the last block. Long50 drives the bottom lane,
            // between band10 and band11.
            FormulaData A50 = HULLMA(C, 50) > REF(HULLMA(C, 50), 1);

            A50.Name = "A50";

            FormulaData B50 = HULLMA(C, 50) < REF(HULLMA(C, 50), 1);

            B50.Name = "B50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);

            Long50.Name = "Long50";

            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);

            Short50.Name = "Short50";

            Short50.SetAttrs("ColorRed");



            // The sum treats each Long series as 1 or 0, as the ==1 and ==0 tests below also do.
            // Ten series times 10 keeps Total between 0 and 100. For example, if seven lengths are
            // in the Long state, Total is 7 * 10 = 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;

            Total.Name = "Total";

            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is MA of Total with 3, drawn in red at width 2 against the black Total. Both
            // share Total's 0 to 100 range.
            FormulaData TotalA = MA(Total, 3);

            TotalA.Name = "TotalA";

            TotalA.SetAttrs("Width2,ColorRed");



            // width, lowest and highest set the fixed lane scale. Changing any one of them moves
            // all eleven band levels, because every band is derived from BandWidth.
            FormulaData width = 11;

            width.Name = "width";

            FormulaData lowest = 0;

            lowest.Name = "lowest";

            FormulaData highest = 110;

            highest.Name = "highest";

            // With these constants, BandWidth is (110 - 0) / 11 = 10. That is the height of one
            // lane.
            FormulaData BandWidth = (highest - lowest) / width;

            BandWidth.Name = "BandWidth";

            // Each band steps down one BandWidth from the one above it. band1 is 110 - 10 = 100,
            // band2 is 90, and so on down to band11.
            FormulaData band1 = highest - BandWidth;

            band1.Name = "band1";

            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;

            band2.Name = "band2";

            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;

            band3.Name = "band3";

            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;

            band4.Name = "band4";

            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;

            band5.Name = "band5";

            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth;

            band6.Name = "band6";

            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;

            band7.Name = "band7";

            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth;

            band8.Name = "band8";

            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - BandWidth;

            band9.Name = "band9";

            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;

            band10.Name = "band10";

            band10.SetAttrs("Width2,ColorBlack");

            // band11 works out to 10 - 10 = 0, which equals lowest. The eleven bands therefore
            // mark ten lanes of height 10 from 100 down to 0. The band lines are not in the
            // returned package and reach the chart only through the track series.
            FormulaData band11 = band10 - BandWidth;

            band11.Name = "band11";

            band11.SetAttrs("Width2,ColorBlack");



            // The Long5 lane sits between band1 (100) and band2 (90). When Long5 is 1, track1
            // takes the upper band and track2 the lower. Otherwise the two swap, so the pair
            // always spans the same 10-unit strip.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);

            track1_Long5.Name = "track1_Long5";

            track1_Long5.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);

            track2_Long5.Name = "track2_Long5";

            track2_Long5.SetAttrs(" width2,ColorBlack");

            // The green fill is drawn only on bars where Long5 == 1, between the two tracks of
            // this lane.
            FormulaData FILLRGN_Green_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);

            FILLRGN_Green_Long5.SetAttrs("Brush#70008000");

            // The red fill covers every bar where Long5 == 0. That includes bars where Short5
            // holds and also the tie bars where neither state holds. As a result, each bar of the
            // lane is filled either green or red.
            FormulaData FILLRGN_Red_Long5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);

            FILLRGN_Red_Long5.SetAttrs("Brush#70800000");



            // The Long10 lane moves down one step, to band2 (90) and band3 (80), with the same
            // swap and fill rules as the Long5 lane.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);

            track1_Long10.Name = "track1_Long10";

            track1_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);

            track2_Long10.Name = "track2_Long10";

            track2_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData FILLRGN_Green_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);

            FILLRGN_Green_Long10.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_Red_Long10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);

            FILLRGN_Red_Long10.SetAttrs("Brush#70800000");



            // The Long15 lane uses band3 and band4, which span 80 to 70.
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);

            track1_Long15.Name = "track1_Long15";

            track1_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);

            track2_Long15.Name = "track2_Long15";

            track2_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData FILLRGN_Green_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);

            FILLRGN_Green_Long15.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_Red_Long15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);

            FILLRGN_Red_Long15.SetAttrs("Brush#70800000");



            // The Long20 lane uses band4 and band5, which span 70 to 60.
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);

            track1_Long20.Name = "track1_Long20";

            track1_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);

            track2_Long20.Name = "track2_Long20";

            track2_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData FILLRGN_Green_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);

            FILLRGN_Green_Long20.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_Red_Long20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);

            FILLRGN_Red_Long20.SetAttrs("Brush#70800000");



            // The Long25 lane uses band5 and band6, which span 60 to 50.
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);

            track1_Long25.Name = "track1_Long25";

            track1_Long25.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);

            track2_Long25.Name = "track2_Long25";

            track2_Long25.SetAttrs(" width2,ColorBlack");

            FormulaData FILLRGN_Green_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);

            FILLRGN_Green_Long25.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_Red_Long25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);

            FILLRGN_Red_Long25.SetAttrs("Brush#70800000");



            // The Long30 lane uses band6 and band7, which span 50 to 40.
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);

            track1_Long30.Name = "track1_Long30";

            track1_Long30.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);

            track2_Long30.Name = "track2_Long30";

            track2_Long30.SetAttrs(" width2,ColorBlack");

            FormulaData FILLRGN_Green_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);

            FILLRGN_Green_Long30.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_Red_Long30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);

            FILLRGN_Red_Long30.SetAttrs("Brush#70800000");



            // The Long35 lane uses band7 and band8, which span 40 to 30.
            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);

            track1_Long35.Name = "track1_Long35";

            track1_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);

            track2_Long35.Name = "track2_Long35";

            track2_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData FILLRGN_Green_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);

            FILLRGN_Green_Long35.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_Red_Long35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);

            FILLRGN_Red_Long35.SetAttrs("Brush#70800000");



            // The Long40 lane uses band8 and band9, which span 30 to 20.
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);

            track1_Long40.Name = "track1_Long40";

            track1_Long40.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);

            track2_Long40.Name = "track2_Long40";

            track2_Long40.SetAttrs(" width2,ColorBlack");

            FormulaData FILLRGN_Green_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);

            FILLRGN_Green_Long40.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_Red_Long40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);

            FILLRGN_Red_Long40.SetAttrs("Brush#70800000");



            // The Long45 lane uses band9 and band10, which span 20 to 10.
            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);

            track1_Long45.Name = "track1_Long45";

            track1_Long45.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);

            track2_Long45.Name = "track2_Long45";

            track2_Long45.SetAttrs(" width2,ColorBlack");

            FormulaData FILLRGN_Green_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);

            FILLRGN_Green_Long45.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_Red_Long45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);

            FILLRGN_Red_Long45.SetAttrs("Brush#70800000");



            // The Long50 lane is the bottom one, using band10 (10) and band11 (0). Lane order on
            // the scale follows HULLMA length, with the shortest length at the top.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);

            track1_Long50.Name = "track1_Long50";

            track1_Long50.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);

            track2_Long50.Name = "track2_Long50";

            track2_Long50.SetAttrs(" width2,ColorBlack");

            FormulaData FILLRGN_Green_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);

            FILLRGN_Green_Long50.SetAttrs("Brush#70008000");

            FormulaData FILLRGN_Red_Long50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);

            FILLRGN_Red_Long50.SetAttrs("Brush#70800000");

            //End HK: FILLRGN band Fill Code



            //NOTE: NO PLOT STATEMENT ALLOWED IN THIS FML SCRIPT



            //The following sets the track lines to NOT show the price labels

            SETTEXTVISIBLE(track1_Long5, false);

            // Each lane has two track series, and each gets its own SETTEXTVISIBLE call. Any lane
            // added later needs both calls to match.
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



            // These two calls cover the last lane, Long50. All twenty track series are now set.
            SETTEXTVISIBLE(track1_Long50, false);

            SETTEXTVISIBLE(track2_Long50, false);



            // The package holds 42 series: Total and TotalA first, then for each length its two
            // tracks and its green and red fills, in the same top-to-bottom lane order. The A, B,
            // Short and band series are computed in Run but are not listed here.
            return new FormulaPackage(new FormulaData[] { Total, TotalA,

                track1_Long5, track2_Long5, FILLRGN_Green_Long5, FILLRGN_Red_Long5,

                track1_Long10, track2_Long10, FILLRGN_Green_Long10, FILLRGN_Red_Long10,

                track1_Long15, track2_Long15, FILLRGN_Green_Long15, FILLRGN_Red_Long15,

                track1_Long20, track2_Long20, FILLRGN_Green_Long20, FILLRGN_Red_Long20,

                track1_Long25, track2_Long25, FILLRGN_Green_Long25, FILLRGN_Red_Long25,

                track1_Long30, track2_Long30, FILLRGN_Green_Long30, FILLRGN_Red_Long30,

                track1_Long35, track2_Long35, FILLRGN_Green_Long35, FILLRGN_Red_Long35,

                track1_Long40, track2_Long40, FILLRGN_Green_Long40, FILLRGN_Red_Long40,

                track1_Long45, track2_Long45, FILLRGN_Green_Long45, FILLRGN_Red_Long45,

                track1_Long50, track2_Long50, FILLRGN_Green_Long50, FILLRGN_Red_Long50 }, "");

        }



        /// <summary>
        /// LongName reports "Bands" as this formula's long name.
        /// </summary>
        public override string LongName

        {

            get

            {

                return "Bands";

            }

        }



        public override string Description

        {

            get

            {

                return "";

            }

        }

    }



}
