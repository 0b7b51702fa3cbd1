/*
 * Computes the same ten-window volatility breadth score as the fixed-level variant: EMA of HIGH
 * minus LOW over 7 to 70 bars, percent change against one period back, one point per non-negative
 * window, times ten. Here Total is compared with its own 3-bar moving average rather than with 50,
 * so the signal is relative to recent score values and needs no fixed threshold. Only that
 * crossing series is returned.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_7_Thru_70_XBS : FormulaBase
    {

        public HK_Oracle_Bands_Chaikin_Volatility_7_Thru_70_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Each window uses the same number for the EMA period and the REF lookback (7, 14, …
            // 70), so longer windows compare over longer spans.
            FormulaData EC5 = EMA((HIGH - LOW), 7.0);
            EC5.Name = "EC5";
            // For example, EC5 at 1.5 now and 1.8 seven bars back gives (-0.3 / 1.8) * 100 ≈
            // -16.7. That is negative, so A5 below becomes 0.
            FormulaData CV5 = (((EC5 - REF(EC5, 7.0)) / REF(EC5, 7.0)) * 100.0);
            CV5.Name = "CV5";
            FormulaData EC10 = EMA((HIGH - LOW), 14.0);
            EC10.Name = "EC10";
            FormulaData CV10 = (((EC10 - REF(EC10, 14.0)) / REF(EC10, 14.0)) * 100.0);
            CV10.Name = "CV10";
            FormulaData EC15 = EMA((HIGH - LOW), 21.0);
            EC15.Name = "EC15";
            FormulaData CV15 = (((EC15 - REF(EC15, 21.0)) / REF(EC15, 21.0)) * 100.0);
            CV15.Name = "CV15";
            FormulaData EC20 = EMA((HIGH - LOW), 28.0);
            EC20.Name = "EC20";
            FormulaData CV20 = (((EC20 - REF(EC20, 28.0)) / REF(EC20, 28.0)) * 100.0);
            CV20.Name = "CV20";
            FormulaData EC25 = EMA((HIGH - LOW), 35.0);
            EC25.Name = "EC25";
            FormulaData CV25 = (((EC25 - REF(EC25, 35.0)) / REF(EC25, 35.0)) * 100.0);
            CV25.Name = "CV25";
            FormulaData EC30 = EMA((HIGH - LOW), 42.0);
            EC30.Name = "EC30";
            FormulaData CV30 = (((EC30 - REF(EC30, 42.0)) / REF(EC30, 42.0)) * 100.0);
            CV30.Name = "CV30";
            FormulaData EC35 = EMA((HIGH - LOW), 49.0);
            EC35.Name = "EC35";
            FormulaData CV35 = (((EC35 - REF(EC35, 49.0)) / REF(EC35, 49.0)) * 100.0);
            CV35.Name = "CV35";
            FormulaData EC40 = EMA((HIGH - LOW), 56.0);
            EC40.Name = "EC40";
            FormulaData CV40 = (((EC40 - REF(EC40, 56.0)) / REF(EC40, 56.0)) * 100.0);
            CV40.Name = "CV40";
            FormulaData EC45 = EMA((HIGH - LOW), 63.0);
            EC45.Name = "EC45";
            FormulaData CV45 = (((EC45 - REF(EC45, 63.0)) / REF(EC45, 63.0)) * 100.0);
            CV45.Name = "CV45";
            FormulaData EC50 = EMA((HIGH - LOW), 70.0);
            EC50.Name = "EC50";
            FormulaData CV50 = (((EC50 - REF(EC50, 70.0)) / REF(EC50, 70.0)) * 100.0);
            CV50.Name = "CV50";
            // Each A flag is 1 or 0, so the flags add up to a count of windows where volatility
            // has not fallen.
            FormulaData A5 = IF((CV5 >= 0.0), 1.0, 0.0);
            A5.Name = "A5";
            FormulaData A10 = IF((CV10 >= 0.0), 1.0, 0.0);
            A10.Name = "A10";
            FormulaData A15 = IF((CV15 >= 0.0), 1.0, 0.0);
            A15.Name = "A15";
            FormulaData A20 = IF((CV20 >= 0.0), 1.0, 0.0);
            A20.Name = "A20";
            FormulaData A25 = IF((CV25 >= 0.0), 1.0, 0.0);
            A25.Name = "A25";
            FormulaData A30 = IF((CV30 >= 0.0), 1.0, 0.0);
            A30.Name = "A30";
            FormulaData A35 = IF((CV35 >= 0.0), 1.0, 0.0);
            A35.Name = "A35";
            FormulaData A40 = IF((CV40 >= 0.0), 1.0, 0.0);
            A40.Name = "A40";
            FormulaData A45 = IF((CV45 >= 0.0), 1.0, 0.0);
            A45.Name = "A45";
            FormulaData A50 = IF((CV50 >= 0.0), 1.0, 0.0);
            A50.Name = "A50";
            // The result stays within 0 to 100 and always lands on a multiple of ten.
            FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10.0);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This average is the moving reference for the crossing below, not just a display
            // series.
            FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // This fires when Total drops under its own average. For example, with Totals 60, 60,
            // 40 the average is 53.3, so Total goes from 60 (above) to 40 (below).
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // The returned package holds Event alone.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }



        /// <summary>
        /// Shares its text with the Event series name.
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
    }
}
