/*
 * Builds one event series from ten sign tests on EMAs of RAW, where RAW is V times C - REF(C, 1).
 * The EMA periods are 13, 26, 39 and so on up to 130. Each test gives a 1-or-0 term, and the ten
 * terms are summed and scaled into Total. Only the points where Total crosses below MA(Total, 3)
 * are returned.
 */
using JalveVel;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Force_Index_13_Thru_130_XBS : FormulaBase
    {

        public HK_Oracle_Bands_Force_Index_13_Thru_130_XBS()
        {

        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DP is stored before any series is built, so every expression that follows is
            // evaluated against this provider.
            this.DataProvider = DP;
            FormulaData RAW =  V*(C - REF(C, 1));
            RAW.Name = "RAW";


            // The number in each A name is not its period. A5 uses 13, each later term adds 13,
            // and A50 uses 130. A term is 1 when its EMA is zero or above, so a flat RAW counts as
            // 1.
            FormulaData A5 = IF((EMA(RAW, 13) >= 0), 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF((EMA(RAW, 26) >= 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((EMA(RAW, 39) >= 0), 1, 0);
            A15.Name = "A15";


            FormulaData A20 = IF((EMA(RAW, 52) >= 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF((EMA(RAW, 65) >= 0), 1, 0);
            A25.Name = "A25";


            FormulaData A30 = IF((EMA(RAW, 78) >= 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF((EMA(RAW, 91) >= 0), 1, 0);
            A35.Name = "A35";


            FormulaData A40 = IF((EMA(RAW, 104) >= 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF((EMA(RAW, 117) >= 0), 1, 0);
            A45.Name = "A45";


            FormulaData A50 = IF((EMA(RAW, 130) >= 0), 1, 0);
            A50.Name = "A50";



            // Ten terms, each 1 or 0, put Total in 0..100 in steps of 10. For example, seven
            // non-negative EMAs give 7 * 10 = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");


            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            FormulaData Evt = CROSSBELOW(Total,  TotalA);
            Evt.Name = "Event";
            Evt.SetAttrs("width2,ColorRed");

            // Evt is the only series placed in the package. Total and TotalA are named and styled
            // but are not returned.
            return new FormulaPackage(new FormulaData[] { Evt }, "");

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
