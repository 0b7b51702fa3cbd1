/*
 * Counts how many of ten smoothed ratios of R to V are non-negative, scales that count to a 0 to
 * 100 score, and returns one Event series marking where the score crosses below its own three-bar
 * MA. Each step feeds the next: R, then ten ratio series, then 0/1 flags, then Total and TotalA,
 * and finally Event.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_4_Thru_40_XBS : FormulaBase
    {
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base before any series below is built from it.
            DataProvider = DP;

            // The test is a strict >, so a bar where C equals REF(C,1) takes -V rather than V.
            FormulaData R = IF(C > REF(C,1), V, -V);
            R.Name = "R";

            // Periods here run 4, 8, ... 40 in steps of 4, so the number in each name is not the
            // period: VZO5 uses 4 and VZO50 uses 40.
            FormulaData VZO5 = 100 * (EMA(R, 4) / EMA(V, 4));
            VZO5.Name = "VZO5";
            FormulaData VZO10 = 100 * (EMA(R, 8) / EMA(V, 8));
            VZO10.Name = "VZO10";
            FormulaData VZO15 = 100 * (EMA(R, 12) / EMA(V, 12));
            VZO15.Name = "VZO15";
            FormulaData VZO20 = 100 * (EMA(R, 16) / EMA(V, 16));
            VZO20.Name = "VZO20";
            FormulaData VZO25 = 100 * (EMA(R, 20) / EMA(V, 20));
            VZO25.Name = "VZO25";
            FormulaData VZO30 = 100 * (EMA(R, 24) / EMA(V, 24));
            VZO30.Name = "VZO30";
            FormulaData VZO35 = 100 * (EMA(R, 28) / EMA(V, 28));
            VZO35.Name = "VZO35";
            FormulaData VZO40 = 100 * (EMA(R, 32) / EMA(V, 32));
            VZO40.Name = "VZO40";
            FormulaData VZO45 = 100 * (EMA(R, 36) / EMA(V, 36));
            VZO45.Name = "VZO45";
            FormulaData VZO50 = 100 * (EMA(R, 40) / EMA(V, 40));
            VZO50.Name = "VZO50";

            // Because the test is >=, a ratio of exactly 0 still sets its flag to 1.
            FormulaData A5 = IF(VZO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(VZO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(VZO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(VZO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(VZO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(VZO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(VZO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(VZO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(VZO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(VZO50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 gives a score from 0 to 100 in steps of 10; for example, seven
            // non-negative ratios give 70.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Total is compared with its own smoothed copy rather than a fixed level, so the
            // signal tracks recent changes in the count.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Only Event goes into the returned package; the other named series stay inside Run.
            return new FormulaPackage(new FormulaData[] {Event},"");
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
