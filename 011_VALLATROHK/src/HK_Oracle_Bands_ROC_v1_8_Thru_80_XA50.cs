/*
 * Measures ten percentage changes of the close over lags of 8 to 80 bars and scores each as 1 when
 * zero or positive. The sum of those scores times 10 gives a line from 0 to 100. Run passes that
 * line and the level 50 to CROSSABOVE and returns only the resulting Event series, colored green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_8_Thru_80_XA50 : FormulaBase
    {

        #region Overrides of FormulaBase

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must be set before CLOSE and REF are used, since they read from this provider.
            DataProvider = DP;

            // Lags step by 8, from 8 here to 80 in ROC50; name suffixes do not match the lags. A
            // close of 120 against 100 eight bars back gives 20.
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8) * 100; ROC5.Name = "ROC5";
            FormulaData ROC10 = (CLOSE - REF(CLOSE, 16)) / REF(CLOSE, 16) * 100; ROC10.Name = "ROC10";
            FormulaData ROC15 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100; ROC15.Name = "ROC15";
            FormulaData ROC20 = (CLOSE - REF(CLOSE, 32)) / REF(CLOSE, 32) * 100; ROC20.Name = "ROC20";
            FormulaData ROC25 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100; ROC25.Name = "ROC25";
            FormulaData ROC30 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100; ROC30.Name = "ROC30";
            FormulaData ROC35 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100; ROC35.Name = "ROC35";
            FormulaData ROC40 = (CLOSE - REF(CLOSE, 64)) / REF(CLOSE, 64) * 100; ROC40.Name = "ROC40";
            FormulaData ROC45 = (CLOSE - REF(CLOSE, 72)) / REF(CLOSE, 72) * 100; ROC45.Name = "ROC45";
            FormulaData ROC50 = (CLOSE - REF(CLOSE, 80)) / REF(CLOSE, 80) * 100; ROC50.Name = "ROC50";

            // Zero counts as 1, so a flat close adds to the score.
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

            // Total stays a multiple of 10 between 0 and 100; with all ten flags at 1 it is 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Since Total jumps in steps of 10, a rise from 40 to 60 passes 50 in one bar. Event
            // is the only series placed in the package.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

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
