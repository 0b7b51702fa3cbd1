/*
 * Builds a chart formula that compares ten exponential averages of a volume-weighted price-change
 * series against zero and draws each result as a shaded strip on a fixed grid of constant levels.
 * Run first derives eleven evenly spaced band levels, then the per-bar series A, then ten 0/1
 * flags from EMAs of A with periods 9 through 90. Each flag sets the order of a pair of track
 * series over its own strip between two adjacent bands, and two FILLRGN fills with opposite
 * conditions shade that strip. Total counts the set flags on the same 0 to 100 scale, and TotalA
 * smooths it over 3 bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Puts the formula in the HK user category; all of its series are built in the single Run
    /// override below.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_9_Thru_90:FormulaBase
    {
        public HK_Oracle_Bands_Weltara_9_Thru_90() : base()
        {

        }
        /// <summary>
        /// Each expression builds a whole series, and later ones reuse earlier ones. The package
        /// returned at the end lists every series that Run hands back.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any expression below that reads H, L, C or V.
            DataProvider = DP;

            // With lowest 0 and highest 110, a width of 11 gives BandWidth = (110 - 0) / 11 = 10.
            // Changing any of these three moves every band.
            var width=(FormulaData)11;
            width.Name = nameof(width);

            var lowest = (FormulaData)0;
            lowest.Name = nameof(lowest);

            var highest = (FormulaData)110;
            highest.Name = nameof(highest);


            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = nameof(BandWidth);



            // Each band is the previous one minus BandWidth, starting one step below highest:
            // band1 = 100, band2 = 90, and so on down to band11 = 0, which equals lowest. The ten
            // gaps between adjacent bands are the strips used below, so nothing is drawn between
            // 100 and highest.
            var band1 = highest - BandWidth ;
            band1.Name = nameof(band1);
            band1.SetAttrs("Width2," + nameof(ColorBlack));




            var band2 = band1  - BandWidth  ;
            band2.Name = nameof(band2);
            band2.SetAttrs("Width2," + nameof(ColorBlack));


            var band3 = band2  - BandWidth  ;
            band3.Name = nameof(band3);
            band3.SetAttrs("Width2," + nameof(ColorBlack));



            var band4 = band3 - BandWidth  ;
            band4.Name = nameof(band4);
            band4.SetAttrs("Width2," + nameof(ColorBlack));


            var band5 = band4 - BandWidth  ;
            band5.Name = nameof(band5);
            band5.SetAttrs("Width2," + nameof(ColorBlack));


            var band6 = band5 - BandWidth  ;
            band6.Name = nameof(band6);
            band6.SetAttrs("Width2," + nameof(ColorBlack));


            var band7 = band6 - BandWidth  ;
            band7.Name = nameof(band7);
            band7.SetAttrs("Width2," + nameof(ColorBlack));



            var band8 = band7 - BandWidth  ;
            band8.Name = nameof(band8);
            band8.SetAttrs("Width2," + nameof(ColorBlack));


            var band9 = band8  - BandWidth  ;
            band9.Name = nameof(band9);
            band9.SetAttrs("Width2," + nameof(ColorBlack));



            var band10 = band9  - BandWidth  ;
            band10.Name = nameof(band10);
            band10.SetAttrs("Width2," + nameof(ColorBlack));


            var band11 = band10 - BandWidth  ;
            band11.Name = nameof(band11);
            band11.SetAttrs("Width2," + nameof(ColorBlack));




            // Per-bar momentum: the close-to-close change divided by the two-bar true range (HHV
            // of H over 2 bars minus LLV of L over 2 bars), weighted by the average of this bar's
            // and the previous bar's volume. If the two-bar high equals the two-bar low, the
            // divisor is zero, and A is taken as 0.
            var A =  IF((HHV(H,2)-LLV(L,2))==0, 0, (C - REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2);
            A.Name = nameof(A);



            // Each flag is 1 when the EMA of A is zero or above and 0 when it is below. The
            // periods run 9, 18, 27 and so on up to 90 for A50, so A5 follows A most closely.
            var A5 = IF(EMA(A,9) >=0,1,0);
            A5.Name = nameof(A5);

            var A10 = IF(EMA(A,18) >=0,1,0);
            A10.Name = nameof(A10);

            var A15 = IF(EMA(A,27) >=0,1,0);
            A15.Name = nameof(A15);

            var A20 = IF(EMA(A,36) >=0,1,0);
            A20.Name = nameof(A20);

            var A25 = IF(EMA(A,45) >=0,1,0);
            A25.Name = nameof(A25);

            var A30 = IF(EMA(A,54) >=0,1,0);
            A30.Name = nameof(A30);

            var A35 = IF(EMA(A,63) >=0,1,0);
            A35.Name = nameof(A35);

            var A40 = IF(EMA(A,72) >=0,1,0);
            A40.Name = nameof(A40);

            var A45 = IF(EMA(A,81) >=0,1,0);
            A45.Name = nameof(A45);

            var A50 = IF(EMA(A,90) >=0,1,0);
            A50.Name = nameof(A50);


            // Counts the flags set to 1 and scales by 10, so Total runs from 0 to 100; for
            // example, 7 flags set gives 70. The literal 10 equals BandWidth only while (highest -
            // lowest) / width stays 10, so Total stops lining up with the band grid if those
            // values change.
            var Total= (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = nameof(Total);
            Total.SetAttrs("Width2," + nameof(ColorBlack));


            // A 3-bar moving average of Total, output as its own series.
            var TotalA = MA(Total,3);
            TotalA.Name = nameof(TotalA);
            TotalA.SetAttrs("Width2," + nameof(ColorRed));



            // Track pair for the 90-period flag on the top strip, between band1 (100) and band2
            // (90). Both tracks always span the same two levels and the flag only swaps their
            // order: with A50 = 1, track1 is 100 and track2 is 90; with A50 = 0, track1 is 90 and
            // track2 is 100.
            var track1_AR50 = IF(A50==1,band1,band2);
            track1_AR50.Name = nameof(track1_AR50);
            track1_AR50.SetAttrs("width2," + nameof(ColorBlack));



            var track2_AR50 = IF(A50==1,band2,band1);
            track2_AR50.Name = nameof(track2_AR50);
            track2_AR50.SetAttrs("width2," + nameof(ColorBlack));



            // The two fills cover the same strip with opposite conditions. A50 is only ever 0 or
            // 1, so on each bar exactly one condition holds, and the brush on that fill marks the
            // flag's state.
            var AR50_Blue = FILLRGN(A50==1,track1_AR50,track2_AR50);
            AR50_Blue.SetAttrs("Brush#70008000");

            var AR50_Red = FILLRGN(A50==0,track1_AR50,track2_AR50);
            AR50_Red.SetAttrs("Brush#70800000");




            // The same pattern repeats one strip lower for each flag as the period falls by 9: A45
            // (period 81) takes band2 to band3, from 90 down to 80.
            var track1_AR45 = IF(A45==1,band2,band3);
            track1_AR45.Name = nameof(track1_AR45);
            track1_AR45.SetAttrs("width2," + nameof(ColorBlack));



            var track2_AR45 = IF(A45==1,band3,band2);
            track2_AR45.Name = nameof(track2_AR45);
            track2_AR45.SetAttrs("width2," + nameof(ColorBlack));



            var AR45_Blue = FILLRGN(A45==1,track1_AR45,track2_AR45);
            AR45_Blue.SetAttrs("Brush#70008000");

            var AR45_Red = FILLRGN(A45==0,track1_AR45,track2_AR45);
            AR45_Red.SetAttrs("Brush#70800000");





            // A40 (period 72) covers 80 down to 70.
            var track1_AR40 = IF(A40==1,band3,band4);

            track1_AR40.Name = nameof(track1_AR40);
            track1_AR40.SetAttrs("width2," + nameof(ColorBlack));



            var track2_AR40 = IF(A40==1,band4,band3);

            track2_AR40.Name = nameof(track2_AR40);
            track2_AR40.SetAttrs("width2," + nameof(ColorBlack));



            var AR40_Blue = FILLRGN(A40==1,track1_AR40,track2_AR40);
            AR40_Blue.SetAttrs("Brush#70008000");

            var AR40_Red = FILLRGN(A40==0,track1_AR40,track2_AR40);
            AR40_Red.SetAttrs("Brush#70800000");





            // A35 (period 63) covers 70 down to 60.
            var track1_AR35 = IF(A35==1,band4,band5);
            track1_AR35.Name = nameof(track1_AR35);
            track1_AR35.SetAttrs("width2," + nameof(ColorBlack));


            var track2_AR35 = IF(A35==1,band5,band4);

            track2_AR35.Name = nameof(track2_AR35);
            track2_AR35.SetAttrs("width2," + nameof(ColorBlack));


            var AR35_Blue = FILLRGN(A35==1,track1_AR35,track2_AR35);
            AR35_Blue.SetAttrs("Brush#70008000");

            var AR35_Red = FILLRGN(A35==0,track1_AR35,track2_AR35);
            AR35_Red.SetAttrs("Brush#70800000");






            // A30 (period 54) covers 60 down to 50.
            var track1_AR30 = IF(A30==1,band5,band6);
            track1_AR30.Name = nameof(track1_AR30);
            track1_AR30.SetAttrs("width2," + nameof(ColorBlack));


            var track2_AR30 = IF(A30==1,band6,band5);

            track2_AR30.Name = nameof(track2_AR30);
            track2_AR30.SetAttrs("width2," + nameof(ColorBlack));


            var AR30_Blue = FILLRGN(A30==1,track1_AR30,track2_AR30);
            AR30_Blue.SetAttrs("Brush#70008000");

            var AR30_Red = FILLRGN(A30==0,track1_AR30,track2_AR30);
            AR30_Red.SetAttrs("Brush#70800000");




            // A25 (period 45) covers 50 down to 40.
            var track1_AR25 = IF(A25==1,band6,band7);
            track1_AR25.Name = nameof(track1_AR25);
            track1_AR25.SetAttrs("width2," + nameof(ColorBlack));


            var track2_AR25 = IF(A25==1,band7,band6);

            track2_AR25.Name = nameof(track2_AR25);
            track2_AR25.SetAttrs("width2," + nameof(ColorBlack));





            var AR25_Blue = FILLRGN(A25==1,track1_AR25,track2_AR25);
            AR25_Blue.SetAttrs("Brush#70008000");

            var AR25_Red = FILLRGN(A25==0,track1_AR25,track2_AR25);
            AR25_Red.SetAttrs("Brush#70800000");





            // A20 (period 36) covers 40 down to 30.
            var track1_AR20 = IF(A20==1,band7,band8);
            track1_AR20.Name = nameof(track1_AR20);
            track1_AR20.SetAttrs("width2," + nameof(ColorBlack));



            var track2_AR20 = IF(A20==1,band8,band7);

            track2_AR20.Name = nameof(track2_AR20);
            track2_AR20.SetAttrs("width2," + nameof(ColorBlack));




            var AR20_Blue = FILLRGN(A20==1,track1_AR20,track2_AR20);
            AR20_Blue.SetAttrs("Brush#70008000");

            var AR20_Red = FILLRGN(A20==0,track1_AR20,track2_AR20);
            AR20_Red.SetAttrs("Brush#70800000");










            // A15 (period 27) covers 30 down to 20.
            var track1_AR15 = IF(A15==1,band8,band9);
            track1_AR15.Name = nameof(track1_AR15);
            track1_AR15.SetAttrs("width2," + nameof(ColorBlack));



            var track2_AR15 = IF(A15==1,band9,band8);

            track2_AR15.Name = nameof(track2_AR15);
            track2_AR15.SetAttrs("width2," + nameof(ColorBlack));


            var AR15_Blue = FILLRGN(A15==1,track1_AR15,track2_AR15);
            AR15_Blue.SetAttrs("Brush#70008000");

            var AR15_Red = FILLRGN(A15==0,track1_AR15,track2_AR15);
            AR15_Red.SetAttrs("Brush#70800000");














            // A10 (period 18) covers 20 down to 10.
            var track1_AR10 = IF(A10==1,band9,band10);
            track1_AR10.Name = nameof(track1_AR10);
            track1_AR10.SetAttrs("width2," + nameof(ColorBlack));



            var track2_AR10 = IF(A10==1,band10,band9);

            track2_AR10.Name = nameof(track2_AR10);
            track2_AR10.SetAttrs("width2," + nameof(ColorBlack));



            var AR10_Blue = FILLRGN(A10==1,track1_AR10,track2_AR10);
            AR10_Blue.SetAttrs("Brush#70008000");

            var AR10_Red = FILLRGN(A10==0,track1_AR10,track2_AR10);
            AR10_Red.SetAttrs("Brush#70800000");











            // The shortest average, A5 (period 9), takes the bottom strip from band10 (10) to
            // band11 (0), so shorter periods sit lower on the chart.
            var track1_AR5 = IF(A5==1,band10,band11);

            track1_AR5.Name = nameof(track1_AR5);
            track1_AR5.SetAttrs("width2," + nameof(ColorBlack));



            var track2_AR5 = IF(A5==1,band11,band10);

            track2_AR5.Name = nameof(track2_AR5);
            track2_AR5.SetAttrs("width2," + nameof(ColorBlack));



            var AR5_Blue = FILLRGN(A5==1,track1_AR5,track2_AR5);
            AR5_Blue.SetAttrs("Brush#70008000");

            var AR5_Red = FILLRGN(A5==0,track1_AR5,track2_AR5);
            AR5_Red.SetAttrs("Brush#70800000");







            // Each of the twenty track series is passed to SETTEXTVISIBLE with false; Total,
            // TotalA and the fills are not.
            SETTEXTVISIBLE(track1_AR5,false);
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











            // Total and TotalA come first, then for each flag from A50 down to A5 its two tracks
            // and two fills. The bands, A and the flags are not listed on their own, and the last
            // argument is an empty string.
            return new FormulaPackage(new FormulaData[] {Total,TotalA,
                track1_AR50,track2_AR50,AR50_Blue,AR50_Red,
                track1_AR45, track2_AR45, AR45_Blue, AR45_Red,
                track1_AR40, track2_AR40,AR40_Blue,AR40_Red,
                track1_AR35, track2_AR35, AR35_Blue, AR35_Red,
                track1_AR30, track2_AR30, AR30_Blue, AR30_Red,
                track1_AR25, track2_AR25, AR25_Blue, AR25_Red,
                track1_AR20, track2_AR20, AR20_Blue, AR20_Red,
                track1_AR15, track2_AR15, AR15_Blue, AR15_Red,
                track1_AR10, track2_AR10, AR10_Blue, AR10_Red,
                track1_AR5,  track2_AR5, AR5_Blue, AR5_Red
                }, "");

        }

        /// <summary>
        /// LongName is a fixed string and Description is empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
