/*
 * Smooths the midpoint of open and close with 36 two-pole Butterworth filters and compares 20
 * short/long pairs, where each long period is five times the short one, to get 20 on/off states
 * per bar. Each state is drawn as a horizontal strip in a fixed stack from level 40 down to 0,
 * with the pair of longest periods at the top. The strip uses one brush on bars where its state is
 * 1 and another where it is 0. A bottom strip from 0 to -2 follows whether the number of on states
 * rose or fell since the previous bar. All of it happens in one call to Run, which assigns the
 * data provider, builds filters, states, levels and strips in that order, and returns the strips
 * as a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "HK" user category. The class keeps no fields of its own, and each chart
    /// calculation is one call to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Divide_BMA_X5_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Needs no setup, because every input arrives through the provider passed to Run.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Divide_BMA_X5_4_Thru_80_Bands()
        {
			
        }

        /// <summary>
        /// Works on whole series expressions rather than looping over bars. It returns 84 series:
        /// two boundary lines and two fills for each of 21 strips, from the A20 strip at the top
        /// down to the count-change strip at the bottom.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stays first because OPEN and CLOSE are read on the following lines. Moving any
            // series construction above it would build from a provider that has not been set for
            // this call.
            DataProvider = DP;
			
			// Every filter smooths the same input, the bar midpoint (OPEN+CLOSE)/2, so the filters
			// differ only in period. B1 to B20 step by 4, from 4 up to 80.
			FormulaData B1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4);B1.Name="B1";
			FormulaData B2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);B2.Name="B2";
			FormulaData B3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);B3.Name="B3";
			FormulaData B4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16);B4.Name="B4";
			FormulaData B5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);B5.Name="B5";
			FormulaData B6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);B6.Name="B6";
			FormulaData B7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28);B7.Name="B7";
			FormulaData B8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32);B8.Name="B8";
			FormulaData B9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);B9.Name="B9";
			FormulaData B10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);B10.Name="B10";
			FormulaData B11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44);B11.Name="B11";
			FormulaData B12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);B12.Name="B12";
			FormulaData B13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52);B13.Name="B13";
			FormulaData B14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56);B14.Name="B14";
			FormulaData B15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);B15.Name="B15";
			FormulaData B16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64);B16.Name="B16";
			FormulaData B17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68);B17.Name="B17";
			FormulaData B18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72);B18.Name="B18";
			FormulaData B19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76);B19.Name="B19";
			FormulaData B20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);B20.Name="B20";
			// B21 to B36 step by 20, from 100 up to 400. Only these long periods and B5, B10, B15
			// and B20 serve as the slow side of the comparisons below.
			FormulaData B21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);B21.Name="B21";
			FormulaData B22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120);B22.Name="B22";
			FormulaData B23=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,140);B23.Name="B23";
			FormulaData B24=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160);B24.Name="B24";
			FormulaData B25=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180);B25.Name="B25";
			FormulaData B26=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200);B26.Name="B26";
			FormulaData B27=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,220);B27.Name="B27";
			FormulaData B28=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240);B28.Name="B28";
			FormulaData B29=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,260);B29.Name="B29";
			FormulaData B30=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,280);B30.Name="B30";
			FormulaData B31=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,300);B31.Name="B31";
			FormulaData B32=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,320);B32.Name="B32";
			FormulaData B33=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,340);B33.Name="B33";
			FormulaData B34=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,360);B34.Name="B34";
			FormulaData B35=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,380);B35.Name="B35";
			FormulaData B36=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,400);B36.Name="B36";
			// Each state is 1 when the ratio of the short filter to its long partner is above 1,
			// and 0 otherwise, including at exactly 1. For positive filter values, a ratio above 1
			// means the short filter sits above the long one. A1 to A4 pair B_k with B_5k: A1 is 4
			// against 20, and A3 is 12 against 60.
			FormulaData A1=IF(B1/B5>1,1,0);A1.Name="A1";
			FormulaData A2=IF(B2/B10>1,1,0);A2.Name="A2";
			FormulaData A3=IF(B3/B15>1,1,0);A3.Name="A3";
			FormulaData A4=IF(B4/B20>1,1,0);A4.Name="A4";
			// From A5 onward the partner is B_(k+16), which keeps the five-to-one rule. A5 is 20
			// against 100, and A20 is 80 against 400.
			FormulaData A5=IF(B5/B21>1,1,0);A5.Name="A5";
			FormulaData A6=IF(B6/B22>1,1,0);A6.Name="A6";
			FormulaData A7=IF(B7/B23>1,1,0);A7.Name="A7";
			FormulaData A8=IF(B8/B24>1,1,0);A8.Name="A8";
			FormulaData A9=IF(B9/B25>1,1,0);A9.Name="A9";
			FormulaData A10=IF(B10/B26>1,1,0);A10.Name="A10";
			FormulaData A11=IF(B11/B27>1,1,0);A11.Name="A11";
			FormulaData A12=IF(B12/B28>1,1,0);A12.Name="A12";
			FormulaData A13=IF(B13/B29>1,1,0);A13.Name="A13";
			FormulaData A14=IF(B14/B30>1,1,0);A14.Name="A14";
			FormulaData A15=IF(B15/B31>1,1,0);A15.Name="A15";
			FormulaData A16=IF(B16/B32>1,1,0);A16.Name="A16";
			FormulaData A17=IF(B17/B33>1,1,0);A17.Name="A17";
			FormulaData A18=IF(B18/B34>1,1,0);A18.Name="A18";
			FormulaData A19=IF(B19/B35>1,1,0);A19.Name="A19";
			FormulaData A20=IF(B20/B36>1,1,0);A20.Name="A20";
			// Counts how many of the 20 pairs are on, so the value lies between 0 and 20. For
			// example, if 13 short filters are above their long partners, Total is 13 on that bar.
			FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA=MA(Total,5);TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// These three values set the spacing of the stack. (42 - 0) / 21 gives a BandWidth of
			// 2, so changing the spacing only needs edits here.
			FormulaData width=21;width.Name="width";
			FormulaData lowest=0;lowest.Name="lowest";
			FormulaData highest=42;highest.Name="highest";
			FormulaData BandWidth=(highest-lowest)/width;BandWidth.Name="BandWidth";
			// Levels fall by BandWidth from 42: band1 is 40, band2 is 38, band21 is 0 and band22
			// is -2. The strip for state Ak lies between band(21-k) and band(22-k), so A20 spans
			// 40 to 38 and A1 spans 2 to 0.
			FormulaData band1=highest-BandWidth;band1.Name="band1";
			FormulaData band2=band1-BandWidth;band2.Name="band2";
			FormulaData band3=band2-BandWidth;band3.Name="band3";
			FormulaData band4=band3-BandWidth;band4.Name="band4";
			FormulaData band5=band4-BandWidth;band5.Name="band5";
			FormulaData band6=band5-BandWidth;band6.Name="band6";
			FormulaData band7=band6-BandWidth;band7.Name="band7";
			FormulaData band8=band7-BandWidth;band8.Name="band8";
			FormulaData band9=band8-BandWidth;band9.Name="band9";
			FormulaData band10=band9-BandWidth;band10.Name="band10";
			FormulaData band11=band10-BandWidth;band11.Name="band11";
			FormulaData band12=band11-BandWidth;band12.Name="band12";
			FormulaData band13=band12-BandWidth;band13.Name="band13";
			FormulaData band14=band13-BandWidth;band14.Name="band14";
			FormulaData band15=band14-BandWidth;band15.Name="band15";
			FormulaData band16=band15-BandWidth;band16.Name="band16";
			FormulaData band17=band16-BandWidth;band17.Name="band17";
			FormulaData band18=band17-BandWidth;band18.Name="band18";
			FormulaData band19=band18-BandWidth;band19.Name="band19";
			FormulaData band20=band19-BandWidth;band20.Name="band20";
			FormulaData band21=band20-BandWidth;band21.Name="band21";
			FormulaData band22=band21-BandWidth;band22.Name="band22";
			// When A20 is 1, track1 takes the upper level (40) and track2 the lower (38). When A20
			// is 0 they swap, so both lines always bound the same strip and only their order
			// changes. A20 is always 0 or 1, so the two fills have opposite conditions and each
			// bar gets exactly one brush.
			FormulaData track1_AR20=IF(A20==1,band1,band2);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20=IF(A20==1,band2,band1);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR20_FILL=FILLRGN(A20==1,track1_AR20,track2_AR20);track1_AR20_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR20_FILL=FILLRGN(A20==0,track1_AR20,track2_AR20);track2_AR20_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each following row repeats the same four-series pattern one band lower for the next
			// smaller state. Any change to the pattern has to be made in every row to keep the
			// strips matching.
			FormulaData track1_AR19=IF(A19==1,band2,band3);track1_AR19.Name="track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19=IF(A19==1,band3,band2);track2_AR19.Name="track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR19_FILL=FILLRGN(A19==1,track1_AR19,track2_AR19);track1_AR19_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR19_FILL=FILLRGN(A19==0,track1_AR19,track2_AR19);track2_AR19_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18=IF(A18==1,band3,band4);track1_AR18.Name="track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18=IF(A18==1,band4,band3);track2_AR18.Name="track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR18_FILL=FILLRGN(A18==1,track1_AR18,track2_AR18);track1_AR18_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR18_FILL=FILLRGN(A18==0,track1_AR18,track2_AR18);track2_AR18_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17=IF(A17==1,band4,band5);track1_AR17.Name="track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17=IF(A17==1,band5,band4);track2_AR17.Name="track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR17_FILL=FILLRGN(A17==1,track1_AR17,track2_AR17);track1_AR17_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR17_FILL=FILLRGN(A17==0,track1_AR17,track2_AR17);track2_AR17_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16=IF(A16==1,band5,band6);track1_AR16.Name="track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16=IF(A16==1,band6,band5);track2_AR16.Name="track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR16_FILL=FILLRGN(A16==1,track1_AR16,track2_AR16);track1_AR16_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR16_FILL=FILLRGN(A16==0,track1_AR16,track2_AR16);track2_AR16_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15=IF(A15==1,band6,band7);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15=IF(A15==1,band7,band6);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR15_FILL=FILLRGN(A15==1,track1_AR15,track2_AR15);track1_AR15_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR15_FILL=FILLRGN(A15==0,track1_AR15,track2_AR15);track2_AR15_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14=IF(A14==1,band7,band8);track1_AR14.Name="track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14=IF(A14==1,band8,band7);track2_AR14.Name="track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR14_FILL=FILLRGN(A14==1,track1_AR14,track2_AR14);track1_AR14_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR14_FILL=FILLRGN(A14==0,track1_AR14,track2_AR14);track2_AR14_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13=IF(A13==1,band8,band9);track1_AR13.Name="track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13=IF(A13==1,band9,band8);track2_AR13.Name="track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR13_FILL=FILLRGN(A13==1,track1_AR13,track2_AR13);track1_AR13_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR13_FILL=FILLRGN(A13==0,track1_AR13,track2_AR13);track2_AR13_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12=IF(A12==1,band9,band10);track1_AR12.Name="track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12=IF(A12==1,band10,band9);track2_AR12.Name="track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR12_FILL=FILLRGN(A12==1,track1_AR12,track2_AR12);track1_AR12_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR12_FILL=FILLRGN(A12==0,track1_AR12,track2_AR12);track2_AR12_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11=IF(A11==1,band10,band11);track1_AR11.Name="track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11=IF(A11==1,band11,band10);track2_AR11.Name="track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR11_FILL=FILLRGN(A11==1,track1_AR11,track2_AR11);track1_AR11_FILL.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track2_AR11_FILL=FILLRGN(A11==0,track1_AR11,track2_AR11);track2_AR11_FILL.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10=IF(A10==1,band11,band12);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10=IF(A10==1,band12,band11);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
			// Rows A10 down to A1 use a second pair of brushes. This sets apart the lower half of
			// the stack, with short periods 4 to 40, from the upper half, with 44 to 80.
			FormulaData track1_AR10_FILL=FILLRGN(A10==1,track1_AR10,track2_AR10);track1_AR10_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR10_FILL=FILLRGN(A10==0,track1_AR10,track2_AR10);track2_AR10_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9=IF(A9==1,band12,band13);track1_AR9.Name="track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9=IF(A9==1,band13,band12);track2_AR9.Name="track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR9_FILL=FILLRGN(A9==1,track1_AR9,track2_AR9);track1_AR9_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR9_FILL=FILLRGN(A9==0,track1_AR9,track2_AR9);track2_AR9_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8=IF(A8==1,band13,band14);track1_AR8.Name="track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8=IF(A8==1,band14,band13);track2_AR8.Name="track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR8_FILL=FILLRGN(A8==1,track1_AR8,track2_AR8);track1_AR8_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR8_FILL=FILLRGN(A8==0,track1_AR8,track2_AR8);track2_AR8_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7=IF(A7==1,band14,band15);track1_AR7.Name="track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7=IF(A7==1,band15,band14);track2_AR7.Name="track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR7_FILL=FILLRGN(A7==1,track1_AR7,track2_AR7);track1_AR7_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR7_FILL=FILLRGN(A7==0,track1_AR7,track2_AR7);track2_AR7_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6=IF(A6==1,band15,band16);track1_AR6.Name="track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6=IF(A6==1,band16,band15);track2_AR6.Name="track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR6_FILL=FILLRGN(A6==1,track1_AR6,track2_AR6);track1_AR6_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR6_FILL=FILLRGN(A6==0,track1_AR6,track2_AR6);track2_AR6_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5=IF(A5==1,band16,band17);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5=IF(A5==1,band17,band16);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR5_FILL=FILLRGN(A5==1,track1_AR5,track2_AR5);track1_AR5_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR5_FILL=FILLRGN(A5==0,track1_AR5,track2_AR5);track2_AR5_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4=IF(A4==1,band17,band18);track1_AR4.Name="track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4=IF(A4==1,band18,band17);track2_AR4.Name="track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR4_FILL=FILLRGN(A4==1,track1_AR4,track2_AR4);track1_AR4_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR4_FILL=FILLRGN(A4==0,track1_AR4,track2_AR4);track2_AR4_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3=IF(A3==1,band18,band19);track1_AR3.Name="track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3=IF(A3==1,band19,band18);track2_AR3.Name="track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR3_FILL=FILLRGN(A3==1,track1_AR3,track2_AR3);track1_AR3_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR3_FILL=FILLRGN(A3==0,track1_AR3,track2_AR3);track2_AR3_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2=IF(A2==1,band19,band20);track1_AR2.Name="track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2=IF(A2==1,band20,band19);track2_AR2.Name="track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR2_FILL=FILLRGN(A2==1,track1_AR2,track2_AR2);track1_AR2_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR2_FILL=FILLRGN(A2==0,track1_AR2,track2_AR2);track2_AR2_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR1=IF(A1==1,band20,band21);track1_AR1.Name="track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1=IF(A1==1,band21,band20);track2_AR1.Name="track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR1_FILL=FILLRGN(A1==1,track1_AR1,track2_AR1);track1_AR1_FILL.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track2_AR1_FILL=FILLRGN(A1==0,track1_AR1,track2_AR1);track2_AR1_FILL.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom strip spans band21 (0) to band22 (-2). Its line order depends on whether
			// Total is at least its value one bar earlier, so an unchanged count is ordered the
			// same way as a rising one.
			FormulaData track1_AR0=IF(Total>=REF(Total,1),band21,band22);track1_AR0.Name="track1_AR0";track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0=IF(Total>=REF(Total,1),band22,band21);track2_AR0.Name="track2_AR0";track2_AR0.SetAttrs("width2,ColorBlack");
			// Gives 1 when Total rose, -1 when it fell and 0 when it stayed the same. For example,
			// 12 then 14 gives 1, while 14 then 14 gives 0.
			FormulaData BSL=IF(Total>REF(Total,1),1,IF(Total<REF(Total,1),-1,0));BSL.Name="BSL";
			// The first trigger fires on a bar where BSL becomes 1 after a bar that was not 1, and
			// the second where BSL becomes -1 after a bar that was not -1. A0_FILL1 swaps the two
			// triggers. Since both fire only on transitions, flat bars (BSL 0) fire neither. In
			// the sequence -1, 0, -1, however, the second -1 fires the falling trigger again.
			FormulaData A0_FILL=FILLRGN(BARSSINCEWITHRESET(BSL==1 & REF(BSL,1)!=1,BSL==-1 & REF(BSL,1)!=-1),track1_AR0,track2_AR0);A0_FILL.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData A0_FILL1=FILLRGN(BARSSINCEWITHRESET(BSL==-1 & REF(BSL,1)!=-1,BSL==1 & REF(BSL,1)!=1),track1_AR0,track2_AR0);A0_FILL1.SetAttrs("ExtendLR,Brush#FF800000");
			// Turns off text for all 42 boundary lines, the two lines of each of the 21 strips.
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
			
			
			
			// Each row contributes its two lines followed by its two fills, ordered from A20 down
			// to A1 and then the count-change row. Filters, states, Total and levels are not
			// returned, so they reach the chart only through these strips.
			return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,track1_AR20_FILL,track2_AR20_FILL, track1_AR19,track2_AR19,track1_AR19_FILL,track2_AR19_FILL,   track1_AR18,track2_AR18,track1_AR18_FILL,track2_AR18_FILL, track1_AR17,track2_AR17,track1_AR17_FILL,track2_AR17_FILL, track1_AR16,track2_AR16,track1_AR16_FILL,track2_AR16_FILL,    track1_AR15,track2_AR15,track1_AR15_FILL,track2_AR15_FILL, track1_AR14,track2_AR14,track1_AR14_FILL,track2_AR14_FILL, track1_AR13,track2_AR13,track1_AR13_FILL,track2_AR13_FILL,    track1_AR12,track2_AR12,track1_AR12_FILL,track2_AR12_FILL, track1_AR11,track2_AR11,track1_AR11_FILL,track2_AR11_FILL, track1_AR10,track2_AR10,track1_AR10_FILL,track2_AR10_FILL,    track1_AR9,track2_AR9,track1_AR9_FILL,track2_AR9_FILL, track1_AR8,track2_AR8,track1_AR8_FILL,track2_AR8_FILL, track1_AR7,track2_AR7,track1_AR7_FILL,track2_AR7_FILL,     track1_AR6,track2_AR6,track1_AR6_FILL,track2_AR6_FILL, track1_AR5,track2_AR5,track1_AR5_FILL,track2_AR5_FILL, track1_AR4,track2_AR4,track1_AR4_FILL,track2_AR4_FILL,    track1_AR3,track2_AR3,track1_AR3_FILL,track2_AR3_FILL, track1_AR2,track2_AR2,track1_AR2_FILL,track2_AR2_FILL, track1_AR1,track2_AR1,track1_AR1_FILL,track2_AR1_FILL,  track1_AR0,track2_AR0,A0_FILL,A0_FILL1},"");
            		            
        }

        #region Properties
        /// <summary>
        /// This is the display name shown for the study.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
