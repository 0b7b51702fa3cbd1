/*
 * Computes a breadth score for bar-range volatility. Ten windows, 7 through 70 bars in steps of 7,
 * each take an EMA of HIGH minus LOW and compare it with its own value the same number of bars
 * earlier, as a percent change. Each window whose change is zero or positive scores one, and the
 * sum times ten gives Total, which runs from 0 to 100 in steps of 10. Only the bars where Total
 * crosses below 50 are returned.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_7_Thru_70_XB50 : FormulaBase
    {

        public HK_Oracle_Bands_Chaikin_Volatility_7_Thru_70_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // The suffixes 5 through 50 label the ten windows, while the actual periods are 7
            // through 70. Each EC series smooths the bar range HIGH minus LOW over its period.
            FormulaData EC5 = EMA((HIGH - LOW), 7.0);
            EC5.Name = "EC5";
            // This is the percent change of the smoothed range against itself one period back. For
            // example, if EC5 is 2.2 now and 2.0 seven bars ago, CV5 is (0.2 / 2.0) * 100 = 10.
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
            // An unchanged range (CV exactly 0) counts as a rising window, because the test is >=
            // rather than >.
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
            // Total counts the windows with non-negative change, times ten. For example, if six of
            // the ten A flags are 1, Total is 60.
            FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10.0);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar moving average of Total. It gets a name and plot attributes but is
            // not part of the returned package.
            FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // This marks Total passing downward through the fixed level 50, for example going from
            // 60 on one bar to 40 on the next.
            FormulaData Event = CROSSBELOW(Total, 50.0);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // Only Event goes into the package. Total and TotalA are intermediate values.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }



        /// <summary>
        /// Uses the same text as the returned series name.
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
