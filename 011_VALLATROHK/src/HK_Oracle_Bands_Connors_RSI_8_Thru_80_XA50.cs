/*
 * Builds the same ten-vote Connors-style RSI score as its sibling formula but signals when that
 * score crosses the fixed level 50. Run stores the provider and pairs close RSIs (periods 8–80)
 * with streak RSIs (4–72). Each pair is averaged with a 100-bar percent rank of daily change, and
 * each average becomes a 1 when it is at least 50. The count of those votes is scaled to 0–100.
 * The package carries the crossing series alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
  [UserCategoryAttribute("HK")]
  public class HK_Oracle_Bands_Connors_RSI_8_Thru_80_XA50 : FormulaBase {

    public HK_Oracle_Bands_Connors_RSI_8_Thru_80_XA50() {

    }

    public override FormulaPackage Run(IDataProvider DP) {
      // The provider is stored before C or any derived series is used.
      DataProvider = DP;

      // Each close period is paired further down with the streak period one step of 8 shorter. The
      // first pair, 8 and 4, is the exception: 4 is half of 8.
      var rsi5 = RSI(C, 8);
      rsi5.Name = "RSI5";
      var rsiStreak3 = RSI(STREAK(C), 4);
      rsiStreak3.Name = "RSISTREAK3";
      var rsi10 = RSI(C, 16);
      rsi10.Name = "RSI10";
      var rsiStreak5 = RSI(STREAK(C), 8);
      rsiStreak5.Name = "RSISTREAK5";
      var rsi15 = RSI(C, 24);
      rsi15.Name = "RSI15";
      var rsiStreak10 = RSI(STREAK(C), 16);
      rsiStreak10.Name = "RSISTREAK10";
      var rsi20 = RSI(C, 32);
      rsi20.Name = "RSI20";
      var rsiStreak15 = RSI(STREAK(C), 24);
      rsiStreak15.Name = "RSISTREAK15";
      var rsi25 = RSI(C, 40);
      rsi25.Name = "RSI25";
      var rsiStreak20 = RSI(STREAK(C), 32);
      rsiStreak20.Name = "RSISTREAK20";
      var rsi30 = RSI(C, 48);
      rsi30.Name = "RSI30";
      var rsiStreak25 = RSI(STREAK(C), 40);
      rsiStreak25.Name = "RSISTREAK25";
      var rsi35 = RSI(C, 56);
      rsi35.Name = "RSI35";
      var rsiStreak30 = RSI(STREAK(C), 48);
      rsiStreak30.Name = "RSISTREAK30";
      var rsi40 = RSI(C, 64);
      rsi40.Name = "RSI40";
      var rsiStreak35 = RSI(STREAK(C), 56);
      rsiStreak35.Name = "RSISTREAK35";
      var rsi45 = RSI(C, 72);
      rsi45.Name = "RSI45";
      var rsiStreak40 = RSI(STREAK(C), 64);
      rsiStreak40.Name = "RSISTREAK40";
      var rsi50 = RSI(C, 80);
      rsi50.Name = "RSI50";
      var rsiStreak45 = RSI(STREAK(C), 72);
      rsiStreak45.Name = "RSISTREAK45";

      // Daily change is expressed in percent of the previous close, so a drop from 50 to 49 gives
      // -2.
      var pctChg = (100 * (C - REF(C, 1))) / REF(C, 1);
      pctChg.Name = "PCTCHG";
      // This single rank feeds every composite as its third term.
      var pRank = PCTRANK(pctChg, 100);
      pRank.Name = "PRANK";
      var connorsRSI5 = (rsi5 + rsiStreak3 + pRank) / 3;
      connorsRSI5.Name = "CONNORSRSI5";
      var connorsRSI10 = (rsi10 + rsiStreak5 + pRank) / 3;
      connorsRSI10.Name = "CONNORSRSI10";
      var connorsRSI15 = (rsi15 + rsiStreak10 + pRank) / 3;
      connorsRSI15.Name = "CONNORSRSI15";
      var connorsRSI20 = (rsi20 + rsiStreak15 + pRank) / 3;
      connorsRSI20.Name = "CONNORSRSI20";
      var connorsRSI25 = (rsi25 + rsiStreak20 + pRank) / 3;
      connorsRSI25.Name = "CONNORSRSI25";
      var connorsRSI30 = (rsi30 + rsiStreak25 + pRank) / 3;
      connorsRSI30.Name = "CONNORSRSI30";
      var connorsRSI35 = (rsi35 + rsiStreak30 + pRank) / 3;
      connorsRSI35.Name = "CONNORSRSI35";
      var connorsRSI40 = (rsi40 + rsiStreak35 + pRank) / 3;
      connorsRSI40.Name = "CONNORSRSI40";
      var connorsRSI45 = (rsi45 + rsiStreak40 + pRank) / 3;
      connorsRSI45.Name = "CONNORSRSI45";
      var connorsRSI50 = (rsi50 + rsiStreak45 + pRank) / 3;
      connorsRSI50.Name = "CONNORSRSI50";
      // The test is >= 50, so a composite sitting exactly on 50 votes 1.
      var a5 = IF(connorsRSI5 >= 50, 1, 0);
      a5.Name = "A5";
      var a10 = IF(connorsRSI10 >= 50, 1, 0);
      a10.Name = "A10";
      var a15 = IF(connorsRSI15 >= 50, 1, 0);
      a15.Name = "A15";
      var a20 = IF(connorsRSI20 >= 50, 1, 0);
      a20.Name = "A20";
      var a25 = IF(connorsRSI25 >= 50, 1, 0);
      a25.Name = "A25";
      var a30 = IF(connorsRSI30 >= 50, 1, 0);
      a30.Name = "A30";
      var a35 = IF(connorsRSI35 >= 50, 1, 0);
      a35.Name = "A35";
      var a40 = IF(connorsRSI40 >= 50, 1, 0);
      a40.Name = "A40";
      var a45 = IF(connorsRSI45 >= 50, 1, 0);
      a45.Name = "A45";
      var a50 = IF(connorsRSI50 >= 50, 1, 0);
      a50.Name = "A50";
      // The sum of ten 0/1 flags is scaled by 10, so four votes give 40 and all ten give 100.
      var total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
      total.Name = "Total";
      total.SetAttrs("width2,ColorBlack");
      var totalA = MA(total, 3);
      totalA.Name = "TotalA";
      totalA.SetAttrs("Width2,ColorRed");
      // Total moves only in steps of 10, so ending above 50 means reaching at least 60, six or
      // more votes.
      var event1 = CROSSABOVE(total, 50);
      event1.Name = "Event";
      event1.SetAttrs("ColorGreen");

      // Event is the only series placed in the package, with an empty second argument.
      return new FormulaPackage(new FormulaData[] {
         // conditional for selecting the set of data that passes conditions
         event1
      }, "");
    }
    /// <summary>
    /// The formula reports the name Event and an empty description.
    /// </summary>
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }

  }
}
