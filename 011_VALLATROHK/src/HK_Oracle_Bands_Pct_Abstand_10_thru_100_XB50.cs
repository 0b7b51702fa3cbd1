/*
 * Scores how many trend tests on the series C agree, then flags when that score falls through the
 * middle level 50. For each period from 10 to 100 in steps of 10, the difference between C and its
 * EMA is divided by C, scaled to a percent, smoothed by a 3-period EMA and mapped to 1 or 0. Ten
 * such flags times 10 give Total, between 0 and 100. Event, the only series in the returned
 * package, marks where Total crosses below 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_10_thru_100_XB50 : FormulaBase {
        public HK_Oracle_Bands_Pct_Abstand_10_thru_100_XB50() {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            base.DataProvider = DP;
            // The grid is fixed by these constants: BandWidth = (110 - 0) / 11 = 10, so band1
            // through band11 descend from 100 to 0 in steps of 10, matching every value Total can
            // reach.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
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
            // With >= 0, a smoothed gap of exactly zero still yields 1. The nine lines after it
            // repeat the test with periods 20 through 100, so each line is one vote in Total.
            FormulaData A5 = IF(EMA((C - EMA(C, 10)) * 100 / C, 3) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(EMA((C - EMA(C, 20)) * 100 / C, 3) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(EMA((C - EMA(C, 30)) * 100 / C, 3) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(EMA((C - EMA(C, 40)) * 100 / C, 3) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(EMA((C - EMA(C, 50)) * 100 / C, 3) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(EMA((C - EMA(C, 60)) * 100 / C, 3) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(EMA((C - EMA(C, 70)) * 100 / C, 3) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(EMA((C - EMA(C, 80)) * 100 / C, 3) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(EMA((C - EMA(C, 90)) * 100 / C, 3) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(EMA((C - EMA(C, 100)) * 100 / C, 3) >= 0, 1, 0);
            A50.Name = "A50";
            // Example: three flags at 1 give 3 * 10 = 30, which lies on band8.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Total changes in steps of 10, so the level 50 equals exactly five of the ten flags
            // set, on band6. This is the downward counterpart of a cross above 50.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new[] { Event }, "");
        }

        /// <summary>
        /// Matches the name given to the returned Event series.
        /// </summary>
        public override string LongName {
            get{ return "Event"; }
        }

        public override string Description {
            get{ return ""; }
        }
    }
}
