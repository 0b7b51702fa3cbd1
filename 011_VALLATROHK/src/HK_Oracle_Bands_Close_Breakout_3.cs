/*
 * Builds a chart formula that tests ten volatility breakout conditions over growing lookbacks and
 * turns them into plotted series. Each condition compares the close with the recent extreme low or
 * high, offset by twice the 10-bar ATR. The upside results are added into a 0–100 score line with
 * a 3-bar average. They also drive ten shaded horizontal strips, stacked on a fixed grid of eleven
 * levels. All work happens in Run, which returns the score lines, strip edges and fills as one
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_Oracle_Bands_Close_Breakout_3 : FormulaBase
   {
       public HK_Oracle_Bands_Close_Breakout_3()
       {
       }

       public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
       {
           // The provider is stored on the instance before any series expression below is
           // evaluated.
           this.DataProvider = DP;

// The upside test is true when the close is more than two ATRs above the lowest low of the last 3
// bars. For example, with a lowest low of 50 and an ATR of 2, the threshold is 54, so a close of
// 55 passes.
FormulaData A5=C>(LLV(L,3.000000)+2.000000*ATR(10.000000));
A5.Name ="A5";
// This is the mirror test against the highest high minus two ATRs. It is independent of the upside
// test, so with a high of 60 and the same ATR (threshold 56), a close of 55 makes both tests true
// on one bar.
FormulaData B5=C<(HHV(H,3.000000)-2.000000*ATR(10.000000));
B5.Name ="B5";
FormulaData AB5=IF(BARSSINCE(A5)<BARSSINCE(B5),1.000000,0.000000);
AB5.Name ="AB5";
AB5.SetAttrs("Colorstick");
// The next nine groups repeat the same pattern with the lookback growing by 3 each step: 6, 9, 12
// and so on up to 30. The ATR length of 10 and the multiplier of 2 stay the same throughout.
FormulaData A10=C>(LLV(L,6.000000)+2.000000*ATR(10.000000));
A10.Name ="A10";
FormulaData B10=C<(HHV(H,6.000000)-2.000000*ATR(10.000000));
B10.Name ="B10";
FormulaData AB10=IF(BARSSINCE(A10)<BARSSINCE(B10),1.000000,0.000000);
AB10.Name ="AB10";
AB10.SetAttrs("Colorstick");
FormulaData A15=C>(LLV(L,9.000000)+2.000000*ATR(10.000000));
A15.Name ="A15";
FormulaData B15=C<(HHV(H,9.000000)-2.000000*ATR(10.000000));
B15.Name ="B15";
FormulaData AB15=IF(BARSSINCE(A15)<BARSSINCE(B15),1.000000,0.000000);
AB15.Name ="AB15";
AB15.SetAttrs("Colorstick");
FormulaData A20=C>(LLV(L,12.000000)+2.000000*ATR(10.000000));
A20.Name ="A20";
FormulaData B20=C<(HHV(H,12.000000)-2.000000*ATR(10.000000));
B20.Name ="B20";
FormulaData AB20=IF(BARSSINCE(A20)<BARSSINCE(B20),1.000000,0.000000);
AB20.Name ="AB20";
AB20.SetAttrs("Colorstick");
FormulaData A25=C>(LLV(L,15.000000)+2.000000*ATR(10.000000));
A25.Name ="A25";
FormulaData B25=C<(HHV(H,15.000000)-2.000000*ATR(10.000000));
B25.Name ="B25";
FormulaData AB25=IF(BARSSINCE(A25)<BARSSINCE(B25),1.000000,0.000000);
AB25.Name ="AB25";
AB25.SetAttrs("Colorstick");
FormulaData A30=C>(LLV(L,18.000000)+2.000000*ATR(10.000000));
A30.Name ="A30";
FormulaData B30=C<(HHV(H,18.000000)-2.000000*ATR(10.000000));
B30.Name ="B30";
FormulaData AB30=IF(BARSSINCE(A30)<BARSSINCE(B30),1.000000,0.000000);
AB30.Name ="AB30";
AB30.SetAttrs("Colorstick");
FormulaData A35=C>(LLV(L,21.000000)+2.000000*ATR(10.000000));
A35.Name ="A35";
FormulaData B35=C<(HHV(H,21.000000)-2.000000*ATR(10.000000));
B35.Name ="B35";
FormulaData AB35=IF(BARSSINCE(A35)<BARSSINCE(B35),1.000000,0.000000);
AB35.Name ="AB35";
AB35.SetAttrs("Colorstick");
FormulaData A40=C>(LLV(L,24.000000)+2.000000*ATR(10.000000));
A40.Name ="A40";
FormulaData B40=C<(HHV(H,24.000000)-2.000000*ATR(10.000000));
B40.Name ="B40";
FormulaData AB40=IF(BARSSINCE(A40)<BARSSINCE(B40),1.000000,0.000000);
AB40.Name ="AB40";
AB40.SetAttrs("Colorstick");
FormulaData A45=C>(LLV(L,27.000000)+2.000000*ATR(10.000000));
A45.Name ="A45";
FormulaData B45=C<(HHV(H,27.000000)-2.000000*ATR(10.000000));
B45.Name ="B45";
FormulaData AB45=IF(BARSSINCE(A45)<BARSSINCE(B45),1.000000,0.000000);
AB45.Name ="AB45";
AB45.SetAttrs("Colorstick");
FormulaData A50=C>(LLV(L,30.000000)+2.000000*ATR(10.000000));
A50.Name ="A50";
FormulaData B50=C<(HHV(H,30.000000)-2.000000*ATR(10.000000));
B50.Name ="B50";
FormulaData AB50=IF(BARSSINCE(A50)<BARSSINCE(B50),1.000000,0.000000);
AB50.Name ="AB50";
AB50.SetAttrs("Colorstick");
// These constants lay out the fixed grid. BandWidth is (110 − 0) / 11 = 10, so band1 through
// band11 sit at 100, 90, …, 10, 0. Changing width, lowest or highest moves every strip below.
FormulaData width=11.000000;
width.Name ="width";
FormulaData lowest=0.000000;
lowest.Name ="lowest";
FormulaData highest=110.000000;
highest.Name ="highest";
FormulaData BandWidth=(highest-lowest)/width;
BandWidth.Name ="BandWidth";
FormulaData band1=highest-BandWidth;
band1.Name ="band1";
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2=band1-BandWidth;
band2.Name ="band2";
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3=band2-BandWidth;
band3.Name ="band3";
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4=band3-BandWidth;
band4.Name ="band4";
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5=band4-BandWidth;
band5.Name ="band5";
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6=band5-BandWidth;
band6.Name ="band6";
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7=band6-BandWidth;
band7.Name ="band7";
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8=band7-BandWidth;
band8.Name ="band8";
band8.SetAttrs("Width2,ColorBlack");
FormulaData band9=band8-BandWidth;
band9.Name ="band9";
band9.SetAttrs("Width2,ColorBlack");
FormulaData band10=band9-BandWidth;
band10.Name ="band10";
band10.SetAttrs("Width2,ColorBlack");
FormulaData band11=band10-BandWidth;
band11.Name ="band11";
band11.SetAttrs("Width2,ColorBlack");
// Only the upside tests feed the score. Each is 0 or 1, so the sum ranges over 0–10, and
// multiplying by 10 scales it onto the 0–100 grid. For example, seven passing tests give a score
// of 70.
FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10.000000;
Total.Name ="Total";
Total.SetAttrs("width3,ColorBlack");
// The 3-bar simple moving average of the score smooths single-bar flips of individual tests.
FormulaData TotalA=MA(Total,3.000000);
TotalA.Name ="TotalA";
TotalA.SetAttrs("Width3,ColorRed");
// The two tracks span the strip between band1 (100) and band2 (90), which belongs to the 30-bar
// test. When the test is true, track1 is the upper edge and track2 the lower. When it is false,
// they swap, so the pair always brackets the same 10-unit strip.
FormulaData track1_AR50=IF(A50==1.000000,band1,band2);
track1_AR50.Name ="track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50=IF(A50==1.000000,band2,band1);
track2_AR50.Name ="track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");
// The two fills cover the same strip under opposite conditions (test equal to 1 or to 0). On any
// bar only one of them applies, and each uses its own brush, so the strip's shading shows the
// current test state.
FormulaData AR50Up=FILLRGN((A50==1.000000),track1_AR50,track2_AR50);
AR50Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR50Down=FILLRGN((A50==0.000000),track1_AR50,track2_AR50);
AR50Down.SetAttrs("extendLR,Brush#70800000");
// Each later group moves one band lower on the grid. Longer lookbacks therefore sit higher on the
// chart, and shorter ones sit lower.
FormulaData track1_AR45=IF(A45==1.000000,band2,band3);
track1_AR45.Name ="track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45=IF(A45==1.000000,band3,band2);
track2_AR45.Name ="track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData AR45Up=FILLRGN((A45==1.000000),track1_AR45,track2_AR45);
AR45Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR45Down=FILLRGN((A45==0.000000),track1_AR45,track2_AR45);
AR45Down.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR40=IF(A40==1.000000,band3,band4);
track1_AR40.Name ="track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40=IF(A40==1.000000,band4,band3);
track2_AR40.Name ="track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData AR40Up=FILLRGN((A40==1.000000),track1_AR40,track2_AR40);
AR40Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR40Down=FILLRGN((A40==0.000000),track1_AR40,track2_AR40);
AR40Down.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR35=IF(A35==1.000000,band4,band5);
track1_AR35.Name ="track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35=IF(A35==1.000000,band5,band4);
track2_AR35.Name ="track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData AR35Up=FILLRGN((A35==1.000000),track1_AR35,track2_AR35);
AR35Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR35Down=FILLRGN((A35==0.000000),track1_AR35,track2_AR35);
AR35Down.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR30=IF(A30==1.000000,band5,band6);
track1_AR30.Name ="track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30=IF(A30==1.000000,band6,band5);
track2_AR30.Name ="track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData AR30Up=FILLRGN((A30==1.000000),track1_AR30,track2_AR30);
AR30Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR30Down=FILLRGN((A30==0.000000),track1_AR30,track2_AR30);
AR30Down.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR25=IF(A25==1.000000,band6,band7);
track1_AR25.Name ="track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25=IF(A25==1.000000,band7,band6);
track2_AR25.Name ="track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData AR25Up=FILLRGN((A25==1.000000),track1_AR25,track2_AR25);
AR25Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR25Down=FILLRGN((A25==0.000000),track1_AR25,track2_AR25);
AR25Down.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR20=IF(A20==1.000000,band7,band8);
track1_AR20.Name ="track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20=IF(A20==1.000000,band8,band7);
track2_AR20.Name ="track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData AR20Up=FILLRGN((A20==1.000000),track1_AR20,track2_AR20);
AR20Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR20Down=FILLRGN((A20==0.000000),track1_AR20,track2_AR20);
AR20Down.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR15=IF(A15==1.000000,band8,band9);
track1_AR15.Name ="track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15=IF(A15==1.000000,band9,band8);
track2_AR15.Name ="track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData AR15Up=FILLRGN((A15==1.000000),track1_AR15,track2_AR15);
AR15Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR15Down=FILLRGN((A15==0.000000),track1_AR15,track2_AR15);
AR15Down.SetAttrs("extendLR,Brush#70800000");
FormulaData track1_AR10=IF(A10==1.000000,band9,band10);
track1_AR10.Name ="track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10=IF(A10==1.000000,band10,band9);
track2_AR10.Name ="track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData AR10Up=FILLRGN((A10==1.000000),track1_AR10,track2_AR10);
AR10Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR10Down=FILLRGN((A10==0.000000),track1_AR10,track2_AR10);
AR10Down.SetAttrs("extendLR,Brush#70800000");
// The 3-bar test owns the bottom strip, from band10 (10) down to band11 (0), which completes the
// stack of ten strips.
FormulaData track1_AR5=IF(A5==1.000000,band10,band11);
track1_AR5.Name ="track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5=IF(A5==1.000000,band11,band10);
track2_AR5.Name ="track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData AR5Up=FILLRGN((A5==1.000000),track1_AR5,track2_AR5);
AR5Up.SetAttrs("extendLR,Brush#70008000");
FormulaData AR5Down=FILLRGN((A5==0.000000),track1_AR5,track2_AR5);
AR5Down.SetAttrs("extendLR,Brush#70800000");
// Text display is switched off for all twenty track series. The fills, score and average are not
// passed here.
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

// The package holds the score and its average first. Then, for each strip from top to bottom, it
// holds track1, track2 and the two fills. The band levels and the raw tests are not included; they
// reach the chart only through the tracks, fills and score. Reordering this array changes the
// order of the output series.
return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,AR50Up,AR50Down,track1_AR45,track2_AR45,AR45Up,AR45Down,track1_AR40,track2_AR40,AR40Up,AR40Down,track1_AR35,track2_AR35,AR35Up,AR35Down,track1_AR30,track2_AR30,AR30Up,AR30Down,track1_AR25,track2_AR25,AR25Up,AR25Down,track1_AR20,track2_AR20,AR20Up,AR20Down,track1_AR15,track2_AR15,AR15Up,AR15Down,track1_AR10,track2_AR10,AR10Up,AR10Down,track1_AR5,track2_AR5,AR5Up,AR5Down}, "");
       }

       /// <summary>
       /// This name is the display label returned for the formula.
       /// </summary>
       public override string LongName
       {
           get { return "Bands";}
       }

       public override string Description
       {
           get { return "";}
       }
   }
}
