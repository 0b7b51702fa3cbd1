/*
 * Counts how many of ten exponential averages of the close are rising and marks where that count
 * crosses above its own short average. The averages of C use periods 11 to 110 in steps of 11, and
 * each goes through ROR over 2. Each result becomes a 1 when it is zero or above and a 0
 * otherwise. The ten flags are summed and scaled by 10 into Total, MA over 3 smooths Total into
 * TotalA, and Event is the crossing of Total above TotalA. Run stores DP in DataProvider before
 * the first series is built.
 */
#region Using declarations

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

#endregion

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the HK category; it holds no fields of its own, so every value
    /// lives in the locals of Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_11_Thru_110_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_11_Thru_110_LANDANIX() : base() { }

        /// <summary>
        /// Builds all series afresh from DP on each call; the returned package carries Event alone.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            // The variable suffixes do not match the periods: EMA5 averages over 11 bars, EMA10
            // over 22, and so on to EMA50 over 110, each period being 11 times the average's place
            // in the list.
            var EMA5 = EMA(C, 11);
            EMA5.Name = "EMA5";
            // Each slope is ROR of its average over 2; later steps use only its sign, through the
            // A flags.
            var SLOPE5 = ROR(EMA5, 2);
            SLOPE5.Name = "SLOPE5";
            var EMA10 = EMA(C, 22);
            EMA10.Name = "EMA10";
            var SLOPE10 = ROR(EMA10, 2);
            SLOPE10.Name = "SLOPE10";
            var EMA15 = EMA(C, 33);
            EMA15.Name = "EMA15";
            var SLOPE15 = ROR(EMA15, 2);
            SLOPE15.Name = "SLOPE15";
            var EMA20 = EMA(C, 44);
            EMA20.Name = "EMA20";
            var SLOPE20 = ROR(EMA20, 2);
            SLOPE20.Name = "SLOPE20";
            var EMA25 = EMA(C, 55);
            EMA25.Name = "EMA25";
            var SLOPE25 = ROR(EMA25, 2);
            SLOPE25.Name = "SLOPE25";
            var EMA30 = EMA(C, 66);
            EMA30.Name = "EMA30";
            var SLOPE30 = ROR(EMA30, 2);
            SLOPE30.Name = "SLOPE30";
            var EMA35 = EMA(C, 77);
            EMA35.Name = "EMA35";
            var SLOPE35 = ROR(EMA35, 2);
            SLOPE35.Name = "SLOPE35";
            var EMA40 = EMA(C, 88);
            EMA40.Name = "EMA40";
            var SLOPE40 = ROR(EMA40, 2);
            SLOPE40.Name = "SLOPE40";
            var EMA45 = EMA(C, 99);
            EMA45.Name = "EMA45";
            var SLOPE45 = ROR(EMA45, 2);
            SLOPE45.Name = "SLOPE45";
            var EMA50 = EMA(C, 110);
            EMA50.Name = "EMA50";
            var SLOPE50 = ROR(EMA50, 2);
            SLOPE50.Name = "SLOPE50";
            // With lowest 0, highest 110 and width 11, BandWidth works out to (110 - 0) / 11 = 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            var BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // Bands step down from highest by BandWidth: band1 = 100, band2 = 90, down to band11 =
            // 0, giving one level for each value Total can take.
            var band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // A slope of exactly zero counts as a 1, because the test is >= 0 rather than > 0.
            var A5 = IF((SLOPE5 >= 0), 1, 0);
            A5.Name = "A5";
            var A10 = IF((SLOPE10 >= 0), 1, 0);
            A10.Name = "A10";
            var A15 = IF((SLOPE15 >= 0), 1, 0);
            A15.Name = "A15";
            var A20 = IF((SLOPE20 >= 0), 1, 0);
            A20.Name = "A20";
            var A25 = IF((SLOPE25 >= 0), 1, 0);
            A25.Name = "A25";
            var A30 = IF((SLOPE30 >= 0), 1, 0);
            A30.Name = "A30";
            var A35 = IF((SLOPE35 >= 0), 1, 0);
            A35.Name = "A35";
            var A40 = IF((SLOPE40 >= 0), 1, 0);
            A40.Name = "A40";
            var A45 = IF((SLOPE45 >= 0), 1, 0);
            A45.Name = "A45";
            var A50 = IF((SLOPE50 >= 0), 1, 0);
            A50.Name = "A50";
            // Total is the number of non-negative slopes times 10, so it runs from 0 to 100 in
            // steps of 10; for example, seven rising averages and three falling give 70.
            var Total = (((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA smooths Total with MA over 3 and serves as the moving reference that Event
            // compares Total against.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Because Total is compared with its own smoothed line rather than a fixed level,
            // Event reacts to a rise in the count against recent bars, whatever the count's
            // absolute value.
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }

}
