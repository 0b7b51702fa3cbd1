/*
 * Builds a chart study that checks, bar by bar, whether the close is above the average high for
 * twenty lookbacks from 3 to 60 bars in steps of 3, and draws each result as a horizontal strip.
 * Run computes the averages, turns each one into a 0/1 flag, and counts the flags into Total.
 * Fixed levels spaced 2 apart, from 40 down to -2, stack twenty-one strips: the 60-bar flag sits
 * on top, the 3-bar flag just above zero, and a bottom strip shows whether Total rose or fell
 * since the previous bar. Only the track and fill series are returned to the chart.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the category string "HK"; besides this attribute, the only metadata on
    /// the class is the LongName and Description overrides at the end.
    /// </summary>
    [UserCategoryAttribute("HK")] 
    public class HK_Oracle_Bands_20_Flip_It_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Empty constructor. The class declares no fields and all work happens in Run, so an
        /// instance carries no state of its own between calls.
        /// </summary>
        public HK_Oracle_Bands_20_Flip_It_3_Thru_60_Bands ()
        {
        }
        /// <summary>
        /// Builds every series for the given provider and returns them as one package. The steps
        /// run in a fixed order because each block reads names created above it: averages D and E,
        /// flags A from D and CLOSE, the count Total, constant band levels, per-row tracks and
        /// fills, hiding track text, then the return.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider in the inherited property before any series below is built, so
            // the HIGH, LOW and CLOSE expressions that follow are created after this call's data
            // is in place.
            DataProvider = DP;
            // Each block k (k = 1 to 20) uses a lookback of 3k bars. D is the rolling sum of HIGH
            // over that many bars divided by the same count, which is its simple average, and E is
            // the same for LOW. For k = 1, highs of 10, 12 and 11 give D1 = 33 / 3 = 11. The
            // lookback and the divisor must change together, because editing only one skews the
            // average.
            FormulaData D1 = SUM(HIGH,3) / 3 ; D1.Name = "D1";
            FormulaData E1 = SUM(LOW,3) / 3 ; E1.Name = "E1";
            ((D1 + E1) / 2) .Name = "F1";


            FormulaData D2 = SUM(HIGH,6) / 6 ; D2.Name = "D2";
            FormulaData E2 = SUM(LOW,6) / 6 ; E2.Name = "E2";
            ((D2 + E2) / 2) .Name = "F2";


            FormulaData D3 = SUM(HIGH,9) / 9 ; D3.Name = "D3";
            FormulaData E3 = SUM(LOW,9) / 9 ; E3.Name = "E3";
            ((D3 + E3) / 2) .Name = "F3";


            FormulaData D4 = SUM(HIGH,12) / 12 ; D4.Name = "D4";
            FormulaData E4 = SUM(LOW,12) / 12 ; E4.Name = "E4";
            ((D4 + E4) / 2) .Name = "F4";


            FormulaData D5 = SUM(HIGH,15) / 15 ; D5.Name = "D5";
            FormulaData E5 = SUM(LOW,15) / 15 ; E5.Name = "E5";
            ((D5 + E5) / 2) .Name = "F5";


            FormulaData D6 = SUM(HIGH,18) / 18 ; D6.Name = "D6";
            FormulaData E6 = SUM(LOW,18) / 18 ; E6.Name = "E6";
            ((D6 + E6) / 2) .Name = "F6";


            FormulaData D7 = SUM(HIGH,21) / 21 ; D7.Name = "D7";
            FormulaData E7 = SUM(LOW,21) / 21 ; E7.Name = "E7";
            ((D7 + E7) / 2) .Name = "F7";


            FormulaData D8 = SUM(HIGH,24) / 24 ; D8.Name = "D8";
            FormulaData E8 = SUM(LOW,24) / 24 ; E8.Name = "E8";
            ((D8 + E8) / 2) .Name = "F8";


            FormulaData D9 = SUM(HIGH,27) / 27 ; D9.Name = "D9";
            FormulaData E9 = SUM(LOW,27) / 27 ; E9.Name = "E9";
            ((D9 + E9) / 2) .Name = "F9";


            FormulaData D10 = SUM(HIGH,30) / 30 ; D10.Name = "D10";
            FormulaData E10 = SUM(LOW,30) / 30 ; E10.Name = "E10";
            ((D10 + E10) / 2) .Name = "F10";


            FormulaData D11 = SUM(HIGH,33) / 33 ; D11.Name = "D11";
            FormulaData E11 = SUM(LOW,33) / 33 ; E11.Name = "E11";
            ((D11 + E11) / 2) .Name = "F11";


            FormulaData D12 = SUM(HIGH,36) / 36 ; D12.Name = "D12";
            FormulaData E12 = SUM(LOW,36) / 36 ; E12.Name = "E12";
            ((D12 + E12) / 2) .Name = "F12";


            FormulaData D13 = SUM(HIGH,39) / 39 ; D13.Name = "D13";
            FormulaData E13 = SUM(LOW,39) / 39 ; E13.Name = "E13";
            ((D13 + E13) / 2) .Name = "F13";


            FormulaData D14 = SUM(HIGH,42) / 42 ; D14.Name = "D14";
            FormulaData E14 = SUM(LOW,42) / 42 ; E14.Name = "E14";
            ((D14 + E14) / 2) .Name = "F14";


            FormulaData D15 = SUM(HIGH,45) / 45 ; D15.Name = "D15";
            FormulaData E15 = SUM(LOW,45) / 45 ; E15.Name = "E15";
            ((D15 + E15) / 2) .Name = "F15";


            FormulaData D16 = SUM(HIGH,48) / 48 ; D16.Name = "D16";
            FormulaData E16 = SUM(LOW,48) / 48 ; E16.Name = "E16";
            ((D16 + E16) / 2) .Name = "F16";


            FormulaData D17 = SUM(HIGH,51) / 51 ; D17.Name = "D17";
            FormulaData E17 = SUM(LOW,51) / 51 ; E17.Name = "E17";
            ((D17 + E17) / 2) .Name = "F17";


            FormulaData D18 = SUM(HIGH,54) / 54 ; D18.Name = "D18";
            FormulaData E18 = SUM(LOW,54) / 54 ; E18.Name = "E18";
            ((D18 + E18) / 2) .Name = "F18";


            FormulaData D19 = SUM(HIGH,57) / 57 ; D19.Name = "D19";
            FormulaData E19 = SUM(LOW,57) / 57 ; E19.Name = "E19";
            ((D19 + E19) / 2) .Name = "F19";


            // The last block uses 60 bars, the longest lookback. Its flag A20 drives the top
            // strip, so the slowest average is drawn highest and the 3-bar one lowest.
            FormulaData D20 = SUM(HIGH,60) / 60 ; D20.Name = "D20";
            FormulaData E20 = SUM(LOW,60) / 60 ; E20.Name = "E20";
            ((D20 + E20) / 2) .Name = "F20";


            // Each flag is 1 on a bar where the close is strictly above that lookback's average
            // high, and 0 otherwise. With D1 = 11, a close of 11 gives A1 = 0 because the test is
            // strict, while a close of 11.5 gives A1 = 1. Flag k is always tied to lookback 3k,
            // which fixes its strip position below.
            FormulaData A1 = IF(D1 < CLOSE,1,0) ; A1.Name = "A1";
            FormulaData A2 = IF(D2 < CLOSE,1,0) ; A2.Name = "A2";
            FormulaData A3 = IF(D3 < CLOSE,1,0) ; A3.Name = "A3";
            FormulaData A4 = IF(D4 < CLOSE,1,0) ; A4.Name = "A4";
            FormulaData A5 = IF(D5 < CLOSE,1,0) ; A5.Name = "A5";
            FormulaData A6 = IF(D6 < CLOSE,1,0) ; A6.Name = "A6";
            FormulaData A7 = IF(D7 < CLOSE,1,0) ; A7.Name = "A7";
            FormulaData A8 = IF(D8 < CLOSE,1,0) ; A8.Name = "A8";
            FormulaData A9 = IF(D9 < CLOSE,1,0) ; A9.Name = "A9";
            FormulaData A10 = IF(D10 < CLOSE,1,0) ; A10.Name = "A10";
            FormulaData A11 = IF(D11 < CLOSE,1,0) ; A11.Name = "A11";
            FormulaData A12 = IF(D12 < CLOSE,1,0) ; A12.Name = "A12";
            FormulaData A13 = IF(D13 < CLOSE,1,0) ; A13.Name = "A13";
            FormulaData A14 = IF(D14 < CLOSE,1,0) ; A14.Name = "A14";
            FormulaData A15 = IF(D15 < CLOSE,1,0) ; A15.Name = "A15";
            FormulaData A16 = IF(D16 < CLOSE,1,0) ; A16.Name = "A16";
            FormulaData A17 = IF(D17 < CLOSE,1,0) ; A17.Name = "A17";
            FormulaData A18 = IF(D18 < CLOSE,1,0) ; A18.Name = "A18";
            FormulaData A19 = IF(D19 < CLOSE,1,0) ; A19.Name = "A19";
            FormulaData A20 = IF(D20 < CLOSE,1,0) ; A20.Name = "A20";


            // Total counts how many of the twenty flags are 1, so it ranges from 0 to 20 on every
            // bar. If the close is above the 3-, 6-, 9- and 12-bar averages but below the rest, A1
            // to A4 are 1 and Total is 4. The bottom strip compares this value with its value on
            // the previous bar.
            FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20 ; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA =MA(Total,5) ; TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // The three constants are assigned to FormulaData series so they can be mixed with
            // other series in the arithmetic below. Together they lay out the strip grid: the span
            // from lowest 0 to highest 42, divided by width 21, gives the spacing.
            FormulaData width = 21 ; width.Name = "width";
            FormulaData lowest = 0 ; lowest.Name = "lowest";
            FormulaData highest = 42 ; highest.Name = "highest";
            // BandWidth = (42 - 0) / 21 = 2. Changing width, lowest or highest moves every strip
            // at once, and width must stay nonzero. Because each band below is written out by
            // hand, a different width does not add or remove bands; the 21 strips always use these
            // 22 levels.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Levels step down by BandWidth from the top, so band k = 42 - 2k: band1 = 40, band2 =
            // 38, and so on. The value of highest itself, 42, is never used as an edge, so the top
            // strip runs from 38 to 40.
            FormulaData band1 = highest - BandWidth ; band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth ; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth ; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth ; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth ; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth ; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth ; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth ; band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth ; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth ; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth ; band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth ; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth ; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth ; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth ; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth ; band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth ; band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth ; band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth ; band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth ; band20.Name = "band20";
            // band21 = 42 - 42 = 0, which equals lowest. band22 = -2 sits one step below it and is
            // used only by the bottom strip for Total.
            FormulaData band21 = band20 - BandWidth ; band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth ; band22.Name = "band22";

            // This is the strip for A20, the 60-bar flag, between band1 (40) and band2 (38). When
            // A20 is 1, track1 is 40 and track2 is 38; when it is 0 the two swap. The pair
            // therefore always spans the same strip, and only which track holds the top edge
            // follows the flag.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
            // The two fills take opposite conditions, A20 == 1 and A20 == 0, over the same pair of
            // tracks, so on any bar exactly one condition is true. Each fill carries its own brush
            // string.
            FormulaData fillAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); fillAR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR20a = FILLRGN(A20 == 0, track1_AR20, track2_AR20); fillAR20a.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each lower row repeats the same four-series pattern one BandWidth further down. Flag
            // A(k) uses band(21 - k) and band(22 - k), so A19 sits between 38 and 36 and A18
            // between 36 and 34.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData fillAR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); fillAR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR19a = FILLRGN(A19 == 0, track1_AR19, track2_AR19); fillAR19a.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData fillAR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); fillAR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR18a = FILLRGN(A18 == 0, track1_AR18, track2_AR18); fillAR18a.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData fillAR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); fillAR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR17a = FILLRGN(A17 == 0, track1_AR17, track2_AR17); fillAR17a.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData fillAR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); fillAR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR16a = FILLRGN(A16 == 0, track1_AR16, track2_AR16); fillAR16a.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); fillAR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR15a = FILLRGN(A15 == 0, track1_AR15, track2_AR15); fillAR15a.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData fillAR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); fillAR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR14a = FILLRGN(A14 == 0, track1_AR14, track2_AR14); fillAR14a.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData fillAR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); fillAR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR13a = FILLRGN(A13 == 0, track1_AR13, track2_AR13); fillAR13a.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData fillAR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); fillAR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR12a = FILLRGN(A12 == 0, track1_AR12, track2_AR12); fillAR12a.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData fillAR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); fillAR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fillAR11a = FILLRGN(A11 == 0, track1_AR11, track2_AR11); fillAR11a.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
            // From A10 down to A1, the rows for lookbacks of 30 bars and shorter, the fills switch
            // to a second pair of brush strings; rows A20 to A11 share the first pair. Changing
            // the brushes for one group means editing all ten rows in it.
            FormulaData fillAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); fillAR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR10a = FILLRGN(A10 == 0, track1_AR10, track2_AR10); fillAR10a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData fillAR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); fillAR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR9a = FILLRGN(A9 == 0, track1_AR9, track2_AR9); fillAR9a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData fillAR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); fillAR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR8a = FILLRGN(A8 == 0, track1_AR8, track2_AR8); fillAR8a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData fillAR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); fillAR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR7a = FILLRGN(A7 == 0, track1_AR7, track2_AR7); fillAR7a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData fillAR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); fillAR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR6a = FILLRGN(A6 == 0, track1_AR6, track2_AR6); fillAR6a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); fillAR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR5a = FILLRGN(A5 == 0, track1_AR5, track2_AR5); fillAR5a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData fillAR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); fillAR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR4a = FILLRGN(A4 == 0, track1_AR4, track2_AR4); fillAR4a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData fillAR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); fillAR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR3a = FILLRGN(A3 == 0, track1_AR3, track2_AR3); fillAR3a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData fillAR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); fillAR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR2a = FILLRGN(A2 == 0, track1_AR2, track2_AR2); fillAR2a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The 3-bar flag A1 fills the lowest flag strip, from band20 (2) to band21 (0),
            // directly above the Total strip.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData fillAR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); fillAR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fillAR1a = FILLRGN(A1 == 0, track1_AR1, track2_AR1); fillAR1a.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip, from band21 (0) to band22 (-2), is driven by the change in Total
            // rather than by a single flag. REF(Total, 1) is compared as Total one bar back. If
            // Total goes from 4 to 4, or from 4 to 6, the condition is true; if it goes from 4 to
            // 3, it is false. An unchanged count therefore falls on the true side.
            FormulaData track1_AR0 = IF(Total >= REF(Total,1), band21, band22); track1_AR0.Name = "track1_AR0";track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total,1), band22, band21); track2_AR0.Name = "track2_AR0";track2_AR0.SetAttrs("width2,ColorBlack");
            // Total >= previous and Total < previous are complements, so this fill and the next
            // split every bar between their two brushes, just as the flag rows do with == 1 and ==
            // 0.
            FormulaData fillAR0 = FILLRGN(Total >= REF(Total,1), track1_AR0, track2_AR0); fillAR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData fillAR0a = FILLRGN(Total < REF(Total,1), track1_AR0, track2_AR0); fillAR0a.SetAttrs("ExtendLR,Brush#FF800000");


            // Text is switched off for both tracks of every row, 42 track series in all, grouped
            // here as odd rows, then even rows, then row 0. A new row needs its own pair of calls
            // here as well as its entries in the returned array.
            SETTEXTVISIBLE(track1_AR1,false);
            SETTEXTVISIBLE(track2_AR1,false);

            SETTEXTVISIBLE(track1_AR3,false);
            SETTEXTVISIBLE(track2_AR3,false);

            SETTEXTVISIBLE(track1_AR5,false);
            SETTEXTVISIBLE(track2_AR5,false);

            SETTEXTVISIBLE(track1_AR7,false);
            SETTEXTVISIBLE(track2_AR7,false);

            SETTEXTVISIBLE(track1_AR9,false);
            SETTEXTVISIBLE(track2_AR9,false);

            SETTEXTVISIBLE(track1_AR11,false);
            SETTEXTVISIBLE(track2_AR11,false);

            SETTEXTVISIBLE(track1_AR13,false);
            SETTEXTVISIBLE(track2_AR13,false);

            SETTEXTVISIBLE(track1_AR15,false);
            SETTEXTVISIBLE(track2_AR15,false);

            SETTEXTVISIBLE(track1_AR17,false);
            SETTEXTVISIBLE(track2_AR17,false);

            SETTEXTVISIBLE(track1_AR19,false);
            SETTEXTVISIBLE(track2_AR19,false);


            SETTEXTVISIBLE(track1_AR2,false);
            SETTEXTVISIBLE(track2_AR2,false);

            SETTEXTVISIBLE(track1_AR4,false);
            SETTEXTVISIBLE(track2_AR4,false);

            SETTEXTVISIBLE(track1_AR6,false);
            SETTEXTVISIBLE(track2_AR6,false);

            SETTEXTVISIBLE(track1_AR8,false);
            SETTEXTVISIBLE(track2_AR8,false);

            SETTEXTVISIBLE(track1_AR10,false);
            SETTEXTVISIBLE(track2_AR10,false);

            SETTEXTVISIBLE(track1_AR12,false);
            SETTEXTVISIBLE(track2_AR12,false);

            SETTEXTVISIBLE(track1_AR14,false);
            SETTEXTVISIBLE(track2_AR14,false);

            SETTEXTVISIBLE(track1_AR16,false);
            SETTEXTVISIBLE(track2_AR16,false);

            SETTEXTVISIBLE(track1_AR18,false);
            SETTEXTVISIBLE(track2_AR18,false);

            SETTEXTVISIBLE(track1_AR20,false);
            SETTEXTVISIBLE(track2_AR20,false);


            // Row 0, the Total strip, has its two tracks hidden the same way as the flag rows.
            SETTEXTVISIBLE(track1_AR0,false);
            SETTEXTVISIBLE(track2_AR0,false);

            // Returns 84 series, four per row in the order track1, track2, fill, second fill, with
            // rows running from AR20 at the top down to AR0. The averages, flags and band levels
            // reach the chart only through these tracks and fills. The second argument is an empty
            // string.
            return new FormulaPackage(new FormulaData[] {

                track1_AR20,track2_AR20,fillAR20,fillAR20a, track1_AR19,track2_AR19,fillAR19,fillAR19a,
                track1_AR18,track2_AR18,fillAR18,fillAR18a, track1_AR17,track2_AR17,fillAR17,fillAR17a,
                track1_AR16,track2_AR16,fillAR16,fillAR16a, track1_AR15,track2_AR15,fillAR15,fillAR15a,
                track1_AR14,track2_AR14,fillAR14,fillAR14a, track1_AR13,track2_AR13,fillAR13,fillAR13a,
                track1_AR12,track2_AR12,fillAR12,fillAR12a, track1_AR11,track2_AR11,fillAR11,fillAR11a,
                track1_AR10,track2_AR10,fillAR10,fillAR10a, track1_AR9,track2_AR9,fillAR9,fillAR9a,
                track1_AR8,track2_AR8,fillAR8,fillAR8a, track1_AR7,track2_AR7,fillAR7,fillAR7a,
                track1_AR6,track2_AR6,fillAR6,fillAR6a, track1_AR5,track2_AR5,fillAR5,fillAR5a,
                track1_AR4,track2_AR4,fillAR4,fillAR4a, track1_AR3,track2_AR3,fillAR3,fillAR3a,
                track1_AR2,track2_AR2,fillAR2,fillAR2a, track1_AR1,track2_AR1,fillAR1,fillAR1a,
                track1_AR0,track2_AR0,fillAR0,fillAR0a,
            }, "");
        }

        /// <summary>
        /// LongName returns "Bands", a shorter label than the class name, and Description below
        /// returns an empty string.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";

    }
}
