/*
 * Counts how many of ten close-price oscillators are non-negative, scales that count to a 0–100
 * score, and reports where the score crosses above its own three-bar average. Run takes each step
 * in order: a signed close series feeds ten ratio oscillators, each oscillator becomes a 0-or-1
 * flag, and the flags are summed and scaled. Only the final crossing series is handed back to the
 * host.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using EDGESCRIPT_BASE = JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PZO_3_Thru_30_LANDANIX : EDGESCRIPT_BASE
    {
        public HK_Oracle_Bands_PZO_3_Thru_30_LANDANIX()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;//Note implicit conversion with FormulaData +,-,*,/
            // The test is strictly greater than, so a bar whose close equals the previous close
            // counts as falling and contributes -C.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";
            // Each oscillator is 100 times the EMA of the signed series over the EMA of the close
            // at the same period. Periods run 3, 6, … 30 and do not match the numbers in the
            // variable names. With positive closes, R's magnitude never exceeds C, so each value
            // stays within -100 to 100.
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

            // Zero passes the >= test, so an oscillator sitting at exactly 0 sets its flag to 1.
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

            // Ten flags, each 0 or 1, times 10 give a score in steps of 10 from 0 to 100. For
            // example, seven non-negative oscillators give 70.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the score. For example, scores of 60, 70 and 80 average
            // to 70.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");

            // Marks bars where the score crosses above its three-bar average. The name Event
            // matches what LongName reports.
            FormulaData LandaNix = CROSSABOVE(total, totalA);
            LandaNix.Name = "Event";
            LandaNix.SetAttrs("ColorGreen");

            // Only the crossing series is packaged, so Total and TotalA carry display attributes
            // but are not returned.
            return new FormulaPackage(new FormulaData[] { LandaNix }, "");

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
