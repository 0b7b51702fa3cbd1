using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_5_Thru_50_XBS : FormulaBase
    {
        /// <summary>
        /// Same score as the other variants, but this one signals the downward crossing of the
        /// score under its own 3-bar average.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first so that CLOSE and REF below read this provider's bars.
            DataProvider = DP;
            // Calculate the 5-day rate of change (%)
            var ROC5 = (CLOSE - REF(CLOSE, 5)) / REF(CLOSE, 5) * 100;
            ROC5.Name = "ROC5";
            // Calculate the 10-day rate of change (%)
            var ROC10 = (CLOSE - REF(CLOSE, 10)) / REF(CLOSE, 10) * 100;
            ROC10.Name = "ROC10";
            // Calculate the 15-day rate of change (%)
            var ROC15 = (CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15) * 100;
            ROC15.Name = "ROC15";
            // Calculate the 20-day rate of change (%)
            var ROC20 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * 100;
            ROC20.Name = "ROC20";
            // Calculate the 25-day rate of change (%)
            var ROC25 = (CLOSE - REF(CLOSE, 25)) / REF(CLOSE, 25) * 100;
            ROC25.Name = "ROC25";
            // Calculate the 30-day rate of change (%)
            var ROC30 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100;
            ROC30.Name = "ROC30";
            // Calculate the 35-day rate of change (%)
            var ROC35 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100;
            ROC35.Name = "ROC35";
            // Calculate the 40-day rate of change (%)
            var ROC40 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100;
            ROC40.Name = "ROC40";
            // Calculate the 45-day rate of change (%)
            var ROC45 = (CLOSE - REF(CLOSE, 45)) / REF(CLOSE, 45) * 100;
            ROC45.Name = "ROC45";
            // Calculate the 50-day rate of change (%)
            var ROC50 = (CLOSE - REF(CLOSE, 50)) / REF(CLOSE, 50) * 100;
            ROC50.Name = "ROC50";
            // Determine if ROC5 is non-negative, representing an upward trend
            var A5 = IF(ROC5 >= 0, 1, 0);
            A5.Name = "A5";
            // Determine if ROC10 is non-negative, representing an upward trend
            var A10 = IF(ROC10 >= 0, 1, 0);
            A10.Name = "A10";
            // Determine if ROC15 is non-negative, representing an upward trend
            var A15 = IF(ROC15 >= 0, 1, 0);
            A15.Name = "A15";
            // Determine if ROC20 is non-negative, representing an upward trend
            var A20 = IF(ROC20 >= 0, 1, 0);
            A20.Name = "A20";
            // Determine if ROC25 is non-negative, representing an upward trend
            var A25 = IF(ROC25 >= 0, 1, 0);
            A25.Name = "A25";
            // Determine if ROC30 is non-negative, representing an upward trend
            var A30 = IF(ROC30 >= 0, 1, 0);
            A30.Name = "A30";
            // Determine if ROC35 is non-negative, representing an upward trend
            var A35 = IF(ROC35 >= 0, 1, 0);
            A35.Name = "A35";
            // Determine if ROC40 is non-negative, representing an upward trend
            var A40 = IF(ROC40 >= 0, 1, 0);
            A40.Name = "A40";
            // Determine if ROC45 is non-negative, representing an upward trend
            var A45 = IF(ROC45 >= 0, 1, 0);
            A45.Name = "A45";
            // Determine if ROC50 is non-negative, representing an upward trend
            var A50 = IF(ROC50 >= 0, 1, 0);
            A50.Name = "A50";
            // Calculate the total count of upward trends from all rate of change calculations
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // 3-bar simple average of the score. For example, scores 80, 70 and 60 average to 70,
            // so a bar at 60 sits below it.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // True only on a bar where Total moves from at or above TotalA to below it. This
            // mirrors the upward-crossing variant with the same inputs.
            var Event1 = CROSSBELOW(Total, TotalA);
            Event1.Name = "Event";
            Event1.SetAttrs("ColorRed");
            // Only Event1 is returned. Total and TotalA feed it but are not in the package.
            return new FormulaPackage(new[]{Event1}, "");
        }

        /// <summary>
        /// The same display name is used by the sibling formulas, so the class name is what tells
        /// them apart.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
