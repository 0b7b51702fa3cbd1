/*
 * Scores the trend over ten window lengths, 13 to 130 bars in steps of 13, and flags the bar where
 * that score crosses below its own 3-bar average. For each length n it compares the current n-bar
 * window of H and L with the window n bars earlier and turns the difference into a signed ratio.
 * It then counts how many of the ten ratios are zero or above. Ten times that count gives a score
 * from 0 to 100, which is smoothed with MA and tested with CROSSBELOW.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130_XBS() { }
        /// <summary>
        /// Builds every series from the provider passed in and returns a package holding only the
        /// Event series, so each other named series is an intermediate for that one result.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because the base-class calls below take no provider
            // argument of their own.
            base.DataProvider = DP;

            // For n = 13, bp5 is the current HHV of H less the LLV of L taken n bars back, and sp5
            // is the HHV taken n bars back less the current LLV.
            FormulaData day1 = HHV(H, 13) - REF(LLV(L, 13), 13); day1.Name = "bp5";
            FormulaData day2 = REF(HHV(H, 13), 13) - LLV(L, 13); day2.Name = "sp5";
            // bp5 minus sp5 reduces to (current HHV + current LLV) minus (earlier HHV + earlier
            // LLV), so the sign shows whether that sum rose against the earlier window. Dividing
            // by the mean of bp5 and sp5 and multiplying by 100 scales it: bp5 = 12 and sp5 = 8
            // give 4 / 10 * 100 = 40.
            FormulaData bandcalc5 = (day1 - day2) / (0.5 * (day1 + day2)) * 100; bandcalc5.Name = "ttf5";

            // The same three steps repeat for n = 26, 39 and on up to 130, with the REF shift
            // always equal to the window length. The suffixes 5 to 50 in the names do not equal n.
            FormulaData day3 = HHV(H, 26) - REF(LLV(L, 26), 26); day3.Name = "bp10";
            FormulaData day4 = REF(HHV(H, 26), 26) - LLV(L, 26); day4.Name = "sp10";
            FormulaData bandcalc10 = (day3 - day4) / (0.5 * (day3 + day4)) * 100; bandcalc10.Name = "ttf10";

            FormulaData day5 = HHV(H, 39) - REF(LLV(L, 39), 39); day5.Name = "bp15";
            FormulaData day6 = REF(HHV(H, 39), 39) - LLV(L, 39); day6.Name = "sp15";
            FormulaData bandcalc15 = (day5 - day6) / (0.5 * (day5 + day6)) * 100; bandcalc15.Name = "ttf15";

            FormulaData day7 = HHV(H, 52) - REF(LLV(L, 52), 52); day7.Name = "bp20";
            FormulaData day8 = REF(HHV(H, 52), 52) - LLV(L, 52); day8.Name = "sp20";
            FormulaData bandcalc20 = (day7 - day8) / (0.5 * (day7 + day8)) * 100; bandcalc20.Name = "ttf20";

            FormulaData day9 = HHV(H, 65) - REF(LLV(L, 65), 65); day9.Name = "bp25";
            FormulaData day10 = REF(HHV(H, 65), 65) - LLV(L, 65); day10.Name = "sp25";
            FormulaData bandcalc25 = (day9 - day10) / (0.5 * (day9 + day10)) * 100; bandcalc25.Name = "ttf25";

            FormulaData day11 = HHV(H, 78) - REF(LLV(L, 78), 78); day11.Name = "bp30";
            FormulaData day12 = REF(HHV(H, 78), 78) - LLV(L, 78); day12.Name = "sp30";
            FormulaData bandcalc30 = (day11 - day12) / (0.5 * (day11 + day12)) * 100; bandcalc30.Name = "ttf30";

            FormulaData day13 = HHV(H, 91) - REF(LLV(L, 91), 91); day13.Name = "bp35";
            FormulaData day14 = REF(HHV(H, 91), 91) - LLV(L, 91); day14.Name = "sp35";
            FormulaData bandcalc35 = (day13 - day14) / (0.5 * (day13 + day14)) * 100; bandcalc35.Name = "ttf35";

            FormulaData day15 = HHV(H, 104) - REF(LLV(L, 104), 104); day15.Name = "bp40";
            FormulaData day16 = REF(HHV(H, 104), 104) - LLV(L, 104); day16.Name = "sp40";
            FormulaData bandcalc40 = (day15 - day16) / (0.5 * (day15 + day16)) * 100; bandcalc40.Name = "ttf40";

            FormulaData day17 = HHV(H, 117) - REF(LLV(L, 117), 117); day17.Name = "bp45";
            FormulaData day18 = REF(HHV(H, 117), 117) - LLV(L, 117); day18.Name = "sp45";
            FormulaData bandcalc45 = (day17 - day18) / (0.5 * (day17 + day18)) * 100; bandcalc45.Name = "ttf45";

            // This is the longest pair: a 130-bar window shifted by 130 bars reaches back 260 bars
            // of history.
            FormulaData day19 = HHV(H, 130) - REF(LLV(L, 130), 130); day19.Name = "bp50";
            FormulaData day20 = REF(HHV(H, 130), 130) - LLV(L, 130); day20.Name = "sp50";
            FormulaData bandcalc50 = (day19 - day20) / (0.5 * (day19 + day20)) * 100; bandcalc50.Name = "ttf50";

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            FormulaData bandwidth = (highest - lowest) / width; bandwidth.Name = "BandWidth";

            FormulaData band1 = highest - bandwidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - bandwidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandwidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandwidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandwidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandwidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandwidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandwidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandwidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandwidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - bandwidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 when its ratio is zero or above and 0 when it is below, so a ratio of
            // exactly 0 counts as up.
            FormulaData A5 = IF(bandcalc5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(bandcalc10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(bandcalc15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(bandcalc20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(bandcalc25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(bandcalc30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(bandcalc35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(bandcalc40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(bandcalc45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(bandcalc50 >= 0, 1, 0); A50.Name = "A50";
            // Ten 0/1 flags summed and multiplied by 10 make Total move in steps of 10 from 0 to
            // 100; seven non-negative ratios give 70.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
            // A 3-bar MA of Total, so 70, 80 and 90 on successive bars give 80.
            FormulaData totala = MA(total, 3); totala.Name = "TotalA"; totala.SetAttrs("Width2,ColorRed");
            // Event marks the bars where Total crosses below TotalA, that is, where the score
            // falls under its recent average, for example Total dropping to 60 while TotalA is 80.
            FormulaData Event = CROSSBELOW(total, totala); Event.Name = "Event"; Event.SetAttrs("width2,ColorRed");

            // Only Event goes into the package, so Total, TotalA and the ten ratios are not
            // returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The display name matches the name given to the one returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// No description text is supplied.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
