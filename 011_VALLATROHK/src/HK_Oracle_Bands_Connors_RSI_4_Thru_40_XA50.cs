/*
 * Builds ten composites, each averaging a close RSI (periods 4 to 40), an RSI of STREAK(C)
 * (periods 2 to 36) and one shared 100-bar percentile rank of the one-bar percent change. It then
 * counts how many composites sit at or above 50 and scales that count by 10 into a 0–100 score.
 * Instead of comparing the score with a moving average, the returned series marks bars where the
 * score crosses above the fixed level 50. All of it runs in a single call of Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK{
[UserCategory("HK")]
public class HK_Oracle_Bands_Connors_RSI_4_Thru_40_XA50 : FormulaBase {
    public HK_Oracle_Bands_Connors_RSI_4_Thru_40_XA50() {
    }
    public override FormulaPackage Run(IDataProvider DP) {
        DataProvider = DP;
        // Close RSI periods step by 4 from 4 to 40, so the names' suffixes differ from the
        // periods: RSI5 uses 4 and RSI50 uses 40.
        var RSI5 = RSI(C,4);
        RSI5.Name = "RSI5";
        // Streak RSI periods are 2, 4, 8, 12, …, 36, each paired with the close RSI listed just
        // before it.
        var RSISTREAK3 = RSI(STREAK(C),2);
        RSISTREAK3.Name = "RSISTREAK3";
        var RSI10 = RSI(C,8);
        RSI10.Name = "RSI10";
        var RSISTREAK5 = RSI(STREAK(C),4);
        RSISTREAK5.Name = "RSISTREAK5";
        var RSI15 = RSI(C,12);
        RSI15.Name = "RSI15";
        var RSISTREAK10 = RSI(STREAK(C),8);
        RSISTREAK10.Name = "RSISTREAK10";
        var RSI20 = RSI(C,16);
        RSI20.Name = "RSI20";
        var RSISTREAK15 = RSI(STREAK(C),12);
        RSISTREAK15.Name = "RSISTREAK15";
        var RSI25 = RSI(C,20);
        RSI25.Name = "RSI25";
        var RSISTREAK20 = RSI(STREAK(C),16);
        RSISTREAK20.Name = "RSISTREAK20";
        var RSI30 = RSI(C,24);
        RSI30.Name = "RSI30";
        var RSISTREAK25 = RSI(STREAK(C),20);
        RSISTREAK25.Name = "RSISTREAK25";
        var RSI35 = RSI(C,28);
        RSI35.Name = "RSI35";
        var RSISTREAK30 = RSI(STREAK(C),24);
        RSISTREAK30.Name = "RSISTREAK30";
        var RSI40 = RSI(C,32);
        RSI40.Name = "RSI40";
        var RSISTREAK35 = RSI(STREAK(C),28);
        RSISTREAK35.Name = "RSISTREAK35";
        var RSI45 = RSI(C,36);
        RSI45.Name = "RSI45";
        var RSISTREAK40 = RSI(STREAK(C),32);
        RSISTREAK40.Name = "RSISTREAK40";
        var RSI50 = RSI(C,40);
        RSI50.Name = "RSI50";
        var RSISTREAK45 = RSI(STREAK(C),36);
        RSISTREAK45.Name = "RSISTREAK45";
        // The prior close is both the reference and the divisor; for example, a close of 95 after
        // 100 gives −5.
        var PCTCHG = 100*(C-REF(C,1))/REF(C,1);
        PCTCHG.Name = "PCTCHG";
        // One 100-bar rank is reused by all ten composites, so only the two RSI terms vary between
        // them.
        var PRANK = PCTRANK(PCTCHG,100);
        PRANK.Name = "PRANK";
        var CONNORSRSI5 = ((RSI5+RSISTREAK3+PRANK)/3);
        CONNORSRSI5.Name = "CONNORSRSI5";
        var CONNORSRSI10 = ((RSI10+RSISTREAK5+PRANK)/3);
        CONNORSRSI10.Name = "CONNORSRSI10";
        var CONNORSRSI15 = ((RSI15+RSISTREAK10+PRANK)/3);
        CONNORSRSI15.Name = "CONNORSRSI15";
        var CONNORSRSI20 = ((RSI20+RSISTREAK15+PRANK)/3);
        CONNORSRSI20.Name = "CONNORSRSI20";
        var CONNORSRSI25 = ((RSI25+RSISTREAK20+PRANK)/3);
        CONNORSRSI25.Name = "CONNORSRSI25";
        var CONNORSRSI30 = ((RSI30+RSISTREAK25+PRANK)/3);
        CONNORSRSI30.Name = "CONNORSRSI30";
        var CONNORSRSI35 = ((RSI35+RSISTREAK30+PRANK)/3);
        CONNORSRSI35.Name = "CONNORSRSI35";
        var CONNORSRSI40 = ((RSI40+RSISTREAK35+PRANK)/3);
        CONNORSRSI40.Name = "CONNORSRSI40";
        var CONNORSRSI45 = ((RSI45+RSISTREAK40+PRANK)/3);
        CONNORSRSI45.Name = "CONNORSRSI45";
        var CONNORSRSI50 = ((RSI50+RSISTREAK45+PRANK)/3);
        CONNORSRSI50.Name = "CONNORSRSI50";
        // A composite exactly at 50 counts as a vote of 1 because the comparison is at-or-above.
        var A5 = IF((CONNORSRSI5>=50),1,0);
        A5.Name = "A5";
        var A10 = IF((CONNORSRSI10>=50),1,0);
        A10.Name = "A10";
        var A15 = IF((CONNORSRSI15>=50),1,0);
        A15.Name = "A15";
        var A20 = IF((CONNORSRSI20>=50),1,0);
        A20.Name = "A20";
        var A25 = IF((CONNORSRSI25>=50),1,0);
        A25.Name = "A25";
        var A30 = IF((CONNORSRSI30>=50),1,0);
        A30.Name = "A30";
        var A35 = IF((CONNORSRSI35>=50),1,0);
        A35.Name = "A35";
        var A40 = IF((CONNORSRSI40>=50),1,0);
        A40.Name = "A40";
        var A45 = IF((CONNORSRSI45>=50),1,0);
        A45.Name = "A45";
        var A50 = IF((CONNORSRSI50>=50),1,0);
        A50.Name = "A50";
        // Ten 0/1 votes scaled by 10 yield 0 to 100 in steps of 10; for example, four composites
        // at or above 50 give 40.
        var Total = ((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50))*10;
        Total.Name = "Total";
        Total.SetAttrs("width2,ColorBlack");
        var Totala = MA(Total,3);
        Totala.Name = "TotalA";
        Totala.SetAttrs("Width2,ColorRed");
        // Total moves in steps of 10 and can rest exactly on 50, so a rise to 60 is the smallest
        // step that puts it above the level.
        var Event = CROSSABOVE(Total,50);
        Event.Name = "Event";
        Event.SetAttrs("ColorGreen");
        // Event is the sole series handed back, with an empty second argument to the package.
        return new FormulaPackage(new FormulaData[]{Event}, "");
    }
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }
}}
