/*
 * Builds a stacked band study from price series in a single pass through Run. For each lookback
 * window, covering the current bar plus 1 to 10 earlier bars, it derives a switching level from
 * the rolling highest high and lowest low. It then finds closes crossing that level and reduces
 * the more recent cross direction to a 0/1 flag. Each flag drives one horizontal strip, filled
 * with one brush or the other. The sum of the flags drives a bottom strip whose fill depends on
 * whether the sum held or rose versus the previous bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
     [UserCategory("HK")]

    public class HK_PS_Day_Range_Switch_2_Thru_11_Bands : FormulaBase
    {
        public HK_PS_Day_Range_Switch_2_Thru_11_Bands() : base() { }

        /// <summary>
        /// Builds every series from scratch on each call, in stages: window levels, crosses,
        /// direction flags, their sum, fixed band levels, and finally the track lines and fills
        /// that are returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any series below is built.
            DataProvider = DP;


            // AD1 is an up-switch level for the 2-bar window. When the close beats the previous
            // bar's 2-bar highest high it becomes the 2-bar lowest low, otherwise it stays at the
            // 2-bar highest high. Example: highs of 11 two bars back and 12 one bar back give
            // REF(HighestHigh(1), 1) = 12, so a close of 12.5 makes AD1 the lower of the current
            // and previous lows.
            FormulaData AD1 = IF(C > REF(HighestHigh(1), 1), LowestLow(1), HighestHigh(1));
            AD1.Name = "AD1";
            // AD2 mirrors AD1 for the downside. A close under the previous bar's 2-bar lowest low
            // switches it to the 2-bar highest high, otherwise it is the 2-bar lowest low.
            FormulaData AD2 = IF(C < REF(LowestLow(1), 1), HighestHigh(1), LowestLow(1));
            AD2.Name = "AD2";
            // The same pair of levels repeats for windows of 3 through 11 bars. The number passed
            // to HighestHigh and LowestLow is the count of earlier bars, one less than the window
            // length.
            FormulaData BD1 = IF(C > REF(HighestHigh(2), 1), LowestLow(2), HighestHigh(2));
            BD1.Name = "BD1";
            FormulaData BD2 = IF(C < REF(LowestLow(2), 1), HighestHigh(2), LowestLow(2));
            BD2.Name = "BD2";
            FormulaData CD1 = IF(C > REF(HighestHigh(3), 1), LowestLow(3), HighestHigh(3));
            CD1.Name = "CD1";
            FormulaData CD2 = IF(C < REF(LowestLow(3), 1), HighestHigh(3), LowestLow(3));
            CD2.Name = "CD2";
            FormulaData DD1 = IF(C > REF(HighestHigh(4), 1), LowestLow(4), HighestHigh(4));
            DD1.Name = "DD1";
            FormulaData DD2 = IF(C < REF(LowestLow(4), 1), HighestHigh(4), LowestLow(4));
            DD2.Name = "DD2";
            FormulaData ED1 = IF(C > REF(HighestHigh(5), 1), LowestLow(5), HighestHigh(5));
            ED1.Name = "ED1";
            FormulaData ED2 = IF(C < REF(LowestLow(5), 1), HighestHigh(5), LowestLow(5));
            ED2.Name = "ED2";
            FormulaData FD1 = IF(C > REF(HighestHigh(6), 1), LowestLow(6), HighestHigh(6));
            FD1.Name = "FD1";
            FormulaData FD2 = IF(C < REF(LowestLow(6), 1), HighestHigh(6), LowestLow(6));
            FD2.Name = "FD2";
            FormulaData GD1 = IF(C > REF(HighestHigh(7), 1), LowestLow(7), HighestHigh(7));
            GD1.Name = "GD1";
            FormulaData GD2 = IF(C < REF(LowestLow(7), 1), HighestHigh(7), LowestLow(7));
            GD2.Name = "GD2";
            FormulaData HD1 = IF(C > REF(HighestHigh(8), 1), LowestLow(8), HighestHigh(8));
            HD1.Name = "HD1";
            FormulaData HD2 = IF(C < REF(LowestLow(8), 1), HighestHigh(8), LowestLow(8));
            HD2.Name = "HD2";
            FormulaData ID1 = IF(C > REF(HighestHigh(9), 1), LowestLow(9), HighestHigh(9));
            ID1.Name = "ID1";
            FormulaData ID2 = IF(C < REF(LowestLow(9), 1), HighestHigh(9), LowestLow(9));
            ID2.Name = "ID2";
            FormulaData JD1 = IF(C > REF(HighestHigh(10), 1), LowestLow(10), HighestHigh(10));
            JD1.Name = "JD1";
            FormulaData JD2 = IF(C < REF(LowestLow(10), 1), HighestHigh(10), LowestLow(10));
            JD2.Name = "JD2";
            // The "a" series mark the close crossing up through the D1 level of the same window,
            // and the "b" series mark the D2 level crossing up through the close, that is, the
            // close dropping under D2.
            FormulaData aa = CROSS(C, AD1);
            aa.Name = "aa";
            FormulaData ab = CROSS(AD2, C);
            ab.Name = "ab";
            FormulaData ba = CROSS(C, BD1);
            ba.Name = "ba";
            FormulaData bb = CROSS(BD2, C);
            bb.Name = "bb";
            FormulaData ca = CROSS(C, CD1);
            ca.Name = "ca";
            FormulaData cb = CROSS(CD2, C);
            cb.Name = "cb";
            FormulaData da = CROSS(C, DD1);
            da.Name = "da";
            FormulaData db = CROSS(DD2, C);
            db.Name = "db";
            FormulaData ea = CROSS(C, ED1);
            ea.Name = "ea";
            FormulaData eb = CROSS(ED2, C);
            eb.Name = "eb";
            FormulaData fa = CROSS(C, FD1);
            fa.Name = "fa";
            FormulaData fb = CROSS(FD2, C);
            fb.Name = "fb";
            FormulaData ga = CROSS(C, GD1);
            ga.Name = "ga";
            FormulaData gb = CROSS(GD2, C);
            gb.Name = "gb";
            FormulaData ha = CROSS(C, HD1);
            ha.Name = "ha";
            FormulaData hb = CROSS(HD2, C);
            hb.Name = "hb";
            FormulaData ia = CROSS(C, ID1);
            ia.Name = "ia";
            FormulaData ib = CROSS(ID2, C);
            ib.Name = "ib";
            FormulaData ja = CROSS(C, JD1);
            ja.Name = "ja";
            FormulaData jb = CROSS(JD2, C);
            jb.Name = "jb";
            // BARSSINCE counts bars back to the latest true value, so Long is 1 when the up-cross
            // is more recent than the down-cross. Example: an up-cross 3 bars ago and a down-cross
            // 7 bars ago give 3 < 7, so aLong is 1 and aShort is 0. Equal counts leave both at 0.
            FormulaData aLong = BARSSINCE(aa) < BARSSINCE(ab);
            aLong.Name = "aLong";
            aLong.SetAttrs("ColorGreen");
            // Short uses the opposite comparison to Long, so on any bar at most one of the two is
            // 1.
            FormulaData aShort = BARSSINCE(aa) > BARSSINCE(ab);
            aShort.Name = "aShort";
            aShort.SetAttrs("ColorRed");
            FormulaData bLong = BARSSINCE(ba) < BARSSINCE(bb);
            bLong.Name = "bLong";
            bLong.SetAttrs("ColorGreen");
            FormulaData bShort = BARSSINCE(ba) > BARSSINCE(bb);
            bShort.Name = "bShort";
            bShort.SetAttrs("ColorRed");
            FormulaData cLong = BARSSINCE(ca) < BARSSINCE(cb);
            cLong.Name = "cLong";
            cLong.SetAttrs("ColorGreen");
            FormulaData cShort = BARSSINCE(ca) > BARSSINCE(cb);
            cShort.Name = "cShort";
            cShort.SetAttrs("ColorRed");
            FormulaData dLong = BARSSINCE(da) < BARSSINCE(db);
            dLong.Name = "dLong";
            dLong.SetAttrs("ColorGreen");
            FormulaData dShort = BARSSINCE(da) > BARSSINCE(db);
            dShort.Name = "dShort";
            dShort.SetAttrs("ColorRed");
            FormulaData eLong = BARSSINCE(ea) < BARSSINCE(eb);
            eLong.Name = "eLong";
            eLong.SetAttrs("ColorGreen");
            FormulaData eShort = BARSSINCE(ea) > BARSSINCE(eb);
            eShort.Name = "eShort";
            eShort.SetAttrs("ColorRed");
            FormulaData fLong = BARSSINCE(fa) < BARSSINCE(fb);
            fLong.Name = "fLong";
            fLong.SetAttrs("ColorGreen");
            FormulaData fShort = BARSSINCE(fa) > BARSSINCE(fb);
            fShort.Name = "fShort";
            fShort.SetAttrs("ColorRed");
            FormulaData gLong = BARSSINCE(ga) < BARSSINCE(gb);
            gLong.Name = "gLong";
            gLong.SetAttrs("ColorGreen");
            FormulaData gShort = BARSSINCE(ga) > BARSSINCE(gb);
            gShort.Name = "gShort";
            gShort.SetAttrs("ColorRed");
            FormulaData hLong = BARSSINCE(ha) < BARSSINCE(hb);
            hLong.Name = "hLong";
            hLong.SetAttrs("ColorGreen");
            FormulaData hShort = BARSSINCE(ha) > BARSSINCE(hb);
            hShort.Name = "hShort";
            hShort.SetAttrs("ColorRed");
            FormulaData iLong = BARSSINCE(ia) < BARSSINCE(ib);
            iLong.Name = "iLong";
            iLong.SetAttrs("ColorGreen");
            FormulaData iShort = BARSSINCE(ia) > BARSSINCE(ib);
            iShort.Name = "iShort";
            iShort.SetAttrs("ColorRed");
            FormulaData jLong = BARSSINCE(ja) < BARSSINCE(jb);
            jLong.Name = "jLong";
            jLong.SetAttrs("ColorGreen");
            FormulaData jShort = BARSSINCE(ja) > BARSSINCE(jb);
            jShort.Name = "jShort";
            jShort.SetAttrs("ColorRed");
            // Each A flag holds 1 only where its Long series equals 1, and 0 otherwise. The A
            // number matches the window length in bars: A2 comes from the 2-bar window and A11
            // from the 11-bar window.
            FormulaData A2 = IF(aLong == 1, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(bLong == 1, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(cLong == 1, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(dLong == 1, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(eLong == 1, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(fLong == 1, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(gLong == 1, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(hLong == 1, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(iLong == 1, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(jLong == 1, 1, 0);
            A11.Name = "A11";
            // Total counts how many of the ten windows currently lean up, so it ranges from 0 to
            // 10.
            FormulaData Total = A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11;
            Total.Name = "Total";
            // width, lowest and highest are constant series that fix the vertical layout. Changing
            // any one of them moves every band level below.
            FormulaData width = 12;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 24;
            highest.Name = "highest";
            // With the values above, BandWidth = (24 - 0) / 12 = 2.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band level steps down by BandWidth from highest, giving band1 = 22, band2 = 20,
            // and so on down to band11 = 2 and band12 = 0. Each adjacent pair bounds one strip.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth;
            band12.Name = "band12";
            // The strip for the 11-bar flag A11 sits between band1 and band2, 20 to 22 with the
            // default values. The two tracks always span that same interval and only swap which of
            // them takes the upper level as A11 flips.
            FormulaData track1_AR10 = IF(A11 == 1, band1, band2);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A11 == 1, band2, band1);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            // The two fills cover the same strip under complementary conditions, A11 == 1 and A11
            // == 0. Because A11 is only ever 0 or 1, exactly one of the two brushes applies on
            // each bar.
            FormulaData R10_Green = base.FILLRGN((A11 == 1), track1_AR10, track2_AR10);
            R10_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R10_Red = base.FILLRGN((A11 == 0), track1_AR10, track2_AR10);
            R10_Red.SetAttrs("Brush#FFFF00FF");
            // The 10-bar flag A10 gets the next strip down, between band2 and band3, which is 18
            // to 20 by default.
            FormulaData track1_AR9 = IF(A10 == 1, band2, band3);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A10 == 1, band3, band2);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            // The fill pair uses the same complementary conditions and brushes as the strip above,
            // keyed to A10.
            FormulaData R9_Green = base.FILLRGN((A10 == 1), track1_AR9, track2_AR9);
            R9_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R9_Red = base.FILLRGN((A10 == 0), track1_AR9, track2_AR9);
            R9_Red.SetAttrs("Brush#FFFF00FF");
            // The 9-bar flag A9 gets the strip between band3 and band4, 16 to 18 by default.
            FormulaData track1_AR8 = IF(A9 == 1, band3, band4);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A9 == 1, band4, band3);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData R8_Green = base.FILLRGN((A9 == 1), track1_AR8, track2_AR8);
            R8_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R8_Red = base.FILLRGN((A9 == 0), track1_AR8, track2_AR8);
            R8_Red.SetAttrs("Brush#FFFF00FF");
            // The 8-bar flag A8 gets the strip between band4 and band5, 14 to 16 by default.
            FormulaData track1_AR7 = IF(A8 == 1, band4, band5);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A8 == 1, band5, band4);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData R7_Green = base.FILLRGN((A8 == 1), track1_AR7, track2_AR7);
            R7_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R7_Red = base.FILLRGN((A8 == 0), track1_AR7, track2_AR7);
            R7_Red.SetAttrs("Brush#FFFF00FF");
            // The 7-bar flag A7 gets the strip between band5 and band6, 12 to 14 by default.
            FormulaData track1_AR6 = IF(A7 == 1, band5, band6);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A7 == 1, band6, band5);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData R6_Green = base.FILLRGN((A7 == 1), track1_AR6, track2_AR6);
            R6_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R6_Red = base.FILLRGN((A7 == 0), track1_AR6, track2_AR6);
            R6_Red.SetAttrs("Brush#FFFF00FF");
            // The 6-bar flag A6 gets the strip between band6 and band7, 10 to 12 by default.
            FormulaData track1_AR5 = IF(A6 == 1, band6, band7);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A6 == 1, band7, band6);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData R5_Green = base.FILLRGN((A6 == 1), track1_AR5, track2_AR5);
            R5_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R5_Red = base.FILLRGN((A6 == 0), track1_AR5, track2_AR5);
            R5_Red.SetAttrs("Brush#FFFF00FF");
            // The 5-bar flag A5 gets the strip between band7 and band8, 8 to 10 by default.
            FormulaData track1_AR4 = IF(A5 == 1, band7, band8);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A5 == 1, band8, band7);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData R4_Green = base.FILLRGN((A5 == 1), track1_AR4, track2_AR4);
            R4_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R4_Red = base.FILLRGN((A5 == 0), track1_AR4, track2_AR4);
            R4_Red.SetAttrs("Brush#FFFF00FF");
            // The 4-bar flag A4 gets the strip between band8 and band9, 6 to 8 by default.
            FormulaData track1_AR3 = IF(A4 == 1, band8, band9);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A4 == 1, band9, band8);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData R3_Green = base.FILLRGN((A4 == 1), track1_AR3, track2_AR3);
            R3_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R3_Red = base.FILLRGN((A4 == 0), track1_AR3, track2_AR3);
            R3_Red.SetAttrs("Brush#FFFF00FF");
            // The 3-bar flag A3 gets the strip between band9 and band10, 4 to 6 by default.
            FormulaData track1_AR2 = IF(A3 == 1, band9, band10);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A3 == 1, band10, band9);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData R2_Green = base.FILLRGN((A3 == 1), track1_AR2, track2_AR2);
            R2_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R2_Red = base.FILLRGN((A3 == 0), track1_AR2, track2_AR2);
            R2_Red.SetAttrs("Brush#FFFF00FF");
            // The 2-bar flag A2 gets the lowest flag strip, between band10 and band11, 2 to 4 by
            // default.
            FormulaData track1_AR1 = IF(A2 == 1, band10, band11);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A2 == 1, band11, band10);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData R1_Green = base.FILLRGN((A2 == 1), track1_AR1, track2_AR1);
            R1_Green.SetAttrs("Brush#FF00FFFF");
            FormulaData R1_Red = base.FILLRGN((A2 == 0), track1_AR1, track2_AR1);
            R1_Red.SetAttrs("Brush#FFFF00FF");
            // The bottom strip, between band11 and band12 (0 to 2 by default), compares Total with
            // its previous-bar value instead of reading a single flag. An unchanged count counts
            // as held, because the test is >=. Example: Total going from 6 to 6 takes the first
            // branch, while 6 to 5 takes the second.
            FormulaData track1_AR0 = IF((Total >= REF(Total, 1)), band11, band12);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF((Total >= REF(Total, 1)), band12, band11);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // This fill uses the same condition as the tracks, so it covers the bars where Total
            // held or rose.
            FormulaData Total_NotRed = base.FILLRGN((Total >= REF(Total, 1)), track1_AR0, track2_AR0);
            Total_NotRed.SetAttrs("Brush#FF00FF00");
            // This fill uses the strict opposite test, so it covers only the bars where Total fell
            // from the previous bar. Its brush differs from the one used on the upper strips.
            FormulaData Total_Red = base.FILLRGN((Total < REF(Total, 1)), track1_AR0, track2_AR0);
            Total_Red.SetAttrs("Brush#FF800000");
            // Turns off the value text of the track lines for the strips AR1 through AR10.
            base.SETTEXTVISIBLE(track1_AR1, false);
            base.SETTEXTVISIBLE(track2_AR1, false);
            base.SETTEXTVISIBLE(track1_AR2, false);
            base.SETTEXTVISIBLE(track2_AR2, false);
            base.SETTEXTVISIBLE(track1_AR3, false);
            base.SETTEXTVISIBLE(track2_AR3, false);
            base.SETTEXTVISIBLE(track1_AR4, false);
            base.SETTEXTVISIBLE(track2_AR4, false);
            base.SETTEXTVISIBLE(track1_AR5, false);
            base.SETTEXTVISIBLE(track2_AR5, false);
            base.SETTEXTVISIBLE(track1_AR6, false);
            base.SETTEXTVISIBLE(track2_AR6, false);
            base.SETTEXTVISIBLE(track1_AR7, false);
            base.SETTEXTVISIBLE(track2_AR7, false);
            base.SETTEXTVISIBLE(track1_AR8, false);
            base.SETTEXTVISIBLE(track2_AR8, false);
            base.SETTEXTVISIBLE(track1_AR9, false);
            base.SETTEXTVISIBLE(track2_AR9, false);
            base.SETTEXTVISIBLE(track1_AR10, false);
            base.SETTEXTVISIBLE(track2_AR10, false);
            // Returns 44 series ordered from the top strip to the bottom strip. Each strip
            // contributes its two track lines followed by its two fills, so adding or removing a
            // strip means changing this array as well.
            return new FormulaPackage(new FormulaData[] { 
            track1_AR10, track2_AR10, R10_Green, R10_Red, track1_AR9,
            track2_AR9, R9_Green, R9_Red, track1_AR8, track2_AR8, R8_Green,
            R8_Red, track1_AR7, track2_AR7, R7_Green, R7_Red, track1_AR6,
            track2_AR6, R6_Green, R6_Red, track1_AR5, track2_AR5, R5_Green,
            R5_Red, track1_AR4, track2_AR4, R4_Green, R4_Red, track1_AR3,
            track2_AR3, R3_Green, R3_Red, track1_AR2, track2_AR2, R2_Green,
            R2_Red, track1_AR1, track2_AR1, R1_Green, R1_Red, track1_AR0, track2_AR0, Total_NotRed, Total_Red
                }, ""
            );



        }

        /// <summary>
        /// Returns, per bar, the highest H over the current bar and the previous `bars` bars, which
        /// is bars + 1 bars in all. Example: bars = 3 starts from REF(H, 3), takes the max with
        /// REF(H, 2) and then REF(H, 1), and finally takes the max with the current H.
        /// </summary>
        private FormulaData HighestHigh(int bars)
        {
            FormulaData result = REF(H, bars);
            // The loop folds in each earlier bar from the oldest toward the newest. For bars = 1
            // it does not run, so the result is MAX of H and REF(H, 1).
            for (int i = bars - 1; i >= 1; i--)
                result = MAX(new FormulaData[] { REF(H, i), result });
            return MAX(new FormulaData[] { H, result });
        }

        /// <summary>
        /// Mirrors HighestHigh using L and MIN. It returns the lowest L over the current bar and
        /// the previous `bars` bars.
        /// </summary>
        private FormulaData LowestLow(int bars)
        {
            FormulaData result = REF(L, bars);
            for (int i = bars - 1; i >= 1; i--)
                result = MIN(new FormulaData[] { REF(L, i), result });
            return MIN(new FormulaData[] { L, result });
        }

        /// <summary>
        /// Gives the study's display name, "Bands". Description is left as an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }

    }

    
}
