/*
 * Computes a money flow index for each bar at ten lookbacks, 5 to 50 bars in steps of 5, and
 * counts how many sit at or above 50. Typical price times volume is split into positive and
 * negative flow by whether typical price rose from the prior bar. Each lookback's index is 100 -
 * 100/(1+ratio), where the ratio is averaged positive flow over averaged negative flow. That
 * count, scaled by 10 into Total (0 to 100), is smoothed over 3 bars into TotalA. Run returns one
 * series, Event, marking where Total crosses below TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_5_Thru_50_XBS : FormulaBase {

        public HK_Oracle_Bands_Money_Flow_Index_5_Thru_50_XBS() : base() { }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            FormulaData TP = (HIGH + LOW + CLOSE) / 3; TP.Name = "TP";
            FormulaData LTP = REF(TP, 1); LTP.Name = "LTP";
            FormulaData MF = TP * V; MF.Name = "MF";
            // A bar whose typical price equals the prior bar's counts as negative flow, because
            // the test on the next line uses <= rather than <.
            FormulaData PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
            FormulaData NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";
            // Both averages use the same window, so their ratio equals the ratio of the summed
            // flows; the same pattern repeats for every lookback below.
            FormulaData MR5 = MA(PMF, 5) / MA(NMF, 5); MR5.Name = "MR5";
            // Worked example: a ratio of 3 gives 100 - 100/4 = 75, and a ratio of 1 gives exactly
            // 50.
            FormulaData MFI5 = 100 - (100 / (1 + MR5)); MFI5.Name = "MFI5";
            FormulaData MR10 = MA(PMF, 10) / MA(NMF, 10); MR10.Name = "MR10";
            FormulaData MFI10 = 100 - (100 / (1 + MR10)); MFI10.Name = "MFI10";
            FormulaData MR15 = MA(PMF, 15) / MA(NMF, 15); MR15.Name = "MR15";
            FormulaData MFI15 = 100 - (100 / (1 + MR15)); MFI15.Name = "MFI15";
            FormulaData MR20 = MA(PMF, 20) / MA(NMF, 20); MR20.Name = "MR20";
            FormulaData MFI20 = 100 - (100 / (1 + MR20)); MFI20.Name = "MFI20";
            FormulaData MR25 = MA(PMF, 25) / MA(NMF, 25); MR25.Name = "MR25";
            FormulaData MFI25 = 100 - (100 / (1 + MR25)); MFI25.Name = "MFI25";
            FormulaData MR30 = MA(PMF, 30) / MA(NMF, 30); MR30.Name = "MR30";
            FormulaData MFI30 = 100 - (100 / (1 + MR30)); MFI30.Name = "MFI30";
            FormulaData MR35 = MA(PMF, 35) / MA(NMF, 35); MR35.Name = "MR35";
            FormulaData MFI35 = 100 - (100 / (1 + MR35)); MFI35.Name = "MFI35";
            FormulaData MR40 = MA(PMF, 40) / MA(NMF, 40); MR40.Name = "MR40";
            FormulaData MFI40 = 100 - (100 / (1 + MR40)); MFI40.Name = "MFI40";
            FormulaData MR45 = MA(PMF, 45) / MA(NMF, 45); MR45.Name = "MR45";
            FormulaData MFI45 = 100 - (100 / (1 + MR45)); MFI45.Name = "MFI45";
            FormulaData MR50 = MA(PMF, 50) / MA(NMF, 50); MR50.Name = "MR50";
            FormulaData MFI50 = 100 - (100 / (1 + MR50)); MFI50.Name = "MFI50";

            //Calculation of Bands
            FormulaData A5 = IF(MFI5 >= 50, 1, 0); A5.Name = "A5";
            // Each flag is 1 when its index is 50 or more, so an index of exactly 50, from equal
            // flows, counts toward the total.
            FormulaData A10 = IF(MFI10 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(MFI15 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(MFI20 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(MFI25 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(MFI30 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(MFI35 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(MFI40 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(MFI45 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(MFI50 >= 50, 1, 0); A50.Name = "A50";

            // Ten flags times 10 put Total on a 0 to 100 scale in steps of 10; seven indexes at or
            // above 50 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Worked example: if Total reads 70, 70, then 40, TotalA is 60 on the third bar and
            // Total is below it.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event is the only series placed in the returned package and marks bars where Total
            // falls through its own 3-bar average.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
