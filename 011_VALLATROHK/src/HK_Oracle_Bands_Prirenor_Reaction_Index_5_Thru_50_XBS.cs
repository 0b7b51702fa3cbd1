/*
 * Scores each bar from 0 to 100 by checking, over ten lookbacks of 5 to 50 bars, whether a range-
 * and volume-scaled change in close is non-negative. It then flags bars where that score falls
 * below its own 3-bar average. Run attaches the data provider and builds a fixed ladder of levels
 * and ten 0/1 terms as FormulaData series. It sums the terms into Total, smooths Total with MA,
 * and returns only the cross-below series as the package's single output.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_5_Thru_50_XBS()
        {

        }


        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, so every price, volume and indicator value
            // below is taken from DP.
            this.DataProvider = DP;
            FormulaData WID = 11;
            WID.Name = "width";

            FormulaData LOW = 0;
            LOW.Name = "lowest";

            FormulaData HIGH = 110;
            HIGH.Name = "highest";


            // BandW = (110 - 0) / 11 = 10, so B1 through B11 step down from 100 to 0 in tens, the
            // same grid Total can land on.
            FormulaData BandW = (HIGH - LOW) / WID;
            BandW.Name = "BandWidth";

            FormulaData B1 = HIGH - BandW;
            B1.Name = "band1";

            B1.SetAttrs("Width2,ColorBlack");

            FormulaData B2 = B1 - BandW;
            B2.Name = "band2";
            B2.SetAttrs("Width2,ColorBlack");

            FormulaData B3 = B2 - BandW;
            B3.Name = "band3";
            B3.SetAttrs("Width2,ColorBlack");

            FormulaData B4 = B3 - BandW;
            B4.Name = "band4";
            B4.SetAttrs("Width2,ColorBlack");

            FormulaData B5 = B4 - BandW;
            B5.Name = "band5";
            B5.SetAttrs("Width2,ColorBlack");

            FormulaData B6 = B5 - BandW;
            B6.Name = "band6";
            B6.SetAttrs("Width2,ColorBlack");

            FormulaData B7 = B6 - BandW;
            B7.Name = "band7";
            B7.SetAttrs("Width2,ColorBlack");

            FormulaData B8 = B7 - BandW;
            B8.Name = "band8";
            B8.SetAttrs("Width2,ColorBlack");

            FormulaData B9 = B8 - BandW;
            B9.Name = "band9";
            B9.SetAttrs("Width2,ColorBlack");

            FormulaData B10 = B9 - BandW;
            B10.Name = "band10";
            B10.SetAttrs("Width2,ColorBlack");

            FormulaData B11 = B10 - BandW;
            B11.Name = "band11";
            B11.SetAttrs("Width2,ColorBlack");

            // The range ratio (H-L)/EMA(H-L,5) and the volume ratio V/EMA(V,5) are both positive
            // when range and volume are positive. The sign is then set by C - REF(C,5), so a close
            // at or above the close 5 bars back scores 1. A zero range makes the product 0, which
            // still scores 1 because the test is >= 0.
            FormulaData A5 =IF(((H- L)/EMA(H- L,5) / (V/EMA(V,5)) *(C- REF(C, 5)) >= 0), 1, 0);///1
            A5.Name = "A5";

            FormulaData A10 =IF(((H- L)/EMA(H- L,10) / (V/EMA(V,10)) *(C- REF(C, 10)) >= 0), 1, 0);///2
            A10.Name = "A10";

            FormulaData A15 =IF(((H- L)/EMA(H- L,15) / (V/EMA(V,15)) *(C- REF(C, 15)) >= 0), 1, 0);///3
            A15.Name = "A15";

            FormulaData A20 =IF(((H- L)/EMA(H- L,20) / (V/EMA(V,20)) *(C- REF(C, 20)) >= 0), 1, 0);///4
            A20.Name = "A20";

            FormulaData A25 =IF(((H- L)/EMA(H- L,25) / (V/EMA(V,25)) *(C- REF(C, 25)) >= 0), 1, 0);///5
            A25.Name = "A25";

            FormulaData A30 =IF(((H- L)/EMA(H- L,30) / (V/EMA(V,30)) *(C- REF(C, 30)) >= 0), 1, 0);///6
            A30.Name = "A30";

            FormulaData A35 =IF(((H- L)/EMA(H- L,35) / (V/EMA(V,35)) *(C- REF(C, 35)) >= 0), 1, 0);///7
            A35.Name = "A35";


            FormulaData A40 =IF(((H- L)/EMA(H- L,40) / (V/EMA(V,40)) *(C- REF(C, 40)) >= 0), 1, 0);///8
            A40.Name = "A40";

            FormulaData A45 =IF(((H- L)/EMA(H- L,45) / (V/EMA(V,45)) *(C- REF(C, 45)) >= 0), 1, 0);///9
            A45.Name = "A45";

            FormulaData A50 =IF(((H- L)/EMA(H- L,50) / (V/EMA(V,50)) *(C- REF(C, 50)) >= 0), 1, 0);///10
            A50.Name = "A50";


            // Ten 0/1 terms times 10 give 0 to 100 in steps of 10; for example, 7 passing terms
            // give 70.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalAverage = MA(Total, 3);
            TotalAverage.Name = "TotalA";
            TotalAverage.SetAttrs("Width2,ColorRed");

            // Flags a bar where Total moves from above its average to below it. For example, with
            // Totals 60, 80, 90 the average is about 76.7 and Total is above it; a next Total of
            // 50 gives an average of about 73.3, putting Total below, which is a cross.
            FormulaData Signalcurve = CROSSBELOW(Total, TotalAverage);
            Signalcurve.Name = "Event";
            Signalcurve.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new FormulaData[] { Signalcurve }, "");
        }


        /// <summary>
        /// Matches the Name given to the returned series.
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
}
