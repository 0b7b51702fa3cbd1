/*
 * Builds a banded money-flow chart. Each bar's typical price times volume is split into positive
 * and negative flow by comparing that bar's typical price with the previous bar's. A money flow
 * index is then computed for ten lookbacks of 11, 22, and so on up to 110 bars. Each index becomes
 * a 0/1 flag (index at least 50), and the flags are summed into Total, with TotalA as its 3-bar
 * average. Eleven fixed levels from 100 down to 0 cut the pane into ten strips, one per lookback,
 * each filled by one of two conditional fills chosen by that flag.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Title:        HK_Oracle_Bands_Money_Flow_Index
    /// Description:  Oracle bands using Money Flow Index
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_11_Thru_110 : FormulaBase
    {
        /// <summary>
        /// Does no setup; all series are built inside Run.
        /// </summary>
        public HK_Oracle_Bands_Money_Flow_Index_11_Thru_110()
        {
        }

        /// <summary>
        /// Builds every series from the data in DP in one pass and returns 42 of them: Total,
        /// TotalA, then four series for each of the ten strips.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is stored before any series is built, so this assignment comes ahead of every
            // read of HIGH, LOW, CLOSE and V below.
            DataProvider = DP;

            // TP=(H+L+C)/3
            FormulaData TP = (HIGH + LOW + CLOSE) / 3;
            // Typical price per bar; for example H 12, L 9, C 9 give TP (12 + 9 + 9) / 3 = 10.
            TP.Name = "TP";
            // LTP=REF(TP,1)
            FormulaData LTP = REF(TP, 1);
            // LTP is TP shifted back one bar, so each bar's TP is compared with its predecessor's.
            LTP.Name = "LTP";
            // MF=TP*V
            FormulaData MF = TP * V;
            // Raw money flow per bar; TP 10 with V 500 gives MF 5000.
            MF.Name = "MF";
            // PMF=IF(TP>LTP,MF,0)
            FormulaData PMF = IF(TP > LTP, MF, 0.0);
            // PMF carries the bar's MF only where TP rose strictly above LTP, and 0 elsewhere.
            PMF.Name = "PMF";
            // NMF=IF(TP<=LTP,MF,0)
            FormulaData NMF = IF(TP <= LTP, MF, 0.0);
            // A bar whose TP equals LTP goes to NMF, so an unchanged typical price counts as
            // negative flow, not positive.
            NMF.Name = "NMF";
            // MR5=MA(PMF,11)/MA(NMF,11)
            FormulaData MR5 = MA(PMF, 11) / MA(NMF, 11);
            // MR5 divides the 11-bar average of positive flow by the 11-bar average of negative
            // flow; averages of 300 and 100 give MR5 = 3.
            MR5.Name = "MR5";
            // MFI5=100-100/(1+MR5)
            FormulaData MFI5 = 100 - (100 / (1 + MR5));
            // With MR5 = 3 this gives 100 - 100 / 4 = 75. For any ratio of 0 or more MFI5 lies
            // from 0 up to 100 and equals 50 exactly when MR5 is 1, so MFI5 >= 50 means the
            // positive average is at least the negative one.
            MFI5.Name = "MFI5";
            // MR10=MA(PMF,22)/MA(NMF,22)
            FormulaData MR10 = MA(PMF, 22) / MA(NMF, 22);
            // The remaining pairs repeat the same two steps with lookbacks of 22, 33, 44, 55, 66,
            // 77, 88, 99 and 110 bars; the numeral in each name is not the lookback, since MR10
            // uses 22 bars and MR50 uses 110.
            MR10.Name = "MR10";
            // MFI10=100-100/(1+MR10)
            FormulaData MFI10 = 100 - (100 / (1 + MR10));
            MFI10.Name = "MFI10";
            // MR15=MA(PMF,33)/MA(NMF,33)
            FormulaData MR15 = MA(PMF, 33) / MA(NMF, 33);
            MR15.Name = "MR15";
            // MFI15=100-100/(1+MR15)
            FormulaData MFI15 = 100 - (100 / (1 + MR15));
            MFI15.Name = "MFI15";
            // MR20=MA(PMF,44)/MA(NMF,44)
            FormulaData MR20 = MA(PMF, 44) / MA(NMF, 44);
            MR20.Name = "MR20";
            // MFI20=100-100/(1+MR20)
            FormulaData MFI20 = 100 - (100 / (1 + MR20));
            MFI20.Name = "MFI20";
            // MR25=MA(PMF,55)/MA(NMF,55)
            FormulaData MR25 = MA(PMF, 55) / MA(NMF, 55);
            MR25.Name = "MR25";
            // MFI25=100-100/(1+MR25)
            FormulaData MFI25 = 100 - (100 / (1 + MR25));
            MFI25.Name = "MFI25";
            // MR30=MA(PMF,66)/MA(NMF,66)
            FormulaData MR30 = MA(PMF, 66) / MA(NMF, 66);
            MR30.Name = "MR30";
            // MFI30=100-100/(1+MR30)
            FormulaData MFI30 = 100 - (100 / (1 + MR30));
            MFI30.Name = "MFI30";
            // MR35=MA(PMF,77)/MA(NMF,77)
            FormulaData MR35 = MA(PMF, 77) / MA(NMF, 77);
            MR35.Name = "MR35";
            // MFI35=100-100/(1+MR35)
            FormulaData MFI35 = 100 - (100 / (1 + MR35));
            MFI35.Name = "MFI35";
            // MR40=MA(PMF,88)/MA(NMF,88)
            FormulaData MR40 = MA(PMF, 88) / MA(NMF, 88);
            MR40.Name = "MR40";
            // MFI40=100-100/(1+MR40)
            FormulaData MFI40 = 100 - (100 / (1 + MR40));
            MFI40.Name = "MFI40";
            // MR45=MA(PMF,99)/MA(NMF,99)
            FormulaData MR45 = MA(PMF, 99) / MA(NMF, 99);
            MR45.Name = "MR45";
            // MFI45=100-100/(1+MR45)
            FormulaData MFI45 = 100 - (100 / (1 + MR45));
            MFI45.Name = "MFI45";
            // MR50=MA(PMF,110)/MA(NMF,110)
            FormulaData MR50 = MA(PMF, 110) / MA(NMF, 110);
            MR50.Name = "MR50";
            // MFI50=100-100/(1+MR50)
            FormulaData MFI50 = 100 - (100 / (1 + MR50));
            // MFI50, from the 110-bar lookback, later decides the top strip; MFI5, from the 11-bar
            // lookback, decides the bottom one.
            MFI50.Name = "MFI50";
            // A5=IF(MFI5>=50,1,0)
            FormulaData A5 = IF(MFI5 >= 50, 1.0, 0.0);
            // A5 is exactly 1.0 when MFI5 is at least 50 and exactly 0.0 otherwise; the == 1 and
            // == 0 tests on these flags further down depend on these two exact values.
            A5.Name = "A5";
            // A10=IF(MFI10>=50,1,0)
            FormulaData A10 = IF(MFI10 >= 50, 1.0, 0.0);
            A10.Name = "A10";
            // A15=IF(MFI15>=50,1,0)
            FormulaData A15 = IF(MFI15 >= 50, 1.0, 0.0);
            A15.Name = "A15";
            // A20=IF(MFI20>=50,1,0)
            FormulaData A20 = IF(MFI20 >= 50, 1.0, 0.0);
            A20.Name = "A20";
            // A25=IF(MFI25>=50,1,0)
            FormulaData A25 = IF(MFI25 >= 50, 1.0, 0.0);
            A25.Name = "A25";
            // A30=IF(MFI30>=50,1,0)
            FormulaData A30 = IF(MFI30 >= 50, 1.0, 0.0);
            A30.Name = "A30";
            // A35=IF(MFI35>=50,1,0)
            FormulaData A35 = IF(MFI35 >= 50, 1.0, 0.0);
            A35.Name = "A35";
            // A40=IF(MFI40>=50,1,0)
            FormulaData A40 = IF(MFI40 >= 50, 1.0, 0.0);
            A40.Name = "A40";
            // A45=IF(MFI45>=50,1,0)
            FormulaData A45 = IF(MFI45 >= 50, 1.0, 0.0);
            A45.Name = "A45";
            // A50=IF(MFI50>=50,1,0)
            FormulaData A50 = IF(MFI50 >= 50, 1.0, 0.0);
            // A50 applies the same at-least-50 rule to the 110-bar index; the nine flags between
            // follow the same rule for their own lookbacks.
            A50.Name = "A50";
            // Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Total counts the flags that are set and scales by 10, so it moves in steps of 10
            // from 0 to 100; seven flags set give 70.
            Total.Name = "Total";
            // TotalA=MA(Total,3)
            FormulaData TotalA = MA(Total, 3);
            // TotalA averages the last three Totals; Totals of 70, 80 and 90 give 80.
            TotalA.Name = "TotalA";
            // width=11
            FormulaData width = 11;
            width.Name = "width";
            // lowest=0
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            // highest=110
            FormulaData highest = 110;
            // width, lowest and highest are constant series; 110 split over 11 gives a strip
            // height of 10 and puts the top band at 100, level with the largest possible Total.
            highest.Name = "highest";
            // BandWidth=(highest-lowest)/width
            FormulaData BandWidth = (highest - lowest) / width;
            // (110 - 0) / 11 = 10, so every strip below is 10 units tall.
            BandWidth.Name = "BandWidth";
            // band1=highest-BandWidth
            FormulaData band1 = highest - BandWidth;
            // band1 = 110 - 10 = 100.
            band1.Name = "band1";
            // band2=band1-BandWidth
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            // band3=band2-BandWidth
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            // band4=band3-BandWidth
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            // band5=band4-BandWidth
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            // band6=band5-BandWidth
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            // band7=band6-BandWidth
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            // band8=band7-BandWidth
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            // band9=band8-BandWidth
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            // band10=band9-BandWidth
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            // band11=band10-BandWidth
            FormulaData band11 = band10 - BandWidth;
            // Each band is 10 below the one before (band2 90, band3 80, down to band10 10), so
            // band11 is 0, equal to lowest, and the eleven bands cut 0 to 100 into ten strips.
            band11.Name = "band11";
            // track1_AR50=IF(A50=1,band1,band2)
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            // The 110-bar flag owns the top strip, band1 (100) to band2 (90). When A50 is 1,
            // track1 is the upper edge 100; when A50 is 0, it is the lower edge 90.
            track1_AR50.Name = "track1_AR50";
            // track2_AR50=IF(A50=1,band2,band1)
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            // track2 takes whichever edge track1 did not, so track1 minus track2 is +10 when A50
            // is 1 and -10 when it is 0, while both always sit on the same two levels.
            track2_AR50.Name = "track2_AR50";
            // FILLRGN(A50=1,track1_AR50,track2_AR50)
            FormulaData AR50Up = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            // AR50Up is built from the condition A50 == 1 and both tracks, and gets the first
            // brush string.
            AR50Up.SetAttrs("Brush#70008000");

            // AR50Dn uses the same two tracks but the condition A50 == 0 and a second brush
            // string; because A50 is only ever 1.0 or 0.0, exactly one of the two conditions holds
            // on each bar.
            FormulaData AR50Dn = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AR50Dn.SetAttrs("Brush#70800000");

            // track1_AR45=IF(A45=1,band2,band3)
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            // Same pattern one strip lower: the 99-bar flag A45 owns band2 (90) to band3 (80),
            // with its own Up and Dn fills.
            track1_AR45.Name = "track1_AR45";
            // track2_AR45=IF(A45=1,band3,band2)
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            // FILLRGN(A45=1,track1_AR45,track2_AR45)
            FormulaData AR45Up = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AR45Up.SetAttrs("Brush#70008000");
            FormulaData AR45Dn = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AR45Dn.SetAttrs("Brush#70800000");
            // track1_AR40=IF(A40=1,band3,band4)
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            // A40, from 88 bars, owns band3 (80) to band4 (70); each following group steps one
            // strip down in the same way.
            track1_AR40.Name = "track1_AR40";
            // track2_AR40=IF(A40=1,band4,band3)
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            // FILLRGN(A40=1,track1_AR40,track2_AR40)
            FormulaData AR40Up = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AR40Up.SetAttrs("Brush#70008000");
            FormulaData AR40Dn = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AR40Dn.SetAttrs("Brush#70800000");
            // track1_AR35=IF(A35=1,band4,band5)
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            // track2_AR35=IF(A35=1,band5,band4)
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            // FILLRGN(A35=1,track1_AR35,track2_AR35)
            FormulaData AR35Up = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AR35Up.SetAttrs("Brush#70008000");
            FormulaData AR35Dn = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AR35Dn.SetAttrs("Brush#70800000");
            // track1_AR30=IF(A30=1,band5,band6)
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            // track2_AR30=IF(A30=1,band6,band5)
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            // FILLRGN(A30=1,track1_AR30,track2_AR30)
            FormulaData AR30Up = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AR30Up.SetAttrs("Brush#70008000");
            FormulaData AR30Dn = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AR30Dn.SetAttrs("Brush#70800000");
            // track1_AR25=IF(A25=1,band6,band7)
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            // A25, from 55 bars, owns the strip from band6 (50) to band7 (40), the lower half of
            // the pane's centre.
            track1_AR25.Name = "track1_AR25";
            // track2_AR25=IF(A25=1,band7,band6)
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            // FILLRGN(A25=1,track1_AR25,track2_AR25)
            FormulaData AR25Up = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AR25Up.SetAttrs("Brush#70008000");
            FormulaData AR25Dn = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AR25Dn.SetAttrs("Brush#70800000");
            // track1_AR20=IF(A20=1,band7,band8)
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            // track2_AR20=IF(A20=1,band8,band7)
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            // FILLRGN(A20=1,track1_AR20,track2_AR20)
            FormulaData AR20Up = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20Up.SetAttrs("Brush#70008000");
            FormulaData AR20Dn = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20Dn.SetAttrs("Brush#70800000");
            // track1_AR15=IF(A15=1,band8,band9)
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            // track2_AR15=IF(A15=1,band9,band8)
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            // FILLRGN(A15=1,track1_AR15,track2_AR15)
            FormulaData AR15Up = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15Up.SetAttrs("Brush#70008000");
            FormulaData AR15Dn = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15Dn.SetAttrs("Brush#70800000");
            // track1_AR10=IF(A10=1,band9,band10)
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            // track2_AR10=IF(A10=1,band10,band9)
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            // FILLRGN(A10=1,track1_AR10,track2_AR10)
            FormulaData AR10Up = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10Up.SetAttrs("Brush#70008000");
            FormulaData AR10Dn = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10Dn.SetAttrs("Brush#70800000");
            // track1_AR5=IF(A5=1,band10,band11)
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            // The 11-bar flag A5 owns the bottom strip, band10 (10) to band11 (0).
            track1_AR5.Name = "track1_AR5";
            // track2_AR5=IF(A5=1,band11,band10)
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            // FILLRGN(A5=1,track1_AR5,track2_AR5)
            FormulaData AR5Up = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5Up.SetAttrs("Brush#70008000");
            FormulaData AR5Dn = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5Dn.SetAttrs("Brush#70800000");
            // All 20 track series, two per strip, are passed to SETTEXTVISIBLE with false; a track
            // added for a new strip needs the same pair of calls.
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

            // Total is styled Width2 black and TotalA Width2 red, so the raw count and its 3-bar
            // average draw as separate lines over the strips.
            Total.SetAttrs("Width2,ColorBlack");
            TotalA.SetAttrs("Width2,ColorRed");
            band1.SetAttrs("Width2,ColorBlack");
            band2.SetAttrs("Width2,ColorBlack");
            band3.SetAttrs("Width2,ColorBlack");
            band4.SetAttrs("Width2,ColorBlack");
            band5.SetAttrs("Width2,ColorBlack");
            band6.SetAttrs("Width2,ColorBlack");
            band7.SetAttrs("Width2,ColorBlack");
            band8.SetAttrs("Width2,ColorBlack");
            band9.SetAttrs("Width2,ColorBlack");
            band10.SetAttrs("Width2,ColorBlack");
            band11.SetAttrs("Width2,ColorBlack");
            // Every track gets the same width and black colour, so the two edges of each strip
            // look alike whichever way the flag has swapped them.
            track1_AR50.SetAttrs("width2,ColorBlack");
            track2_AR50.SetAttrs("width2,ColorBlack");
            track1_AR45.SetAttrs("width2,ColorBlack");
            track2_AR45.SetAttrs("width2,ColorBlack");
            track1_AR40.SetAttrs("width2,ColorBlack");
            track2_AR40.SetAttrs("width2,ColorBlack");
            track1_AR35.SetAttrs("width2,ColorBlack");
            track2_AR35.SetAttrs("width2,ColorBlack");
            track1_AR30.SetAttrs("width2,ColorBlack");
            track2_AR30.SetAttrs("width2,ColorBlack");
            track1_AR25.SetAttrs("width2,ColorBlack");
            track2_AR25.SetAttrs("width2,ColorBlack");
            track1_AR20.SetAttrs("width2,ColorBlack");
            track2_AR20.SetAttrs("width2,ColorBlack");
            track1_AR15.SetAttrs("width2,ColorBlack");
            track2_AR15.SetAttrs("width2,ColorBlack");
            track1_AR10.SetAttrs("width2,ColorBlack");
            track2_AR10.SetAttrs("width2,ColorBlack");
            track1_AR5.SetAttrs("width2,ColorBlack");
            track2_AR5.SetAttrs("width2,ColorBlack");

            // The package holds Total and TotalA first, then each strip from the top (110-bar)
            // down to the bottom (11-bar) as track1, track2, Up fill, Dn fill; keep that
            // four-series grouping when adding or removing a strip.
            return new FormulaPackage(new FormulaData[]
                                          {
                                              Total,
                                              TotalA,
                                              track1_AR50,
                                              track2_AR50,
                                              AR50Up,
                                              AR50Dn,
                                              track1_AR45,
                                              track2_AR45,
                                              AR45Up,
                                              AR45Dn,
                                              track1_AR40,
                                              track2_AR40,
                                              AR40Up,
                                              AR40Dn,
                                              track1_AR35,
                                              track2_AR35,
                                              AR35Up,
                                              AR35Dn,
                                              track1_AR30,
                                              track2_AR30,
                                              AR30Up,
                                              AR30Dn,
                                              track1_AR25,
                                              track2_AR25,
                                              AR25Up,
                                              AR25Dn,
                                              track1_AR20,
                                              track2_AR20,
                                              AR20Up,
                                              AR20Dn,
                                              track1_AR15,
                                              track2_AR15,
                                              AR15Up,
                                              AR15Dn,
                                              track1_AR10,
                                              track2_AR10,
                                              AR10Up,
                                              AR10Dn,
                                              track1_AR5,
                                              track2_AR5,
                                              AR5Up,
                                              AR5Dn
                                          }, ""
                );
        }

        /// <summary>
        /// Returns the short name "Bands" rather than the class name.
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
