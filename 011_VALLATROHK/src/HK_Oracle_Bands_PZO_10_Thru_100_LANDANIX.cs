/*
 * Counts, bar by bar, how many of ten close-based ratios are zero or positive and returns one
 * signal series for the chart. R turns each close into a signed value. Ten EMA ratios with lengths
 * 10 to 100 feed ten 0/1 flags, which sum into a 0–100 score called Total. Event fires where Total
 * crosses above its own 3-bar average, and Event is the only series handed back to the host.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_10_Thru_100_LANDANIX : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // R is +C when the close rose over the prior bar and -C otherwise, so an unchanged
            // close counts as negative; e.g. closes 10 then 11 give 11, closes 11 then 11 give
            // -11.
            var R = IF(C > REF(C, 1), C, -C); R.Name = "R";
            // Calculate PZO
            var PZO5 = 100 * EMA(R, 10) / EMA(C, 10); PZO5.Name = "PZO5";
            var PZO10 = 100 * EMA(R, 20) / EMA(C, 20); PZO10.Name = "PZO10";
            var PZO15 = 100 * EMA(R, 30) / EMA(C, 30); PZO15.Name = "PZO15";
            var PZO20 = 100 * EMA(R, 40) / EMA(C, 40); PZO20.Name = "PZO20";
            var PZO25 = 100 * EMA(R, 50) / EMA(C, 50); PZO25.Name = "PZO25";
            var PZO30 = 100 * EMA(R, 60) / EMA(C, 60); PZO30.Name = "PZO30";
            var PZO35 = 100 * EMA(R, 70) / EMA(C, 70); PZO35.Name = "PZO35";
            var PZO40 = 100 * EMA(R, 80) / EMA(C, 80); PZO40.Name = "PZO40";
            var PZO45 = 100 * EMA(R, 90) / EMA(C, 90); PZO45.Name = "PZO45";
            var PZO50 = 100 * EMA(R, 100) / EMA(C, 100); PZO50.Name = "PZO50";

            var width = (FormulaData)11; width.Name = "width"; //number of regions
            var lowest = (FormulaData)0; lowest.Name = "lowest";
            var highest = (FormulaData)110; highest.Name = "highest";

            // With the constants above, BandWidth is (110 - 0) / 11 = 10, so band1 through band11
            // step down from 100 to 0 in tens.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            var band1 = highest - BandWidth;
            var band2 = band1 - BandWidth;
            var band3 = band2 - BandWidth;
            var band4 = band3 - BandWidth;
            var band5 = band4 - BandWidth;
            var band6 = band5 - BandWidth;
            var band7 = band6 - BandWidth;
            var band8 = band7 - BandWidth;
            var band9 = band8 - BandWidth;
            var band10 = band9 - BandWidth;
            var band11 = band10 - BandWidth;

            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // A flag is 1 when its ratio is zero or above and 0 when below, so a ratio of exactly
            // zero still counts toward Total.
            var A5 = IF(PZO5 >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(PZO10 >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(PZO15 >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(PZO20 >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(PZO25 >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(PZO30 >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(PZO35 >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(PZO40 >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(PZO45 >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(PZO50 >= 0, 1, 0); A50.Name = "A50";

            // Multiplying the count of set flags by 10 scales Total to 0..100 in steps of 10; e.g.
            // seven nonnegative ratios give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA averages Total over 3 bars; e.g. Totals 60, 70, 80 give 70.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Comparing Total with its own short average makes Event fire when the count rises
            // against its recent level, not at any fixed value.
            var Event = CROSSABOVE(Total,TotalA); Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");

            return new FormulaPackage(new FormulaData[] { Event}, "");
        }

        public override string LongName
        {
            get
            {
                // Matches the name given to the single returned series.
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
