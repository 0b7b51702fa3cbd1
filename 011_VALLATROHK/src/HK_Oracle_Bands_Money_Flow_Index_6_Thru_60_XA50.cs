/*
 * Computes a money flow index for each bar at ten lookbacks, 6 to 60 bars in steps of 6, and
 * counts how many sit at or above 50. Flow is typical price times volume, counted as positive when
 * typical price rose from the prior bar and negative otherwise. Each index is 100 - 100/(1+ratio)
 * of the averaged flows. The count, scaled by 10 into Total, drives the single returned series,
 * Event, which marks where Total crosses above the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_6_Thru_60_XA50 : FormulaBase {

        public HK_Oracle_Bands_Money_Flow_Index_6_Thru_60_XA50() : base() { }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            FormulaData TP = (HIGH + LOW + CLOSE) / 3; TP.Name = "TP";
            FormulaData LTP = REF(TP, 1); LTP.Name = "LTP";
            FormulaData MF = TP * V; MF.Name = "MF";
            FormulaData PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
            // Ties with the prior bar's typical price go to negative flow because this test is <=
            // rather than <.
            FormulaData NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";
            // The names MR5 through MR50 do not match the windows 6, 12, and so on up to 60, so go
            // by the window argument, not the name, when editing.
            FormulaData MR5 = MA(PMF, 6) / MA(NMF, 6); MR5.Name = "MR5";
            // Worked example: a ratio of 3 gives 100 - 100/4 = 75, and a ratio of 1 gives exactly
            // 50.
            FormulaData MFI5 = 100 - (100 / (1 + MR5)); MFI5.Name = "MFI5";
            FormulaData MR10 = MA(PMF, 12) / MA(NMF, 12); MR10.Name = "MR10";
            FormulaData MFI10 = 100 - (100 / (1 + MR10)); MFI10.Name = "MFI10";
            FormulaData MR15 = MA(PMF, 18) / MA(NMF, 18); MR15.Name = "MR15";
            FormulaData MFI15 = 100 - (100 / (1 + MR15)); MFI15.Name = "MFI15";
            FormulaData MR20 = MA(PMF, 24) / MA(NMF, 24); MR20.Name = "MR20";
            FormulaData MFI20 = 100 - (100 / (1 + MR20)); MFI20.Name = "MFI20";
            FormulaData MR25 = MA(PMF, 30) / MA(NMF, 30); MR25.Name = "MR25";
            FormulaData MFI25 = 100 - (100 / (1 + MR25)); MFI25.Name = "MFI25";
            FormulaData MR30 = MA(PMF, 36) / MA(NMF, 36); MR30.Name = "MR30";
            FormulaData MFI30 = 100 - (100 / (1 + MR30)); MFI30.Name = "MFI30";
            FormulaData MR35 = MA(PMF, 42) / MA(NMF, 42); MR35.Name = "MR35";
            FormulaData MFI35 = 100 - (100 / (1 + MR35)); MFI35.Name = "MFI35";
            FormulaData MR40 = MA(PMF, 48) / MA(NMF, 48); MR40.Name = "MR40";
            FormulaData MFI40 = 100 - (100 / (1 + MR40)); MFI40.Name = "MFI40";
            FormulaData MR45 = MA(PMF, 54) / MA(NMF, 54); MR45.Name = "MR45";
            FormulaData MFI45 = 100 - (100 / (1 + MR45)); MFI45.Name = "MFI45";
            FormulaData MR50 = MA(PMF, 60) / MA(NMF, 60); MR50.Name = "MR50";
            // The 60-bar window is the longest here, so MFI50 needs the most history of any index.
            FormulaData MFI50 = 100 - (100 / (1 + MR50)); MFI50.Name = "MFI50";

            //Calculation of Bands
            FormulaData A5 = IF(MFI5 >= 50, 1, 0); A5.Name = "A5";
            // An index of exactly 50 sets its flag to 1.
            FormulaData A10 = IF(MFI10 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(MFI15 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(MFI20 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(MFI25 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(MFI30 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(MFI35 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(MFI40 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(MFI45 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(MFI50 >= 50, 1, 0); A50.Name = "A50";

            // Ten 0-or-1 flags times 10 keep Total between 0 and 100 in steps of 10.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Event below is built from Total and the constant 50 alone, so changing TotalA does
            // not move the signal.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Marks bars where Total passes upward through 50; for example, a move from 40 to 60
            // when two more indexes turn up.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Event, colored green by the attribute above, is the only series in the returned
            // package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
