/*
 * Marks the bars where a force-index breadth score dips below its own short average. Raw force,
 * volume times the change in close, is smoothed by ten EMAs with spans from 12 to 120 in steps of
 * 12. Each EMA counts 1 when it is non-negative, and ten times that count gives Total, from 0 to
 * 100. TotalA is a 3-bar mean of Total. DataProvider must be set before any series is read.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_12_Thru_120_XBS : FormulaBase
    {
        public override string LongName { get { return ("Event"); } }
        public override string Description { get { return (""); } }

        public HK_Oracle_Bands_Force_Index_12_Thru_120_XBS()
            : base()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The sign of Raw follows the direction of the close; a volume of zero gives 0, which
            // the EMA tests below count as non-negative.
            FormulaData Raw = V * (C - REF(C, 1.0));
            Raw.Name = "RAW";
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
            // Total moves only in steps of 10, for example from 90 to 60 when three EMAs turn
            // negative on the same bar.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";

            Total.SetAttrs("Width2,ColorBlack");
            // The three-bar mean of 70, 60 and 40 is about 56.7, so Total at 40 sits below it.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The reference line here is TotalA, not a fixed level, so Event can mark a drop at
            // any score band.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");
            return (new FormulaPackage(new FormulaData[] { Event }));
        }
    }
}
