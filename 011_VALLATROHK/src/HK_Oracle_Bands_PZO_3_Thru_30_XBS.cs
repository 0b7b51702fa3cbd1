/*
 * Produces a down-crossing signal from a breadth score of ten close-based oscillators. It marks
 * bars where the score drops below its own three-bar moving average. Run derives a signed close
 * series, ten EMA ratios over periods 3 to 30, a 0-or-1 flag per ratio, and a score of 10 per set
 * flag. Only the crossing series is returned.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using EDGESCRIPT_BASE = JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PZO_3_Thru_30_XBS : EDGESCRIPT_BASE
    {
        public HK_Oracle_Bands_PZO_3_Thru_30_XBS()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;//Note implicit conversion with FormulaData +,-,*,/
            // Strict comparison: an unchanged close is treated as a decline and yields -C.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";
            // 100 times the ratio of the signed-series EMA to the close EMA at matching periods of
            // 3, 6, … 30. For positive closes the result lies between -100 and 100.
            FormulaData PZO5 = 100 * (EMA(R, 3) / EMA(C, 3));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 6) / EMA(C, 6));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 9) / EMA(C, 9));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 12) / EMA(C, 12));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 15) / EMA(C, 15));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 18) / EMA(C, 18));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 21) / EMA(C, 21));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 24) / EMA(C, 24));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 27) / EMA(C, 27));
            PZO45.Name = "PZO45";
            FormulaData PZO50 = 100 * (EMA(R, 30) / EMA(C, 30));
            PZO50.Name = "PZO50";

            // Each flag is 1 for a non-negative oscillator, including exactly zero, and 0
            // otherwise.
            FormulaData A5 = IF(PZO5 >= 0, 1.0f, 0.0f);
            A5.Name = "A5";
            FormulaData A10 = IF(PZO10 >= 0, 1.0f, 0.0f);
            A10.Name = "A10";
            FormulaData A15 = IF(PZO15 >= 0, 1.0f, 0.0f);
            A15.Name = "A15";
            FormulaData A20 = IF(PZO20 >= 0, 1.0f, 0.0f);
            A20.Name = "A20";
            FormulaData A25 = IF(PZO25 >= 0, 1.0f, 0.0f);
            A25.Name = "A25";
            FormulaData A30 = IF(PZO30 >= 0, 1.0f, 0.0f);
            A30.Name = "A30";
            FormulaData A35 = IF(PZO35 >= 0, 1.0f, 0.0f);
            A35.Name = "A35";
            FormulaData A40 = IF(PZO40 >= 0, 1.0f, 0.0f);
            A40.Name = "A40";
            FormulaData A45 = IF(PZO45 >= 0, 1.0f, 0.0f);
            A45.Name = "A45";
            FormulaData A50 = IF(PZO50 >= 0, 1.0f, 0.0f);
            A50.Name = "A50";

            // The score ranges from 0 to 100 in steps of 10. For example, all ten oscillators
            // non-negative gives 100, and none gives 0.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Simple three-bar average of the score. For example, 80, 70 and 60 average to 70, so
            // a drop to 50 on the next bar lands below the new average.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");

            // Marks bars where the score crosses below its three-bar average, the mirror of the
            // above-crossing formula.
            FormulaData XBS = CROSSBELOW(total, totalA);
            XBS.Name = "Event";
            XBS.SetAttrs("ColorRed");

            // Only the crossing series is returned, under the name Event that LongName also
            // reports.
            return new FormulaPackage(new FormulaData[] { XBS }, "");

        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        /// <summary>
        /// A short description about the function.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
