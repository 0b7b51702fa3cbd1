/*
 * Builds a chart study that, for twenty lookbacks of 3 to 60 bars in steps of 3, tests whether the
 * close sits above the midpoint of that lookback's high–low range. Each test is drawn as a
 * horizontal strip of filled regions. Run first computes the twenty scaled oscillators B1–B20,
 * turns them into 0/1 flags A1–A20, and counts the flags into Total. It then lays out 22 fixed
 * levels two units apart, from 40 down to -2. Each flag gets a strip between two neighbouring
 * levels, with the 60-bar flag at the top and the 3-bar flag at the bottom, and a bottom strip
 * shows whether Total rose or held against the previous bar. Only the strip edges and fills go
 * into the returned package, and LongName supplies the name shown for the study.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class whose whole output comes from Run; it declares no fields, so each call
    /// rebuilds every series from the provider passed in.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Pct_M_Midpoint_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Needs no setup; everything is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_Pct_M_Midpoint_3_Thru_60_Bands()
        {
        }

        /// <summary>
        /// Builds every series in a fixed order where each block reads only blocks above it:
        /// oscillators come before flags, flags before Total, and band levels before the track
        /// series that pick from them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any of the formulas below are built
            // from C, H and L.
            DataProvider = DP;

// Position of the close within the 3-bar range, scaled to -100..+100. 2C - HHV - LLV is twice the
// close's distance from the range midpoint, and dividing by the range width normalises it.
// Example: highest high 110, lowest low 90 and close 105 give (210 - 110 - 90) / 20 = 0.5, so B1 =
// 50. A close at 90 gives -100, and a close at 110 gives +100.
FormulaData B1 = 100*((2*C - HHV(H,3) - LLV(L,3))/(HHV(H,3) - LLV(L,3)));
B1.Name = "B1";
B1.SetAttrs("ColorGreen");
// Same formula on 6 bars; each following Bk uses a lookback of 3k bars, so B20 spans 60 bars.
FormulaData B2 = 100*((2*C - HHV(H,6) - LLV(L,6))/(HHV(H,6) - LLV(L,6)));
B2.Name = "B2";
B2.SetAttrs("ColorGreen");
FormulaData B3 = 100*((2*C - HHV(H,9) - LLV(L,9))/(HHV(H,9) - LLV(L,9)));
B3.Name = "B3";
B3.SetAttrs("ColorGreen");
FormulaData B4 = 100*((2*C - HHV(H,12) - LLV(L,12))/(HHV(H,12) - LLV(L,12)));
B4.Name = "B4";
B4.SetAttrs("ColorGreen");
FormulaData B5 = 100*((2*C - HHV(H,15) - LLV(L,15))/(HHV(H,15) - LLV(L,15)));
B5.Name = "B5";
B5.SetAttrs("ColorGreen");
FormulaData B6 = 100*((2*C - HHV(H,18) - LLV(L,18))/(HHV(H,18) - LLV(L,18)));
B6.Name = "B6";
B6.SetAttrs("ColorGreen");
FormulaData B7 = 100*((2*C - HHV(H,21) - LLV(L,21))/(HHV(H,21) - LLV(L,21)));
B7.Name = "B7";
B7.SetAttrs("ColorGreen");
FormulaData B8 = 100*((2*C - HHV(H,24) - LLV(L,24))/(HHV(H,24) - LLV(L,24)));
B8.Name = "B8";
B8.SetAttrs("ColorGreen");
FormulaData B9 = 100*((2*C - HHV(H,27) - LLV(L,27))/(HHV(H,27) - LLV(L,27)));
B9.Name = "B9";
B9.SetAttrs("ColorGreen");
FormulaData B10 = 100*((2*C - HHV(H,30) - LLV(L,30))/(HHV(H,30) - LLV(L,30)));
B10.Name = "B10";
B10.SetAttrs("ColorGreen");
FormulaData B11 = 100*((2*C - HHV(H,33) - LLV(L,33))/(HHV(H,33) - LLV(L,33)));
B11.Name = "B11";
B11.SetAttrs("ColorGreen");
FormulaData B12 = 100*((2*C - HHV(H,36) - LLV(L,36))/(HHV(H,36) - LLV(L,36)));
B12.Name = "B12";
B12.SetAttrs("ColorGreen");
FormulaData B13 = 100*((2*C - HHV(H,39) - LLV(L,39))/(HHV(H,39) - LLV(L,39)));
B13.Name = "B13";
B13.SetAttrs("ColorGreen");
FormulaData B14 = 100*((2*C - HHV(H,42) - LLV(L,42))/(HHV(H,42) - LLV(L,42)));
B14.Name = "B14";
B14.SetAttrs("ColorGreen");
FormulaData B15 = 100*((2*C - HHV(H,45) - LLV(L,45))/(HHV(H,45) - LLV(L,45)));
B15.Name = "B15";
B15.SetAttrs("ColorGreen");
FormulaData B16 = 100*((2*C - HHV(H,48) - LLV(L,48))/(HHV(H,48) - LLV(L,48)));
B16.Name = "B16";
B16.SetAttrs("ColorGreen");
FormulaData B17 = 100*((2*C - HHV(H,51) - LLV(L,51))/(HHV(H,51) - LLV(L,51)));
B17.Name = "B17";
B17.SetAttrs("ColorGreen");
FormulaData B18 = 100*((2*C - HHV(H,54) - LLV(L,54))/(HHV(H,54) - LLV(L,54)));
B18.Name = "B18";
B18.SetAttrs("ColorGreen");
FormulaData B19 = 100*((2*C - HHV(H,57) - LLV(L,57))/(HHV(H,57) - LLV(L,57)));
B19.Name = "B19";
B19.SetAttrs("ColorGreen");
FormulaData B20 = 100*((2*C - HHV(H,60) - LLV(L,60))/(HHV(H,60) - LLV(L,60)));
B20.Name = "B20";
B20.SetAttrs("ColorGreen");
// Flag is 1 only when the close is strictly above the midpoint. A close exactly on it (B1 = 0)
// yields 0, as does any negative B1.
FormulaData A1 = IF((B1>0),1,0);
A1.Name = "A1";
FormulaData A2 = IF((B2>0),1,0);
A2.Name = "A2";
FormulaData A3 = IF((B3>0),1,0);
A3.Name = "A3";
FormulaData A4 = IF((B4>0),1,0);
A4.Name = "A4";
FormulaData A5 = IF((B5>0),1,0);
A5.Name = "A5";
FormulaData A6 = IF((B6>0),1,0);
A6.Name = "A6";
FormulaData A7 = IF((B7>0),1,0);
A7.Name = "A7";
FormulaData A8 = IF((B8>0),1,0);
A8.Name = "A8";
FormulaData A9 = IF((B9>0),1,0);
A9.Name = "A9";
FormulaData A10 = IF((B10>0),1,0);
A10.Name = "A10";
FormulaData A11 = IF((B11>0),1,0);
A11.Name = "A11";
FormulaData A12 = IF((B12>0),1,0);
A12.Name = "A12";
FormulaData A13 = IF((B13>0),1,0);
A13.Name = "A13";
FormulaData A14 = IF((B14>0),1,0);
A14.Name = "A14";
FormulaData A15 = IF((B15>0),1,0);
A15.Name = "A15";
FormulaData A16 = IF((B16>0),1,0);
A16.Name = "A16";
FormulaData A17 = IF((B17>0),1,0);
A17.Name = "A17";
FormulaData A18 = IF((B18>0),1,0);
A18.Name = "A18";
FormulaData A19 = IF((B19>0),1,0);
A19.Name = "A19";
FormulaData A20 = IF((B20>0),1,0);
A20.Name = "A20";
// Number of lookbacks, 0 to 20, on which the close is above its midpoint. For example, a close
// above the midpoint on the 3- to 30-bar ranges only gives Total = 10.
FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");
// Five-bar moving average of Total, given its own width and colour attributes.
FormulaData TotalA = MA(Total,5);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");
// width, lowest and highest are constants that fix the vertical layout: BandWidth = (42 - 0) / 21
// = 2 units per strip.
FormulaData width = 21;
width.Name = "width";
FormulaData lowest = 0;
lowest.Name = "lowest";
FormulaData highest = 42;
highest.Name = "highest";
FormulaData BandWidth = (highest-lowest)/width;
BandWidth.Name = "BandWidth";
// Levels step down by BandWidth from highest: band1 = 40, band2 = 38, and in general bandk = 42 -
// 2k. So band21 = 0 (lowest), and band22 = -2 sits one strip below lowest. Changing width, lowest
// or highest rescales these levels, but there are still exactly 22 of them.
FormulaData band1 = highest-BandWidth;
band1.Name = "band1";
FormulaData band2 = band1-BandWidth;
band2.Name = "band2";
FormulaData band3 = band2-BandWidth;
band3.Name = "band3";
FormulaData band4 = band3-BandWidth;
band4.Name = "band4";
FormulaData band5 = band4-BandWidth;
band5.Name = "band5";
FormulaData band6 = band5-BandWidth;
band6.Name = "band6";
FormulaData band7 = band6-BandWidth;
band7.Name = "band7";
FormulaData band8 = band7-BandWidth;
band8.Name = "band8";
FormulaData band9 = band8-BandWidth;
band9.Name = "band9";
FormulaData band10 = band9-BandWidth;
band10.Name = "band10";
FormulaData band11 = band10-BandWidth;
band11.Name = "band11";
FormulaData band12 = band11-BandWidth;
band12.Name = "band12";
FormulaData band13 = band12-BandWidth;
band13.Name = "band13";
FormulaData band14 = band13-BandWidth;
band14.Name = "band14";
FormulaData band15 = band14-BandWidth;
band15.Name = "band15";
FormulaData band16 = band15-BandWidth;
band16.Name = "band16";
FormulaData band17 = band16-BandWidth;
band17.Name = "band17";
FormulaData band18 = band17-BandWidth;
band18.Name = "band18";
FormulaData band19 = band18-BandWidth;
band19.Name = "band19";
FormulaData band20 = band19-BandWidth;
band20.Name = "band20";
FormulaData band21 = band20-BandWidth;
band21.Name = "band21";
FormulaData band22 = band21-BandWidth;
band22.Name = "band22";
// The strip for the 60-bar flag lies between band1 (40) and band2 (38), at the top of the stack.
// Both track series hold the same pair of levels but swap them with the flag. When A20 is 1,
// track1 is the upper edge 40 and track2 the lower edge 38; when A20 is 0 they trade places.
FormulaData track1_AR20 = IF(A20==1,band1,band2);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = IF(A20==1,band2,band1);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
// Two fills over the same strip with complementary conditions: AR20 applies on bars where A20 is 1
// and AR20_ where it is 0. Each has its own brush, so the row's colour follows the flag bar by
// bar.
FormulaData AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);
AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR20_ = FILLRGN(A20==0,track1_AR20,track2_AR20);
AR20_.SetAttrs("ExtendLR,Brush#FFFF0000");
// Each lower row repeats the pattern one strip down. The 57-bar flag A19 uses band2 and band3 (38
// and 36), and in general flag row k sits between band(21-k) and band(22-k).
FormulaData track1_AR19 = IF(A19==1,band2,band3);
track1_AR19.Name = "track1_AR19";
track1_AR19.SetAttrs("width2,ColorBlack");
FormulaData track2_AR19 = IF(A19==1,band3,band2);
track2_AR19.Name = "track2_AR19";
track2_AR19.SetAttrs("width2,ColorBlack");
FormulaData AR19 = FILLRGN(A19==1,track1_AR19,track2_AR19);
AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR19_ = FILLRGN(A19==0,track1_AR19,track2_AR19);
AR19_.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR18 = IF(A18==1,band3,band4);
track1_AR18.Name = "track1_AR18";
track1_AR18.SetAttrs("width2,ColorBlack");
FormulaData track2_AR18 = IF(A18==1,band4,band3);
track2_AR18.Name = "track2_AR18";
track2_AR18.SetAttrs("width2,ColorBlack");
FormulaData AR18 = FILLRGN(A18==1,track1_AR18,track2_AR18);
AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR18_ = FILLRGN(A18==0,track1_AR18,track2_AR18);
AR18_.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR17 = IF(A17==1,band4,band5);
track1_AR17.Name = "track1_AR17";
track1_AR17.SetAttrs("width2,ColorBlack");
FormulaData track2_AR17 = IF(A17==1,band5,band4);
track2_AR17.Name = "track2_AR17";
track2_AR17.SetAttrs("width2,ColorBlack");
FormulaData AR17 = FILLRGN(A17==1,track1_AR17,track2_AR17);
AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR17_ = FILLRGN(A17==0,track1_AR17,track2_AR17);
AR17_.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR16 = IF(A16==1,band5,band6);
track1_AR16.Name = "track1_AR16";
track1_AR16.SetAttrs("width2,ColorBlack");
FormulaData track2_AR16 = IF(A16==1,band6,band5);
track2_AR16.Name = "track2_AR16";
track2_AR16.SetAttrs("width2,ColorBlack");
FormulaData AR16 = FILLRGN(A16==1,track1_AR16,track2_AR16);
AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR16_ = FILLRGN(A16==0,track1_AR16,track2_AR16);
AR16_.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR15 = IF(A15==1,band6,band7);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF(A15==1,band7,band6);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);
AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR15_ = FILLRGN(A15==0,track1_AR15,track2_AR15);
AR15_.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR14 = IF(A14==1,band7,band8);
track1_AR14.Name = "track1_AR14";
track1_AR14.SetAttrs("width2,ColorBlack");
FormulaData track2_AR14 = IF(A14==1,band8,band7);
track2_AR14.Name = "track2_AR14";
track2_AR14.SetAttrs("width2,ColorBlack");
FormulaData AR14 = FILLRGN(A14==1,track1_AR14,track2_AR14);
AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR14_ = FILLRGN(A14==0,track1_AR14,track2_AR14);
AR14_.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR13 = IF(A13==1,band8,band9);
track1_AR13.Name = "track1_AR13";
track1_AR13.SetAttrs("width2,ColorBlack");
FormulaData track2_AR13 = IF(A13==1,band9,band8);
track2_AR13.Name = "track2_AR13";
track2_AR13.SetAttrs("width2,ColorBlack");
FormulaData AR13 = FILLRGN(A13==1,track1_AR13,track2_AR13);
AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR13_ = FILLRGN(A13==0,track1_AR13,track2_AR13);
AR13_.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR12 = IF(A12==1,band9,band10);
track1_AR12.Name = "track1_AR12";
track1_AR12.SetAttrs("width2,ColorBlack");
FormulaData track2_AR12 = IF(A12==1,band10,band9);
track2_AR12.Name = "track2_AR12";
track2_AR12.SetAttrs("width2,ColorBlack");
FormulaData AR12 = FILLRGN(A12==1,track1_AR12,track2_AR12);
AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR12_ = FILLRGN(A12==0,track1_AR12,track2_AR12);
AR12_.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR11 = IF(A11==1,band10,band11);
track1_AR11.Name = "track1_AR11";
track1_AR11.SetAttrs("width2,ColorBlack");
FormulaData track2_AR11 = IF(A11==1,band11,band10);
track2_AR11.Name = "track2_AR11";
track2_AR11.SetAttrs("width2,ColorBlack");
FormulaData AR11 = FILLRGN(A11==1,track1_AR11,track2_AR11);
AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR11_ = FILLRGN(A11==0,track1_AR11,track2_AR11);
AR11_.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR10 = IF(A10==1,band11,band12);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF(A10==1,band12,band11);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
// From the 30-bar row down to the 3-bar row, the fills use a second pair of brushes, setting the
// ten shorter lookbacks apart from the ten longer ones above.
FormulaData AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);
AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR10_ = FILLRGN(A10==0,track1_AR10,track2_AR10);
AR10_.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR9 = IF(A9==1,band12,band13);
track1_AR9.Name = "track1_AR9";
track1_AR9.SetAttrs("width2,ColorBlack");
FormulaData track2_AR9 = IF(A9==1,band13,band12);
track2_AR9.Name = "track2_AR9";
track2_AR9.SetAttrs("width2,ColorBlack");
FormulaData AR9 = FILLRGN(A9==1,track1_AR9,track2_AR9);
AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR9_ = FILLRGN(A9==0,track1_AR9,track2_AR9);
AR9_.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR8 = IF(A8==1,band13,band14);
track1_AR8.Name = "track1_AR8";
track1_AR8.SetAttrs("width2,ColorBlack");
FormulaData track2_AR8 = IF(A8==1,band14,band13);
track2_AR8.Name = "track2_AR8";
track2_AR8.SetAttrs("width2,ColorBlack");
FormulaData AR8 = FILLRGN(A8==1,track1_AR8,track2_AR8);
AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR8_ = FILLRGN(A8==0,track1_AR8,track2_AR8);
AR8_.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR7 = IF(A7==1,band14,band15);
track1_AR7.Name = "track1_AR7";
track1_AR7.SetAttrs("width2,ColorBlack");
FormulaData track2_AR7 = IF(A7==1,band15,band14);
track2_AR7.Name = "track2_AR7";
track2_AR7.SetAttrs("width2,ColorBlack");
FormulaData AR7 = FILLRGN(A7==1,track1_AR7,track2_AR7);
AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR7_ = FILLRGN(A7==0,track1_AR7,track2_AR7);
AR7_.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR6 = IF(A6==1,band15,band16);
track1_AR6.Name = "track1_AR6";
track1_AR6.SetAttrs("width2,ColorBlack");
FormulaData track2_AR6 = IF(A6==1,band16,band15);
track2_AR6.Name = "track2_AR6";
track2_AR6.SetAttrs("width2,ColorBlack");
FormulaData AR6 = FILLRGN(A6==1,track1_AR6,track2_AR6);
AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR6_ = FILLRGN(A6==0,track1_AR6,track2_AR6);
AR6_.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR5 = IF(A5==1,band16,band17);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF(A5==1,band17,band16);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);
AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR5_ = FILLRGN(A5==0,track1_AR5,track2_AR5);
AR5_.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR4 = IF(A4==1,band17,band18);
track1_AR4.Name = "track1_AR4";
track1_AR4.SetAttrs("width2,ColorBlack");
FormulaData track2_AR4 = IF(A4==1,band18,band17);
track2_AR4.Name = "track2_AR4";
track2_AR4.SetAttrs("width2,ColorBlack");
FormulaData AR4 = FILLRGN(A4==1,track1_AR4,track2_AR4);
AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR4_ = FILLRGN(A4==0,track1_AR4,track2_AR4);
AR4_.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR3 = IF(A3==1,band18,band19);
track1_AR3.Name = "track1_AR3";
track1_AR3.SetAttrs("width2,ColorBlack");
FormulaData track2_AR3 = IF(A3==1,band19,band18);
track2_AR3.Name = "track2_AR3";
track2_AR3.SetAttrs("width2,ColorBlack");
FormulaData AR3 = FILLRGN(A3==1,track1_AR3,track2_AR3);
AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR3_ = FILLRGN(A3==0,track1_AR3,track2_AR3);
AR3_.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR2 = IF(A2==1,band19,band20);
track1_AR2.Name = "track1_AR2";
track1_AR2.SetAttrs("width2,ColorBlack");
FormulaData track2_AR2 = IF(A2==1,band20,band19);
track2_AR2.Name = "track2_AR2";
track2_AR2.SetAttrs("width2,ColorBlack");
FormulaData AR2 = FILLRGN(A2==1,track1_AR2,track2_AR2);
AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR2_ = FILLRGN(A2==0,track1_AR2,track2_AR2);
AR2_.SetAttrs("ExtendLR,Brush#FFFF00FF");
// The 3-bar flag's strip is the lowest flag row, between band20 (2) and band21 (0).
FormulaData track1_AR1 = IF(A1==1,band20,band21);
track1_AR1.Name = "track1_AR1";
track1_AR1.SetAttrs("width2,ColorBlack");
FormulaData track2_AR1 = IF(A1==1,band21,band20);
track2_AR1.Name = "track2_AR1";
track2_AR1.SetAttrs("width2,ColorBlack");
FormulaData AR1 = FILLRGN(A1==1,track1_AR1,track2_AR1);
AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR1_ = FILLRGN(A1==0,track1_AR1,track2_AR1);
AR1_.SetAttrs("ExtendLR,Brush#FFFF00FF");
// The bottom row, between band21 (0) and band22 (-2), follows the change in Total rather than a
// single flag. REF(Total,1) is the previous bar's count, so the condition holds when the count
// rose or stayed equal. Example: Total 12 after 11 or after 12 selects the upper-edge ordering and
// the first fill, while 12 after 13 selects the other.
FormulaData track1_AR0 = IF(Total>=REF(Total,1),band21,band22);
track1_AR0.Name = "track1_AR0";
track1_AR0.SetAttrs("width2,ColorBlack");
FormulaData track2_AR0 = IF(Total>=REF(Total,1),band22,band21);
track2_AR0.Name = "track2_AR0";
track2_AR0.SetAttrs("width2,ColorBlack");
// The >= and < conditions are complementary, and both fills use brushes distinct from the ones in
// the flag rows.
FormulaData AR0 = FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);
AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
FormulaData AR0_ = FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);
AR0_.SetAttrs("ExtendLR,Brush#FF800000");
// SETTEXTVISIBLE is called with false for all 42 track series: both edges of every flag row from
// AR1 to AR20, then the Total-change row.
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

            // The package holds 84 series, four per row (track1, track2, the fill for flag 1 or
            // rising Total, and the fill for the opposite case), ordered from the 60-bar row down
            // to the Total-change row. B1–B20, A1–A20, Total, TotalA and the band levels are not
            // themselves listed in it.
            return new FormulaPackage(new[] {track1_AR20,track2_AR20,AR20,AR20_,track1_AR19,track2_AR19,AR19,AR19_,track1_AR18,track2_AR18,AR18,AR18_,track1_AR17,track2_AR17,AR17,AR17_,track1_AR16,track2_AR16,AR16,AR16_,track1_AR15,track2_AR15,AR15,AR15_,track1_AR14,track2_AR14,AR14,AR14_,track1_AR13,track2_AR13,AR13,AR13_,track1_AR12,track2_AR12,AR12,AR12_,track1_AR11,track2_AR11,AR11,AR11_,track1_AR10,track2_AR10,AR10,AR10_,track1_AR9,track2_AR9,AR9,AR9_,track1_AR8,track2_AR8,AR8,AR8_,track1_AR7,track2_AR7,AR7,AR7_,track1_AR6,track2_AR6,AR6,AR6_,track1_AR5,track2_AR5,AR5,AR5_,track1_AR4,track2_AR4,AR4,AR4_,track1_AR3,track2_AR3,AR3,AR3_,track1_AR2,track2_AR2,AR2,AR2_,track1_AR1,track2_AR1,AR1,AR1_,track1_AR0,track2_AR0,AR0,AR0_}, "");
        }

        /// <summary>
        /// Display name of the study.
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
