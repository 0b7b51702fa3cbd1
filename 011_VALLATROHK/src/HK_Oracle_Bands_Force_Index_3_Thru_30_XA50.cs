/*
 * Builds one event series from ten sign tests on EMAs of RAW, where RAW is V times C - REF(C, 1).
 * The EMA periods are 3, 6 and so on up to 30. Each test gives a 1-or-0 term, and the ten terms
 * are summed and multiplied by 10 into Total. The returned series marks where Total crosses above
 * the fixed level 50, in green.
 */
using JalveVel;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Force_Index_3_Thru_30_XA50 : FormulaBase
    {

        public HK_Oracle_Bands_Force_Index_3_Thru_30_XA50()
        {

        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DP is stored before any series is built, so RAW and everything derived from it use
            // this provider.
            this.DataProvider = DP;
            FormulaData RAW =  V*(C - REF(C, 1));
            RAW.Name = "RAW";


            // The number in each A name is not its period. A5 uses 3, each later term adds 3, and
            // A50 uses 30. An EMA of exactly zero still gives 1.
            FormulaData A5 = IF((EMA(RAW, 3) >= 0), 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF((EMA(RAW, 6) >= 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((EMA(RAW, 9) >= 0), 1, 0);
            A15.Name = "A15";


            FormulaData A20 = IF((EMA(RAW, 12) >= 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF((EMA(RAW, 15) >= 0), 1, 0);
            A25.Name = "A25";


            FormulaData A30 = IF((EMA(RAW, 18) >= 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF((EMA(RAW, 21) >= 0), 1, 0);
            A35.Name = "A35";


            FormulaData A40 = IF((EMA(RAW, 24) >= 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF((EMA(RAW, 27) >= 0), 1, 0);
            A45.Name = "A45";


            FormulaData A50 = IF((EMA(RAW, 30) >= 0), 1, 0);
            A50.Name = "A50";



            // Total moves in steps of 10 within 0..100. For example, six non-negative EMAs give
            // 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");


            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, the level 50 means exactly five of the ten terms
            // are 1. Evt is the only series returned.
            FormulaData Evt = CROSSABOVE(Total,  50);
            Evt.Name = "Event";
            Evt.SetAttrs("ColorGreen");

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
