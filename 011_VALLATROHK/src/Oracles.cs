/*
 * Four chart formulas score how many of ten moving averages of an on-balance-volume line that line
 * sits at or above, on a 0 to 100 scale, and mark bars where that score crosses a line. Each Run
 * builds one chain of series: signed volume is summed into OBV, ten averages are taken over
 * growing periods, and each gives a 0/1 flag. The flags are added and scaled into Total, which is
 * smoothed over 3 bars into TotalA. The classes differ only in the average periods and in the
 * crossing test that yields Event, the one series each returns.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    /// <summary>
    /// Uses averages over periods 6 to 60 in steps of 6, and signals when the score drops under its
    /// own 3-bar average.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_OBV_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_OBV_6_Thru_60_XBS()
        {
        }


        /// <summary>
        /// Runs once per data provider, and every series below is derived from that provider's
        /// bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Has to be assigned before the first series expression, because CLOSE, VOL and REF
            // are read through this instance and there is no other source of bars.
            this.DataProvider = (DP);

            // Each bar adds +VOL if the close rose from the previous bar, -VOL if it fell, and 0
            // if unchanged. For example, closes 10, 11, 11, 9 with volumes 5, 4, 3, 6 give terms
            // -, +4, 0, -6, and SUM combines these with a period argument of 0.
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            { OBV.Name = "OBV"; OBV.SetAttrs("Width2"); };

            // The ten periods are 6, 12, …, 60, each one a multiple of 6; changing one shifts only
            // its own flag.
            FormulaData M5 = MA(OBV, 6);
            { M5.Name = "M5"; };
            FormulaData M10 = MA(OBV, 12);
            { M10.Name = "M10"; };
            FormulaData M15 = MA(OBV, 18);
            { M15.Name = "M15"; };
            FormulaData M20 = MA(OBV, 24);
            { M20.Name = "M20"; };
            FormulaData M25 = MA(OBV, 30);
            { M25.Name = "M25"; };
            FormulaData M30 = MA(OBV, 36);
            { M30.Name = "M30"; };
            FormulaData M35 = MA(OBV, 42);
            { M35.Name = "M35"; };
            FormulaData M40 = MA(OBV, 48);
            { M40.Name = "M40"; };
            FormulaData M45 = MA(OBV, 54);
            { M45.Name = "M45"; };
            FormulaData M50 = MA(OBV, 60);
            { M50.Name = "M50"; };


            // The test uses >=, so a bar where OBV equals an average counts as above it and sets
            // the flag to 1.
            FormulaData A5 = IF((OBV >= M5), 1, 0);
            { A5.Name = "A5"; };
            FormulaData A10 = IF((OBV >= M10), 1, 0);
            { A10.Name = "A10"; };
            FormulaData A15 = IF((OBV >= M15), 1, 0);
            { A15.Name = "A15"; };
            FormulaData A20 = IF((OBV >= M20), 1, 0);
            { A20.Name = "A20"; };
            FormulaData A25 = IF((OBV >= M25), 1, 0);
            { A25.Name = "A25"; };
            FormulaData A30 = IF((OBV >= M30), 1, 0);
            { A30.Name = "A30"; };
            FormulaData A35 = IF((OBV >= M35), 1, 0);
            { A35.Name = "A35"; };
            FormulaData A40 = IF((OBV >= M40), 1, 0);
            { A40.Name = "A40"; };
            FormulaData A45 = IF((OBV >= M45), 1, 0);
            { A45.Name = "A45"; };
            FormulaData A50 = IF((OBV >= M50), 1, 0);
            { A50.Name = "A50"; };



            // Ten 0/1 flags times 10 give a score of 0 to 100 in steps of 10. For example, OBV at
            // or above seven of the ten averages gives 7 × 10 = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            { Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack"); };

            // A 3-bar mean of Total. For example, totals 60, 70 and 80 average to 70, so TotalA
            // lags Total by about a bar.
            FormulaData TotalA = MA(Total, 3);
            { TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); };

            // True on a bar where Total moves from at or above TotalA to below it. For example,
            // TotalA at 70 with Total falling from 80 to 60 fires.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            { Event.Name = "Event"; Event.SetAttrs("ColorRed"); };


            // Only Event is packaged, so OBV, the averages, the flags, Total and TotalA shape the
            // result but are not returned. The second argument is an empty string.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        #region IFormula Members
        /// <summary>
        /// All four classes report the same long name and an empty description, so only the class
        /// name tells them apart.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        #endregion
    }

    /// <summary>
    /// Same chain as the first class, but the ten periods are 7 to 70 in steps of 7. It signals
    /// when the score rises across the fixed level 50.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_OBV_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_OBV_7_Thru_70_XA50()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = (DP);

            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            { OBV.Name = "OBV"; OBV.SetAttrs("Width2"); };

            // The periods are 7, 14, …, 70, each a multiple of 7, which stretches the longest
            // average to 70 bars.
            FormulaData M5 = MA(OBV, 7);
            { M5.Name = "M5"; };
            FormulaData M10 = MA(OBV, 14);
            { M10.Name = "M10"; };
            FormulaData M15 = MA(OBV, 21);
            { M15.Name = "M15"; };
            FormulaData M20 = MA(OBV, 28);
            { M20.Name = "M20"; };
            FormulaData M25 = MA(OBV, 35);
            { M25.Name = "M25"; };
            FormulaData M30 = MA(OBV, 42);
            { M30.Name = "M30"; };
            FormulaData M35 = MA(OBV, 49);
            { M35.Name = "M35"; };
            FormulaData M40 = MA(OBV, 56);
            { M40.Name = "M40"; };
            FormulaData M45 = MA(OBV, 63);
            { M45.Name = "M45"; };
            FormulaData M50 = MA(OBV, 70);
            { M50.Name = "M50"; };


            FormulaData A5 = IF((OBV >= M5), 1, 0);
            { A5.Name = "A5"; };
            FormulaData A10 = IF((OBV >= M10), 1, 0);
            { A10.Name = "A10"; };
            FormulaData A15 = IF((OBV >= M15), 1, 0);
            { A15.Name = "A15"; };
            FormulaData A20 = IF((OBV >= M20), 1, 0);
            { A20.Name = "A20"; };
            FormulaData A25 = IF((OBV >= M25), 1, 0);
            { A25.Name = "A25"; };
            FormulaData A30 = IF((OBV >= M30), 1, 0);
            { A30.Name = "A30"; };
            FormulaData A35 = IF((OBV >= M35), 1, 0);
            { A35.Name = "A35"; };
            FormulaData A40 = IF((OBV >= M40), 1, 0);
            { A40.Name = "A40"; };
            FormulaData A45 = IF((OBV >= M45), 1, 0);
            { A45.Name = "A45"; };
            FormulaData A50 = IF((OBV >= M50), 1, 0);
            { A50.Name = "A50"; };



            // Scores still run from 0 to 100 in steps of 10, so a crossing of 50 means moving
            // between five flags set (50) and six (60).
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            { Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack"); };

            FormulaData TotalA = MA(Total, 3);
            { TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); };

            // Compares against the constant 50 rather than TotalA. For example, Total going from
            // 40 to 60 fires, while 50 to 60 depends on how CROSSABOVE treats a start exactly at
            // the level.
            FormulaData Event = CROSSABOVE(Total, 50);
            { Event.Name = "Event"; Event.SetAttrs("ColorGreen"); };


            // Returns only Event, as in the other classes.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        #region IFormula Members
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        #endregion
    }
    /// <summary>
    /// Same 7 to 70 period set as the previous class, but it signals when the score rises across
    /// its own 3-bar average.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_OBV_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_OBV_7_Thru_70_LANDANIX()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = (DP);

            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            { OBV.Name = "OBV"; OBV.SetAttrs("Width2"); };

            // These periods match those of the 50-level classes, so the Total series here is the
            // same and only the crossing test differs.
            FormulaData M5 = MA(OBV, 7);
            { M5.Name = "M5"; };
            FormulaData M10 = MA(OBV, 14);
            { M10.Name = "M10"; };
            FormulaData M15 = MA(OBV, 21);
            { M15.Name = "M15"; };
            FormulaData M20 = MA(OBV, 28);
            { M20.Name = "M20"; };
            FormulaData M25 = MA(OBV, 35);
            { M25.Name = "M25"; };
            FormulaData M30 = MA(OBV, 42);
            { M30.Name = "M30"; };
            FormulaData M35 = MA(OBV, 49);
            { M35.Name = "M35"; };
            FormulaData M40 = MA(OBV, 56);
            { M40.Name = "M40"; };
            FormulaData M45 = MA(OBV, 63);
            { M45.Name = "M45"; };
            FormulaData M50 = MA(OBV, 70);
            { M50.Name = "M50"; };


            FormulaData A5 = IF((OBV >= M5), 1, 0);
            { A5.Name = "A5"; };
            FormulaData A10 = IF((OBV >= M10), 1, 0);
            { A10.Name = "A10"; };
            FormulaData A15 = IF((OBV >= M15), 1, 0);
            { A15.Name = "A15"; };
            FormulaData A20 = IF((OBV >= M20), 1, 0);
            { A20.Name = "A20"; };
            FormulaData A25 = IF((OBV >= M25), 1, 0);
            { A25.Name = "A25"; };
            FormulaData A30 = IF((OBV >= M30), 1, 0);
            { A30.Name = "A30"; };
            FormulaData A35 = IF((OBV >= M35), 1, 0);
            { A35.Name = "A35"; };
            FormulaData A40 = IF((OBV >= M40), 1, 0);
            { A40.Name = "A40"; };
            FormulaData A45 = IF((OBV >= M45), 1, 0);
            { A45.Name = "A45"; };
            FormulaData A50 = IF((OBV >= M50), 1, 0);
            { A50.Name = "A50"; };



            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            { Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack"); };

            // TotalA is the reference line for the crossing below, so changing its 3-bar period
            // changes when Event fires.
            FormulaData TotalA = MA(Total, 3);
            { TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); };

            // Fires where Total moves from at or below TotalA to above it. For example, totals 40,
            // 40 and 70 give a TotalA of 50 on the last bar, and Total rising from 40 to 70
            // crosses it.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            { Event.Name = "Event"; Event.SetAttrs("ColorGreen"); };


            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        #region IFormula Members
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        #endregion
    }
    /// <summary>
    /// Same 7 to 70 period set as the previous two classes. It signals when the score falls across
    /// the fixed level 50.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_OBV_7_Thru_70_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_OBV_7_Thru_70_XB50()
        {
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = (DP);

            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            { OBV.Name = "OBV"; OBV.SetAttrs("Width2"); };

            FormulaData M5 = MA(OBV, 7);
            { M5.Name = "M5"; };
            FormulaData M10 = MA(OBV, 14);
            { M10.Name = "M10"; };
            FormulaData M15 = MA(OBV, 21);
            { M15.Name = "M15"; };
            FormulaData M20 = MA(OBV, 28);
            { M20.Name = "M20"; };
            FormulaData M25 = MA(OBV, 35);
            { M25.Name = "M25"; };
            FormulaData M30 = MA(OBV, 42);
            { M30.Name = "M30"; };
            FormulaData M35 = MA(OBV, 49);
            { M35.Name = "M35"; };
            FormulaData M40 = MA(OBV, 56);
            { M40.Name = "M40"; };
            FormulaData M45 = MA(OBV, 63);
            { M45.Name = "M45"; };
            FormulaData M50 = MA(OBV, 70);
            { M50.Name = "M50"; };


            FormulaData A5 = IF((OBV >= M5), 1, 0);
            { A5.Name = "A5"; };
            FormulaData A10 = IF((OBV >= M10), 1, 0);
            { A10.Name = "A10"; };
            FormulaData A15 = IF((OBV >= M15), 1, 0);
            { A15.Name = "A15"; };
            FormulaData A20 = IF((OBV >= M20), 1, 0);
            { A20.Name = "A20"; };
            FormulaData A25 = IF((OBV >= M25), 1, 0);
            { A25.Name = "A25"; };
            FormulaData A30 = IF((OBV >= M30), 1, 0);
            { A30.Name = "A30"; };
            FormulaData A35 = IF((OBV >= M35), 1, 0);
            { A35.Name = "A35"; };
            FormulaData A40 = IF((OBV >= M40), 1, 0);
            { A40.Name = "A40"; };
            FormulaData A45 = IF((OBV >= M45), 1, 0);
            { A45.Name = "A45"; };
            FormulaData A50 = IF((OBV >= M50), 1, 0);
            { A50.Name = "A50"; };



            // With ten flags each worth 10, Total can only take the values 0, 10, …, 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            { Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack"); };

            FormulaData TotalA = MA(Total, 3);
            { TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); };

            // Mirror of the 50-level rise test: Total dropping from 60 to 40 across 50 fires on
            // the later bar.
            FormulaData Event = CROSSBELOW(Total, 50);
            { Event.Name = "Event"; Event.SetAttrs("ColorRed"); };


            // The returned package holds only Event, as in the other three classes.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        #region IFormula Members
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        #endregion
    }
}
