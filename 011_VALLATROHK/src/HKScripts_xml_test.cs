/*
 * Scores buying pressure on price bars from 0 to 100 and returns one event series from that score.
 * There are three variants that differ only in the final test. Each Run works out where the open
 * and close sit within every bar's range and smooths that value over ten lookbacks from 6 to 60
 * bars. Each smoothed line becomes a 1/0 flag for being above 50, and the flags add up to Total.
 * XA50 tests Total crossing above 50, LANDANIX tests Total crossing above its own 3-bar MA, and
 * XB50 tests Total crossing below 50.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Its event is CROSSABOVE of the 0–100 Total against the fixed level 50.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_6_Thru_60_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Buyers_6_Thru_60_XA50()
        {
        }

        /// <summary>
        /// Builds every series from the provider's bars and returns a package holding only the
        /// Event series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is assigned before any price series is referenced, because every expression
            // below reads HIGH, LOW, OPEN and CLOSE.
            DataProvider = DP;



            // For HIGH 10, LOW 8, OPEN 9 and CLOSE 9.5, the inner value is (1 + 1.5) / 2 / 2 * 100
            // = 62.5. With OPEN and CLOSE inside the range it stays within 0 to 100, and a bar
            // with HIGH equal to LOW is given 50. The value is averaged over 6 bars, then over 2
            // bars twice more. The flag is 1 only when the result is strictly above 50, so exactly
            // 50 gives 0.
            FormulaData b5 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 6)), 2)), 2) > 50), 1, 0);
            b5.Name = "AB5";
            // This repeats the construction with a 12-bar first average, and each following line
            // adds 6 bars until AB50 uses 60.
            FormulaData b10 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 12)), 2)), 2) > 50), 1, 0);
            b10.Name = "AB10";
            FormulaData b15 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 18)), 2)), 2) > 50), 1, 0);
            b15.Name = "AB15";
            FormulaData b20 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 24)), 2)), 2) > 50), 1, 0);
            b20.Name = "AB20";
            FormulaData b25 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 30)), 2)), 2) > 50), 1, 0);
            b25.Name = "AB25";
            FormulaData b30 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 36)), 2)), 2) > 50), 1, 0);
            b30.Name = "AB30";
            FormulaData b35 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 42)), 2)), 2) > 50), 1, 0);
            b35.Name = "AB35";
            FormulaData b40 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 48)), 2)), 2) > 50), 1, 0);
            b40.Name = "AB40";
            FormulaData b45 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 54)), 2)), 2) > 50), 1, 0);
            b45.Name = "AB45";
            FormulaData b50 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 60)), 2)), 2) > 50), 1, 0);
            b50.Name = "AB50";
            // Ten 0/1 flags times 10 gives a value from 0 to 100 in steps of 10. For example,
            // seven lookbacks above 50 make Total 70.
            FormulaData total = (b5 + b10 + b15 + b20 + b25 + b30 + b35 + b40 + b45 + b50) * 10;
            total.Name = "Total";
            total.SetAttrs("width2,ColorBlack");
            // This is a three-bar average of Total, so Totals of 40, 50 and 60 give 50.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // The comparison is against the constant 50, so TotalA plays no part in this variant's
            // event.
            FormulaData @event = CROSSABOVE(total, 50);
            @event.Name = "Event";
            @event.SetAttrs("ColorGreen");

            // Only Event goes into the package, and the second argument is an empty string.
            return new FormulaPackage(new FormulaData[] { @event }, "");
        }

        #region Overloads

        /// <summary>
        /// All three classes report this same LongName and an empty Description, so these
        /// properties do not tell the variants apart.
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

        #endregion
    }

    /// <summary>
    /// It uses the same ten-lookback Total as the XA50 class and differs only in the event test.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_6_Thru_60_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Buyers_6_Thru_60_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // This line matches AB5 in the other classes, so any change to the bar formula or the
            // smoothing must be repeated in all three Run methods to keep them consistent.
            FormulaData b5 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 6)), 2)), 2) > 50), 1, 0);
            b5.Name = "AB5";
            FormulaData b10 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 12)), 2)), 2) > 50), 1, 0);
            b10.Name = "AB10";
            FormulaData b15 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 18)), 2)), 2) > 50), 1, 0);
            b15.Name = "AB15";
            FormulaData b20 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 24)), 2)), 2) > 50), 1, 0);
            b20.Name = "AB20";
            FormulaData b25 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 30)), 2)), 2) > 50), 1, 0);
            b25.Name = "AB25";
            FormulaData b30 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 36)), 2)), 2) > 50), 1, 0);
            b30.Name = "AB30";
            FormulaData b35 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 42)), 2)), 2) > 50), 1, 0);
            b35.Name = "AB35";
            FormulaData b40 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 48)), 2)), 2) > 50), 1, 0);
            b40.Name = "AB40";
            FormulaData b45 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 54)), 2)), 2) > 50), 1, 0);
            b45.Name = "AB45";
            FormulaData b50 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 60)), 2)), 2) > 50), 1, 0);
            b50.Name = "AB50";

            FormulaData total = (b5 + b10 + b15 + b20 + b25 + b30 + b35 + b40 + b45 + b50) * 10;
            total.Name = "Total";
            total.SetAttrs("width2,ColorBlack");
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // The reference here is TotalA, the 3-bar average of Total, so the crossing level
            // moves from bar to bar. With Totals of 40, 40 and 70, TotalA is 50 on the third bar
            // while Total is 70.
            FormulaData @event = CROSSABOVE(total, totalA);
            @event.Name = "Event";
            @event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { @event }, "");
        }

        #region Overloads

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

        #endregion
    }

    /// <summary>
    /// It mirrors the XA50 class with the same Total, but its event comes from CROSSBELOW against
    /// 50.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Buyers_6_Thru_60_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
         
            FormulaData b5 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 6)), 2)), 2) > 50), 1, 0);
            b5.Name = "AB5";
            FormulaData b10 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 12)), 2)), 2) > 50), 1, 0);
            b10.Name = "AB10";
            FormulaData b15 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 18)), 2)), 2) > 50), 1, 0);
            b15.Name = "AB15";
            FormulaData b20 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 24)), 2)), 2) > 50), 1, 0);
            b20.Name = "AB20";
            FormulaData b25 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 30)), 2)), 2) > 50), 1, 0);
            b25.Name = "AB25";
            FormulaData b30 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 36)), 2)), 2) > 50), 1, 0);
            b30.Name = "AB30";
            FormulaData b35 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 42)), 2)), 2) > 50), 1, 0);
            b35.Name = "AB35";
            FormulaData b40 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 48)), 2)), 2) > 50), 1, 0);
            b40.Name = "AB40";
            FormulaData b45 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 54)), 2)), 2) > 50), 1, 0);
            b45.Name = "AB45";
            FormulaData b50 = IF((MA((MA((MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 60)), 2)), 2) > 50), 1, 0);
            b50.Name = "AB50";

            FormulaData total = (b5 + b10 + b15 + b20 + b25 + b30 + b35 + b40 + b45 + b50) * 10;
            total.Name = "Total";
            total.SetAttrs("width2,ColorBlack");
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // Total moves in steps of 10, so a fall from 60 can land exactly on 50 or jump to 40.
            // Whether landing on 50 counts as a cross is up to CROSSBELOW.
            FormulaData @event = CROSSBELOW(total, 50);
            @event.Name = "Event";
            // This event is colored red, while the two crossing-above classes use green.
            @event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { @event }, "");
        }

        #region Overloads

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

        #endregion
    }
}
