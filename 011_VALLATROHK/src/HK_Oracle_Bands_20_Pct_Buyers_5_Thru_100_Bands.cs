/*
 * Draws 21 stacked horizontal strips from price bars. Twenty strips each show whether a smoothed
 * buying-share measure over one lookback (5, 10, ... 100 bars) is above 50. A bottom strip shows
 * whether the count of such strips rose or fell since the previous bar. Run first points
 * DataProvider at the caller's container, then derives twenty 0/1 flags, sums them into Total, and
 * lays out fixed band levels. For each strip it pairs two track lines with two fill regions whose
 * conditions are opposites, then returns all of them in one package. DataProvider is the only
 * state set on the instance; everything else is a local series built inside Run.
 */
using JalveVel.Edge.Scripting; // The FormulaBase class is there

namespace VALLATRO.HK
{
	// You need to create a new Category name, or you can just put scripts under UserCategoryAttribute("Default")   		
	[JalveVel.Edge.UserCategoryAttribute("HK")]
 
	public class HK_Oracle_Bands_20_Pct_Buyers_5_Thru_100_Bands : FormulaBase
	{
		public HK_Oracle_Bands_20_Pct_Buyers_5_Thru_100_Bands()
			: base()
		{
		}


		/// <summary>
		/// Builds every series from the bar data of DP and returns 84 of them, 4 per strip for 21
		/// strips. Each later series depends on earlier locals, so the statements can't be
		/// reordered past their inputs. A1–A20 feed both Total and the strip fills, and Total feeds
		/// the bottom strip.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// don't change the following line - so the global DataProvider points to the calling 
			// Data Container
			this.DataProvider = DP;

// Per bar: ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100 gives a 0..100 buying share; e.g.
// O=10,H=12,L=9,C=11: (2+2)/3/2*100 = 66.7. It is then smoothed by an N-bar MA, then two 2-bar
// MAs, and A1 is 1 only while the result is strictly above 50, so exactly 50 counts as 0. A bar
// with HIGH==LOW counts as 50.
FormulaData A1 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),5),2),2)>50),1,0);A1.Name="A1";
// Identical to A1 except for the first MA period, which is 5 times the flag's index. So A2 uses 10
// bars and A20 uses 100, and higher-numbered flags react more slowly. Only the two trailing 2-bar
// MAs and the >50 test are shared by all twenty.
FormulaData A2 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),10),2),2)>50),1,0);A2.Name="A2";
FormulaData A3 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),15),2),2)>50),1,0);A3.Name="A3";
FormulaData A4 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),20),2),2)>50),1,0);A4.Name="A4";
FormulaData A5 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),25),2),2)>50),1,0);A5.Name="A5";
FormulaData A6 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),30),2),2)>50),1,0);A6.Name="A6";
FormulaData A7 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),35),2),2)>50),1,0);A7.Name="A7";
FormulaData A8 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),40),2),2)>50),1,0);A8.Name="A8";
FormulaData A9 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),45),2),2)>50),1,0);A9.Name="A9";
FormulaData A10 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),50),2),2)>50),1,0);A10.Name="A10";
FormulaData A11 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),55),2),2)>50),1,0);A11.Name="A11";
FormulaData A12 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),60),2),2)>50),1,0);A12.Name="A12";
FormulaData A13 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),65),2),2)>50),1,0);A13.Name="A13";
FormulaData A14 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),70),2),2)>50),1,0);A14.Name="A14";
FormulaData A15 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),75),2),2)>50),1,0);A15.Name="A15";
FormulaData A16 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),80),2),2)>50),1,0);A16.Name="A16";
FormulaData A17 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),85),2),2)>50),1,0);A17.Name="A17";
FormulaData A18 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),90),2),2)>50),1,0);A18.Name="A18";
FormulaData A19 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),95),2),2)>50),1,0);A19.Name="A19";
FormulaData A20 = IF((MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN + (CLOSE-LOW))/(HIGH-LOW)/2*100),100),2),2)>50),1,0);A20.Name="A20";

// Counts how many of the twenty lookbacks currently read above 50, so the value is a whole number
// from 0 to 20. For example, if A1–A13 are 1 and the rest 0, Total is 13. The bottom strip
// compares this value with the previous bar's.
FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
Total.Name = "Total";
// Attribute string passed straight to the charting engine; Total is styled here but plotted only
// through the fills that use it.
Total.SetAttrs("Width3,ColorBlack");

FormulaData TotalA = MA(Total,5);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");

// These three constants fix the vertical layout: BandWidth = (42 - 0) / 21 = 2 chart units per
// strip. Changing highest, lowest or width moves every band level below, because each band is
// derived from the one above.
FormulaData width = 21;	width.Name = "width";
FormulaData lowest = 0;	lowest.Name = "lowest";	
FormulaData highest = 42;	highest.Name = "highest";	
FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
// Band k works out to highest - k*BandWidth = 42 - 2k, giving band1 = 40, band2 = 38, ..., band21
// = 0 and band22 = -2. band22 sits one step below lowest and holds the bottom edge of the Total
// strip.
FormulaData band1 = highest-BandWidth; band1.Name="band1";
FormulaData band2 = band1-BandWidth; band2.Name="band2";
FormulaData band3 = band2-BandWidth; band3.Name="band3";
FormulaData band4 = band3-BandWidth; band4.Name="band4";
FormulaData band5 = band4-BandWidth; band5.Name="band5";
FormulaData band6 = band5-BandWidth; band6.Name="band6";
FormulaData band7 = band6-BandWidth; band7.Name="band7";
FormulaData band8 = band7-BandWidth; band8.Name="band8";
FormulaData band9 = band8-BandWidth; band9.Name="band9";
FormulaData band10 = band9-BandWidth; band10.Name="band10";
FormulaData band11 = band10-BandWidth; band11.Name="band11";
FormulaData band12 = band11-BandWidth; band12.Name="band12";
FormulaData band13 = band12-BandWidth; band13.Name="band13";
FormulaData band14 = band13-BandWidth; band14.Name="band14";
FormulaData band15 = band14-BandWidth; band15.Name="band15";
FormulaData band16 = band15-BandWidth; band16.Name="band16";
FormulaData band17 = band16-BandWidth; band17.Name="band17";
FormulaData band18 = band17-BandWidth; band18.Name="band18";
FormulaData band19 = band18-BandWidth; band19.Name="band19";
FormulaData band20 = band19-BandWidth; band20.Name="band20";
FormulaData band21 = band20-BandWidth; band21.Name="band21";
FormulaData band22 = band21-BandWidth; band22.Name="band22";

// The A20 strip occupies the topmost slot, between band1 (40) and band2 (38). When A20 is 1,
// track1 is the upper edge and track2 the lower; when 0 they swap. Either way the pair spans the
// same two levels, and only which line lies on top changes.
FormulaData track1_AR20 = IF(A20==1,band1,band2);
track1_AR20.Name="track1_AR20";
// Drawing attributes for the track line itself, separate from the fill brush below.
track1_AR20.SetAttrs("width2,ColorBlack");

FormulaData track2_AR20 = IF(A20==1,band2,band1);
track2_AR20.Name="track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");

// Two fills per strip with opposite conditions, A20==1 and A20==0. Since A20 only takes 0 or 1,
// each bar gets exactly one of the two brushes between the same pair of tracks. ExtendLR is passed
// through to the engine with the brush colour.
FormulaData AR20a = FILLRGN(A20==1,track1_AR20,track2_AR20);AR20a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR20b = FILLRGN(A20==0,track1_AR20,track2_AR20);AR20b.SetAttrs("ExtendLR,Brush#FFFF0000");

// Same pattern one slot down: flag An's strip lies between band(21-n) and band(22-n). A19
// therefore uses band2/band3 (38 to 36), and the longest lookback sits highest on the chart.
FormulaData track1_AR19 = IF(A19==1,band2,band3);
track1_AR19.Name="track1_AR19";
track1_AR19.SetAttrs("width2,ColorBlack");

FormulaData track2_AR19 = IF(A19==1,band3,band2);
track2_AR19.Name="track2_AR19";
track2_AR19.SetAttrs("width2,ColorBlack");

FormulaData AR19a = FILLRGN(A19==1,track1_AR19,track2_AR19);AR19a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR19b = FILLRGN(A19==0,track1_AR19,track2_AR19);AR19b.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR18 = IF(A18==1,band3,band4);
track1_AR18.Name="track1_AR18";
track1_AR18.SetAttrs("width2,ColorBlack");

FormulaData track2_AR18 = IF(A18==1,band4,band3);
track2_AR18.Name="track2_AR18";
track2_AR18.SetAttrs("width2,ColorBlack");

// The upper ten strips (A20 down to A11) all use this same pair of brushes. To recolour that
// group, every one of those ten pairs must be changed.
FormulaData AR18a = FILLRGN(A18==1,track1_AR18,track2_AR18);AR18a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR18b = FILLRGN(A18==0,track1_AR18,track2_AR18);AR18b.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR17 = IF(A17==1,band4,band5);
track1_AR17.Name="track1_AR17";
track1_AR17.SetAttrs("width2,ColorBlack");

FormulaData track2_AR17 = IF(A17==1,band5,band4);
track2_AR17.Name="track2_AR17";
track2_AR17.SetAttrs("width2,ColorBlack");

FormulaData AR17a = FILLRGN(A17==1,track1_AR17,track2_AR17);AR17a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR17b = FILLRGN(A17==0,track1_AR17,track2_AR17);AR17b.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR16 = IF(A16==1,band5,band6);
track1_AR16.Name="track1_AR16";
track1_AR16.SetAttrs("width2,ColorBlack");

FormulaData track2_AR16 = IF(A16==1,band6,band5);
track2_AR16.Name="track2_AR16";
track2_AR16.SetAttrs("width2,ColorBlack");

FormulaData AR16a = FILLRGN(A16==1,track1_AR16,track2_AR16);AR16a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR16b = FILLRGN(A16==0,track1_AR16,track2_AR16);AR16b.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR15 = IF(A15==1,band6,band7);
track1_AR15.Name="track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");

FormulaData track2_AR15 = IF(A15==1,band7,band6);
track2_AR15.Name="track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");

FormulaData AR15a = FILLRGN(A15==1,track1_AR15,track2_AR15);AR15a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR15b = FILLRGN(A15==0,track1_AR15,track2_AR15);AR15b.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR14 = IF(A14==1,band7,band8);
track1_AR14.Name="track1_AR14";
track1_AR14.SetAttrs("width2,ColorBlack");

FormulaData track2_AR14 = IF(A14==1,band8,band7);
track2_AR14.Name="track2_AR14";
track2_AR14.SetAttrs("width2,ColorBlack");

FormulaData AR14a = FILLRGN(A14==1,track1_AR14,track2_AR14);AR14a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR14b = FILLRGN(A14==0,track1_AR14,track2_AR14);AR14b.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR13 = IF(A13==1,band8,band9);
track1_AR13.Name="track1_AR13";
track1_AR13.SetAttrs("width2,ColorBlack");

FormulaData track2_AR13 = IF(A13==1,band9,band8);
track2_AR13.Name="track2_AR13";
track2_AR13.SetAttrs("width2,ColorBlack");

FormulaData AR13a = FILLRGN(A13==1,track1_AR13,track2_AR13);AR13a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR13b = FILLRGN(A13==0,track1_AR13,track2_AR13);AR13b.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR12 = IF(A12==1,band9,band10);
track1_AR12.Name="track1_AR12";
track1_AR12.SetAttrs("width2,ColorBlack");

FormulaData track2_AR12 = IF(A12==1,band10,band9);
track2_AR12.Name="track2_AR12";
track2_AR12.SetAttrs("width2,ColorBlack");

FormulaData AR12a = FILLRGN(A12==1,track1_AR12,track2_AR12);AR12a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR12b = FILLRGN(A12==0,track1_AR12,track2_AR12);AR12b.SetAttrs("ExtendLR,Brush#FFFF0000");

// A11 is the last strip of the upper group, between band10 (22) and band11 (20). Below this point
// the brush pair changes.
FormulaData track1_AR11 = IF(A11==1,band10,band11);
track1_AR11.Name="track1_AR11";
track1_AR11.SetAttrs("width2,ColorBlack");

FormulaData track2_AR11 = IF(A11==1,band11,band10);
track2_AR11.Name="track2_AR11";
track2_AR11.SetAttrs("width2,ColorBlack");

FormulaData AR11a = FILLRGN(A11==1,track1_AR11,track2_AR11);AR11a.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData AR11b = FILLRGN(A11==0,track1_AR11,track2_AR11);AR11b.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR10 = IF(A10==1,band11,band12);
track1_AR10.Name="track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");

FormulaData track2_AR10 = IF(A10==1,band12,band11);
track2_AR10.Name="track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");

// From A10 down to A1 a second brush pair is used. This sets the shorter lookbacks (50 bars and
// under) apart visually from the longer ones above.
FormulaData AR10a = FILLRGN(A10==1,track1_AR10,track2_AR10);AR10a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR10b = FILLRGN(A10==0,track1_AR10,track2_AR10);AR10b.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR9 = IF(A9==1,band12,band13);
track1_AR9.Name="track1_AR9";
track1_AR9.SetAttrs("width2,ColorBlack");

FormulaData track2_AR9 = IF(A9==1,band13,band12);
track2_AR9.Name="track2_AR9";
track2_AR9.SetAttrs("width2,ColorBlack");

FormulaData AR9a = FILLRGN(A9==1,track1_AR9,track2_AR9);AR9a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR9b = FILLRGN(A9==0,track1_AR9,track2_AR9);AR9b.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR8 = IF(A8==1,band13,band14);
track1_AR8.Name="track1_AR8";
track1_AR8.SetAttrs("width2,ColorBlack");

FormulaData track2_AR8 = IF(A8==1,band14,band13);
track2_AR8.Name="track2_AR8";
track2_AR8.SetAttrs("width2,ColorBlack");

FormulaData AR8a = FILLRGN(A8==1,track1_AR8,track2_AR8);AR8a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR8b = FILLRGN(A8==0,track1_AR8,track2_AR8);AR8b.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR7 = IF(A7==1,band14,band15);
track1_AR7.Name="track1_AR7";
track1_AR7.SetAttrs("width2,ColorBlack");

FormulaData track2_AR7 = IF(A7==1,band15,band14);
track2_AR7.Name="track2_AR7";
track2_AR7.SetAttrs("width2,ColorBlack");

FormulaData AR7a = FILLRGN(A7==1,track1_AR7,track2_AR7);AR7a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR7b = FILLRGN(A7==0,track1_AR7,track2_AR7);AR7b.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR6 = IF(A6==1,band15,band16);
track1_AR6.Name="track1_AR6";
track1_AR6.SetAttrs("width2,ColorBlack");

FormulaData track2_AR6 = IF(A6==1,band16,band15);
track2_AR6.Name="track2_AR6";
track2_AR6.SetAttrs("width2,ColorBlack");

FormulaData AR6a = FILLRGN(A6==1,track1_AR6,track2_AR6);AR6a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR6b = FILLRGN(A6==0,track1_AR6,track2_AR6);AR6b.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR5 = IF(A5==1,band16,band17);
track1_AR5.Name="track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");

FormulaData track2_AR5 = IF(A5==1,band17,band16);
track2_AR5.Name="track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");

FormulaData AR5a = FILLRGN(A5==1,track1_AR5,track2_AR5);AR5a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR5b = FILLRGN(A5==0,track1_AR5,track2_AR5);AR5b.SetAttrs("ExtendLR,Brush#FFFF00FF");

// A4 strip: band17 (8) to band18 (6), built with the same 1-upper/0-lower track swap as every
// other flag strip.
FormulaData track1_AR4 = IF(A4==1,band17,band18);
track1_AR4.Name="track1_AR4";
track1_AR4.SetAttrs("width2,ColorBlack");

FormulaData track2_AR4 = IF(A4==1,band18,band17);
track2_AR4.Name="track2_AR4";
track2_AR4.SetAttrs("width2,ColorBlack");

FormulaData AR4a = FILLRGN(A4==1,track1_AR4,track2_AR4);AR4a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR4b = FILLRGN(A4==0,track1_AR4,track2_AR4);AR4b.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR3 = IF(A3==1,band18,band19);
track1_AR3.Name="track1_AR3";
track1_AR3.SetAttrs("width2,ColorBlack");

FormulaData track2_AR3 = IF(A3==1,band19,band18);
track2_AR3.Name="track2_AR3";
track2_AR3.SetAttrs("width2,ColorBlack");

FormulaData AR3a = FILLRGN(A3==1,track1_AR3,track2_AR3);AR3a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR3b = FILLRGN(A3==0,track1_AR3,track2_AR3);AR3b.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR2 = IF(A2==1,band19,band20);
track1_AR2.Name="track1_AR2";
track1_AR2.SetAttrs("width2,ColorBlack");

FormulaData track2_AR2 = IF(A2==1,band20,band19);
track2_AR2.Name="track2_AR2";
track2_AR2.SetAttrs("width2,ColorBlack");

FormulaData AR2a = FILLRGN(A2==1,track1_AR2,track2_AR2);AR2a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR2b = FILLRGN(A2==0,track1_AR2,track2_AR2);AR2b.SetAttrs("ExtendLR,Brush#FFFF00FF");

// A1, the 5-bar lookback, takes the lowest flag slot, band20 (2) to band21 (0), which rests on
// lowest.
FormulaData track1_AR1 = IF(A1==1,band20,band21);
track1_AR1.Name="track1_AR1";
track1_AR1.SetAttrs("width2,ColorBlack");

FormulaData track2_AR1 = IF(A1==1,band21,band20);
track2_AR1.Name="track2_AR1";
track2_AR1.SetAttrs("width2,ColorBlack");

FormulaData AR1a = FILLRGN(A1==1,track1_AR1,track2_AR1);AR1a.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData AR1b = FILLRGN(A1==0,track1_AR1,track2_AR1);AR1b.SetAttrs("ExtendLR,Brush#FFFF00FF");

// The bottom strip, band21 (0) to band22 (-2), is driven by Total rather than a single flag. It is
// "up" when Total is at least its value one bar earlier, so an unchanged count (e.g. 12 then 12)
// counts as up, and only a drop (12 then 11) counts as down.
FormulaData track1_AR0 = IF(Total>=REF(Total,1),band21,band22);
track1_AR0.Name="track1_AR0";
track1_AR0.SetAttrs("width2,ColorBlack");

FormulaData track2_AR0 = IF(Total>=REF(Total,1),band22,band21);
track2_AR0.Name="track2_AR0";
track2_AR0.SetAttrs("width2,ColorBlack");

// These conditions are Total>=REF(Total,1) and Total<REF(Total,1), which exclude each other, so on
// any bar where both sides have values exactly one fill applies. This strip has its own third
// brush pair.
FormulaData AR0a = FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);AR0a.SetAttrs("ExtendLR,Brush#FF00FF00");
FormulaData AR0b = FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);AR0b.SetAttrs("ExtendLR,Brush#FF800000");


// Hides the text for every track line, two per strip across all 21 strips, 42 calls in all; the
// fills are not touched. A new strip needs its two tracks added here too, or its text will show.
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


// Series are packed four per strip (track1, track2, the fill for flag 1 or "up", the fill for flag
// 0 or "down"), from the top strip AR20 down to AR0. A series built above but left out of this
// array is not part of the result. The second argument is passed as an empty string.
return new FormulaPackage( new FormulaData[] {track1_AR20,track2_AR20,AR20a,AR20b,track1_AR19,track2_AR19,AR19a,AR19b,track1_AR18,track2_AR18,AR18a,AR18b,track1_AR17,track2_AR17,AR17a,AR17b,track1_AR16,track2_AR16,AR16a,AR16b,track1_AR15,track2_AR15,AR15a,AR15b,track1_AR14,track2_AR14,AR14a,AR14b,track1_AR13,track2_AR13,AR13a,AR13b,track1_AR12,track2_AR12,AR12a,AR12b,track1_AR11,track2_AR11,AR11a,AR11b,track1_AR10,track2_AR10,AR10a,AR10b,track1_AR9,track2_AR9,AR9a,AR9b,track1_AR8,track2_AR8,AR8a,AR8b,track1_AR7,track2_AR7,AR7a,AR7b,track1_AR6,track2_AR6,AR6a,AR6b,track1_AR5,track2_AR5,AR5a,AR5b,track1_AR4,track2_AR4,AR4a,AR4b,track1_AR3,track2_AR3,AR3a,AR3b,track1_AR2,track2_AR2,AR2a,AR2b,track1_AR1,track2_AR1,AR1a,AR1b,track1_AR0,track2_AR0,AR0a,AR0b}
			, "");

		}

		/// <summary>
		/// Display name the host shows for this formula; it is independent of the class name.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		/// <summary>
		/// No description text is supplied; the getter returns an empty string.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
