/*
 * Scores momentum over ten spans of 11 to 110 bars and marks the bars where that score crosses
 * above the fixed level 50. Each span's close-minus-earlier-close difference becomes 1 or 0 by its
 * sign. Ten of these flags are summed and scaled into a score, and only the crossing series is
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_11_Thru_110_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_11_Thru_110_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first, ahead of every series expression built below.
            DataProvider = DP;

            // Each lookback is a multiple of 11, from 11 up to 110 bars, regardless of the number
            // in the series name.
            FormulaData MTM5 = CLOSE - REF(CLOSE, 11);
            MTM5.Name = "MTM5";

            FormulaData MTM10 = (CLOSE - REF(CLOSE, 22));
            MTM10.Name = "MTM10";

            FormulaData MTM15 = (CLOSE - REF(CLOSE, 33));
            MTM15.Name = "MTM15";

            FormulaData MTM20 = (CLOSE - REF(CLOSE, 44));
            MTM20.Name = "MTM20";

            FormulaData MTM25 = (CLOSE - REF(CLOSE, 55));
            MTM25.Name = "MTM25";

            FormulaData MTM30 = (CLOSE - REF(CLOSE, 66));
            MTM30.Name = "MTM30";

            FormulaData MTM35 = (CLOSE - REF(CLOSE, 77));
            MTM35.Name = "MTM35";

            FormulaData MTM40 = (CLOSE - REF(CLOSE, 88));
            MTM40.Name = "MTM40";

            FormulaData MTM45 = (CLOSE - REF(CLOSE, 99));
            MTM45.Name = "MTM45";

            FormulaData MTM50 = (CLOSE - REF(CLOSE, 110));
            MTM50.Name = "MTM50";

            // Because the test is >= 0, an unchanged close over a span adds 1 to the count.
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

            // The scale by 10 puts the score on a 0 to 100 range in steps of 10, so it can sit
            // exactly on 50 when five spans are up and five are down.
            FormulaData TOT = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            TOT.Name = "Total";
            TOT.SetAttrs("Width2,ColorBlack");

            FormulaData TOTA = MA(TOT, 3);
            TOTA.Name = "TotalA";
            TOTA.SetAttrs("Width2,ColorRed");

            // The crossing is tested against the constant 50, not against TotalA.
            FormulaData SIG = CROSSABOVE(TOT, 50);
            SIG.Name = "Event";
            SIG.SetAttrs("width2,colorGreen");

            // The returned package holds just this one series.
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
