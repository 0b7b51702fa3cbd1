/*
 * Scores ten price-zone ratios of the close as a 0 to 100 count and returns an event series that
 * marks when that count crosses below the fixed level 50. After assigning DP to DataProvider, Run
 * builds R as plus or minus the close by bar direction and divides EMA(R) by EMA(C) for the ten
 * periods from 7 to 70. Each non-negative ratio becomes a flag worth 10 in Total. Only the
 * downward crossing is returned, colored red.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{ 
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_7_Thru_70_XB50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;

            // The strict > makes an unchanged close produce -C, grouping flat bars with falling
            // ones.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";

            // For positive closes the denominator is positive, so the ratio is below zero only
            // when the EMA of the signed closes is.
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

            // Ratios at exactly zero pass >= 0 and count as 1, not 0.
            FormulaData B5 = IF(PZO5 >= 0, 1, 0);
            B5.Name = "A5";

            FormulaData B10 = IF(PZO10 >= 0, 1, 0);
            B10.Name = "A10";

            FormulaData B15 = IF(PZO15 >= 0, 1, 0);
            B15.Name = "A15";

            FormulaData B20 = IF(PZO20 >= 0, 1, 0);
            B20.Name = "A20";

            FormulaData B25 = IF(PZO25 >= 0, 1, 0);
            B25.Name = "A25";

            FormulaData B30 = IF(PZO30 >= 0, 1, 0);
            B30.Name = "A30";

            FormulaData B35 = IF(PZO35 >= 0, 1, 0);
            B35.Name = "A35";

            FormulaData B40 = IF(PZO40 >= 0, 1, 0);
            B40.Name = "A40";

            FormulaData B45 = IF(PZO45 >= 0, 1, 0);
            B45.Name = "A45";

            FormulaData B50 = IF(PZO50 >= 0, 1, 0);
            B50.Name = "A50";

            // Ten flags scaled by 10 give 0 to 100; 4 non-negative ratios, for example, give Total
            // = 40, which is below 50.
            FormulaData Total = (B5 + B10 + B15+ B20 + B25 + B30 + B35 + B40 + B45 + B50) * 10 ;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The event marks bars where Total crosses below 50, the middle of its range, as more
            // of the ten ratios fall below zero; TotalA plays no part in it.
            FormulaData Arrow = CROSSBELOW(Total, 50);
            Arrow.Name = "Event";
            Arrow.SetAttrs("ColorRed");
            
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
