/*
 * Marks the bars where a force-index breadth score rises through 50. Volume times the
 * close-to-close change is smoothed by ten EMAs with spans from 13 to 130 in steps of 13. Each
 * non-negative EMA counts 1, and the count times ten gives Total, a score from 0 to 100.
 * DataProvider must be set at the top of Run, because every later series depends on it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_13_Thru_130_XA50 : FormulaBase
    {
        public override string LongName { get { return ("Event"); } }
        public override string Description { get { return (""); } }

        public HK_Oracle_Bands_Force_Index_13_Thru_130_XA50()
            : base()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // On an up day of 1.5 with volume 400, Raw is 600.
            FormulaData Raw = V * (C - REF(C, 1.0));
            Raw.Name = "RAW";
            // An EMA value of exactly zero counts as 1 because the test is >=.
            FormulaData A5 = IF(EMA(Raw, 13.0) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(EMA(Raw, 26.0) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(EMA(Raw, 39.0) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(EMA(Raw, 52.0) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(EMA(Raw, 65.0) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(EMA(Raw, 78.0) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(EMA(Raw, 91.0) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(EMA(Raw, 104.0) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(EMA(Raw, 117.0) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(EMA(Raw, 130.0) >= 0, 1, 0);
            A50.Name = "A50";
            // Because Total moves in steps of 10, a rise through 50 means a step such as 40 to 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";

            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The crossing is tested against the constant 50; TotalA is computed but is not used
            // in the test.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");
            return (new FormulaPackage(new FormulaData[] { Event }));
        }
    }
}
