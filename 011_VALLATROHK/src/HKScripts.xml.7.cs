/*
 * Builds ten Connors RSI variants on C, with price RSI lengths from 5 to 50 in steps of 5, each
 * averaged with an RSI of STREAK(C) and one shared percent rank of the one-bar percent change.
 * Each variant becomes a 1 or 0 flag by whether it is at or above 50. The ten flags are summed and
 * scaled by 10 into TOTAL, a score from 0 to 100. Run returns only EVENT, which is CROSSBELOW of
 * TOTAL against the constant 50.
 */
using VALLATRO.HK;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Combining Bands With Oracle And Connor's RSI From 5 thru 50 with Cross Below Alert triggered at 50
    /// As Of 2021/08/09
    /// Connor's RSI From 5 thru 50 combined with Oracle Bands. Includes Buy Signal when Rating lower Crosses Below 50
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI_5_Thru_50_XB50 : FormulaBase
    {
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public HK_Oracle_Bands_Connors_RSI_5_Thru_50_XB50()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, and every formula call below
            // comes after this assignment.
            DataProvider = DP;

            //Connor's RSI
            FormulaData RSI5 = RSI(C, 5);
            RSI5.Name = "RSI5";
            FormulaData RSISTREAK3 = RSI(STREAK(C), 3);
            RSISTREAK3.Name = "RSISTREAK3";
            FormulaData RSI10 = RSI(C, 10);
            RSI10.Name = "RSI10";
            FormulaData RSISTREAK5 = RSI(STREAK(C), 5);
            RSISTREAK5.Name = "RSISTREAK5";
            FormulaData RSI15 = RSI(C, 15);
            RSI15.Name = "RSI15";
            FormulaData RSISTREAK10 = RSI(STREAK(C), 10);
            RSISTREAK10.Name = "RSISTREAK10";
            FormulaData RSI20 = RSI(C, 20);
            RSI20.Name = "RSI20";
            FormulaData RSISTREAK15 = RSI(STREAK(C), 15);
            RSISTREAK15.Name = "RSISTREAK15";
            FormulaData RSI25 = RSI(C, 25);
            RSI25.Name = "RSI25";
            FormulaData RSISTREAK20 = RSI(STREAK(C), 20);
            RSISTREAK20.Name = "RSISTREAK20";
            FormulaData RSI30 = RSI(C, 30);
            RSI30.Name = "RSI30";
            FormulaData RSISTREAK25 = RSI(STREAK(C), 25);
            RSISTREAK25.Name = "RSISTREAK25";
            FormulaData RSI35 = RSI(C, 35);
            RSI35.Name = "RSI35";
            FormulaData RSISTREAK30 = RSI(STREAK(C), 30);
            RSISTREAK30.Name = "RSISTREAK30";
            FormulaData RSI40 = RSI(C, 40);
            RSI40.Name = "RSI40";
            FormulaData RSISTREAK35 = RSI(STREAK(C), 35);
            RSISTREAK35.Name = "RSISTREAK35";
            FormulaData RSI45 = RSI(C, 45);
            RSI45.Name = "RSI45";
            FormulaData RSISTREAK40 = RSI(STREAK(C), 40);
            RSISTREAK40.Name = "RSISTREAK40";
            FormulaData RSI50 = RSI(C, 50);
            RSI50.Name = "RSI50";
            FormulaData RSISTREAK45 = RSI(STREAK(C), 45);
            RSISTREAK45.Name = "RSISTREAK45";
            // This is the one-bar percent change of C. For example, C moving from 20 to 21 gives
            // 100 * 1 / 20 = 5.
            FormulaData PCTCHG = 100 * (C - REF(C, 1)) / REF(C, 1);
            PCTCHG.Name = "PCTCHG";
            // PRANK is built once and shared by all ten variants below, so changing its argument
            // of 100 shifts every variant at once.
            FormulaData PRANK = PCTRANK(PCTCHG, 100);
            PRANK.Name = "PRANK";

            // Each variant is the plain mean of three components. For example, RSI5 = 70,
            // RSISTREAK3 = 40 and PRANK = 45 give 155 / 3 ≈ 51.7. Each price RSI is paired with
            // the streak RSI one step earlier in the list: 3 with 5, 5 with 10, and so on up to 45
            // with 50.
            FormulaData CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK) / 3;
            CONNORSRSI5.Name = "CONNORSRSI5";
            FormulaData CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK) / 3;
            CONNORSRSI10.Name = "CONNORSRSI10";
            FormulaData CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK) / 3;
            CONNORSRSI15.Name = "CONNORSRSI15";
            FormulaData CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK) / 3;
            CONNORSRSI20.Name = "CONNORSRSI20";
            FormulaData CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK) / 3;
            CONNORSRSI25.Name = "CONNORSRSI25";
            FormulaData CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK) / 3;
            CONNORSRSI30.Name = "CONNORSRSI30";
            FormulaData CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK) / 3;
            CONNORSRSI35.Name = "CONNORSRSI35";
            FormulaData CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK) / 3;
            CONNORSRSI40.Name = "CONNORSRSI40";
            FormulaData CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK) / 3;
            CONNORSRSI45.Name = "CONNORSRSI45";
            FormulaData CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK) / 3;
            CONNORSRSI50.Name = "CONNORSRSI50";

            // The threshold is inclusive, so a variant at exactly 50 counts as 1, and the ≈51.7
            // example above sets RR5 to 1. The Name strings A5 to A50 differ from the variable
            // names RR5 to RR50, so anything reading series by name sees the A labels.
            FormulaData RR5 = IF(CONNORSRSI5 >= 50, 1, 0);
            RR5.Name = "A5";
            FormulaData RR10 = IF(CONNORSRSI10 >= 50, 1, 0);
            RR10.Name = "A10";
            FormulaData RR15 = IF(CONNORSRSI15 >= 50, 1, 0);
            RR15.Name = "A15";
            FormulaData RR20 = IF(CONNORSRSI20 >= 50, 1, 0);
            RR20.Name = "A20";
            FormulaData RR25 = IF(CONNORSRSI25 >= 50, 1, 0);
            RR25.Name = "A25";
            FormulaData RR30 = IF(CONNORSRSI30 >= 50, 1, 0);
            RR30.Name = "A30";
            FormulaData RR35 = IF(CONNORSRSI35 >= 50, 1, 0);
            RR35.Name = "A35";
            FormulaData RR40 = IF(CONNORSRSI40 >= 50, 1, 0);
            RR40.Name = "A40";
            FormulaData RR45 = IF(CONNORSRSI45 >= 50, 1, 0);
            RR45.Name = "A45";
            FormulaData RR50 = IF(CONNORSRSI50 >= 50, 1, 0);
            RR50.Name = "A50";

            // Multiplying the count by 10 makes TOTAL the percentage of the ten variants at or
            // above 50. It is always a multiple of 10 from 0 to 100, so six flags set gives 60.
            FormulaData TOTAL = (RR5 + RR10 + RR15 + RR20 + RR25 + RR30 + RR35 + RR40 + RR45 + RR50)*10;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("width2,ColorBlack");
            FormulaData TOTALA = MA(TOTAL, 3);
            TOTALA.Name = "TotalA";
            TOTALA.SetAttrs("Width2,ColorRed");

            // TOTAL moves in steps of 10, so it can sit exactly on 50 when five of ten flags are
            // set. Whether such a bar counts toward a crossing depends on how CROSSBELOW treats
            // equality.
            FormulaData EVENT = CROSSBELOW(TOTAL, 50);
            EVENT.Name = "Event";
            EVENT.SetAttrs("ColorRed");
            
            // Only EVENT goes into the package, so the other named series are not part of what Run
            // returns.
            return new FormulaPackage(new FormulaData[] { EVENT }, "");
        }
    }
}
