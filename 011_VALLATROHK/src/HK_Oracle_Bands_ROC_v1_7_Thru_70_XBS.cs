/*
 * Scores ten percentage changes of the close, over lags of 7 to 70 bars, as 1 when zero or
 * positive and sums them into a line from 0 to 100. TotalA is the 3-bar MA of that line. Run
 * signals through CROSSBELOW with Total against TotalA, not against a fixed level, and returns
 * only that Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_7_Thru_70_XBS : FormulaBase
    {

        #region Overrides of FormulaBase

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The series helpers below read from DataProvider, so it is assigned first.
            DataProvider = DP;

            // Lags run 7, 14 and so on up to 70; the suffix in each name is not the lag. A close
            // of 95 against 100 seven bars back gives -5.
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 7)) / REF(CLOSE, 7) * 100; ROC5.Name = "ROC5";
            FormulaData ROC10 = (CLOSE - REF(CLOSE, 14)) / REF(CLOSE, 14) * 100; ROC10.Name = "ROC10";
            FormulaData ROC15 = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100; ROC15.Name = "ROC15";
            FormulaData ROC20 = (CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28) * 100; ROC20.Name = "ROC20";
            FormulaData ROC25 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100; ROC25.Name = "ROC25";
            FormulaData ROC30 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100; ROC30.Name = "ROC30";
            FormulaData ROC35 = (CLOSE - REF(CLOSE, 49)) / REF(CLOSE, 49) * 100; ROC35.Name = "ROC35";
            FormulaData ROC40 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100; ROC40.Name = "ROC40";
            FormulaData ROC45 = (CLOSE - REF(CLOSE, 63)) / REF(CLOSE, 63) * 100; ROC45.Name = "ROC45";
            FormulaData ROC50 = (CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70) * 100; ROC50.Name = "ROC50";

            // The >= test makes an unchanged close score 1, like a rise.
            FormulaData A5 = IF(ROC5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(ROC10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(ROC15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(ROC20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(ROC25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(ROC30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(ROC35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(ROC40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(ROC45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(ROC50 >= 0, 1, 0); A50.Name = "A50";

            // The sum of ten 0-or-1 flags times 10 gives 0 to 100 in steps of 10; three positive
            // changes give 30.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // This moving average is the second input to the crossing test below.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Compares Total with its own smoothed line, so the signal depends on recent Total
            // values rather than on one fixed level. Only Event is returned.
            FormulaData Event = CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

			return new FormulaPackage(new[] { Event });
        }

        /// <summary>
        /// Returns the same text as the series name given to Event.
        /// </summary>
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
        #endregion
    }
}
