/*
 * Builds a chart study that checks, for ten EMA periods from 3 to 30 in steps of 3, whether each
 * EMA's latest change was up or down, and shows the result two ways. Total counts the periods that
 * are up and multiplies by 10, so it runs from 0 to 100, and TotalA smooths it over three bars.
 * The same 0 to 100 range is cut into ten 10-point rows, one per period, with period 3 at the top
 * and period 30 at the bottom. Each row is filled with one brush while its period is up and
 * another while it is down. Run stores the data provider first and then derives every series from
 * it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The study is a single formula class: all state lives in local series inside Run, so each
    /// call rebuilds everything from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_3_Thru_30 : FormulaBase
    {
        public HK_Oracle_Bands_PS_EMA_3_Thru_30() { }
        /// <summary>
        /// Builds every series from DP and returns only the two totals plus the track lines and
        /// fills for each row; band lines, flags and names set below shape how those series are
        /// labelled and drawn.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, because EMA(C, ...) and the other calls below
            // draw their input through this provider.
            this.DataProvider = DP;
            // A5 marks bars where EMA(C, 3) is above its own value one bar back, and B5 marks bars
            // where it is below; on a flat bar neither is set.
            FormulaData A5 = EMA(C, 3) > REF(EMA(C, 3), 1);
            FormulaData B5 = EMA(C, 3) < REF(EMA(C, 3), 1);
		    // Long5 holds when the last rise is more recent than the last fall. With EMA values
		    // 10, 11, 11, 10.5: on the flat third bar BARSSINCE(A5) is 1 and the last fall is
		    // older, so Long5 stays on; on the fourth bar BARSSINCE(B5) is 0 and BARSSINCE(A5) is
		    // 2, so Short5 takes over.
		    FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
		    FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
		 
 		    // The same up/down test repeats for periods 6, 9, 12 and so on up to 30; only the EMA
 		    // period changes, and the series suffix follows its own numbering rather than the
 		    // period.
 		    FormulaData A10 = EMA(C, 6) > REF(EMA(C, 6), 1);
		    FormulaData B10 = EMA(C, 6) < REF(EMA(C, 6), 1);
		    FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
		    FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
		   
 		    FormulaData A15 = EMA(C, 9) > REF(EMA(C, 9), 1);
		    FormulaData B15 = EMA(C, 9) < REF(EMA(C, 9), 1);
		    FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
		    FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
		   
 		    FormulaData A20 = EMA(C, 12) > REF(EMA(C, 12), 1);
		    FormulaData B20 = EMA(C, 12) < REF(EMA(C, 12), 1);
		    FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
		    FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
		  
 		    FormulaData A25 = EMA(C, 15) > REF(EMA(C, 15), 1);
		    FormulaData B25 = EMA(C, 15) < REF(EMA(C, 15), 1);
		    FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
		    FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
		  
 		    FormulaData A30 = EMA(C, 18) > REF(EMA(C, 18), 1);
		    FormulaData B30 = EMA(C, 18) < REF(EMA(C, 18), 1);
		    FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
		    FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
		   
 		    FormulaData A35 = EMA(C, 21) > REF(EMA(C, 21), 1);
		    FormulaData B35 = EMA(C, 21) < REF(EMA(C, 21), 1);
		    FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
		    FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
		   
 		    FormulaData A40 = EMA(C, 24) > REF(EMA(C, 24), 1);
		    FormulaData B40 = EMA(C, 24) < REF(EMA(C, 24), 1);
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
 		   
 		    FormulaData A45 = EMA(C, 27) > REF(EMA(C, 27), 1);
		    FormulaData B45 = EMA(C, 27) < REF(EMA(C, 27), 1);
		    FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
		    FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
		   
 		    FormulaData A50 = EMA(C, 30) > REF(EMA(C, 30), 1);
		    FormulaData B50 = EMA(C, 30) < REF(EMA(C, 30), 1);
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
		    FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
		 
		    // Sums the ten Long flags and scales by 10, so the result lands exactly on the band
		    // grid below: for example, 7 periods up gives 70, and all 10 up gives 100.
		    FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
		 
		    // A three-bar moving average of Total: readings of 60, 70 and 80 give 70. It lags
		    // Total by design of the average, not by any offset here.
		    FormulaData TotalA = MA(Total, 3);
		 
		    FormulaData width = 11;
 		    FormulaData lowest = 0;
            FormulaData highest = 110;
		    // (110 - 0) / 11 gives a step of 10, so each band sits 10 below the one above it.
		    FormulaData BandWidth = (highest - lowest) / width;
		 
		    // Steps down from highest: band1 is 100, band2 is 90, and so on until band11 is 0. The
		    // ten gaps between these eleven lines form the ten rows, one per EMA period.
		    FormulaData band1 = highest - BandWidth;
		    FormulaData band2 = band1 - BandWidth;
		    FormulaData  band3 = band2 - BandWidth;
		    FormulaData  band4 = band3 - BandWidth;
		    FormulaData  band5 = band4 - BandWidth;
		    FormulaData  band6 = band5 - BandWidth;
		    FormulaData  band7 = band6 - BandWidth;
		    FormulaData  band8 = band7 - BandWidth;
		    FormulaData  band9 = band8 - BandWidth;
		    FormulaData  band10 = band9 - BandWidth;
		    FormulaData  band11 = band10 - BandWidth;
		 
		    // The two track lines always sit on the band1 and band2 levels, 100 and 90, and only
		    // swap places with the state: when Long5 is 1, track1 is 100 and track2 is 90;
		    // otherwise track1 is 90 and track2 is 100.
		    FormulaData  track1_Long5 = IF(Long5 == 1, band1, band2);
		    FormulaData  track2_Long5 = IF(Long5 == 1, band2, band1);
		    // The two fills cover the same region between the tracks but under opposite
		    // conditions, so where Long5 is 1 only TEMP_1 draws and where it is 0 only TEMP_2
		    // draws; their brushes are set further down.
		    FormulaData  TEMP_1 = FILLRGN((Long5 == 1), track1_Long5, track2_Long5);
		    FormulaData  TEMP_2 = FILLRGN((Long5 == 0), track1_Long5, track2_Long5);
		 
		    // Each later period uses the next pair of bands down, so period 6 fills 80 to 90 and
		    // period 30 fills 0 to 10; rows never overlap because each pair shares only its edge
		    // line with its neighbour.
		    FormulaData  track1_Long10 = IF(Long10 == 1, band2, band3);
		    FormulaData  track2_Long10 = IF(Long10 == 1, band3, band2);
		    FormulaData  TEMP_3 = FILLRGN((Long10 == 1), track1_Long10, track2_Long10);
		    FormulaData  TEMP_4 = FILLRGN((Long10 == 0), track1_Long10, track2_Long10);
		 
		    FormulaData  track1_Long15 = IF(Long15 == 1, band3, band4);
		 FormulaData  track2_Long15 = IF(Long15 == 1, band4, band3);
		 FormulaData  TEMP_5 = FILLRGN((Long15 == 1), track1_Long15, track2_Long15);
		 FormulaData  TEMP_6 = FILLRGN((Long15 == 0), track1_Long15, track2_Long15);
		 
		 FormulaData  track1_Long20 = IF(Long20 == 1, band4, band5);
		 FormulaData  track2_Long20 = IF(Long20 == 1, band5, band4);
		 FormulaData  TEMP_7 = FILLRGN((Long20 == 1), track1_Long20, track2_Long20);
		 FormulaData  TEMP_8 = FILLRGN((Long20 == 0), track1_Long20, track2_Long20);
		 
		 FormulaData  track1_Long25 = IF(Long25 == 1, band5, band6);
		 FormulaData  track2_Long25 = IF(Long25 == 1, band6, band5);
		 FormulaData  TEMP_9 = FILLRGN((Long25 == 1), track1_Long25, track2_Long25);
		 FormulaData  TEMP_10 = FILLRGN((Long25 == 0), track1_Long25, track2_Long25);
		 
		 FormulaData  track1_Long30 = IF(Long30 == 1, band6, band7);
		 FormulaData  track2_Long30 = IF(Long30 == 1, band7, band6);
		 FormulaData  TEMP_11 = FILLRGN((Long30 == 1), track1_Long30, track2_Long30);
		 FormulaData  TEMP_12 = FILLRGN((Long30 == 0), track1_Long30, track2_Long30);
		 
		 FormulaData  track1_Long35 = IF(Long35 == 1, band7, band8);
		 FormulaData  track2_Long35 = IF(Long35 == 1, band8, band7);
		 FormulaData  TEMP_13 = FILLRGN((Long35 == 1), track1_Long35, track2_Long35);
		 FormulaData  TEMP_14 = FILLRGN((Long35 == 0), track1_Long35, track2_Long35);
		 
		 FormulaData  track1_Long40 = IF(Long40 == 1, band8, band9);
		 FormulaData  track2_Long40 = IF(Long40 == 1, band9, band8);
		 FormulaData  TEMP_15 = FILLRGN((Long40 == 1), track1_Long40, track2_Long40);
		 FormulaData  TEMP_16 = FILLRGN((Long40 == 0), track1_Long40, track2_Long40);
		 
		 FormulaData  track1_Long45 = IF(Long45 == 1, band9, band10);
		 FormulaData  track2_Long45 = IF(Long45 == 1, band10, band9);
		 FormulaData  TEMP_17 = FILLRGN((Long45 == 1), track1_Long45, track2_Long45);
		 FormulaData  TEMP_18 = FILLRGN((Long45 == 0), track1_Long45, track2_Long45);
		 
		 FormulaData  track1_Long50 = IF(Long50 == 1, band10, band11);
		 FormulaData  track2_Long50 = IF(Long50 == 1, band11, band10);
		 FormulaData  TEMP_19 = FILLRGN((Long50 == 1), track1_Long50, track2_Long50);
		 FormulaData  TEMP_20 = FILLRGN((Long50 == 0), track1_Long50, track2_Long50);


            // Turns off the text display for every track series, leaving only their lines and the
            // fills between them.
            SETTEXTVISIBLE(track1_Long5, false);
            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10, false);
            SETTEXTVISIBLE(track2_Long10, false);
            SETTEXTVISIBLE(track1_Long15, false);
            SETTEXTVISIBLE(track2_Long15, false);
            SETTEXTVISIBLE(track1_Long20, false);
            SETTEXTVISIBLE(track2_Long20, false);
            SETTEXTVISIBLE(track1_Long25, false);
            SETTEXTVISIBLE(track2_Long25, false);
            SETTEXTVISIBLE(track1_Long30, false);
            SETTEXTVISIBLE(track2_Long30, false);
            SETTEXTVISIBLE(track1_Long35, false);
            SETTEXTVISIBLE(track2_Long35, false);
            SETTEXTVISIBLE(track1_Long40, false);
            SETTEXTVISIBLE(track2_Long40, false);
            SETTEXTVISIBLE(track1_Long45, false);
            SETTEXTVISIBLE(track2_Long45, false);
            SETTEXTVISIBLE(track1_Long50, false);
            SETTEXTVISIBLE(track2_Long50, false);





            // Total and TotalA are drawn as wide black and red lines over the row grid; since both
            // stay within 0 to 100 they move across the same scale as the rows.
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Track lines are drawn wide and black, so they mark the row edges that the fills run
            // between.
            track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // The odd-numbered fill, shown where the period is up, and the even-numbered fill,
            // shown where it is down, get different brushes; every row below uses the same pair so
            // the colours mean the same thing in each row.
            TEMP_1.SetAttrs("Brush#70008000"); TEMP_2.SetAttrs("Brush#70800000");
            track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            TEMP_3.SetAttrs("Brush#70008000"); TEMP_4.SetAttrs("Brush#70800000");
            track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            TEMP_5.SetAttrs("Brush#70008000"); TEMP_6.SetAttrs("Brush#70800000");
            track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            TEMP_7.SetAttrs("Brush#70008000"); TEMP_8.SetAttrs("Brush#70800000");
		 track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
		 track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            TEMP_9.SetAttrs("Brush#70008000"); TEMP_10.SetAttrs("Brush#70800000");
            track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            TEMP_11.SetAttrs("Brush#70008000"); TEMP_12.SetAttrs("Brush#70800000");
		 track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
		 track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            TEMP_13.SetAttrs("Brush#70008000"); TEMP_14.SetAttrs("Brush#70800000");
		 track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
		 track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            TEMP_15.SetAttrs("Brush#70008000"); TEMP_16.SetAttrs("Brush#70800000");
		 track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
		 track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            TEMP_17.SetAttrs("Brush#70008000"); TEMP_18.SetAttrs("Brush#70800000");
            track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            TEMP_19.SetAttrs("Brush#70008000"); TEMP_20.SetAttrs("Brush#70800000");
		
		 // Up flags are named and coloured green and down flags red, keeping the up/down meaning
		 // consistent with the fills.
		 Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
		 Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
		 Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
		 Short10.Name = "Short10";  Short10.SetAttrs("ColorRed");
		 Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
		 Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
		 Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
		 Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
		 Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
		 Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
		 Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
		 Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
		 Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
		 Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
		 Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
		 Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
		 Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
		 Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
		 Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
		 Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
		 // The raw rise and fall tests are given names only, with no drawing attributes.
		 A5.Name = "A5";
		 B5.Name = "B5";
		 A10.Name = "A10";
		 B10.Name = "B10";
		 A15.Name = "A15";
		 B15.Name = "B15";
		 A20.Name = "A20";
		 B20.Name = "B20";
		 A25.Name = "A25";
		 B25.Name = "B25";
		 A30.Name = "A30";
		 B30.Name = "B30";
		 A35.Name = "A35";
		 B35.Name = "B35";
		 A40.Name = "A40";
		 B40.Name = "B40";
		 A45.Name = "A45";
		 B45.Name = "B45";
		 A50.Name = "A50";
		 B50.Name = "B50";

		 // The grid inputs and all eleven band lines are named, and each band line is given the
		 // same wide black style as the track lines.
		 width.Name = "width";
		 lowest.Name = "lowest";
		 highest.Name = "highest";
		 BandWidth.Name = "BandWidth";
		 band1.Name = "band1";  band1.SetAttrs("Width2,ColorBlack");
		 band2.Name = "band2";  band2.SetAttrs("Width2,ColorBlack");
		 band3.Name = "band3";  band3.SetAttrs("Width2,ColorBlack");
		 band4.Name = "band4";  band4.SetAttrs("Width2,ColorBlack");
		 band5.Name = "band5";  band5.SetAttrs("Width2,ColorBlack");
		 band6.Name = "band6";  band6.SetAttrs("Width2,ColorBlack");
		 band7.Name = "band7";  band7.SetAttrs("Width2,ColorBlack");
		 band8.Name = "band8";  band8.SetAttrs("Width2,ColorBlack");
		 band9.Name = "band9";  band9.SetAttrs("Width2,ColorBlack");
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // The package order sets what the chart receives: the two totals first, then four
            // series for each row from top to bottom, in the order track1, track2, up fill, down
            // fill.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_Long5, track2_Long5, TEMP_1, TEMP_2, track1_Long10, track2_Long10, TEMP_3, TEMP_4, track1_Long15, track2_Long15, TEMP_5, TEMP_6, track1_Long20, track2_Long20, TEMP_7, TEMP_8, track1_Long25, track2_Long25, TEMP_9, TEMP_10, track1_Long30, track2_Long30, TEMP_11, TEMP_12, track1_Long35, track2_Long35, TEMP_13, TEMP_14, track1_Long40, track2_Long40, TEMP_15, TEMP_16, track1_Long45, track2_Long45, TEMP_17, TEMP_18, track1_Long50, track2_Long50, TEMP_19, TEMP_20}, "");

        }

        /// <summary>
        /// Short display name shown for the study; Description returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
