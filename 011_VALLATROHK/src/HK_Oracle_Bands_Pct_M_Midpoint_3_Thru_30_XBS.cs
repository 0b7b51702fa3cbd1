/*
 * Builds the same ten-window score as the fixed-level variant: the share of windows from 3 to 30
 * bars where the close is above the high/low midpoint, scaled to 0–100. Here the returned signal
 * marks bars where that score crosses below its own 3-bar average. Run computes the position
 * series B, the 0/1 flags A, Total and TotalA in that order, and only the crossing series is
 * handed back.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_3_Thru_30_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Pct_M_Midpoint_3_Thru_30_XBS() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any formula is built, because the C, H and L data used below come
            // from the base class.
            DataProvider = DP;


            // Close position within the 3-bar range on a -100 to +100 scale, for example HHV 12,
            // LLV 8, close 9 gives 100*(18-20)/4 = -50.
            FormulaData B5 = 100 * (2 * C - HHV(H, 3) - LLV(L, 3)) / (HHV(H, 3) - LLV(L, 3));
            B5.Name = "B5";
            B5.SetAttrs("ColorGreen");
            // The later B series use windows of 6, 9 and so on up to 30 bars, growing by 3 each
            // step.
            FormulaData B10 = 100 * (2 * C - HHV(H, 6) - LLV(L, 6)) / (HHV(H, 6) - LLV(L, 6));
            B10.Name = "B10";
            B10.SetAttrs("ColorGreen");
            FormulaData B15 = 100 * (2 * C - HHV(H, 9) - LLV(L, 9)) / (HHV(H, 9) - LLV(L, 9));
            B15.Name = "B15";
            B15.SetAttrs("ColorGreen");
            FormulaData B20 = 100 * (2 * C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12));
            B20.Name = "B20";
            B20.SetAttrs("ColorGreen");

            FormulaData B25 = 100 * (2 * C - HHV(H, 15) - LLV(L, 15)) / (HHV(H, 15) - LLV(L, 15));
            B25.Name = "B25";
            B25.SetAttrs("ColorGreen");
            FormulaData B30 = 100 * (2 * C - HHV(H, 18) - LLV(L, 18)) / (HHV(H, 18) - LLV(L, 18));
            B30.Name = "B30";
            B30.SetAttrs("ColorGreen");
            FormulaData B35 = 100 * (2 * C - HHV(H, 21) - LLV(L, 21)) / (HHV(H, 21) - LLV(L, 21));
            B35.Name = "B35";
            B35.SetAttrs("ColorGreen");
            FormulaData B40 = 100 * (2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24));
            B40.Name = "B40";
            B40.SetAttrs("ColorGreen");
            FormulaData B45 = 100 * (2 * C - HHV(H, 27) - LLV(L, 27)) / (HHV(H, 27) - LLV(L, 27));
            B45.Name = "B45";
            B45.SetAttrs("ColorGreen");

            FormulaData B50 = 100 * (2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30));
            B50.Name = "B50";
            B50.SetAttrs("ColorGreen");






            // Equals 1 only when the close is strictly above the window midpoint.
            FormulaData A5 = IF(B5 > 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(B10 > 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(B15 > 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(B20 > 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(B25 > 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(B30 > 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(B35 > 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(B40 > 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(B45 > 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(B50 > 0, 1, 0);
            A50.Name = "A50";








            // Counts the windows above their midpoints and scales by 10, so Total runs from 0 to
            // 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Trailing 3-bar mean of Total; for example, Totals of 80, 70 and 30 average to 60.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares Total with its own average instead of a fixed level, so a drop such as from
            // 80 to 30 can trigger even when Total stays high overall.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");






            // The package holds just the Event series.
            return new FormulaPackage(new FormulaData[]
            {
                Event
            }, "");

        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

    }
}
