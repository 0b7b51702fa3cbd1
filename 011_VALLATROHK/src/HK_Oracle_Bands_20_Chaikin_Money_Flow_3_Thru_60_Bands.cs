/*
 * Draws a stacked strip chart of money-flow direction. Each bar's close position inside its
 * high-low range is weighted by volume, then summed and divided by summed volume over twenty
 * windows from 3 to 60 bars. Each window's result is reduced to 1 when non-negative and 0
 * otherwise, and those twenty flags plus their count drive everything else. Run builds all series
 * in one pass and lays out twenty-two fixed levels two units apart, from 40 down to -2. Each
 * window gets its own two-unit strip whose fill brush follows its flag, and a bottom strip shows
 * whether the count rose or held against the prior bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the indicator under the LANDERA category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_Chaikin_Money_Flow_3_Thru_60_Bands
        : FormulaBase
    {
        /// <summary>
        /// Does no setup of its own; all computation happens inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_Chaikin_Money_Flow_3_Thru_60_Bands()
        {
        }

        /// <summary>
        /// Builds every series from the given provider and returns 84 plotted series. Strips are
        /// emitted from the top (60-bar window) down to the bottom (count change). Each strip
        /// contributes its two track lines, then the fill for the true case, then the fill for the
        /// false case. The flags, bands and fills are plain local series, so every series here is
        /// rebuilt on each call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base before any price or volume series below is read,
            // so this assignment has to stay first in Run.
            DataProvider = DP;
            // Bar range. A zero here, meaning high equals low, is exactly what the guard in AD
            // tests for.
            var D = HIGH - LOW;
            // Each Name assignment only labels a series; which series leave Run is decided by the
            // array passed to FormulaPackage at the end.
            D.Name = "D";
            // Volume-weighted close location. The close's spot in the range maps to -1 at the low,
            // 0 at the midpoint and +1 at the high, and is then multiplied by volume. Example:
            // high 10, low 8, close 9.5 and volume 1000 give (1.5 - 0.5) / 2 = 0.5, so AD is 500.
            // A bar with no range gets 0 rather than a division by zero.
            var AD = IF(D == 0, 0, (((CLOSE - LOW) - (HIGH - CLOSE)) / D) * VOL);
            AD.Name = "AD";
            // Twenty volume averages with windows 3 to 60 in steps of 3; MVk uses 3k bars, so MV7
            // covers 21 bars. Each is paired below with an average of AD over the same window.
            var MV1 = MA(VOL, 3);
            MV1.Name = "MV1";
            var MV2 = MA(VOL, 6);
            MV2.Name = "MV2";
            var MV3 = MA(VOL, 9);
            MV3.Name = "MV3";
            var MV4 = MA(VOL, 12);
            MV4.Name = "MV4";
            var MV5 = MA(VOL, 15);
            MV5.Name = "MV5";
            var MV6 = MA(VOL, 18);
            MV6.Name = "MV6";
            var MV7 = MA(VOL, 21);
            MV7.Name = "MV7";
            var MV8 = MA(VOL, 24);
            MV8.Name = "MV8";
            var MV9 = MA(VOL, 27);
            MV9.Name = "MV9";
            var MV10 = MA(VOL, 30);
            MV10.Name = "MV10";
            var MV11 = MA(VOL, 33);
            MV11.Name = "MV11";
            var MV12 = MA(VOL, 36);
            MV12.Name = "MV12";
            var MV13 = MA(VOL, 39);
            MV13.Name = "MV13";
            var MV14 = MA(VOL, 42);
            MV14.Name = "MV14";
            var MV15 = MA(VOL, 45);
            MV15.Name = "MV15";
            var MV16 = MA(VOL, 48);
            MV16.Name = "MV16";
            var MV17 = MA(VOL, 51);
            MV17.Name = "MV17";
            var MV18 = MA(VOL, 54);
            MV18.Name = "MV18";
            var MV19 = MA(VOL, 57);
            MV19.Name = "MV19";
            var MV20 = MA(VOL, 60);
            MV20.Name = "MV20";
            // MA(AD,n) and MA(VOL,n) share the divisor n, so the ratio equals summed AD over
            // summed volume for those n bars, and only its sign is kept: 1 at zero or above, 0
            // below. Example over 3 bars with AD of 500, -200 and 100 and volume 1000 each:
            // 400/3000 is positive, so A1 is 1. When the volume average is 0 the ratio is forced
            // to 0, which still yields 1. A2 to A20 repeat this with the matching window.
            var A1 = IF((IF(MV1 == 0, 0, (MA(AD, 3) / MV1)) >= 0), 1, 0);
            A1.Name = "A1";
            var A2 = IF((IF(MV2 == 0, 0, (MA(AD, 6) / MV2)) >= 0), 1, 0);
            A2.Name = "A2";
            var A3 = IF((IF(MV3 == 0, 0, (MA(AD, 9) / MV3)) >= 0), 1, 0);
            A3.Name = "A3";
            var A4 = IF((IF(MV4 == 0, 0, (MA(AD, 12) / MV4)) >= 0), 1, 0);
            A4.Name = "A4";
            var A5 = IF((IF(MV5 == 0, 0, (MA(AD, 15) / MV5)) >= 0), 1, 0);
            A5.Name = "A5";
            var A6 = IF((IF(MV6 == 0, 0, (MA(AD, 18) / MV6)) >= 0), 1, 0);
            A6.Name = "A6";
            var A7 = IF((IF(MV7 == 0, 0, (MA(AD, 21) / MV7)) >= 0), 1, 0);
            A7.Name = "A7";
            var A8 = IF((IF(MV8 == 0, 0, (MA(AD, 24) / MV8)) >= 0), 1, 0);
            A8.Name = "A8";
            var A9 = IF((IF(MV9 == 0, 0, (MA(AD, 27) / MV9)) >= 0), 1, 0);
            A9.Name = "A9";
            var A10 = IF((IF(MV10 == 0, 0, (MA(AD, 30) / MV10)) >= 0), 1, 0);
            A10.Name = "A10";
            var A11 = IF((IF(MV11 == 0, 0, (MA(AD, 33) / MV11)) >= 0), 1, 0);
            A11.Name = "A11";
            var A12 = IF((IF(MV12 == 0, 0, (MA(AD, 36) / MV12)) >= 0), 1, 0);
            A12.Name = "A12";
            var A13 = IF((IF(MV13 == 0, 0, (MA(AD, 39) / MV13)) >= 0), 1, 0);
            A13.Name = "A13";
            var A14 = IF((IF(MV14 == 0, 0, (MA(AD, 42) / MV14)) >= 0), 1, 0);
            A14.Name = "A14";
            var A15 = IF((IF(MV15 == 0, 0, (MA(AD, 45) / MV15)) >= 0), 1, 0);
            A15.Name = "A15";
            var A16 = IF((IF(MV16 == 0, 0, (MA(AD, 48) / MV16)) >= 0), 1, 0);
            A16.Name = "A16";
            var A17 = IF((IF(MV17 == 0, 0, (MA(AD, 51) / MV17)) >= 0), 1, 0);
            A17.Name = "A17";
            var A18 = IF((IF(MV18 == 0, 0, (MA(AD, 54) / MV18)) >= 0), 1, 0);
            A18.Name = "A18";
            var A19 = IF((IF(MV19 == 0, 0, (MA(AD, 57) / MV19)) >= 0), 1, 0);
            A19.Name = "A19";
            var A20 = IF((IF(MV20 == 0, 0, (MA(AD, 60) / MV20)) >= 0), 1, 0);
            A20.Name = "A20";
            // Counts how many of the twenty windows are non-negative, so it ranges from 0 to 20.
            // If only the eight longest windows are negative, Total is 12. The bottom strip
            // compares it with the previous bar's value.
            var Total = ((((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20));
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // width, lowest and highest fix the vertical grid: (42 - 0) / 21 gives a BandWidth of
            // 2. Changing any of the three moves every level below, because each band is derived
            // from the one above it.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            var BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // Each bandk equals 42 - 2k: band1 is 40, band10 is 22, band21 is 0 and band22 is -2.
            // The twenty-two levels thus mark off twenty-one strips of equal height, one per
            // window plus the count strip at the bottom.
            var band1 = (highest - BandWidth);
            band1.Name = "band1";
            var band2 = (band1 - BandWidth);
            band2.Name = "band2";
            var band3 = (band2 - BandWidth);
            band3.Name = "band3";
            var band4 = (band3 - BandWidth);
            band4.Name = "band4";
            var band5 = (band4 - BandWidth);
            band5.Name = "band5";
            var band6 = (band5 - BandWidth);
            band6.Name = "band6";
            var band7 = (band6 - BandWidth);
            band7.Name = "band7";
            var band8 = (band7 - BandWidth);
            band8.Name = "band8";
            var band9 = (band8 - BandWidth);
            band9.Name = "band9";
            var band10 = (band9 - BandWidth);
            band10.Name = "band10";
            var band11 = (band10 - BandWidth);
            band11.Name = "band11";
            var band12 = (band11 - BandWidth);
            band12.Name = "band12";
            var band13 = (band12 - BandWidth);
            band13.Name = "band13";
            var band14 = (band13 - BandWidth);
            band14.Name = "band14";
            var band15 = (band14 - BandWidth);
            band15.Name = "band15";
            var band16 = (band15 - BandWidth);
            band16.Name = "band16";
            var band17 = (band16 - BandWidth);
            band17.Name = "band17";
            var band18 = (band17 - BandWidth);
            band18.Name = "band18";
            var band19 = (band18 - BandWidth);
            band19.Name = "band19";
            var band20 = (band19 - BandWidth);
            band20.Name = "band20";
            var band21 = (band20 - BandWidth);
            band21.Name = "band21";
            // The last step goes below lowest, to -2, so the count strip has room under the 0
            // line.
            var band22 = (band21 - BandWidth);
            band22.Name = "band22";
            // The longest window, A20, takes the top strip between band1 (40) and band2 (38). When
            // A20 is 1, track1 sits on band1 and track2 on band2; when it is 0 they trade places.
            // The pair therefore always spans the same strip, and only which line is upper
            // changes. Every later strip repeats this pattern one level lower with the next
            // shorter window.
            var track1_AR20 = IF((A20 == 1), band1, band2);
            track1_AR20.Name = "track1_AR20";
            // Both track lines of every strip get the same style string, so they cannot be told
            // apart by line style; only their positions swap.
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF((A20 == 1), band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // A20 only ever takes 0 or 1, so exactly one of these two fills is true on each bar.
            // The strip gets the first brush when the 60-bar flow is non-negative and the second
            // brush when it is negative.
            var C = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            C.SetAttrs("ExtendLR,Brush#FF0000FF");
            var C1 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            C1.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A19, the 57-bar window, fills the next strip down, from band2 to band3 (38 to 36).
            var track1_AR19 = IF((A19 == 1), band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            var track2_AR19 = IF((A19 == 1), band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            var D1 = FILLRGN((A19 == 1), track1_AR19, track2_AR19);
            D1.SetAttrs("ExtendLR,Brush#FF0000FF");
            var D2 = FILLRGN((A19 == 0), track1_AR19, track2_AR19);
            D2.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR18 = IF((A18 == 1), band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = IF((A18 == 1), band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            var C2 = FILLRGN((A18 == 1), track1_AR18, track2_AR18);
            C2.SetAttrs("ExtendLR,Brush#FF0000FF");
            var C3 = FILLRGN((A18 == 0), track1_AR18, track2_AR18);
            C3.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR17 = IF((A17 == 1), band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = IF((A17 == 1), band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            var D3 = FILLRGN((A17 == 1), track1_AR17, track2_AR17);
            D3.SetAttrs("ExtendLR,Brush#FF0000FF");
            var D4 = FILLRGN((A17 == 0), track1_AR17, track2_AR17);
            D4.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR16 = IF((A16 == 1), band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = IF((A16 == 1), band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            var C4 = FILLRGN((A16 == 1), track1_AR16, track2_AR16);
            C4.SetAttrs("ExtendLR,Brush#FF0000FF");
            var C5 = FILLRGN((A16 == 0), track1_AR16, track2_AR16);
            C5.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR15 = IF((A15 == 1), band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF((A15 == 1), band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var D5 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            D5.SetAttrs("ExtendLR,Brush#FF0000FF");
            var D6 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            D6.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR14 = IF((A14 == 1), band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = IF((A14 == 1), band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            var C6 = FILLRGN((A14 == 1), track1_AR14, track2_AR14);
            C6.SetAttrs("ExtendLR,Brush#FF0000FF");
            var C7 = FILLRGN((A14 == 0), track1_AR14, track2_AR14);
            C7.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR13 = IF((A13 == 1), band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF((A13 == 1), band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            var D7 = FILLRGN((A13 == 1), track1_AR13, track2_AR13);
            D7.SetAttrs("ExtendLR,Brush#FF0000FF");
            var D8 = FILLRGN((A13 == 0), track1_AR13, track2_AR13);
            D8.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR12 = IF((A12 == 1), band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = IF((A12 == 1), band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            var C8 = FILLRGN((A12 == 1), track1_AR12, track2_AR12);
            C8.SetAttrs("ExtendLR,Brush#FF0000FF");
            var C9 = FILLRGN((A12 == 0), track1_AR12, track2_AR12);
            C9.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A11, the 33-bar window, is the last strip using the first brush pair; it lies
            // between band10 (22) and band11 (20).
            var track1_AR11 = IF((A11 == 1), band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = IF((A11 == 1), band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            var D9 = FILLRGN((A11 == 1), track1_AR11, track2_AR11);
            D9.SetAttrs("ExtendLR,Brush#FF0000FF");
            var D10 = FILLRGN((A11 == 0), track1_AR11, track2_AR11);
            D10.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR10 = IF((A10 == 1), band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF((A10 == 1), band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            // From the A10 row downward the brush strings change. The ten short windows (3 to 30
            // bars) are therefore shaded with a different pair than the ten long windows (33 to 60
            // bars), which visually splits the chart at 20.
            var C10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            C10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C11 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            C11.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR9 = IF((A9 == 1), band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = IF((A9 == 1), band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            var C12 = FILLRGN((A9 == 1), track1_AR9, track2_AR9);
            C12.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C13 = FILLRGN((A9 == 0), track1_AR9, track2_AR9);
            C13.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR8 = IF((A8 == 1), band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF((A8 == 1), band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            var C14 = FILLRGN((A8 == 1), track1_AR8, track2_AR8);
            C14.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C15 = FILLRGN((A8 == 0), track1_AR8, track2_AR8);
            C15.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR7 = IF((A7 == 1), band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = IF((A7 == 1), band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            var C16 = FILLRGN((A7 == 1), track1_AR7, track2_AR7);
            C16.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C17 = FILLRGN((A7 == 0), track1_AR7, track2_AR7);
            C17.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR6 = IF((A6 == 1), band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = IF((A6 == 1), band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            var C18 = FILLRGN((A6 == 1), track1_AR6, track2_AR6);
            C18.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C19 = FILLRGN((A6 == 0), track1_AR6, track2_AR6);
            C19.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR5 = IF((A5 == 1), band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF((A5 == 1), band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var C20 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            C20.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C21 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            C21.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR4 = IF((A4 == 1), band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = IF((A4 == 1), band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            var C22 = FILLRGN((A4 == 1), track1_AR4, track2_AR4);
            C22.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C23 = FILLRGN((A4 == 0), track1_AR4, track2_AR4);
            C23.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR3 = IF((A3 == 1), band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF((A3 == 1), band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            var C24 = FILLRGN((A3 == 1), track1_AR3, track2_AR3);
            C24.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C25 = FILLRGN((A3 == 0), track1_AR3, track2_AR3);
            C25.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR2 = IF((A2 == 1), band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = IF((A2 == 1), band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            var C26 = FILLRGN((A2 == 1), track1_AR2, track2_AR2);
            C26.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C27 = FILLRGN((A2 == 0), track1_AR2, track2_AR2);
            C27.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A1, the 3-bar window, takes the lowest flag strip, from band20 (2) to band21 (0).
            // Short windows sit at the bottom and long ones at the top.
            var track1_AR1 = IF((A1 == 1), band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = IF((A1 == 1), band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            var C28 = FILLRGN((A1 == 1), track1_AR1, track2_AR1);
            C28.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var C29 = FILLRGN((A1 == 0), track1_AR1, track2_AR1);
            C29.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip, from band21 (0) to band22 (-2), follows the count rather than a
            // single flag: its condition is Total at or above its value one bar back. Total moving
            // from 12 to 12, or from 12 to 15, is true; 12 to 11 is false. A tie therefore counts
            // with rising.
            var track1_AR0 = IF((Total >= REF(Total, 1)), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            var track2_AR0 = IF((Total >= REF(Total, 1)), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // This strip uses a third brush pair, so it stays distinct from both groups of window
            // strips above it.
            var C30 = FILLRGN((Total >= REF(Total, 1)), track1_AR0, track2_AR0);
            C30.SetAttrs("ExtendLR,Brush#FF00FF00");
            // This is the strict opposite of the test in C30. Wherever both Total values are
            // present, exactly one of C30 and C31 is true.
            var C31 = FILLRGN((Total < REF(Total, 1)), track1_AR0, track2_AR0);
            C31.SetAttrs("ExtendLR,Brush#FF800000");
            // Applies SETTEXTVISIBLE with false to all 42 track series, the two lines of each of
            // the 21 strips.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);
            // The array order is what the host receives. It runs strip by strip from A20 at the
            // top to the count strip at the bottom, each strip as track1, track2, true-case fill
            // and false-case fill, for 84 entries in all. Any new strip must add its four series
            // here to appear.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20, track2_AR20, C, C1, track1_AR19, track2_AR19, D1, D2, track1_AR18, track2_AR18, C2, C3, track1_AR17, track2_AR17, D3, D4, track1_AR16, track2_AR16, C4, C5, track1_AR15, track2_AR15, D5, D6, track1_AR14, track2_AR14, C6, C7, track1_AR13, track2_AR13, D7, D8, track1_AR12, track2_AR12, C8, C9, track1_AR11, track2_AR11, D9, D10, track1_AR10, track2_AR10, C10, C11, track1_AR9, track2_AR9, C12, C13, track1_AR8, track2_AR8, C14, C15, track1_AR7, track2_AR7, C16, C17, track1_AR6, track2_AR6, C18, C19, track1_AR5, track2_AR5, C20, C21, track1_AR4, track2_AR4, C22, C23, track1_AR3, track2_AR3, C24, C25, track1_AR2, track2_AR2, C26, C27, track1_AR1, track2_AR1, C28, C29, track1_AR0, track2_AR0, C30, C31
                }, "");
        }

        /// <summary>
        /// A fixed display name that does not depend on any input or on Run.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns a constant text; nothing in Run reads or changes it.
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
