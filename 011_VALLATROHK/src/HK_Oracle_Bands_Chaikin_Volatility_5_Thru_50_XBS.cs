/*
 * Computes a volatility score from ten lookbacks and marks where the score falls below its own
 * short average. For each period n from 5 to 50 in steps of 5, EMA of HIGH - LOW over n is
 * compared with REF of itself at n as a percentage change. That change is reduced to a 1 or 0
 * flag. The flags are summed and scaled into Total, MA over 3 of Total gives TotalA, and
 * CROSSBELOW of Total against TotalA becomes Event, the only returned series.
 */
using JalveVel.Edge.Scripting;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK


{
    /// <summary>
    /// Registered under the "HK" category through UserCategoryAttribute.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Volatility_5_Thru_50_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any formula call below.
            base.DataProvider = DP;

            FormulaData EC5 = EMA(HIGH - LOW, 5);
            EC5.Name = "EC5";

            // When EC5 equals REF(EC5, 5), the numerator is 0 and CV5 is 0, which still sets A5 to
            // 1. For example, 2.0 against 2.0 gives 0.
            FormulaData CV5 = (EC5 - REF(EC5, 5)) / REF(EC5, 5) * 100;
            CV5.Name = "CV5";

            FormulaData EC10 = EMA(HIGH - LOW, 10);
            EC10.Name = "EC10";

            FormulaData CV10 = (EC10 - REF(EC10, 10)) / REF(EC10, 10) * 100;
            CV10.Name = "CV10";

            FormulaData EC15 = EMA(HIGH - LOW, 15);
            EC15.Name = "EC15";

            FormulaData CV15 = (EC15 - REF(EC15, 15)) / REF(EC15, 15) * 100;
            CV15.Name = "CV15";

            FormulaData EC20 = EMA(HIGH - LOW, 20);
            EC20.Name = "EC20";

            FormulaData CV20 = (EC20 - REF(EC20, 20)) / REF(EC20, 20) * 100;
            CV20.Name = "CV20";

            FormulaData EC25 = EMA(HIGH - LOW, 25);
            EC25.Name = "EC25";

            FormulaData CV25 = (EC25 - REF(EC25, 25)) / REF(EC25, 25) * 100;
            CV25.Name = "CV25";

            FormulaData EC30 = EMA(HIGH - LOW, 30);
            EC30.Name = "EC30";

            FormulaData CV30 = (EC30 - REF(EC30, 30)) / REF(EC30, 30) * 100;
            CV30.Name = "CV30";

            FormulaData EC35 = EMA(HIGH - LOW, 35);
            EC35.Name = "EC35";

            FormulaData CV35 = (EC35 - REF(EC35, 35)) / REF(EC35, 35) * 100;
            CV35.Name = "CV35";

            FormulaData EC40 = EMA(HIGH - LOW, 40);
            EC40.Name = "EC40";

            FormulaData CV40 = (EC40 - REF(EC40, 40)) / REF(EC40, 40) * 100;
            CV40.Name = "CV40";

            FormulaData EC45 = EMA(HIGH - LOW, 45);
            EC45.Name = "EC45";

            FormulaData CV45 = (EC45 - REF(EC45, 45)) / REF(EC45, 45) * 100;
            CV45.Name = "CV45";

            FormulaData EC50 = EMA(HIGH - LOW, 50);
            EC50.Name = "EC50";

            FormulaData CV50 = (EC50 - REF(EC50, 50)) / REF(EC50, 50) * 100;
            CV50.Name = "CV50";

            // IF yields the literal 1 or 0, so each flag adds at most one step to Total.
            FormulaData A5 = IF(CV5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(CV10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(CV15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(CV20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(CV25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(CV30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(CV35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(CV40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(CV45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(CV50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags, each 0 or 1, scaled by 10, keep Total between 0 and 100; 3 flags set
            // gives 30.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is derived from Total itself, so both sides of the cross below share the same
            // 0 to 100 scale.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Total is the first argument and TotalA the second; Event is colored red.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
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
