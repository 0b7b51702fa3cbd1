/*
 * Builds a chart study that checks ten lookback lengths, 5 to 50 bars in steps of 5. For each
 * length it notes whether the close last broke up through the N-bar lowest low plus two 10-bar
 * ATRs, or down through the N-bar highest high minus two ATRs. The ten resulting 0/1 flags are
 * summed into a 0–100 score, which is plotted with its 3-bar moving average. Each length also gets
 * a horizontal strip ten units tall on the same 0–100 scale, with the shortest length at the top,
 * painted with one brush while its flag is 1 and another while it is 0. Run derives every series
 * from the provider it is given and returns them in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK {
[UserCategory("HK")]
public class HK_Oracle_Bands_Close_Breakout : JalveVel.Edge.Scripting.FormulaBase{
        /// <summary>
        /// Holds no state; all work happens inside Run.
        /// </summary>
        public HK_Oracle_Bands_Close_Breakout(){
        }
        /// <summary>
        /// Rebuilds every series from scratch on each call, because all values are locals and
        /// nothing carries over between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP){
// Assigned first so the base class holds this provider while the series below are built.
DataProvider = DP;
// Upside event on bars where the close exceeds the 5-bar lowest low by more than two 10-bar ATRs;
// e.g. lowest low 100 and ATR 1.5 fire when the close is above 103. The ATR length stays 10 for
// every lookback; only the LLV/HHV window changes.
FormulaData AR5=C>LLV(L,5)+2*ATR(10);
AR5.Name="A5";
// Mirror of the upside test: the close must sit more than two ATRs below the 5-bar highest high.
FormulaData AB5=C<HHV(H,5)-2*ATR(10);
AB5.Name="B5";
// 1 when the latest upside event is more recent than the latest downside event, else 0. A bar that
// fires both gives equal counts and so 0. The flag holds its value between events, so it marks a
// regime rather than a one-bar signal.
FormulaData AR5_B5=(IF(BARSSINCE(AR5)<BARSSINCE(AB5),1,0));
AR5_B5.Name="AB5";
AR5_B5.SetAttrs("Colorstick");
// The same three steps repeat for 10 through 50 bars, changing only the LLV/HHV window and the
// names.
FormulaData AR10=C>LLV(L,10)+2*ATR(10);
AR10.Name="A10";
FormulaData AB10=C<HHV(H,10)-2*ATR(10);
AB10.Name="B10";
FormulaData AR10_B10=(IF(BARSSINCE(AR10)<BARSSINCE(AB10),1,0));
AR10_B10.Name="AB10";
AR10_B10.SetAttrs("Colorstick");
FormulaData AR15=C>LLV(L,15)+2*ATR(10);
AR15.Name="A15";
FormulaData AB15=C<HHV(H,15)-2*ATR(10);
AB15.Name="B15";
FormulaData AR15_B15=(IF(BARSSINCE(AR15)<BARSSINCE(AB15),1,0));
AR15_B15.Name="AB15";
AR15_B15.SetAttrs("Colorstick");
FormulaData AR20=C>LLV(L,20)+2*ATR(10);
AR20.Name="A20";
FormulaData AB20=C<HHV(H,20)-2*ATR(10);
AB20.Name="B20";
FormulaData AR20_B20=(IF(BARSSINCE(AR20)<BARSSINCE(AB20),1,0));
AR20_B20.Name="AB20";
AR20_B20.SetAttrs("Colorstick");
FormulaData AR25=C>LLV(L,25)+2*ATR(10);
AR25.Name="A25";
FormulaData AB25=C<HHV(H,25)-2*ATR(10);
AB25.Name="B25";
FormulaData AR25_B25=(IF(BARSSINCE(AR25)<BARSSINCE(AB25),1,0));
AR25_B25.Name="AB25";
AR25_B25.SetAttrs("Colorstick");
FormulaData AR30=C>LLV(L,30)+2*ATR(10);
AR30.Name="A30";
FormulaData AB30=C<HHV(H,30)-2*ATR(10);
AB30.Name="B30";
FormulaData AR30_B30=(IF(BARSSINCE(AR30)<BARSSINCE(AB30),1,0));
AR30_B30.Name="AB30";
AR30_B30.SetAttrs("Colorstick");
FormulaData AR35=C>LLV(L,35)+2*ATR(10);
AR35.Name="A35";
FormulaData AB35=C<HHV(H,35)-2*ATR(10);
AB35.Name="B35";
FormulaData AR35_B35=(IF(BARSSINCE(AR35)<BARSSINCE(AB35),1,0));
AR35_B35.Name="AB35";
AR35_B35.SetAttrs("Colorstick");
FormulaData AR40=C>LLV(L,40)+2*ATR(10);
AR40.Name="A40";
FormulaData AB40=C<HHV(H,40)-2*ATR(10);
AB40.Name="B40";
FormulaData AR40_B40=(IF(BARSSINCE(AR40)<BARSSINCE(AB40),1,0));
AR40_B40.Name="AB40";
AR40_B40.SetAttrs("Colorstick");
FormulaData AR45=C>LLV(L,45)+2*ATR(10);
AR45.Name="A45";
FormulaData AB45=C<HHV(H,45)-2*ATR(10);
AB45.Name="B45";
FormulaData AR45_B45=(IF(BARSSINCE(AR45)<BARSSINCE(AB45),1,0));
AR45_B45.Name="AB45";
AR45_B45.SetAttrs("Colorstick");
FormulaData AR50=C>LLV(L,50)+2*ATR(10);
AR50.Name="A50";
FormulaData AB50=C<HHV(H,50)-2*ATR(10);
AB50.Name="B50";
FormulaData AR50_B50=(IF(BARSSINCE(AR50)<BARSSINCE(AB50),1,0));
AR50_B50.Name="AB50";
AR50_B50.SetAttrs("Colorstick");
// Width 11 across 0..110 gives a BandWidth of 10, so band1..band11 land at 100, 90, ..., 0 and
// line up with the 0–100 range of Total.
FormulaData width = (FormulaData)11;
width.Name="width";
FormulaData lowest = (FormulaData)0;
lowest.Name="lowest";
FormulaData highest = (FormulaData)110;
highest.Name="highest";
FormulaData BandWidth=(highest-lowest)/width;
BandWidth.Name="BandWidth";
// Each band sits one BandWidth below the one before it, so bandk equals 110 minus 10k; e.g. band4
// is 70.
FormulaData band1=highest-BandWidth;
band1.Name="band1";
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2=band1-BandWidth;
band2.Name="band2";
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3=band2-BandWidth;
band3.Name="band3";
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4=band3-BandWidth;
band4.Name="band4";
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5=band4-BandWidth;
band5.Name="band5";
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6=band5-BandWidth;
band6.Name="band6";
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7=band6-BandWidth;
band7.Name="band7";
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8=band7-BandWidth;
band8.Name="band8";
band8.SetAttrs("Width2,ColorBlack");
FormulaData band9=band8-BandWidth;
band9.Name="band9";
band9.SetAttrs("Width2,ColorBlack");
FormulaData band10=band9-BandWidth;
band10.Name="band10";
band10.SetAttrs("Width2,ColorBlack");
FormulaData band11=band10-BandWidth;
band11.Name="band11";
band11.SetAttrs("Width2,ColorBlack");
// Counts the lookbacks in the upside regime and multiplies by 10; e.g. seven flags at 1 give 70,
// the level of band4, and all ten give 100, the level of band1.
FormulaData Total = (AR5_B5+AR10_B10+AR15_B15+AR20_B20+AR25_B25+AR30_B30+AR35_B35+AR40_B40+AR45_B45+AR50_B50)*10;
Total.Name="Total";
Total.SetAttrs("width3,ColorBlack");
// A 3-bar moving average of the score, which smooths the 10-point steps that occur when single
// flags flip.
FormulaData TotalA = MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");
// The 5-bar strip spans band1 to band2 (100 to 90). The two tracks trade bands when the flag is 1,
// so together they still cover the same strip.
FormulaData track1_AR5 = (IF(AR5_B5==1,band1,band2));
track1_AR5.Name="track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = (IF(AR5_B5==1,band2,band1));
track2_AR5.Name="track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
// Two fills over the same strip with opposite conditions; since the flag is only 0 or 1, exactly
// one brush paints the strip on each bar.
FormulaData AR5_B5UP = FILLRGN((AR5_B5 == 1), track1_AR5, track2_AR5);
AR5_B5UP.SetAttrs("Brush#70008000");
FormulaData AR5_B5DN = FILLRGN((AR5_B5 == 0), track1_AR5, track2_AR5);
AR5_B5DN.SetAttrs("Brush#70800000");
FormulaData track1_AR10=(IF(AR10==1,band2,band3));
track1_AR10.Name="track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10=(IF(AR10==1,band3,band2));
track2_AR10.Name="track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
// The fills for 10 bars are keyed to the AR10_B10 flag, the same way as the other lookbacks.
FormulaData AR10_B10UP=FILLRGN(AR10_B10==1,track1_AR10,track2_AR10);
AR10_B10UP.SetAttrs("Brush#70008000");
FormulaData AR10_B10DN=FILLRGN(AR10_B10==0,track1_AR10,track2_AR10);
AR10_B10DN.SetAttrs("Brush#70800000");
// Lookback 15 takes the third strip (band3 to band4), and each longer lookback moves down one
// band.
FormulaData track1_AR15=(IF(AR15_B15==1,band3,band4));
track1_AR15.Name="track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15=(IF(AR15_B15==1,band4,band3));
track2_AR15.Name="track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData AR15_B15UP=FILLRGN(AR15_B15==1,track1_AR15,track2_AR15);
AR15_B15UP.SetAttrs("Brush#70008000");
FormulaData AR15_B15DN=FILLRGN(AR15_B15==0,track1_AR15,track2_AR15);
AR15_B15DN.SetAttrs("Brush#70800000");
FormulaData track1_AR20=(IF(AR20_B20==1,band4,band5));
track1_AR20.Name="track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20=(IF(AR20_B20==1,band5,band4));
track2_AR20.Name="track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData AR20_B20UP =FILLRGN(AR20_B20==1,track1_AR20,track2_AR20);
AR20_B20UP.SetAttrs("Brush#70008000");
FormulaData AR20_B20DN =FILLRGN(AR20_B20==0,track1_AR20,track2_AR20);
AR20_B20DN.SetAttrs("Brush#70800000");
FormulaData track1_AR25=(IF(AR25_B25==1,band5,band6));
track1_AR25.Name="track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25=(IF(AR25_B25==1,band6,band5));
track2_AR25.Name="track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData AR25_B25UP = FILLRGN(AR25_B25==1, track1_AR25,track2_AR25);
AR25_B25UP.SetAttrs("Brush#70008000");
FormulaData AR25_B25DN = FILLRGN(AR25_B25==0, track1_AR25,track2_AR25);
AR25_B25DN.SetAttrs("Brush#70800000");
FormulaData track1_AR30=(IF(AR30_B30==1,band6,band7));
track1_AR30.Name="track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30=(IF(AR30_B30==1,band7,band6));
track2_AR30.Name="track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData AR30_B30UP = FILLRGN(AR30_B30==1,track1_AR30,track2_AR30);
AR30_B30UP.SetAttrs("Brush#70008000");
FormulaData AR30_B30DN = FILLRGN(AR30_B30==0, track1_AR30,track2_AR30);
AR30_B30DN.SetAttrs("Brush#70800000");
FormulaData track1_AR35 = (IF(AR35_B35==1,band7,band8));
track1_AR35.Name="track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 = (IF(AR35_B35==1,band8,band7));
track2_AR35.Name="track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData AR35_B35UP = FILLRGN(AR35_B35==1, track1_AR35,track2_AR35);
AR35_B35UP.SetAttrs("Brush#70008000");
FormulaData AR35_B35DN = FILLRGN(AR35_B35==0, track1_AR35,track2_AR35);
AR35_B35DN.SetAttrs("Brush#70800000");
FormulaData track1_AR40=(IF(AR40_B40==1,band8,band9));
track1_AR40.Name="track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40=(IF(AR40_B40==1,band9,band8));
track2_AR40.Name="track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData AR40_B40UP = FILLRGN(AR40_B40==1,track1_AR40,track2_AR40);
AR40_B40UP.SetAttrs("Brush#70008000");
FormulaData AR40_B40DN = FILLRGN(AR40_B40==0, track1_AR40,track2_AR40);
AR40_B40DN.SetAttrs("Brush#70800000");
FormulaData track1_AR45 = (IF(AR45_B45==1,band9,band10));
track1_AR45.Name="track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45= (IF(AR45_B45==1,band10,band9));
track2_AR45.Name="track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData AR45_B45UP= FILLRGN(AR45_B45==1,track1_AR45,track2_AR45);
AR45_B45UP.SetAttrs("Brush#70008000");
FormulaData AR45_B45DN= FILLRGN(AR45_B45==0, track1_AR45,track2_AR45);
AR45_B45DN.SetAttrs("Brush#70800000");
// The last lookback, 50 bars, fills the bottom strip from band10 to band11 (10 down to 0).
FormulaData track1_AR50=(IF(AR50_B50==1,band10,band11));
track1_AR50.Name="track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50=(IF(AR50_B50==1,band11,band10));
track2_AR50.Name="track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");
FormulaData AR50_B50UP= FILLRGN(AR50_B50==1,track1_AR50,track2_AR50);
AR50_B50UP.SetAttrs("Brush#70008000");
FormulaData AR50_B50DN= FILLRGN(AR50_B50==0,track1_AR50,track2_AR50);
AR50_B50DN.SetAttrs("Brush#70800000");
// Turns off text display for all twenty track series.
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
// Returns 42 series: the score and its average, then for each lookback two tracks and two fills.
// The event series, the flags and the band lines feed these values but are not themselves in the
// package.
return new FormulaPackage(new FormulaData[] {Total,TotalA,track1_AR5,track2_AR5,AR5_B5UP,AR5_B5DN,track1_AR10,track2_AR10,AR10_B10UP,AR10_B10DN,track1_AR15,track2_AR15,AR15_B15UP,AR15_B15DN,track1_AR20,track2_AR20,AR20_B20UP,AR20_B20DN,track1_AR25,track2_AR25,AR25_B25UP,
AR25_B25DN,track1_AR30,track2_AR30,AR30_B30UP,AR30_B30DN,track1_AR35,track2_AR35,AR35_B35UP,AR35_B35DN,track1_AR40,track2_AR40,AR40_B40UP,AR40_B40DN,track1_AR45,track2_AR45,AR45_B45UP,AR45_B45DN,track1_AR50,track2_AR50,AR50_B50UP,
AR50_B50DN}, "");
	}
        /// <summary>
        /// Name the platform shows for this formula; the description is left empty.
        /// </summary>
        public override string LongName{get{return "Bands";}}
        public override string Description{get{return "";}}
        }
}
