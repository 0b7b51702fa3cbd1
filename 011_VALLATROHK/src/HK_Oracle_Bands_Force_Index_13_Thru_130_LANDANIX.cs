/*
 * Marks the bars where a force-index breadth score climbs above its own 3-bar average. Raw force,
 * volume times the change in close from the previous bar, is smoothed by ten EMAs with spans from
 * 13 to 130 in steps of 13. Each EMA scores 1 when it is non-negative. Ten times their sum gives
 * Total, which runs from 0 to 100. Run needs DataProvider assigned before V and C are used.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_13_Thru_130_LANDANIX : FormulaBase
    {
        public override string LongName { get { return ("Event"); } }
        public override string Description { get { return (""); } }

        public HK_Oracle_Bands_Force_Index_13_Thru_130_LANDANIX()
            : base()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Raw = V * (C - REF(C, 1.0));
            Raw.Name = "RAW";
            // The spans here are multiples of 13 rather than 12, so every band reacts a little
            // more slowly than the 12-based set.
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
            // For example, four EMAs at or above zero give 40, and all ten give 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";

            Total.SetAttrs("Width2,ColorBlack");
            // TotalA trails Total, so a rising Total usually ends above it: for 30, 40, 60 the
            // mean is about 43.3, below 60.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event is the upward cross of Total over TotalA. It is the only series that is
            // returned, drawn in green.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");
            return (new FormulaPackage(new FormulaData[] { Event }));
        }
    }
}
