/*
 * Turns the closing price into ten percentage-change readings over lags of 7 to 70 bars and scores
 * each as 1 when it is zero or positive. It sums the scores into a breadth line from 0 to 100. Run
 * passes that line and the fixed level 50 to CROSSBELOW and returns only the resulting Event
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_7_Thru_70_XB50 : FormulaBase
    {

        #region Overrides of FormulaBase

        public override FormulaPackage Run(IDataProvider DP)
        {
            // CLOSE, REF and the other inherited helpers read from DataProvider, so it must be set
            // before any formula below is built.
            DataProvider = DP;

            // Lags step by 7, from 7 here to 70 in ROC50, so the number in each name is not its
            // lag. Each value is the change as a percentage of the lagged close: a close of 110
            // against 100 seven bars back gives 10.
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

            // A change of exactly zero scores 1, the same as a rise.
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

            // Ten flags times 10 keeps Total in steps of 10 between 0 and 100; with seven flags at
            // 1 it reads 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, a fall from 60 to 40 passes the level 50 in a
            // single bar. Only Event goes into the returned package.
            FormulaData Event = CROSSBELOW(Total,50); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            return new FormulaPackage(new[] { Event });
        }

        /// <summary>
        /// Returns the same text as the Event series name set in Run.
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
