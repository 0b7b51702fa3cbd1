/*
 * Builds a ten-strip chart that shows, for each of ten look-back lengths from 8 to 80 bars in
 * steps of 8, whether an EMA of the high-low range is at or above its value that many bars
 * earlier. Run turns each length's percent change into a 0/1 flag and sums the flags into a 0–100
 * score, which it also averages over 3 bars. The same flags choose the fill for ten stacked
 * strips, each ten units tall, with the longest length on top and the shortest at the bottom.
 * Every series is rebuilt on each Run call from the provider it receives, and nothing carries over
 * between calls.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
		
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_8_Thru_80:FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Volatility_8_Thru_80()
		{
		}

		public override string		LongName			{ get { return "Bands";  } }
		public override string		Description			{ get { return "";  } }

		/// <summary>
		/// Run returns the score, its average and, for each strip, its two boundary series and two
		/// fills, with the strip groups ordered from length 80 down to length 8.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before anything else so that HIGH, LOW and the series functions below read
			// this provider's bars.
			DataProvider	= DP;


// Chaikin Volatality +8bar thru 80bar
var EC5=EMA(HIGH-LOW,8);
EC5.Name="EC5";
var CV5=(EC5-REF(EC5,8))/REF(EC5,8)*100; 
CV5.Name="CV5";
var EC10=EMA(HIGH-LOW,16);
EC10.Name="EC10";
var CV10=(EC10-REF(EC10,16))/REF(EC10,16)*100;
CV10.Name="CV10";
var EC15=EMA(HIGH-LOW,24); 
EC15.Name="EC15";
var CV15=(EC15-REF(EC15,24))/REF(EC15,24)*100;
CV15.Name="CV15";
var EC20=EMA(HIGH-LOW,32);
EC20.Name="EC20";
var CV20=(EC20-REF(EC20,32))/REF(EC20,32)*100;
CV20.Name="CV20";
var EC25=EMA(HIGH-LOW,40);
EC25.Name="EC25";
var CV25=(EC25-REF(EC25,40))/REF(EC25,40)*100;
CV25.Name="CV25";
var EC30=EMA(HIGH-LOW,48);
EC30.Name="EC30";
var CV30=(EC30-REF(EC30,48))/REF(EC30,48)*100;
CV30.Name="CV30";
var EC35=EMA(HIGH-LOW,56);
EC35.Name="EC35";
var CV35=(EC35-REF(EC35,56))/REF(EC35,56)*100;
CV35.Name="CV35";
var EC40=EMA(HIGH-LOW,64);
EC40.Name="EC40";
var CV40=(EC40-REF(EC40,64))/REF(EC40,64)*100;
CV40.Name="CV40";
var EC45=EMA(HIGH-LOW,72);
EC45.Name="EC45";
var CV45=(EC45-REF(EC45,72))/REF(EC45,72)*100;
CV45.Name="CV45";
var EC50=EMA(HIGH-LOW,80);
EC50.Name="EC50";
var CV50=(EC50-REF(EC50,80))/REF(EC50,80)*100;
CV50.Name="CV50";

// A flag is 1 when the change is zero or positive and 0 when it is negative, so an unchanged range
// counts as rising.
var A5=IF(CV5>=0,1,0);
A5.Name="A5";
var A10=IF(CV10>=0,1,0);
A10.Name="A10";
var A15=IF(CV15>=0,1,0);
A15.Name="A15";
var A20=IF(CV20>=0,1,0);
A20.Name="A20";
var A25=IF(CV25>=0,1,0);
A25.Name="A25";
var A30=IF(CV30>=0,1,0);
A30.Name="A30";
var A35=IF(CV35>=0,1,0);
A35.Name="A35";
var A40=IF(CV40>=0,1,0);
A40.Name="A40";
var A45=IF(CV45>=0,1,0);
A45.Name="A45";
var A50=IF(CV50>=0,1,0);
A50.Name="A50";

// With lowest 0, highest 110 and width 11, BandWidth is 110/11 = 10. That makes band1 through
// band11 the levels 100, 90, ..., 10, 0, and changing any of these three values moves every strip
// together.
FormulaData width=11;
width.Name="width";
FormulaData lowest=0;
lowest.Name="lowest";
FormulaData highest=110;
highest.Name="highest";
var BandWidth=(highest-lowest)/width;
BandWidth.Name="BandWidth";

var band1=highest-BandWidth;
band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
var band2=band1-BandWidth;
band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
var band3=band2-BandWidth;
band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
var band4=band3-BandWidth;
band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
var band5=band4-BandWidth;
band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
var band6=band5-BandWidth;
band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
var band7=band6-BandWidth;
band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
var band8=band7-BandWidth;
band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
var band9=band8-BandWidth;
band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
var band10=band9-BandWidth;
band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
var band11=band10-BandWidth;
band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");


// Total adds ten points for each flag that is 1, so it runs from 0 to 100 on the same scale as the
// bands. For example, seven non-negative changes give 70, level with band4.
var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name="Total";Total.SetAttrs("width3,ColorBlack");
// TotalA averages Total over three bars, so a single-bar flip in one flag moves it by only a third
// of ten points.
var TotalA=MA(Total,3);
TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");

// Each strip pairs two adjacent band levels; here it is band1 (100) and band2 (90) for length 80.
// Both tracks hold the same two levels and swap which one comes first when the flag changes. One
// fill is conditioned on the flag being 1 and the other on it being 0, and the flag is always
// exactly 0 or 1, so only one fill applies on any bar.
var track1_AR50 = IF( A50 == 1.0, band1, band2);
track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
var track2_AR50 = IF( A50 == 1.0, band2, band1);
track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
var AR50_Green = FILLRGN( A50 == 1.0, track1_AR50, track2_AR50);
AR50_Green.SetAttrs("extendLR,Brush#70008000");
var AR50_Red = FILLRGN( A50 == 0, track1_AR50, track2_AR50);
AR50_Red.SetAttrs("extendLR,Brush#70800000");

// This repeats the pattern one band lower: length 72 fills between 90 and 80.
var track1_AR45 = IF( A45 == 1.0, band2, band3);
track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
var track2_AR45 = IF( A45 == 1.0, band3, band2);
track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
var AR45_Green = FILLRGN( A45 == 1.0, track1_AR45, track2_AR45);
AR45_Green.SetAttrs("extendLR,Brush#70008000");
var AR45_Red = FILLRGN( A45 == 0, track1_AR45, track2_AR45);
AR45_Red.SetAttrs("extendLR,Brush#70800000");

var track1_AR40 = IF( A40 == 1.0, band3, band4);
track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
var track2_AR40 = IF( A40 == 1.0, band4, band3);
track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
var AR40_Green = FILLRGN( A40 == 1.0, track1_AR40, track2_AR40);
AR40_Green.SetAttrs("extendLR,Brush#70008000");
var AR40_Red = FILLRGN( A40 == 0, track1_AR40, track2_AR40);
AR40_Red.SetAttrs("extendLR,Brush#70800000");

var track1_AR35 = IF( A35 == 1.0, band4, band5);
track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
var track2_AR35 = IF( A35 == 1.0, band5, band4);
track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
var AR35_Green = FILLRGN( A35 == 1.0, track1_AR35, track2_AR35);
AR35_Green.SetAttrs("extendLR,Brush#70008000");
var AR35_Red = FILLRGN( A35 == 0, track1_AR35, track2_AR35);
AR35_Red.SetAttrs("extendLR,Brush#70800000");

var track1_AR30 = IF( A30 == 1.0, band5, band6);
track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
var track2_AR30 = IF( A30 == 1.0, band6, band5);
track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
var AR30_Green = FILLRGN( A30 == 1.0, track1_AR30, track2_AR30);
AR30_Green.SetAttrs("extendLR,Brush#70008000");
var AR30_Red = FILLRGN( A30 == 0, track1_AR30, track2_AR30);
AR30_Red.SetAttrs("extendLR,Brush#70800000");

// Length 40 uses band6 (50) and band7 (40), so the middle of the stack falls between lengths 40
// and 48.
var track1_AR25 = IF( A25 == 1.0, band6, band7);
track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
var track2_AR25 = IF( A25 == 1.0, band7, band6);
track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
var AR25_Green = FILLRGN( A25 == 1.0, track1_AR25, track2_AR25);
AR25_Green.SetAttrs("extendLR,Brush#70008000");
var AR25_Red = FILLRGN( A25 == 0, track1_AR25, track2_AR25);
AR25_Red.SetAttrs("extendLR,Brush#70800000");

var track1_AR20 = IF( A20 == 1.0, band7, band8);
track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
var track2_AR20 = IF( A20 == 1.0, band8, band7);
track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
var AR20_Green = FILLRGN( A20 == 1.0, track1_AR20, track2_AR20);
AR20_Green.SetAttrs("extendLR,Brush#70008000");
var AR20_Red = FILLRGN( A20 == 0, track1_AR20, track2_AR20);
AR20_Red.SetAttrs("extendLR,Brush#70800000");

var track1_AR15 = IF( A15 == 1.0, band8, band9);
track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
var track2_AR15 = IF( A15 == 1.0, band9, band8);
track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
var AR15_Green = FILLRGN( A15 == 1.0, track1_AR15, track2_AR15);
AR15_Green.SetAttrs("extendLR,Brush#70008000");
var AR15_Red = FILLRGN( A15 == 0, track1_AR15, track2_AR15);
AR15_Red.SetAttrs("extendLR,Brush#70800000");

var track1_AR10 = IF( A10 == 1.0, band9, band10);
track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
var track2_AR10 = IF( A10 == 1.0, band10, band9);
track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
var AR10_Green = FILLRGN( A10 == 1.0, track1_AR10, track2_AR10);
AR10_Green.SetAttrs("extendLR,Brush#70008000");
var AR10_Red = FILLRGN( A10 == 0, track1_AR10, track2_AR10);
AR10_Red.SetAttrs("extendLR,Brush#70800000");

// The shortest length, 8, takes the bottom strip between band10 (10) and band11 (0).
var track1_AR5 = IF( A5 == 1.0, band10, band11);
track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
var track2_AR5 = IF( A5 == 1.0, band11, band10);
track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
var AR5_Green = FILLRGN( A5 == 1.0, track1_AR5, track2_AR5);
AR5_Green.SetAttrs("extendLR,Brush#70008000");
var AR5_Red = FILLRGN( A5 == 0, track1_AR5, track2_AR5);
AR5_Red.SetAttrs("extendLR,Brush#70800000");

// SETTEXTVISIBLE is called with false for all twenty track series. The fills and the two Total
// lines are not touched here.
SETTEXTVISIBLE(track1_AR5,false);SETTEXTVISIBLE(track2_AR5,false);
SETTEXTVISIBLE(track1_AR10,false);SETTEXTVISIBLE(track2_AR10,false);
SETTEXTVISIBLE(track1_AR15,false);SETTEXTVISIBLE(track2_AR15,false);
SETTEXTVISIBLE(track1_AR20,false);SETTEXTVISIBLE(track2_AR20,false);
SETTEXTVISIBLE(track1_AR25,false);SETTEXTVISIBLE(track2_AR25,false);
SETTEXTVISIBLE(track1_AR30,false);SETTEXTVISIBLE(track2_AR30,false);
SETTEXTVISIBLE(track1_AR35,false);SETTEXTVISIBLE(track2_AR35,false);
SETTEXTVISIBLE(track1_AR40,false);SETTEXTVISIBLE(track2_AR40,false);
SETTEXTVISIBLE(track1_AR45,false);SETTEXTVISIBLE(track2_AR45,false);
SETTEXTVISIBLE(track1_AR50,false);SETTEXTVISIBLE(track2_AR50,false);

// The outputs are returned in the order of this array: Total and TotalA first, then one group of
// four per strip, running from the top strip (length 80) to the bottom strip (length 8).
return new FormulaPackage (new FormulaData[]{Total,TotalA,
track1_AR50,track2_AR50,AR50_Green,AR50_Red,
track1_AR45,track2_AR45,AR45_Green,AR45_Red,
track1_AR40,track2_AR40,AR40_Green,AR40_Red,
track1_AR35,track2_AR35,AR35_Green,AR35_Red,
track1_AR30,track2_AR30,AR30_Green,AR30_Red,
track1_AR25,track2_AR25,AR25_Green,AR25_Red,
track1_AR20,track2_AR20,AR20_Green,AR20_Red,
track1_AR15,track2_AR15,AR15_Green,AR15_Red,
track1_AR10,track2_AR10,AR10_Green,AR10_Red,
track1_AR5,track2_AR5,AR5_Green,AR5_Red},"");

		}
	}

}
