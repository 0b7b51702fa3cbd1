/*
 * Builds a chart indicator that measures volatility change over ten periods, from 12 to 120 bars
 * in steps of 12. For each period it takes the exponential average of the high-low range and its
 * percent change against the same average that many bars earlier, then reduces that change to a 1
 * or 0 flag. The ten flags are summed into a 0 to 100 score with a 3-bar average, and each flag is
 * also drawn as a filled strip between two fixed horizontal levels. The strips are stacked with
 * the longest period at the top.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{  
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_12_Thru_120 : FormulaBase
	{
public HK_Oracle_Bands_Chaikin_Volatility_12_Thru_120() 
{ 
}
/// <summary>
/// Everything is computed as whole series at once from the provider's bars. The returned package's
/// order fixes the plotting order: the score and its average first, then four series per period
/// from 120 bars down to 12.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
// Must be set before HIGH and LOW are read below, because they draw on this provider.
this.DataProvider=DP; 
// The range smoothing and the change lookback use the same length in each pair. That length is 12
// for EC5 and CV5 and rises by 12 per pair up to 120 for EC50 and CV50.
FormulaData  EC5 = EMA(this.HIGH-this.LOW,12);EC5.Name="EC5";
FormulaData  CV5 = (EC5-REF(EC5,12))/REF(EC5,12)*100;CV5.Name="CV5";
FormulaData  EC10 = EMA(this.HIGH-this.LOW,24);EC10.Name="EC10";
FormulaData  CV10 = (EC10-REF(EC10,24))/REF(EC10,24)*100;CV10.Name="CV10";
FormulaData  EC15 = EMA(this.HIGH-this.LOW,36);EC15.Name="EC15";
FormulaData  CV15 = (EC15-REF(EC15,36))/REF(EC15,36)*100;CV15.Name="CV15";
FormulaData  EC20 = EMA(this.HIGH-this.LOW,48);EC20.Name="EC20";
FormulaData  CV20 = (EC20-REF(EC20,48))/REF(EC20,48)*100;CV20.Name="CV20";
FormulaData  EC25 = EMA(this.HIGH-this.LOW,60);EC25.Name="EC25";
FormulaData  CV25 = (EC25-REF(EC25,60))/REF(EC25,60)*100;CV25.Name="CV25";
FormulaData  EC30 = EMA(this.HIGH-this.LOW,72);EC30.Name="EC30";
FormulaData  CV30 = (EC30-REF(EC30,72))/REF(EC30,72)*100;CV30.Name="CV30";
FormulaData  EC35 = EMA(this.HIGH-this.LOW,84);EC35.Name="EC35";
FormulaData  CV35 = (EC35-REF(EC35,84))/REF(EC35,84)*100;CV35.Name="CV35";
FormulaData  EC40 = EMA(this.HIGH-this.LOW,96);EC40.Name="EC40";
FormulaData  CV40 = (EC40-REF(EC40,96))/REF(EC40,96)*100;CV40.Name="CV40";
FormulaData  EC45 = EMA(this.HIGH-this.LOW,108);EC45.Name="EC45";
FormulaData  CV45 = (EC45-REF(EC45,108))/REF(EC45,108)*100;CV45.Name="CV45";
FormulaData  EC50 = EMA(this.HIGH-this.LOW,120);EC50.Name="EC50";
FormulaData  CV50 = (EC50-REF(EC50,120))/REF(EC50,120)*100;CV50.Name="CV50";
// Each flag is 1 when its volatility change is zero or positive and 0 when it is negative. So CV5
// = 20 gives A5 = 1, and an unchanged range also counts as 1.
FormulaData  A5 = IF(CV5>=0,1,0);A5.Name="A5";
FormulaData  A10 = IF(CV10>=0,1,0);A10.Name="A10";
FormulaData  A15 = IF(CV15>=0,1,0);A15.Name="A15";
FormulaData  A20 = IF(CV20>=0,1,0);A20.Name="A20";
FormulaData  A25 = IF(CV25>=0,1,0);A25.Name="A25";
FormulaData  A30 = IF(CV30>=0,1,0);A30.Name="A30";
FormulaData  A35 = IF(CV35>=0,1,0);A35.Name="A35";
FormulaData  A40 = IF(CV40>=0,1,0);A40.Name="A40";
FormulaData  A45 = IF(CV45>=0,1,0);A45.Name="A45";
FormulaData  A50 = IF(CV50>=0,1,0);A50.Name="A50";
// These three constants give eleven equal steps from 110 down to 0. They only set the levels that
// bound the strips; no price data enters them.
FormulaData  width = 11;width.Name="width";
FormulaData  lowest = 0;lowest.Name="lowest";
FormulaData  highest = 110;highest.Name="highest";
// (110 - 0) / 11 = 10, so band1 through band11 are 100, 90, ..., 10, 0.
FormulaData  BandWidth = (highest - lowest)/width;BandWidth.Name="BandWidth";
// The band series are used only as strip edges. They are not in the returned package.
FormulaData  band1 = highest-BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
FormulaData  band2 = band1-BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
FormulaData  band3 = band2-BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
FormulaData  band4 = band3-BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
FormulaData  band5 = band4-BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
FormulaData  band6 = band5-BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
FormulaData  band7 = band6-BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
FormulaData  band8 = band7-BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
FormulaData  band9 = band8-BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
FormulaData  band10 = band9-BandWidth;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
FormulaData  band11 = band10-BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
// Counts the flags that are 1 and scales by 10, so the score is 0 to 100 in steps of 10. For
// example, 7 of 10 flags set gives 70.
FormulaData  Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name="Total";Total.SetAttrs("width3,ColorBlack");
// Simple 3-bar average of the score. For example, scores of 70, 80 and 60 give 70.
FormulaData  TotalA = MA(Total,3);TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
// The two tracks for a period take the same two levels, 100 and 90 here, but swap order with the
// flag. When A50 is 1, track1 is the upper edge; when A50 is 0, track1 is the lower edge. The
// pattern repeats one step lower for each shorter period, down to A5 between 10 and 0.
FormulaData  track1_AR50 = IF(A50==1,band1,band2);track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR50 = IF(A50==1,band2,band1);track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
// Paired fills over the same strip: AR uses one brush where the flag is 1, and BR uses another
// where it is 0. On each bar exactly one of them applies, so the strip shows the flag's state bar
// by bar.
FormulaData  AR50 = FILLRGN(A50==1,track1_AR50,track2_AR50);AR50.SetAttrs("extendLR,Brush#70008000");
FormulaData  BR50 = FILLRGN(A50==0,track1_AR50,track2_AR50);BR50.SetAttrs("extendLR,Brush#70800000");
FormulaData  track1_AR45 = IF(A45==1,band2,band3);track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR45 = IF(A45==1,band3,band2);track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData  AR45 = FILLRGN(A45==1,track1_AR45,track2_AR45);AR45.SetAttrs("extendLR,Brush#70008000");
FormulaData  BR45 = FILLRGN(A45==0,track1_AR45,track2_AR45);BR45.SetAttrs("extendLR,Brush#70800000");
FormulaData  track1_AR40 = IF(A40==1,band3,band4);track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR40 = IF(A40==1,band4,band3);track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData  AR40 = FILLRGN(A40==1,track1_AR40,track2_AR40);AR40.SetAttrs("extendLR,Brush#70008000");
FormulaData  BR40 = FILLRGN(A40==0,track1_AR40,track2_AR40);BR40.SetAttrs("extendLR,Brush#70800000");
FormulaData  track1_AR35 = IF(A35==1,band4,band5);track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR35 = IF(A35==1,band5,band4);track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData  AR35 = FILLRGN(A35==1,track1_AR35,track2_AR35);AR35.SetAttrs("extendLR,Brush#70008000");
FormulaData  BR35 = FILLRGN(A35==0,track1_AR35,track2_AR35);BR35.SetAttrs("extendLR,Brush#70800000");
FormulaData  track1_AR30 = IF(A30==1,band5,band6);track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR30 = IF(A30==1,band6,band5);track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData  AR30 = FILLRGN(A30==1,track1_AR30,track2_AR30);AR30.SetAttrs("extendLR,Brush#70008000");
FormulaData  BR30 = FILLRGN(A30==0,track1_AR30,track2_AR30);BR30.SetAttrs("extendLR,Brush#70800000");
FormulaData  track1_AR25 = IF(A25==1,band6,band7);track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR25 = IF(A25==1,band7,band6);track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData  AR25 = FILLRGN(A25==1,track1_AR25,track2_AR25);AR25.SetAttrs("extendLR,Brush#70008000");
FormulaData  BR25 = FILLRGN(A25==0,track1_AR25,track2_AR25);BR25.SetAttrs("extendLR,Brush#70800000");
FormulaData  track1_AR20 = IF(A20==1,band7,band8);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR20 = IF(A20==1,band8,band7);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData  AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);AR20.SetAttrs("extendLR,Brush#70008000");
FormulaData  BR20 = FILLRGN(A20==0,track1_AR20,track2_AR20);BR20.SetAttrs("extendLR,Brush#70800000");
FormulaData  track1_AR15 = IF(A15==1,band8,band9);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR15 = IF(A15==1,band9,band8);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData  AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);AR15.SetAttrs("extendLR,Brush#70008000");
FormulaData  BR15 = FILLRGN(A15==0,track1_AR15,track2_AR15);BR15.SetAttrs("extendLR,Brush#70800000");
FormulaData  track1_AR10 = IF(A10==1,band9,band10);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR10 = IF(A10==1,band10,band9);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData  AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);AR10.SetAttrs("extendLR,Brush#70008000");
FormulaData  BR10 = FILLRGN(A10==0,track1_AR10,track2_AR10);BR10.SetAttrs("extendLR,Brush#70800000");
FormulaData  track1_AR5 = IF(A5==1,band10,band11);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData  track2_AR5 = IF(A5==1,band11,band10);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData  AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);AR5.SetAttrs("extendLR,Brush#70008000");
// The calls that follow turn off text display for all twenty track series. Only the filled strips
// and the two score lines carry labels.
FormulaData  BR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);BR5.SetAttrs("extendLR,Brush#70800000");SETTEXTVISIBLE(track1_AR5,false);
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
// Band lines, raw averages, percent changes and flags are computed but left out of the package.
// Only series listed here reach the chart.
SETTEXTVISIBLE(track2_AR50,false);return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,AR50,BR50,track1_AR45,track2_AR45,AR45,BR45,track1_AR40,track2_AR40,AR40,BR40,track1_AR35,track2_AR35,AR35,BR35,track1_AR30,track2_AR30,AR30,BR30,track1_AR25,track2_AR25,AR25,BR25,track1_AR20,track2_AR20,AR20,BR20,track1_AR15,track2_AR15,AR15,BR15,track1_AR10,track2_AR10,AR10,BR10,track1_AR5,track2_AR5,AR5,BR5},"");
}
#region Description
/*
{LongName:"Bands"}
*/
#endregion
public override string LongName { 

// Short name shown for the indicator.
get { return "Bands"; } 

}
public override string Description { 

// No description text is supplied.
get { return "";  } 
}

 }
}
