/*
 * Scores the trend in the same way as the 13-to-130 version but over ten short windows, 3 to 30
 * bars in steps of 3. For each length n, the HHV and LLV of the current window are set against
 * those of the window n bars earlier, and each signed ratio is reduced to a 0/1 flag. Ten times
 * the count of flags gives a score from 0 to 100. Event fires when that score crosses above the
 * fixed level 50, not above its moving average.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_3_Thru_30_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_3_Thru_30_XA50() { }
        /// <summary>
        /// Builds every series from the provider passed in and returns a package containing only
        /// Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because the base-class calls below take no provider
            // argument of their own.
            base.DataProvider = DP;

            // For n = 3, bp5 is the current HHV of H less the LLV of L taken three bars back, and
            // sp5 is the HHV taken three bars back less the current LLV.
            FormulaData day1 = HHV(H, 3) - REF(LLV(L, 3), 3); day1.Name = "bp5";
            FormulaData day2 = REF(HHV(H, 3), 3) - LLV(L, 3); day2.Name = "sp5";
            // The numerator reduces to (current HHV + LLV) minus (earlier HHV + LLV), scaled by
            // the mean of bp5 and sp5. For example, bp5 = 6 and sp5 = 10 give -4 / 8 * 100 = -50,
            // so A5 becomes 0.
            FormulaData bandcalc5 = (day1 - day2) / (0.5 * (day1 + day2)) * 100; bandcalc5.Name = "ttf5";
            
            // The same pattern repeats for n = 6, 9 and on up to 30; the 30-bar pair reaches back
            // 60 bars.
            FormulaData day3 = HHV(H, 6) - REF(LLV(L, 6), 6); day3.Name = "bp10";
            FormulaData day4 = REF(HHV(H, 6), 6) - LLV(L, 6); day4.Name = "sp10";
            FormulaData bandcalc10 = (day3 - day4) / (0.5 * (day3 + day4)) * 100; bandcalc10.Name = "ttf10";
            
            FormulaData day5 = HHV(H, 9) - REF(LLV(L, 9), 9); day5.Name = "bp15";
            FormulaData day6 = REF(HHV(H, 9), 9) - LLV(L, 9); day6.Name = "sp15";
            FormulaData bandcalc15 = (day5 - day6) / (0.5 * (day5 + day6)) * 100; bandcalc15.Name = "ttf15";
            
            FormulaData day7 = HHV(H, 12) - REF(LLV(L, 12), 12); day7.Name = "bp20";
            FormulaData day8 = REF(HHV(H, 12), 12) - LLV(L, 12); day8.Name = "sp20";
            FormulaData bandcalc20 = (day7 - day8) / (0.5 * (day7 + day8)) * 100; bandcalc20.Name = "ttf20";
            
            FormulaData day9 = HHV(H, 15) - REF(LLV(L, 15), 15); day9.Name = "bp25";
            FormulaData day10 = REF(HHV(H, 15), 15) - LLV(L, 15); day10.Name = "sp25";
            FormulaData bandcalc25 = (day9 - day10) / (0.5 * (day9 + day10)) * 100; bandcalc25.Name = "ttf25";
            
            FormulaData day11 = HHV(H, 18) - REF(LLV(L, 18), 18); day11.Name = "bp30";
            FormulaData day12 = REF(HHV(H, 18), 18) - LLV(L, 18); day12.Name = "sp30";
            FormulaData bandcalc30 = (day11 - day12) / (0.5 * (day11 + day12)) * 100; bandcalc30.Name = "ttf30";
           
            FormulaData day13 = HHV(H, 21) - REF(LLV(L, 21), 21); day13.Name = "bp35";
            FormulaData day14 = REF(HHV(H, 21), 21) - LLV(L, 21); day14.Name = "sp35";
            FormulaData bandcalc35 = (day13 - day14) / (0.5 * (day13 + day14)) * 100;bandcalc35.Name = "ttf35";
           
            FormulaData day15 = HHV(H, 24) - REF(LLV(L, 24), 24); day15.Name = "bp40";
            FormulaData day16 = REF(HHV(H, 24), 24) - LLV(L, 24); day16.Name = "sp40";
            FormulaData bandcalc40 = (day15 - day16) / (0.5 * (day15 + day16)) * 100; bandcalc40.Name = "ttf40";
           
            FormulaData day17 = HHV(H, 27) - REF(LLV(L, 27), 27); day17.Name = "bp45";
            FormulaData day18 = REF(HHV(H, 27), 27) - LLV(L, 27); day18.Name = "sp45";
            FormulaData bandcalc45 = (day17 - day18) / (0.5 * (day17 + day18)) * 100;bandcalc45.Name = "ttf45";
          
            FormulaData day19 = HHV(H, 30) - REF(LLV(L, 30), 30); day19.Name = "bp50";
            FormulaData day20 = REF(HHV(H, 30), 30) - LLV(L, 30); day20.Name = "sp50";
            FormulaData bandcalc50 = (day19 - day20) / (0.5 * (day19 + day20)) * 100; bandcalc50.Name = "ttf50";

            // Each flag is 1 for a ratio of zero or above, so a ratio of exactly 0 counts as up.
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
            // The score moves in steps of 10 from 0 to 100; five flags set to 1 give exactly 50.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)  * 10; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
            FormulaData totala = MA(total, 3); totala.Name = "TotalA"; totala.SetAttrs("Width2,ColorRed");
            // The score is compared with the constant 50. A score of 40 on one bar followed by 60
            // on the next is a cross above.
            FormulaData Event = CROSSABOVE(total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            // Only Event is placed in the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The display name matches the name given to the returned series.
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
