/*
 * Builds a chart indicator that measures closing-price momentum over twenty lookbacks, from 5 to
 * 100 bars in steps of 5, and draws the sign of each one as a coloured horizontal strip. Run reads
 * closes through the provider and turns each momentum into a 0/1 flag. It sums the flags into a
 * count and lays out 22 fixed levels from 40 down to -2. Each flag sets the order of the two black
 * track lines for its strip and picks which of two fills paints it. An extra bottom strip compares
 * the count with its previous bar instead. All series go back in one FormulaPackage, listed strip
 * by strip from the top.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the HK user category.
    /// </summary>
    [UserCategory("HK")]

    public class	HK_Oracle_Bands_20_Momentum_5_Thru_100_Bands 		: FormulaBase
    {
        /// <summary>
        /// Nothing is set up here; all series are built on each call to Run.
        /// </summary>
        public	HK_Oracle_Bands_20_Momentum_5_Thru_100_Bands() {
        }

        /// <summary>
        /// Rebuilds every series from scratch on each call. Apart from the DataProvider assignment,
        /// nothing carries over between calls. The package it returns holds 84 series: 21 strips,
        /// each with two track lines and two fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // The provider is assigned before CLOSE is first used below, so the price series come
            // from the provider passed to this call.
            DataProvider = DP;
            // MTM1 is the close minus the close 5 bars back. For example, a close of 100 now and
            // 98 five bars ago gives 2. The nineteen pairs that follow repeat this with lookbacks
            // growing by 5.
            FormulaData talon_MTM1 = (CLOSE -REF(CLOSE,5));
            talon_MTM1.Name="MTM1";

            // MTM2 uses a 10-bar lookback; each later momentum adds 5 bars to the one before it.
            FormulaData talon_MTM2 = (CLOSE -REF(CLOSE,10));
            talon_MTM2.Name="MTM2";

            FormulaData talon_MTM3 = (CLOSE -REF(CLOSE,15));
            talon_MTM3.Name="MTM3";

            FormulaData talon_MTM4 = (CLOSE -REF(CLOSE,20));
            talon_MTM4.Name="MTM4";

            FormulaData talon_MTM5 = (CLOSE -REF(CLOSE,25));
            talon_MTM5.Name="MTM5";

            FormulaData talon_MTM6 = (CLOSE -REF(CLOSE,30));
            talon_MTM6.Name="MTM6";

            FormulaData talon_MTM7 = (CLOSE -REF(CLOSE,35));
            talon_MTM7.Name="MTM7";

            FormulaData talon_MTM8 = (CLOSE -REF(CLOSE,40));
            talon_MTM8.Name="MTM8";

            FormulaData talon_MTM9 = (CLOSE -REF(CLOSE,45));
            talon_MTM9.Name="MTM9";

            // MTM10 at 50 bars is the last of the ten shorter lookbacks. Their strips share a
            // brush pair that differs from the one used by MTM11 to MTM20.
            FormulaData talon_MTM10 = (CLOSE -REF(CLOSE,50));
            talon_MTM10.Name="MTM10";

            FormulaData talon_MTM11 = (CLOSE -REF(CLOSE,55));
            talon_MTM11.Name="MTM11";

            FormulaData talon_MTM12 = (CLOSE -REF(CLOSE,60));
            talon_MTM12.Name="MTM12";

            FormulaData talon_MTM13 = (CLOSE -REF(CLOSE,65));
            talon_MTM13.Name="MTM13";

            FormulaData talon_MTM14 = (CLOSE -REF(CLOSE,70));
            talon_MTM14.Name="MTM14";

            FormulaData talon_MTM15 = (CLOSE -REF(CLOSE,75));
            talon_MTM15.Name="MTM15";

            FormulaData talon_MTM16 = (CLOSE -REF(CLOSE,80));
            talon_MTM16.Name="MTM16";

            FormulaData talon_MTM17 = (CLOSE -REF(CLOSE,85));
            talon_MTM17.Name="MTM17";

            FormulaData talon_MTM18 = (CLOSE -REF(CLOSE,90));
            talon_MTM18.Name="MTM18";

            FormulaData talon_MTM19 = (CLOSE -REF(CLOSE,95));
            talon_MTM19.Name="MTM19";

            // MTM20 reaches back 100 bars, the longest history any series in this formula reads.
            FormulaData talon_MTM20 = (CLOSE -REF(CLOSE,100));
            talon_MTM20.Name="MTM20";

            // A1 is 1 when MTM1 is zero or positive and 0 when it is negative, so an unchanged
            // close counts as up. With the example above (MTM1 = 2), A1 is 1. Every A flag below
            // applies this rule to its own momentum, so each flag is only ever 0 or 1.
            FormulaData talon_A1 = IF((talon_MTM1>=0),1,0);
            talon_A1.Name = "A1";
            FormulaData talon_A2 = IF((talon_MTM2>=0),1,0);
            talon_A2.Name = "A2";
            FormulaData talon_A3 = IF((talon_MTM3>=0),1,0);
            talon_A3.Name = "A3";
            FormulaData talon_A4 = IF((talon_MTM4>=0),1,0);
            talon_A4.Name = "A4";
            FormulaData talon_A5 = IF((talon_MTM5>=0),1,0);
            talon_A5.Name = "A5";
            FormulaData talon_A6 = IF((talon_MTM6>=0),1,0);
            talon_A6.Name = "A6";
            FormulaData talon_A7 = IF((talon_MTM7>=0),1,0);
            talon_A7.Name = "A7";
            FormulaData talon_A8 = IF((talon_MTM8>=0),1,0);
            talon_A8.Name = "A8";
            FormulaData talon_A9 = IF((talon_MTM9>=0),1,0);
            talon_A9.Name = "A9";
            FormulaData talon_A10 = IF((talon_MTM10>=0),1,0);
            talon_A10.Name = "A10";
            FormulaData talon_A11 = IF((talon_MTM11>=0),1,0);
            talon_A11.Name = "A11";
            FormulaData talon_A12 = IF((talon_MTM12>=0),1,0);
            talon_A12.Name = "A12";
            FormulaData talon_A13 = IF((talon_MTM13>=0),1,0);
            talon_A13.Name = "A13";
            FormulaData talon_A14 = IF((talon_MTM14>=0),1,0);
            talon_A14.Name = "A14";
            FormulaData talon_A15 = IF((talon_MTM15>=0),1,0);
            talon_A15.Name = "A15";
            FormulaData talon_A16 = IF((talon_MTM16>=0),1,0);
            talon_A16.Name = "A16";
            FormulaData talon_A17 = IF((talon_MTM17>=0),1,0);
            talon_A17.Name = "A17";
            FormulaData talon_A18 = IF((talon_MTM18>=0),1,0);
            talon_A18.Name = "A18";
            FormulaData talon_A19 = IF((talon_MTM19>=0),1,0);
            talon_A19.Name = "A19";
            // A20 belongs to the longest lookback and drives the top strip, between band1 and
            // band2.
            FormulaData talon_A20 = IF((talon_MTM20>=0),1,0);
            talon_A20.Name = "A20";

            // Total counts how many of the twenty momenta are non-negative, from 0 when all are
            // negative up to 20 when none are. For example, thirteen flags at 1 give 13. Below,
            // Total is only used to compare each bar with the bar before it.
            FormulaData talon_total = (talon_A1+talon_A2+talon_A3+talon_A4+talon_A5+talon_A6+talon_A7+talon_A8+talon_A9+talon_A10+talon_A11+talon_A12+talon_A13+talon_A14+talon_A15+talon_A16+
                               talon_A17+talon_A18+talon_A19+talon_A20);
            talon_total.Name="Total";
            talon_total.SetAttrs("Width3,ColorBlack");

            FormulaData talon_totalA = MA(talon_total, 5);
            talon_totalA.Name="TotalA";
            talon_totalA.SetAttrs("Width3,ColorRed");


            // Width, lowest and highest are constant series that fix the vertical layout: 21
            // strips spread over the range from 0 to 42.
            FormulaData width = 21;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 42;
            highest.Name = "highest";

            // With the values above, (42 - 0) / 21 = 2, so every strip is 2 units tall. Changing
            // highest, lowest or width moves all the levels together.
            FormulaData talon_BandWidth = (highest - lowest) / width;
            talon_BandWidth.Name = "BandWidth";

            // Levels step down from highest by BandWidth: band1 = 42 - 2 = 40, band2 = 38, and in
            // general band k = 42 - 2k.
            FormulaData talon_band1 = highest - talon_BandWidth;
            talon_band1.Name = "band1";
            FormulaData talon_band2 = talon_band1 - talon_BandWidth;
            talon_band2.Name = "band2";
            FormulaData talon_band3 = talon_band2 - talon_BandWidth;
            talon_band3.Name = "band3";
            FormulaData talon_band4 = talon_band3 - talon_BandWidth;
            talon_band4.Name = "band4";
            FormulaData talon_band5 = talon_band4 - talon_BandWidth;
            talon_band5.Name = "band5";
            FormulaData talon_band6 = talon_band5 - talon_BandWidth;
            talon_band6.Name = "band6";
            FormulaData talon_band7 = talon_band6 - talon_BandWidth;
            talon_band7.Name = "band7";
            FormulaData talon_band8 = talon_band7 - talon_BandWidth;
            talon_band8.Name = "band8";
            FormulaData talon_band9 = talon_band8 - talon_BandWidth;
            talon_band9.Name = "band9";
            FormulaData talon_band10 = talon_band9 - talon_BandWidth;
            talon_band10.Name = "band10";
            FormulaData talon_band11 = talon_band10 - talon_BandWidth;
            talon_band11.Name = "band11";
            FormulaData talon_band12 = talon_band11 - talon_BandWidth;
            talon_band12.Name = "band12";
            FormulaData talon_band13 = talon_band12 - talon_BandWidth;
            talon_band13.Name = "band13";
            FormulaData talon_band14 = talon_band13 - talon_BandWidth;
            talon_band14.Name = "band14";
            FormulaData talon_band15 = talon_band14 - talon_BandWidth;
            talon_band15.Name = "band15";
            FormulaData talon_band16 = talon_band15 - talon_BandWidth;
            talon_band16.Name = "band16";
            FormulaData talon_band17 = talon_band16 - talon_BandWidth;
            talon_band17.Name = "band17";
            FormulaData talon_band18 = talon_band17 - talon_BandWidth;
            talon_band18.Name = "band18";
            FormulaData talon_band19 = talon_band18 - talon_BandWidth;
            talon_band19.Name = "band19";
            FormulaData talon_band20 = talon_band19 - talon_BandWidth;
            talon_band20.Name = "band20";
            // band21 works out to 0, the same as lowest; the A1 strip ends on it.
            FormulaData talon_band21 = talon_band20 - talon_BandWidth;
            talon_band21.Name = "band21";
            // band22 is -2, one step below lowest. It is the floor of the extra strip that Total
            // drives.
            FormulaData talon_band22 = talon_band21 - talon_BandWidth;
            talon_band22.Name = "band22";
    
            // The A20 strip lies between band1 (40) and band2 (38). When A20 is 1, track1 is the
            // upper edge and track2 the lower one; when A20 is 0 they swap. Either way the two
            // lines cover the same two levels, and only their order flips.
            FormulaData talon_track1_AR20 = IF(talon_A20==1,talon_band1,talon_band2);
            talon_track1_AR20.Name = "track1_AR20";
            // Every track line in this formula is drawn at width 2 in black, so each strip edge
            // shows as a line as well as a fill.
            talon_track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR20 = IF(talon_A20==1,talon_band2,talon_band1);
            talon_track2_AR20.Name = "track2_AR20";
            talon_track2_AR20.SetAttrs("width2,ColorBlack");
            // A20 is only 0 or 1, so on any bar only one of these two fills has a true condition.
            // fill1 uses the first brush when the 100-bar momentum is non-negative, and fill2 uses
            // the second brush otherwise. Both fills are set to ExtendLR.
            FormulaData talon_band_fill1 = FILLRGN(talon_A20==1,talon_track1_AR20,talon_track2_AR20);
            talon_band_fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
            // Fill numbers run in pairs down the chart. The k-th strip from the top uses fill 2k-1
            // for a flag of 1 and fill 2k for a flag of 0.
            FormulaData talon_band_fill2 = FILLRGN(talon_A20==0,talon_track1_AR20,talon_track2_AR20);
            talon_band_fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A19 strip sits one step lower, between band2 (38) and band3 (36). Each block
            // after it repeats the same pattern and moves down one band per flag.
            FormulaData talon_track1_AR19 = IF(talon_A19==1,talon_band2,talon_band3);
            talon_track1_AR19.Name = "track1_AR19";
            talon_track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR19 = IF(talon_A19==1,talon_band3,talon_band2);
            talon_track2_AR19.Name = "track2_AR19";
            talon_track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill3 = FILLRGN(talon_A19==1,talon_track1_AR19,talon_track2_AR19);
            talon_band_fill3.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData talon_band_fill4 = FILLRGN(talon_A19==0,talon_track1_AR19,talon_track2_AR19);
            talon_band_fill4.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A18 strip lies between band3 (36) and band4 (34).
            FormulaData talon_track1_AR18 = IF(talon_A18==1,talon_band3,talon_band4);
            talon_track1_AR18.Name = "track1_AR18";
            talon_track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR18 = IF(talon_A18==1,talon_band4,talon_band3);
            talon_track2_AR18.Name = "track2_AR18";
            talon_track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill5 = FILLRGN(talon_A18==1,talon_track1_AR18,talon_track2_AR18);
            talon_band_fill5.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData talon_band_fill6 = FILLRGN(talon_A18==0,talon_track1_AR18,talon_track2_AR18);
            talon_band_fill6.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A17 strip lies between band4 (34) and band5 (32).
            FormulaData talon_track1_AR17 = IF(talon_A17==1,talon_band4,talon_band5);
            talon_track1_AR17.Name = "track1_AR17";
            talon_track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR17 = IF(talon_A17==1,talon_band5,talon_band4);
            talon_track2_AR17.Name = "track2_AR17";
            talon_track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill7 = FILLRGN(talon_A17==1,talon_track1_AR17,talon_track2_AR17);
            talon_band_fill7.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData talon_band_fill8 = FILLRGN(talon_A17==0,talon_track1_AR17,talon_track2_AR17);
            talon_band_fill8.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A16 strip lies between band5 (32) and band6 (30).
            FormulaData talon_track1_AR16 = IF(talon_A16==1,talon_band5,talon_band6);
            talon_track1_AR16.Name = "track1_AR16";
            talon_track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR16 = IF(talon_A16==1,talon_band6,talon_band5);
            talon_track2_AR16.Name = "track2_AR16";
            talon_track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill9 = FILLRGN(talon_A16==1,talon_track1_AR16,talon_track2_AR16);
            talon_band_fill9.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData talon_band_fill10 = FILLRGN(talon_A16==0,talon_track1_AR16,talon_track2_AR16);
            talon_band_fill10.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A15 strip lies between band6 (30) and band7 (28).
            FormulaData talon_track1_AR15 = IF(talon_A15==1,talon_band6,talon_band7);
            talon_track1_AR15.Name = "track1_AR15";
            talon_track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR15 = IF(talon_A15==1,talon_band7,talon_band6);
            talon_track2_AR15.Name = "track2_AR15";
            talon_track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill11 = FILLRGN(talon_A15==1,talon_track1_AR15,talon_track2_AR15);
            talon_band_fill11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData talon_band_fill12 = FILLRGN(talon_A15==0,talon_track1_AR15,talon_track2_AR15);
            talon_band_fill12.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A14 strip lies between band7 (28) and band8 (26).
            FormulaData talon_track1_AR14 = IF(talon_A14==1,talon_band7,talon_band8);
            talon_track1_AR14.Name = "track1_AR14";
            talon_track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR14 = IF(talon_A14==1,talon_band8,talon_band7);
            talon_track2_AR14.Name = "track2_AR14";
            talon_track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill13 = FILLRGN(talon_A14==1,talon_track1_AR14,talon_track2_AR14);
            talon_band_fill13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData talon_band_fill14 = FILLRGN(talon_A14==0,talon_track1_AR14,talon_track2_AR14);
            talon_band_fill14.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A13 strip lies between band8 (26) and band9 (24).
            FormulaData talon_track1_AR13 = IF(talon_A13==1,talon_band8,talon_band9);
            talon_track1_AR13.Name = "track1_AR13";
            talon_track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR13 = IF(talon_A13==1,talon_band9,talon_band8);
            talon_track2_AR13.Name = "track2_AR13";
            talon_track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill15 = FILLRGN(talon_A13==1,talon_track1_AR13,talon_track2_AR13);
            talon_band_fill15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData talon_band_fill16 = FILLRGN(talon_A13==0,talon_track1_AR13,talon_track2_AR13);
            talon_band_fill16.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A12 strip lies between band9 (24) and band10 (22).
            FormulaData talon_track1_AR12 = IF(talon_A12==1,talon_band9,talon_band10);
            talon_track1_AR12.Name = "track1_AR12";
            talon_track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR12 = IF(talon_A12==1,talon_band10,talon_band9);
            talon_track2_AR12.Name = "track2_AR12";
            talon_track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill17 = FILLRGN(talon_A12==1,talon_track1_AR12,talon_track2_AR12);
            talon_band_fill17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData talon_band_fill18 = FILLRGN(talon_A12==0,talon_track1_AR12,talon_track2_AR12);
            talon_band_fill18.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A11 strip lies between band10 (22) and band11 (20). It is the last strip to use
            // the first brush pair.
            FormulaData talon_track1_AR11 = IF(talon_A11==1,talon_band10,talon_band11);
            talon_track1_AR11.Name = "track1_AR11";
            talon_track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR11 = IF(talon_A11==1,talon_band11,talon_band10);
            talon_track2_AR11.Name = "track2_AR11";
            talon_track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill19 = FILLRGN(talon_A11==1,talon_track1_AR11,talon_track2_AR11);
            talon_band_fill19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData talon_band_fill20 = FILLRGN(talon_A11==0,talon_track1_AR11,talon_track2_AR11);
            talon_band_fill20.SetAttrs("ExtendLR,Brush#FFFF0000");
    
            // The A10 strip lies between band11 (20) and band12 (18). From here down to A1, the
            // fills use a second pair of brushes, so the ten shorter lookbacks are coloured
            // differently from the ten longer ones.
            FormulaData talon_track1_AR10 = IF(talon_A10==1,talon_band11,talon_band12);
            talon_track1_AR10.Name = "track1_AR10";
            talon_track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR10 = IF(talon_A10==1,talon_band12,talon_band11);
            talon_track2_AR10.Name = "track2_AR10";
            talon_track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill21 = FILLRGN(talon_A10==1,talon_track1_AR10,talon_track2_AR10);
            talon_band_fill21.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill22 = FILLRGN(talon_A10==0,talon_track1_AR10,talon_track2_AR10);
            talon_band_fill22.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The A9 strip lies between band12 (18) and band13 (16).
            FormulaData talon_track1_AR9 = IF(talon_A9==1,talon_band12,talon_band13);
            talon_track1_AR9.Name = "track1_AR9";
            talon_track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR9 = IF(talon_A9==1,talon_band13,talon_band12);
            talon_track2_AR9.Name = "track2_AR9";
            talon_track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill23 = FILLRGN(talon_A9==1,talon_track1_AR9,talon_track2_AR9);
            talon_band_fill23.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill24 = FILLRGN(talon_A9==0,talon_track1_AR9,talon_track2_AR9);
            talon_band_fill24.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The A8 strip lies between band13 (16) and band14 (14).
            FormulaData talon_track1_AR8 = IF(talon_A8==1,talon_band13,talon_band14);
            talon_track1_AR8.Name = "track1_AR8";
            talon_track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR8 = IF(talon_A8==1,talon_band14,talon_band13);
            talon_track2_AR8.Name = "track2_AR8";
            talon_track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill25 = FILLRGN(talon_A8==1,talon_track1_AR8,talon_track2_AR8);
            talon_band_fill25.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill26 = FILLRGN(talon_A8==0,talon_track1_AR8,talon_track2_AR8);
            talon_band_fill26.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The A7 strip lies between band14 (14) and band15 (12).
            FormulaData talon_track1_AR7 = IF(talon_A7==1,talon_band14,talon_band15);
            talon_track1_AR7.Name = "track1_AR7";
            talon_track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR7 = IF(talon_A7==1,talon_band15,talon_band14);
            talon_track2_AR7.Name = "track2_AR7";
            talon_track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill27 = FILLRGN(talon_A7==1,talon_track1_AR7,talon_track2_AR7);
            talon_band_fill27.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill28 = FILLRGN(talon_A7==0,talon_track1_AR7,talon_track2_AR7);
            talon_band_fill28.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The A6 strip lies between band15 (12) and band16 (10).
            FormulaData talon_track1_AR6 = IF(talon_A6==1,talon_band15,talon_band16);
            talon_track1_AR6.Name = "track1_AR6";
            talon_track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR6 = IF(talon_A6==1,talon_band16,talon_band15);
            talon_track2_AR6.Name = "track2_AR6";
            talon_track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill29 = FILLRGN(talon_A6==1,talon_track1_AR6,talon_track2_AR6);
            talon_band_fill29.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill30 = FILLRGN(talon_A6==0,talon_track1_AR6,talon_track2_AR6);
            talon_band_fill30.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The A5 strip lies between band16 (10) and band17 (8).
            FormulaData talon_track1_AR5 = IF(talon_A5==1,talon_band16,talon_band17);
            talon_track1_AR5.Name = "track1_AR5";
            talon_track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR5 = IF(talon_A5==1,talon_band17,talon_band16);
            talon_track2_AR5.Name = "track2_AR5";
            talon_track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill31 = FILLRGN(talon_A5==1,talon_track1_AR5,talon_track2_AR5);
            talon_band_fill31.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill32 = FILLRGN(talon_A5==0,talon_track1_AR5,talon_track2_AR5);
            talon_band_fill32.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The A4 strip lies between band17 (8) and band18 (6).
            FormulaData talon_track1_AR4 = IF(talon_A4==1,talon_band17,talon_band18);
            talon_track1_AR4.Name = "track1_AR4";
            talon_track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR4 = IF(talon_A4==1,talon_band18,talon_band17);
            talon_track2_AR4.Name = "track2_AR4";
            talon_track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill33 = FILLRGN(talon_A4==1,talon_track1_AR4,talon_track2_AR4);
            talon_band_fill33.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill34 = FILLRGN(talon_A4==0,talon_track1_AR4,talon_track2_AR4);
            talon_band_fill34.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The A3 strip lies between band18 (6) and band19 (4).
            FormulaData talon_track1_AR3 = IF(talon_A3==1,talon_band18,talon_band19);
            talon_track1_AR3.Name = "track1_AR3";
            talon_track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR3 = IF(talon_A3==1,talon_band19,talon_band18);
            talon_track2_AR3.Name = "track2_AR3";
            talon_track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill35 = FILLRGN(talon_A3==1,talon_track1_AR3,talon_track2_AR3);
            talon_band_fill35.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill36 = FILLRGN(talon_A3==0,talon_track1_AR3,talon_track2_AR3);
            talon_band_fill36.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The A2 strip lies between band19 (4) and band20 (2).
            FormulaData talon_track1_AR2 = IF(talon_A2==1,talon_band19,talon_band20);
            talon_track1_AR2.Name = "track1_AR2";
            talon_track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR2 = IF(talon_A2==1,talon_band20,talon_band19);
            talon_track2_AR2.Name = "track2_AR2";
            talon_track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill37 = FILLRGN(talon_A2==1,talon_track1_AR2,talon_track2_AR2);
            talon_band_fill37.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill38 = FILLRGN(talon_A2==0,talon_track1_AR2,talon_track2_AR2);
            talon_band_fill38.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The A1 strip, the lowest of the momentum strips, lies between band20 (2) and band21
            // (0). With MTM1 = 2 from the example, A1 = 1, so track1 = 2 and track2 = 0.
            FormulaData talon_track1_AR1 = IF(talon_A1==1,talon_band20,talon_band21);
            talon_track1_AR1.Name = "track1_AR1";
            talon_track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR1 = IF(talon_A1==1,talon_band21,talon_band20);
            talon_track2_AR1.Name = "track2_AR1";
            talon_track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData talon_band_fill39 = FILLRGN(talon_A1==1,talon_track1_AR1,talon_track2_AR1);
            talon_band_fill39.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData talon_band_fill40 = FILLRGN(talon_A1==0,talon_track1_AR1,talon_track2_AR1);
            talon_band_fill40.SetAttrs("ExtendLR,Brush#FFFF00FF");
    
            // The bottom strip, between band21 (0) and band22 (-2), is driven by Total rather than
            // by a flag. It takes the first order when Total is at least its value one bar
            // earlier, so an unchanged count is treated as rising. For example, a Total of 12
            // after 11 gives the first order, and 10 after 11 gives the swapped one.
            FormulaData talon_track1_AR0 = IF(talon_total>=REF(talon_total,1),talon_band21,talon_band22);
            talon_track1_AR0.Name = "track1_AR0";
            talon_track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData talon_track2_AR0 = IF(talon_total>=REF(talon_total,1),talon_band22,talon_band21);
            talon_track2_AR0.Name = "track2_AR0";
            talon_track2_AR0.SetAttrs("width2,ColorBlack");
    
            // The conditions here and in fill42 are complements (>= against <). So on a bar where
            // both Total values exist, only one of the two fills applies, each with its own brush.
            FormulaData talon_band_fill41 = FILLRGN(talon_total>=REF(talon_total,1),talon_track1_AR0,talon_track2_AR0);
            talon_band_fill41.SetAttrs("ExtendLR,Brush#FF00FF00");
    
            FormulaData talon_band_fill42 = FILLRGN(talon_total<REF(talon_total,1),talon_track1_AR0,talon_track2_AR0);
            talon_band_fill42.SetAttrs("ExtendLR,Brush#FF800000");

            // Turns off text display for all 42 track series, two per strip including the bottom
            // one. The fills are not passed here.
            SETTEXTVISIBLE(talon_track1_AR1,false);				SETTEXTVISIBLE(talon_track2_AR1,false);
            SETTEXTVISIBLE(talon_track1_AR2,false);				SETTEXTVISIBLE(talon_track2_AR2,false);
            SETTEXTVISIBLE(talon_track1_AR3,false);				SETTEXTVISIBLE(talon_track2_AR3,false);
            SETTEXTVISIBLE(talon_track1_AR4,false);				SETTEXTVISIBLE(talon_track2_AR4,false);
            SETTEXTVISIBLE(talon_track1_AR5,false);				SETTEXTVISIBLE(talon_track2_AR5,false);
            SETTEXTVISIBLE(talon_track1_AR6,false);				SETTEXTVISIBLE(talon_track2_AR6,false);
            SETTEXTVISIBLE(talon_track1_AR7,false);				SETTEXTVISIBLE(talon_track2_AR7,false);
            SETTEXTVISIBLE(talon_track1_AR8,false);				SETTEXTVISIBLE(talon_track2_AR8,false);
            SETTEXTVISIBLE(talon_track1_AR9,false);				SETTEXTVISIBLE(talon_track2_AR9,false);
            SETTEXTVISIBLE(talon_track1_AR10,false);			SETTEXTVISIBLE(talon_track2_AR10,false);
            SETTEXTVISIBLE(talon_track1_AR11,false);			SETTEXTVISIBLE(talon_track2_AR11,false);
            SETTEXTVISIBLE(talon_track1_AR12,false);			SETTEXTVISIBLE(talon_track2_AR12,false);
            SETTEXTVISIBLE(talon_track1_AR13,false);			SETTEXTVISIBLE(talon_track2_AR13,false);
            SETTEXTVISIBLE(talon_track1_AR14,false);			SETTEXTVISIBLE(talon_track2_AR14,false);
            SETTEXTVISIBLE(talon_track1_AR15,false);			SETTEXTVISIBLE(talon_track2_AR15,false);
            SETTEXTVISIBLE(talon_track1_AR16,false);			SETTEXTVISIBLE(talon_track2_AR16,false);
            SETTEXTVISIBLE(talon_track1_AR17,false); 			SETTEXTVISIBLE(talon_track2_AR17,false);
            SETTEXTVISIBLE(talon_track1_AR18,false); 			SETTEXTVISIBLE(talon_track2_AR18,false);
            SETTEXTVISIBLE(talon_track1_AR19,false);			SETTEXTVISIBLE(talon_track2_AR19,false);
            SETTEXTVISIBLE(talon_track1_AR20,false);			SETTEXTVISIBLE(talon_track2_AR20,false);
            SETTEXTVISIBLE(talon_track1_AR0,false);				SETTEXTVISIBLE(talon_track2_AR0,false);

            // The list runs from the top strip down: for each strip, its two tracks and then its
            // two fills, 84 series in all. Adding or removing a strip means changing its block
            // above, its SETTEXTVISIBLE line and this list together.
            return new FormulaPackage(new FormulaData[] { talon_track1_AR20, talon_track2_AR20, talon_band_fill1, talon_band_fill2,

                                      talon_track1_AR19,talon_track2_AR19,talon_band_fill3, talon_band_fill4,
                                      talon_track1_AR18,talon_track2_AR18,talon_band_fill5, talon_band_fill6,
                                      talon_track1_AR17,talon_track2_AR17,talon_band_fill7, talon_band_fill8,
                                      talon_track1_AR16,talon_track2_AR16,talon_band_fill9,talon_band_fill10,
                                      talon_track1_AR15,talon_track2_AR15,talon_band_fill11, talon_band_fill12,
                                      talon_track1_AR14,talon_track2_AR14,talon_band_fill13, talon_band_fill14,
                                      talon_track1_AR13,talon_track2_AR13,talon_band_fill15,talon_band_fill16,
                                      talon_track1_AR12,talon_track2_AR12,talon_band_fill17, talon_band_fill18,
                                      talon_track1_AR11,talon_track2_AR11,talon_band_fill19,talon_band_fill20,
                                      talon_track1_AR10,talon_track2_AR10,talon_band_fill21,talon_band_fill22,
                                      talon_track1_AR9,talon_track2_AR9,talon_band_fill23,talon_band_fill24,
                                      talon_track1_AR8,talon_track2_AR8,talon_band_fill25, talon_band_fill26,
                                      talon_track1_AR7,talon_track2_AR7,talon_band_fill27, talon_band_fill28,
                                      talon_track1_AR6,talon_track2_AR6,talon_band_fill29, talon_band_fill30,
                                      talon_track1_AR5,talon_track2_AR5,talon_band_fill31, talon_band_fill32,
                                      talon_track1_AR4,talon_track2_AR4,talon_band_fill33, talon_band_fill34,
                                      talon_track1_AR3,talon_track2_AR3,talon_band_fill35, talon_band_fill36,
                                      talon_track1_AR2,talon_track2_AR2,talon_band_fill37, talon_band_fill38,
                                      talon_track1_AR1,talon_track2_AR1,talon_band_fill39, talon_band_fill40,
                                      talon_track1_AR0,talon_track2_AR0,talon_band_fill41,talon_band_fill42 }, "");
        }

        /// <summary>
        /// Returns the fixed long name "Bands".
        /// </summary>
        public override string LongName
        {
            get 
			{	
	             return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty description.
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
