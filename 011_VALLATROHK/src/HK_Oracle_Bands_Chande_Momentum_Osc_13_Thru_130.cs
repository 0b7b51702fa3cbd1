/*
 * Builds a chart study from closing prices. For ten lookbacks from 13 to 130 bars, in steps of 13,
 * it computes a momentum ratio of summed up-moves against summed down-moves. Each ratio is reduced
 * to a 1/0 flag for nonnegative, and the flags are counted into a 0 to 100 Total with a 3-bar
 * average. Each flag also drives a horizontal strip of height 10 on the same 0 to 100 scale, with
 * the longest lookback on top. A strip is filled with one brush when its flag is 1 and another
 * when it is 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_13_Thru_130 : FormulaBase
    {
        /// <summary>
        /// Empty constructor; all the work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_Chande_Momentum_Osc_13_Thru_130() { }

        /// <summary>
        /// Builds every series from the data provider and packages the displayed ones.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come before the series expressions below, because they read C from this
            // provider.
            this.DataProvider = DP;
            // Per bar, the rise in close from the previous bar, or 0 when the close fell or stayed
            // the same. dec below is the mirror, so at most one of the two is nonzero on any bar
            // and neither is ever negative. Example: closes of 50 then 53 give inc 3 and dec 0.
            var inc = IF((C > REF(C,1)), C-REF(C,1), 0);
                inc.Name = "inc";
            var dec = IF((REF(C,1) > C), REF(C,1)-C, 0);
                dec.Name = "dec";
            // Rolling 13-bar sums of up and down moves. The later pairs repeat this for 26, 39 and
            // so on up to 130 bars. The numeric suffix in each name is only a label; the window
            // length is the second argument to SUM.
            var sumInc5 = SUM(inc,13);
                sumInc5.Name = "sumInc5";
            var sumDec5 = SUM(dec,13);
                sumDec5.Name = "sumDec5";
            // Net movement as a percentage of total movement, so the result lies between -100 and
            // 100. The guard returns 0 when the window had no movement at all, which avoids
            // dividing by zero. Example: sumInc 30 and sumDec 10 give (30-10)/40*100 = 50, while 0
            // and 0 give 0.
            var B5 = IF(sumInc5+sumDec5 == 0, 0, (sumInc5-sumDec5)/(sumInc5+sumDec5)*100);
                B5.Name = "B5";
            var sumInc10 = SUM(inc,26);
                sumInc10.Name = "sumInc10";
            var sumDec10 = SUM(dec,26);
                sumDec10.Name = "sumDec10";
            // Same ratio over 26 bars; each block down to B50 differs only in its window length.
            var B10 = IF(sumInc10+sumDec10 == 0, 0, (sumInc10-sumDec10)/(sumInc10+sumDec10)*100);
                B10.Name = "B10";
            var sumInc15 = SUM(inc,39);
                sumInc15.Name = "sumInc15";
            var sumDec15 = SUM(dec,39);
                sumDec15.Name = "sumDec15";
            var B15 = IF(sumInc15 + sumDec15 == 0, 0, (sumInc15-sumDec15)/(sumInc15+sumDec15)*100);
                B15.Name = "B15";
            var sumInc20 = SUM(inc,52);
                sumInc20.Name = "sumInc20";
            var sumDec20 = SUM(dec,52);
                sumDec20.Name = "sumDec20";
            var B20 = IF(sumInc20 + sumDec20 == 0, 0, (sumInc20-sumDec20)/(sumInc20+sumDec20)*100);
                B20.Name = "B20";
            var sumInc25 = SUM(inc,65);
                sumInc25.Name = "sumInc25";
            var sumDec25 = SUM(dec,65);
                sumDec25.Name = "sumDec25";
            var B25 = IF(sumInc25 + sumDec25 == 0, 0, (sumInc25-sumDec25)/(sumInc25+sumDec25)*100);
                B25.Name = "B25";
            var sumInc30 = SUM(inc,78);
                sumInc30.Name = "sumInc30";
            var sumDec30 = SUM(dec,78);
                sumDec30.Name = "sumDec30";
            var B30 = IF(sumInc30 + sumDec30 == 0, 0, (sumInc30-sumDec30)/(sumInc30+sumDec30)*100);
                B30.Name = "B30";
            var sumInc35 = SUM(inc,91);
                sumInc35.Name = "sumInc35";
            var sumDec35 = SUM(dec,91);
                sumDec35.Name = "sumDec35";
            var B35 = IF(sumInc35 + sumDec35 == 0, 0, (sumInc35-sumDec35)/(sumInc35+sumDec35)*100);
                B35.Name = "B35";
            var sumInc40 = SUM(inc,104);
                sumInc40.Name = "sumInc40";
            var sumDec40 = SUM(dec,104);
                sumDec40.Name = "sumDec40";
            var B40 = IF(sumInc40 + sumDec40 == 0, 0, (sumInc40-sumDec40)/(sumInc40+sumDec40)*100);
                B40.Name = "B40";
            var sumInc45 = SUM(inc,117);
                sumInc45.Name = "sumInc45";
            var sumDec45 = SUM(dec,117);
                sumDec45.Name = "sumDec45";
            var B45 = IF(sumInc45 + sumDec45 == 0, 0, (sumInc45-sumDec45)/(sumInc45+sumDec45)*100);
                B45.Name = "B45";
            var sumInc50 = SUM(inc,130);
                sumInc50.Name = "sumInc50";
            var sumDec50 = SUM(dec,130);
                sumDec50.Name = "sumDec50";
            var B50 = IF(sumInc50 + sumDec50 == 0, 0, (sumInc50-sumDec50)/(sumInc50+sumDec50)*100);
                B50.Name = "B50";
            // The flag is 1 when the ratio is zero or positive and 0 otherwise. A window with no
            // movement yields a B of 0 and therefore counts as 1. These ten flags feed both Total
            // and the strip fills.
            var A5 = IF(B5 >= 0, 1, 0);
                A5.Name = "A5";
            var A10 = IF(B10 >= 0, 1, 0);
                A10.Name = "A10";
            var A15 = IF(B15 >= 0, 1, 0);
                A15.Name = "A15";
            var A20 = IF(B20 >= 0, 1, 0);
                A20.Name = "A20";
            var A25 = IF(B25 >= 0, 1, 0);
                A25.Name = "A25";
            var A30 = IF(B30 >= 0, 1, 0);
                A30.Name = "A30";
            var A35 = IF(B35 >= 0, 1, 0);
                A35.Name = "A35";
            var A40 = IF(B40 >= 0, 1, 0);
                A40.Name = "A40";
            var A45 = IF(B45 >= 0, 1, 0);
                A45.Name = "A45";
            var A50 = IF(B50 >= 0, 1, 0);
                A50.Name = "A50";
            // Fixed scale constants: BandWidth = (110 - 0) / 11 = 10, so band1 through band11 step
            // down 100, 90, and so on to 10 and 0.
            var Highest = (FormulaData)110;
                Highest.Name = "Highest";
            var Lowest = (FormulaData)0;
                Lowest.Name = "Lowest";
            var Width = (FormulaData)11;
                Width.Name = "Width";
            var BandWidth = (Highest - Lowest) / Width;
                BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the previous one. Adjacent pairs bound the ten
            // strips, from band1/band2 for the 130-bar flag down to band10/band11 for the 13-bar
            // flag.
            var band1 = Highest - BandWidth;
                band1.Name = "band1";
                band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
                band2.Name = "band2";
                band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
                band3.Name = "band3";
                band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
                band4.Name = "band4";
                band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
                band5.Name = "band5";
                band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
                band6.Name = "band6";
                band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
                band7.Name = "band7";
                band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
                band8.Name = "band8";
                band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
                band9.Name = "band9";
                band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
                band10.Name = "band10";
                band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
                band11.Name = "band11";
                band11.SetAttrs("Width2,ColorBlack");
            // Counts the flags that are 1 and scales the count by 10, giving 0 to 100 in steps of
            // 10 on the same scale as the bands. Example: seven flags at 1 give a Total of 70.
            var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
                Total.Name = "Total";
                Total.SetAttrs("width3,ColorBlack");
            // 3-bar moving average of Total, so it can take values between the steps of 10.
            // Example: Totals of 60, 70 and 80 average to 70.
            var TotalA = MA(Total, 3);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");
            // When A50 is 1, Track1 is the upper bound (band1, 100) and Track2 the lower bound
            // (band2, 90); when A50 is 0 they swap. Either way the pair spans the same 90 to 100
            // strip, so only which line is which depends on the flag.
            var Track1_AR50 = IF(A50 == 1, band1, band2);
                Track1_AR50.Name = "track1_AR50";
                Track1_AR50.SetAttrs("width2,ColorBlack");
            var Track2_AR50 = IF(A50 == 1, band2, band1);
                Track2_AR50.Name = "track2_AR50";
                Track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills share the same pair of tracks with opposite conditions. A50 is always
            // 0 or 1, so on each bar exactly one fill applies and the strip shows the brush for
            // the flag's current state.
            var l50 = FILLRGN((A50==1), Track1_AR50, Track2_AR50);
                l50.SetAttrs("extendLR,Brush#70008000");
            var s50 = FILLRGN((A50==0), Track1_AR50, Track2_AR50);
                s50.SetAttrs("extendLR,Brush#70800000");
            // The remaining nine blocks repeat this pattern one strip lower each time, pairing A45
            // with band2/band3 down to A5 with band10/band11. Keeping this pairing in order is
            // what makes the strips stack without overlapping.
            var Track1_AR45 = IF(A45 == 1, band2, band3);
                Track1_AR45.Name = "track1_AR45";
                Track1_AR45.SetAttrs("width2,ColorBlack");
            var Track2_AR45 = IF(A45 == 1, band3, band2);
                Track2_AR45.Name = "track2_AR45";
                Track2_AR45.SetAttrs("width2,ColorBlack");
            var l45 = FILLRGN((A45==1), Track1_AR45, Track2_AR45);
                l45.SetAttrs("extendLR,Brush#70008000");
            var s45 = FILLRGN((A45==0), Track1_AR45, Track2_AR45);
                s45.SetAttrs("extendLR,Brush#70800000");
            var Track1_AR40 = IF(A40 == 1, band3, band4);
                Track1_AR40.Name = "track1_AR40";
                Track1_AR40.SetAttrs("width2,ColorBlack");
            var Track2_AR40 = IF(A40 == 1, band4, band3);
                Track2_AR40.Name = "track2_AR40";
                Track2_AR40.SetAttrs("width2,ColorBlack");
            var l40 = FILLRGN((A40==1), Track1_AR40, Track2_AR40);
                l40.SetAttrs("extendLR,Brush#70008000");
            var s40 = FILLRGN((A40==0), Track1_AR40, Track2_AR40);
                s40.SetAttrs("extendLR,Brush#70800000");
            var Track1_AR35 = IF(A35 == 1, band4, band5);
                Track1_AR35.Name = "track1_AR35";
                Track1_AR35.SetAttrs("width2,ColorBlack");
            var Track2_AR35 = IF(A35 == 1, band5, band4);
                Track2_AR35.Name = "track2_AR35";
                Track2_AR35.SetAttrs("width2,ColorBlack");
            var l35 = FILLRGN((A35==1), Track1_AR35, Track2_AR35);
                l35.SetAttrs("extendLR,Brush#70008000");
            var s35 = FILLRGN((A35==0), Track1_AR35, Track2_AR35);
                s35.SetAttrs("extendLR,Brush#70800000");
            var Track1_AR30 = IF(A30 == 1, band5, band6);
                Track1_AR30.Name = "track1_AR30";
                Track1_AR30.SetAttrs("width2,ColorBlack");
            var Track2_AR30 = IF(A30 == 1, band6, band5);
                Track2_AR30.Name = "track2_AR30";
                Track2_AR30.SetAttrs("width2,ColorBlack");
            var l30 = FILLRGN((A30==1), Track1_AR30, Track2_AR30);
                l30.SetAttrs("extendLR,Brush#70008000");
            var s30 = FILLRGN((A30==0), Track1_AR30, Track2_AR30);
                s30.SetAttrs("extendLR,Brush#70800000");
            var Track1_AR25 = IF(A25 == 1, band6, band7);
                Track1_AR25.Name = "track1_AR25";
                Track1_AR25.SetAttrs("width2,ColorBlack");
            var Track2_AR25 = IF(A25 == 1, band7, band6);
                Track2_AR25.Name = "track2_AR25";
                Track2_AR25.SetAttrs("width2,ColorBlack");
            var l25 = FILLRGN((A25==1), Track1_AR25, Track2_AR25);
                l25.SetAttrs("extendLR,Brush#70008000");
            var s25 = FILLRGN((A25==0), Track1_AR25, Track2_AR25);
                s25.SetAttrs("extendLR,Brush#70800000");
            var Track1_AR20 = IF(A20 == 1, band7, band8);
                Track1_AR20.Name = "track1_AR20";
                Track1_AR20.SetAttrs("width2,ColorBlack");
            var Track2_AR20 = IF(A20 == 1, band8, band7);
                Track2_AR20.Name = "track2_AR20";
                Track2_AR20.SetAttrs("width2,ColorBlack");
            var l20 = FILLRGN((A20==1), Track1_AR20, Track2_AR20);
                l20.SetAttrs("extendLR,Brush#70008000");
            var s20 = FILLRGN((A20==0), Track1_AR20, Track2_AR20);
                s20.SetAttrs("extendLR,Brush#70800000");
            var Track1_AR15 = IF(A15 == 1, band8, band9);
                Track1_AR15.Name = "track1_AR15";
                Track1_AR15.SetAttrs("width2,ColorBlack");
            var Track2_AR15 = IF(A15 == 1, band9, band8);
                Track2_AR15.Name = "track2_AR15";
                Track2_AR15.SetAttrs("width2,ColorBlack");
            var l15 = FILLRGN((A15==1), Track1_AR15, Track2_AR15);
                l15.SetAttrs("extendLR,Brush#70008000");
            var s15 = FILLRGN((A15==0), Track1_AR15, Track2_AR15);
                s15.SetAttrs("extendLR,Brush#70800000");
            var Track1_AR10 = IF(A10 == 1, band9, band10);
                Track1_AR10.Name = "track1_AR10";
                Track1_AR10.SetAttrs("width2,ColorBlack");
            var Track2_AR10 = IF(A10 == 1, band10, band9);
                Track2_AR10.Name = "track2_AR10";
                Track2_AR10.SetAttrs("width2,ColorBlack");
            var l10 = FILLRGN((A10==1), Track1_AR10, Track2_AR10);
                l10.SetAttrs("extendLR,Brush#70008000");
            var s10 = FILLRGN((A10==0), Track1_AR10, Track2_AR10);
                s10.SetAttrs("extendLR,Brush#70800000");
            // Lowest strip, 0 to 10, driven by the 13-bar flag.
            var Track1_AR5 = IF(A5 == 1, band10, band11);
                Track1_AR5.Name = "track1_AR5";
                Track1_AR5.SetAttrs("width2,ColorBlack");
            var Track2_AR5 = IF(A5 == 1, band11, band10);
                Track2_AR5.Name = "track2_AR5";
                Track2_AR5.SetAttrs("width2,ColorBlack");
            var l5 = FILLRGN((A5==1), Track1_AR5, Track2_AR5);
                l5.SetAttrs("extendLR,Brush#70008000");
            var s5 = FILLRGN((A5==0), Track1_AR5, Track2_AR5);
                s5.SetAttrs("extendLR,Brush#70800000");
		
            // Turns off the text display for all twenty track lines. Total and TotalA are not
            // included in these calls.
            SETTEXTVISIBLE(Track1_AR5, false);
            SETTEXTVISIBLE(Track2_AR5, false);
            SETTEXTVISIBLE(Track1_AR10, false);
            SETTEXTVISIBLE(Track2_AR10, false);
            SETTEXTVISIBLE(Track1_AR15, false);
            SETTEXTVISIBLE(Track2_AR15, false);
            SETTEXTVISIBLE(Track1_AR20, false);
            SETTEXTVISIBLE(Track2_AR20, false);
            SETTEXTVISIBLE(Track1_AR25, false);
            SETTEXTVISIBLE(Track2_AR25, false);
            SETTEXTVISIBLE(Track1_AR30, false);
            SETTEXTVISIBLE(Track2_AR30, false);
            SETTEXTVISIBLE(Track1_AR35, false);
            SETTEXTVISIBLE(Track2_AR35, false);
            SETTEXTVISIBLE(Track1_AR40, false);
            SETTEXTVISIBLE(Track2_AR40, false);
            SETTEXTVISIBLE(Track1_AR45, false);
            SETTEXTVISIBLE(Track2_AR45, false);
            SETTEXTVISIBLE(Track1_AR50, false);
            SETTEXTVISIBLE(Track2_AR50, false);
			
            // Output order is Total and TotalA first, then the four series for each strip from the
            // 130-bar flag down to the 13-bar flag. The B ratios, A flags and bands are not in the
            // package, so they appear only through Total and the tracks and fills.
            return new FormulaPackage(new FormulaData[] { Total,
                                        TotalA,
                                        Track1_AR50,Track2_AR50,l50,s50,
                                        Track1_AR45,Track2_AR45,l45,s45,
                                        Track1_AR40,Track2_AR40,l40,s40,
                                        Track1_AR35,Track2_AR35,l35,s35,
                                        Track1_AR30,Track2_AR30,l30,s30,
                                        Track1_AR25,Track2_AR25,l25,s25,
                                        Track1_AR20,Track2_AR20,l20,s20,
                                        Track1_AR15,Track2_AR15,l15,s15,
                                        Track1_AR10,Track2_AR10,l10,s10,
                                        Track1_AR5,Track2_AR5,l5,s5
            }, "");
        }
 

        /// <summary>
        /// Name shown for the study; the Description below is empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }


    }
}
