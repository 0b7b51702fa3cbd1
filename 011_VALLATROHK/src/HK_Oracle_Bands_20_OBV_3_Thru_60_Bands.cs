/*
 * Builds a stacked ribbon chart from a signed volume series. That series is compared with twenty
 * moving averages of itself, and each comparison becomes a horizontal strip whose fill shows
 * whether the series sits at or above that average. Run does all the work in one pass. It builds
 * the volume series, the averages and their 0/1 flags, then fixes 22 constant levels two units
 * apart. Each flag is paired with one strip, and a bottom strip compares the count of raised flags
 * with its previous bar. Only the strip edges and their fills go back to the chart, ordered from
 * the top strip down.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the HK user category. The class declares no fields of its own, so every
    /// series is rebuilt inside Run on each call.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_OBV_3_Thru_60_Bands : FormulaBase {

                 /// <summary>
                 /// Builds every series from DP and returns 84 plot items, four for each of 21
                 /// strips: two edge lines and two conditional fills.
                 /// </summary>
                 public override FormulaPackage Run(IDataProvider DP) {
            // The provider is stored on the base before CLOSE, VOL or any other series is
            // referenced below.
            DataProvider = DP;
// The locals fall into groups. M holds the averages, A holds the 0/1 flags and band holds the
// fixed levels. For each strip there is a pair of track lines plus the fill for the raised state;
// the fill for the other state is declared where it is built.
FormulaData M1;
FormulaData M2;
FormulaData M3;
FormulaData M4;
FormulaData M5;
FormulaData M6;
FormulaData M7;
FormulaData M8;
FormulaData M9;
FormulaData M10;
FormulaData M11;
FormulaData M12;
FormulaData M13;
FormulaData M14;
FormulaData M15;
FormulaData M16;
FormulaData M17;
FormulaData M18;
FormulaData M19;
FormulaData M20;
FormulaData A1;
FormulaData A2;
FormulaData A3;
FormulaData A4;
FormulaData A5;
FormulaData A6;
FormulaData A7;
FormulaData A8;
FormulaData A9;
FormulaData A10;
FormulaData A11;
FormulaData A12;
FormulaData A13;
FormulaData A14;
FormulaData A15;
FormulaData A16;
FormulaData A17;
FormulaData A18;
FormulaData A19;
FormulaData A20;
FormulaData total;
FormulaData TotalA;
FormulaData width;
FormulaData lowest;
FormulaData highest;
FormulaData BandWidth;
FormulaData band1;
FormulaData band2;
FormulaData band3;
FormulaData band4;
FormulaData band5;
FormulaData band6;
FormulaData band7;
FormulaData band8;
FormulaData band9;
FormulaData band10;
FormulaData band11;
FormulaData band12;
FormulaData band13;
FormulaData band14;
FormulaData band15;
FormulaData band16;
FormulaData band17;
FormulaData band18;
FormulaData band19;
FormulaData band20;
FormulaData band21;
FormulaData band22;
// A track's numeric suffix matches the A flag its strip shows. AR0 marks the bottom strip, which
// is driven by total instead of a flag. The underscore-only names are the raised-state fills, one
// per strip from the top down.
FormulaData track1_AR20;
FormulaData track2_AR20;
FormulaData c;
FormulaData track1_AR19;
FormulaData track2_AR19;
FormulaData c_;
FormulaData track1_AR18;
FormulaData track2_AR18;
FormulaData c__;
FormulaData track1_AR17;
FormulaData track2_AR17;
FormulaData c___;
FormulaData track1_AR16;
FormulaData track2_AR16;
FormulaData c____;
FormulaData track1_AR15;
FormulaData track2_AR15;
FormulaData c_____;
FormulaData track1_AR14;
FormulaData track2_AR14;
FormulaData c______;
FormulaData track1_AR13;
FormulaData track2_AR13;
FormulaData c_______;
FormulaData track1_AR12;
FormulaData track2_AR12;
FormulaData c________;
FormulaData track1_AR11;
FormulaData track2_AR11;
FormulaData c_________;
FormulaData track1_AR10;
FormulaData track2_AR10;
FormulaData c__________;
FormulaData track1_AR9;
FormulaData track2_AR9;
FormulaData c___________;
FormulaData track1_AR8;
FormulaData track2_AR8;
FormulaData c____________;
FormulaData track1_AR7;
FormulaData track2_AR7;
FormulaData c_____________;
FormulaData track1_AR6;
FormulaData track2_AR6;
FormulaData c______________;
FormulaData track1_AR5;
FormulaData track2_AR5;
FormulaData c_______________;
FormulaData track1_AR4;
FormulaData track2_AR4;
FormulaData c________________;
FormulaData track1_AR3;
FormulaData track2_AR3;
FormulaData c_________________;
FormulaData track1_AR2;
FormulaData track2_AR2;
FormulaData c__________________;
FormulaData track1_AR1;
FormulaData track2_AR1;
FormulaData c___________________;
FormulaData track1_AR0;
FormulaData track2_AR0;
FormulaData c____________________;
 // Each bar contributes +VOL on an up close, -VOL on a down close and 0 when the close is
 // unchanged, and SUM with period argument 0 totals these steps. For example, closes 10, 11, 11, 9
 // with volumes 100, 200, 300, 400 give steps +200, 0 and -400 on the last three bars.
 FormulaData OBV = SUM(IF((CLOSE > REF(CLOSE, 1)), VOL, IF((CLOSE < REF(CLOSE, 1)), (-VOL), (0)))
                     , 0);
    OBV.Name = "OBV";
OBV.SetAttrs("Width2");
     // Twenty moving averages of OBV use periods 3, 6, 9 and so on up to 60, so Mk uses period 3k.
     // M1 is the fastest and M20, at 60 bars, the slowest.
     M1 = MA(OBV, 3)
    ;
    M1.Name = "M1";
     M2 = MA(OBV, 6)
    ;
    M2.Name = "M2";
     M3 = MA(OBV, 9)
    ;
    M3.Name = "M3";
     M4 = MA(OBV, 12)
    ;
    M4.Name = "M4";
     M5 = MA(OBV, 15)
    ;
    M5.Name = "M5";
     M6 = MA(OBV, 18)
    ;
    M6.Name = "M6";
     M7 = MA(OBV, 21)
    ;
    M7.Name = "M7";
     M8 = MA(OBV, 24)
    ;
    M8.Name = "M8";
     M9 = MA(OBV, 27)
    ;
    M9.Name = "M9";
     M10 = MA(OBV, 30)
    ;
    M10.Name = "M10";
     M11 = MA(OBV, 33)
    ;
    M11.Name = "M11";
     M12 = MA(OBV, 36)
    ;
    M12.Name = "M12";
     M13 = MA(OBV, 39)
    ;
    M13.Name = "M13";
     M14 = MA(OBV, 42)
    ;
    M14.Name = "M14";
     M15 = MA(OBV, 45)
    ;
    M15.Name = "M15";
     M16 = MA(OBV, 48)
    ;
    M16.Name = "M16";
     M17 = MA(OBV, 51)
    ;
    M17.Name = "M17";
     M18 = MA(OBV, 54)
    ;
    M18.Name = "M18";
     M19 = MA(OBV, 57)
    ;
    M19.Name = "M19";
     M20 = MA(OBV, 60)
    ;
    M20.Name = "M20";
     // Ak is 1 when OBV is at or above Mk and 0 otherwise, and the >= counts a bar exactly on its
     // average as 1. Each flag only takes 0 or 1, so the paired fill tests below (== 1 and == 0)
     // give one fill wherever the flag has a value.
     A1 = IF((OBV >= M1), (1), (0))
    ;
    A1.Name = "A1";
     A2 = IF((OBV >= M2), (1), (0))
    ;
    A2.Name = "A2";
     A3 = IF((OBV >= M3), (1), (0))
    ;
    A3.Name = "A3";
     A4 = IF((OBV >= M4), (1), (0))
    ;
    A4.Name = "A4";
     A5 = IF((OBV >= M5), (1), (0))
    ;
    A5.Name = "A5";
     A6 = IF((OBV >= M6), (1), (0))
    ;
    A6.Name = "A6";
     A7 = IF((OBV >= M7), (1), (0))
    ;
    A7.Name = "A7";
     A8 = IF((OBV >= M8), (1), (0))
    ;
    A8.Name = "A8";
     A9 = IF((OBV >= M9), (1), (0))
    ;
    A9.Name = "A9";
     A10 = IF((OBV >= M10), (1), (0))
    ;
    A10.Name = "A10";
     A11 = IF((OBV >= M11), (1), (0))
    ;
    A11.Name = "A11";
     A12 = IF((OBV >= M12), (1), (0))
    ;
    A12.Name = "A12";
     A13 = IF((OBV >= M13), (1), (0))
    ;
    A13.Name = "A13";
     A14 = IF((OBV >= M14), (1), (0))
    ;
    A14.Name = "A14";
     A15 = IF((OBV >= M15), (1), (0))
    ;
    A15.Name = "A15";
     A16 = IF((OBV >= M16), (1), (0))
    ;
    A16.Name = "A16";
     A17 = IF((OBV >= M17), (1), (0))
    ;
    A17.Name = "A17";
     A18 = IF((OBV >= M18), (1), (0))
    ;
    A18.Name = "A18";
     A19 = IF((OBV >= M19), (1), (0))
    ;
    A19.Name = "A19";
     A20 = IF((OBV >= M20), (1), (0))
    ;
    A20.Name = "A20";
     // total counts how many of the twenty averages OBV is at or above, so it ranges from 0 to 20.
     // For example, OBV above the 3- to 30-bar averages but below the 33- to 60-bar ones gives A1
     // to A10 = 1 and a total of 10.
     total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + 
         A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
    total.Name = "Total";
    total.SetAttrs("Width3,ColorBlack");
    // Five-bar moving average of total, given its own width and colour attributes.
    TotalA = MA(total, 5)
    ;
    TotalA.Name = "TotalA";
    TotalA.SetAttrs("Width3,ColorRed");
    // width, lowest and highest are constant series that fix the vertical layout, independent of
    // price or volume. BandWidth = (42 - 0) / 21 = 2, so every strip is two units tall.
    width = (21);
    width.Name = "width";
    lowest = (0);
    lowest.Name = "lowest";
    highest = (42);
    highest.Name = "highest";
    BandWidth = (highest - lowest) / width;
    BandWidth.Name = "BandWidth";
    // Each band steps down by BandWidth from highest: band1 = 40, band2 = 38, and in general bandk
    // = 42 - 2k. The chain ends at band21 = 0 and band22 = -2. Changing width, lowest or highest
    // moves every strip, but there are always 22 levels because the chain is written out one by
    // one.
    band1 = highest - BandWidth;
    band1.Name = "band1";
    band2 = band1 - BandWidth;
    band2.Name = "band2";
    band3 = band2 - BandWidth;
    band3.Name = "band3";
    band4 = band3 - BandWidth;
    band4.Name = "band4";
    band5 = band4 - BandWidth;
    band5.Name = "band5";
    band6 = band5 - BandWidth;
    band6.Name = "band6";
    band7 = band6 - BandWidth;
    band7.Name = "band7";
    band8 = band7 - BandWidth;
    band8.Name = "band8";
    band9 = band8 - BandWidth;
    band9.Name = "band9";
    band10 = band9 - BandWidth;
    band10.Name = "band10";
    band11 = band10 - BandWidth;
    band11.Name = "band11";
    band12 = band11 - BandWidth;
    band12.Name = "band12";
    band13 = band12 - BandWidth;
    band13.Name = "band13";
    band14 = band13 - BandWidth;
    band14.Name = "band14";
    band15 = band14 - BandWidth;
    band15.Name = "band15";
    band16 = band15 - BandWidth;
    band16.Name = "band16";
    band17 = band16 - BandWidth;
    band17.Name = "band17";
    band18 = band17 - BandWidth;
    band18.Name = "band18";
    band19 = band18 - BandWidth;
    band19.Name = "band19";
    band20 = band19 - BandWidth;
    band20.Name = "band20";
    band21 = band20 - BandWidth;
    band21.Name = "band21";
    band22 = band21 - BandWidth;
    band22.Name = "band22";
    // The A20 strip, tied to the 60-bar average, is the top one, between band1 = 40 and band2 =
    // 38. The two tracks always hold the same two levels, and the flag only decides which of them
    // is track1. When A20 is 1, track1 is the upper edge; when it is 0, track1 is the lower edge.
    track1_AR20 = IF((A20 == (1)), band1, band2)
    ;
    track1_AR20.Name = "track1_AR20";
    track1_AR20.SetAttrs("width2,ColorBlack");
    track2_AR20 = IF((A20 == (1)), band2, band1)
    ;
    track2_AR20.Name = "track2_AR20";
    track2_AR20.SetAttrs("width2,ColorBlack");
    // Two fills share the same edges with opposite conditions. Each bar of this strip takes the
    // first brush when A20 is 1 and the second when it is 0. The brush values are ARGB hex
    // strings.
    c = FILLRGN((A20 == (1)), track1_AR20, track2_AR20);
        c.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_0 = FILLRGN((A20 == (0)), track1_AR20, track2_AR20);
        c_0.SetAttrs("ExtendLR,Brush#FFFF0000");
    // Every following block repeats this pattern one strip lower: flag Ak sits between band(21-k)
    // and band(22-k). A19 therefore spans 38 to 36, A10 spans 20 to 18, and A1 ends at 2 to 0.
    track1_AR19 = IF((A19 == (1)), band2, band3)
    ;
    track1_AR19.Name = "track1_AR19";
    track1_AR19.SetAttrs("width2,ColorBlack");
    track2_AR19 = IF((A19 == (1)), band3, band2)
    ;
    track2_AR19.Name = "track2_AR19";
    track2_AR19.SetAttrs("width2,ColorBlack");
    // Same pair of opposite fills as for A20, with the same two brushes, which continue down
    // through the A11 strip.
    c_ = FILLRGN((A19 == (1)), track1_AR19, track2_AR19);
        c_.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_1 = FILLRGN((A19 == (0)), track1_AR19, track2_AR19);
        c_1.SetAttrs("ExtendLR,Brush#FFFF0000");
    track1_AR18 = IF((A18 == (1)), band3, band4)
    ;
    track1_AR18.Name = "track1_AR18";
    track1_AR18.SetAttrs("width2,ColorBlack");
    track2_AR18 = IF((A18 == (1)), band4, band3)
    ;
    track2_AR18.Name = "track2_AR18";
    track2_AR18.SetAttrs("width2,ColorBlack");
    c__ = FILLRGN((A18 == (1)), track1_AR18, track2_AR18);
        c__.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_2 = FILLRGN((A18 == (0)), track1_AR18, track2_AR18);
        c_2.SetAttrs("ExtendLR,Brush#FFFF0000");
    track1_AR17 = IF((A17 == (1)), band4, band5)
    ;
    track1_AR17.Name = "track1_AR17";
    track1_AR17.SetAttrs("width2,ColorBlack");
    track2_AR17 = IF((A17 == (1)), band5, band4)
    ;
    track2_AR17.Name = "track2_AR17";
    track2_AR17.SetAttrs("width2,ColorBlack");
    c___ = FILLRGN((A17 == (1)), track1_AR17, track2_AR17);
        c___.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_3 = FILLRGN((A17 == (0)), track1_AR17, track2_AR17);
        c_3.SetAttrs("ExtendLR,Brush#FFFF0000");
    track1_AR16 = IF((A16 == (1)), band5, band6)
    ;
    track1_AR16.Name = "track1_AR16";
    track1_AR16.SetAttrs("width2,ColorBlack");
    track2_AR16 = IF((A16 == (1)), band6, band5)
    ;
    track2_AR16.Name = "track2_AR16";
    track2_AR16.SetAttrs("width2,ColorBlack");
    c____ = FILLRGN((A16 == (1)), track1_AR16, track2_AR16);
        c____.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_4 = FILLRGN((A16 == (0)), track1_AR16, track2_AR16);
        c_4.SetAttrs("ExtendLR,Brush#FFFF0000");
    track1_AR15 = IF((A15 == (1)), band6, band7)
    ;
    track1_AR15.Name = "track1_AR15";
    track1_AR15.SetAttrs("width2,ColorBlack");
    track2_AR15 = IF((A15 == (1)), band7, band6)
    ;
    track2_AR15.Name = "track2_AR15";
    track2_AR15.SetAttrs("width2,ColorBlack");
    c_____ = FILLRGN((A15 == (1)), track1_AR15, track2_AR15);
        c_____.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_5 = FILLRGN((A15 == (0)), track1_AR15, track2_AR15);
        c_5.SetAttrs("ExtendLR,Brush#FFFF0000");
    track1_AR14 = IF((A14 == (1)), band7, band8)
    ;
    track1_AR14.Name = "track1_AR14";
    track1_AR14.SetAttrs("width2,ColorBlack");
    track2_AR14 = IF((A14 == (1)), band8, band7)
    ;
    track2_AR14.Name = "track2_AR14";
    track2_AR14.SetAttrs("width2,ColorBlack");
    c______ = FILLRGN((A14 == (1)), track1_AR14, track2_AR14);
        c______.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_6 = FILLRGN((A14 == (0)), track1_AR14, track2_AR14);
        c_6.SetAttrs("ExtendLR,Brush#FFFF0000");
    track1_AR13 = IF((A13 == (1)), band8, band9)
    ;
    track1_AR13.Name = "track1_AR13";
    track1_AR13.SetAttrs("width2,ColorBlack");
    track2_AR13 = IF((A13 == (1)), band9, band8)
    ;
    track2_AR13.Name = "track2_AR13";
    track2_AR13.SetAttrs("width2,ColorBlack");
    c_______ = FILLRGN((A13 == (1)), track1_AR13, track2_AR13);
        c_______.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_7 = FILLRGN((A13 == (0)), track1_AR13, track2_AR13);
        c_7.SetAttrs("ExtendLR,Brush#FFFF0000");
    track1_AR12 = IF((A12 == (1)), band9, band10)
    ;
    track1_AR12.Name = "track1_AR12";
    track1_AR12.SetAttrs("width2,ColorBlack");
    track2_AR12 = IF((A12 == (1)), band10, band9)
    ;
    track2_AR12.Name = "track2_AR12";
    track2_AR12.SetAttrs("width2,ColorBlack");
    c________ = FILLRGN((A12 == (1)), track1_AR12, track2_AR12);
        c________.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_8 = FILLRGN((A12 == (0)), track1_AR12, track2_AR12);
        c_8.SetAttrs("ExtendLR,Brush#FFFF0000");
    track1_AR11 = IF((A11 == (1)), band10, band11)
    ;
    track1_AR11.Name = "track1_AR11";
    track1_AR11.SetAttrs("width2,ColorBlack");
    track2_AR11 = IF((A11 == (1)), band11, band10)
    ;
    track2_AR11.Name = "track2_AR11";
    track2_AR11.SetAttrs("width2,ColorBlack");
    c_________ = FILLRGN((A11 == (1)), track1_AR11, track2_AR11);
        c_________.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData c_9 = FILLRGN((A11 == (0)), track1_AR11, track2_AR11);
        c_9.SetAttrs("ExtendLR,Brush#FFFF0000");
    track1_AR10 = IF((A10 == (1)), band11, band12)
    ;
    track1_AR10.Name = "track1_AR10";
    track1_AR10.SetAttrs("width2,ColorBlack");
    track2_AR10 = IF((A10 == (1)), band12, band11)
    ;
    track2_AR10.Name = "track2_AR10";
    track2_AR10.SetAttrs("width2,ColorBlack");
    // From A10 down, covering periods 30 to 3, the fills switch to a second pair of brushes. This
    // colours the ten faster averages apart from the ten slower ones above them.
    c__________ = FILLRGN((A10 == (1)), track1_AR10, track2_AR10);
        c__________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_10 = FILLRGN((A10 == (0)), track1_AR10, track2_AR10);
        c_10.SetAttrs("ExtendLR,Brush#FFFF00FF");
    track1_AR9 = IF((A9 == (1)), band12, band13)
    ;
    track1_AR9.Name = "track1_AR9";
    track1_AR9.SetAttrs("width2,ColorBlack");
    track2_AR9 = IF((A9 == (1)), band13, band12)
    ;
    track2_AR9.Name = "track2_AR9";
    track2_AR9.SetAttrs("width2,ColorBlack");
    c___________ = FILLRGN((A9 == (1)), track1_AR9, track2_AR9);
        c___________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_11 = FILLRGN((A9 == (0)), track1_AR9, track2_AR9);
        c_11.SetAttrs("ExtendLR,Brush#FFFF00FF");
    track1_AR8 = IF((A8 == (1)), band13, band14)
    ;
    track1_AR8.Name = "track1_AR8";
    track1_AR8.SetAttrs("width2,ColorBlack");
    track2_AR8 = IF((A8 == (1)), band14, band13)
    ;
    track2_AR8.Name = "track2_AR8";
    track2_AR8.SetAttrs("width2,ColorBlack");
    c____________ = FILLRGN((A8 == (1)), track1_AR8, track2_AR8);
        c____________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_12 = FILLRGN((A8 == (0)), track1_AR8, track2_AR8);
        c_12.SetAttrs("ExtendLR,Brush#FFFF00FF");
    track1_AR7 = IF((A7 == (1)), band14, band15)
    ;
    track1_AR7.Name = "track1_AR7";
    track1_AR7.SetAttrs("width2,ColorBlack");
    track2_AR7 = IF((A7 == (1)), band15, band14)
    ;
    track2_AR7.Name = "track2_AR7";
    track2_AR7.SetAttrs("width2,ColorBlack");
    c_____________ = FILLRGN((A7 == (1)), track1_AR7, track2_AR7);
        c_____________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_13 = FILLRGN((A7 == (0)), track1_AR7, track2_AR7);
        c_13.SetAttrs("ExtendLR,Brush#FFFF00FF");
    track1_AR6 = IF((A6 == (1)), band15, band16)
    ;
    track1_AR6.Name = "track1_AR6";
    track1_AR6.SetAttrs("width2,ColorBlack");
    track2_AR6 = IF((A6 == (1)), band16, band15)
    ;
    track2_AR6.Name = "track2_AR6";
    track2_AR6.SetAttrs("width2,ColorBlack");
    c______________ = FILLRGN((A6 == (1)), track1_AR6, track2_AR6);
        c______________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_14 = FILLRGN((A6 == (0)), track1_AR6, track2_AR6);
        c_14.SetAttrs("ExtendLR,Brush#FFFF00FF");
    track1_AR5 = IF((A5 == (1)), band16, band17)
    ;
    track1_AR5.Name = "track1_AR5";
    track1_AR5.SetAttrs("width2,ColorBlack");
    track2_AR5 = IF((A5 == (1)), band17, band16)
    ;
    track2_AR5.Name = "track2_AR5";
    track2_AR5.SetAttrs("width2,ColorBlack");
    c_______________ = FILLRGN((A5 == (1)), track1_AR5, track2_AR5);
        c_______________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_15 = FILLRGN((A5 == (0)), track1_AR5, track2_AR5);
        c_15.SetAttrs("ExtendLR,Brush#FFFF00FF");
    track1_AR4 = IF((A4 == (1)), band17, band18)
    ;
    track1_AR4.Name = "track1_AR4";
    track1_AR4.SetAttrs("width2,ColorBlack");
    track2_AR4 = IF((A4 == (1)), band18, band17)
    ;
    track2_AR4.Name = "track2_AR4";
    track2_AR4.SetAttrs("width2,ColorBlack");
    c________________ = FILLRGN((A4 == (1)), track1_AR4, track2_AR4);
        c________________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_16 = FILLRGN((A4 == (0)), track1_AR4, track2_AR4);
        c_16.SetAttrs("ExtendLR,Brush#FFFF00FF");
    track1_AR3 = IF((A3 == (1)), band18, band19)
    ;
    track1_AR3.Name = "track1_AR3";
    track1_AR3.SetAttrs("width2,ColorBlack");
    track2_AR3 = IF((A3 == (1)), band19, band18)
    ;
    track2_AR3.Name = "track2_AR3";
    track2_AR3.SetAttrs("width2,ColorBlack");
    c_________________ = FILLRGN((A3 == (1)), track1_AR3, track2_AR3);
        c_________________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_17 = FILLRGN((A3 == (0)), track1_AR3, track2_AR3);
        c_17.SetAttrs("ExtendLR,Brush#FFFF00FF");
    track1_AR2 = IF((A2 == (1)), band19, band20)
    ;
    track1_AR2.Name = "track1_AR2";
    track1_AR2.SetAttrs("width2,ColorBlack");
    track2_AR2 = IF((A2 == (1)), band20, band19)
    ;
    track2_AR2.Name = "track2_AR2";
    track2_AR2.SetAttrs("width2,ColorBlack");
    c__________________ = FILLRGN((A2 == (1)), track1_AR2, track2_AR2);
        c__________________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_18 = FILLRGN((A2 == (0)), track1_AR2, track2_AR2);
        c_18.SetAttrs("ExtendLR,Brush#FFFF00FF");
    track1_AR1 = IF((A1 == (1)), band20, band21)
    ;
    track1_AR1.Name = "track1_AR1";
    track1_AR1.SetAttrs("width2,ColorBlack");
    track2_AR1 = IF((A1 == (1)), band21, band20)
    ;
    track2_AR1.Name = "track2_AR1";
    track2_AR1.SetAttrs("width2,ColorBlack");
    c___________________ = FILLRGN((A1 == (1)), track1_AR1, track2_AR1);
        c___________________.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData c_19 = FILLRGN((A1 == (0)), track1_AR1, track2_AR1);
        c_19.SetAttrs("ExtendLR,Brush#FFFF00FF");
    // The bottom strip, between band21 = 0 and band22 = -2, uses no flag. It compares total with
    // its value one bar back, and a rise or an unchanged value takes the first track order. For
    // example, total going from 12 to 12 counts as up, while 12 to 11 counts as down.
    track1_AR0 = IF((total >= REF(total, 1)), band21, band22)
    ;
    track1_AR0.Name = "track1_AR0";
    track1_AR0.SetAttrs("width2,ColorBlack");
    track2_AR0 = IF((total >= REF(total, 1)), band22, band21)
    ;
    track2_AR0.Name = "track2_AR0";
    track2_AR0.SetAttrs("width2,ColorBlack");
    // The fill conditions >= and < are complements, so any bar with a previous total gets one of
    // the two brushes. These brushes differ from both flag pairs used above.
    c____________________ = FILLRGN((total >= REF(total, 1)), track1_AR0, track2_AR0);
        c____________________.SetAttrs("ExtendLR,Brush#FF00FF00");
        FormulaData c_20 = FILLRGN((total < REF(total, 1)), track1_AR0, track2_AR0);
        c_20.SetAttrs("ExtendLR,Brush#FF800000");
        // Text display is switched off for all 42 track lines, covering both tracks of each of the
        // 21 strips. The lines themselves are still returned, where they act as the fill edges.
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

    // The package lists the strips from AR20 at the top down to AR0. Each strip contributes
    // track1, track2, the fill for a raised flag or rising total, then the fill for a cleared flag
    // or falling total. OBV, the averages, the flags, total and the bands serve only as inputs
    // here and are not returned themselves. The second argument is an empty string.
    return new FormulaPackage(
        new[] { track1_AR20, track2_AR20, c, c_0, track1_AR19, track2_AR19, c_, c_1, track1_AR18, track2_AR18, c__, c_2, track1_AR17, track2_AR17, c___, c_3, track1_AR16, track2_AR16, c____, c_4, track1_AR15, track2_AR15, c_____, c_5, track1_AR14, track2_AR14, c______, c_6, track1_AR13, track2_AR13, c_______, c_7, track1_AR12, track2_AR12, c________, c_8, track1_AR11, track2_AR11, c_________, c_9, track1_AR10, track2_AR10, c__________, c_10, track1_AR9, track2_AR9, c___________, c_11, track1_AR8, track2_AR8, c____________, c_12, track1_AR7, track2_AR7, c_____________, c_13, track1_AR6, track2_AR6, c______________, c_14, track1_AR5, track2_AR5, c_______________, c_15, track1_AR4, track2_AR4, c________________, c_16, track1_AR3, track2_AR3, c_________________, c_17, track1_AR2, track2_AR2, c__________________, c_18, track1_AR1, track2_AR1, c___________________, c_19, track1_AR0, track2_AR0, c____________________, c_20 }, "");
}
/// <summary>
/// Display name for the formula, returned as a fixed string.
/// </summary>
public override string LongName {
    get {
    return @"Bands";
    }
}
/// <summary>
/// The description is an empty string.
/// </summary>
public override string Description {
                get {
                    return "";
                }
} }
}
