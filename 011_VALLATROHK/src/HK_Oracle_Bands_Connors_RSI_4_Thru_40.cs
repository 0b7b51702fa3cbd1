/*
 * Builds ten blended oscillators from the close series C, one for each price RSI lookback from 4
 * to 40 in steps of 4, and plots how many of them sit at or above 50. Each blend averages a price
 * RSI, an RSI of STREAK(C) and a 100-bar percent rank of the one-bar percent change. The percent
 * rank is shared by all ten blends. Each blend becomes a 0/1 flag, and the flags drive two
 * outputs: a 0–100 count line with its 3-bar average, and ten stacked 10-unit strips filled by
 * flag state. Run computes every series in dependency order and returns only the plotted ones.
 */
using System.Drawing;

using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Connors_RSI_4_Thru_40:FormulaBase
	{
		public HK_Oracle_Bands_Connors_RSI_4_Thru_40()
		{
		}

		/// <summary>
		/// Run builds everything in one pass, and each series may only use series defined above it.
		/// The returned package holds the count lines, the track lines and the fills; the RSIs,
		/// blends and flags stay internal.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
		{
			// The provider is stored before any series is built, since every series below derives
			// from C.
			DataProvider = DP;

  // Price RSI lookbacks are four-fifths of each name's suffix: RSI5 uses 4, RSI10 uses 8, and so
  // on up to RSI50 with 40.
  FormulaData RSI5 = RSI(C,4);
  RSI5.Name = "RSI5";

// Streak RSI lookbacks are 2, then 4, 8, 12 and onward in steps of 4 up to 36. STREAK(C) is
// re-evaluated in each call rather than held in one variable.
FormulaData RSISTREAK3 = RSI(STREAK(C),2);
RSISTREAK3.Name = "RSISTREAK3";

  FormulaData RSI10 = RSI(C,8);
  RSI10.Name = "RSI10";

FormulaData RSISTREAK5 = RSI(STREAK(C),4);
RSISTREAK5.Name = "RSISTREAK5";

  FormulaData RSI15 = RSI(C,12);
  RSI15.Name = "RSI15";

FormulaData RSISTREAK10 = RSI(STREAK(C),8);
RSISTREAK10.Name = "RSISTREAK10";

  FormulaData RSI20 = RSI(C,16);
  RSI20.Name = "RSI20";

FormulaData RSISTREAK15 = RSI(STREAK(C),12);
RSISTREAK15.Name = "RSISTREAK15";

  FormulaData RSI25 = RSI(C,20);
  RSI25.Name = "RSI25";

FormulaData RSISTREAK20 = RSI(STREAK(C),16);
RSISTREAK20.Name = "RSISTREAK20";

  FormulaData RSI30 = RSI(C,24);
  RSI30.Name = "RSI30";

FormulaData RSISTREAK25 = RSI(STREAK(C),20);
RSISTREAK25.Name = "RSISTREAK25";

  FormulaData RSI35 = RSI(C,28);
  RSI35.Name = "RSI35";

FormulaData RSISTREAK30 = RSI(STREAK(C),24);
RSISTREAK30.Name = "RSISTREAK30";

  FormulaData RSI40 = RSI(C,32);
  RSI40.Name = "RSI40";

FormulaData RSISTREAK35 = RSI(STREAK(C),28);
RSISTREAK35.Name = "RSISTREAK35";

  FormulaData RSI45 = RSI(C,36);
  RSI45.Name = "RSI45";

FormulaData RSISTREAK40 = RSI(STREAK(C),32);
RSISTREAK40.Name = "RSISTREAK40";

  FormulaData RSI50 = RSI(C,40);
  RSI50.Name = "RSI50";

FormulaData RSISTREAK45 = RSI(STREAK(C),36);
RSISTREAK45.Name = "RSISTREAK45";

// One-bar percent change of the close. For example, a prior close of 100 and a close of 102 give
// 2.
FormulaData PCTCHG = 100*(C-REF(C ,1))/REF(C ,1);
PCTCHG.Name = "PCTCHG";

// Ranks the percent change against the last 100 bars. The same PRANK term goes into all ten
// blends, so only the two RSI terms differ between them.
FormulaData PRANK = PCTRANK(PCTCHG,100);
PRANK.Name = "PRANK";

// Each blend pairs a price RSI with the streak RSI whose lookback is one step shorter: 4 with 2, 8
// with 4, 12 with 8, up to 40 with 36. For example, RSI5 = 60, RSISTREAK3 = 30 and PRANK = 90
// average to 60.
FormulaData CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK)/3;
CONNORSRSI5.Name = "CONNORSRSI5";

FormulaData CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK)/3;
CONNORSRSI10.Name = "CONNORSRSI10";

FormulaData CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK)/3;
CONNORSRSI15.Name = "CONNORSRSI15";

FormulaData CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK)/3;
CONNORSRSI20.Name = "CONNORSRSI20";

FormulaData CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK)/3;
CONNORSRSI25.Name = "CONNORSRSI25";

FormulaData CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK)/3;
CONNORSRSI30.Name = "CONNORSRSI30";

FormulaData CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK)/3;
CONNORSRSI35.Name = "CONNORSRSI35";

FormulaData CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK)/3;
CONNORSRSI40.Name = "CONNORSRSI40";

FormulaData CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK)/3;
CONNORSRSI45.Name = "CONNORSRSI45";

FormulaData CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK)/3;
CONNORSRSI50.Name = "CONNORSRSI50";

  // The test is inclusive, so a blend of exactly 50 sets the flag to 1. Continuing the example
  // above, 60 gives A5 = 1.
  FormulaData A5 = IF(CONNORSRSI5>=50, 1, 0);
  A5.Name = "A5";

  FormulaData A10 = IF(CONNORSRSI10>=50,1,0);
  A10.Name = "A10";

  FormulaData A15 = IF(CONNORSRSI15>=50,1,0);
  A15.Name = "A15";

  FormulaData A20 = IF(CONNORSRSI20>=50,1,0);
  A20.Name = "A20";

  FormulaData A25 = IF(CONNORSRSI25>=50,1,0);
  A25.Name = "A25";

  FormulaData A30 = IF(CONNORSRSI30>=50,1,0);
  A30.Name = "A30";

  FormulaData A35 = IF(CONNORSRSI35>=50,1,0);
  A35.Name = "A35";

  FormulaData A40 = IF(CONNORSRSI40>=50,1,0);
  A40.Name = "A40";

  FormulaData A45 = IF(CONNORSRSI45>=50,1,0);
  A45.Name = "A45";

  FormulaData A50 = IF(CONNORSRSI50>=50,1,0);
  A50.Name = "A50";

  // The 0 to 110 range split into 11 parts gives BandWidth = 10. That makes band1 = 100, band2 =
  // 90 and so on down to band11 = 0. These levels match the 0–100 scale of Total, so the strips
  // and the count line share one axis.
  FormulaData lowest = 0;
  lowest.Name = "lowest";

  FormulaData highest = 110;
  highest.Name = "highest";

  FormulaData width = 11;
  width.Name = "width";

  FormulaData BandWidth = (highest-lowest)/width;
  BandWidth.Name = "BandWidth";

  FormulaData band1 = highest-BandWidth;
  band1.Name = "band1";
  band1.SetAttrs("Width2,ColorBlack");


  FormulaData band2 = band1-BandWidth;
  band2.Name = "band2";
  band2.SetAttrs("Width2,ColorBlack");
  
  FormulaData band3 = band2-BandWidth;
  band3.Name = "band3";
  band3.SetAttrs("Width2,ColorBlack");
  
  FormulaData band4 = band3-BandWidth;
  band4.Name = "band4";
  band4.SetAttrs("Width2,ColorBlack");
  
  FormulaData band5 = band4-BandWidth;
  band5.Name = "band5";
  band5.SetAttrs("Width2,ColorBlack");
  
  FormulaData band6 = band5-BandWidth;
  band6.Name = "band6";
  band6.SetAttrs("Width2,ColorBlack");
  
  FormulaData band7 = band6-BandWidth;
  band7.Name = "band7";
  band7.SetAttrs("Width2,ColorBlack");
  
  FormulaData band8 = band7-BandWidth;
  band8.Name = "band8";
  band8.SetAttrs("Width2,ColorBlack");
  
  FormulaData band9 = band8-BandWidth;
  band9.Name = "band9";
  band9.SetAttrs("Width2,ColorBlack");
  
  FormulaData band10 = band9-BandWidth;
  band10.Name = "band10";
  band10.SetAttrs("Width2,ColorBlack");
  
  FormulaData band11 = band10-BandWidth;
  band11.Name = "band11";
  band11.SetAttrs("Width2,ColorBlack");

  // Counts the flags and scales the count to 0–100. For example, seven flags at 1 give 70, and all
  // ten give 100.
  FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
  Total.Name = "Total";
  Total.SetAttrs("Width3,ColorBlack");

  // Three-bar simple average of Total. For example, Totals of 70, 80 and 90 give 80.
  FormulaData TotalA = MA(Total,3);
  TotalA.Name = "TotalA";
  TotalA.SetAttrs("Width3,ColorRed");


  // A50, the flag for the longest lookback, takes the top strip between band1 (100) and band2
  // (90). The two tracks swap with the flag, so the strip covers the same span either way and only
  // which track is upper changes.
  FormulaData track1_AR50 = IF(A50==1,band1,band2);
  track1_AR50.Name = "track1_AR50";
  track1_AR50.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR50 = IF(A50==1,band2,band1);
  track2_AR50.Name = "track2_AR50";
  track2_AR50.SetAttrs("width2,ColorBlack");
  
  // The conditions A50==1 and A50==0 are complementary, so on each bar the strip gets one of the
  // two brushes.
  FormulaData FILL_AR50_1 = FILLRGN(A50==1,track1_AR50,track2_AR50);
  FILL_AR50_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR50_2 = FILLRGN(A50==0,track1_AR50,track2_AR50);
  FILL_AR50_2.SetAttrs("Brush#70800000");   

  // A45 takes the next strip down, from band2 (90) to band3 (80). The same swap-and-fill pattern
  // steps down one band for each shorter lookback.
  FormulaData track1_AR45 = IF(A45==1,band2,band3);
  track1_AR45.Name = "track1_AR45";
  track1_AR45.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR45 = IF(A45==1,band3,band2);
  track2_AR45.Name = "track2_AR45";
  track2_AR45.SetAttrs("width2,ColorBlack");
  
  FormulaData FILL_AR45_1 = FILLRGN(A45==1,track1_AR45,track2_AR45);
  FILL_AR45_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR45_2 = FILLRGN(A45==0,track1_AR45,track2_AR45);
  FILL_AR45_2.SetAttrs("Brush#70800000");   


  // The A40 strip runs from 80 to 70.
  FormulaData track1_AR40 = IF(A40==1,band3,band4);
  track1_AR40.Name = "track1_AR40";
  track1_AR40.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR40 = IF(A40==1,band4,band3);
  track2_AR40.Name = "track2_AR40";
  track2_AR40.SetAttrs("width2,ColorBlack");
  
  FormulaData FILL_AR40_1 = FILLRGN(A40==1,track1_AR40,track2_AR40);
  FILL_AR40_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR40_2 = FILLRGN(A40==0,track1_AR40,track2_AR40);
  FILL_AR40_2.SetAttrs("Brush#70800000");   



  // The A35 strip runs from 70 to 60.
  FormulaData track1_AR35 = IF(A35==1,band4,band5);
  track1_AR35.Name = "track1_AR35";
  track1_AR35.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR35 = IF(A35==1,band5,band4);
  track2_AR35.Name = "track2_AR35";
  track2_AR35.SetAttrs("width2,ColorBlack");
  
  FormulaData FILL_AR35_1 = FILLRGN(A35==1,track1_AR35,track2_AR35);
  FILL_AR35_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR35_2 = FILLRGN(A35==0,track1_AR35,track2_AR35);
  FILL_AR35_2.SetAttrs("Brush#70800000");   

  
  
  // The A30 strip runs from 60 to 50.
  FormulaData track1_AR30 = IF(A30==1,band5,band6);
  track1_AR30.Name = "track1_AR30";
  track1_AR30.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR30 = IF(A30==1,band6,band5);
  track2_AR30.Name = "track2_AR30";
  track2_AR30.SetAttrs("width2,ColorBlack");
  
  FormulaData FILL_AR30_1 = FILLRGN(A30==1,track1_AR30,track2_AR30);
  FILL_AR30_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR30_2 = FILLRGN(A30==0,track1_AR30,track2_AR30);
  FILL_AR30_2.SetAttrs("Brush#70800000");   
  
  


  // The A25 strip runs from 50 to 40.
  FormulaData track1_AR25 = IF(A25==1,band6,band7);
  track1_AR25.Name = "track1_AR25";
  track1_AR25.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR25 = IF(A25==1,band7,band6);
  track2_AR25.Name = "track2_AR25";
  track2_AR25.SetAttrs("width2,ColorBlack");
  
  FormulaData FILL_AR25_1 = FILLRGN(A25==1,track1_AR25,track2_AR25);
  FILL_AR25_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR25_2 = FILLRGN(A25==0,track1_AR25,track2_AR25);
  FILL_AR25_2.SetAttrs("Brush#70800000");   
  

  // The A20 strip runs from 40 to 30.
  FormulaData track1_AR20 = IF(A20==1,band7,band8);
  track1_AR20.Name = "track1_AR20";
  track1_AR20.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR20 = IF(A20==1,band8,band7);
  track2_AR20.Name = "track2_AR20";
  track2_AR20.SetAttrs("width2,ColorBlack");
  
  FormulaData FILL_AR20_1 = FILLRGN(A20==1,track1_AR20,track2_AR20);
  FILL_AR20_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR20_2 = FILLRGN(A20==0,track1_AR20,track2_AR20);
  FILL_AR20_2.SetAttrs("Brush#70800000");   
  

  // The A15 strip runs from 30 to 20.
  FormulaData track1_AR15 = IF(A15==1,band8,band9);
  track1_AR15.Name = "track1_AR15";
  track1_AR15.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR15 = IF(A15==1,band9,band8);
  track2_AR15.Name = "track2_AR15";
  track2_AR15.SetAttrs("width2,ColorBlack");
  
  FormulaData FILL_AR15_1 = FILLRGN(A15==1,track1_AR15,track2_AR15);
  FILL_AR15_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR15_2 = FILLRGN(A15==0,track1_AR15,track2_AR15);
  FILL_AR15_2.SetAttrs("Brush#70800000");   
  

  // The A10 strip runs from 20 to 10.
  FormulaData track1_AR10 = IF(A10==1,band9,band10);
  track1_AR10.Name = "track1_AR10";
  track1_AR10.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR10 = IF(A10==1,band10,band9);
  track2_AR10.Name = "track2_AR10";
  track2_AR10.SetAttrs("width2,ColorBlack");
  
  FormulaData FILL_AR10_1 = FILLRGN(A10==1,track1_AR10,track2_AR10);
  FILL_AR10_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR10_2 = FILLRGN(A10==0,track1_AR10,track2_AR10);
  FILL_AR10_2.SetAttrs("Brush#70800000");   
  

  // A5, the flag for the shortest lookback, takes the bottom strip from band10 (10) down to band11
  // (0), so strips read from short lookbacks at the bottom to long ones at the top.
  FormulaData track1_AR5 = IF(A5==1,band10,band11);
  track1_AR5.Name = "track1_AR5";
  track1_AR5.SetAttrs("width2,ColorBlack");
  
  FormulaData track2_AR5 = IF(A5==1,band11,band10);
  track2_AR5.Name = "track2_AR5";
  track2_AR5.SetAttrs("width2,ColorBlack");
  
  FormulaData FILL_AR5_1 = FILLRGN(A5==1,track1_AR5,track2_AR5);
  FILL_AR5_1.SetAttrs("Brush#70008000");         

  FormulaData FILL_AR5_2 = FILLRGN(A5==0,track1_AR5,track2_AR5);
  FILL_AR5_2.SetAttrs("Brush#70800000");   
  

// Text visibility is turned off for each of the twenty track series. Total and TotalA are not
// passed here and keep their default setting.
SETTEXTVISIBLE(track1_AR5,false);
SETTEXTVISIBLE(track2_AR5,false);

SETTEXTVISIBLE(track1_AR10,false);
SETTEXTVISIBLE(track2_AR10,false);

SETTEXTVISIBLE(track1_AR15,false);
SETTEXTVISIBLE(track2_AR15,false);

SETTEXTVISIBLE(track1_AR20,false);
SETTEXTVISIBLE(track2_AR20,false);

SETTEXTVISIBLE(track1_AR25,false);
SETTEXTVISIBLE(track2_AR25,false);

SETTEXTVISIBLE(track1_AR30,false);
SETTEXTVISIBLE(track2_AR30,false);

SETTEXTVISIBLE(track1_AR35,false);
SETTEXTVISIBLE(track2_AR35,false);

SETTEXTVISIBLE(track1_AR40,false);
SETTEXTVISIBLE(track2_AR40,false);

SETTEXTVISIBLE(track1_AR45,false);
SETTEXTVISIBLE(track2_AR45,false);

SETTEXTVISIBLE(track1_AR50,false);
SETTEXTVISIBLE(track2_AR50,false);


			// Output order is Total and TotalA first. After them come ten groups of four, from A50
			// down to A5, each holding two tracks and then the green-state and red-state fills.
			// The band lines and intermediate series are not included.
			return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, FILL_AR50_1, FILL_AR50_2, track1_AR45, track2_AR45, FILL_AR45_1, FILL_AR45_2, track1_AR40, track2_AR40, FILL_AR40_1, FILL_AR40_2, track1_AR35, track2_AR35, FILL_AR35_1, FILL_AR35_2, track1_AR30, track2_AR30, FILL_AR30_1, FILL_AR30_2, track1_AR25, track2_AR25, FILL_AR25_1, FILL_AR25_2, track1_AR20, track2_AR20, FILL_AR20_1, FILL_AR20_2, track1_AR15, track2_AR15, FILL_AR15_1, FILL_AR15_2, track1_AR10, track2_AR10, FILL_AR10_1, FILL_AR10_2, track1_AR5, track2_AR5, FILL_AR5_1, FILL_AR5_2}, "");
		}
		
		/// <summary>
		/// Fixed display name, independent of the class name.
		/// </summary>
		public override string LongName
		{
			get
			{
				//Do not translate this.
				return "Bands";
			}
		}
		
		/// <summary>
		/// The description is empty.
		/// </summary>
		public override string Description
		{
			get
			{
				//Do not translate this.
				return "";
			}
		}
	}
}
