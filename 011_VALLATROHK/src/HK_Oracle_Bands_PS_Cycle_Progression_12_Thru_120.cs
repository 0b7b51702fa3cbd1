/*
 * For ten look-back windows from 12 to 120 bars, in steps of 12, the study counts how often C rose
 * versus fell against the bar before and holds a long or short state for each window. The ten 0/1
 * states are added and scaled into a 0–100 score, Total, which also gets a 3-bar average. Each
 * window is drawn as a horizontal strip 10 units tall, stacked from the 12-bar window at the top
 * to the 120-bar window at the bottom. Each strip is filled with one of two brushes according to
 * its state. Every value is a series built in one pass inside Run and returned in a
 * FormulaPackage.
 */
using VALLATRO.HK;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run is the only computing member. LongName and Description supply the study's display text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_12_Thru_120 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_12_Thru_120() { }
        /// <summary>
        /// Builds every series from top to bottom. Each variable uses only the ones declared above
        /// it, so a block that is moved must stay below everything it reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, so the series functions below work against the
            // provider passed to this call.
            DataProvider = DP;

            // 12-bar window. IF(C > REF(C, 1), 1, 0) marks each bar whose C is above its value one
            // bar earlier, and SUM over 12 counts those up-bars. The second sum counts down-bars
            // the same way. B5 is true when down-bars outnumber up-bars. Flat bars count on
            // neither side, so 5 up, 5 down and 2 flat makes both B5 and A5 false.
            var B5 = SUM(IF(C > REF(C, 1), 1, 0), 12) < SUM(IF(C < REF(C, 1), 1, 0), 12); B5.Name = "B5";
            // Mirror test of B5: for example, 7 up-bars and 4 down-bars in the last 12 make A5
            // true. A strict inequality separates the two, so A5 and B5 are never true on the same
            // bar.
            var A5 = SUM(IF(C > REF(C, 1), 1, 0), 12) > SUM(IF(C < REF(C, 1), 1, 0), 12); A5.Name = "A5";
            // Long5 is true when A5 fired more recently than B5. The state therefore latches: it
            // holds through tied bars where neither fires and flips only when B5 next fires. For
            // example, A5 three bars ago and B5 eight bars ago gives 3 < 8, so Long5 is true.
            var Long5 = (BARSSINCE(A5) < BARSSINCE(B5)); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Opposite comparison. A5 and B5 never fire on the same bar, so once both have fired
            // their bar counts differ and exactly one of Long5 and Short5 holds.
            var Short5 = (BARSSINCE(A5) > BARSSINCE(B5)); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // The same four series repeat for 24, 36 and so on up to 120 bars. The number at the
            // end of each name is not the window length: suffix 10 uses 24 bars and suffix 50 uses
            // 120.
            var B10 = SUM(IF(C > REF(C, 1), 1, 0), 24) < SUM(IF(C < REF(C, 1), 1, 0), 24); B10.Name = "B10";
            var A10 = SUM(IF(C > REF(C, 1), 1, 0), 24) > SUM(IF(C < REF(C, 1), 1, 0), 24); A10.Name = "A10";
            var Long10 = (BARSSINCE(A10) < BARSSINCE(B10)); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            var Short10 = (BARSSINCE(A10) > BARSSINCE(B10)); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            var B15 = SUM(IF(C > REF(C, 1), 1, 0), 36) < SUM(IF(C < REF(C, 1), 1, 0), 36); B15.Name = "B15";
            var A15 = SUM(IF(C > REF(C, 1), 1, 0), 36) > SUM(IF(C < REF(C, 1), 1, 0), 36); A15.Name = "A15";
            var Long15 = (BARSSINCE(A15) < BARSSINCE(B15)); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            var Short15 = (BARSSINCE(A15) > BARSSINCE(B15)); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            var B20 = SUM(IF(C > REF(C, 1), 1, 0), 48) < SUM(IF(C < REF(C, 1), 1, 0), 48); B20.Name = "B20";
            var A20 = SUM(IF(C > REF(C, 1), 1, 0), 48) > SUM(IF(C < REF(C, 1), 1, 0), 48); A20.Name = "A20";
            var Long20 = (BARSSINCE(A20) < BARSSINCE(B20)); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            var Short20 = (BARSSINCE(A20) > BARSSINCE(B20)); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            var B25 = SUM(IF(C > REF(C, 1), 1, 0), 60) < SUM(IF(C < REF(C, 1), 1, 0), 60); B25.Name = "B25";
            var A25 = SUM(IF(C > REF(C, 1), 1, 0), 60) > SUM(IF(C < REF(C, 1), 1, 0), 60); A25.Name = "A25";
            var Long25 = (BARSSINCE(A25) < BARSSINCE(B25)); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            var Short25 = (BARSSINCE(A25) > BARSSINCE(B25)); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            var B30 = SUM(IF(C > REF(C, 1), 1, 0), 72) < SUM(IF(C < REF(C, 1), 1, 0), 72); B30.Name = "B30";
            var A30 = SUM(IF(C > REF(C, 1), 1, 0), 72) > SUM(IF(C < REF(C, 1), 1, 0), 72); A30.Name = "A30";
            var Long30 = (BARSSINCE(A30) < BARSSINCE(B30)); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            var Short30 = (BARSSINCE(A30) > BARSSINCE(B30)); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            var B35 = SUM(IF(C > REF(C, 1), 1, 0), 84) < SUM(IF(C < REF(C, 1), 1, 0), 84); B35.Name = "B35";
            var A35 = SUM(IF(C > REF(C, 1), 1, 0), 84) > SUM(IF(C < REF(C, 1), 1, 0), 84); A35.Name = "A35";
            var Long35 = (BARSSINCE(A35) < BARSSINCE(B35)); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            var Short35 = (BARSSINCE(A35) > BARSSINCE(B35)); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            var B40 = SUM(IF(C > REF(C, 1), 1, 0), 96) < SUM(IF(C < REF(C, 1), 1, 0), 96); B40.Name = "B40";
            var A40 = SUM(IF(C > REF(C, 1), 1, 0), 96) > SUM(IF(C < REF(C, 1), 1, 0), 96); A40.Name = "A40";
            var Long40 = (BARSSINCE(A40) < BARSSINCE(B40)); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            var Short40 = (BARSSINCE(A40) > BARSSINCE(B40)); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            var B45 = SUM(IF(C > REF(C, 1), 1, 0), 108) < SUM(IF(C < REF(C, 1), 1, 0), 108); B45.Name = "B45";
            var A45 = SUM(IF(C > REF(C, 1), 1, 0), 108) > SUM(IF(C < REF(C, 1), 1, 0), 108); A45.Name = "A45";
            var Long45 = (BARSSINCE(A45) < BARSSINCE(B45)); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            var Short45 = (BARSSINCE(A45) > BARSSINCE(B45)); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            // The 120-bar window is the last of the ten, and its state drives the bottom strip.
            var B50 = SUM(IF(C > REF(C, 1), 1, 0), 120) < SUM(IF(C < REF(C, 1), 1, 0), 120); B50.Name = "B50";
            var A50 = SUM(IF(C > REF(C, 1), 1, 0), 120) > SUM(IF(C < REF(C, 1), 1, 0), 120); A50.Name = "A50";
            var Long50 = (BARSSINCE(A50) < BARSSINCE(B50)); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            var Short50 = (BARSSINCE(A50) > BARSSINCE(B50)); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Adds the ten Long flags and multiplies by 10, giving the share of windows that are
            // currently long, out of 100. Seven long windows give 70, all ten give 100 and none
            // give 0.
            var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, drawn in red beside it. For example, scores of
            // 70, 80 and 100 average to about 83.3.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Scale constants: the range from 0 to 110 split into 11 strips gives a BandWidth of
            // 10. With highest at 110, the top strip's upper edge sits at 100, which matches
            // Total's maximum.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the one before, so bandK = 110 − 10K: band1 is
            // 100, band2 is 90, and band11 is 0. Changing width, lowest or highest moves all
            // eleven levels together.
            var band1 = highest - BandWidth; band1.Name = "band1";  band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // The strip for the 12-bar window spans band1 to band2, from 100 down to 90. The two
            // tracks swap edges when Long5 changes, so the strip itself never moves; only which
            // track forms its upper edge changes.
            var track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            var track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // Fills between the two tracks on bars where Long5 is 1 with the first brush.
            // FillShort5 fills the same strip on bars where Long5 is 0 with the second brush. The
            // two conditions are complementary, so each bar of the strip gets one of the two
            // fills.
            var FillLong5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); FillLong5.SetAttrs("Brush#70008000");
            var FillShort5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); FillShort5.SetAttrs("Brush#70800000");

            // Each later window takes the next strip down: 24 bars at 90–80, 36 bars at 80–70, and
            // so on. Changing the band pair in a block changes where that window stacks on the
            // chart.
            var track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            var track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            var FillLong10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); FillLong10.SetAttrs("Brush#70008000");
            var FillShort10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); FillShort10.SetAttrs("Brush#70800000");

            var track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            var track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            var FillLong15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); FillLong15.SetAttrs("Brush#70008000");
            var FillShort15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); FillShort15.SetAttrs("Brush#70800000");

            var track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            var track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            var FillLong20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); FillLong20.SetAttrs("Brush#70008000");
            var FillShort20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); FillShort20.SetAttrs("Brush#70800000");

            var track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            var track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            var FillLong25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); FillLong25.SetAttrs("Brush#70008000");
            var FillShort25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); FillShort25.SetAttrs("Brush#70800000");

            var track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            var track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            var FillLong30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); FillLong30.SetAttrs("Brush#70008000");
            var FillShort30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); FillShort30.SetAttrs("Brush#70800000");

            var track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            var track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            var FillLong35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); FillLong35.SetAttrs("Brush#70008000");
            var FillShort35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); FillShort35.SetAttrs("Brush#70800000");

            var track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            var track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            var FillLong40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); FillLong40.SetAttrs("Brush#70008000");
            var FillShort40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); FillShort40.SetAttrs("Brush#70800000");

            var track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            var track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            var FillLong45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); FillLong45.SetAttrs("Brush#70008000");
            var FillShort45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); FillShort45.SetAttrs("Brush#70800000");

            // The 120-bar window takes the lowest strip, band10 to band11 (10 down to 0). This is
            // the only block that uses band11.
            var track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            var track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            var FillLong50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); FillLong50.SetAttrs("Brush#70008000");
            var FillShort50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); FillShort50.SetAttrs("Brush#70800000");

            // Turns off text display for all twenty track lines that form the strip edges. Total
            // and TotalA are not among these calls.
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
   

            // Only the series in this array are returned. They are the score, its average, and
            // then four series per window (two tracks, two fills) in strip order from top to
            // bottom. The A, B, Long, Short and band series serve here only as inputs to these.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, FillLong5, FillShort5, 
                                                          track1_Long10, track2_Long10, FillLong10, FillShort10,
                                                          track1_Long15, track2_Long15, FillLong15, FillShort15,
                                                          track1_Long20, track2_Long20, FillLong20, FillShort20,
                                                          track1_Long25, track2_Long25, FillLong25, FillShort25,
                                                          track1_Long30, track2_Long30, FillLong30, FillShort30,
                                                          track1_Long35, track2_Long35, FillLong35, FillShort35,
                                                          track1_Long40, track2_Long40, FillLong40, FillShort40,
                                                          track1_Long45, track2_Long45, FillLong45, FillShort45,
                                                          track1_Long50, track2_Long50, FillLong50, FillShort50
            }, "");
        }
     

        /// <summary>
        /// Display name of the study; the description is left empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }

}
