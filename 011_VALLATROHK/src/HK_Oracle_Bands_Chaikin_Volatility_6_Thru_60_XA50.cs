/*
 * Computes the same ten range-based flags as its sibling formulas, using bar range smoothed by EMA
 * over periods 6, 12, and so on up to 60, each compared with its REF value at that period. The
 * flags are added into Total. Only the final comparison differs: Event is CROSSABOVE of Total
 * against the fixed level 50. Run sets DataProvider first, derives every series from HIGH and LOW
 * through the chain EC, CV, A, Total, and returns a package holding Event alone.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute groups this formula with the others that share the "LANDERA" label.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_6_Thru_60_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Volatility_6_Thru_60_XA50()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This assignment comes first so that every series expression below is created after
            // the provider is in place.
            DataProvider = DP;

            var EC5 = EMA(HIGH - LOW, 6); EC5.Name = "EC5";
            // The percentage change is measured against the earlier value: an EC5 of 3.0 with a
            // REF value of 4.0 yields (-1.0 / 4.0) * 100 = -25.
            var CV5 = ((EC5 - REF(EC5, 6)) / REF(EC5, 6)) * 100; CV5.Name = "CV5";

            var EC10 = EMA(HIGH - LOW, 12); EC10.Name = "EC10";
            var CV10 = ((EC10 - REF(EC10, 12)) / REF(EC10, 12)) * 100; CV10.Name = "CV10";

            var EC15 = EMA(HIGH - LOW, 18); EC15.Name = "EC15";
            var CV15 = ((EC15 - REF(EC15, 18)) / REF(EC15, 18)) * 100; CV15.Name = "CV15";

            var EC20 = EMA(HIGH - LOW, 24); EC20.Name = "EC20";
            var CV20 = ((EC20 - REF(EC20, 24)) / REF(EC20, 24)) * 100; CV20.Name = "CV20";

            var EC25 = EMA(HIGH - LOW, 30); EC25.Name = "EC25";
            var CV25 = ((EC25 - REF(EC25, 30)) / REF(EC25, 30)) * 100; CV25.Name = "CV25";

            var EC30 = EMA(HIGH - LOW, 36); EC30.Name = "EC30";
            var CV30 = ((EC30 - REF(EC30, 36)) / REF(EC30, 36)) * 100; CV30.Name = "CV30";

            var EC35 = EMA(HIGH - LOW, 42); EC35.Name = "EC35";
            var CV35 = ((EC35 - REF(EC35, 42)) / REF(EC35, 42)) * 100; CV35.Name = "CV35";

            var EC40 = EMA(HIGH - LOW, 48); EC40.Name = "EC40";
            var CV40 = ((EC40 - REF(EC40, 48)) / REF(EC40, 48)) * 100; CV40.Name = "CV40";

            var EC45 = EMA(HIGH - LOW, 54); EC45.Name = "EC45";
            var CV45 = ((EC45 - REF(EC45, 54)) / REF(EC45, 54)) * 100; CV45.Name = "CV45";

            var EC50 = EMA(HIGH - LOW, 60); EC50.Name = "EC50";
            var CV50 = ((EC50 - REF(EC50, 60)) / REF(EC50, 60)) * 100; CV50.Name = "CV50";

            // A negative change such as -25 yields 0 and anything at or above zero yields 1, so
            // each A series holds only 0 or 1.
            var A5 = IF(CV5 >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(CV10 >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(CV15 >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(CV20 >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(CV25 >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(CV30 >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(CV35 >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(CV40 >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(CV45 >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(CV50 >= 0, 1, 0); A50.Name = "A50";

            // Each set flag adds 10, so Total runs from 0 with no flags up to 100 with all ten.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Because Total only takes multiples of 10, a value above 50 means at least six of the
            // ten flags are set.
            var Event = CROSSABOVE(Total, 50); Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event is returned; Total and TotalA are named and styled but not part of the
            // package.
            return new FormulaPackage(new FormulaData[] { Event }, "");

        }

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
