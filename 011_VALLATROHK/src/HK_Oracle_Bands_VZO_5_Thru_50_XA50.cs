/*
 * Scores bars by how many of ten EMA ratios of R to V are non-negative, and returns an Event
 * series where that score crosses above the fixed level 50. R is derived from C and V, fed into
 * ratio series with periods 5 through 50, turned into 0/1 flags, and summed and scaled into Total.
 * Event depends only on Total and the constant.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_5_Thru_50_XA50 : FormulaBase
    {
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Set before any series is built so the calculations below use DP.
            DataProvider = DP;

            // Uses a strict > against the previous C, so a flat bar contributes -V.
            FormulaData R = IF(C > REF(C,1), V, -V);
            R.Name = "R";

            // Periods 5, 10, ... 50 in steps of 5, matching the numbers in the names.
            FormulaData VZO5 = 100 * (EMA(R, 5) / EMA(V, 5));
            VZO5.Name = "VZO5";
            FormulaData VZO10 = 100 * (EMA(R, 10) / EMA(V, 10));
            VZO10.Name = "VZO10";
            FormulaData VZO15 = 100 * (EMA(R, 15) / EMA(V, 15));
            VZO15.Name = "VZO15";
            FormulaData VZO20 = 100 * (EMA(R, 20) / EMA(V, 20));
            VZO20.Name = "VZO20";
            FormulaData VZO25 = 100 * (EMA(R, 25) / EMA(V, 25));
            VZO25.Name = "VZO25";
            FormulaData VZO30 = 100 * (EMA(R, 30) / EMA(V, 30));
            VZO30.Name = "VZO30";
            FormulaData VZO35 = 100 * (EMA(R, 35) / EMA(V, 35));
            VZO35.Name = "VZO35";
            FormulaData VZO40 = 100 * (EMA(R, 40) / EMA(V, 40));
            VZO40.Name = "VZO40";
            FormulaData VZO45 = 100 * (EMA(R, 45) / EMA(V, 45));
            VZO45.Name = "VZO45";
            FormulaData VZO50 = 100 * (EMA(R, 50) / EMA(V, 50));
            VZO50.Name = "VZO50";

            // Because the test is >=, a ratio of exactly 0 still sets the flag to 1.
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

            // Each flag adds 10, so Total lies in 0 to 100; six non-negative ratios give 60, and
            // 50 means exactly five.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Unlike the sibling formulas, the reference is the constant 50 rather than TotalA, so
            // the signal marks the score rising past five of ten flags.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event is handed back.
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
