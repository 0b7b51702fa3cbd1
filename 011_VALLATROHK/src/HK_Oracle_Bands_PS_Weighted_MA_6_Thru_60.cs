/*
 * Builds a chart indicator that counts how many of ten weighted moving averages of the close are
 * in a rising state, and draws each one's state as its own horizontal strip. For each period from
 * 6 to 60 in steps of 6, a 0/1 flag is set when the average's most recent up-tick is newer than
 * its most recent down-tick. Run adds the ten flags and multiplies by 10 to get Total (0 to 100),
 * plus a 3-bar smoothed copy. It then maps each flag onto a 10-unit strip between fixed levels 100
 * and 0, filled with one brush when the flag is 1 and another when it is 0. Every series is built
 * in a single call to Run and returned in a fixed order.
 */
using System.Collections.Generic;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_6_Thru_60: FormulaBase
    {
        /// <summary>
        /// Nothing to initialise here: every series is created fresh inside each call to Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Weighted_MA_6_Thru_60()
        {
        }

        /// <summary>
        /// This method is called during automation and convert mode. This is
        /// where your custom code goes.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the supplied provider on the base class before any expression below refers to
            // C, the close series. Each expression after this is built from the provider set here.
            DataProvider = DP;
            #region Define your formula below
            // Place Expression Definitions Here
            FormulaData A5 = WEIGHTEDMA(C, 6) > REF(WEIGHTEDMA(C, 6), 1); A5.Name = "A5";
            // B5 is 1 on a bar where the 6-period weighted average is below its value one bar
            // earlier, and A5 is 1 where it is above. Both use strict comparisons, so a bar whose
            // average is unchanged sets neither flag.
            FormulaData B5 = WEIGHTEDMA(C, 6) < REF(WEIGHTEDMA(C, 6), 1); B5.Name = "B5";
            // Long5 compares how long ago each kind of tick happened. For example, if the average
            // last rose 2 bars ago and last fell 5 bars ago, BARSSINCE gives 2 < 5, so Long5 is 1.
            // Flat bars count as neither rise nor fall, so a flat stretch keeps the previous
            // state.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // The mirror of Long5: it is 1 when the last fall is more recent than the last rise.
            // The bands below test Long5 == 0 for the falling case rather than reading this
            // series.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // Each later block repeats the same test with a longer period. The number in a name is
            // not the period passed: suffix 10 uses 12 and suffix 50 uses 60. Periods run 6, 12,
            // 18 and so on up to 60.
            FormulaData A10 = WEIGHTEDMA(C, 12) > REF(WEIGHTEDMA(C, 12), 1); A10.Name = "A10";
            FormulaData B10 = WEIGHTEDMA(C, 12) < REF(WEIGHTEDMA(C, 12), 1); B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            FormulaData A15 = WEIGHTEDMA(C, 18) > REF(WEIGHTEDMA(C, 18), 1); A15.Name = "A15";
            FormulaData B15 = WEIGHTEDMA(C, 18) < REF(WEIGHTEDMA(C, 18), 1); B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            FormulaData A20 = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1); A20.Name = "A20";
            FormulaData B20 = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1); B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData A25 = WEIGHTEDMA(C, 30) > REF(WEIGHTEDMA(C, 30), 1); A25.Name = "A25";
            FormulaData B25 = WEIGHTEDMA(C, 30) < REF(WEIGHTEDMA(C, 30), 1); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData A30 = WEIGHTEDMA(C, 36) > REF(WEIGHTEDMA(C, 36), 1); A30.Name = "A30";
            FormulaData B30 = WEIGHTEDMA(C, 36) < REF(WEIGHTEDMA(C, 36), 1); B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData A35 = WEIGHTEDMA(C, 42) > REF(WEIGHTEDMA(C, 42), 1); A35.Name = "A35";
            FormulaData B35 = WEIGHTEDMA(C, 42) < REF(WEIGHTEDMA(C, 42), 1); B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData A40 = WEIGHTEDMA(C, 48) > REF(WEIGHTEDMA(C, 48), 1); A40.Name = "A40";
            FormulaData B40 = WEIGHTEDMA(C, 48) < REF(WEIGHTEDMA(C, 48), 1); B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData A45 = WEIGHTEDMA(C, 54) > REF(WEIGHTEDMA(C, 54), 1); A45.Name = "A45";
            FormulaData B45 = WEIGHTEDMA(C, 54) < REF(WEIGHTEDMA(C, 54), 1); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            FormulaData A50 = WEIGHTEDMA(C, 60) > REF(WEIGHTEDMA(C, 60), 1); A50.Name = "A50";
            FormulaData B50 = WEIGHTEDMA(C, 60) < REF(WEIGHTEDMA(C, 60), 1); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            #region below is for bands

            // Each Long flag is 0 or 1, so the sum ranges from 0 to 10 and the factor of 10 scales
            // it to 0–100. For example, seven rising averages give 70. This range matches the
            // 0–110 band frame defined below.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Simple 3-bar average of Total, which smooths single-bar jumps. For example, Totals
            // of 60, 70 and 80 give 70. It shares the same 0–100 scale as Total.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The frame of fixed levels is set by these three constants. With highest 110, lowest
            // 0 and width 11, each band is 110 / 11 = 10 units high. Changing any one of them
            // moves every band line and every strip below.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band is the previous one minus BandWidth. That gives band1 = 100, band2 = 90,
            // and so on down to band11 = 0. With ten periods, the eleven levels bound exactly ten
            // strips, the 6-period one on top and the 60-period one at the bottom.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // rgn #1
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            // The two tracks for the 6-period strip sit on band1 (100) and band2 (90). When Long5
            // is 1, track1 is 100 and track2 is 90; when it is 0, the two swap. For either value
            // the pair spans the same two levels; only which track carries the upper one changes.
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // Fills between the two tracks on bars where Long5 is 1, using the first brush. The
            // next line fills the same strip on bars where Long5 is 0, using the second brush.
            // Because every bar has one flag value or the other, each bar of the strip gets
            // exactly one of the two fills.
            FormulaData rgn_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); rgn_Long5.SetAttrs("Brush#70008000");
            // The condition is Long5 == 0, not the Short5 series. So a bar where neither rise nor
            // fall has occurred in the lookback still gets this fill whenever Long5 is 0.
            FormulaData rgn_Short5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); (rgn_Short5).SetAttrs("Brush#70800000");
            // rgn #2
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            // Same pattern one strip down: the 12-period flag chooses the order of band2 (90) and
            // band3 (80). Each later block shifts down by one band, so strip k spans from 100 −
            // 10(k − 1) to 100 − 10k.
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            // The fill for the 12-period strip on bars where Long10 is 1. It uses the same brush
            // as every other rising fill, so colour alone shows which periods are up.
            FormulaData rgn_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); rgn_Long10.SetAttrs("Brush#70008000");
            FormulaData rgn_Short10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); (rgn_Short10).SetAttrs("Brush#70800000");

            // rgn #3
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData rgn_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); rgn_Long15.SetAttrs("Brush#70008000");
            FormulaData rgn_Short15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); (rgn_Short15).SetAttrs("Brush#70800000");

            //rgn #4
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData rgn_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); rgn_Long20.SetAttrs("Brush#70008000");
            FormulaData rgn_Short20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); (rgn_Short20).SetAttrs("Brush#70800000");

            //rgn #5
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            // The 30-period strip is the fifth, spanning band5 (60) to band6 (50).
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData rgn_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); rgn_Long25.SetAttrs("Brush#70008000");
            FormulaData rgn_Short25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); (rgn_Short25).SetAttrs("Brush#70800000");

            //rgn #6
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData rgn_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); rgn_Long30.SetAttrs("Brush#70008000");
            FormulaData rgn_Short30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); (rgn_Short30).SetAttrs("Brush#70800000");

            //rgn #7
            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData rgn_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); rgn_Long35.SetAttrs("Brush#70008000");
            FormulaData rgn_Short35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); (rgn_Short35).SetAttrs("Brush#70800000");

            //rgn #8
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData rgn_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); rgn_Long40.SetAttrs("Brush#70008000");
            FormulaData rgn_Short40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); (rgn_Short40).SetAttrs("Brush#70800000");

            //rgn #9
            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData rgn_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); rgn_Long45.SetAttrs("Brush#70008000");
            FormulaData rgn_Short45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); (rgn_Short45).SetAttrs("Brush#70800000");

            //rgn #10
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            // The 60-period strip is the last, spanning band10 (10) to band11 (0). It closes the
            // stack at lowest, so adding an eleventh period would also need one more band and a
            // larger width.
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData rgn_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); rgn_Long50.SetAttrs("Brush#70008000");
            FormulaData rgn_Short50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); (rgn_Short50).SetAttrs("Brush#70800000");

            // Text display is switched off for both tracks of every strip, so their per-bar values
            // are not shown as text for the indicator. The fills and the Total lines are left as
            // they are.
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

            #endregion
            // The array order fixes each series' position in the package, and the trailing index
            // comments record those positions. Total and TotalA come first, then four entries per
            // period, in order from 6 to 60: track1, track2, rising fill, falling fill. Inserting
            // or removing a series shifts every index after it.
            return new FormulaPackage(new FormulaData[] {
                Total,		// 0
                TotalA,		// 1

                track1_Long5,	// 2
                track2_Long5,   // 3
                rgn_Long5,		// 4
                rgn_Short5,		// 5

                track1_Long10,  // 6
                track2_Long10,  // 7
                rgn_Long10,		// 8
                rgn_Short10,	// 9

                track1_Long15,	// 10
                track2_Long15,  // 11
                rgn_Long15,		// 12
                rgn_Short15,	// 13

                track1_Long20,	// 14
                track2_Long20,	// 15
                rgn_Long20,		// 16
                rgn_Short20,	// 17

                track1_Long25,	// 18
                track2_Long25,	// 19
                rgn_Long25,		// 20
                rgn_Short25,	// 21

                track1_Long30,	// 22
                track2_Long30,	// 23
                rgn_Long30,		// 24
                rgn_Short30,	// 25

                track1_Long35,	// 26
                track2_Long35,	// 27
                rgn_Long35,		// 28
                rgn_Short35,	// 29

                track1_Long40,	// 30
                track2_Long40,	// 31
                rgn_Long40,		// 32
                rgn_Short40,	// 33

                track1_Long45,	// 34
                track2_Long45,	// 35
                rgn_Long45,		// 36
                rgn_Short45,	// 37

                track1_Long50,	// 38
                track2_Long50,	// 39
                rgn_Long50,		// 40
                rgn_Short50		// 41
            }, "");
        }

        /// <summary>
        /// Indicator name that is display in the Indicator List
        /// </summary>
        public override string LongName
        {
            // Returns the fixed name under which the indicator is listed. The period range is not
            // part of the name.
            get
            {
                // The same text is returned on every call, whatever the provider passed to Run
                // holds.
                return "Bands";
            }
        }

        /// <summary>
        /// Indicator name display for the user scripted indicator.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
