/*
 * Builds a chart of 21 horizontal stripes showing, bar by bar, whether price is up or down over
 * twenty lookback spans and whether the count of up spans rose. Run turns each momentum series
 * (close minus close 3, 6, ..., 60 bars back) into a 0/1 flag and sums the flags into Total. It
 * then lays out fixed levels from 40 down to -2 in steps of 2. Each flag gets one two-unit stripe:
 * two track lines that trade places with the flag, plus two fills, one drawn where the flag is 1
 * and one where it is 0. The bottom stripe follows Total against its previous bar instead of a
 * single flag, and all tracks and fills go back to the host in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula type run by the host through FormulaBase.Run; the attribute tags it with the "HK"
    /// category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Momentum_3_Thru_60_Bands : FormulaBase
    {
        public HK_Oracle_Bands_20_Momentum_3_Thru_60_Bands() { }

        /// <summary>
        /// Every value here is a whole series, and each operation (subtraction, comparison, IF) is
        /// applied bar by bar, so there is no explicit loop. The steps must keep their order only
        /// because each series is built from earlier ones.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			// Hands the supplied provider to the base class before any series below is built.
			DataProvider=DP;		
			
			// MTM1 through MTM20 are close minus the close k bars earlier, for k = 3, 6, ..., 60,
			// so the longest lookback is 60 bars. Example: a close of 105 now and 100 three bars
			// ago gives MTM1 = 5.
			FormulaData MTM1= CLOSE-REF(CLOSE,3);
			MTM1.Name= "MTM1";
	
			FormulaData MTM2= CLOSE-REF(CLOSE,6);
			MTM2.Name= "MTM2";
			
			FormulaData MTM3= CLOSE-REF(CLOSE,9);
			MTM3.Name= "MTM3";
			
			FormulaData MTM4= CLOSE-REF(CLOSE,12);
			MTM4.Name= "MTM4";
			
			FormulaData MTM5= CLOSE-REF(CLOSE,15);
			MTM5.Name= "MTM5";
			
			FormulaData MTM6= CLOSE-REF(CLOSE,18);
			MTM6.Name= "MTM6";
			
			FormulaData MTM7= CLOSE-REF(CLOSE,21);
			MTM7.Name= "MTM7";
			
			FormulaData MTM8= CLOSE-REF(CLOSE,24);
			MTM8.Name= "MTM8";
			
			FormulaData MTM9= CLOSE-REF(CLOSE,27);
			MTM9.Name= "MTM9";
			
			FormulaData MTM10= CLOSE-REF(CLOSE,30);
			MTM10.Name= "MTM10";
			
			FormulaData MTM11= CLOSE-REF(CLOSE,33);
			MTM11.Name= "MTM11";
			
			FormulaData MTM12= CLOSE-REF(CLOSE,36);
			MTM12.Name= "MTM12";
			
			FormulaData MTM13= CLOSE-REF(CLOSE,39);
			MTM13.Name= "MTM13";
			
			FormulaData MTM14= CLOSE-REF(CLOSE,42);
			MTM14.Name= "MTM14";
			
			FormulaData MTM15= CLOSE-REF(CLOSE,45);
			MTM15.Name= "MTM15";
			
			FormulaData MTM16= CLOSE-REF(CLOSE,48);
			MTM16.Name= "MTM16";
			
			FormulaData MTM17= CLOSE-REF(CLOSE,51);
			MTM17.Name= "MTM17";

			FormulaData MTM18= CLOSE-REF(CLOSE,54);
			MTM18.Name= "MTM18";
			
			FormulaData MTM19= CLOSE-REF(CLOSE,57);
			MTM19.Name= "MTM19";
			
			FormulaData MTM20= CLOSE-REF(CLOSE,60);
			MTM20.Name= "MTM20";

			// Each A flag is 1 when its momentum is zero or positive and 0 when it is negative, so
			// an unchanged close counts as up. Example: MTM1 = 5 gives A1 = 1, MTM1 = 0 gives A1 =
			// 1, and MTM1 = -0.5 gives A1 = 0.
			FormulaData A1=IF(MTM1>=0,1,0);
			A1.Name="A1";
			FormulaData A2=IF(MTM2>=0,1,0);
			A2.Name="A2";
			FormulaData A3=IF(MTM3>=0,1,0);
			A3.Name="A3";
			FormulaData A4=IF(MTM4>=0,1,0);
			A4.Name="A4";
			FormulaData A5=IF(MTM5>=0,1,0);
			A5.Name="A5";
			FormulaData A6=IF(MTM6>=0,1,0);
			A6.Name="A6";
			FormulaData A7=IF(MTM7>=0,1,0);
			A7.Name="A7";
			FormulaData A8=IF(MTM8>=0,1,0);
			A8.Name="A8";
			FormulaData A9=IF(MTM9>=0,1,0);
			A9.Name="A9";
			FormulaData A10=IF(MTM10>=0,1,0);
			A10.Name="A10";
			FormulaData A11=IF(MTM11>=0,1,0);
			A11.Name="A11";
			FormulaData A12=IF(MTM12>=0,1,0);
			A12.Name="A12";
			FormulaData A13=IF(MTM13>=0,1,0);
			A13.Name="A13";
			FormulaData A14=IF(MTM14>=0,1,0);
			A14.Name="A14";
			FormulaData A15=IF(MTM15>=0,1,0);
			A15.Name="A15";
			FormulaData A16=IF(MTM16>=0,1,0);
			A16.Name="A16";
			FormulaData A17=IF(MTM17>=0,1,0);
			A17.Name="A17";
			FormulaData A18=IF(MTM18>=0,1,0);
			A18.Name="A18";
			FormulaData A19=IF(MTM19>=0,1,0);
			A19.Name="A19";
			FormulaData A20=IF(MTM20>=0,1,0);
			A20.Name="A20";

			// Total counts how many of the twenty lookbacks are non-negative, so on each bar it
			// lies between 0 and 20.
			FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;	
			Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			
			// Five-bar moving average of Total. Example: Totals of 10, 12, 14, 12 and 12 average
			// to 12.
			FormulaData TotalA= MA(Total,5);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// width, lowest and highest are constants used as series. They fix the vertical grid
			// the stripes sit on independently of price, so the layout is the same for any
			// instrument.
			FormulaData width= 21;
			width.Name="width";
			FormulaData lowest=0;
			lowest.Name="lowest";
			FormulaData highest=42;
			highest.Name="highest";
			// BandWidth = (42 - 0) / 21 = 2, the height of one stripe. Changing highest, lowest or
			// width moves every band, because each band is derived from the one above it.
			FormulaData BandWidth=(highest-lowest)/width;
			BandWidth.Name="BandWidth";

			// Each band is the previous one minus BandWidth, which gives bandk = 42 - 2k: band1 =
			// 40, band2 = 38, band10 = 22, band21 = 0, band22 = -2. Twenty-two levels leave room
			// for 21 stripes between neighbouring levels.
			FormulaData band1=highest-BandWidth;
			band1.Name="band1";

			FormulaData band2=band1-BandWidth;
			band2.Name="band2";

			FormulaData band3=band2-BandWidth;
			band3.Name="band3";
			
			FormulaData band4=band3-BandWidth;
			band4.Name="band4";
			
			FormulaData band5=band4-BandWidth;
			band5.Name="band5";
			
			FormulaData band6=band5-BandWidth;
			band6.Name="band6";
			
			FormulaData band7=band6-BandWidth;
			band7.Name="band7";
			
			FormulaData band8=band7-BandWidth;
			band8.Name="band8";
			
			FormulaData band9=band8-BandWidth;
			band9.Name="band9";
			
			FormulaData band10=band9-BandWidth;
			band10.Name="band10";
			
			FormulaData band11=band10-BandWidth;
			band11.Name="band11";
			
			FormulaData band12=band11-BandWidth;
			band12.Name="band12";
			
			FormulaData band13=band12-BandWidth;
			band13.Name="band13";
			
			FormulaData band14=band13-BandWidth;
			band14.Name="band14";
			
			FormulaData band15=band14-BandWidth;
			band15.Name="band15";
			
			FormulaData band16=band15-BandWidth;
			band16.Name="band16";
			
			FormulaData band17=band16-BandWidth;
			band17.Name="band17";

			FormulaData band18=band17-BandWidth;
			band18.Name="band18";
			
			FormulaData band19=band18-BandWidth;
			band19.Name="band19";
			
			FormulaData band20=band19-BandWidth;
			band20.Name="band20";
			
			// band21 (0) is shared: it is the lower edge of the A1 stripe and the upper edge of
			// the bottom stripe built from Total.
			FormulaData band21=band20-BandWidth;
			band21.Name="band21";
			
			FormulaData band22=band21-BandWidth;
			band22.Name="band22";

			// The stripe for A20, the 60-bar flag, sits at the top between band1 (40) and band2
			// (38). When A20 is 1, track1 is the upper edge and track2 the lower. When A20 is 0
			// they swap, so the pair always spans the same two levels while their order follows
			// the flag.
			FormulaData track1_AR20=IF(A20==1,band1,band2);
			track1_AR20.Name="track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20=IF(A20==1,band2,band1);
			track2_AR20.Name="track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			// The two fills share the same pair of edges but have opposite conditions (A20 == 1
			// and A20 == 0), so on any bar exactly one of them covers the stripe. Each fill
			// carries its own brush, which separates up bars from down bars.
			FormulaData AR20=FILLRGN(A20==1,track1_AR20,track2_AR20);
			AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR20N=FILLRGN(A20==0,track1_AR20,track2_AR20);
			AR20N.SetAttrs("ExtendLR,Brush#FFFF0000");

			// The same pattern repeats one stripe lower for each shorter lookback: A19 uses
			// band2/band3, A18 uses band3/band4, and so on. Flag Ak always lands between
			// band(21-k) and band(22-k); for example, A19 gets 38 and 36.
			FormulaData track1_AR19=IF(A19==1,band2,band3);
			track1_AR19.Name="track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19=IF(A19==1,band3,band2);
			track2_AR19.Name="track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");

			FormulaData AR19=FILLRGN(A19==1,track1_AR19,track2_AR19);
			AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR19N=FILLRGN(A19==0,track1_AR19,track2_AR19);
			AR19N.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			FormulaData track1_AR18=IF(A18==1,band3,band4);
			track1_AR18.Name="track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18=IF(A18==1,band4,band3);
			track2_AR18.Name="track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");

			FormulaData AR18=FILLRGN(A18==1,track1_AR18,track2_AR18);
			AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR18N=FILLRGN(A18==0,track1_AR18,track2_AR18);
			AR18N.SetAttrs("ExtendLR,Brush#FFFF0000");

			
			FormulaData track1_AR17=IF(A17==1,band4,band5);
			track1_AR17.Name="track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17=IF(A17==1,band5,band4);
			track2_AR17.Name="track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");

			FormulaData AR17=FILLRGN(A17==1,track1_AR17,track2_AR17);
			AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR17N=FILLRGN(A17==0,track1_AR17,track2_AR17);
			AR17N.SetAttrs("ExtendLR,Brush#FFFF0000");

			
			FormulaData track1_AR16=IF(A16==1,band5,band6);
			track1_AR16.Name="track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16=IF(A16==1,band6,band5);
			track2_AR16.Name="track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");

			FormulaData AR16=FILLRGN(A16==1,track1_AR16,track2_AR16);
			AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR16N=FILLRGN(A16==0,track1_AR16,track2_AR16);
			AR16N.SetAttrs("ExtendLR,Brush#FFFF0000");


			FormulaData track1_AR15=IF(A15==1,band6,band7);
			track1_AR15.Name="track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15=IF(A15==1,band7,band6);
			track2_AR15.Name="track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData AR15=FILLRGN(A15==1,track1_AR15,track2_AR15);
			AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR15N=FILLRGN(A15==0,track1_AR15,track2_AR15);
			AR15N.SetAttrs("ExtendLR,Brush#FFFF0000");

			
			FormulaData track1_AR14=IF(A14==1,band7,band8);
			track1_AR14.Name="track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14=IF(A14==1,band8,band7);
			track2_AR14.Name="track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");

			FormulaData AR14=FILLRGN(A14==1,track1_AR14,track2_AR14);
			AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR14N=FILLRGN(A14==0,track1_AR14,track2_AR14);
			AR14N.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR13=IF(A13==1,band8,band9);
			track1_AR13.Name="track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13=IF(A13==1,band9,band8);
			track2_AR13.Name="track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");

			FormulaData AR13=FILLRGN(A13==1,track1_AR13,track2_AR13);
			AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR13N=FILLRGN(A13==0,track1_AR13,track2_AR13);
			AR13N.SetAttrs("ExtendLR,Brush#FFFF0000");

			
			FormulaData track1_AR12=IF(A12==1,band9,band10);
			track1_AR12.Name="track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12=IF(A12==1,band10,band9);
			track2_AR12.Name="track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");

			FormulaData AR12=FILLRGN(A12==1,track1_AR12,track2_AR12);
			AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR12N=FILLRGN(A12==0,track1_AR12,track2_AR12);
			AR12N.SetAttrs("ExtendLR,Brush#FFFF0000");

			
			FormulaData track1_AR11=IF(A11==1,band10,band11);
			track1_AR11.Name="track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11=IF(A11==1,band11,band10);
			track2_AR11.Name="track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");

			FormulaData AR11=FILLRGN(A11==1,track1_AR11,track2_AR11);
			AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR11N=FILLRGN(A11==0,track1_AR11,track2_AR11);
			AR11N.SetAttrs("ExtendLR,Brush#FFFF0000");

			
			FormulaData track1_AR10=IF(A10==1,band11,band12);
			track1_AR10.Name="track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10=IF(A10==1,band12,band11);
			track2_AR10.Name="track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData AR10=FILLRGN(A10==1,track1_AR10,track2_AR10);
			// From A10 down to A1 the up and down fills switch to a second brush pair. The lower
			// ten stripes (lookbacks of 30 bars and shorter) are therefore shaded differently from
			// the upper ten (33 to 60 bars).
			AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR10N=FILLRGN(A10==0,track1_AR10,track2_AR10);
			AR10N.SetAttrs("ExtendLR,Brush#FFFF00FF");

			
			FormulaData track1_AR9=IF(A9==1,band12,band13);
			track1_AR9.Name="track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9=IF(A9==1,band13,band12);
			track2_AR9.Name="track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");

			FormulaData AR9=FILLRGN(A9==1,track1_AR9,track2_AR9);
			AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR9N=FILLRGN(A9==0,track1_AR9,track2_AR9);
			AR9N.SetAttrs("ExtendLR,Brush#FFFF00FF");

			
			FormulaData track1_AR8=IF(A8==1,band13,band14);
			track1_AR8.Name="track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8=IF(A8==1,band14,band13);
			track2_AR8.Name="track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");

			FormulaData AR8=FILLRGN(A8==1,track1_AR8,track2_AR8);
			AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR8N=FILLRGN(A8==0,track1_AR8,track2_AR8);
			AR8N.SetAttrs("ExtendLR,Brush#FFFF00FF");

			
			FormulaData track1_AR7=IF(A7==1,band14,band15);
			track1_AR7.Name="track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7=IF(A7==1,band15,band14);
			track2_AR7.Name="track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");

			FormulaData AR7=FILLRGN(A7==1,track1_AR7,track2_AR7);
			AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR7N=FILLRGN(A7==0,track1_AR7,track2_AR7);
			AR7N.SetAttrs("ExtendLR,Brush#FFFF00FF");

			
			FormulaData track1_AR6=IF(A6==1,band15,band16);
			track1_AR6.Name="track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6=IF(A6==1,band16,band15);
			track2_AR6.Name="track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");

			FormulaData AR6=FILLRGN(A6==1,track1_AR6,track2_AR6);
			AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR6N=FILLRGN(A6==0,track1_AR6,track2_AR6);
			AR6N.SetAttrs("ExtendLR,Brush#FFFF00FF");

			
			FormulaData track1_AR5=IF(A5==1,band16,band17);
			track1_AR5.Name="track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5=IF(A5==1,band17,band16);
			track2_AR5.Name="track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData AR5=FILLRGN(A5==1,track1_AR5,track2_AR5);
			AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR5N=FILLRGN(A5==0,track1_AR5,track2_AR5);
			AR5N.SetAttrs("ExtendLR,Brush#FFFF00FF");


			FormulaData track1_AR4=IF(A4==1,band17,band18);
			track1_AR4.Name="track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4=IF(A4==1,band18,band17);
			track2_AR4.Name="track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");

			FormulaData AR4=FILLRGN(A4==1,track1_AR4,track2_AR4);
			AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR4N=FILLRGN(A4==0,track1_AR4,track2_AR4);
			AR4N.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			FormulaData track1_AR3=IF(A3==1,band18,band19);
			track1_AR3.Name="track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3=IF(A3==1,band19,band18);
			track2_AR3.Name="track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");

			FormulaData AR3=FILLRGN(A3==1,track1_AR3,track2_AR3);
			AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR3N=FILLRGN(A3==0,track1_AR3,track2_AR3);
			AR3N.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			FormulaData track1_AR2=IF(A2==1,band19,band20);
			track1_AR2.Name="track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2=IF(A2==1,band20,band19);
			track2_AR2.Name="track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");

			FormulaData AR2=FILLRGN(A2==1,track1_AR2,track2_AR2);
			AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR2N=FILLRGN(A2==0,track1_AR2,track2_AR2);
			AR2N.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			// The shortest lookback, three bars, gets the lowest flag stripe, between band20 (2)
			// and band21 (0).
			FormulaData track1_AR1=IF(A1==1,band20,band21);
			track1_AR1.Name="track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1=IF(A1==1,band21,band20);
			track2_AR1.Name="track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");

			FormulaData AR1=FILLRGN(A1==1,track1_AR1,track2_AR1);
			AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR1N=FILLRGN(A1==0,track1_AR1,track2_AR1);
			AR1N.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			// The bottom stripe, between band21 (0) and band22 (-2), follows the count rather than
			// a single flag: its condition is true when Total is at least its value one bar
			// earlier. Example: 12 after 11, or 12 after 12, takes the first branch; 11 after 12
			// takes the second.
			FormulaData track1_AR0=IF(Total>= REF(Total,1),band21,band22);
			track1_AR0.Name="track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0=IF(Total>= REF(Total,1),band22,band21);
			track2_AR0.Name="track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");

			// AR0 and AR0N use complementary tests (>= and <) against the same previous Total, so,
			// as in the flag rows, one of them fills each bar where both values exist. This row
			// uses a third brush pair, distinct from both flag groups.
			FormulaData AR0=FILLRGN(Total>= REF(Total,1),track1_AR0,track2_AR0);
			AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AR0N=FILLRGN(Total< REF(Total,1),track1_AR0,track2_AR0);
			AR0N.SetAttrs("ExtendLR,Brush#FF800000");


			// SETTEXTVISIBLE is called with false on every one of the 42 track lines (two per
			// stripe, AR1 through AR20 plus AR0); none of the fills is passed to it.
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

			

			// The package runs from the top stripe (AR20) to the bottom one (AR0), with four
			// series per stripe: the two tracks, then the fill for a true condition and the fill
			// for a false one, giving 84 entries in all. Adding or removing a stripe means editing
			// both the band chain and this list.
			return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,AR20,AR20N,
			track1_AR19,track2_AR19,AR19,AR19N,
			track1_AR18,track2_AR18,AR18,AR18N,
			track1_AR17,track2_AR17,AR17,AR17N,
			track1_AR16,track2_AR16,AR16,AR16N,
			track1_AR15,track2_AR15,AR15,AR15N,
			track1_AR14,track2_AR14,AR14,AR14N,
			track1_AR13,track2_AR13,AR13,AR13N,
			track1_AR12,track2_AR12,AR12,AR12N,
			track1_AR11,track2_AR11,AR11,AR11N,
			track1_AR10,track2_AR10,AR10,AR10N,
			track1_AR9,track2_AR9,AR9,AR9N,
			track1_AR8,track2_AR8,AR8,AR8N,
			track1_AR7,track2_AR7,AR7,AR7N,
			track1_AR6,track2_AR6,AR6,AR6N,
			track1_AR5,track2_AR5,AR5,AR5N,
			track1_AR4,track2_AR4,AR4,AR4N,
			track1_AR3,track2_AR3,AR3,AR3N,
			track1_AR2,track2_AR2,AR2,AR2N,
			track1_AR1,track2_AR1,AR1,AR1N,
			track1_AR0,track2_AR0,AR0,AR0N},"");


		}
				
		/// <summary>
		/// Host-facing name and description; the description is an empty string, as is the name
		/// passed to the FormulaPackage above.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
