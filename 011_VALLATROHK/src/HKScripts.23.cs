/*
 * Builds three chart formulas that run the same calculation and differ only in the signal they
 * return. Each Run first stores the data provider and builds eleven evenly spaced levels from 100
 * down to 0. It then scores each bar's close change against the two-bar range, weighted by the
 * mean of this and the prior bar's volume. Ten exponential averages of that score, over 10 to 100
 * bars, each vote 1 when non-negative, and the votes add up to a 0 to 100 Total with a three-bar
 * average. The returned Event series marks Total crossing above its average, below 50, or below
 * its average, depending on the class.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Variant whose Event flags Total crossing above its three-bar average, drawn in green.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_10_Thru_100_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Weltara_10_Thru_100_LANDANIX() : base()
        {
        }

        /// <summary>
        /// Each call rebuilds every series from DP and keeps nothing between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, ahead of every series expression in this method.
            DataProvider = DP;

            // With lowest 0, highest 110 and width 11, BandWidth comes out as 110 / 11 = 10.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the one before: band1 = 110 − 10 = 100, band2 =
            // 90, down to band11 = 0. The eleven levels therefore fall on the multiples of 10 that
            // Total can take.
            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Per bar, the close-to-close change is divided by the two-bar high-low range and
            // weighted by the mean of this and the prior bar's volume. The sign follows the close
            // change, so a down close gives a negative value. If the two-bar high equals the low,
            // the divisor is zero and A is 0.
            FormulaData A = IF((HHV(H, 2) - LLV(L,2)) == 0, 0, ((C - REF(C, 1))  / (HHV(H, 2) - LLV(L,2))*(V + REF(V,1))  /2));
            A.Name = "A";

            // A5 is 1 when the 10-bar EMA of A is zero or positive and 0 otherwise, so an EMA of
            // exactly 0 still counts as a vote.
            FormulaData A5 = IF(EMA(A,10) >= 0,1,0);
            A5.Name = "A5";

            // The later votes repeat the test with periods rising by 10 up to 100; the number in
            // each name is half its EMA period, so A10 uses 20 bars.
            FormulaData A10 = IF(EMA(A,20) >= 0,1,0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(A,30) >= 0,1,0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(A,40) >= 0,1,0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(A,50) >= 0,1,0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(A,60) >= 0,1,0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(A,70) >= 0,1,0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(A,80) >= 0,1,0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(A,90) >= 0,1,0);
            A45.Name = "A45";

            FormulaData A50 = IF(EMA(A,100) >= 0,1,0);
            A50.Name = "A50";

            // Ten 0/1 votes times 10 make Total a multiple of 10 between 0 and 100. For example,
            // seven non-negative EMAs give 70, the value of band4.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            // Simple three-bar average of Total: scores of 50, 60 and 80 average about 63.3, so a
            // latest Total of 80 sits above it.
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // The crossing is tested against the moving average, not a fixed level, so it reacts
            // to any change in the vote count.
            FormulaData Event = CROSSABOVE(Total,TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");

            return new FormulaPackage(
                new FormulaData[] { Event }, ""
                );
        }

        /// <summary>
        /// All three classes report the same LongName, so only the class name tells them apart.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }


    /// <summary>
    /// Variant whose Event flags Total falling through the fixed level 50 rather than through its
    /// average. Everything before Event matches the first class.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_10_Thru_100_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Weltara_10_Thru_100_XB50() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // Same levels as the first class, BandWidth 10 and band1 100 down to band11 0. A
            // change to width, lowest or highest has to be repeated in all three classes to keep
            // them alike.
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";

            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Example: close up 2, two-bar high 12 and low 8, volumes 3000 and 1000 give 2 / 4 ×
            // 4000 / 2 = 1000. The operators run left to right, so the halving applies to the
            // whole product.
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2));
            A.Name = "A";

            FormulaData A5 = IF(EMA(A, 10) >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(EMA(A, 20) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(A, 30) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(A, 40) >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(A, 50) >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(A, 60) >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(A, 70) >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(A, 80) >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(A, 90) >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(EMA(A, 100) >= 0, 1, 0);
            A50.Name = "A50";

            // As in the first class, Total is ten times the number of the ten EMAs of A that are
            // zero or above.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // 50 equals band6 and marks exactly half of the ten EMAs voting 1, so a cross below it
            // means the majority of averages has turned negative.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");

            return new FormulaPackage(
                new FormulaData[] { Event }, ""
                );
        }

        public override string LongName => "Event";
        public override string Description => "";
    }

    /// <summary>
    /// Mirror of the first class: Event flags Total crossing below its three-bar average, drawn in
    /// red.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_10_Thru_100_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Weltara_10_Thru_100_XBS() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // BandWidth is again 110 / 11 = 10, giving the same eleven levels from 100 down to 0.
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";

            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // A falling close makes A negative. For example, close down 1 over a two-bar range of
            // 5 with volumes of 2000 and 2000 gives −1 / 5 × 4000 / 2 = −400.
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2));
            A.Name = "A";

            FormulaData A5 = IF(EMA(A, 10) >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(EMA(A, 20) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(A, 30) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(A, 40) >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(A, 50) >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(A, 60) >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(A, 70) >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(A, 80) >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(A, 90) >= 0, 1, 0);
            A45.Name = "A45";

            // The 100-bar EMA reacts least to a single bar, so its vote changes far more slowly
            // than A5's.
            FormulaData A50 = IF(EMA(A, 100) >= 0, 1, 0);
            A50.Name = "A50";

            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // The three-bar average lags Total, so a sudden drop in the vote count leaves Total
            // below it for a few bars.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Example: Total going 80, 80, 60 gives an average of about 73.3 on the last bar,
            // which leaves 60 below it. That is the opposite crossing to the first class.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");

            return new FormulaPackage(
                new FormulaData[] { Event }, ""
                );
        }

        /// <summary>
        /// Shares the name "Event" with the other two classes and has an empty Description.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
