/*
 * Scores how many trend tests on the series C agree, then flags when that score rises through the
 * middle level 50. For each period from 10 to 100 in steps of 10, C's distance from its EMA is
 * expressed as a percent of C, smoothed with a 3-period EMA and turned into a 1 or 0 flag. Summing
 * the ten flags and multiplying by 10 gives Total, ranging 0 to 100. Event, the only series Run
 * returns, marks where Total crosses above 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_10_thru_100_XA50 : FormulaBase {
        public HK_Oracle_Bands_Pct_Abstand_10_thru_100_XA50() {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            base.DataProvider = DP;
            // These constants build the band grid: BandWidth = (110 - 0) / 11 = 10, so band1 to
            // band11 fall from 100 down to 0 in steps of 10, one line for each value Total can
            // take.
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
            // The >= comparison lets a smoothed gap of exactly zero count as 1. The following nine
            // lines apply the same test with periods 20 up to 100, each adding one vote to Total.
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
            // Example: four flags at 1 give 4 * 10 = 40, which lies on band7.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Because Total moves in steps of 10, the fixed level 50 corresponds to exactly five
            // of the ten flags set, which is the band6 line.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");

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
