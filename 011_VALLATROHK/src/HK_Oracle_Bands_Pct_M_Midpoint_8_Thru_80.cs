/*
 * Builds a chart indicator from ten lookback periods, 8 to 80 bars in steps of 8. For each period
 * it checks whether the close is above the midpoint of that period's high-low range. Each check
 * gives a 0-or-1 flag. The flags are summed and scaled into a 0–100 score, which is also smoothed
 * over 3 bars. Each flag also colors one horizontal strip of a fixed 0–110 grid. Run builds all
 * series in order on each call and returns them in one package, with strips running from the
 * 80-bar period at the top to the 8-bar period at the bottom.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Only Run does any computing. LongName and Description just supply the indicator's labels.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_M_Midpoint_8_Thru_80()
        { }

        /// <summary>
        /// Each FormulaData expression here is a series evaluated bar by bar. Every IF, comparison
        /// and arithmetic step gives a value per bar, not a single number.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so the C, H and L used below refer to the bars of
            // this provider.
            DataProvider = DP;
            // Places the close in the N-bar range on a scale from -100 at the lowest low to +100
            // at the highest high, with 0 at the midpoint. Example: HHV 110, LLV 90 and close 105
            // give 2*105-110-90 = 10, then 10/20 = 0.5, so the value is 50.
            var B5 = 100 * ((2 * C - HHV(H, 8) - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8))); B5.Name = "B5"; B5.SetAttrs("ColorGreen");
            // A series suffix is not its period. Each period is the suffix times 8/5: B5 uses 8
            // bars, B10 uses 16, and so on up to B50 with 80.
            var B10 = 100 * ((2 * C - HHV(H, 16) - LLV(L, 16)) / (HHV(H, 16) - LLV(L, 16))); B10.Name = "B10"; B10.SetAttrs("ColorGreen");
            var B15 = 100 * ((2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24))); B15.Name = "B15"; B15.SetAttrs("ColorGreen");
            var B20 = 100 * ((2 * C - HHV(H, 32) - LLV(L, 32)) / (HHV(H, 32) - LLV(L, 32))); B20.Name = "B20"; B20.SetAttrs("ColorGreen");
            var B25 = 100 * ((2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40))); B25.Name = "B25"; B25.SetAttrs("ColorGreen");
            var B30 = 100 * ((2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48))); B30.Name = "B30"; B30.SetAttrs("ColorGreen");
            var B35 = 100 * ((2 * C - HHV(H, 56) - LLV(L, 56)) / (HHV(H, 56) - LLV(L, 56))); B35.Name = "B35"; B35.SetAttrs("ColorGreen");
            var B40 = 100 * ((2 * C - HHV(H, 64) - LLV(L, 64)) / (HHV(H, 64) - LLV(L, 64))); B40.Name = "B40"; B40.SetAttrs("ColorGreen");
            var B45 = 100 * ((2 * C - HHV(H, 72) - LLV(L, 72)) / (HHV(H, 72) - LLV(L, 72))); B45.Name = "B45"; B45.SetAttrs("ColorGreen");
            var B50 = 100 * ((2 * C - HHV(H, 80) - LLV(L, 80)) / (HHV(H, 80) - LLV(L, 80))); B50.Name = "B50"; B50.SetAttrs("ColorGreen");

            // The flag is 1 only when the close is strictly above the range midpoint. A close
            // exactly at the midpoint gives 0, the same as a close below it.
            var A5 = IF(B5 > 0, 1, 0); A5.Name = "A5";
            var A10 = IF(B10 > 0, 1, 0); A10.Name = "A10";
            var A15 = IF(B15 > 0, 1, 0); A15.Name = "A15";
            var A20 = IF(B20 > 0, 1, 0); A20.Name = "A20";
            var A25 = IF(B25 > 0, 1, 0); A25.Name = "A25";
            var A30 = IF(B30 > 0, 1, 0); A30.Name = "A30";
            var A35 = IF(B35 > 0, 1, 0); A35.Name = "A35";
            var A40 = IF(B40 > 0, 1, 0); A40.Name = "A40";
            var A45 = IF(B45 > 0, 1, 0); A45.Name = "A45";
            var A50 = IF(B50 > 0, 1, 0); A50.Name = "A50";

            // Counts how many of the ten periods have the close above their midpoint, then
            // multiplies by 10. The score therefore moves in steps of 10 between 0 and 100.
            // Example: seven flags at 1 give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // Simple 3-bar moving average of Total. Example: scores of 60, 70 and 80 give 70.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");


            // Fixed grid settings: the range 0 to 110 is split into 11 equal strips, so BandWidth
            // works out to 10.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from the top: band1 is 100, band2 is 90, and
            // band11 is 0. Strip k lies between band k and band k+1, so the strips span 100 down
            // to 0 and Total's 0–100 range falls on the same scale.
            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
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


            // The two tracks always mark the same strip, 100 to 90 for the 80-bar flag. Only which
            // one is upper swaps with the flag: track1 is the upper edge when A50 is 1 and the
            // lower edge when it is 0.
            var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills cover the same strip under opposite conditions, A50 equal to 1 and A50
            // equal to 0. Exactly one of them applies on any bar, so the strip shows one brush
            // when the close is above the 80-bar midpoint and the other brush otherwise.
            var BAND1 = FILLRGN((A50 == 1), track1_AR50, track2_AR50); BAND1.SetAttrs("Brush#70008000");
            var BAND1_R = FILLRGN((A50 == 0), track1_AR50, track2_AR50); BAND1_R.SetAttrs("Brush#70800000");

            // Same pattern as the 80-bar strip, moved down one strip (90 to 80) and driven by the
            // 72-bar flag. Each later block repeats this, one strip lower and one period shorter.
            var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            var BAND2 = FILLRGN((A45 == 1), track1_AR45, track2_AR45); BAND2.SetAttrs("Brush#70008000");
            var BAND2_R = FILLRGN((A45 == 0), track1_AR45, track2_AR45); BAND2_R.SetAttrs("Brush#70800000");

            var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            var BAND3 = FILLRGN((A40 == 1), track1_AR40, track2_AR40); BAND3.SetAttrs("Brush#70008000");
            var BAND3_R = FILLRGN((A40 == 0), track1_AR40, track2_AR40); BAND3_R.SetAttrs("Brush#70800000");


            var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            var BAND4 = FILLRGN((A35 == 1), track1_AR35, track2_AR35); BAND4.SetAttrs("Brush#70008000");
            var BAND4_R = FILLRGN((A35 == 0), track1_AR35, track2_AR35); BAND4_R.SetAttrs("Brush#70800000");


            var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            var BAND5 = FILLRGN((A30 == 1), track1_AR30, track2_AR30); BAND5.SetAttrs("Brush#70008000");
            var BAND5_R = FILLRGN((A30 == 0), track1_AR30, track2_AR30); BAND5_R.SetAttrs("Brush#70800000");


            var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            var BAND6 = FILLRGN((A25 == 1), track1_AR25, track2_AR25); BAND6.SetAttrs("Brush#70008000");
            var BAND6_R = FILLRGN((A25 == 0), track1_AR25, track2_AR25); BAND6_R.SetAttrs("Brush#70800000");


            var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            var BAND7 = FILLRGN((A20 == 1), track1_AR20, track2_AR20); BAND7.SetAttrs("Brush#70008000");
            var BAND7_R = FILLRGN((A20 == 0), track1_AR20, track2_AR20); BAND7_R.SetAttrs("Brush#70800000");

            var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var BAND8 = FILLRGN((A15 == 1), track1_AR15, track2_AR15); BAND8.SetAttrs("Brush#70008000");
            var BAND8_R = FILLRGN((A15 == 0), track1_AR15, track2_AR15); BAND8_R.SetAttrs("Brush#70800000");


            var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            var BAND9 = FILLRGN((A10 == 1), track1_AR10, track2_AR10); BAND9.SetAttrs("Brush#70008000");
            var BAND9_R = FILLRGN((A10 == 0), track1_AR10, track2_AR10); BAND9_R.SetAttrs("Brush#70800000");


            // Bottom strip, 10 to 0, driven by the shortest period of 8 bars.
            var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var BAND10 = FILLRGN((A5 == 1), track1_AR5, track2_AR5); BAND10.SetAttrs("Brush#70008000");
            var BAND10_R = FILLRGN((A5 == 0), track1_AR5, track2_AR5); BAND10_R.SetAttrs("Brush#70800000");


            // Hides the text for all twenty track series. They are helper edges for the fills, so
            // their values would otherwise crowd the label area.
            SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

            // Output order is Total, then TotalA, then four series per strip from top to bottom:
            // the two tracks, the fill for flag 1, and the fill for flag 0. The BAND fills carry
            // no Name of their own.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, BAND1, BAND1_R, track1_AR45, track2_AR45, BAND2, BAND2_R, track1_AR40, track2_AR40, BAND3, BAND3_R, track1_AR35, track2_AR35, BAND4, BAND4_R, track1_AR30, track2_AR30, BAND5, BAND5_R, track1_AR25, track2_AR25, BAND6, BAND6_R, track1_AR20, track2_AR20, BAND7, BAND7_R, track1_AR15, track2_AR15, BAND8, BAND8_R, track1_AR10, track2_AR10, BAND9, BAND9_R, track1_AR5, track2_AR5, BAND10, BAND10_R }, "");
        }
        public override string LongName
        {
            get
            {
                // Name shown for this indicator.
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                // No description text is provided.
                return "";
            }
        }
    }
}
