/*
 * Turns each bar's typical price and volume into ten money flow indexes and returns a single event
 * series. Money flow goes to a positive or a negative series depending on whether the typical
 * price rose from the prior bar. Those series are averaged over windows of 11, 22 and so on up to
 * 110 bars, and each ratio becomes an index from 0 to 100. Each index at or above 50 casts one
 * vote, and the votes are scaled to a score from 0 to 100. The returned series marks where that
 * score crosses above the fixed level of 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_11_Thru_110_XA50 : FormulaBase
    {
        #region Constructors
        public HK_Oracle_Bands_Money_Flow_Index_11_Thru_110_XA50()
        {
            
        }
        #endregion

        #region Implementation
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Typical price of each bar; for example, a high of 12, a low of 9 and a close of 9
            // give 30 / 3 = 10.
            FormulaData TP = (HIGH + LOW + CLOSE) / 3.0; TP.Name = "TP";

            FormulaData LTP = FormulaBase.REF(TP, 1); LTP.Name = "LTP";

            FormulaData MF = TP * V; MF.Name = "MF";

            // A bar whose typical price equals the previous bar's falls into NMF, not PMF, so each
            // bar's MF lands in exactly one of the two series.
            FormulaData PMF = IF(TP > LTP, MF, 0.0); PMF.Name = "PMF";

            FormulaData NMF = IF(TP <= LTP, MF, 0.0); NMF.Name = "NMF";

            // Both averages use the same length, so MR is the ratio of summed positive flow to
            // summed negative flow. An MR of 3 gives MFI = 100 - 100 / 4 = 75, and MFI reaches 50
            // exactly when MR is 1.
            FormulaData MR5 = MA(PMF, 11) / MA(NMF, 11); MR5.Name = "MR5";
            FormulaData MFI5 = 100.00 - 100.00 / (1 + MR5); MFI5.Name = "MFI5";

            // The remaining windows step by 11 bars up to 110; the numeric suffixes in the names
            // do not match the window lengths.
            FormulaData MR10 = MA(PMF, 22) / MA(NMF, 22); MR10.Name = "MR10";
            FormulaData MFI10 = 100.00 - 100.00 / (1 + MR10); MFI10.Name = "MFI10";
            FormulaData MR15 = MA(PMF, 33) / MA(NMF, 33);   MR15.Name = "MR15";
            FormulaData MFI15 = 100.00 - 100.00 / (1 + MR15); MFI15.Name = "MFI15";
            FormulaData MR20 = MA(PMF, 44) / MA(NMF, 44);   MR20.Name = "MR20";
            FormulaData MFI20 = 100.00 - 100.00 / (1 + MR20); MFI20.Name = "MFI20";
            FormulaData MR25 = MA(PMF, 55) / MA(NMF, 55);   MR25.Name = "MR25";
            FormulaData MFI25 = 100.00 - 100.00 / (1 + MR25); MFI25.Name = "MFI25";
            FormulaData MR30 = MA(PMF, 66) / MA(NMF, 66);   MR30.Name = "MR30";
            FormulaData MFI30 = 100.00 - 100.00 / (1 + MR30); MFI30.Name = "MFI30";
            FormulaData MR35 = MA(PMF, 77) / MA(NMF, 77);   MR35.Name = "MR35";
            FormulaData MFI35 = 100.00 - 100.00 / (1 + MR35); MFI35.Name = "MFI35";
            FormulaData MR40 = MA(PMF, 88) / MA(NMF, 88);   MR40.Name = "MR40";
            FormulaData MFI40 = 100.00 - 100.00 / (1 + MR40); MFI40.Name = "MFI40";
            FormulaData MR45 = MA(PMF, 99) / MA(NMF, 99);   MR45.Name = "MR45";
            FormulaData MFI45 = 100.00 - 100.00 / (1 + MR45); MFI45.Name = "MFI45";
            FormulaData MR50 = MA(PMF, 110) / MA(NMF, 110);   MR50.Name = "MR50";
            FormulaData MFI50 = 100.00 - 100.00 / (1 + MR50); MFI50.Name = "MFI50";

            // Each flag is 1 when positive flow averages at least as much as negative flow over
            // that window, and 0 otherwise.
            FormulaData A5 = IF(MFI5 >= 50, 1.0, 0.0); A5.Name = "A5";
            FormulaData A10 = IF(MFI10 >= 50, 1.0, 0.0); A10.Name = "A10";
            FormulaData A15 = IF(MFI15 >= 50, 1.0, 0.0); A15.Name = "A15";
            FormulaData A20 = IF(MFI20 >= 50, 1.0, 0.0); A20.Name = "A20";
            FormulaData A25 = IF(MFI25 >= 50, 1.0, 0.0); A25.Name = "A25";
            FormulaData A30 = IF(MFI30 >= 50, 1.0, 0.0); A30.Name = "A30";
            FormulaData A35 = IF(MFI35 >= 50, 1.0, 0.0); A35.Name = "A35";
            FormulaData A40 = IF(MFI40 >= 50, 1.0, 0.0); A40.Name = "A40";
            FormulaData A45 = IF(MFI45 >= 50, 1.0, 0.0); A45.Name = "A45";
            FormulaData A50 = IF(MFI50 >= 50, 1.0, 0.0); A50.Name = "A50";

            // Ten flags times 10 give a score from 0 to 100 in steps of 10; for example, seven
            // flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = FormulaBase.MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // The event compares the score with the fixed level of 50, not with a moving average
            // of the score.
            FormulaData runGreen = FormulaBase.CROSSABOVE(Total, 50.0);
            runGreen.Name = "Event";
            runGreen.SetAttrs("width2,colorGreen");

            return new FormulaPackage(
                new[] { runGreen }, "");
        }
        #endregion

        #region Properties
        public override string LongName
        {
            // The display name matches the Name given to the returned series.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
