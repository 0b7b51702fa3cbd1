/*
 * Builds a chart indicator of 21 stacked two-state strips from bar prices. Each bar gets a 0 to
 * 100 score from where its open and close sit within its high-low range. That score is averaged
 * over 3, 6, and so on up to 60 bars, then twice more over 2 bars, and each of the twenty results
 * becomes a 0/1 flag by testing it against 50. The flags are summed into a count, and fixed levels
 * 2 units apart place one strip per flag, with the longest average on top, plus a bottom strip
 * that shows whether the count rose or fell. Run does all of this in one pass, and the only state
 * it leaves is the data provider set on the base class before any price series is read.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System.Drawing;
namespace VALLATRO.HK
{
    /// <summary>
    /// The class overrides three FormulaBase members: Run produces the series, and LongName and
    /// Description give its text; UserCategory groups it under HK.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Pct_Buyers_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Adds nothing to the base constructor; everything is computed in Run.
        /// </summary>
        public HK_Oracle_Bands_20_Pct_Buyers_3_Thru_60_Bands()
            : base()
        {
        }
        /// <summary>
        /// Builds every series from the bars DP supplies and returns the strip lines and fills as
        /// one FormulaPackage; nothing is carried between calls except the provider assigned below.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the HIGH, LOW, OPEN and CLOSE used below are
            // taken against this provider.
            base.DataProvider = DP;
            // Per-bar score: ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100, which lies from 0 to 100
            // when open and close are inside the range. A bar with HIGH equal to LOW would divide
            // by zero, so it gets the neutral 50 instead. Example: high 10, low 0, open 2, close 8
            // gives (8+8)/10/2*100 = 80, while open 8, close 2 gives (2+2)/10/2*100 = 20. The
            // score is averaged over 3 bars, then over 2 bars twice, and A1 is 1 only when the
            // result is strictly above 50, so exactly 50 counts as 0.
            FormulaData A1 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 3)), 2)), 2)) > 50), 1, 0);
A1.Name = "A1";

            // A2 to A20 repeat A1 with only the first averaging period changed, growing by 3 per
            // flag, so Ak uses 3·k bars (A2 6, A10 30, A20 60). The two 2-bar passes and the 50
            // threshold are copied into each line, so editing one copy alone makes that flag
            // disagree with the rest.
            FormulaData A2 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 6)), 2)), 2)) > 50), 1, 0);
A2.Name = "A2";

            FormulaData A3 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 9)), 2)), 2)) > 50), 1, 0);
A3.Name = "A3";

            FormulaData A4 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 12)), 2)), 2)) > 50), 1, 0);
A4.Name = "A4";

            FormulaData A5 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 15)), 2)), 2)) > 50), 1, 0);
A5.Name = "A5";

            FormulaData A6 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 18)), 2)), 2)) > 50), 1, 0);
A6.Name = "A6";

            FormulaData A7 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 21)), 2)), 2)) > 50), 1, 0);
A7.Name = "A7";

            FormulaData A8 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 24)), 2)), 2)) > 50), 1, 0);
A8.Name = "A8";

            FormulaData A9 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 27)), 2)), 2)) > 50), 1, 0);
A9.Name = "A9";

            FormulaData A10 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 30)), 2)), 2)) > 50), 1, 0);
A10.Name = "A10";

            FormulaData A11 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 33)), 2)), 2)) > 50), 1, 0);
A11.Name = "A11";

            FormulaData A12 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 36)), 2)), 2)) > 50), 1, 0);
A12.Name = "A12";

            FormulaData A13 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 39)), 2)), 2)) > 50), 1, 0);
A13.Name = "A13";

            FormulaData A14 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 42)), 2)), 2)) > 50), 1, 0);
A14.Name = "A14";

            FormulaData A15 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 45)), 2)), 2)) > 50), 1, 0);
A15.Name = "A15";

            FormulaData A16 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 48)), 2)), 2)) > 50), 1, 0);
A16.Name = "A16";

            FormulaData A17 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 51)), 2)), 2)) > 50), 1, 0);
A17.Name = "A17";

            FormulaData A18 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 54)), 2)), 2)) > 50), 1, 0);
A18.Name = "A18";

            FormulaData A19 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 57)), 2)), 2)) > 50), 1, 0);
A19.Name = "A19";

            // A20, with the 60-bar first average, reacts slowest of the twenty and is drawn as the
            // top strip.
            FormulaData A20 = IF(((MA((MA((MA(IF(HIGH - LOW == 0, 50, (((((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2) * 100)), 60)), 2)), 2)) > 50), 1, 0);
A20.Name = "A20";

            // Total counts how many of the twenty smoothed scores are above 50 on each bar, so it
            // runs from 0 to 20. For example, A1 to A8 at 1 and the rest at 0 give 8. Among the
            // returned series it feeds only the bottom strip, through its comparison with the
            // previous bar.
            FormulaData Total = (((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20);
Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Layout constants: the span from lowest (0) to highest (42) is cut into width (21)
            // equal steps, one per strip.
            FormulaData width = 21;
width.Name = "width";

            FormulaData lowest = 0;
lowest.Name = "lowest";

            FormulaData highest = 42;
highest.Name = "highest";

            // BandWidth = (42 - 0) / 21 = 2. Changing width, lowest or highest rescales every
            // strip at once.
            FormulaData BandWidth = (((highest - lowest) / width));
BandWidth.Name = "BandWidth";

            // Each level is the one above minus BandWidth: band1 = 40, band2 = 38, down to band20
            // = 2, band21 = 0 and band22 = -2, i.e. bandk = 42 - 2k. Because the first level is
            // already one step under highest, the 21 strips fill 40 down to -2 rather than 42 down
            // to 0. The count of levels stays 22 however the constants change, since each level is
            // written out separately.
            FormulaData band1 = (highest - BandWidth);
band1.Name = "band1";

            FormulaData band2 = (band1 - BandWidth);
band2.Name = "band2";

            FormulaData band3 = (band2 - BandWidth);
band3.Name = "band3";

            FormulaData band4 = (band3 - BandWidth);
band4.Name = "band4";

            FormulaData band5 = (band4 - BandWidth);
band5.Name = "band5";

            FormulaData band6 = (band5 - BandWidth);
band6.Name = "band6";

            FormulaData band7 = (band6 - BandWidth);
band7.Name = "band7";

            FormulaData band8 = (band7 - BandWidth);
band8.Name = "band8";

            FormulaData band9 = (band8 - BandWidth);
band9.Name = "band9";

            FormulaData band10 = (band9 - BandWidth);
band10.Name = "band10";

            FormulaData band11 = (band10 - BandWidth);
band11.Name = "band11";

            FormulaData band12 = (band11 - BandWidth);
band12.Name = "band12";

            FormulaData band13 = (band12 - BandWidth);
band13.Name = "band13";

            FormulaData band14 = (band13 - BandWidth);
band14.Name = "band14";

            FormulaData band15 = (band14 - BandWidth);
band15.Name = "band15";

            FormulaData band16 = (band15 - BandWidth);
band16.Name = "band16";

            FormulaData band17 = (band16 - BandWidth);
band17.Name = "band17";

            FormulaData band18 = (band17 - BandWidth);
band18.Name = "band18";

            FormulaData band19 = (band18 - BandWidth);
band19.Name = "band19";

            FormulaData band20 = (band19 - BandWidth);
band20.Name = "band20";

            FormulaData band21 = (band20 - BandWidth);
band21.Name = "band21";

            FormulaData band22 = (band21 - BandWidth);
band22.Name = "band22";

            // Top strip, for A20: both lines always sit on band1 (40) and band2 (38), and the flag
            // only decides which line holds which level. With A20 = 1, track1 is at 40 and track2
            // at 38; with A20 = 0 they swap, so track1 marks the lower edge.
            FormulaData track1_AR20 = IF((A20 == 1), band1, band2);
track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == 1), band2, band1);
track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // Two fills share the same pair of lines with opposite conditions, A20 == 1 and A20 ==
            // 0, so a bar falls under one or the other according to the flag. The brush string in
            // each fill's attributes tells the two states apart.
            FormulaData FILLRGN1 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
FILLRGN1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN2 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
FILLRGN2.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each strip below steps one level down: the strip for Ak lies between band(21-k) and
            // band(22-k), that is between 2k and 2k-2. So A19 spans 38 to 36 and A1 spans 2 to 0,
            // and every strip repeats the same pattern of two swapping lines and two opposite
            // fills.
            FormulaData track1_AR19 = IF((A19 == 1), band2, band3);
track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF((A19 == 1), band3, band2);
track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN3 = FILLRGN((A19 == 1), track1_AR19, track2_AR19);
FILLRGN3.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN4 = FILLRGN((A19 == 0), track1_AR19, track2_AR19);
FILLRGN4.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF((A18 == 1), band3, band4);
track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF((A18 == 1), band4, band3);
track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN5 = FILLRGN((A18 == 1), track1_AR18, track2_AR18);
FILLRGN5.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN6 = FILLRGN((A18 == 0), track1_AR18, track2_AR18);
FILLRGN6.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF((A17 == 1), band4, band5);
track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF((A17 == 1), band5, band4);
track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN7 = FILLRGN((A17 == 1), track1_AR17, track2_AR17);
FILLRGN7.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN8 = FILLRGN((A17 == 0), track1_AR17, track2_AR17);
FILLRGN8.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF((A16 == 1), band5, band6);
track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF((A16 == 1), band6, band5);
track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN9 = FILLRGN((A16 == 1), track1_AR16, track2_AR16);
FILLRGN9.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN10 = FILLRGN((A16 == 0), track1_AR16, track2_AR16);
FILLRGN10.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF((A15 == 1), band6, band7);
track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1), band7, band6);
track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN11 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
FILLRGN11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN12 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
FILLRGN12.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF((A14 == 1), band7, band8);
track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF((A14 == 1), band8, band7);
track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN13 = FILLRGN((A14 == 1), track1_AR14, track2_AR14);
FILLRGN13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN14 = FILLRGN((A14 == 0), track1_AR14, track2_AR14);
FILLRGN14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF((A13 == 1), band8, band9);
track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF((A13 == 1), band9, band8);
track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN15 = FILLRGN((A13 == 1), track1_AR13, track2_AR13);
FILLRGN15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN16 = FILLRGN((A13 == 0), track1_AR13, track2_AR13);
FILLRGN16.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = IF((A12 == 1), band9, band10);
track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF((A12 == 1), band10, band9);
track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN17 = FILLRGN((A12 == 1), track1_AR12, track2_AR12);
FILLRGN17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN18 = FILLRGN((A12 == 0), track1_AR12, track2_AR12);
FILLRGN18.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF((A11 == 1), band10, band11);
track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF((A11 == 1), band11, band10);
track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN19 = FILLRGN((A11 == 1), track1_AR11, track2_AR11);
FILLRGN19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN20 = FILLRGN((A11 == 0), track1_AR11, track2_AR11);
FILLRGN20.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR10 = IF((A10 == 1), band11, band12);
track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1), band12, band11);
track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN21 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
// From A10 down to A1 the fills use a second pair of brush strings in place of the pair used for
// A11 to A20. This shades the ten shorter-period flags differently from the ten longer ones.
FILLRGN21.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN22 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
FILLRGN22.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF((A9 == 1), band12, band13);
track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF((A9 == 1), band13, band12);
track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN23 = FILLRGN((A9 == 1), track1_AR9, track2_AR9);
FILLRGN23.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN24 = FILLRGN((A9 == 0), track1_AR9, track2_AR9);
FILLRGN24.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF((A8 == 1), band13, band14);
track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF((A8 == 1), band14, band13);
track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN25 = FILLRGN((A8 == 1), track1_AR8, track2_AR8);
FILLRGN25.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN26 = FILLRGN((A8 == 0), track1_AR8, track2_AR8);
FILLRGN26.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF((A7 == 1), band14, band15);
track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF((A7 == 1), band15, band14);
track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN27 = FILLRGN((A7 == 1), track1_AR7, track2_AR7);
FILLRGN27.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN28 = FILLRGN((A7 == 0), track1_AR7, track2_AR7);
FILLRGN28.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF((A6 == 1), band15, band16);
track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF((A6 == 1), band16, band15);
track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN29 = FILLRGN((A6 == 1), track1_AR6, track2_AR6);
FILLRGN29.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN30 = FILLRGN((A6 == 0), track1_AR6, track2_AR6);
FILLRGN30.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF((A5 == 1), band16, band17);
track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band17, band16);
track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN31 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
FILLRGN31.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN32 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
FILLRGN32.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF((A4 == 1), band17, band18);
track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF((A4 == 1), band18, band17);
track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN33 = FILLRGN((A4 == 1), track1_AR4, track2_AR4);
FILLRGN33.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN34 = FILLRGN((A4 == 0), track1_AR4, track2_AR4);
FILLRGN34.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF((A3 == 1), band18, band19);
track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF((A3 == 1), band19, band18);
track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN35 = FILLRGN((A3 == 1), track1_AR3, track2_AR3);
FILLRGN35.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN36 = FILLRGN((A3 == 0), track1_AR3, track2_AR3);
FILLRGN36.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF((A2 == 1), band19, band20);
track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF((A2 == 1), band20, band19);
track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN37 = FILLRGN((A2 == 1), track1_AR2, track2_AR2);
FILLRGN37.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN38 = FILLRGN((A2 == 0), track1_AR2, track2_AR2);
FILLRGN38.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A1, the 3-bar flag, is the lowest flag strip, between band20 (2) and band21 (0).
            FormulaData track1_AR1 = IF((A1 == 1), band20, band21);
track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF((A1 == 1), band21, band20);
track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN39 = FILLRGN((A1 == 1), track1_AR1, track2_AR1);
FILLRGN39.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN40 = FILLRGN((A1 == 0), track1_AR1, track2_AR1);
FILLRGN40.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip, between band21 (0) and band22 (-2), is driven by Total instead of
            // a flag. REF(Total, 1) is the previous bar's count, so a Total of 9 after 7 selects
            // the rising case and 6 after 7 the falling one. An unchanged count, such as 7 after
            // 7, also falls in the rising case because the test is >=.
            FormulaData track1_AR0 = IF((Total >= REF(Total, 1)), band21, band22);
track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF((Total >= REF(Total, 1)), band22, band21);
track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // The conditions >= and < are opposites, so the rising and falling fills split the
            // bars between them. Each uses a brush string of its own, distinct from those of the
            // flag strips.
            FormulaData FILLRGN41 = FILLRGN((Total >= REF(Total, 1)), track1_AR0, track2_AR0);
FILLRGN41.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData FILLRGN42 = FILLRGN((Total < REF(Total, 1)), track1_AR0, track2_AR0);
FILLRGN42.SetAttrs("ExtendLR,Brush#FF800000");
            // SETTEXTVISIBLE with false is applied to both lines of each of the 21 strips, AR0 to
            // AR20, for 42 calls in all. The calls are not in strip order, but each line appears
            // exactly once, and a new strip's lines would need the same pair of calls.
            SETTEXTVISIBLE(track1_AR1, false);
SETTEXTVISIBLE(track2_AR1, false);
SETTEXTVISIBLE(track1_AR19, false);
SETTEXTVISIBLE(track2_AR19, false);
SETTEXTVISIBLE(track1_AR18, false);
SETTEXTVISIBLE(track2_AR18, false);
SETTEXTVISIBLE(track1_AR15, false);
SETTEXTVISIBLE(track2_AR15, false);
SETTEXTVISIBLE(track1_AR12, false);
SETTEXTVISIBLE(track2_AR12, false);
SETTEXTVISIBLE(track1_AR9, false);
SETTEXTVISIBLE(track2_AR9, false);
SETTEXTVISIBLE(track1_AR6, false);
SETTEXTVISIBLE(track2_AR6, false);
SETTEXTVISIBLE(track1_AR3, false);
SETTEXTVISIBLE(track2_AR3, false);
SETTEXTVISIBLE(track1_AR20, false);
SETTEXTVISIBLE(track2_AR20, false);
SETTEXTVISIBLE(track1_AR16, false);
SETTEXTVISIBLE(track2_AR16, false);
SETTEXTVISIBLE(track1_AR13, false);
SETTEXTVISIBLE(track2_AR13, false);
SETTEXTVISIBLE(track1_AR10, false);
SETTEXTVISIBLE(track2_AR10, false);
SETTEXTVISIBLE(track1_AR7, false);
SETTEXTVISIBLE(track2_AR7, false);
SETTEXTVISIBLE(track1_AR4, false);
SETTEXTVISIBLE(track2_AR4, false);
SETTEXTVISIBLE(track1_AR17, false);
SETTEXTVISIBLE(track2_AR17, false);
SETTEXTVISIBLE(track1_AR14, false);
SETTEXTVISIBLE(track2_AR14, false);
SETTEXTVISIBLE(track1_AR11, false);
SETTEXTVISIBLE(track2_AR11, false);
SETTEXTVISIBLE(track1_AR8, false);
SETTEXTVISIBLE(track2_AR8, false);
SETTEXTVISIBLE(track1_AR5, false);
SETTEXTVISIBLE(track2_AR5, false);
SETTEXTVISIBLE(track1_AR2, false);
SETTEXTVISIBLE(track2_AR2, false);
SETTEXTVISIBLE(track1_AR0, false);
SETTEXTVISIBLE(track2_AR0, false);
            // Hands back four series per strip, top strip first: track1, track2, the fill for the
            // flag at 1 (or Total rising), then the fill for 0 (or falling). Only these 84 series
            // are returned, while the flags, Total and the band levels serve just to compute them,
            // so a new strip must be added to this list too.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20,
                track2_AR20,
                FILLRGN1,
                FILLRGN2,
                track1_AR19,
                track2_AR19,
                FILLRGN3,
                FILLRGN4,
                track1_AR18,
                track2_AR18,
                FILLRGN5,
                FILLRGN6,
                track1_AR17,
                track2_AR17,
                FILLRGN7,
                FILLRGN8,
                track1_AR16,
                track2_AR16,
                FILLRGN9,
                FILLRGN10,
                track1_AR15,
                track2_AR15,
                FILLRGN11,
                FILLRGN12,
                track1_AR14,
                track2_AR14,
                FILLRGN13,
                FILLRGN14,
                track1_AR13,
                track2_AR13,
                FILLRGN15,
                FILLRGN16,
                track1_AR12,
                track2_AR12,
                FILLRGN17,
                FILLRGN18,
                track1_AR11,
                track2_AR11,
                FILLRGN19,
                FILLRGN20,
                track1_AR10,
                track2_AR10,
                FILLRGN21,
                FILLRGN22,
                track1_AR9,
                track2_AR9,
                FILLRGN23,
                FILLRGN24,
                track1_AR8,
                track2_AR8,
                FILLRGN25,
                FILLRGN26,
                track1_AR7,
                track2_AR7,
                FILLRGN27,
                FILLRGN28,
                track1_AR6,
                track2_AR6,
                FILLRGN29,
                FILLRGN30,
                track1_AR5,
                track2_AR5,
                FILLRGN31,
                FILLRGN32,
                track1_AR4,
                track2_AR4,
                FILLRGN33,
                FILLRGN34,
                track1_AR3,
                track2_AR3,
                FILLRGN35,
                FILLRGN36,
                track1_AR2,
                track2_AR2,
                FILLRGN37,
                FILLRGN38,
                track1_AR1,
                track2_AR1,
                FILLRGN39,
                FILLRGN40,
                track1_AR0,
                track2_AR0,
                FILLRGN41,
                FILLRGN42}, "" );
        }
        /// <summary>
        /// Supplies the label "Bands", which does not have to match the class name.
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
