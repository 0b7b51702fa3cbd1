/*
 * Scores each bar by how many of ten closing-price rates of change are zero or positive, using
 * lookbacks from 4 to 40 bars in steps of 4. The code then flags the bars where that score drops
 * below its own three-bar moving average. Run binds the data provider, turns each percentage
 * change into a 0 or 1 flag, sums the flags and scales the sum to 0–100. It smooths that score and
 * returns only the crossing of the score under the smoothed line.
 */
using JalveVel.Edge.Scripting;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
    [UserCategory("HK")] 
    public class HK_Oracle_Bands_ROC_v1_4_Thru_40_XBS : FormulaBase 
    {
        public HK_Oracle_Bands_ROC_v1_4_Thru_40_XBS() {}
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is bound first, so the CLOSE and REF series below read its bars.
            this.DataProvider = DP;

            // Percentage change of the close against the close 4 bars back. For example, a close
            // of 90 against 100 gives -10.
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 4)) / REF(CLOSE, 4) * (FormulaData)100;
            ROC5.Name = "ROC5";

            // Each further lookback grows by 4 bars, ending at 40 bars for ROC50.
            FormulaData ROC10 = (CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8) * (FormulaData)100;
            ROC10.Name = "ROC10";

            FormulaData ROC15 = (CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12) * (FormulaData)100;
            ROC15.Name = "ROC15";

            FormulaData ROC20 = (CLOSE - REF(CLOSE, 16)) / REF(CLOSE, 16) * (FormulaData)100;
            ROC20.Name = "ROC20";

            FormulaData ROC25 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * (FormulaData)100;
            ROC25.Name = "ROC25";

            FormulaData ROC30 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * (FormulaData)100;
            ROC30.Name = "ROC30";

            FormulaData ROC35 = (CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28) * (FormulaData)100;
            ROC35.Name = "ROC35";

            FormulaData ROC40 = (CLOSE - REF(CLOSE, 32)) / REF(CLOSE, 32) * (FormulaData)100;
            ROC40.Name = "ROC40";

            FormulaData ROC45 = (CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36) * (FormulaData)100;
            ROC45.Name = "ROC45";

            FormulaData ROC50 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * (FormulaData)100;
            ROC50.Name = "ROC50";

            // A flag is 1 when the change is zero or positive, and 0 when it is negative.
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

            // The score runs from 0 to 100 in steps of 10. For example, four non-negative changes
            // give 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar moving average of the score. The signal below compares the score with this
            // line.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Marks bars where the score drops under its three-bar average. For example, scores of
            // 90, 70 and 90 give an average of 83.3 with the score above it. A next score of 60
            // gives an average of (70+90+60)/3 = 73.3 with the score below it, so that bar is
            // marked.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event"; 
            Event.SetAttrs("ColorRed");

            // Only the crossing series is returned, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

    }

}
