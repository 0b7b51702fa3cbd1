/*
 * Builds a stacked chart indicator from ten pairs of RWI_H and RWI_L series, and each pair is
 * called with its own two arguments. Run compares each pair into a flag that is 1 or 0. It adds
 * the ten flags into a score from 0 to 100 and also takes a 3-period MA of that score. It then
 * sets eleven levels from 100 down to 0, ten units apart, which bound ten horizontal strips. Each
 * flag owns one strip, and two opposite FILLRGN regions paint that strip with one brush when the
 * flag is 1 and with the other when it is 0. Only the score lines, the strip boundaries and the
 * fills are returned to the host.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the "LANDERA" category in the host's formula list.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_RWI_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// The constructor only chains to the base; the data provider is attached later, inside
        /// Run, and not here.
        /// </summary>
        public HK_Oracle_Bands_RWI_3_Thru_30()
            : base()
        {


        }

        /// <summary>
        /// Builds every series in one pass, in dependency order: the ten RWI pairs, then the band
        /// levels, then the flags, the score and the strip tracks and fills. The comparisons, sums
        /// and IF calls combine FormulaData values rather than plain numbers, and constants such as
        /// 11 or 110 become FormulaData on assignment. The method returns one package of 42 series
        /// for the host to draw.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored here, ahead of every RWI_H, RWI_L and HIGH, LOW and CLOSE
            // call below.
            DataProvider = DP;




            //length = 2.//

            //RWI_High_5.//
            FormulaData RWIH5 = RWI_H(2, 3);
            // Each RWI series gets a name and colour, but none of the twenty RWI series goes into
            // the returned package; they only feed the A flags further down.
            RWIH5.Name = "RWIH5";
            RWIH5.SetAttrs("colorblue");

            //RWI_Low_5.//
            FormulaData RWIL5 = RWI_L(2, 3);
            // In every pair RWI_L takes the same two arguments as its RWI_H partner, so each flag
            // compares two series built from the same settings.
            RWIL5.Name = "RWIL5";
            RWIL5.SetAttrs("colorred");

            //length = 3.//

            //RWI_High_10.//
            FormulaData RWIH10 = RWI_H(3, 6);
            // Across the ten pairs the second argument steps by 3, from 3 up to 30, while the
            // first rises from 2 to 15; the number in each variable name is a label and is not one
            // of the arguments.
            RWIH10.Name = "RWIH10";
            RWIH10.SetAttrs("colorblue");

            //RWI_Low_10.//
            FormulaData RWIL10 = RWI_L(3, 6);
            RWIL10.Name = "RWIL10";
            RWIL10.SetAttrs("colorred");

            //length = 4.//

            //RWI_High_15.//
            FormulaData RWIH15 = RWI_H(4, 9);
            RWIH15.Name = "RWIH15";
            RWIH15.SetAttrs("colorblue");

            //RWI_Low_15.//
            FormulaData RWIL15 = RWI_L(4, 9);
            RWIL15.Name = "RWIL15";
            RWIL15.SetAttrs("colorred");

            //length = 6.//

            //RWI_High_20.//
            FormulaData RWIH20 = RWI_H(6, 12);
            RWIH20.Name = "RWIH20";
            RWIH20.SetAttrs("colorblue");

            //RWI_Low_20.//
            FormulaData RWIL20 = RWI_L(6, 12);
            RWIL20.Name = "RWIL20";
            RWIL20.SetAttrs("colorred");

            //length = 7.//

            //RWI_High_25.//
            FormulaData RWIH25 = RWI_H(7, 15);
            RWIH25.Name = "RWIH25";
            RWIH25.SetAttrs("colorblue");

            //RWI_Low_25.//
            FormulaData RWIL25 = RWI_L(7, 15);
            RWIL25.Name = "RWIL25";
            RWIL25.SetAttrs("colorred");

            //length = 9.//

            //RWI_High_30//
            FormulaData RWIH30 = RWI_H(9, 18);
            RWIH30.Name = "RWIH30";
            RWIH30.SetAttrs("colorblue");

            //RWI_Low_30//
            FormulaData RWIL30 = RWI_L(9, 18);
            RWIL30.Name = "RWIL30";
            RWIL30.SetAttrs("colorred");

            //length = 10.//

            //RWI_High_35.//
            FormulaData RWIH35 = RWI_H(10, 21);
            RWIH35.Name = "RWIH35";
            RWIH35.SetAttrs("colorblue");

            //RWI_Low_35.//
            FormulaData RWIL35 = RWI_L(10, 21);
            RWIL35.Name = "RWIL35";
            RWIL35.SetAttrs("colorred");

            //length = 12.//

            //RWI_High_40.//
            FormulaData RWIH40 = RWI_H(12, 24);
            RWIH40.Name = "RWIH40";
            RWIH40.SetAttrs("colorblue");

            //RWI_Low_40//
            FormulaData RWIL40 = RWI_L(12, 24);
            RWIL40.Name = "RWIL40";
            RWIL40.SetAttrs("colorred");

            //length = 13.//

            //RWI_High_45//
            FormulaData RWIH45 = RWI_H(13, 27);
            RWIH45.Name = "RWIH45";
            RWIH45.SetAttrs("colorblue");

            //RWI_Low_45//
            FormulaData RWIL45 = RWI_L(13, 27);
            RWIL45.Name = "RWIL45";
            RWIL45.SetAttrs("colorred");

            //length = 15.//

            //RWI_High_50.//
            FormulaData RWIH50 = RWI_H(15, 30);
            // This last pair, built with arguments 15 and 30, feeds A50, and A50 drives the
            // topmost strip between band1 and band2.
            RWIH50.Name = "RWIH50";
            RWIH50.SetAttrs("colorblue");

            //RWI_Low_50//
            FormulaData RWIL50 = RWI_L(15, 30);
            RWIL50.Name = "RWIL50";
            RWIL50.SetAttrs("colorred");



            // Percentage Band //

            //width=input("width",2,30,11).//
            FormulaData width = 11;
            // Width is fixed at 11 here and is not read as an input; the comment above shows the
            // range it was meant to take.
            width.Name = "width";

            //lowest=input("lowest",0,10000,0).//
            FormulaData lowest = 0;
            // Lowest is fixed at 0 and marks the bottom of the band scale.
            lowest.Name = "lowest";

            //highest=input("highest",0,10000,110).//
            FormulaData highest = 110;
            // Highest is fixed at 110, which puts the top level band1 at 100 and leaves a gap of
            // one step above it.
            highest.Name = "highest";

            //BandWidth=(highest - lowest)/width.//
            FormulaData BandWidth = (highest - lowest) / width;
            // With the fixed values the step is (110 - 0) / 11 = 10, and every band below sits one
            // step lower than the one before.
            BandWidth.Name = "BandWidth";
            //band1=highest - BandWidth,Width2.//
            FormulaData band1 = highest - BandWidth;
            // band1 = 110 - 10 = 100; band2 = 90, band3 = 80, and so on down in tens.
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            //band2=band1 - BandWidth,Width2.//
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            //band3=band2 - BandWidth,Width2.//
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            //band4=band3 - BandWidth,Width2.//
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            //band5=band4 - BandWidth,Width2.//
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            //band6=band5 - BandWidth,Width2.//
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            //band7=band6 - BandWidth,Width2.//
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            //band8=band7 - BandWidth,Width2.//
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            //band9=band8 - BandWidth,Width2.//
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            //band10=band9 - BandWidth,Width2.//
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            //band11=band10 - BandWidth,Width2.//
            FormulaData band11 = band10 - BandWidth;
            // band11 = highest - 11 * BandWidth, which equals lowest (0) only while width is 11,
            // because there are exactly eleven bands; with width 10 the step would be 11 and
            // band11 would land at 110 - 121 = -11, below lowest.
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            //TYP=(H+L+C)/3.//
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";

            //A5=If(RWIH5>=RWIL5,1,0).//
            FormulaData A5 = FormulaBase.IF(RWIH5 >= RWIL5, 1, 0);
            // A5 is 1 where RWIH5 is greater than or equal to RWIL5 and 0 otherwise, so a tie
            // counts as 1; every A flag below follows the same rule for its own pair.
            A5.Name = "A5";

            //A10=If(RWIH10>=RWIL10,1,0).//
            FormulaData A10 = FormulaBase.IF(RWIH10 >= RWIL10, 1, 0);
            A10.Name = "A10";

            //A15=If(RWIH15>=RWIL15,1,0).//
            FormulaData A15 = FormulaBase.IF(RWIH15 >= RWIL15, 1, 0);
            A15.Name = "A15";

            //A20=If(RWIH20>=RWIL20,1,0).//
            FormulaData A20 = FormulaBase.IF(RWIH20 >= RWIL20, 1, 0);
            A20.Name = "A20";

            //A25=If(RWIH25>=RWIL25,1,0).//
            FormulaData A25 = FormulaBase.IF(RWIH25 >= RWIL25, 1, 0);
            A25.Name = "A25";

            //A30=If(RWIH30>=RWIL30,1,0).//
            FormulaData A30 = FormulaBase.IF(RWIH30 >= RWIL30, 1, 0);
            A30.Name = "A30";

            //A35=If(RWIH35>=RWIL35,1,0).//
            FormulaData A35 = FormulaBase.IF(RWIH35 >= RWIL35, 1, 0);
            A35.Name = "A35";

            //A40=If(RWIH40>=RWIL40,1,0).//
            FormulaData A40 = FormulaBase.IF(RWIH40 >= RWIL40, 1, 0);
            A40.Name = "A40";

            //A45=If(RWIH45>=RWIL45,1,0).//
            FormulaData A45 = FormulaBase.IF(RWIH45 >= RWIL45, 1, 0);
            A45.Name = "A45";

            //A50=If(RWIH50>=RWIL50,1,0).//
            FormulaData A50 = FormulaBase.IF(RWIH50 >= RWIL50, 1, 0);
            // A50 is the last of the ten flags and controls the top strip, while A5 controls the
            // bottom one.
            A50.Name = "A50";

            //Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10,Width2.//
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Total counts the flags that are 1 and multiplies by 10, so it ranges from 0 to 100
            // in steps of 10; for example, seven flags at 1 give 70. This is the same 0 to 100
            // scale that band1 to band11 cover.
            Total.Name = "Total";
            // Total is drawn as a wide black line that is returned first in the package.
            Total.SetAttrs("Width2,ColorBlack");

            //TotalA=MA(Total,3),Width2.//
            FormulaData TotalA = FormulaBase.MA(Total, 3);
            // TotalA runs an MA with period 3 over Total; Total is drawn in black and its average
            // in red.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            //track1_AR50=If(A50=1 , band1 , band2),width2.//
            FormulaData track1_AR50 = FormulaBase.IF(A50 == 1, band1, band2);
            // track1_AR50 takes band1 (100) when A50 is 1 and band2 (90) otherwise, and
            // track2_AR50 takes the other one. The pair always spans 90 to 100, and only which
            // line is upper and which is lower changes with the flag.
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            //track2_AR50=If(A50=1 , band2 , band1),width2.//
            FormulaData track2_AR50 = FormulaBase.IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            //style5=FILLRGN(If(A50=1 ,1 , 0),track1_AR50,track2_AR50),Brush#70008000.//
            FormulaData fillrng_5 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            // Fills between the two A50 tracks on bars where A50 is 1, using the first brush.
            fillrng_5.SetAttrs("Brush#70008000");

            //style6=FILLRGN(If(A50=0 ,1 , 0),track1_AR50,track2_AR50),Brush#70800000.//
            FormulaData fillrng_6 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            // The condition here is the opposite of the one above. Because A50 is only ever 0 or
            // 1, exactly one of fillrng_5 and fillrng_6 applies on each bar, so the top strip is
            // always painted with one of the two brushes.
            fillrng_6.SetAttrs("Brush#70800000");

            //track1_AR45=If(A45=1 , band2, band3),width2.//
            FormulaData track1_AR45 = FormulaBase.IF(A45 == 1, band2, band3);
            // The A45 strip sits one band lower, between band2 (90) and band3 (80); each following
            // group moves down by one more band.
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            //track2_AR45=If(A45=1 , band3, band2),width2.//
            FormulaData track2_AR45 = FormulaBase.IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            //style9=FILLRGN(If(A45=1 ,1 , 0),track1_AR45,track2_AR45),Brush#70008000.//
            FormulaData fillrng_9 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fillrng_9.SetAttrs("Brush#70008000");

            //style10=FILLRGN(If(A45=0 ,1 , 0),track1_AR45,track2_AR45),Brush#70800000.//
            FormulaData fillrng_10 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fillrng_10.SetAttrs("Brush#70800000");

            //track1_AR40=If(A40=1 , band3, band4),width2.//
            FormulaData track1_AR40 = FormulaBase.IF(A40 == 1, band3, band4);
            // A40 owns the strip between band3 (80) and band4 (70), with the same swap of tracks
            // and the same pair of opposite fills.
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            //track2_AR40=If(A40=1 , band4, band3),width2.//
            FormulaData track2_AR40 = FormulaBase.IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            //style13=FILLRGN(If(A40=1 ,1 , 0),track1_AR40,track2_AR40),Brush#70008000.//
            FormulaData fillrng_13 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fillrng_13.SetAttrs("Brush#70008000");

            //style14=FILLRGN(If(A40=0 ,1 , 0),track1_AR40,track2_AR40),Brush#70800000.//
            FormulaData fillrng_14 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fillrng_14.SetAttrs("Brush#70800000");

            //track1_AR35=If(A35=1 , band4, band5),width2.//
            FormulaData track1_AR35 = FormulaBase.IF(A35 == 1, band4, band5);
            // A35 owns the strip between band4 (70) and band5 (60).
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            //track2_AR35=If(A35=1 , band5, band4),width2.//
            FormulaData track2_AR35 = FormulaBase.IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            //style17=FILLRGN(If(A35=1 ,1 , 0),track1_AR35,track2_AR35),Brush#70008000.//
            FormulaData fillrng_17 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fillrng_17.SetAttrs("Brush#70008000");

            //style18=FILLRGN(If(A35=0 ,1 , 0),track1_AR35,track2_AR35),Brush#70800000.//
            FormulaData fillrng_18 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fillrng_18.SetAttrs("Brush#70800000");

            //track1_AR30=If(A30=1 , band5, band6),width2.//
            FormulaData track1_AR30 = FormulaBase.IF(A30 == 1, band5, band6);
            // A30 owns the strip between band5 (60) and band6 (50).
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            //track2_AR30=If(A30=1 , band6, band5),width2.//
            FormulaData track2_AR30 = FormulaBase.IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            //style21=FILLRGN(If(A30=1 ,1 , 0),track1_AR30,track2_AR30),Brush#70008000.//
            FormulaData fillrng_21 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fillrng_21.SetAttrs("Brush#70008000");

            //style22=FILLRGN(If(A30=0 ,1 , 0),track1_AR30,track2_AR30),Brush#70800000.//
            FormulaData fillrng_22 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fillrng_22.SetAttrs("Brush#70800000");

            //track1_AR25=If(A25=1 , band6, band7),width2.//
            FormulaData track1_AR25 = FormulaBase.IF(A25 == 1, band6, band7);
            // A25 owns the strip between band6 (50) and band7 (40).
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            //track2_AR25=If(A25=1 , band7, band6),width2.//
            FormulaData track2_AR25 = FormulaBase.IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            //style25=FILLRGN(If(A25=1 ,1 , 0),track1_AR25,track2_AR25),Brush#70008000.//
            FormulaData fillrng_25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fillrng_25.SetAttrs("Brush#70008000");

            //style26=FILLRGN(If(A25=0 ,1 , 0),track1_AR25,track2_AR25),Brush#70800000.//
            FormulaData fillrng_26 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fillrng_26.SetAttrs("Brush#70800000");

            //track1_AR20=If(A20=1 , band7, band8),width2.//
            FormulaData track1_AR20 = FormulaBase.IF(A20 == 1, band7, band8);
            // A20 owns the strip between band7 (40) and band8 (30).
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            //track2_AR20=If(A20=1 , band8, band7),width2.//
            FormulaData track2_AR20 = FormulaBase.IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            //style29=FILLRGN(If(A20=1 ,1 , 0),track1_AR20,track2_AR20),Brush#70008000.//
            FormulaData fillrng_29 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fillrng_29.SetAttrs("Brush#70008000");

            //style30=FILLRGN(If(A20=0 ,1 , 0),track1_AR20,track2_AR20),Brush#70800000.//
            FormulaData fillrng_30 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fillrng_30.SetAttrs("Brush#70800000");

            //track1_AR15=If(A15=1 , band8, band9),width2.//
            FormulaData track1_AR15 = FormulaBase.IF(A15 == 1, band8, band9);
            // A15 owns the strip between band8 (30) and band9 (20).
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            //track2_AR15=If(A15=1 , band9, band8),width2.//
            FormulaData track2_AR15 = FormulaBase.IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            //style33=FILLRGN(If(A15=1 ,1 , 0),track1_AR15,track2_AR15),Brush#70008000.//
            FormulaData fillrng_33 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fillrng_33.SetAttrs("Brush#70008000");

            //style34=FILLRGN(If(A15=0 ,1 , 0),track1_AR15,track2_AR15),Brush#70800000.//
            FormulaData fillrng_34 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fillrng_34.SetAttrs("Brush#70800000");

            //track1_AR10=If(A10=1 , band9, band10),width2.//
            FormulaData track1_AR10 = FormulaBase.IF(A10 == 1, band9, band10);
            // A10 owns the strip between band9 (20) and band10 (10).
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            //track2_AR10=If(A10=1 , band10, band9),width2.//
            FormulaData track2_AR10 = FormulaBase.IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            //style37=FILLRGN(If(A10=1 ,1 , 0),track1_AR10,track2_AR10),Brush#70008000.//
            FormulaData fillrng_37 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fillrng_37.SetAttrs("Brush#70008000");

            //style38=FILLRGN(If(A10=0 ,1 , 0),track1_AR10,track2_AR10),Brush#70800000.//
            FormulaData fillrng_38 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fillrng_38.SetAttrs("Brush#70800000");

            //track1_AR5=If(A5=1 , band10, band11),width2.//
            FormulaData track1_AR5 = FormulaBase.IF(A5 == 1, band10, band11);
            // A5 owns the bottom strip between band10 (10) and band11 (0), so the ten strips
            // together fill the scale from 0 to 100 with no gaps.
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            //track2_AR5=If(A5=1 , band11, band10),width2.//
            FormulaData track2_AR5 = FormulaBase.IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            //style41=FILLRGN(If(A5=1 ,1 , 0),track1_AR5,track2_AR5),Brush#70008000.//
            FormulaData fillrng_41 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            // As with every strip, this fill uses the first brush when A5 is 1, and the next one
            // covers the bars where A5 is 0.
            fillrng_41.SetAttrs("Brush#70008000");

            //style42=FILLRGN(If(A5=0 ,1 , 0),track1_AR5,track2_AR5),Brush#70800000.//
            FormulaData fillrng_42 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fillrng_42.SetAttrs("Brush#70800000");



            // Text display is switched off for all twenty track lines, two per strip; Total,
            // TotalA and the fills get no such call.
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

            // This second group covers the five upper strips, A30 to A50, and matches the five
            // lower strips turned off above.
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


            // The package lists Total and TotalA first. It then gives, for each strip from A50 at
            // the top to A5 at the bottom, its two tracks followed by its two fills: 2 + 10 × 4 =
            // 42 series. The RWI series, the bands and the flags are left out.
            return new FormulaPackage(
                new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,fillrng_5,fillrng_6,
                    track1_AR45,track2_AR45,fillrng_9,fillrng_10,track1_AR40,track2_AR40,fillrng_13,fillrng_14,
                    track1_AR35,track2_AR35,fillrng_17,fillrng_18,track1_AR30,track2_AR30,fillrng_21,fillrng_22,
                    track1_AR25,track2_AR25,fillrng_25,fillrng_26,track1_AR20,track2_AR20,fillrng_29,fillrng_30,
                    track1_AR15,track2_AR15,fillrng_33,fillrng_34,track1_AR10,track2_AR10,fillrng_37,fillrng_38,
                    track1_AR5,track2_AR5,fillrng_41,fillrng_42
                }, "");
        }


        /// <summary>
        /// Display name that the host shows for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

    }
}
