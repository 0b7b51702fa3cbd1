/*
 * Scores each bar by how many of ten closing-price rates of change are zero or positive, using
 * lookbacks from 5 to 50 bars in steps of 5. The code flags the bars where that score rises above
 * 50. Run binds the data provider, computes the ten percentage changes, turns each into a 0 or 1
 * flag, then sums the flags and scales the sum to 0–100. Only the upward crossing of 50 is
 * returned, coloured green.
 */
using JalveVel.Edge.Scripting;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
    [UserCategory("HK")] 
    public class HK_Oracle_Bands_ROC_v1_5_Thru_50_XA50 : FormulaBase 
    {
        public HK_Oracle_Bands_ROC_v1_5_Thru_50_XA50() {}
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is bound before the CLOSE and REF series are built, so they read its
            // bars.
            this.DataProvider = DP;

            // Percentage change of the close against the close 5 bars earlier. For example, a
            // close of 95 against 100 gives -5, which later flags as 0.
            FormulaData ROC5 =  (CLOSE - REF(CLOSE,5)) / REF(CLOSE,5) * (FormulaData)100;
            ROC5.Name = "ROC5";

            // The lookback grows by 5 bars per series, so the name suffix matches the bar count,
            // up to 50.
            FormulaData ROC10 = (CLOSE - REF(CLOSE, 10)) / REF(CLOSE, 10) * (FormulaData)100;
            ROC10.Name = "ROC10";

            FormulaData ROC15 = (CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15) * (FormulaData)100;
            ROC15.Name = "ROC15";

            FormulaData ROC20 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * (FormulaData)100;
            ROC20.Name = "ROC20";

            FormulaData ROC25 = (CLOSE - REF(CLOSE, 25)) / REF(CLOSE, 25) * (FormulaData)100;
            ROC25.Name = "ROC25";

            FormulaData ROC30 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * (FormulaData)100;
            ROC30.Name = "ROC30";

            FormulaData ROC35 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * (FormulaData)100;
            ROC35.Name = "ROC35";

            FormulaData ROC40 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * (FormulaData)100;
            ROC40.Name = "ROC40";

            FormulaData ROC45 = (CLOSE - REF(CLOSE, 45)) / REF(CLOSE, 45) * (FormulaData)100;
            ROC45.Name = "ROC45";

            FormulaData ROC50 = (CLOSE - REF(CLOSE, 50)) / REF(CLOSE, 50) * (FormulaData)100;
            ROC50.Name = "ROC50";

            // The test uses >=, so an unchanged close counts as 1.
            FormulaData A5 = IF((ROC5 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";

            FormulaData A10 = IF((ROC10 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A10.Name = "A10";

            FormulaData A15 = IF((ROC15 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A15.Name = "A15";

            FormulaData A20 = IF((ROC20 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A20.Name = "A20";

            FormulaData A25 = IF((ROC25 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A25.Name = "A25";

            FormulaData A30 = IF((ROC30 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A30.Name = "A30";

            FormulaData A35 = IF((ROC35 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A35.Name = "A35";

            FormulaData A40 = IF((ROC40 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A40.Name = "A40";

            FormulaData A45 = IF((ROC45 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A45.Name = "A45";

            FormulaData A50 = IF((ROC50 >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
            A50.Name = "A50";

            // Ten 0/1 flags times 10 give a score from 0 to 100. For example, six non-negative
            // changes give 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Marks bars where the score moves from below 50 to above it, for example from 40 on
            // one bar to 60 on the next.
            FormulaData Event = CROSSABOVE(Total, (FormulaData)50);
            Event.Name = "Event"; 
            Event.SetAttrs("ColorGreen");

            // The package carries the crossing series alone.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

    }

}
