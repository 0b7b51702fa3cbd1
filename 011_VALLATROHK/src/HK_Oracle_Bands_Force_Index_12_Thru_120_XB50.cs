/*
 * Flags the bars where a breadth score of force-index trends falls through its midline. Each bar's
 * raw force, volume times the change in close from the previous bar, is smoothed by ten EMAs with
 * spans from 12 to 120 in steps of 12. Each smoothed value becomes 1 when it is non-negative and 0
 * otherwise. Ten times their sum gives Total, a score from 0 to 100. Run must assign DataProvider
 * first, because V, C and the series functions read from it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_12_Thru_120_XB50 : FormulaBase
    {
        public override string LongName { get { return ("Event"); } }
        public override string Description { get { return (""); } }

        public HK_Oracle_Bands_Force_Index_12_Thru_120_XB50()
            : base()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Raw force per bar: a close up 2 on volume 1000 gives 2000, and a down close gives a
            // negative value of the same kind.
            FormulaData Raw = V * (C - REF(C, 1.0));
            Raw.Name = "RAW";
            // The comparison is >= 0, so an EMA that sits exactly at zero adds to the score.
            FormulaData A5 = IF(EMA(Raw, 12.0) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(EMA(Raw, 24.0) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(EMA(Raw, 36.0) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(EMA(Raw, 48.0) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(EMA(Raw, 60.0) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(EMA(Raw, 72.0) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(EMA(Raw, 84.0) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(EMA(Raw, 96.0) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(EMA(Raw, 108.0) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(EMA(Raw, 120.0) >= 0, 1, 0);
            A50.Name = "A50";
            // Ten flags of 0 or 1 times 10 scale to 0..100, for example seven non-negative EMAs
            // give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";

            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The test is against the fixed level 50, so a move from 60 to 40 is marked; the
            // returned package holds Event alone.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");
            return (new FormulaPackage(new FormulaData[] { Event }));
        }
    }
}
