/*
 * Builds a single-signal chart formula that scores trend breadth: for each bar it takes the
 * typical price, checks the sign of a Commodity Channel Index over ten windows from 10 to 100
 * bars, and scales the count of non-negative ones to a 0–100 score. The score is smoothed with a
 * 3-bar moving average, and the returned Event series tests the score crossing above that average.
 * Eleven styled horizontal levels from 100 down to 0 are also built along the way.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_10_Thru_100_LANDANIX : FormulaBase
    {
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series work below, including the HIGH, LOW and CLOSE reads.
            base.DataProvider = DP;

            // Plain numbers become FormulaData through implicit conversion, so they can mix with
            // series in the arithmetic below.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 gives 10, the step between adjacent levels.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each level is the previous one less BandWidth: band1 = 110 - 10 = 100, band2 = 90,
            // and so on down to band11 = 0.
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

            // Typical price is the mean of high, low and close, e.g. (12 + 9 + 10.5) / 3 = 10.5.
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";

            //CCI
            FormulaData A5 = IF(((TYP - MA(TYP, 10)) / (.015 * AVEDEV(TYP, 10)) >= 0), 1, 0);
            // A5 is 1 when the 10-bar CCI, (TYP - MA) / (0.015 × mean deviation), is zero or
            // above, else 0; with a positive mean deviation this is the same as TYP being at or
            // above its 10-bar average.
            A5.Name = "A5";

            // Each following flag repeats the test with a window 10 bars longer, ending at 100
            // bars for A50.
            FormulaData A10 = IF(((TYP - MA(TYP, 20)) / (.015 * AVEDEV(TYP, 20)) >= 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(((TYP - MA(TYP, 30)) / (.015 * AVEDEV(TYP, 30)) >= 0), 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(((TYP - MA(TYP, 40)) / (.015 * AVEDEV(TYP, 40)) >= 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(((TYP - MA(TYP, 50)) / (.015 * AVEDEV(TYP, 50)) >= 0), 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(((TYP - MA(TYP, 60)) / (.015 * AVEDEV(TYP, 60)) >= 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(((TYP - MA(TYP, 70)) / (.015 * AVEDEV(TYP, 70)) >= 0), 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(((TYP - MA(TYP, 80)) / (.015 * AVEDEV(TYP, 80)) >= 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(((TYP - MA(TYP, 90)) / (.015 * AVEDEV(TYP, 90)) >= 0), 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(((TYP - MA(TYP, 100)) / (.015 * AVEDEV(TYP, 100)) >= 0), 1, 0);
            A50.Name = "A50";
            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; seven non-negative
            // windows give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar simple average of the score, e.g. 60, 70 and 80 average to 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The score crossing above its own average, e.g. average 80 with score 70, then score
            // 90 against (…+70+90)/3.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");

            // Only Event is packaged, so it is the sole series this formula outputs.
            return new FormulaPackage(new FormulaData[1] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        #endregion
    }
}
