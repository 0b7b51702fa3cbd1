/*
 * Scores price momentum over ten lookback spans of 10 to 100 bars and marks the bars where that
 * score drops below its own 3-bar average. Run stores the data provider, builds ten
 * close-minus-earlier-close series, and turns each into 1 or 0 by its sign. It then sums and
 * scales these into a score, smooths the score, and returns only the crossing series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_10_Thru_100_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_10_Thru_100_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series expression is built, so every step below is
            // formed after it is in place.
            DataProvider = DP;

            // Each MTM series is the close minus the close a fixed number of bars back. Here the
            // lookbacks step by 10, from 10 to 100, whatever the number in the series name.
            FormulaData MTM5 = CLOSE - REF(CLOSE, 10);
            MTM5.Name = "MTM5";

            FormulaData MTM10 = (CLOSE - REF(CLOSE, 20));
            MTM10.Name = "MTM10";

            FormulaData MTM15 = (CLOSE - REF(CLOSE, 30));
            MTM15.Name = "MTM15";

            FormulaData MTM20 = (CLOSE - REF(CLOSE, 40));
            MTM20.Name = "MTM20";

            FormulaData MTM25 = (CLOSE - REF(CLOSE, 50));
            MTM25.Name = "MTM25";

            FormulaData MTM30 = (CLOSE - REF(CLOSE, 60));
            MTM30.Name = "MTM30";

            FormulaData MTM35 = (CLOSE - REF(CLOSE, 70));
            MTM35.Name = "MTM35";

            FormulaData MTM40 = (CLOSE - REF(CLOSE, 80));
            MTM40.Name = "MTM40";

            FormulaData MTM45 = (CLOSE - REF(CLOSE, 90));
            MTM45.Name = "MTM45";

            FormulaData MTM50 = (CLOSE - REF(CLOSE, 100));
            MTM50.Name = "MTM50";

            // A flat change counts as up: the test is >= 0, so a difference of exactly zero gives
            // 1.
            FormulaData A5 = IF(MTM5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(MTM10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(MTM15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(MTM20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(MTM25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(MTM30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(MTM35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(MTM40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(MTM45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(MTM50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags of 1 or 0 times 10 keep the score between 0 and 100 in steps of 10; for
            // example, seven non-negative spans give 7 * 10 = 70.
            FormulaData TOT = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            TOT.Name = "Total";
            TOT.SetAttrs("Width2,ColorBlack");

            FormulaData TOTA = MA(TOT, 3);
            TOTA.Name = "TotalA";
            TOTA.SetAttrs("Width2,ColorRed");

            // Total and TotalA reach the output only through this downward crossing of the score
            // against its average.
            FormulaData SIG = CROSSBELOW(TOT, TOTA);
            SIG.Name = "Event";
            SIG.SetAttrs("width2,colorRed");

            // Only SIG goes into the package, so the chart receives a single series, named Event.
            return new FormulaPackage(new FormulaData[] { SIG }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
