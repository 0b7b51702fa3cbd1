/*
 * Builds a signal from the closing price and fires when a 0–100 score turns up through its own
 * short average. Ten flags test whether the close, measured as a smoothed percentage distance from
 * an EMA, sits at or above that EMA. The EMA periods run from 7 to 70 in steps of 7. The flags are
 * summed and scaled into Total, Total is averaged over 3 bars, and the bar where Total crosses
 * above that average becomes Event, which Run returns to the host. A ladder of eleven fixed band
 * levels is built alongside.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula the host runs through Run. The class declares no fields, so every value is rebuilt
    /// on each call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_7_thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Abstand_7_thru_70_LANDANIX()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression below, because those expressions read price
            // data through the base class.
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 gives a band width of 10, so band1 through band11 step down as 100,
            // 90, … 0.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Percentage distance of the close from its 7-bar EMA. For example, a close of 102
            // against an EMA of 100 gives (2 * 100) / 102 ≈ 1.96. That value is smoothed by a
            // 3-bar EMA, and the flag is 1 when the result is zero or above, otherwise 0.
            FormulaData A5 = IF((EMA(((C - EMA(C, 7)) * 100 / C), 3) >= 0), 1, 0);
            A5.Name = "A5";
            // The following flags repeat the same test with EMA periods of 14, 21, and so on up to
            // 70.
            FormulaData A10 = IF((EMA(((C - EMA(C, 14)) * 100 / C), 3) >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((EMA(((C - EMA(C, 21)) * 100 / C), 3) >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((EMA(((C - EMA(C, 28)) * 100 / C), 3) >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((EMA(((C - EMA(C, 35)) * 100 / C), 3) >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((EMA(((C - EMA(C, 42)) * 100 / C), 3) >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((EMA(((C - EMA(C, 49)) * 100 / C), 3) >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((EMA(((C - EMA(C, 56)) * 100 / C), 3) >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((EMA(((C - EMA(C, 63)) * 100 / C), 3) >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((EMA(((C - EMA(C, 70)) * 100 / C), 3) >= 0), 1, 0);
            A50.Name = "A50";
            // Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10. For example,
            // seven flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, used as the line that Total is crossed against.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks bars where Total moves from below TotalA to above it. For example, Total going
            // from 60 to 80 while TotalA sits near 70.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");




            // Event is the one series placed in the returned package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            // Same text as the Name given to the output series.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
