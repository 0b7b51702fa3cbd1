/*
 * Scores the closing price from 0 to 100 and fires when that score turns down through its own
 * 3-bar average. Ten flags each check whether the close's percentage distance from an EMA,
 * smoothed by a 3-bar EMA, is zero or above. The EMA periods are 7 to 70 in steps of 7. The flags
 * are summed and multiplied by 10 into Total, averaged into TotalA, and the downward crossing
 * becomes Event, which Run returns. Eleven fixed band levels are built as well.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula invoked by the host through Run. It holds no fields, so each run starts fresh.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_7_thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Abstand_7_thru_70_XBS()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored ahead of every series expression below, since they draw price data through
            // the base class.
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // 110 / 11 makes each band 10 wide, so the eleven bands sit at 100, 90, … 0.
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
            // Percent gap between the close and its 7-bar EMA. For example, a close of 105 over an
            // EMA of 100 gives about 4.76. The gap is smoothed over 3 bars, and the flag is 1 when
            // the smoothed gap is zero or above.
            FormulaData A5 = IF((EMA(((C - EMA(C, 7)) * 100 / C), 3) >= 0), 1, 0);
            A5.Name = "A5";
            // The next flags repeat the test for EMA periods 14, 21, … 70.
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
            // Ten 0/1 flags scaled by 10 give a Total from 0 to 100 in steps of 10. For example,
            // nine flags at 1 give 90.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, the line the crossing is measured against.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks bars where Total passes from above TotalA to below it. For example, Total
            // falling from 80 to 60 while TotalA is near 70.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");




            // The returned package carries Event as its one series.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            // Same text as the Name given to Event.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
