/*
 * Computes a breadth score from ten CCI-style sign tests of the typical price, over windows from 9
 * to 90 bars, and turns it into one event series for the charting host. Each of the three
 * FormulaBase classes runs the same pipeline in Run: bind the data provider, build eleven fixed
 * band levels, derive the typical price, score each window 0 or 1, sum the scores into a 0 to 100
 * Total, and smooth that over 3 bars. They differ only in the Event test that is packaged and
 * returned: Total crossing above 50, Total crossing above its own 3-bar average, or Total crossing
 * below 50. Apart from the provider assigned to the base class, every series is a local rebuilt on
 * each Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Variant whose Event marks bars where the Total score crosses above the fixed level 50; the
    /// registration attribute files it under the "HK" category next to the other two variants.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_9_Thru_90_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_9_Thru_90_XA50()
        { }

        /// <summary>
        /// Builds every series from the price data in DP in a fixed order, because each line reads
        /// series made by earlier lines, and returns a package that holds only the Event series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            FormulaData width = null;
            FormulaData lowest = null;
            FormulaData BandWidth = null;
            FormulaData TYP = null;
            FormulaData A10 = null;
            FormulaData A15 = null;
            FormulaData A20 = null;
            FormulaData A25 = null;
            FormulaData A30 = null;
            FormulaData A35 = null;
            FormulaData A40 = null;
            FormulaData A45 = null;
            FormulaData A50 = null;
            FormulaData Event = null;
            FormulaData highest = null;
            FormulaData band1 = null;
            FormulaData band2 = null;
            FormulaData band3 = null;
            FormulaData band4 = null;
            FormulaData band5 = null;
            FormulaData band6 = null;
            FormulaData band7 = null;
            FormulaData band8 = null;
            FormulaData band9 = null;
            FormulaData band10 = null;
            FormulaData band11 = null;
            FormulaData A5 = null;
            FormulaData Total = null;
            FormulaData TotalA = null;
            // Must run first: base.HIGH, base.LOW and base.CLOSE further down read from this
            // provider, so moving it later would leave the price series without a source.
            base.DataProvider = DP;
            // width, lowest and highest are constant series that set the band grid: (110 - 0) / 11
            // gives a BandWidth of 10.
            width = (FormulaData)11.0;
            width.Name = "width";
            lowest = (FormulaData)0.0;
            lowest.Name = "lowest";
            highest = (FormulaData)110.0;
            highest.Name = "highest";
            //@BandWidth = (highest - lowest) / width;
            BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            //plot band1 = highest - (BandWidth * 1);
            band1 = (highest - BandWidth);
            band1.Name = "band1";
            // band1 is 110 - 10 = 100, and each later band subtracts one more BandWidth from the
            // band before it, so changing width or highest shifts the whole ladder.
            band1.SetAttrs("Width2,ColorBlack");
            //plot band2 = highest - (BandWidth * 2);
            band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            //plot band3 = highest - (BandWidth * 3);
            band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            //plot band4 = highest - (BandWidth * 4);
            band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            //plot band5 = highest - (BandWidth * 5);
            band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            //plot band6 = highest - (BandWidth * 6);
            band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            //plot band7 = highest - (BandWidth * 7);
            band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            //plot band8 = highest - (BandWidth * 8);
            band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            //plot band9 = highest - (BandWidth * 9);
            band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            //plot band10 = highest - (BandWidth * 10);
            band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            //plot band11 = highest - (BandWidth * 11);
            band11 = (band10 - BandWidth);
            band11.Name = "band11";
            // band11 ends at 100 - 10 * 10 = 0, equal to lowest. Each band is built from the one
            // above it, so this chain has to stay in order from band1 down.
            band11.SetAttrs("Width2,ColorBlack");
            //# (Close+H+L)/3
            //def TYP = (high + low + close) / 3;
            TYP = (((base.HIGH + base.LOW) + base.CLOSE) / (FormulaData)3.0);
            // Typical price per bar, for example high 12, low 9 and close 10.5 give (12 + 9 +
            // 10.5) / 3 = 10.5.
            TYP.Name = "TYP";
            //# Different LEN of CCI
            //def A5 = if ( (TYP - Average(TYP, 9)) / (0.015 * AvgDev(TYP, 9)) >= 0 ,1,0);
            A5 = IF(((TYP - MA(TYP, 9.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 9.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            // Scores 1 when the 9-bar CCI is zero or positive. The divisor 0.015 * AVEDEV is never
            // negative, so for a nonzero divisor the sign follows TYP minus its 9-bar mean alone:
            // TYP 10.5 over a mean of 10.2 scores 1, and over a mean of 10.8 it scores 0.
            A5.Name = "A5";
            //def A10 = if ( (TYP - Average(TYP, 18)) / (0.015 * AvgDev(TYP, 18)) >= 0 ,1,0);
            A10 = IF(((TYP - MA(TYP, 18.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 18.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            // The remaining scores repeat the same test and grow the window by 9 bars each time
            // (18, 27, ... 90). Each score is computed on its own, so their order doesn't matter,
            // but every one must exist before Total is summed.
            A10.Name = "A10";
            //def A15 = if ( (TYP - Average(TYP, 27)) / (0.015 * AvgDev(TYP, 27)) >= 0 ,1,0);
            A15 = IF(((TYP - MA(TYP, 27.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 27.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A15.Name = "A15";
            //def A20 = if ( (TYP - Average(TYP, 36)) / (0.015 * AvgDev(TYP, 36)) >= 0 ,1,0);
            A20 = IF(((TYP - MA(TYP, 36.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 36.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A20.Name = "A20";
            //def A25 = if ( (TYP - Average(TYP, 45)) / (0.015 * AvgDev(TYP, 45)) >= 0 ,1,0);
            A25 = IF(((TYP - MA(TYP, 45.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 45.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A25.Name = "A25";
            //def A30 = if ( (TYP - Average(TYP, 54)) / (0.015 * AvgDev(TYP, 54)) >= 0 ,1,0);
            A30 = IF(((TYP - MA(TYP, 54.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 54.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A30.Name = "A30";
            //def A35 = if ( (TYP - Average(TYP, 63)) / (0.015 * AvgDev(TYP, 63)) >= 0 ,1,0);
            A35 = IF(((TYP - MA(TYP, 63.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 63.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A35.Name = "A35";
            //def A40 = if ( (TYP - Average(TYP, 72)) / (0.015 * AvgDev(TYP, 72)) >= 0 ,1,0);
            A40 = IF(((TYP - MA(TYP, 72.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 72.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A40.Name = "A40";
            //def A45 = if ( (TYP - Average(TYP, 81)) / (0.015 * AvgDev(TYP, 81)) >= 0 ,1,0);
            A45 = IF(((TYP - MA(TYP, 81.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 81.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A45.Name = "A45";
            //def A50 = if ( (TYP - Average(TYP, 90)) / (0.015 * AvgDev(TYP, 90)) >= 0 ,1,0);
            A50 = IF(((TYP - MA(TYP, 90.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 90.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            // A50 uses the longest window, 90 bars, so it reacts the slowest of the ten scores.
            A50.Name = "A50";
            //def Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * (FormulaData)10.0));
            // Ten scores of 0 or 1, times 10, put Total on 0 to 100 in steps of 10. For example,
            // seven windows at or above their mean give 7 * 10 = 70.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            //plot TotalA = Average(Total, 3);
            TotalA = MA(Total, 3.0);
            // Three-bar simple average of Total. For example, Totals of 40, 50 and 90 give (40 +
            // 50 + 90) / 3 = 60.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The signal this variant returns. Total only takes multiples of 10, so a rise past 50
            // means Total moves from 50 or less to at least 60.
            Event = CROSSABOVE(Total, (FormulaData)50.0);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");
            // Only Event goes into the package. The bands, Total and TotalA get names and
            // attributes, but they are not among the returned series.
            return new FormulaPackage(new FormulaData[]{Event}, "");

        }
        /// <summary>
        /// All three variants return the same LongName, so only the class name tells them apart
        /// here.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        /// <summary>
        /// Empty for all three variants.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Variant whose Event marks bars where Total crosses above its own 3-bar average rather than a
    /// fixed level. Everything before the Event line matches the other variants.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_9_Thru_90_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_CCI_9_Thru_90_LANDANIX()
        { }
        /// <summary>
        /// Same pipeline as the fixed-level variants. TotalA has to be computed before Event here
        /// because Event reads it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            FormulaData width = null;
            FormulaData lowest = null;
            FormulaData BandWidth = null;
            FormulaData TYP = null;
            FormulaData A10 = null;
            FormulaData A15 = null;
            FormulaData A20 = null;
            FormulaData A25 = null;
            FormulaData A30 = null;
            FormulaData A35 = null;
            FormulaData A40 = null;
            FormulaData A45 = null;
            FormulaData A50 = null;
            FormulaData TotalA = null;
            FormulaData Event = null;
            FormulaData highest = null;
            FormulaData band1 = null;
            FormulaData band2 = null;
            FormulaData band3 = null;
            FormulaData band4 = null;
            FormulaData band5 = null;
            FormulaData band6 = null;
            FormulaData band7 = null;
            FormulaData band8 = null;
            FormulaData band9 = null;
            FormulaData band10 = null;
            FormulaData band11 = null;
            FormulaData A5 = null;
            FormulaData Total = null;
            base.DataProvider = DP;
            // The same band grid is used as in the other variants: a BandWidth of 10, stepping
            // from band1 at 100 down to band11 at 0.
            width = (FormulaData)11.0;
            width.Name = "width";
            lowest = (FormulaData)0.0;
            lowest.Name = "lowest";
            highest = (FormulaData)110.0;
            highest.Name = "highest";
            //@BandWidth = (highest - lowest) / width;
            BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            //plot band1 = highest - (BandWidth * 1);
            band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            //plot band2 = highest - (BandWidth * 2);
            band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            //plot band3 = highest - (BandWidth * 3);
            band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            //plot band4 = highest - (BandWidth * 4);
            band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            //plot band5 = highest - (BandWidth * 5);
            band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            //plot band6 = highest - (BandWidth * 6);
            band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            //plot band7 = highest - (BandWidth * 7);
            band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            //plot band8 = highest - (BandWidth * 8);
            band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            //plot band9 = highest - (BandWidth * 9);
            band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            //plot band10 = highest - (BandWidth * 10);
            band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            //plot band11 = highest - (BandWidth * 11);
            band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            //# (Close+H+L)/3
            //def TYP = (high + low + close) / 3;
            TYP = (((base.HIGH + base.LOW) + base.CLOSE) / (FormulaData)3.0);
            // Typical price, averaged from high, low and close and fed to all ten window tests
            // below.
            TYP.Name = "TYP";
            //# Different LEN of CCI
            //def A5 = if ( (TYP - Average(TYP, 9)) / (0.015 * AvgDev(TYP, 9)) >= 0 ,1,0);
            A5 = IF(((TYP - MA(TYP, 9.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 9.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            // The 9-bar test scores 1 when TYP is at or above its 9-bar mean, since the positive
            // CCI divisor can't flip the sign.
            A5.Name = "A5";
            //def A10 = if ( (TYP - Average(TYP, 18)) / (0.015 * AvgDev(TYP, 18)) >= 0 ,1,0);
            A10 = IF(((TYP - MA(TYP, 18.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 18.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            // The later windows keep the 9-bar step up to 90. If a window is added or removed,
            // Total's range changes from 0 to 100, and the moving-average crossing then works on
            // that new range.
            A10.Name = "A10";
            //def A15 = if ( (TYP - Average(TYP, 27)) / (0.015 * AvgDev(TYP, 27)) >= 0 ,1,0);
            A15 = IF(((TYP - MA(TYP, 27.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 27.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A15.Name = "A15";
            //def A20 = if ( (TYP - Average(TYP, 36)) / (0.015 * AvgDev(TYP, 36)) >= 0 ,1,0);
            A20 = IF(((TYP - MA(TYP, 36.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 36.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A20.Name = "A20";
            //def A25 = if ( (TYP - Average(TYP, 45)) / (0.015 * AvgDev(TYP, 45)) >= 0 ,1,0);
            A25 = IF(((TYP - MA(TYP, 45.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 45.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A25.Name = "A25";
            //def A30 = if ( (TYP - Average(TYP, 54)) / (0.015 * AvgDev(TYP, 54)) >= 0 ,1,0);
            A30 = IF(((TYP - MA(TYP, 54.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 54.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A30.Name = "A30";
            //def A35 = if ( (TYP - Average(TYP, 63)) / (0.015 * AvgDev(TYP, 63)) >= 0 ,1,0);
            A35 = IF(((TYP - MA(TYP, 63.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 63.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A35.Name = "A35";
            //def A40 = if ( (TYP - Average(TYP, 72)) / (0.015 * AvgDev(TYP, 72)) >= 0 ,1,0);
            A40 = IF(((TYP - MA(TYP, 72.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 72.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A40.Name = "A40";
            //def A45 = if ( (TYP - Average(TYP, 81)) / (0.015 * AvgDev(TYP, 81)) >= 0 ,1,0);
            A45 = IF(((TYP - MA(TYP, 81.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 81.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A45.Name = "A45";
            //def A50 = if ( (TYP - Average(TYP, 90)) / (0.015 * AvgDev(TYP, 90)) >= 0 ,1,0);
            A50 = IF(((TYP - MA(TYP, 90.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 90.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A50.Name = "A50";
            //def Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * (FormulaData)10.0));
            // Total is the count of windows scoring 1, times 10, so it runs from 0 to 100 in steps
            // of 10.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            //plot TotalA = Average(Total, 3);
            TotalA = MA(Total, 3.0);
            // This 3-bar average lags Total, and that lag is what the crossing test below compares
            // against.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The crossing test compares two moving series. For example, Totals of 30, 30 and 30
            // give an average of 30. If the next Total is 60, the average becomes (30 + 30 + 60) /
            // 3 = 40, and Total moves from at or below its average to above it.
            Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");
            // Only Event is returned, as in the other variants.
            return new FormulaPackage(new FormulaData[]{Event}, "");

        }
        /// <summary>
        /// Shares the label "Event" with the other two variants.
        /// </summary>
        public override string LongName
        {
            get
            {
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
    /// <summary>
    /// Variant whose Event marks bars where Total crosses below 50; it is the opposite of the
    /// crossing-above-50 variant and is drawn in red instead of green.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_9_Thru_90_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_9_Thru_90_XB50()
        { }
        /// <summary>
        /// Same pipeline as the other two variants. Only the Event test and its colour differ.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            FormulaData width = null;
            FormulaData lowest = null;
            FormulaData BandWidth = null;
            FormulaData TYP = null;
            FormulaData A10 = null;
            FormulaData A15 = null;
            FormulaData A20 = null;
            FormulaData A25 = null;
            FormulaData A30 = null;
            FormulaData A35 = null;
            FormulaData A40 = null;
            FormulaData A45 = null;
            FormulaData A50 = null;
            FormulaData Event = null;
            FormulaData highest = null;
            FormulaData band1 = null;
            FormulaData band2 = null;
            FormulaData band3 = null;
            FormulaData band4 = null;
            FormulaData band5 = null;
            FormulaData band6 = null;
            FormulaData band7 = null;
            FormulaData band8 = null;
            FormulaData band9 = null;
            FormulaData band10 = null;
            FormulaData band11 = null;
            FormulaData A5 = null;
            FormulaData Total = null;
            FormulaData TotalA = null;
            base.DataProvider = DP;
            // Band constants give a BandWidth of (110 - 0) / 11 = 10, the same grid as above.
            width = (FormulaData)11.0;
            width.Name = "width";
            lowest = (FormulaData)0.0;
            lowest.Name = "lowest";
            highest = (FormulaData)110.0;
            highest.Name = "highest";
            //@BandWidth = (highest - lowest) / width;
            BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            //plot band1 = highest - (BandWidth * 1);
            band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            //plot band2 = highest - (BandWidth * 2);
            band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            //plot band3 = highest - (BandWidth * 3);
            band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            //plot band4 = highest - (BandWidth * 4);
            band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            //plot band5 = highest - (BandWidth * 5);
            band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            //plot band6 = highest - (BandWidth * 6);
            band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            //plot band7 = highest - (BandWidth * 7);
            band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            //plot band8 = highest - (BandWidth * 8);
            band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            //plot band9 = highest - (BandWidth * 9);
            band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            //plot band10 = highest - (BandWidth * 10);
            band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            //plot band11 = highest - (BandWidth * 11);
            band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            //# (Close+H+L)/3
            //def TYP = (high + low + close) / 3;
            TYP = (((base.HIGH + base.LOW) + base.CLOSE) / (FormulaData)3.0);
            // Typical price, (high + low + close) / 3, shared by all ten window tests.
            TYP.Name = "TYP";
            //# Different LEN of CCI
            //def A5 = if ( (TYP - Average(TYP, 9)) / (0.015 * AvgDev(TYP, 9)) >= 0 ,1,0);
            A5 = IF(((TYP - MA(TYP, 9.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 9.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            // Scores 1 when TYP sits at or above its 9-bar mean. The scaled mean deviation only
            // sets the CCI's size, not its sign.
            A5.Name = "A5";
            //def A10 = if ( (TYP - Average(TYP, 18)) / (0.015 * AvgDev(TYP, 18)) >= 0 ,1,0);
            A10 = IF(((TYP - MA(TYP, 18.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 18.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            // The rest of the windows step by 9 bars up to 90, matching the other variants, so the
            // three Event tests all read the same Total.
            A10.Name = "A10";
            //def A15 = if ( (TYP - Average(TYP, 27)) / (0.015 * AvgDev(TYP, 27)) >= 0 ,1,0);
            A15 = IF(((TYP - MA(TYP, 27.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 27.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A15.Name = "A15";
            //def A20 = if ( (TYP - Average(TYP, 36)) / (0.015 * AvgDev(TYP, 36)) >= 0 ,1,0);
            A20 = IF(((TYP - MA(TYP, 36.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 36.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A20.Name = "A20";
            //def A25 = if ( (TYP - Average(TYP, 45)) / (0.015 * AvgDev(TYP, 45)) >= 0 ,1,0);
            A25 = IF(((TYP - MA(TYP, 45.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 45.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A25.Name = "A25";
            //def A30 = if ( (TYP - Average(TYP, 54)) / (0.015 * AvgDev(TYP, 54)) >= 0 ,1,0);
            A30 = IF(((TYP - MA(TYP, 54.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 54.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A30.Name = "A30";
            //def A35 = if ( (TYP - Average(TYP, 63)) / (0.015 * AvgDev(TYP, 63)) >= 0 ,1,0);
            A35 = IF(((TYP - MA(TYP, 63.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 63.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A35.Name = "A35";
            //def A40 = if ( (TYP - Average(TYP, 72)) / (0.015 * AvgDev(TYP, 72)) >= 0 ,1,0);
            A40 = IF(((TYP - MA(TYP, 72.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 72.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A40.Name = "A40";
            //def A45 = if ( (TYP - Average(TYP, 81)) / (0.015 * AvgDev(TYP, 81)) >= 0 ,1,0);
            A45 = IF(((TYP - MA(TYP, 81.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 81.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A45.Name = "A45";
            //def A50 = if ( (TYP - Average(TYP, 90)) / (0.015 * AvgDev(TYP, 90)) >= 0 ,1,0);
            A50 = IF(((TYP - MA(TYP, 90.0)) / (((FormulaData)0.015 * AVEDEV(TYP, 90.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A50.Name = "A50";
            //def Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * (FormulaData)10.0));
            // Total ranges over 0 to 100 in steps of 10, so a fall past 50 means moving from at
            // least 60 to 50 or less.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            //plot TotalA = Average(Total, 3);
            TotalA = MA(Total, 3.0);
            // A three-bar average of Total is kept here, as in the other variants. For example,
            // Totals of 60, 60 and 30 give 50.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The signal this variant returns: Total falling through the fixed 50 level, for
            // example a Total of 60 on one bar followed by 40 on the next.
            Event = CROSSBELOW(Total, (FormulaData)50.0);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");
            // Only Event is returned. The other named series stay inside Run.
            return new FormulaPackage(new FormulaData[]{Event}, "");

        }
        public override string LongName
        {
            get
            {
                // The same "Event" label is used by every variant.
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
