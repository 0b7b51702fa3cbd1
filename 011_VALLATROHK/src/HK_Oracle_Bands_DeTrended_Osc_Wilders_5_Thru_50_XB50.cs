/*
 * Counts how many of ten detrended tests on the close are non-negative, scales that count to a 0
 * to 100 score and returns a single Event series marking where the score crosses below 50. Run
 * first stores the data provider. It then derives fixed band levels and computes ten 0/1 flags
 * from the close minus WMAs of staggered lengths. It sums the flags into Total and feeds Total to
 * CROSSBELOW. LongName gives the indicator's name as Event.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory(@"HK")]
    public class HK_Oracle_Bands_DeTrended_Osc_Wilders_5_Thru_50_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_DeTrended_Osc_Wilders_5_Thru_50_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so C and the inherited WMA, MA, IF and CROSSBELOW
            // calls below work on this call's data.
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10, the spacing between the band levels below.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // 110 - 10 = 100; each following band is 10 lower, so band11 ends at 0.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Weights the close's distance from three WMAs (5, 10 and 15 bars) by 1, 2 and 3. The
            // flag is 1 when the weighted sum is zero or above. Dividing by 6 never changes the
            // sign. Example: distances +2, -1 and +1 give (2 - 2 + 3) / 6 = 0.5, so A5 = 1.
            FormulaData A5 = IF(((C - WMA(C, 5) + (2 * (C - WMA(C, 10))) + (3 * (C - WMA(C, 15)))) / 6 >= 0), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(((C - WMA(C, 10) + (2 * (C - WMA(C, 15))) + (3 * (C - WMA(C, 20)))) / 6 >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(((C - WMA(C, 15) + (2 * (C - WMA(C, 20))) + (3 * (C - WMA(C, 25)))) / 6 >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(((C - WMA(C, 20) + (2 * (C - WMA(C, 25))) + (3 * (C - WMA(C, 30)))) / 6 >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(((C - WMA(C, 25) + (2 * (C - WMA(C, 30))) + (3 * (C - WMA(C, 35)))) / 6 >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(((C - WMA(C, 30) + (2 * (C - WMA(C, 35))) + (3 * (C - WMA(C, 40)))) / 6 >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(((C - WMA(C, 35) + (2 * (C - WMA(C, 40))) + (3 * (C - WMA(C, 45)))) / 6 >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(((C - WMA(C, 40) + (2 * (C - WMA(C, 45))) + (3 * (C - WMA(C, 50)))) / 6 >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(((C - WMA(C, 45) + (2 * (C - WMA(C, 50))) + (3 * (C - WMA(C, 55)))) / 6 >= 0), 1, 0); A45.Name = "A45";
            // The last flag reaches WMA(C, 60), the longest lookback in the file.
            FormulaData A50 = IF(((C - WMA(C, 50) + (2 * (C - WMA(C, 55))) + (3 * (C - WMA(C, 60)))) / 6 >= 0), 1, 0); A50.Name = "A50";
            // Each flag adds 10, so Total is a multiple of 10 from 0 to 100; seven flags at 1 give
            // 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // The score crosses 50, the midpoint of the 0 to 100 range, for example going from 60
            // on one bar to 40 on the next.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");
            // Only Event is packaged, so it is the only series this formula hands back.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
