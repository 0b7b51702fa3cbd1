/*
 * Computes a trend breadth score from bar highs and lows over ten lookbacks and draws one
 * two-colored strip per lookback. Run first binds the data provider. For windows of 3, 6, … 30
 * bars it builds a buy pressure and a sell pressure series and turns their difference into a
 * percentage. Each percentage becomes a 1/0 flag by its sign. The flags are summed into a 0–100
 * score with a short moving average. Each flag also sets the order of two fixed band levels, so
 * fill regions paint up or down strips stacked from the longest window at the top to the shortest
 * at the bottom.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_3_thru_30 : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_3_thru_30()
        { }

        /// <summary>
        /// Builds every series on each call and holds no state between calls, apart from the
        /// DataProvider assignment. All outputs reach the caller only through the returned package.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is built, so that the inherited H and L series and functions
            // such as HHV, LLV and REF below work on the provider passed to this call.
            DataProvider = DP;

            // Buy pressure: the highest high of the last 3 bars minus the lowest low of the 3 bars
            // that end 3 bars back, since REF shifts a series into the past. Example: HHV(H,3)=105
            // and REF(LLV(L,3),3)=95 give bp5=10.
            FormulaData bp5 = HHV(H, 3) - REF(LLV(L, 3), 3); bp5.Name = "bp5";
            // Sell pressure mirrors it: the highest high of the 3 bars ending 3 bars back minus
            // the lowest low of the last 3 bars. Example: 102 − 98 gives sp5=4.
            FormulaData sp5 = REF(HHV(H, 3), 3) - LLV(L, 3); sp5.Name = "sp5";
            // Difference of the two pressures as a percentage of their mean. With bp5=10 and
            // sp5=4: (10−4)/(0.5·14)·100 ≈ 85.7. When both pressures are positive the result lies
            // between −200 and 200. Only its sign is used later.
            FormulaData ttf5 = ((bp5 - sp5) / (0.5 * (bp5 + sp5))) * 100.0; ttf5.Name = "ttf5";

            // Same three steps with a 6-bar window. Each following block raises the window by 3,
            // up to 30 bars in the last block. The suffix on each name is not the window length.
            FormulaData bp10 = HHV(H, 6) - REF(LLV(L, 6), 6); bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 6), 6) - LLV(L, 6); sp10.Name = "sp10";
            FormulaData ttf10 = ((bp10 - sp10) / (0.5 * (bp10 + sp10))) * 100.0; ttf10.Name = "ttf10";

            FormulaData bp15 = HHV(H, 9) - REF(LLV(L, 9), 9); bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 9), 9) - LLV(L, 9); sp15.Name = "sp15";
            FormulaData ttf15 = ((bp15 - sp15) / (0.5 * (bp15 + sp15))) * 100.0; ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 12) - REF(LLV(L, 12), 12); bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 12), 12) - LLV(L, 12); sp20.Name = "sp20";
            FormulaData ttf20 = ((bp20 - sp20) / (0.5 * (bp20 + sp20))) * 100.0; ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 15) - REF(LLV(L, 15), 15); bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 15), 15) - LLV(L, 15); sp25.Name = "sp25";
            FormulaData ttf25 = ((bp25 - sp25) / (0.5 * (bp25 + sp25))) * 100.0; ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 18) - REF(LLV(L, 18), 18); bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 18), 18) - LLV(L, 18); sp30.Name = "sp30";
            FormulaData ttf30 = ((bp30 - sp30) / (0.5 * (bp30 + sp30))) * 100.0; ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 21) - REF(LLV(L, 21), 21); bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 21), 21) - LLV(L, 21); sp35.Name = "sp35";
            FormulaData ttf35 = ((bp35 - sp35) / (0.5 * (bp35 + sp35))) * 100.0; ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 24) - REF(LLV(L, 24), 24); bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 24), 24) - LLV(L, 24); sp40.Name = "sp40";
            FormulaData ttf40 = ((bp40 - sp40) / (0.5 * (bp40 + sp40))) * 100.0; ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 27) - REF(LLV(L, 27), 27); bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 27), 27) - LLV(L, 27); sp45.Name = "sp45";
            FormulaData ttf45 = ((bp45 - sp45) / (0.5 * (bp45 + sp45))) * 100.0; ttf45.Name = "ttf45";

            // Longest window: REF(LLV(L,30),30) covers the 30 bars that end 30 bars back, so this
            // block looks about 60 bars into the past.
            FormulaData bp50 = HHV(H, 30) - REF(LLV(L, 30), 30); bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 30), 30) - LLV(L, 30); sp50.Name = "sp50";
            FormulaData ttf50 = ((bp50 - sp50) / (0.5 * (bp50 + sp50))) * 100.0; ttf50.Name = "ttf50";

            // Fixed layout constants. (110 − 0) / 11 gives a BandWidth of 10.
            FormulaData width = 11.0; width.Name = "width";
            FormulaData lowest = 0.0; lowest.Name = "lowest";
            FormulaData highest = 110.0; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // The bands step down by BandWidth from 100 (band1) to 0 (band11). The eleven levels
            // bound ten strips of 10 each, one per lookback, which matches the 0–100 range of
            // Total.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Flag is 1 when the percentage is zero or positive and 0 when it is negative, so a
            // flat reading counts as up.
            FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";

            // Number of up flags times 10, so the score runs from 0 to 100 in steps of 10.
            // Example: seven windows up and three down give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar simple average of Total that smooths single-bar jumps. Example: scores of
            // 70, 80 and 90 average to 80.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Top strip, between band1 (100) and band2 (90), for the 30-bar window. The two tracks
            // trade levels with the flag, so track1 is above track2 on up bars and below it on
            // down bars. The strip between them covers the same 90–100 area in both cases.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Fill between the tracks only on bars where the 30-bar flag is up. The companion fill
            // below covers the flag-down bars with a different brush, so every bar of this strip
            // gets exactly one of the two fills.
            FormulaData fill_track1_track2_AR50_up = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fill_track1_track2_AR50_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR50_dn = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fill_track1_track2_AR50_dn.SetAttrs("Brush#70800000");


            // Next strip down, 80–90, driven by the 27-bar window. Each later block moves one band
            // lower and uses the next shorter window, with the same track swap and up/down fill
            // pair.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData fill_track1_track2_AR45_up = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fill_track1_track2_AR45_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR45_dn = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fill_track1_track2_AR45_dn.SetAttrs("Brush#70800000");


            // Strip 70–80 for the 24-bar window.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData fill_track1_track2_AR40_up = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fill_track1_track2_AR40_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR40_dn = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fill_track1_track2_AR40_dn.SetAttrs("Brush#70800000");


            // Strip 60–70 for the 21-bar window.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData fill_track1_track2_AR35_up = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fill_track1_track2_AR35_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR35_dn = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fill_track1_track2_AR35_dn.SetAttrs("Brush#70800000");


            // Strip 50–60 for the 18-bar window.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData fill_track1_track2_AR30_up = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fill_track1_track2_AR30_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR30_dn = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fill_track1_track2_AR30_dn.SetAttrs("Brush#70800000");


            // Strip 40–50 for the 15-bar window.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData fill_track1_track2_AR25_up = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fill_track1_track2_AR25_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR25_dn = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fill_track1_track2_AR25_dn.SetAttrs("Brush#70800000");


            // Strip 30–40 for the 12-bar window.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData fill_track1_track2_AR20_up = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fill_track1_track2_AR20_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR20_dn = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fill_track1_track2_AR20_dn.SetAttrs("Brush#70800000");


            // Strip 20–30 for the 9-bar window.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData fill_track1_track2_AR15_up = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fill_track1_track2_AR15_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR15_dn = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fill_track1_track2_AR15_dn.SetAttrs("Brush#70800000");



            // Strip 10–20 for the 6-bar window.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData fill_track1_track2_AR10_up = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fill_track1_track2_AR10_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR10_dn = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fill_track1_track2_AR10_dn.SetAttrs("Brush#70800000");


            // Bottom strip, between band10 (10) and band11 (0), for the 3-bar window. This
            // completes the stack, so the shortest window always sits lowest.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData fill_track1_track2_AR5_up = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fill_track1_track2_AR5_up.SetAttrs("Brush#70008000");

            FormulaData fill_track1_track2_AR5_dn = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fill_track1_track2_AR5_dn.SetAttrs("Brush#70800000");

            // Turns off text display for all twenty track series, one pair per strip. Total and
            // TotalA are not included in these calls.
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


            // The array order fixes the output index of each series. Total is 0 and TotalA is 1.
            // Then come four entries per window, from 30 bars down to 3: track1, track2, up fill
            // and down fill, at indices 2–41, 42 entries in all. Any code that reads these outputs
            // by position depends on this order. The band, pressure and percentage series are not
            // in the package.
            return new FormulaPackage(new FormulaData[]
            {
                Total,                  // 0
                TotalA,                 // 1
                track1_AR50,            // 2
                track2_AR50,            // 3
                fill_track1_track2_AR50_up, //4
                fill_track1_track2_AR50_dn, //5
                track1_AR45,            // 6
                track2_AR45,            // 7
                fill_track1_track2_AR45_up,     // 8
                fill_track1_track2_AR45_dn,     // 9
                track1_AR40,            // 10
                track2_AR40,            // 11
                fill_track1_track2_AR40_up,     // 12
                fill_track1_track2_AR40_dn,     // 13
                track1_AR35,            // 14
                track2_AR35,            // 15
                fill_track1_track2_AR35_up,     // 16
                fill_track1_track2_AR35_dn,     // 17
                track1_AR30,            // 18
                track2_AR30,            // 19
                fill_track1_track2_AR30_up,     // 20
                fill_track1_track2_AR30_dn,     // 21
                track1_AR25,            // 22
                track2_AR25,            // 23
                fill_track1_track2_AR25_up,     // 24
                fill_track1_track2_AR25_dn,     // 25
                track1_AR20,            // 26
                track2_AR20,            // 27
                fill_track1_track2_AR20_up,     // 28
                fill_track1_track2_AR20_dn,     // 29
                track1_AR15,            // 30
                track2_AR15,            // 31
                fill_track1_track2_AR15_up,     // 32
                fill_track1_track2_AR15_dn,     // 33
                track1_AR10,            // 34
                track2_AR10,            // 35
                fill_track1_track2_AR10_up,     // 36
                fill_track1_track2_AR10_dn,     // 37
                track1_AR5,                     // 38
                track2_AR5,                     // 39
                fill_track1_track2_AR5_up,      // 40
                fill_track1_track2_AR5_dn,      // 41
            }, "");

        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Description text, returned as an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

    }
}
