/*
 * Scores the same ten price-zone ratios as a 0 to 100 count and returns an event series that marks
 * when that count crosses above the fixed level 50. Run assigns DP to DataProvider, builds R from
 * each close's direction, and divides EMA(R) by EMA(C) for periods 7, 14 and so on up to 70. Each
 * non-negative ratio adds 10 to Total. TotalA is computed, but the returned event depends only on
 * Total against 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{ 
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_7_Thru_70_XA50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;

            // A close equal to the prior close is not greater, so it yields -C and counts as a
            // down bar.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";

            // The sign of this ratio comes from EMA(R) whenever closes are positive, because the
            // EMA of the close is then positive.
            FormulaData PZO5 = 100 * (EMA(R, 7) / EMA(C, 7));
            PZO5.Name = "PZO5";

            FormulaData PZO10 = 100 * (EMA(R, 14) / EMA(C, 14));
            PZO10.Name = "PZO10";

            FormulaData PZO15 = 100 * (EMA(R, 21) / EMA(C, 21));
            PZO15.Name = "PZO15";

            FormulaData PZO20 = 100 * (EMA(R, 28) / EMA(C, 28));
            PZO20.Name = "PZO20";

            FormulaData PZO25 = 100 * (EMA(R, 35) / EMA(C, 35));
            PZO25.Name = "PZO25";

            FormulaData PZO30 = 100 * (EMA(R, 42) / EMA(C, 42));
            PZO30.Name = "PZO30";

            FormulaData PZO35 = 100 * (EMA(R, 49) / EMA(C, 49));
            PZO35.Name = "PZO35";

            FormulaData PZO40 = 100 * (EMA(R, 56) / EMA(C, 56));
            PZO40.Name = "PZO40";

            FormulaData PZO45 = 100 * (EMA(R, 63) / EMA(C, 63));
            PZO45.Name = "PZO45";

            FormulaData PZO50 = 100 * (EMA(R, 70) / EMA(C, 70));
            PZO50.Name = "PZO50";

            // A ratio of exactly zero passes >= 0 and sets the flag to 1.
            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";

            // The sum of ten 0/1 flags times 10 gives 0 to 100; with 7 ratios at or above zero,
            // Total is 70.
            FormulaData Total = (A5 + A10 + A15+ A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // 50 is the middle of Total's range, so this event marks bars where Total crosses
            // above it as more of the ten periods turn non-negative.
            FormulaData Arrow = CROSSABOVE(Total, 50);
            Arrow.Name = "Event";
            Arrow.SetAttrs("ColorGreen");
            
            return new FormulaPackage(new FormulaData[] { Arrow }, "");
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
