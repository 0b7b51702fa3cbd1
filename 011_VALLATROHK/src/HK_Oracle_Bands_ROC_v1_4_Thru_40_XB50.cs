/*
 * Scores each bar by how many of ten closing-price rates of change are zero or positive, using
 * lookbacks from 4 to 40 bars in steps of 4, and flags the bars where that score falls below 50.
 * Run binds the data provider, builds the ten percentage changes, turns each into a 0 or 1 flag,
 * then sums the flags and scales the sum to a 0–100 score. Only the crossing series is returned,
 * so the score itself is not part of the output.
 */
using JalveVel.Edge.Scripting;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
    [UserCategory("HK")] 
    public class HK_Oracle_Bands_ROC_v1_4_Thru_40_XB50 : FormulaBase 
    {
        public HK_Oracle_Bands_ROC_v1_4_Thru_40_XB50() {}
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is bound before any series is built, so the CLOSE and REF expressions
            // below read this provider's bars.
            this.DataProvider = DP;

            // Percentage change of the close against the close 4 bars earlier. For example, a
            // close of 110 against 100 gives (110 - 100) / 100 * 100 = 10.
            FormulaData ROC5 =  (CLOSE - REF(CLOSE,4)) / REF(CLOSE,4) * (FormulaData)100;
            ROC5.Name = "ROC5";

            // Each further series lengthens the lookback by 4 bars, so ROC10 looks back 8 bars and
            // ROC50 looks back 40.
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

            // The test uses >=, so a change of exactly zero scores 1, the same as a rise.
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

            // Ten flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
            // non-negative changes give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Marks bars where the score moves from above 50 to below it, for example from 60 on
            // one bar to 40 on the next.
            FormulaData Event = CROSSBELOW(Total, (FormulaData)50);
            Event.Name = "Event"; 
            Event.SetAttrs("ColorRed");

            // The package holds the crossing series alone, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

    }

}
