/*
 * Scores how many of ten lookback windows show a close that has broken out above its recent low by
 * twice the 10-bar ATR, and draws that score as a 0–100 line over a ladder of colored strips. Run
 * builds a 0/1 flag per bar for windows of 8 to 80 bars, in steps of 8. The flags are summed and
 * scaled by 10 into Total, which is then smoothed into TotalA. Each flag also picks the fill of
 * its own 10-unit strip on a fixed 0–110 scale. All of this happens in one pass through Run, which
 * sets its data provider before touching any series.
 */
using JalveVel.Edge.Scripting; 
using JalveVel.Edge; 
using JalveVel.Edge.Scripting.DataProvider; 

namespace VALLATRO.HK 
{ 
    /// <summary>
    /// Groups this formula under the LANDERA category in the formula list.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")] 
    public class HK_Oracle_Bands_Close_Breakout_8 : FormulaBase 
    { 
        public HK_Oracle_Bands_Close_Breakout_8() { } 
 
        /// <summary>
        /// Builds every series from the bars reachable through DP and returns only the ones meant
        /// for display; each call recomputes everything from scratch.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) 
        { 
            // The price series and functions used below (C, L, H, LLV, HHV, ATR) read bars through
            // DataProvider, so this assignment has to come before them.
            DataProvider = DP; 
 
            // A5 is 1 on bars whose close exceeds the lowest low of the last 8 bars plus two
            // 10-bar ATRs. For example, a lowest low of 100 and an ATR of 1.5 give a threshold of
            // 103, so a close of 104 sets the flag and 102 leaves it 0.
            var A5 = (C > LLV(L, 8) + 2*ATR(10)); 
            A5.Name = "A5"; 
            // B5 is the mirror test on the same 8 bars: the close must sit below the highest high
            // minus two ATRs.
            var B5 = (C < HHV(H, 8) - 2*ATR(10)); 
            B5.Name = "B5"; 
            // AB5 is 1 when the up test fired more recently than the down test. If A5 last held 2
            // bars ago and B5 held 5 bars ago, 2 < 5 gives 1. On a bar where both fire, the counts
            // tie and AB5 is 0.
            var AB5 = IF((BARSSINCE(A5) < BARSSINCE(B5)), 1, 0); 
            AB5.Name = "AB5"; 
            AB5.SetAttrs("Colorstick"); 
            // Each later block repeats the 8-bar pattern with a window 8 bars longer, while the
            // ATR period stays at 10. The suffixes 10, 15, …, 50 map to window lengths 16, 24, …,
            // 80, that is, the suffix times 1.6.
            var A10 = (C > LLV(L, 16) + 2*ATR(10)); 
            A10.Name = "A10"; 
            var B10 = (C < HHV(H, 16) - 2*ATR(10)); 
            B10.Name = "B10"; 
            var AB10 = IF((BARSSINCE(A10) < BARSSINCE(B10)), 1, 0); 
            AB10.Name = "AB10"; 
            AB10.SetAttrs("Colorstick"); 
            var A15 = (C > LLV(L, 24) + 2*ATR(10)); 
            A15.Name = "A15"; 
            var B15 = (C < HHV(H, 24) - 2*ATR(10)); 
            B15.Name = "B15"; 
            var AB15 = IF((BARSSINCE(A15) < BARSSINCE(B15)), 1, 0); 
            AB15.Name = "AB15"; 
            AB15.SetAttrs("Colorstick"); 
            var A20 = (C > LLV(L, 32) + 2*ATR(10)); 
            A20.Name = "A20"; 
            var B20 = (C < HHV(H, 32) - 2*ATR(10)); 
            B20.Name = "B20"; 
            var AB20 = IF((BARSSINCE(A20) < BARSSINCE(B20)), 1, 0); 
            AB20.Name = "AB20"; 
            AB20.SetAttrs("Colorstick"); 
            var A25 = (C > LLV(L, 40) + 2*ATR(10)); 
            A25.Name = "A25"; 
            var B25 = (C < HHV(H, 40) - 2*ATR(10)); 
            B25.Name = "B25"; 
            var AB25 = IF((BARSSINCE(A25) < BARSSINCE(B25)), 1, 0); 
            AB25.Name = "AB25"; 
            AB25.SetAttrs("Colorstick"); 
            var A30 = (C > LLV(L, 48) + 2*ATR(10)); 
            A30.Name = "A30"; 
            var B30 = (C < HHV(H, 48) - 2*ATR(10)); 
            B30.Name = "B30"; 
            var AB30 = IF((BARSSINCE(A30) < BARSSINCE(B30)), 1, 0); 
            AB30.Name = "AB30"; 
            AB30.SetAttrs("Colorstick"); 
            var A35 = (C > LLV(L, 56) + 2*ATR(10)); 
            A35.Name = "A35"; 
            var B35 = (C < HHV(H, 56) - 2*ATR(10)); 
            B35.Name = "B35"; 
            var AB35 = IF((BARSSINCE(A35) < BARSSINCE(B35)), 1, 0); 
            AB35.Name = "AB35"; 
            AB35.SetAttrs("Colorstick"); 
            var A40 = (C > LLV(L, 64) + 2*ATR(10)); 
            A40.Name = "A40"; 
            var B40 = (C < HHV(H, 64) - 2*ATR(10)); 
            B40.Name = "B40"; 
            var AB40 = IF((BARSSINCE(A40) < BARSSINCE(B40)), 1, 0); 
            AB40.Name = "AB40"; 
            AB40.SetAttrs("Colorstick"); 
            var A45 = (C > LLV(L, 72) + 2*ATR(10)); 
            A45.Name = "A45"; 
            var B45 = (C < HHV(H, 72) - 2*ATR(10)); 
            B45.Name = "B45"; 
            var AB45 = IF((BARSSINCE(A45) < BARSSINCE(B45)), 1, 0); 
            AB45.Name = "AB45"; 
            AB45.SetAttrs("Colorstick"); 
            // A50 uses the longest window, 80 bars, so it needs the longest run of history behind
            // each bar.
            var A50 = (C > LLV(L, 80) + 2*ATR(10)); 
            A50.Name = "A50"; 
            var B50 = (C < HHV(H, 80) - 2*ATR(10)); 
            B50.Name = "B50"; 
            var AB50 = IF((BARSSINCE(A50) < BARSSINCE(B50)), 1, 0); 
            AB50.Name = "AB50"; 
            AB50.SetAttrs("Colorstick"); 
            // width, lowest and highest fix a vertical scale from 0 to 110 split into 11 steps, so
            // BandWidth below works out to (110 - 0) / 11 = 10.
            var width = (FormulaData)(11d); 
            width.Name = "width"; 
            var lowest = (FormulaData)(0d); 
            lowest.Name = "lowest"; 
            var highest = (FormulaData)(110d); 
            highest.Name = "highest"; 
            var BandWidth = (highest - lowest) / width; 
            BandWidth.Name = "BandWidth"; 
            // Each band sits one BandWidth below the previous one, giving band1 = 100, band2 = 90,
            // and so on down to band11 = 0. These are the strip edges used by the fills below, and
            // they share the 0–100 range of Total.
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
            // band11 reaches exactly the value of lowest, so the eleven bands cover the scale from
            // 100 down to 0 in equal steps.
            var band11 = band10 - BandWidth; 
            band11.Name = "band11"; 
            band11.SetAttrs("Width2,ColorBlack"); 
            // Adds the ten A flags, each 0 or 1, and multiplies by 10, so Total runs from 0 to 100
            // in steps of 10. For example, seven windows in breakout give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; 
            Total.Name = "Total"; 
            Total.SetAttrs("width3,ColorBlack"); 
            // TotalA is the 3-bar simple average of Total; for example, three bars of 60, 70 and
            // 80 give 70.
            var TotalA = MA(Total, 3); 
            TotalA.Name = "TotalA"; 
            TotalA.SetAttrs("Width3,ColorRed"); 
            // The longest window (A50) owns the top strip, between band1 and band2, and each
            // shorter window takes the next strip down. track1 and track2 trade edges with the
            // flag but always cover the same pair of bands, so a strip never moves.
            var track1_AR50 = IF(A50 == 1, band1, band2); 
            track1_AR50.Name = "track1_AR50"; 
            track1_AR50.SetAttrs("width2,ColorBlack"); 
            var track2_AR50 = IF(A50 == 1, band2, band1); 
            track2_AR50.Name = "track2_AR50"; 
            track2_AR50.SetAttrs("width2,ColorBlack"); 
            // Fills between the two tracks with the _up brush on bars where A50 is 1, and the next
            // statement fills the same strip with the _down brush where A50 is 0. With a 0/1 flag,
            // each bar of the strip gets one of the two fills.
            var AR50_up = FILLRGN(A50 == 1, track1_AR50, track2_AR50); 
            AR50_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR50_down = FILLRGN(A50 == 0, track1_AR50, track2_AR50); 
            AR50_down.SetAttrs("extendLR,Brush#70800000"); 
            // Same pattern as the A50 block, one strip lower: from band2 (90) down to band3 (80).
            var track1_AR45 = IF(A45 == 1, band2, band3); 
            track1_AR45.Name = "track1_AR45"; 
            track1_AR45.SetAttrs("width2,ColorBlack"); 
            var track2_AR45 = IF(A45 == 1, band3, band2); 
            track2_AR45.Name = "track2_AR45"; 
            track2_AR45.SetAttrs("width2,ColorBlack"); 
            var AR45_up = FILLRGN(A45 == 1, track1_AR45, track2_AR45); 
            AR45_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR45_down = FILLRGN(A45 == 0, track1_AR45, track2_AR45); 
            AR45_down.SetAttrs("extendLR,Brush#70800000"); 
            var track1_AR40 = IF(A40 == 1, band3, band4); 
            track1_AR40.Name = "track1_AR40"; 
            track1_AR40.SetAttrs("width2,ColorBlack"); 
            var track2_AR40 = IF(A40 == 1, band4, band3); 
            track2_AR40.Name = "track2_AR40"; 
            track2_AR40.SetAttrs("width2,ColorBlack"); 
            var AR40_up = FILLRGN(A40 == 1, track1_AR40, track2_AR40); 
            AR40_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR40_down = FILLRGN(A40 == 0, track1_AR40, track2_AR40); 
            AR40_down.SetAttrs("extendLR,Brush#70800000"); 
            var track1_AR35 = IF(A35 == 1, band4, band5); 
            track1_AR35.Name = "track1_AR35"; 
            track1_AR35.SetAttrs("width2,ColorBlack"); 
            var track2_AR35 = IF(A35 == 1, band5, band4); 
            track2_AR35.Name = "track2_AR35"; 
            track2_AR35.SetAttrs("width2,ColorBlack"); 
            var AR35_up = FILLRGN(A35 == 1, track1_AR35, track2_AR35); 
            AR35_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR35_down = FILLRGN(A35 == 0, track1_AR35, track2_AR35); 
            AR35_down.SetAttrs("extendLR,Brush#70800000"); 
            // A30, a 48-bar window, lands in the middle strip, from band5 (60) down to band6 (50).
            var track1_AR30 = IF(A30 == 1, band5, band6); 
            track1_AR30.Name = "track1_AR30"; 
            track1_AR30.SetAttrs("width2,ColorBlack"); 
            var track2_AR30 = IF(A30 == 1, band6, band5); 
            track2_AR30.Name = "track2_AR30"; 
            track2_AR30.SetAttrs("width2,ColorBlack"); 
            var AR30_up = FILLRGN(A30 == 1, track1_AR30, track2_AR30); 
            AR30_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR30_down = FILLRGN(A30 == 0, track1_AR30, track2_AR30); 
            AR30_down.SetAttrs("extendLR,Brush#70800000"); 
            var track1_AR25 = IF(A25 == 1, band6, band7); 
            track1_AR25.Name = "track1_AR25"; 
            track1_AR25.SetAttrs("width2,ColorBlack"); 
            var track2_AR25 = IF(A25 == 1, band7, band6); 
            track2_AR25.Name = "track2_AR25"; 
            track2_AR25.SetAttrs("width2,ColorBlack"); 
            var AR25_up = FILLRGN(A25 == 1, track1_AR25, track2_AR25); 
            AR25_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR25_down = FILLRGN(A25 == 0, track1_AR25, track2_AR25); 
            AR25_down.SetAttrs("extendLR,Brush#70800000"); 
            var track1_AR20 = IF(A20 == 1, band7, band8); 
            track1_AR20.Name = "track1_AR20"; 
            track1_AR20.SetAttrs("width2,ColorBlack"); 
            var track2_AR20 = IF(A20 == 1, band8, band7); 
            track2_AR20.Name = "track2_AR20"; 
            track2_AR20.SetAttrs("width2,ColorBlack"); 
            var AR20_up = FILLRGN(A20 == 1, track1_AR20, track2_AR20); 
            AR20_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR20_down = FILLRGN(A20 == 0, track1_AR20, track2_AR20); 
            AR20_down.SetAttrs("extendLR,Brush#70800000"); 
            var track1_AR15 = IF(A15 == 1, band8, band9); 
            track1_AR15.Name = "track1_AR15"; 
            track1_AR15.SetAttrs("width2,ColorBlack"); 
            var track2_AR15 = IF(A15 == 1, band9, band8); 
            track2_AR15.Name = "track2_AR15"; 
            track2_AR15.SetAttrs("width2,ColorBlack"); 
            var AR15_up = FILLRGN(A15 == 1, track1_AR15, track2_AR15); 
            AR15_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR15_down = FILLRGN(A15 == 0, track1_AR15, track2_AR15); 
            AR15_down.SetAttrs("extendLR,Brush#70800000"); 
            var track1_AR10 = IF(A10 == 1, band9, band10); 
            track1_AR10.Name = "track1_AR10"; 
            track1_AR10.SetAttrs("width2,ColorBlack"); 
            var track2_AR10 = IF(A10 == 1, band10, band9); 
            track2_AR10.Name = "track2_AR10"; 
            track2_AR10.SetAttrs("width2,ColorBlack"); 
            var AR10_up = FILLRGN(A10 == 1, track1_AR10, track2_AR10); 
            AR10_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR10_down = FILLRGN(A10 == 0, track1_AR10, track2_AR10); 
            AR10_down.SetAttrs("extendLR,Brush#70800000"); 
            // The shortest window's strip is the bottom one, from band10 (10) down to band11 (0),
            // so the order of strips from bottom to top follows window length.
            var track1_AR5 = IF(A5 == 1, band10, band11); 
            track1_AR5.Name = "track1_AR5"; 
            track1_AR5.SetAttrs("width2,ColorBlack"); 
            var track2_AR5 = IF(A5 == 1, band11, band10); 
            track2_AR5.Name = "track2_AR5"; 
            track2_AR5.SetAttrs("width2,ColorBlack"); 
            var AR5_up = FILLRGN(A5 == 1, track1_AR5, track2_AR5); 
            AR5_up.SetAttrs("extendLR,Brush#70008000"); 
            var AR5_down = FILLRGN(A5 == 0, track1_AR5, track2_AR5); 
            AR5_down.SetAttrs("extendLR,Brush#70800000"); 
            // Turns text visibility off for all twenty track series, with one call per series. The
            // fills and the two score lines are not affected by these calls.
            SETTEXTVISIBLE(track1_AR5, false); 
            SETTEXTVISIBLE(track2_AR5, false); 
            SETTEXTVISIBLE(track1_AR10, false); 
            SETTEXTVISIBLE(track2_AR10, false); 
            SETTEXTVISIBLE(track1_AR15, false); 
            SETTEXTVISIBLE(track2_AR15, false); 
            SETTEXTVISIBLE(track1_AR20, false); 
            SETTEXTVISIBLE(track2_AR20, false); 
            SETTEXTVISIBLE(track1_AR25, false); 
            SETTEXTVISIBLE(track2_AR25, false); 
            SETTEXTVISIBLE(track1_AR30, false); 
            SETTEXTVISIBLE(track2_AR30, false); 
            SETTEXTVISIBLE(track1_AR35, false); 
            SETTEXTVISIBLE(track2_AR35, false); 
            SETTEXTVISIBLE(track1_AR40, false); 
            SETTEXTVISIBLE(track2_AR40, false); 
            SETTEXTVISIBLE(track1_AR45, false); 
            SETTEXTVISIBLE(track2_AR45, false); 
            SETTEXTVISIBLE(track1_AR50, false); 
            SETTEXTVISIBLE(track2_AR50, false); 
            // Lists 42 series: Total and TotalA first, then for each window from 80 bars down to 8
            // its track1, track2, up fill and down fill. Adding a window means adding its four
            // series here as well, since only listed series are returned.
            return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,AR50_up,AR50_down,track1_AR45,track2_AR45,AR45_up,AR45_down,track1_AR40,track2_AR40,AR40_up,AR40_down,track1_AR35,track2_AR35,AR35_up,AR35_down,track1_AR30,track2_AR30,AR30_up,AR30_down,track1_AR25,track2_AR25,AR25_up,AR25_down,track1_AR20,track2_AR20,AR20_up,AR20_down,track1_AR15,track2_AR15,AR15_up,AR15_down,track1_AR10,track2_AR10,AR10_up,AR10_down,track1_AR5,track2_AR5,AR5_up,AR5_down },""); 
        } 
 
        /// <summary>
        /// Display name for the formula; it differs from the class name.
        /// </summary>
        public override string LongName 
        { 
            get { return "Bands"; } 
        } 
        /// <summary>
        /// The description text is left empty.
        /// </summary>
        public override string Description 
        { 
            get { return ""; } 
        } 
    } 
} 
