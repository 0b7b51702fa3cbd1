/*
 * Computes a Chaikin-money-flow style ratio over ten look-back periods from 6 to 60 bars. Each
 * ratio becomes a 0/1 sign flag, and the flags are drawn as stacked horizontal strips on a 0 to
 * 100 scale. Run builds every series in one pass, each from the ones before it: per-bar money flow
 * volume, then period averages, then flags, then band levels, and finally the strips that read
 * flags and bands. It also returns the flag count scaled by ten and a 3-bar average of that count,
 * which share the same 0 to 100 scale as the strips.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
  /// <summary>
  /// Keeps no state of its own; all series are built inside Run from the data provider it is given.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Chaikin_Money_Flow_6_Thru_60 : FormulaBase {
    public HK_Oracle_Bands_Chaikin_Money_Flow_6_Thru_60() { }
    /// <summary>
    /// The provider is stored before any series is built, ahead of every HIGH, LOW, CLOSE and VOL
    /// reference below.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      // Bar range; it is zero on bars where high equals low, and the next line guards that case.
      FormulaData range = HIGH-LOW;
      range.Name="D";
      // Money flow volume per bar: the close's position in the range maps to -1..1 and scales the
      // bar's volume. Example: high 10, low 8, close 9.5 gives (1.5 - 0.5) / 2 = 0.5, so half the
      // volume counts as positive flow. A zero range yields 0 instead of dividing by zero.
      FormulaData ad = IF(range==0, 0, (CLOSE-LOW-(HIGH-CLOSE))/range*VOL);
      ad.Name="AD";
      // Average volume for periods 6, 12, 18 and so on up to 60 bars in steps of 6. The number in
      // each name is not the period: mv5 averages 6 bars and mv50 averages 60.
      FormulaData mv5 = MA(VOL,((6)));
      mv5.Name="MV5";
      FormulaData mv10 = MA(VOL,((12)));
      mv10.Name="MV10";
      FormulaData mv15 = MA(VOL,((18)));
      mv15.Name="MV15";
      FormulaData mv20 = MA(VOL,((24)));
      mv20.Name="MV20";
      FormulaData mv25 = MA(VOL,((30)));
      mv25.Name="MV25";
      FormulaData mv30 = MA(VOL,((36)));
      mv30.Name="MV30";
      FormulaData mv35 = MA(VOL,((42)));
      mv35.Name="MV35";
      FormulaData mv40 = MA(VOL,((48)));
      mv40.Name="MV40";
      FormulaData mv45 = MA(VOL,((54)));
      mv45.Name="MV45";
      FormulaData mv50 = MA(VOL,((60)));
      mv50.Name="MV50";
      // Each flag is 1 when average money flow volume divided by average volume over the same
      // period is zero or positive, and 0 when it is negative. Both averages use the same period,
      // so the ratio equals summed flow over summed volume. Zero average volume forces the ratio
      // to 0, which then counts as a flag of 1.
      FormulaData a5 = IF((IF(mv5==0, 0, MA(ad,((6)))/mv5))>=0, 1, 0);
      a5.Name="A5";
      FormulaData a10 = IF((IF(mv10==0, 0, MA(ad,((12)))/mv10))>=0, 1, 0);
      a10.Name="A10";
      FormulaData a15 = IF((IF(mv15==0, 0, MA(ad,((18)))/mv15))>=0, 1, 0);
      a15.Name="A15";
      FormulaData a20 = IF((IF(mv20==0, 0, MA(ad,((24)))/mv20))>=0, 1, 0);
      a20.Name="A20";
      FormulaData a25 = IF((IF(mv25==0, 0, MA(ad,((30)))/mv25))>=0, 1, 0);
      a25.Name="A25";
      FormulaData a30 = IF((IF(mv30==0, 0, MA(ad,((36)))/mv30))>=0, 1, 0);
      a30.Name="A30";
      FormulaData a35 = IF((IF(mv35==0, 0, MA(ad,((42)))/mv35))>=0, 1, 0);
      a35.Name="A35";
      FormulaData a40 = IF((IF(mv40==0, 0, MA(ad,((48)))/mv40))>=0, 1, 0);
      a40.Name="A40";
      FormulaData a45 = IF((IF(mv45==0, 0, MA(ad,((54)))/mv45))>=0, 1, 0);
      a45.Name="A45";
      FormulaData a50 = IF((IF(mv50==0, 0, MA(ad,((60)))/mv50))>=0, 1, 0);
      a50.Name="A50";
      // Scale setup: 110 split into 11 steps gives a band width of 10. That places band1 through
      // band11 at 100, 90 and so on down to 0.
      FormulaData width = 11;
      width.Name="width";
      FormulaData lowest = 0;
      lowest.Name="lowest";
      FormulaData highest = 110;
      highest.Name="highest";
      FormulaData bandWidth = (highest-lowest)/width;
      bandWidth.Name="BandWidth";
      // Each band sits one width below the previous one, so changing width, lowest or highest
      // moves all eleven levels together.
      FormulaData band1 = highest-bandWidth;
      band1.Name="band1";
      band1.SetAttrs("Width2,ColorBlack");
      FormulaData band2 = band1-bandWidth;
      band2.Name="band2";
      band2.SetAttrs("Width2,ColorBlack");
      FormulaData band3 = band2-bandWidth;
      band3.Name="band3";
      band3.SetAttrs("Width2,ColorBlack");
      FormulaData band4 = band3-bandWidth;
      band4.Name="band4";
      band4.SetAttrs("Width2,ColorBlack");
      FormulaData band5 = band4-bandWidth;
      band5.Name="band5";
      band5.SetAttrs("Width2,ColorBlack");
      FormulaData band6 = band5-bandWidth;
      band6.Name="band6";
      band6.SetAttrs("Width2,ColorBlack");
      FormulaData band7 = band6-bandWidth;
      band7.Name="band7";
      band7.SetAttrs("Width2,ColorBlack");
      FormulaData band8 = band7-bandWidth;
      band8.Name="band8";
      band8.SetAttrs("Width2,ColorBlack");
      FormulaData band9 = band8-bandWidth;
      band9.Name="band9";
      band9.SetAttrs("Width2,ColorBlack");
      FormulaData band10 = band9-bandWidth;
      band10.Name="band10";
      band10.SetAttrs("Width2,ColorBlack");
      FormulaData band11 = band10-bandWidth;
      band11.Name="band11";
      band11.SetAttrs("Width2,ColorBlack");
      // Counts the flags that are 1 and multiplies by ten, so total runs from 0 (all ten negative)
      // to 100 (all nonnegative) in steps of 10. For example, seven nonnegative periods give 70.
      FormulaData total = (a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10;
      total.Name="Total";
      total.SetAttrs("width3,ColorBlack");
      // Three-bar simple average of total, which smooths single-bar jumps of 10 or more.
      FormulaData totalA = MA(total,((3)));
      totalA.Name="TotalA";
      totalA.SetAttrs("Width3,ColorRed");
      // The 60-period flag, the longest, gets the top slot between band1 (100) and band2 (90).
      // Both tracks always hold those same two levels and only swap order: track1 is the upper
      // level when the flag is 1 and the lower one when it is 0.
      FormulaData track1_AR50 = IF(a50==1, band1, band2);
      track1_AR50.Name="track1_AR50";
      track1_AR50.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR50 = IF(a50==1, band2, band1);
      track2_AR50.Name="track2_AR50";
      track2_AR50.SetAttrs("width2,ColorBlack");
      // The flag is only ever 0 or 1, so on each bar exactly one of the two fills has a true
      // condition. Each fill carries its own brush, so the strip's look shows the flag's state for
      // that bar.
      FormulaData fillUp_AR50 = FILLRGN(a50==1, track1_AR50, track2_AR50);
      fillUp_AR50.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR50 = FILLRGN(a50==0, track1_AR50, track2_AR50);
      fillDown_AR50.SetAttrs("extendLR,Brush#70800000");
      // The remaining strips repeat the same pattern, one slot lower for each shorter period. The
      // last one holds the 6-period flag between band10 (10) and band11 (0).
      FormulaData track1_AR45 = IF(a45==1, band2, band3);
      track1_AR45.Name="track1_AR45";
      track1_AR45.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR45 = IF(a45==1, band3, band2);
      track2_AR45.Name="track2_AR45";
      track2_AR45.SetAttrs("width2,ColorBlack");
      FormulaData fillUp_AR45 = FILLRGN(a45==1, track1_AR45, track2_AR45);
      fillUp_AR45.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR45 = FILLRGN(a45==0, track1_AR45, track2_AR45);
      fillDown_AR45.SetAttrs("extendLR,Brush#70800000");
      FormulaData track1_AR40 = IF(a40==1, band3, band4);
      track1_AR40.Name="track1_AR40";
      track1_AR40.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR40 = IF(a40==1, band4, band3);
      track2_AR40.Name="track2_AR40";
      track2_AR40.SetAttrs("width2,ColorBlack");
      FormulaData fillUp_AR40 = FILLRGN(a40==1, track1_AR40, track2_AR40);
      fillUp_AR40.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR40 = FILLRGN(a40==0, track1_AR40, track2_AR40);
      fillDown_AR40.SetAttrs("extendLR,Brush#70800000");
      FormulaData track1_AR35 = IF(a35==1, band4, band5);
      track1_AR35.Name="track1_AR35";
      track1_AR35.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR35 = IF(a35==1, band5, band4);
      track2_AR35.Name="track2_AR35";
      track2_AR35.SetAttrs("width2,ColorBlack");
      FormulaData fillUp_AR35 = FILLRGN(a35==1, track1_AR35, track2_AR35);
      fillUp_AR35.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR35 = FILLRGN(a35==0, track1_AR35, track2_AR35);
      fillDown_AR35.SetAttrs("extendLR,Brush#70800000");
      FormulaData track1_AR30 = IF(a30==1, band5, band6);
      track1_AR30.Name="track1_AR30";
      track1_AR30.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR30 = IF(a30==1, band6, band5);
      track2_AR30.Name="track2_AR30";
      track2_AR30.SetAttrs("width2,ColorBlack");
      FormulaData fillUp_AR30 = FILLRGN(a30==1, track1_AR30, track2_AR30);
      fillUp_AR30.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR30 = FILLRGN(a30==0, track1_AR30, track2_AR30);
      fillDown_AR30.SetAttrs("extendLR,Brush#70800000");
      FormulaData track1_AR25 = IF(a25==1, band6, band7);
      track1_AR25.Name="track1_AR25";
      track1_AR25.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR25 = IF(a25==1, band7, band6);
      track2_AR25.Name="track2_AR25";
      track2_AR25.SetAttrs("width2,ColorBlack");
      FormulaData fillUp_AR25 = FILLRGN(a25==1, track1_AR25, track2_AR25);
      fillUp_AR25.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR25 = FILLRGN(a25==0, track1_AR25, track2_AR25);
      fillDown_AR25.SetAttrs("extendLR,Brush#70800000");
      FormulaData track1_AR20 = IF(a20==1, band7, band8);
      track1_AR20.Name="track1_AR20";
      track1_AR20.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR20 = IF(a20==1, band8, band7);
      track2_AR20.Name="track2_AR20";
      track2_AR20.SetAttrs("width2,ColorBlack");
      FormulaData fillUp_AR20 = FILLRGN(a20==1, track1_AR20, track2_AR20);
      fillUp_AR20.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR20 = FILLRGN(a20==0, track1_AR20, track2_AR20);
      fillDown_AR20.SetAttrs("extendLR,Brush#70800000");
      FormulaData track1_AR15 = IF(a15==1, band8, band9);
      track1_AR15.Name="track1_AR15";
      track1_AR15.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR15 = IF(a15==1, band9, band8);
      track2_AR15.Name="track2_AR15";
      track2_AR15.SetAttrs("width2,ColorBlack");
      FormulaData fillUp_AR15 = FILLRGN(a15==1, track1_AR15, track2_AR15);
      fillUp_AR15.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR15 = FILLRGN(a15==0, track1_AR15, track2_AR15);
      fillDown_AR15.SetAttrs("extendLR,Brush#70800000");
      FormulaData track1_AR10 = IF(a10==1, band9, band10);
      track1_AR10.Name="track1_AR10";
      track1_AR10.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR10 = IF(a10==1, band10, band9);
      track2_AR10.Name="track2_AR10";
      track2_AR10.SetAttrs("width2,ColorBlack");
      FormulaData fillUp_AR10 = FILLRGN(a10==1, track1_AR10, track2_AR10);
      fillUp_AR10.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR10 = FILLRGN(a10==0, track1_AR10, track2_AR10);
      fillDown_AR10.SetAttrs("extendLR,Brush#70800000");
      FormulaData track1_AR5 = IF(a5==1, band10, band11);
      track1_AR5.Name="track1_AR5";
      track1_AR5.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR5 = IF(a5==1, band11, band10);
      track2_AR5.Name="track2_AR5";
      track2_AR5.SetAttrs("width2,ColorBlack");
      FormulaData fillUp_AR5 = FILLRGN(a5==1, track1_AR5, track2_AR5);
      fillUp_AR5.SetAttrs("extendLR,Brush#70008000");
      FormulaData fillDown_AR5 = FILLRGN(a5==0, track1_AR5, track2_AR5);
      fillDown_AR5.SetAttrs("extendLR,Brush#70800000");
      // Text display is switched off for all twenty track series.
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
      // Package order is total and totalA first, then, for each period from 60 down to 6, its two
      // tracks, up fill and down fill. The volume averages, flags and bands are not added as
      // series themselves.
      return new FormulaPackage(new FormulaData[] { total,totalA,track1_AR50,track2_AR50,fillUp_AR50,fillDown_AR50,track1_AR45,track2_AR45,fillUp_AR45,fillDown_AR45,track1_AR40,track2_AR40,fillUp_AR40,fillDown_AR40,track1_AR35,track2_AR35,fillUp_AR35,fillDown_AR35,track1_AR30,track2_AR30,fillUp_AR30,fillDown_AR30,track1_AR25,track2_AR25,fillUp_AR25,fillDown_AR25,track1_AR20,track2_AR20,fillUp_AR20,fillDown_AR20,track1_AR15,track2_AR15,fillUp_AR15,fillDown_AR15,track1_AR10,track2_AR10,fillUp_AR10,fillDown_AR10,track1_AR5,track2_AR5,fillUp_AR5,fillDown_AR5 }, "");
    }
    /// <summary>
    /// Display name; Description returns an empty string.
    /// </summary>
    public override string LongName { get { return "Bands"; } }
    public override string Description { get { return ""; } }
  }
}
