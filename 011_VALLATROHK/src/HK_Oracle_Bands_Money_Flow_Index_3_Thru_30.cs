/*
 * Computes a money-flow oscillator for ten lookback lengths, 3 to 30 bars in steps of 3, from
 * high, low, close and volume. Each result becomes a 0/1 flag that says whether the value is at
 * least 50. Run builds every series in one pass, each from earlier ones, so the statement order is
 * the dependency order. The flags are summed into a 0 to 100 score with a 3-bar average. Each flag
 * also drives a horizontal strip on the chart, filled with one of two brushes depending on its
 * state, and Run returns the score lines, strip outlines and fills as one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_Money_Flow_Index_3_Thru_30 : FormulaBase{

public HK_Oracle_Bands_Money_Flow_Index_3_Thru_30()
{
}

public override FormulaPackage Run(IDataProvider DP)
{
// DataProvider is assigned first because HIGH, LOW, CLOSE and V, read on the next line, come from
// it.
DataProvider = DP;
FormulaData TP = (HIGH + LOW + CLOSE) / 3;
TP.Name = "TP";
// REF shifts TP back one bar, so each bar's typical price is compared with the previous bar's.
FormulaData LTP = REF(TP,1);
LTP.Name = "LTP";
FormulaData MF = TP * V;
MF.Name = "MF";
// PMF and NMF split each bar's money flow by direction, and every bar lands in exactly one of the
// two. An unchanged typical price counts as negative, because NMF uses <=.
FormulaData PMF = IF(TP>LTP,MF,0);
PMF.Name = "PMF";
FormulaData NMF = IF(TP<=LTP,MF,0);
NMF.Name = "NMF";
// Both averages use the same window length, so their ratio equals the ratio of the positive and
// negative sums over that window. A window with no falling or flat bar gives a zero denominator.
// The window passed here is 3, and it rises by 3 per step up to 30 whatever the suffix on the
// name.
FormulaData MR5 = MA(PMF,3)/MA(NMF,3);
MR5.Name = "MR5";
// Maps the ratio onto 0 to 100: MR = 1 gives 100 - 100/2 = 50, MR = 3 gives 75, and MR = 1/3 gives
// 25.
FormulaData MFI5 = 100 - (100/(1 + MR5));
MFI5.Name = "MFI5";
FormulaData MR10 = MA(PMF,6)/MA(NMF,6);
MR10.Name = "MR10";
FormulaData MFI10 = 100 - (100/(1 + MR10));
MFI10.Name = "MFI10";
FormulaData MR15 = MA(PMF,9)/MA(NMF,9);
MR15.Name = "MR15";
FormulaData MFI15 = 100 - (100/(1 + MR15));
MFI15.Name = "MFI15";
FormulaData MR20 = MA(PMF,12)/MA(NMF,12);
MR20.Name = "MR20";
FormulaData MFI20 = 100 - (100/(1 + MR20));
MFI20.Name = "MFI20";
FormulaData MR25 = MA(PMF,15)/MA(NMF,15);
MR25.Name = "MR25";
FormulaData MFI25 = 100 - (100/(1 + MR25));
MFI25.Name = "MFI25";
FormulaData MR30 = MA(PMF,18)/MA(NMF,18);
MR30.Name = "MR30";
FormulaData MFI30 = 100 - (100/(1 + MR30));
MFI30.Name = "MFI30";
FormulaData MR35 = MA(PMF,21)/MA(NMF,21);
MR35.Name = "MR35";
FormulaData MFI35 = 100 - (100/(1 + MR35));
MFI35.Name = "MFI35";
FormulaData MR40 = MA(PMF,24)/MA(NMF,24);
MR40.Name = "MR40";
FormulaData MFI40 = 100 - (100/(1 + MR40));
MFI40.Name = "MFI40";
FormulaData MR45 = MA(PMF,27)/MA(NMF,27);
MR45.Name = "MR45";
FormulaData MFI45 = 100 - (100/(1 + MR45));
MFI45.Name = "MFI45";
FormulaData MR50 = MA(PMF,30)/MA(NMF,30);
MR50.Name = "MR50";
FormulaData MFI50 = 100 - (100/(1 + MR50));
MFI50.Name = "MFI50";
// MFI is at least 50 exactly when MR is at least 1, so each flag is 1 when the window's positive
// money flow is at least its negative money flow.
FormulaData A5 = IF(MFI5>=50,1,0);
A5.Name = "A5";
FormulaData A10 = IF(MFI10>=50,1,0);
A10.Name = "A10";
FormulaData A15 = IF(MFI15>=50,1,0);
A15.Name = "A15";
FormulaData A20 = IF(MFI20>=50,1,0);
A20.Name = "A20";
FormulaData A25 = IF(MFI25>=50,1,0);
A25.Name = "A25";
FormulaData A30 = IF(MFI30>=50,1,0);
A30.Name = "A30";
FormulaData A35 = IF(MFI35>=50,1,0);
A35.Name = "A35";
FormulaData A40 = IF(MFI40>=50,1,0);
A40.Name = "A40";
FormulaData A45 = IF(MFI45>=50,1,0);
A45.Name = "A45";
FormulaData A50 = IF(MFI50>=50,1,0);
A50.Name = "A50";
// Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; for example, seven flags set
// gives 70.
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
// A three-bar simple average of the score, styled in a second colour next to the black Total line.
FormulaData TotalA = MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
FormulaData width = 11;
width.Name = "width";
FormulaData lowest = 0;
lowest.Name = "lowest";
FormulaData highest = 110;
highest.Name = "highest";
// (110 - 0) / 11 = 10, so band1 through band11 come out at 100, 90, and so on down to 0, which
// leaves one 10-point strip per flag.
FormulaData BandWidth = (highest - lowest)/width;
BandWidth.Name = "BandWidth";
FormulaData band1 = highest - BandWidth;
band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1 - BandWidth;
band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2 - BandWidth;
band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3 - BandWidth;
band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 - BandWidth;
band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5 - BandWidth;
band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6 - BandWidth;
band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7 - BandWidth;
band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = band8 - BandWidth;
band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = band9 - BandWidth;
band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10 - BandWidth;
band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");
// Each flag owns the strip between two adjacent bands, with the longest window at the top (band1
// to band2) and the shortest at the bottom (band10 to band11). The two tracks always hold the same
// pair of bands and only swap which one comes first depending on the flag, so the strip's outline
// never moves while the fill calls see the tracks in a flag-dependent order.
FormulaData track1_AR50 = IF(A50 == 1,band1,band2);
track1_AR50.Name = "track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50 = IF(A50 == 1, band2,band1);
track2_AR50.Name = "track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");
// The two FILLRGN calls test complementary conditions on the same tracks. On any bar only one of
// them applies: the first brush when the flag is 1, the second when it is 0.
FormulaData A50_Up = FILLRGN(A50 == 1,track1_AR50,track2_AR50);
A50_Up.SetAttrs("Brush#70008000");
FormulaData A50_Down = FILLRGN(A50 == 0,track1_AR50,track2_AR50);
A50_Down.SetAttrs("Brush#70800000");
FormulaData track1_AR45 = IF(A45 == 1,band2,band3);
track1_AR45.Name = "track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 = IF(A45 == 1,band3,band2);
track2_AR45.Name = "track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData A45_Up = FILLRGN(A45 == 1,track1_AR45,track2_AR45);
A45_Up.SetAttrs("Brush#70008000");
FormulaData A45_Down = FILLRGN(A45 == 0,track1_AR45,track2_AR45);
A45_Down.SetAttrs("Brush#70800000");
FormulaData track1_AR40 = IF(A40 == 1,band3,band4);
track1_AR40.Name = "track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 = IF(A40 == 1,band4,band3);
track2_AR40.Name = "track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData A40_Up = FILLRGN(A40 == 1,track1_AR40,track2_AR40);
A40_Up.SetAttrs("Brush#70008000");
FormulaData A40_Down = FILLRGN(A40 == 0,track1_AR40,track2_AR40);
A40_Down.SetAttrs("Brush#70800000");
FormulaData track1_AR35 = IF(A35 == 1,band4,band5);
track1_AR35.Name = "track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 = IF(A35 == 1,band5,band4);
track2_AR35.Name = "track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData A35_Up = FILLRGN(A35 == 1,track1_AR35,track2_AR35);
A35_Up.SetAttrs("Brush#70008000");
FormulaData A35_Down = FILLRGN(A35 == 0,track1_AR35,track2_AR35);
A35_Down.SetAttrs("Brush#70800000");
FormulaData track1_AR30 = IF(A30 == 1,band5,band6);
track1_AR30.Name = "track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 = IF(A30 == 1,band6,band5);
track2_AR30.Name = "track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData A30_Up = FILLRGN(A30 == 1,track1_AR30,track2_AR30);
A30_Up.SetAttrs("Brush#70008000");
FormulaData A30_Down = FILLRGN(A30 == 0,track1_AR30,track2_AR30);
A30_Down.SetAttrs("Brush#70800000");
FormulaData track1_AR25 = IF(A25 == 1,band6,band7);
track1_AR25.Name = "track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 = IF(A25 == 1,band7,band6);
track2_AR25.Name = "track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData A25_Up = FILLRGN(A25 == 1,track1_AR25,track2_AR25);
A25_Up.SetAttrs("Brush#70008000");
FormulaData A25_Down = FILLRGN(A25 == 0,track1_AR25,track2_AR25);
A25_Down.SetAttrs("Brush#70800000");
FormulaData track1_AR20 = IF(A20 == 1,band7,band8);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = IF(A20 == 1,band8,band7);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData A20_Up = FILLRGN(A20 == 1,track1_AR20,track2_AR20);
A20_Up.SetAttrs("Brush#70008000");
FormulaData A20_Down = FILLRGN(A20 == 0,track1_AR20,track2_AR20);
A20_Down.SetAttrs("Brush#70800000");
FormulaData track1_AR15 = IF(A15 == 1,band8,band9);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF(A15 == 1,band9,band8);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData A15_Up = FILLRGN(A15 == 1,track1_AR15,track2_AR15);
A15_Up.SetAttrs("Brush#70008000");
FormulaData A15_Down = FILLRGN(A15 == 0,track1_AR15,track2_AR15);
A15_Down.SetAttrs("Brush#70800000");
FormulaData track1_AR10 = IF(A10 == 1,band9,band10);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF(A10 == 1,band10,band9);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData A10_Up = FILLRGN(A10 == 1,track1_AR10,track2_AR10);
A10_Up.SetAttrs("Brush#70008000");
FormulaData A10_Down = FILLRGN(A10 == 0,track1_AR10,track2_AR10);
A10_Down.SetAttrs("Brush#70800000");
// The bottom strip, between 10 and 0, belongs to the shortest window, the 3-bar one.
FormulaData track1_AR5 = IF(A5 == 1,band10,band11);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF(A5 == 1, band11,band10);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData A5_Up = FILLRGN(A5 == 1,track1_AR5,track2_AR5);
A5_Up.SetAttrs("Brush#70008000");
FormulaData A5_Down = FILLRGN(A5 == 0,track1_AR5,track2_AR5);
A5_Down.SetAttrs("Brush#70800000");
// Turns off the value text for all twenty track lines, whose values are only band levels between 0
// and 100.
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
// The package lists the score and its average first, then four entries per flag from the top strip
// to the bottom strip. The band, BandWidth, MFI and ratio series are computed along the way but
// are not in the package.
return new FormulaPackage(new FormulaData[]
{Total,TotalA,
track1_AR50,track2_AR50,A50_Up,A50_Down,
track1_AR45,track2_AR45,A45_Up,A45_Down,
track1_AR40,track2_AR40,A40_Up,A40_Down,
track1_AR35,track2_AR35,A35_Up,A35_Down,
track1_AR30,track2_AR30,A30_Up,A30_Down,
track1_AR25,track2_AR25,A25_Up,A25_Down,
track1_AR20,track2_AR20,A20_Up,A20_Down,
track1_AR15,track2_AR15,A15_Up,A15_Down,
track1_AR10,track2_AR10,A10_Up,A10_Down,
track1_AR5,track2_AR5,A5_Up,A5_Down },"");}

public override string LongName { get { return "Bands";}}
public override string Description { get { return "";}}}}
