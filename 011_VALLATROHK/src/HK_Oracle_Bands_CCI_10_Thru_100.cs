/*
 * Draws a stacked strip chart of ten CCI-style signals for one bar series, together with a summed
 * score. Run computes the typical price and tests, for each period from 10 to 100, whether its
 * distance from its moving average, scaled by 0.015 times the average deviation, is non-negative.
 * Each test becomes a 0/1 flag. The flags are summed and scaled into Total, a 0 to 100 score,
 * which is smoothed into TotalA. Each flag also sets the order of two tracks on adjacent bands,
 * and a pair of fills shades that strip one way when the flag is 1 and another way when it is 0.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
    [UserCategory("HK")]
public class HK_Oracle_Bands_CCI_10_Thru_100:FormulaBase{
public HK_Oracle_Bands_CCI_10_Thru_100(){ }
/// <summary>
/// Builds every series in one pass over the provider's data and returns them all as one package,
/// with no state kept between calls other than the provider stored on the base.
/// </summary>
public override FormulaPackage Run(IDataProvider DP){
// Stored before any series is built, so the price and indicator functions below work on the bars
// given in DP.
base.DataProvider = DP;
// The band grid divides 0 to 110 into 11 steps, so BandWidth is (110 - 0) / 11 = 10.
FormulaData width = 11;
width.Name = "width";
FormulaData lowest = 0;
lowest.Name = "lowest";
FormulaData highest = 110;
highest.Name = "highest";
FormulaData BandWidth = ((highest - lowest) / width);
BandWidth.Name = "BandWidth";
// Bands step down from 110: band1 = 100, band2 = 90, and so on to band11 = 0, which gives ten
// strips of height 10 between consecutive bands.
FormulaData band1 = (highest - BandWidth);
band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = (band1 - BandWidth);
band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = (band2 - BandWidth);
band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = (band3 - BandWidth);
band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = (band4 - BandWidth);
band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = (band5 - BandWidth);
band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = (band6 - BandWidth);
band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = (band7 - BandWidth);
band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = (band8 - BandWidth);
band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = (band9 - BandWidth);
band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = (band10 - BandWidth);
band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");
// Typical price per bar is the mean of high, low and close, and every flag below is computed from
// it.
FormulaData TYP = ((((HIGH + LOW) + CLOSE) / 3));
TYP.Name = "TYP";
// The flag is 1 when (TYP - MA(TYP, n)) / (0.015 * AVEDEV(TYP, n)) is zero or above, and 0
// otherwise. A5 uses n = 10, and each following flag adds 10, up to A50 with n = 100. Only the
// sign of the ratio is tested, so the positive 0.015 factor does not change the flag.
FormulaData A5 = IF((((TYP - MA(TYP, (10))) / ((0.015 * AVEDEV(TYP, 10)))) >= 0), 1, 0);
A5.Name = "A5";
FormulaData A10 = IF((((TYP - MA(TYP, (20))) / ((0.015 * AVEDEV(TYP, 20)))) >= 0), 1, 0);
A10.Name = "A10";
FormulaData A15 = IF((((TYP - MA(TYP, (30))) / ((0.015 * AVEDEV(TYP, 30)))) >= 0), 1, 0);
A15.Name = "A15";
FormulaData A20 = IF((((TYP - MA(TYP, (40))) / ((0.015 * AVEDEV(TYP, 40)))) >= 0), 1, 0);
A20.Name = "A20";
FormulaData A25 = IF((((TYP - MA(TYP, (50))) / ((0.015 * AVEDEV(TYP, 50)))) >= 0), 1, 0);
A25.Name = "A25";
FormulaData A30 = IF((((TYP - MA(TYP, (60))) / ((0.015 * AVEDEV(TYP, 60)))) >= 0), 1, 0);
A30.Name = "A30";
FormulaData A35 = IF((((TYP - MA(TYP, (70))) / ((0.015 * AVEDEV(TYP, 70)))) >= 0), 1, 0);
A35.Name = "A35";
FormulaData A40 = IF((((TYP - MA(TYP, (80))) / ((0.015 * AVEDEV(TYP, 80)))) >= 0), 1, 0);
A40.Name = "A40";
FormulaData A45 = IF((((TYP - MA(TYP, (90))) / ((0.015 * AVEDEV(TYP, 90)))) >= 0), 1, 0);
A45.Name = "A45";
FormulaData A50 = IF((((TYP - MA(TYP, (100))) / ((0.015 * AVEDEV(TYP, 100)))) >= 0), 1, 0);
A50.Name = "A50";
// Sum of the ten 0/1 flags times 10, so Total runs from 0 to 100 in steps of 10. For example,
// seven flags at 1 give 70, which lines up with the 0 to 100 band scale of the strips.
FormulaData Total = ((((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10)));
Total.Name = "Total";
Total.SetAttrs("width3,ColorBlack");
// Three-bar simple moving average of Total, which smooths the 10-point jumps.
FormulaData TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");
// Period 100 takes the top strip, between band1 (100) and band2 (90). Both tracks always hold
// these same two levels, and the flag only swaps them: with A50 = 1, track1 is 100 and track2 is
// 90, and with A50 = 0 it is the reverse.
FormulaData track1_AR50 = IF((A50 == 1), band1, band2);
track1_AR50.Name = "track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50 = IF((A50 == 1), band2, band1);
track2_AR50.Name = "track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");
// The two fills use opposite conditions on the same pair of tracks, so on each bar exactly one of
// them applies to the strip, and its brush is chosen by the flag's value.
FormulaData TOPFILL_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
TOPFILL_AR50.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
BTMFILL_AR50.SetAttrs("extendLR,Brush#70800000");
// The same pattern repeats one strip lower for each shorter period: A45 uses band2 and band3, A40
// uses band3 and band4, and so on.
FormulaData track1_AR45 = IF((A45 == 1), band2, band3);
track1_AR45.Name = "track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 = IF((A45 == 1), band3, band2);
track2_AR45.Name = "track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData TOPFILL_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
TOPFILL_AR45.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
BTMFILL_AR45.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR40 = IF((A40 == 1), band3, band4);
track1_AR40.Name = "track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 = IF((A40 == 1), band4, band3);
track2_AR40.Name = "track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData TOPFILL_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
TOPFILL_AR40.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
BTMFILL_AR40.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR35 = IF((A35 == 1), band4, band5);
track1_AR35.Name = "track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 = IF((A35 == 1), band5, band4);
track2_AR35.Name = "track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData TOPFILL_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
TOPFILL_AR35.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
BTMFILL_AR35.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR30 = IF((A30 == 1), band5, band6);
track1_AR30.Name = "track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 = IF((A30 == 1), band6, band5);
track2_AR30.Name = "track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData TOPFILL_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
TOPFILL_AR30.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
BTMFILL_AR30.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR25 = IF((A25 == 1), band6, band7);
track1_AR25.Name = "track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 = IF((A25 == 1), band7, band6);
track2_AR25.Name = "track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData TOPFILL_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
TOPFILL_AR25.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
BTMFILL_AR25.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR20 = IF((A20 == 1), band7, band8);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = IF((A20 == 1), band8, band7);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData TOPFILL_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
TOPFILL_AR20.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
BTMFILL_AR20.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR15 = IF((A15 == 1), band8, band9);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF((A15 == 1), band9, band8);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData TOPFILL_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
TOPFILL_AR15.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
BTMFILL_AR15.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR10 = IF((A10 == 1), band9, band10);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF((A10 == 1), band10, band9);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData TOPFILL_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
TOPFILL_AR10.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
BTMFILL_AR10.SetAttrs("extendLR,Brush#70800000");
// Period 10 fills the bottom strip, between band10 (10) and band11 (0).
FormulaData track1_AR5 = IF((A5 == 1), band10, band11);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF((A5 == 1), band11, band10);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData TOPFILL_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
TOPFILL_AR5.SetAttrs("extendLR,Brush#70008000");
FormulaData BTMFILL_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
BTMFILL_AR5.SetAttrs("extendLR,Brush#70800000");
// Turns off the text display for all twenty track series; Total, TotalA and the fills are not
// changed here.
SETTEXTVISIBLE(track1_AR5, false);
SETTEXTVISIBLE(track2_AR5, false);
SETTEXTVISIBLE(track1_AR10, false);
SETTEXTVISIBLE(track2_AR10, false);
SETTEXTVISIBLE(track1_AR15, false);
SETTEXTVISIBLE(track2_AR15, false);
SETTEXTVISIBLE(track1_AR20, false);
SETTEXTVISIBLE(track2_AR20, false);
SETTEXTVISIBLE(track1_AR25, false);
SETTEXTVISIBLE(track2_AR25, false);
SETTEXTVISIBLE(track1_AR30, false);
SETTEXTVISIBLE(track2_AR30, false);
SETTEXTVISIBLE(track1_AR35, false);
SETTEXTVISIBLE(track2_AR35, false);
SETTEXTVISIBLE(track1_AR40, false);
SETTEXTVISIBLE(track2_AR40, false);
SETTEXTVISIBLE(track1_AR45, false);
SETTEXTVISIBLE(track2_AR45, false);
SETTEXTVISIBLE(track1_AR50, false);
SETTEXTVISIBLE(track2_AR50, false);
// Output order is Total and TotalA first, then four series per period from period 100 down to
// period 10, each group as track1, track2, top fill and bottom fill.
return new FormulaPackage(new FormulaData[] {Total,TotalA,track1_AR50,track2_AR50,TOPFILL_AR50,BTMFILL_AR50,track1_AR45,track2_AR45,TOPFILL_AR45,BTMFILL_AR45,track1_AR40,track2_AR40,TOPFILL_AR40,BTMFILL_AR40,track1_AR35,track2_AR35,TOPFILL_AR35,BTMFILL_AR35,track1_AR30,track2_AR30,TOPFILL_AR30,BTMFILL_AR30,track1_AR25,track2_AR25,TOPFILL_AR25,BTMFILL_AR25,track1_AR20,track2_AR20,TOPFILL_AR20,BTMFILL_AR20,track1_AR15,track2_AR15,TOPFILL_AR15,BTMFILL_AR15,track1_AR10,track2_AR10,TOPFILL_AR10,BTMFILL_AR10,track1_AR5,track2_AR5,TOPFILL_AR5,BTMFILL_AR5},"");
}
/// <summary>
/// Short display name for the formula; the description is left empty.
/// </summary>
public override string LongName { get{ return "Bands";} }
public override string Description { get{ return "";} }
}
}
