/*
 * Scores price momentum over ten horizons and returns one signal series that fires when that score
 * crosses above its own short average. Run builds a rate-of-change series from CLOSE for each
 * horizon, compares it with a moving average of itself, and counts how many horizons are at or
 * above their average. The count is scaled to a score from 0 to 100, a three-bar average of that
 * score is taken, and only the crossing series goes into the returned FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_6_Thru_60_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v2_6_Thru_60_LANDANIX()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be assigned before any series is built, because CLOSE, REF and MA
            // all read their bars through it.
            DataProvider = DP;
            // Percent change of CLOSE against the close 5 bars back. For example, 110 now and 100
            // then give (110 − 100) / 100 × 100 = 10.
            FormulaData roc5 = (((CLOSE - REF(CLOSE, 5)) / REF(CLOSE, 5)) * 100);
            roc5.Name = "ROC5";
            FormulaData rocMa5 = MA(roc5, 3);
            rocMa5.Name = "ROCMA5";
            FormulaData roc10 = (((CLOSE - REF(CLOSE, 10)) / REF(CLOSE, 10)) * 100);
            roc10.Name = "ROC10";
            FormulaData rocMa10 = MA(roc10, 5);
            rocMa10.Name = "ROCMA10";
            FormulaData roc15 = (((CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15)) * 100);
            roc15.Name = "ROC15";
            FormulaData rocMa15 = MA(roc15, 7);
            rocMa15.Name = "ROCMA15";
            // The three shortest horizons are recomputed here with lookbacks of 6, 12 and 18 and
            // averages of 3, 6 and 9, and the A5, A10 and A15 flags below compare these values.
            // From here on, a series named N looks back 1.2 × N bars and is smoothed over half
            // that lookback, so ROC20 uses 24 and 12 and ROC50 uses 60 and 30.
            roc5 = (((CLOSE - REF(CLOSE, 6)) / REF(CLOSE, 6)) * 100);
            roc5.Name = "ROC5";
            rocMa5 = MA(roc5, 3);
            rocMa5.Name = "ROCMA5";
            roc10 = (((CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12)) * 100);
            roc10.Name = "ROC10";
            rocMa10 = MA(roc10, 6);
            rocMa10.Name = "ROCMA10";
            roc15 = (((CLOSE - REF(CLOSE, 18)) / REF(CLOSE, 18)) * 100);
            roc15.Name = "ROC15";
            rocMa15 = MA(roc15, 9);
            rocMa15.Name = "ROCMA15";
            FormulaData roc20 = (((CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24)) * 100);
            roc20.Name = "ROC20";
            FormulaData rocMa20 = MA(roc20, 12);
            rocMa20.Name = "ROCMA20";
            FormulaData roc25 = (((CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30)) * 100);
            roc25.Name = "ROC25";
            FormulaData rocMa25 = MA(roc25, 15);
            rocMa25.Name = "ROCMA25";
            FormulaData roc30 = (((CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36)) * 100);
            roc30.Name = "ROC30";
            FormulaData rocMa30 = MA(roc30, 18);
            rocMa30.Name = "ROCMA30";
            FormulaData roc35 = (((CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42)) * 100);
            roc35.Name = "ROC35";
            FormulaData rocMa35 = MA(roc35, 21);
            rocMa35.Name = "ROCMA35";
            FormulaData roc40 = (((CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48)) * 100);
            roc40.Name = "ROC40";
            FormulaData rocMa40 = MA(roc40, 24);
            rocMa40.Name = "ROCMA40";
            FormulaData roc45 = (((CLOSE - REF(CLOSE, 54)) / REF(CLOSE, 54)) * 100);
            roc45.Name = "ROC45";
            FormulaData rocMa45 = MA(roc45, 27);
            rocMa45.Name = "ROCMA45";
            // This is the longest horizon: each value needs 60 earlier closes, and its 30-bar
            // average needs 30 of those values.
            FormulaData roc50 = (((CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60)) * 100);
            roc50.Name = "ROC50";
            FormulaData rocMa50 = MA(roc50, 30);
            rocMa50.Name = "ROCMA50";
            // A flag is 1 when the ROC is at or above its average, with equality counting as
            // above, and 0 otherwise.
            FormulaData above5 = IF((roc5 >= rocMa5), 1, 0);
            above5.Name = "A5";
            FormulaData above10 = IF((roc10 >= rocMa10), 1, 0);
            above10.Name = "A10";
            FormulaData above15 = IF((roc15 >= rocMa15), 1, 0);
            above15.Name = "A15";
            FormulaData above20 = IF((roc20 >= rocMa20), 1, 0);
            above20.Name = "A20";
            FormulaData above25 = IF((roc25 >= rocMa25), 1, 0);
            above25.Name = "A25";
            FormulaData above30 = IF((roc30 >= rocMa30), 1, 0);
            above30.Name = "A30";
            FormulaData above35 = IF((roc35 >= rocMa35), 1, 0);
            above35.Name = "A35";
            FormulaData above40 = IF((roc40 >= rocMa40), 1, 0);
            above40.Name = "A40";
            FormulaData above45 = IF((roc45 >= rocMa45), 1, 0);
            above45.Name = "A45";
            FormulaData above50 = IF((roc50 >= rocMa50), 1, 0);
            above50.Name = "A50";
            // The ten 0/1 flags are summed and multiplied by 10, giving a score from 0 to 100 in
            // steps of 10. For example, seven horizons at or above their averages give 70.
            FormulaData total = ((((((((((above5 + above10) + above15) + above20) + above25) + above30) + above35) + above40) + above45) + above50) * 10);
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Averages the last three scores, so 60, 70 and 80 give 70.
            FormulaData totalAverage = MA(total, 3);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width2,ColorRed");
            // Only this series is returned, so Total and TotalA are named and styled here but are
            // not part of the package.
            FormulaData crossEvent = CROSSABOVE(total, totalAverage);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { crossEvent }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
