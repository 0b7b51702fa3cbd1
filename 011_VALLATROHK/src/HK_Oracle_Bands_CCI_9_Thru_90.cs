/*
 * Draws a chart study that tests the typical price against its moving average over ten look-back
 * periods, 9 through 90 bars in steps of 9, and turns each test into a 0-or-1 flag. Run builds
 * every series in one pass: a fixed ladder of eleven levels, the ten flags, a summed score with
 * its 3-bar average, and then, for each flag, a pair of track lines with two conditional fills
 * placed in that flag's own strip of the ladder. The flags are the only values that the score and
 * the strips share. All plotted series go back to the host in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using GData = JalveVel.Edge.Scripting.FormulaData;
using GFormula = JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_9_Thru_90 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_9_Thru_90() { }

        public override string LongName { get { return "Bands" ; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage  Run(IDataProvider DP)
        {
            // Stores the provider on the base formula before any price series, such as HIGH, LOW
            // and CLOSE below, is used.
            this.DataProvider = DP;
            
            // width, lowest and highest fix the ladder: (110 - 0) / 11 gives a band width of 10.
            GData width = 11;
            width.Name = "width";

            GData lowest = 0;
            lowest.Name = "lowest";

            GData highest = 110;
            highest.Name = "highest";

            GData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";

            // Each band sits one band width below the previous one, so band1 through band11 are
            // 100, 90, ..., 10, 0, which leaves ten 10-unit strips, one per period.
            GData band1 = highest - bandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            GData band2 = band1 - bandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            GData band3 = band2 - bandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            GData band4 = band3 - bandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            GData band5 = band4 - bandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            GData band6 = band5 - bandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            GData band7 = band6 - bandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            GData band8 = band7 - bandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            GData band9 = band8 - bandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            GData band10 = band9 - bandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            GData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The typical price is the plain mean of high, low and close on each bar; every flag
            // below is built from it.
            GData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";

            // The ratio is the usual CCI form, with the 0.015 constant and the mean absolute
            // deviation, but only its sign is kept. While the deviation is positive, that sign is
            // the sign of TYP minus its 9-bar average. A ratio of exactly 0 counts as 1.
            GData pass5 = IF(((TYP - MA(TYP, 9)) / ((GData)0.015 * AVEDEV(TYP, 9))) >= 0, 1, 0);
            pass5.Name = "A5";

            // Each later flag repeats the test with a period 9 bars longer, up to 90; the A5 to
            // A50 names step by 5 and do not equal the periods.
            GData pass10 = IF(((TYP - MA(TYP, 18)) / (((GData)0.015 * AVEDEV(TYP, 18)))) >= 0, 1, 0);
            pass10.Name = "A10";
            
            GData pass15 = IF(((TYP - MA(TYP, 27)) / ((GData)0.015 * AVEDEV(TYP, 27))) >= 0, 1, 0);
            pass15.Name = "A15";

            GData pass20 = IF(((TYP - MA(TYP, 36)) / ((GData)0.015 * AVEDEV(TYP, 36))) >= 0, 1, 0);
            pass20.Name = "A20";

            GData pass25 = IF(((TYP - MA(TYP, 45)) / ((GData)0.015 * AVEDEV(TYP, 45))) >= 0, 1, 0);
            pass25.Name = "A25";

            GData pass30 = IF(((TYP - MA(TYP, 54)) / ((GData)0.015 * AVEDEV(TYP, 54))) >= 0, 1, 0);
            pass30.Name = "A30";

            GData pass35 = IF(((TYP - MA(TYP, 63)) / ((GData)0.015 * AVEDEV(TYP, 63))) >= 0, 1, 0);
            pass35.Name = "A35";

            GData pass40 = IF(((TYP - MA(TYP, 72)) / ((GData)0.015 * AVEDEV(TYP, 72))) >= 0, 1, 0);
            pass40.Name = "A40";

            GData pass45 = IF(((TYP - MA(TYP, 81)) / ((GData)0.015 * AVEDEV(TYP, 81))) >= 0, 1, 0);
            pass45.Name = "A45";

            GData pass50 = IF(((TYP - MA(TYP, 90)) / ((GData)0.015 * AVEDEV(TYP, 90))) >= 0, 1, 0);
            pass50.Name = "A50";

            // Each flag is worth 10, so the score runs from 0 to 100, the same range as the band
            // ladder. For example, seven flags at 1 give 70.
            GData total = (pass5 + pass10 + pass15 + pass20 + pass25 + pass30 + pass35 + pass40 + pass45 + pass50) * 10;
            total.Name = "Total";
            total.SetAttrs("width3,ColorBlack");

            // This is a 3-bar simple average of the score; scores of 70, 80 and 90 average to 80.
            GData totalAvg = MA(total, 3);
            totalAvg.Name = "TotalA";
            totalAvg.SetAttrs("Width3,ColorRed");

           

			// The 90-bar flag owns the top strip, 90 to 100. With the flag at 1, track1 is 100 and
			// track2 is 90; at 0 the two swap. The pair therefore always bounds the same strip,
			// and only which series holds the top edge changes.
			GData track1_50 = IF(pass50 == 1, band1, band2);
			track1_50.Name = "track1_AR50";
			track1_50.SetAttrs("width2,ColorBlack");

			GData track2_50 = IF(pass50 == 1, band2, band1);
			track2_50.Name = "track2_AR50";
			track2_50.SetAttrs("width2,ColorBlack");

			// The two fills use opposite conditions on the same flag, so on each bar exactly one
			// of them colours the strip. The bull brush is used when the flag is 1 and the bear
			// brush when it is 0.
			GData G50bullA = FILLRGN(pass50 == 1, track1_50, track2_50);
			G50bullA.SetAttrs("extendLR,Brush#70008000");
			GData G50bearA = FILLRGN(pass50 == 0, track1_50, track2_50);
			G50bearA.SetAttrs("extendLR,Brush#70800000");
            
            

			// The 81-bar flag uses the next strip down, 80 to 90. Each following block moves one
			// strip lower with a period 9 bars shorter, so longer periods always plot above
			// shorter ones.
			GData track1_45 = IF(pass45 == 1, band2,  band3);
			track1_45.Name = "track1_AR45";
			track1_45.SetAttrs("width2,ColorBlack");

			GData track2_45 = IF(pass45 == 1, band3, band2);
			track2_45.Name = "track2_AR45";
			track2_45.SetAttrs("width2,ColorBlack");

			GData G45bullA = FILLRGN(pass45 == 1, track1_45, track2_45);
			G45bullA.SetAttrs("extendLR,Brush#70008000");
			GData G45bearA = FILLRGN(pass45 == 0, track1_45, track2_45);
			G45bearA.SetAttrs("extendLR,Brush#70800000");
            

			GData track1_40 = IF(pass40 == 1, band3, band4);
			track1_40.Name = "track1_AR40";
			track1_40.SetAttrs("width2,ColorBlack");

			GData track2_40 = IF(pass40 == 1, band4, band3);
			track2_40.Name = "track2_AR40";
			track2_40.SetAttrs("width2,ColorBlack");

			GData G40bullA = FILLRGN(pass40 == 1, track1_40, track2_40);
			G40bullA.SetAttrs("extendLR,Brush#70008000");
			GData G40bearA = FILLRGN(pass40 == 0, track1_40, track2_40);
			G40bearA.SetAttrs("extendLR,Brush#70800000");
            

			GData track1_35 = IF(pass35 == 1, band4, band5);
			track1_35.Name = "track1_AR35";
			track1_35.SetAttrs("width2,ColorBlack");

			GData track2_35 = IF(pass35 == 1, band5, band4);
			track2_35.Name = "track2_AR35";
			track2_35.SetAttrs("width2,ColorBlack");

			GData G35bullA = FILLRGN(pass35 == 1, track1_35, track2_35);
			G35bullA.SetAttrs("extendLR,Brush#70008000");
			GData G35bearA = FILLRGN(pass35 == 0, track1_35, track2_35);
			G35bearA.SetAttrs("extendLR,Brush#70800000");
            

			GData track1_30 = IF(pass30 == 1, band5, band6);
			track1_30.Name = "track1_AR30";
			track1_30.SetAttrs("width2,ColorBlack");

			GData track2_30 = IF(pass30 == 1, band6, band5);
			track2_30.Name = "track2_AR30";
			track2_30.SetAttrs("width2,ColorBlack");

			GData G30bullA = FILLRGN(pass30 == 1, track1_30, track2_30);
			G30bullA.SetAttrs("extendLR,Brush#70008000");
			GData G30bearA = FILLRGN(pass30 == 0, track1_30, track2_30);
			G30bearA.SetAttrs("extendLR,Brush#70800000");
            

			GData track1_25 = IF(pass25 == 1, band6, band7);
			track1_25.Name = "track1_AR25";
			track1_25.SetAttrs("width2,ColorBlack");

			GData track2_25 = IF(pass25 == 1, band7, band6);
			track2_25.Name = "track2_AR25";
			track2_25.SetAttrs("width2,ColorBlack");

			GData G25bullA = FILLRGN(pass25 == 1, track1_25, track2_25);
			G25bullA.SetAttrs("extendLR,Brush#70008000");
			GData G25bearA = FILLRGN(pass25 == 0, track1_25, track2_25);
			G25bearA.SetAttrs("extendLR,Brush#70800000");
            

			GData track1_20 = IF(pass20 == 1, band7, band8);
			track1_20.Name = "track1_AR20";
			track1_20.SetAttrs("width2,ColorBlack");

			GData track2_20 = IF(pass20 == 1, band8, band7);
			track2_20.Name = "track2_AR20";
			track2_20.SetAttrs("width2,ColorBlack");

			GData G20bullA = FILLRGN(pass20 == 1, track1_20, track2_20);
			G20bullA.SetAttrs("extendLR,Brush#70008000");
			GData G20bearA = FILLRGN(pass20 == 0, track1_20, track2_20);
			G20bearA.SetAttrs("extendLR,Brush#70800000");


			GData track1_15 = IF(pass15 == 1, band8, band9);
			track1_15.Name = "track1_AR15";
			track1_15.SetAttrs("width2,ColorBlack");

			GData track2_15 = IF(pass15 == 1, band9, band8);
			track2_15.Name = "track2_AR15";
			track2_15.SetAttrs("width2,ColorBlack");

			GData G15bullA = FILLRGN(pass15 == 1, track1_15, track2_15);
			G15bullA.SetAttrs("extendLR,Brush#70008000");
			GData G15bearA = FILLRGN(pass15 == 0, track1_15, track2_15);
			G15bearA.SetAttrs("extendLR,Brush#70800000");
            

			GData track1_10 = IF(pass10 == 1, band9, band10);
			track1_10.Name = "track1_AR10";
			track1_10.SetAttrs("width2,ColorBlack");

			GData track2_10 = IF(pass10 == 1, band10, band9);
			track2_10.Name = "track2_AR10";
			track2_10.SetAttrs("width2,ColorBlack");

			GData G10bullA = FILLRGN(pass10 == 1, track1_10, track2_10);
			G10bullA.SetAttrs("extendLR,Brush#70008000");
			GData G10bearA = FILLRGN(pass10 == 0, track1_10, track2_10);
			G10bearA.SetAttrs("extendLR,Brush#70800000");
            

			// The 9-bar flag takes the bottom strip, from 10 down to 0, using the last two bands
			// of the ladder.
			GData track1_05 = IF(pass5 == 1, band10, band11);
			track1_05.Name = "track1_AR5";
			track1_05.SetAttrs("width2,ColorBlack");

			GData track2_05 = IF(pass5 == 1, band11, band10);
			track2_05.Name = "track2_AR5";
			track2_05.SetAttrs("width2,ColorBlack");

			GData G05bullA = FILLRGN(pass5 == 1, track1_05, track2_05);
			G05bullA.SetAttrs("extendLR,Brush#70008000");
			GData G05bearA = FILLRGN(pass5 == 0, track1_05, track2_05);
			G05bearA.SetAttrs("extendLR,Brush#70800000");

			// Text display is switched off for all twenty track series. The score lines and the
			// fills keep their default text setting.
			SETTEXTVISIBLE(track1_05, false);
			SETTEXTVISIBLE(track2_05, false);
			SETTEXTVISIBLE(track1_10, false);
			SETTEXTVISIBLE(track2_10, false);
			SETTEXTVISIBLE(track1_15, false);
			SETTEXTVISIBLE(track2_15, false);
			SETTEXTVISIBLE(track1_20, false);
			SETTEXTVISIBLE(track2_20, false);
			SETTEXTVISIBLE(track1_25, false);
			SETTEXTVISIBLE(track2_25, false);
			SETTEXTVISIBLE(track1_30, false);
			SETTEXTVISIBLE(track2_30, false);
			SETTEXTVISIBLE(track1_35, false);
			SETTEXTVISIBLE(track2_35, false);
			SETTEXTVISIBLE(track1_40, false);
			SETTEXTVISIBLE(track2_40, false);
			SETTEXTVISIBLE(track1_45, false);
			SETTEXTVISIBLE(track2_45, false);
			SETTEXTVISIBLE(track1_50, false);
			SETTEXTVISIBLE(track2_50, false);

            // The plotted output is the score, its average, and for each strip from top to bottom
            // its two tracks followed by its two fills. The bands and flags are not returned; they
            // reach the chart only through the tracks and fills.
            return new FormulaPackage(new FormulaData[] {
                total, totalAvg,
                track1_50, track2_50,
                G50bullA, G50bearA,
                track1_45, track2_45,
                G45bullA, G45bearA,
                track1_40, track2_40, 
                G40bullA, G40bearA, 
                track1_35, track2_35,
                G35bullA, G35bearA,
                track1_30, track2_30,
                G30bullA, G30bearA,
                track1_25, track2_25,
                G25bullA, G25bearA,
                track1_20, track2_20,
                G20bullA, G20bearA, 
                track1_15, track2_15,
                G15bullA, G15bearA, 
                track1_10, track2_10,
                G10bullA, G10bearA, 
                track1_05, track2_05,
                G05bullA, G05bearA,
            }, "");
        }
        
    }
}
