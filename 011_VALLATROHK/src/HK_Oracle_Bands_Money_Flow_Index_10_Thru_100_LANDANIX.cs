/*
 * Scores money-flow breadth from price and volume and flags bars where that score crosses above
 * its own 3-bar average. Each bar's typical price times volume counts as positive or negative
 * flow, depending on how the typical price compares with the bar before. The two flows are
 * averaged over ten windows from 10 to 100 bars, and each pair is turned into a money flow index.
 * Every index at or above 50 adds 10 to Total, which therefore runs from 0 to 100. Total is
 * smoothed over 3 bars, and Run returns only the crossover series.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Real = JalveVel.Edge.Scripting.FormulaData;
using Stock = JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_10_Thru_100_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_10_Thru_100_LANDANIX()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first, before the price and volume series below are read.
            this.DataProvider = DP;
            //Type: Crossed Above
            Real TP = (HIGH + LOW + CLOSE) / 3; TP.Name = "TP";
            Real LTP = Stock.REF(TP, 1); LTP.Name = "LTP";
            Real MF = TP * V; MF.Name = "MF";
            // The two tests split on > and <=, so a bar with unchanged typical price counts as
            // negative flow. Each bar's MF goes to exactly one of PMF or NMF, and the other gets
            // 0.
            Real PMF = Stock.IF(TP > LTP, MF, 0); PMF.Name = "PMF";
            Real NMF = Stock.IF(TP <= LTP, MF, 0); NMF.Name = "NMF";
            // Averages of both flows over the same window have the same ratio as their sums. Each
            // window is twice the suffix in its name, from 10 here up to 100.
            Real MR5 = Stock.MA(PMF, 10) / Stock.MA(NMF, 10); MR5.Name = "MR5";
            // Maps the ratio into the range 0 to 100. A ratio of 3 gives 100 - 100/4 = 75, and a
            // ratio of 1 gives exactly 50.
            Real MFI5 = 100 - 100 / (1 + MR5); MFI5.Name = "MFI5";
            Real MR10 = Stock.MA(PMF, 20) / Stock.MA(NMF, 20); MR10.Name = "MR10";
            Real MFI10 = 100 - 100 / (1 + MR10); MFI10.Name = "MFI10";
            Real MR15 = Stock.MA(PMF, 30) / Stock.MA(NMF, 30); MR15.Name = "MR15";
            Real MFI15 = 100 - 100 / (1 + MR15); MFI15.Name = "MFI15";
            Real MR20 = Stock.MA(PMF, 40) / Stock.MA(NMF, 40); MR20.Name = "MR20";
            Real MFI20 = 100 - 100 / (1 + MR20); MFI20.Name = "MFI20";
            Real MR25 = Stock.MA(PMF, 50) / Stock.MA(NMF, 50); MR25.Name = "MR25";
            Real MFI25 = 100 - 100 / (1 + MR25); MFI25.Name = "MFI25";
            Real MR30 = Stock.MA(PMF, 60) / Stock.MA(NMF, 60); MR30.Name = "MR30";
            Real MFI30 = 100 - 100 / (1 + MR30); MFI30.Name = "MFI30";
            Real MR35 = Stock.MA(PMF, 70) / Stock.MA(NMF, 70); MR35.Name = "MR35";
            Real MFI35 = 100 - 100 / (1 + MR35); MFI35.Name = "MFI35";
            Real MR40 = Stock.MA(PMF, 80) / Stock.MA(NMF, 80); MR40.Name = "MR40";
            Real MFI40 = 100 - 100 / (1 + MR40); MFI40.Name = "MFI40";
            Real MR45 = Stock.MA(PMF, 90) / Stock.MA(NMF, 90); MR45.Name = "MR45";
            Real MFI45 = 100 - 100 / (1 + MR45); MFI45.Name = "MFI45";
            Real MR50 = Stock.MA(PMF, 100) / Stock.MA(NMF, 100); MR50.Name = "MR50";
            Real MFI50 = 100 - 100 / (1 + MR50); MFI50.Name = "MFI50";

            // MFI >= 50 holds exactly when the ratio is at least 1, that is, when positive flow
            // averaged at least as much as negative flow over that window.
            Real A5 = Stock.IF(MFI5 >= 50, 1, 0); A5.Name = "A5";
            Real A10 = Stock.IF(MFI10 >= 50, 1, 0); A10.Name = "A10";
            Real A15 = Stock.IF(MFI15 >= 50, 1, 0); A15.Name = "A15";
            Real A20 = Stock.IF(MFI20 >= 50, 1, 0); A20.Name = "A20";
            Real A25 = Stock.IF(MFI25 >= 50, 1, 0); A25.Name = "A25";
            Real A30 = Stock.IF(MFI30 >= 50, 1, 0); A30.Name = "A30";
            Real A35 = Stock.IF(MFI35 >= 50, 1, 0); A35.Name = "A35";
            Real A40 = Stock.IF(MFI40 >= 50, 1, 0); A40.Name = "A40";
            Real A45 = Stock.IF(MFI45 >= 50, 1, 0); A45.Name = "A45";
            Real A50 = Stock.IF(MFI50 >= 50, 1, 0); A50.Name = "A50";

            // Each window votes 0 or 1, so Total moves in steps of 10. Seven bullish windows give
            // 70.
            Real Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A three-bar mean of Total, so Total values of 60, 70 and 80 give 70.
            Real TotalA = Stock.MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires when the breadth score rises through its short average, marking a turn up in
            // how many windows show net positive flow.
            Real L = Stock.CROSSABOVE(Total, TotalA); L.Name = "Event";
            L.SetAttrs("width2,colorGreen");
            return new FormulaPackage(new FormulaData[] { L }, "");

        }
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
    }
}
