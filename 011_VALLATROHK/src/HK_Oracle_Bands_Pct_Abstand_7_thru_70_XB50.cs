/*
 * Computes the same 0–100 score of the close as its sibling formulas, but signals when that score
 * falls through the fixed level 50. Each of ten flags is 1 when the 3-bar EMA of the close's
 * percentage distance from an EMA is zero or above. The EMA periods are 7, 14, … 70. Total is ten
 * times the flag sum. A 3-bar average and eleven band levels are also built, and Run returns Event
 * as its output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Host-run formula with no fields of its own; Run rebuilds all series on each call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_7_thru_70_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Abstand_7_thru_70_XB50()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before the first series is built, since the expressions below take price data
            // through the base class.
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // With 110 and 0 as bounds and 11 bands, each band is 10 wide, so band1 is 100 and
            // band11 is 0.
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
            // (C - EMA(C, 7)) * 100 / C is the close's distance from its 7-bar EMA in percent. For
            // example, a close of 98 against an EMA of 100 gives about -2.04. After 3-bar EMA
            // smoothing, a value of zero or above yields 1, and anything negative yields 0.
            FormulaData A5 = IF((EMA(((C - EMA(C, 7)) * 100 / C), 3) >= 0), 1, 0);
            A5.Name = "A5";
            // The remaining flags use EMA periods of 14 through 70, each 7 more than the last.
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
            // The sum of ten 0/1 flags, times 10, puts Total on a 0–100 scale in steps of 10. For
            // example, four flags set give 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Compares Total with the constant 50, the middle of its range. It marks bars where
            // Total drops through that level, for example from 60 to 40 as two flags turn to 0.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");




            // Event is the single series handed back in the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            // Matches the output series' Name.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
