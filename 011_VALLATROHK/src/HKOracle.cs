/*
 * Defines three chart formulas that score how widely the high-low range is expanding across ten
 * horizons, and return a single event series. Each Run takes lags n, 2n, up to 10n. For each lag
 * it builds an EMA of HIGH - LOW, measures that EMA's percentage change against its own value the
 * same number of bars back, and turns the change into a 1/0 flag. The flag count is scaled to a
 * 0-100 score. The classes differ only in the base lag (12 or 13) and in which crossing of the
 * score raises the event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Uses base lag 12, so the ten horizons are 12, 24, …, 120. Its event fires when the score
    /// drops below the fixed level of 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_12_Thru_120_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Volatility_12_Thru_120_XB50()
        {
        }

        /// <summary>
        /// Builds every series from the provider passed in, and hands back only the crossing
        /// series. The intermediate EC, CV and A series are named but not placed in the returned
        /// package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Each ECk/CVk pair uses one number as both the EMA period and the look-back. EC5 is a
            // 12-bar EMA of the bar range, and CV5 compares it with its value 12 bars earlier. The
            // longest pair reaches back 120 bars, so the score only reflects all ten horizons once
            // that much history precedes the bar.
            var EC5 = EMA(HIGH - LOW, 12);
            EC5.Name = "EC5";
            // CV is a percentage change. For example, if EC5 is 2.2 now and was 2.0 twelve bars
            // ago, then CV5 = (2.2 - 2.0) / 2.0 * 100 = 10.
            var CV5 = (EC5 - REF(EC5, 12)) / REF(EC5, 12) * 100;
            CV5.Name = "CV5";
            var EC10 = EMA(HIGH - LOW, 24);
            EC10.Name = "EC10";
            var CV10 = (EC10 - REF(EC10, 24)) / REF(EC10, 24) * 100;
            CV10.Name = "CV10";
            var EC15 = EMA(HIGH - LOW, 36);
            EC15.Name = "EC15";
            var CV15 = (EC15 - REF(EC15, 36)) / REF(EC15, 36) * 100;
            CV15.Name = "CV15";
            var EC20 = EMA(HIGH - LOW, 48);
            EC20.Name = "EC20";
            var CV20 = (EC20 - REF(EC20, 48)) / REF(EC20, 48) * 100;
            CV20.Name = "CV20";
            var EC25 = EMA(HIGH - LOW, 60);
            EC25.Name = "EC25";
            var CV25 = (EC25 - REF(EC25, 60)) / REF(EC25, 60) * 100;
            CV25.Name = "CV25";
            var EC30 = EMA(HIGH - LOW, 72);
            EC30.Name = "EC30";
            var CV30 = (EC30 - REF(EC30, 72)) / REF(EC30, 72) * 100;
            CV30.Name = "CV30";
            var EC35 = EMA(HIGH - LOW, 84);
            EC35.Name = "EC35";
            var CV35 = (EC35 - REF(EC35, 84)) / REF(EC35, 84) * 100;
            CV35.Name = "CV35";
            var EC40 = EMA(HIGH - LOW, 96);
            EC40.Name = "EC40";
            var CV40 = (EC40 - REF(EC40, 96)) / REF(EC40, 96) * 100;
            CV40.Name = "CV40";
            var EC45 = EMA(HIGH - LOW, 108);
            EC45.Name = "EC45";
            var CV45 = (EC45 - REF(EC45, 108)) / REF(EC45, 108) * 100;
            CV45.Name = "CV45";
            var EC50 = EMA(HIGH - LOW, 120);
            EC50.Name = "EC50";
            var CV50 = (EC50 - REF(EC50, 120)) / REF(EC50, 120) * 100;
            CV50.Name = "CV50";
            // Each flag is 1 when its horizon's range EMA has not shrunk, and 0 when it has. A CV
            // of exactly 0 counts as 1 because the test is >= 0.
            var A5 = IF(CV5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(CV10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(CV15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(CV20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(CV25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(CV30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(CV35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(CV40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(CV45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(CV50 >= 0, 1, 0);
            A50.Name = "A50";
            // Ten flags times 10 gives a score in steps of 10 from 0 to 100: the share of horizons
            // whose range is not contracting. With seven flags at 1 the score is 70. This series
            // carries the label "Total", while the variable named Total below carries "TotalA".
            var pctUp = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            pctUp.Name = "Total";
            pctUp.SetAttrs("Width2,ColorBlack");
            var Total = MA(pctUp, 3);
            Total.Name = "TotalA";
            Total.SetAttrs("Width2,ColorRed");
            // Compares the score with the constant 50. A move from 60 on one bar to 40 on the next
            // is a crossing below.
            var signal = CROSSBELOW(pctUp, 50);
            signal.Name = "Event";
            signal.SetAttrs("width2,ColorRed");
            // The package holds one series, so charts and scans using this formula see only the
            // crossing event.
            return new FormulaPackage(new []{signal}, "");
        }

        /// <summary>
        /// All three classes report the same LongName and an empty Description, so these properties
        /// do not tell them apart.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
    /// <summary>
    /// Shares the 12-to-120 horizons and scoring of the class above. Here the event is the score
    /// crossing below its own 3-bar average instead of a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_12_Thru_120_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Volatility_12_Thru_120_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var EC5 = EMA(HIGH - LOW, 12);
            EC5.Name = "EC5";
            var CV5 = (EC5 - REF(EC5, 12)) / REF(EC5, 12) * 100;
            CV5.Name = "CV5";
            var EC10 = EMA(HIGH - LOW, 24);
            EC10.Name = "EC10";
            var CV10 = (EC10 - REF(EC10, 24)) / REF(EC10, 24) * 100;
            CV10.Name = "CV10";
            var EC15 = EMA(HIGH - LOW, 36);
            EC15.Name = "EC15";
            var CV15 = (EC15 - REF(EC15, 36)) / REF(EC15, 36) * 100;
            CV15.Name = "CV15";
            var EC20 = EMA(HIGH - LOW, 48);
            EC20.Name = "EC20";
            var CV20 = (EC20 - REF(EC20, 48)) / REF(EC20, 48) * 100;
            CV20.Name = "CV20";
            var EC25 = EMA(HIGH - LOW, 60);
            EC25.Name = "EC25";
            var CV25 = (EC25 - REF(EC25, 60)) / REF(EC25, 60) * 100;
            CV25.Name = "CV25";
            var EC30 = EMA(HIGH - LOW, 72);
            EC30.Name = "EC30";
            var CV30 = (EC30 - REF(EC30, 72)) / REF(EC30, 72) * 100;
            CV30.Name = "CV30";
            var EC35 = EMA(HIGH - LOW, 84);
            EC35.Name = "EC35";
            var CV35 = (EC35 - REF(EC35, 84)) / REF(EC35, 84) * 100;
            CV35.Name = "CV35";
            var EC40 = EMA(HIGH - LOW, 96);
            EC40.Name = "EC40";
            var CV40 = (EC40 - REF(EC40, 96)) / REF(EC40, 96) * 100;
            CV40.Name = "CV40";
            var EC45 = EMA(HIGH - LOW, 108);
            EC45.Name = "EC45";
            var CV45 = (EC45 - REF(EC45, 108)) / REF(EC45, 108) * 100;
            CV45.Name = "CV45";
            var EC50 = EMA(HIGH - LOW, 120);
            EC50.Name = "EC50";
            var CV50 = (EC50 - REF(EC50, 120)) / REF(EC50, 120) * 100;
            CV50.Name = "CV50";
            var A5 = IF(CV5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(CV10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(CV15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(CV20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(CV25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(CV30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(CV35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(CV40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(CV45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(CV50 >= 0, 1, 0);
            A50.Name = "A50";
            var pctUp = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            pctUp.Name = "Total";
            pctUp.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of the score, so it also moves in thirds of 10. For example,
            // scores of 80, 70 and 60 average to 70.
            var Total = MA(pctUp, 3);
            Total.Name = "TotalA";
            Total.SetAttrs("Width2,ColorRed");
            // Crosses the score against its smoothed copy rather than 50. A falling score drops
            // under its average as soon as the latest value is pulled below the mean of the last
            // three. With 80, 70, 40 the average is about 63.3, and 40 sits under it.
            var signal = CROSSBELOW(pctUp, Total);
            signal.Name = "Event";
            signal.SetAttrs("width2,ColorRed");
            return new FormulaPackage(new[]{signal}, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }

    /// <summary>
    /// Uses base lag 13, so the horizons are 13, 26, …, 130. Its event fires when the score rises
    /// above 50, and it is drawn in green rather than red.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_13_Thru_130_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Volatility_13_Thru_130_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Every period here is a multiple of 13. The longest pair, EC50 and CV50, compares
            // against a value 130 bars back, so this class needs ten more bars of history than the
            // 12-based ones before all ten flags are formed.
            var EC5 = EMA(HIGH - LOW, 13);
            EC5.Name = "EC5";
            var CV5 = (EC5 - REF(EC5, 13)) / REF(EC5, 13) * 100;
            CV5.Name = "CV5";
            var EC10 = EMA(HIGH - LOW, 26);
            EC10.Name = "EC10";
            var CV10 = (EC10 - REF(EC10, 26)) / REF(EC10, 26) * 100;
            CV10.Name = "CV10";
            var EC15 = EMA(HIGH - LOW, 39);
            EC15.Name = "EC15";
            var CV15 = (EC15 - REF(EC15, 39)) / REF(EC15, 39) * 100;
            CV15.Name = "CV15";
            var EC20 = EMA(HIGH - LOW, 52);
            EC20.Name = "EC20";
            var CV20 = (EC20 - REF(EC20, 52)) / REF(EC20, 52) * 100;
            CV20.Name = "CV20";
            var EC25 = EMA(HIGH - LOW, 65);
            EC25.Name = "EC25";
            var CV25 = (EC25 - REF(EC25, 65)) / REF(EC25, 65) * 100;
            CV25.Name = "CV25";
            var EC30 = EMA(HIGH - LOW, 78);
            EC30.Name = "EC30";
            var CV30 = (EC30 - REF(EC30, 78)) / REF(EC30, 78) * 100;
            CV30.Name = "CV30";
            var EC35 = EMA(HIGH - LOW, 91);
            EC35.Name = "EC35";
            var CV35 = (EC35 - REF(EC35, 91)) / REF(EC35, 91) * 100;
            CV35.Name = "CV35";
            var EC40 = EMA(HIGH - LOW, 104);
            EC40.Name = "EC40";
            var CV40 = (EC40 - REF(EC40, 104)) / REF(EC40, 104) * 100;
            CV40.Name = "CV40";
            var EC45 = EMA(HIGH - LOW, 117);
            EC45.Name = "EC45";
            var CV45 = (EC45 - REF(EC45, 117)) / REF(EC45, 117) * 100;
            CV45.Name = "CV45";
            var EC50 = EMA(HIGH - LOW, 130);
            EC50.Name = "EC50";
            var CV50 = (EC50 - REF(EC50, 130)) / REF(EC50, 130) * 100;
            CV50.Name = "CV50";
            // Same flag rule as the other classes: a non-negative percentage change counts as 1.
            var A5 = IF(CV5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(CV10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(CV15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(CV20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(CV25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(CV30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(CV35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(CV40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(CV45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(CV50 >= 0, 1, 0);
            A50.Name = "A50";
            var pctUp = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            pctUp.Name = "Total";
            pctUp.SetAttrs("Width2,ColorBlack");
            var Total = MA(pctUp, 3);
            Total.Name = "TotalA";
            Total.SetAttrs("Width2,ColorRed");
            // The opposite direction to the first class. A score going from 40 to 60 crosses above
            // 50, meaning more than half the horizons now show a non-shrinking range.
            var signal = CROSSABOVE(pctUp, 50);
            signal.Name = "Event";
            signal.SetAttrs("width2,colorGreen");
            return new FormulaPackage(new []{signal}, "");
        }

        /// <summary>
        /// Reports the same LongName as the other two classes, so the class name is what tells the
        /// three event formulas apart.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
