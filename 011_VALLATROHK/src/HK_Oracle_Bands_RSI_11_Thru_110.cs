/*
 * Plots ten RSI readings of the close, at periods 11 through 110 in steps of 11, as a stack of
 * horizontal lanes on a 0–110 scale. Each lane is filled with one brush when its RSI is at or
 * above 50 and another brush when below. A summed score of all ten readings and its 3-bar average
 * are drawn on the same scale. Run builds every series as a FormulaData expression in order and
 * returns the drawable ones in a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Collections.Generic;
using System.Drawing;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_RSI_11_Thru_110 : FormulaBase {


    public override string LongName { get { return "Bands"; } }

	public override string Description { get { return ""; } }

    /// <summary>
    /// Every series here is built from CLOSE, so DataProvider must be assigned before the first RSI
    /// call. Later series only combine earlier ones, so the order of the blocks below matters.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
// INITIALIZE TO START RUNNING //
DataProvider = DP;
// Each period is 11 times the digit in its variable name minus the zero. For example, PlotRSI5
// uses 11, PlotRSI25 uses 55 and PlotRSI50 uses 110.
var PlotRSI5 = RSI(CLOSE, 11); PlotRSI5.Name = "PlotRSI5";
var PlotRSI10 = RSI(CLOSE, 22); PlotRSI10.Name = "PlotRSI10";
var PlotRSI15 = RSI(CLOSE, 33); PlotRSI15.Name = "PlotRSI15";
var PlotRSI20 = RSI(CLOSE, 44); PlotRSI20.Name = "PlotRSI20";
var PlotRSI25 = RSI(CLOSE, 55); PlotRSI25.Name = "PlotRSI25";
var PlotRSI30 = RSI(CLOSE, 66); PlotRSI30.Name = "PlotRSI30";
var PlotRSI35 = RSI(CLOSE, 77); PlotRSI35.Name = "PlotRSI35";
var PlotRSI40 = RSI(CLOSE, 88); PlotRSI40.Name = "PlotRSI40";
var PlotRSI45 = RSI(CLOSE, 99); PlotRSI45.Name = "PlotRSI45";
var PlotRSI50 = RSI(CLOSE, 110); PlotRSI50.Name = "PlotRSI50";
// width, lowest and highest are constant series. They fix the vertical grid of eleven equal slices
// between 0 and 110.
var width = (FormulaData)11; width.Name = "width";
var lowest = (FormulaData)0; lowest.Name = "lowest";
var highest = (FormulaData)110; highest.Name = "highest";
// BandWidth works out to (110 - 0) / 11 = 10 on every bar.
var BandWidth = ((highest-lowest)/width); BandWidth.Name = "BandWidth";
// Each band is the one above it less BandWidth. That gives band1 = 100, band2 = 90, and so on down
// to band10 = 10 and band11 = 0. Adjacent bands bound one 10-point lane. The band lines themselves
// are not returned, so they are never drawn on their own.
var band1 = (highest-BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
var band2 = (band1-BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
var band3 = (band2-BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
var band4 = (band3-BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
var band5 = (band4-BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
var band6 = (band5-BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
var band7 = (band6-BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
var band8 = (band7-BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
var band9 = (band8-BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
var band10 = (band9-BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
var band11 = (band10-BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
// Each flag is 1 when its RSI is at or above 50 and 0 otherwise, so an RSI of exactly 50 counts as
// 1. These flags drive both the lane fills and Total.
var A5 = IF((PlotRSI5 >= 50), 1, 0); A5.Name = "A5";
var A10 = IF((PlotRSI10 >= 50), 1, 0); A10.Name = "A10";
var A15 = IF((PlotRSI15 >= 50), 1, 0); A15.Name = "A15";
var A20 = IF((PlotRSI20 >= 50), 1, 0); A20.Name = "A20";
var A25 = IF((PlotRSI25 >= 50), 1, 0); A25.Name = "A25";
var A30 = IF((PlotRSI30 >= 50), 1, 0); A30.Name = "A30";
var A35 = IF((PlotRSI35 >= 50), 1, 0); A35.Name = "A35";
var A40 = IF((PlotRSI40 >= 50), 1, 0); A40.Name = "A40";
var A45 = IF((PlotRSI45 >= 50), 1, 0); A45.Name = "A45";
var A50 = IF((PlotRSI50 >= 50), 1, 0); A50.Name = "A50";
// Total counts the flags set on a bar and scales the count by 10, giving a value from 0 to 100.
// For example, six RSIs at or above 50 give 60. That fits the same 0–100 range as the lanes.
var Total = ((((((((((A5+A10)+A15)+A20)+A25)+A30)+A35)+A40)+A45)+A50)*10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// TotalA is a 3-bar moving average of Total. For example, Totals of 40, 60 and 80 give 60.
var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Lanes are assigned from the top down. The 110-period flag uses the 100–90 lane, and each shorter
// period sits one lane lower, down to the 11-period flag in the 10–0 lane. Within a lane, track1
// takes the upper band when the flag is 1 and the lower band when it is 0, and track2 takes the
// other. Either way, the pair always spans the same two bands.
var track1_AR50 = IF((A50 == 1), band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
var track2_AR50 = IF((A50 == 1), band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
// Each lane gets two fills between its tracks, with complementary conditions. On any bar exactly
// one of the pair applies: the first brush when the flag is 1, the second when it is 0. Changing a
// lane's band pair means editing both tracks and both fills together.
var Region1_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50); Region1_AR50.SetAttrs("Brush#70008000");
var Region2_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50); Region2_AR50.SetAttrs("Brush#70800000");
var track1_AR45 = IF((A45 == 1), band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
var track2_AR45 = IF((A45 == 1), band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
var Region1_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45); Region1_AR45.SetAttrs("Brush#70008000");
var Region2_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45); Region2_AR45.SetAttrs("Brush#70800000");
var track1_AR40 = IF((A40 == 1), band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
var track2_AR40 = IF((A40 == 1), band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
var Region1_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40); Region1_AR40.SetAttrs("Brush#70008000");
var Region2_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40); Region2_AR40.SetAttrs("Brush#70800000");
var track1_AR35 = IF((A35 == 1), band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
var track2_AR35 = IF((A35 == 1), band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
var Region1_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35); Region1_AR35.SetAttrs("Brush#70008000");
var Region2_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35); Region2_AR35.SetAttrs("Brush#70800000");
var track1_AR30 = IF((A30 == 1), band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
var track2_AR30 = IF((A30 == 1), band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
var Region1_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30); Region1_AR30.SetAttrs("Brush#70008000");
var Region2_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30); Region2_AR30.SetAttrs("Brush#70800000");
var track1_AR25 = IF((A25 == 1), band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
var track2_AR25 = IF((A25 == 1), band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
var Region1_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25); Region1_AR25.SetAttrs("Brush#70008000");
var Region2_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25); Region2_AR25.SetAttrs("Brush#70800000");
var track1_AR20 = IF((A20 == 1), band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
var track2_AR20 = IF((A20 == 1), band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
var Region1_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20); Region1_AR20.SetAttrs("Brush#70008000");
var Region2_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20); Region2_AR20.SetAttrs("Brush#70800000");
var track1_AR15 = IF((A15 == 1), band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
var track2_AR15 = IF((A15 == 1), band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
var Region1_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15); Region1_AR15.SetAttrs("Brush#70008000");
var Region2_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15); Region2_AR15.SetAttrs("Brush#70800000");
var track1_AR10 = IF((A10 == 1), band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
var track2_AR10 = IF((A10 == 1), band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
var Region1_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10); Region1_AR10.SetAttrs("Brush#70008000");
var Region2_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10); Region2_AR10.SetAttrs("Brush#70800000");
var track1_AR5 = IF((A5 == 1), band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
var track2_AR5 = IF((A5 == 1), band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
var Region1_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5); Region1_AR5.SetAttrs("Brush#70008000");
var Region2_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5); Region2_AR5.SetAttrs("Brush#70800000");
// Text display is switched off for all twenty track lines. They still feed the fills and are still
// returned, and this call is repeated once per track.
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
// The returned array holds Total, TotalA and then one block per lane, from the 110-period lane
// down to the 11-period lane. Each block contains track1, track2 and its two fills. The RSI
// series, flags and bands are left out of the array.
SETTEXTVISIBLE(track1_AR50,false);
SETTEXTVISIBLE(track2_AR50,false);
// Return List Of Custom Variables To Store The DataArrays //
return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,Region1_AR50,Region2_AR50,track1_AR45,track2_AR45,Region1_AR45,Region2_AR45,track1_AR40,track2_AR40,Region1_AR40,Region2_AR40,track1_AR35,track2_AR35,Region1_AR35,Region2_AR35,track1_AR30,track2_AR30,Region1_AR30,Region2_AR30,track1_AR25,track2_AR25,Region1_AR25,Region2_AR25,track1_AR20,track2_AR20,Region1_AR20,Region2_AR20,track1_AR15,track2_AR15,Region1_AR15,Region2_AR15,track1_AR10,track2_AR10,Region1_AR10,Region2_AR10,track1_AR5,track2_AR5,Region1_AR5,Region2_AR5},"");


    }
}

}
