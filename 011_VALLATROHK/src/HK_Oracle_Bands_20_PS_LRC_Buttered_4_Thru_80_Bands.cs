/*
 * Draws 21 stacked horizontal strips that show, bar by bar, whether a linear-regression series of
 * the close sits above or below a two-pole Butterworth filter of the open/close midpoint, for
 * twenty lookback lengths. Run does all the work: it filters the midpoint at periods 4 through 80
 * and compares each filter with LRC of the close at the same period. It then turns each comparison
 * into a 0/1 state that keeps the most recent strict crossing, and sums the states into Total.
 * Each state sets the order of two boundary lines on a fixed scale from 40 down to -2 and drives
 * two conditional fills, one for each state. A bottom strip shows whether Total rose or fell, and
 * only the boundary lines and fills are returned to the host.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class appears under the LANDERA category in the indicator list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_PS_LRC_Buttered_4_Thru_80_Bands : FormulaBase
    {  
        /// <summary>
        /// Has no body; every series is built in Run, so the instance holds no state of its own
        /// beyond what Run assigns.
        /// </summary>
        public HK_Oracle_Bands_20_PS_LRC_Buttered_4_Thru_80_Bands()
        {
        }

        /// <summary>
        /// Builds every series in one pass, each from the series above it: filters, then
        /// comparisons, then 0/1 states, then the Total, then the strip geometry, then lines and
        /// fills. It returns 21 rows of four series each, 84 in all, from the top strip down to the
        /// bottom one.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, so that OPEN, CLOSE and C in the lines below are read
            // after this provider is in place.
            DataProvider = DP;
            // Filter input is the bar midpoint of open and close; for example, open 10 and close
            // 12 give 11. Filter Bn uses period 4 × n, so B1 is 4 and B20 is 80, and each later
            // comparison pairs Bn with the same period.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4);
            // Each series is named as it is built; the names match the variable names.
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);
            B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);
            B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72);
            B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76);
            B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);
            B20.Name = "B20";
            // Dn is true where LRC of the close over the period of Bn is strictly above Bn, and En
            // where it is strictly below. On a bar where the two are equal, both are false, so
            // neither condition is refreshed on that bar.
            FormulaData D1 = LRC( C, 4) > B1;
            D1.Name = "D1";
            FormulaData E1 = LRC( C, 4) < B1;
            E1.Name = "E1";
            // The same pair is repeated for periods 8 through 80; the LRC period always matches
            // the period of the filter it is compared with.
            FormulaData D2 = LRC( C, 8) > B2;
            D2.Name = "D2";
            FormulaData E2 = LRC( C, 8) < B2;
            E2.Name = "E2";
            FormulaData D3 = LRC( C, 12) > B3;
            D3.Name = "D3";
            FormulaData E3 = LRC( C, 12) < B3;
            E3.Name = "E3";
            FormulaData D4 = LRC( C, 16) > B4;
            D4.Name = "D4";
            FormulaData E4 = LRC( C, 16) < B4;
            E4.Name = "E4";
            FormulaData D5 = LRC( C, 20) > B5;
            D5.Name = "D5";
            FormulaData E5 = LRC( C, 20) < B5;
            E5.Name = "E5";
            FormulaData D6 = LRC( C, 24) > B6;
            D6.Name = "D6";
            FormulaData E6 = LRC( C, 24) < B6;
            E6.Name = "E6";
            FormulaData D7 = LRC( C, 28) > B7;
            D7.Name = "D7";
            FormulaData E7 = LRC( C, 28) < B7;
            E7.Name = "E7";
            FormulaData D8 = LRC( C, 32) > B8;
            D8.Name = "D8";
            FormulaData E8 = LRC( C, 32) < B8;
            E8.Name = "E8";
            FormulaData D9 = LRC( C, 36) > B9;
            D9.Name = "D9";
            FormulaData E9 = LRC( C, 36) < B9;
            E9.Name = "E9";
            FormulaData D10 = LRC( C, 40) > B10;
            D10.Name = "D10";
            FormulaData E10 = LRC( C, 40) < B10;
            E10.Name = "E10";
            FormulaData D11 = LRC( C, 44) > B11;
            D11.Name = "D11";
            FormulaData E11 = LRC( C, 44) < B11;
            E11.Name = "E11";
            FormulaData D12 = LRC( C, 48) > B12;
            D12.Name = "D12";
            FormulaData E12 = LRC( C, 48) < B12;
            E12.Name = "E12";
            FormulaData D13 = LRC( C, 52) > B13;
            D13.Name = "D13";
            FormulaData E13 = LRC( C, 52) < B13;
            E13.Name = "E13";
            FormulaData D14 = LRC( C, 56) > B14;
            D14.Name = "D14";
            FormulaData E14 = LRC( C, 56) < B14;
            E14.Name = "E14";
            FormulaData D15 = LRC( C, 60) > B15;
            D15.Name = "D15";
            FormulaData E15 = LRC( C, 60) < B15;
            E15.Name = "E15";
            FormulaData D16 = LRC( C, 64) > B16;
            D16.Name = "D16";
            FormulaData E16 = LRC( C, 64) < B16;
            E16.Name = "E16";
            FormulaData D17 = LRC( C, 68) > B17;
            D17.Name = "D17";
            FormulaData E17 = LRC( C, 68) < B17;
            E17.Name = "E17";
            FormulaData D18 = LRC( C, 72) > B18;
            D18.Name = "D18";
            FormulaData E18 = LRC( C, 72) < B18;
            E18.Name = "E18";
            FormulaData D19 = LRC( C, 76) > B19;
            D19.Name = "D19";
            FormulaData E19 = LRC( C, 76) < B19;
            E19.Name = "E19";
            FormulaData D20 = LRC( C, 80) > B20;
            D20.Name = "D20";
            FormulaData E20 = LRC( C, 80) < B20;
            E20.Name = "E20";
            // An is 1 when Dn was true more recently than En, and 0 otherwise. For example, if D3
            // was last true 2 bars ago and E3 5 bars ago, then 2 < 5 and A3 = 1. An therefore
            // holds its value until the opposite strict comparison occurs, and equal-price bars do
            // not flip it.
            FormulaData A1 = IF(BARSSINCE(D1) < BARSSINCE(E1),1,0);
            A1.Name = "A1";
            FormulaData A2 = IF(BARSSINCE(D2) < BARSSINCE(E2),1,0);
            A2.Name = "A2";
            FormulaData A3 = IF(BARSSINCE(D3) < BARSSINCE(E3),1,0);
            A3.Name = "A3";
            FormulaData A4 = IF(BARSSINCE(D4) < BARSSINCE(E4),1,0);
            A4.Name = "A4";
            FormulaData A5 = IF(BARSSINCE(D5) < BARSSINCE(E5),1,0);
            A5.Name = "A5";
            FormulaData A6 = IF(BARSSINCE(D6) < BARSSINCE(E6),1,0);
            A6.Name = "A6";
            FormulaData A7 = IF(BARSSINCE(D7) < BARSSINCE(E7),1,0);
            A7.Name = "A7";
            FormulaData A8 = IF(BARSSINCE(D8) < BARSSINCE(E8),1,0);
            A8.Name = "A8";
            FormulaData A9 = IF(BARSSINCE(D9) < BARSSINCE(E9),1,0);
            A9.Name = "A9";
            FormulaData A10 = IF(BARSSINCE(D10) < BARSSINCE(E10),1,0);
            A10.Name = "A10";
            FormulaData A11 = IF(BARSSINCE(D11) < BARSSINCE(E11),1,0);
            A11.Name = "A11";
            FormulaData A12 = IF(BARSSINCE(D12) < BARSSINCE(E12),1,0);
            A12.Name = "A12";
            FormulaData A13 = IF(BARSSINCE(D13) < BARSSINCE(E13),1,0);
            A13.Name = "A13";
            FormulaData A14 = IF(BARSSINCE(D14) < BARSSINCE(E14),1,0);
            A14.Name = "A14";
            FormulaData A15 = IF(BARSSINCE(D15) < BARSSINCE(E15),1,0);
            A15.Name = "A15";
            FormulaData A16 = IF(BARSSINCE(D16) < BARSSINCE(E16),1,0);
            A16.Name = "A16";
            FormulaData A17 = IF(BARSSINCE(D17) < BARSSINCE(E17),1,0);
            A17.Name = "A17";
            FormulaData A18 = IF(BARSSINCE(D18) < BARSSINCE(E18),1,0);
            A18.Name = "A18";
            FormulaData A19 = IF(BARSSINCE(D19) < BARSSINCE(E19),1,0);
            A19.Name = "A19";
            FormulaData A20 = IF(BARSSINCE(D20) < BARSSINCE(E20),1,0);
            A20.Name = "A20";
            // Counts how many of the twenty lookbacks are in the 1 state, so Total ranges from 0
            // to 20 on each bar. It feeds only the bottom strip through its bar-to-bar change.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total,5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Strip geometry: the span from lowest 0 to highest 42 is divided by width 21, which
            // gives a strip height of 2.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            // (42 - 0) / 21 = 2; changing width, lowest or highest moves every band level below.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the previous one, so band k = 42 - 2k. For
            // example, band1 = 40, band20 = 2, band21 = 0 and band22 = -2, which gives 22 levels
            // bounding 21 strips.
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
            FormulaData band13 = band12 - BandWidth;
            band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth;
            band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth;
            band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth;
            band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth;
            band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth;
            band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth;
            band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth;
            band20.Name = "band20";
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";
            // Row AR20, the 80-period state, takes the top strip between band1 (40) and band2
            // (38). Each row n takes the strip between band(21 - n) and band(22 - n), so longer
            // periods sit higher. The state only decides which of the two boundaries is track1;
            // the strip's edges stay the same.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2 );
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            // track2 is always the opposite boundary from track1, so the pair stays one strip
            // apart whatever the state.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1 );
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // The two fills cover the same strip under conditions A20 == 1 and A20 == 0. Because
            // A20 only takes 0 or 1, each bar gets one of the two brushes.
            FormulaData FillRed_AR20 = FILLRGN(A20 == 1,track1_AR20,track2_AR20);
            FillRed_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR20 = FILLRGN(A20 == 0,track1_AR20,track2_AR20);
            FillRed2_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row AR19 uses band2/band3 (38 to 36); each row below shifts down one band and
            // repeats the same four-series pattern.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3 );
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2 );
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData FillRed_AR19 = FILLRGN(A19 == 1,track1_AR19,track2_AR19);
            FillRed_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR19 = FILLRGN(A19 == 0,track1_AR19,track2_AR19);
            FillRed2_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4 );
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3 );
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            // Rows 11 through 20 share the brush pair set on their two fills.
            FormulaData FillRed_AR18 = FILLRGN(A18 == 1,track1_AR18,track2_AR18);
            FillRed_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR18 = FILLRGN(A18 == 0,track1_AR18,track2_AR18);
            FillRed2_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5 );
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4 );
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData FillRed_AR17 = FILLRGN(A17 == 1,track1_AR17,track2_AR17);
            FillRed_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR17 = FILLRGN(A17 == 0,track1_AR17,track2_AR17);
            FillRed2_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6 );
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5 );
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData FillRed_AR16 = FILLRGN(A16 == 1,track1_AR16,track2_AR16);
            FillRed_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR16 = FILLRGN(A16 == 0,track1_AR16,track2_AR16);
            FillRed2_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7 );
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6 );
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillRed_AR15 = FILLRGN(A15 == 1,track1_AR15,track2_AR15);
            FillRed_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR15 = FILLRGN(A15 == 0,track1_AR15,track2_AR15);
            FillRed2_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8 );
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7 );
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData FillRed_AR14 = FILLRGN(A14 == 1,track1_AR14,track2_AR14);
            FillRed_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR14 = FILLRGN(A14 == 0,track1_AR14,track2_AR14);
            FillRed2_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9 );
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8 );
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData FillRed_AR13 = FILLRGN(A13 == 1,track1_AR13,track2_AR13);
            FillRed_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR13 = FILLRGN(A13 == 0,track1_AR13,track2_AR13);
            FillRed2_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row AR12 covers band9/band10, which is 24 to 22.
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10 );
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9 );
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData FillRed_AR12 = FILLRGN(A12 == 1,track1_AR12,track2_AR12);
            FillRed_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR12 = FILLRGN(A12 == 0,track1_AR12,track2_AR12);
            FillRed2_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11 );
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10 );
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData FillRed_AR11 = FILLRGN(A11 == 1,track1_AR11,track2_AR11);
            FillRed_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillRed2_AR11 = FILLRGN(A11 == 0,track1_AR11,track2_AR11);
            FillRed2_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row AR10 takes band11/band12 (20 to 18). From here down to AR1, the fills use a
            // second pair of brushes, different from the upper ten rows.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12 );
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11 );
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            // Same condition pattern as the upper rows; only the brush strings differ.
            FormulaData FillGreen_AR10 = FILLRGN(A10 == 1,track1_AR10,track2_AR10);
            FillGreen_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR10 = FILLRGN(A10 == 0,track1_AR10,track2_AR10);
            FillGreen2_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13 );
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12 );
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData FillGreen_AR9 = FILLRGN(A9 == 1,track1_AR9,track2_AR9);
            FillGreen_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR9 = FILLRGN(A9 == 0,track1_AR9,track2_AR9);
            FillGreen2_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14 );
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13 );
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData FillGreen_AR8 = FILLRGN(A8 == 1,track1_AR8,track2_AR8);
            FillGreen_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR8 = FILLRGN(A8 == 0,track1_AR8,track2_AR8);
            FillGreen2_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15 );
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14 );
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData FillGreen_AR7 = FILLRGN(A7 == 1,track1_AR7,track2_AR7);
            FillGreen_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR7 = FILLRGN(A7 == 0,track1_AR7,track2_AR7);
            FillGreen2_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16 );
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15 );
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData FillGreen_AR6 = FILLRGN(A6 == 1,track1_AR6,track2_AR6);
            FillGreen_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR6 = FILLRGN(A6 == 0,track1_AR6,track2_AR6);
            FillGreen2_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17 );
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16 );
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FillGreen_AR5 = FILLRGN(A5 == 1,track1_AR5,track2_AR5);
            FillGreen_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR5 = FILLRGN(A5 == 0,track1_AR5,track2_AR5);
            FillGreen2_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18 );
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17 );
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData FillGreen_AR4 = FILLRGN(A4 == 1,track1_AR4,track2_AR4);
            FillGreen_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR4 = FILLRGN(A4 == 0,track1_AR4,track2_AR4);
            FillGreen2_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row AR3 covers band18 (6) to band19 (4); for example, with A3 = 1, track1 is 6 and
            // track2 is 4.
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19 );
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18 );
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData FillGreen_AR3 = FILLRGN(A3 == 1,track1_AR3,track2_AR3);
            FillGreen_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR3 = FILLRGN(A3 == 0,track1_AR3,track2_AR3);
            FillGreen2_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20 );
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19 );
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData FillGreen_AR2 = FILLRGN(A2 == 1,track1_AR2,track2_AR2);
            FillGreen_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR2 = FILLRGN(A2 == 0,track1_AR2,track2_AR2);
            FillGreen2_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row AR1, the 4-period state, takes the lowest state strip, band20 (2) to band21 (0).
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21 );
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20 );
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData FillGreen_AR1 = FILLRGN(A1 == 1,track1_AR1,track2_AR1);
            FillGreen_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillGreen2_AR1 = FILLRGN(A1 == 0,track1_AR1,track2_AR1);
            FillGreen2_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Bottom row AR0 takes band21 (0) to band22 (-2) and is driven by Total instead of a
            // single state. It is in its first arrangement when Total did not fall from the
            // previous bar; for example, Total 12 after 11, or 12 after 12, gives track1 = band21.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22 );
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21 );
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // The two fills split on Total >= REF(Total, 1) and Total < REF(Total, 1), which are
            // complementary for ordinary values. This row has its own brush pair, separate from
            // the two groups of state rows.
            FormulaData FillBlue_AR0 = FILLRGN(Total >= REF(Total, 1),track1_AR0,track2_AR0);
            FillBlue_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData FillBlue2_AR0 = FILLRGN(Total < REF(Total, 1),track1_AR0,track2_AR0);
            FillBlue2_AR0.SetAttrs("ExtendLR,Brush#FF800000");
            // Turns off the text display for all 42 track lines, two per row across rows 0 to 20;
            // the fill series are not passed here.
            SETTEXTVISIBLE(track1_AR1,false);
            SETTEXTVISIBLE(track2_AR1,false);
            SETTEXTVISIBLE(track1_AR2,false);
            SETTEXTVISIBLE(track2_AR2,false);
            SETTEXTVISIBLE(track1_AR3,false);
            SETTEXTVISIBLE(track2_AR3,false);
            SETTEXTVISIBLE(track1_AR4,false);
            SETTEXTVISIBLE(track2_AR4,false);
            SETTEXTVISIBLE(track1_AR5,false);
            SETTEXTVISIBLE(track2_AR5,false);
            SETTEXTVISIBLE(track1_AR6,false);
            SETTEXTVISIBLE(track2_AR6,false);
            SETTEXTVISIBLE(track1_AR7,false);
            SETTEXTVISIBLE(track2_AR7,false);
            SETTEXTVISIBLE(track1_AR8,false);
            SETTEXTVISIBLE(track2_AR8,false);
            SETTEXTVISIBLE(track1_AR9,false);
            SETTEXTVISIBLE(track2_AR9,false);
            SETTEXTVISIBLE(track1_AR10,false);
            SETTEXTVISIBLE(track2_AR10,false);
            SETTEXTVISIBLE(track1_AR11,false);
            SETTEXTVISIBLE(track2_AR11,false);
            SETTEXTVISIBLE(track1_AR12,false);
            SETTEXTVISIBLE(track2_AR12,false);
            SETTEXTVISIBLE(track1_AR13,false);
            SETTEXTVISIBLE(track2_AR13,false);
            SETTEXTVISIBLE(track1_AR14,false);
            SETTEXTVISIBLE(track2_AR14,false);
            SETTEXTVISIBLE(track1_AR15,false);
            SETTEXTVISIBLE(track2_AR15,false);
            SETTEXTVISIBLE(track1_AR16,false);
            SETTEXTVISIBLE(track2_AR16,false);
            SETTEXTVISIBLE(track1_AR17,false);
            SETTEXTVISIBLE(track2_AR17,false);
            SETTEXTVISIBLE(track1_AR18,false);
            SETTEXTVISIBLE(track2_AR18,false);
            SETTEXTVISIBLE(track1_AR19,false);
            SETTEXTVISIBLE(track2_AR19,false);
            SETTEXTVISIBLE(track1_AR20,false);
            SETTEXTVISIBLE(track2_AR20,false);
            SETTEXTVISIBLE(track1_AR0,false);
            SETTEXTVISIBLE(track2_AR0,false);
            // The package holds only the track and fill series, four per row in the order track1,
            // track2, fill for the first condition, fill for the second condition, from AR20 at
            // the top down to AR0. The filters, comparisons, states and Total are not in it; they
            // are used only as inputs to these series.
            return new FormulaPackage(new FormulaData[]{track1_AR20, track2_AR20, FillRed_AR20, FillRed2_AR20, track1_AR19, track2_AR19, FillRed_AR19, FillRed2_AR19, track1_AR18, track2_AR18, FillRed_AR18, FillRed2_AR18, track1_AR17, track2_AR17, FillRed_AR17, FillRed2_AR17, track1_AR16, track2_AR16, FillRed_AR16, FillRed2_AR16, track1_AR15, track2_AR15, FillRed_AR15, FillRed2_AR15, track1_AR14, track2_AR14, FillRed_AR14, FillRed2_AR14, track1_AR13, track2_AR13, FillRed_AR13, FillRed2_AR13, track1_AR12, track2_AR12, FillRed_AR12, FillRed2_AR12, track1_AR11, track2_AR11, FillRed_AR11, FillRed2_AR11, track1_AR10, track2_AR10, FillGreen_AR10, FillGreen2_AR10, track1_AR9, track2_AR9, FillGreen_AR9, FillGreen2_AR9, track1_AR8, track2_AR8, FillGreen_AR8, FillGreen2_AR8, track1_AR7, track2_AR7, FillGreen_AR7, FillGreen2_AR7, track1_AR6, track2_AR6, FillGreen_AR6, FillGreen2_AR6, track1_AR5, track2_AR5, FillGreen_AR5, FillGreen2_AR5, track1_AR4, track2_AR4, FillGreen_AR4, FillGreen2_AR4, track1_AR3, track2_AR3, FillGreen_AR3, FillGreen2_AR3, track1_AR2, track2_AR2, FillGreen_AR2, FillGreen2_AR2, track1_AR1, track2_AR1, FillGreen_AR1, FillGreen2_AR1, track1_AR0, track2_AR0, FillBlue_AR0, FillBlue2_AR0},"");
        }

        /// <summary>
        /// Returns a fixed display name for the indicator, independent of the class name.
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
