/*
 * Builds a chart indicator from ten detrended oscillators over 3- to 30-bar averages of the close.
 * Each oscillator becomes a 1/0 flag: 1 when the close is at or above its shifted average. Run
 * sums the flags into a 0 to 100 score with a 3-bar smoothing. It also draws each flag as its own
 * 10-unit strip on a fixed ladder of band levels, with two track lines and two conditional fills
 * per strip. Everything goes back to the platform in one package: the score lines first, then the
 * strips from the longest period to the shortest.
 */
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using D = JalveVel.Edge.Scripting.FormulaData;
using P = JalveVel.Edge.Scripting.FormulaPackage;
//--------------------------------------------
namespace VALLATRO.HK
{
    //
    //split is 11, max is 110= Highest -[i]* BandWidth where i from 0 thru 11.
    //
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Does no setup; every series is rebuilt from scratch inside Run.
        /// </summary>
        public HK_Oracle_Bands_DeTrended_Price_Osc_3_Thru_30()
        {

        }
        /// <summary>
        /// Builds all series from the supplied provider in one pass, in four stages: oscillators,
        /// flags, band ladder, then tracks and fills. Each stage only reads series made in an
        /// earlier stage, so their order must be kept.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because C, CLOSE, MA and the other formula
            // calls below take their bars from this provider.
            DataProvider = DP;

            // Each oscillator subtracts an average taken several bars back from the current close.
            // The shift is the average length halved with integer division, plus one: a 3-bar
            // average is shifted 2 bars, a 9-bar one 5 bars and a 30-bar one 16 bars. The number
            // in each name is not the averaging length; DPO5 uses the 3-bar average.
            D DPO5 = C - REF(MA(CLOSE, 3), 2);
            DPO5.Name = "DPO5";
            D DPO10 = C - REF(MA(CLOSE, 6), 4);
            DPO10.Name = "DPO10";
            D DPO15 = C - REF(MA(CLOSE, 9), 5);
            DPO15.Name = "DPO15";
            D DPO20 = C - REF(MA(CLOSE, 12), 7);
            DPO20.Name = "DPO20";
            D DPO25 = C - REF(MA(CLOSE, 15), 8);
            DPO25.Name = "DPO25";
            D DPO30 = C - REF(MA(CLOSE, 18), 10);
            DPO30.Name = "DPO30";
            D DPO35 = C - REF(MA(CLOSE, 21), 11);
            DPO35.Name = "DPO35";
            D DPO40 = C - REF(MA(CLOSE, 24), 13);
            DPO40.Name = "DPO40";
            D DPO45 = C - REF(MA(CLOSE, 27), 14);
            DPO45.Name = "DPO45";
            D DPO50 = C - REF(MA(CLOSE, 30), 16);
            DPO50.Name = "DPO50";

            // A value of exactly zero counts as 1, so a close equal to the shifted average is
            // treated the same as one above it.
            D A5 = IF(DPO5 >= 0, 1, 0);
            A5.Name = "A5";
            D A10 = IF(DPO10 >= 0, 1, 0);
            A10.Name = "A10";
            D A15 = IF(DPO15 >= 0, 1, 0);
            A15.Name = "A15";
            D A20 = IF(DPO20 >= 0, 1, 0);
            A20.Name = "A20";
            D A25 = IF(DPO25 >= 0, 1, 0);
            A25.Name = "A25";
            D A30 = IF(DPO30 >= 0, 1, 0);
            A30.Name = "A30";
            D A35 = IF(DPO35 >= 0, 1, 0);
            A35.Name = "A35";
            D A40 = IF(DPO40 >= 0, 1, 0);
            A40.Name = "A40";
            D A45 = IF(DPO45 >= 0, 1, 0);
            A45.Name = "A45";
            D A50 = IF(DPO50 >= 0, 1, 0);
            A50.Name = "A50";
            //========================================================
            //      B A N D  W I D T H   C A L   ( 11  units )
            //========================================================
            D width = 11;
            // These three values are constants for every bar. They only set the vertical scale for
            // the strips, not anything taken from price.
            width.Name = "width";
            D lowest = 0;
            lowest.Name = "lowest";
            D highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 gives a band width of 10.
            D BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band steps down one width from the previous one. That gives band1 = 100, band2
            // = 90 and so on down to band11 = 0, so the ten gaps between them hold exactly ten
            // strips of height 10.
            D band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            D band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            D band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            D band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            D band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            D band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            D band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            D band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            D band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            D band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            D band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            //========================================================
            //                 T O T A L
            //========================================================
            D Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Ten flags times 10 puts the score on the same 0 to 100 scale as the band ladder. For
            // example, seven flags set gives 70.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // A 3-bar moving average of the score, drawn thicker in a separate colour. It gives a
            // smoothed companion line to the stepped score.
            D TotalA=MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            //==============================================================
            //                 T R A C K S     A N D    F I L L  
            //==============================================================
            D track1_AR50 = IF(A50 == 1, band1, band2);
            // The two tracks of a strip always sit on the same pair of bands, here band1 (100) and
            // band2 (90) for the 30-bar flag. The flag only decides which track takes the upper
            // band. The strip therefore keeps the same height on every bar whichever way the flag
            // points.
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            D track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills cover the same area between the tracks with opposite conditions, so on any
            // bar exactly one of them applies. The first brush shows flag 1 and the second shows
            // flag 0.
            D fillRGB1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fillRGB1.SetAttrs("Brush#70008000");
            D fillRGB2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fillRGB2.SetAttrs("Brush#70800000");

            // Same pattern one strip lower. The 27-bar flag fills between band2 (90) and band3
            // (80).
            D track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            D track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            D fillRGB3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fillRGB3.SetAttrs("Brush#70008000");
            D fillRGB4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fillRGB4.SetAttrs("Brush#70800000");

            D track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            D track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            D fillRGB5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fillRGB5.SetAttrs("Brush#70008000");
            D fillRGB6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fillRGB6.SetAttrs("Brush#70800000");

            D track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            D track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            D fillRGB7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fillRGB7.SetAttrs("Brush#70008000");
            D fillRGB8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fillRGB8.SetAttrs("Brush#70800000");


            // Middle strip for the 18-bar flag, between band5 (60) and band6 (50). Longer periods
            // sit above it and shorter ones below.
            D track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            D track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            D fillRGB9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fillRGB9.SetAttrs("Brush#70008000");
            D fillRGB10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fillRGB10.SetAttrs("Brush#70800000");

            D track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            D track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            D fillRGB11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fillRGB11.SetAttrs("Brush#70008000");
            D fillRGB12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fillRGB12.SetAttrs("Brush#70800000");

            D track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            D track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            D fillRGB13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fillRGB13.SetAttrs("Brush#70008000");
            D fillRGB14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fillRGB14.SetAttrs("Brush#70800000");


            // The 9-bar flag uses band8 (30) and band9 (20). Moving a strip means changing both
            // band arguments in both track lines, or its tracks stop matching its fill area.
            D track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            D track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            D fillRGB15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fillRGB15.SetAttrs("Brush#70008000");
            D fillRGB16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fillRGB16.SetAttrs("Brush#70800000");


            D track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            D track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            D fillRGB17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fillRGB17.SetAttrs("Brush#70008000");
            D fillRGB18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fillRGB18.SetAttrs("Brush#70800000");

            // Bottom strip for the 3-bar flag, between band10 (10) and band11 (0). This is the
            // last pair the ladder provides.
            D track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            D track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            D fillRGB19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fillRGB19.SetAttrs("Brush#70008000");
            D fillRGB20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fillRGB20.SetAttrs("Brush#70800000");


            // Hides the text labels of all twenty track lines, so the many strip edges do not each
            // print a value on the chart. Total and TotalA are not in this list.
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
            
            // The order here is the order the series are handed to the platform: the score and its
            // average, then each strip's two tracks followed by its two fills, from the 30-bar
            // flag down to the 3-bar one. The bands, flags and oscillators are computed but not
            // returned themselves.
            return new P(new D[] {
                                           Total,TotalA,
                                           track1_AR50,track2_AR50,fillRGB1,fillRGB2,
                                           track1_AR45,track2_AR45,fillRGB3,fillRGB4,
                                           track1_AR40,track2_AR40,fillRGB5,fillRGB6,
                                           track1_AR35,track2_AR35,fillRGB7,fillRGB8,
                                           track1_AR30,track2_AR30,fillRGB9,fillRGB10,
                                           track1_AR25,track2_AR25,fillRGB11,fillRGB12,
                                           track1_AR20,track2_AR20,fillRGB13,fillRGB14,
                                           track1_AR15,track2_AR15,fillRGB15,fillRGB16,
                                           track1_AR10,track2_AR10,fillRGB17,fillRGB18,
                                           track1_AR5,track2_AR5,fillRGB19,fillRGB20
                        }, "");
        }

        /// <summary>
        /// Short display name the platform shows for this formula.
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// Left empty, so no descriptive text is supplied with the formula.
        /// </summary>
        public override string Description => "";
    }
}
