/*
 * Builds three chart event signals from one score: ten detrended price oscillators are each turned
 * into a 0 or 1 flag for being at or above zero. Each oscillator is the close minus a moving
 * average of close over 6 to 60 bars, shifted back by half its length plus one. The flags are
 * summed and scaled by 10 into Total, and Total gets a 3-bar moving average. Each class repeats
 * this pipeline inside Run and differs only in the final cross test it returns as its one output
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Signals the bar where Total crosses above its own 3-bar average, that is, where the count of
    /// oscillators at or above zero rises faster than its recent mean.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_LANDANIX()
            : base()
        {
        }
        /// <summary>
        /// Builds the whole chain as series expressions over the bars and returns a package holding
        /// only the Event series; named intermediates such as DPO5 and Total are not placed in it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression is formed, so the price series used below come
            // from the provider passed in.
            DataProvider = DP;
            // Ten periods, 6 to 60 in steps of 6. The DPO and A suffixes run 5 to 50 and are not
            // these periods: DPO5 uses 6, DPO50 uses 60.
            int n1 = 6;
            int n2 = 12;
            int n3 = 18;
            int n4 = 24;
            int n5 = 30;
            int n6 = 36;
            int n7 = 42;
            int n8 = 48;
            int n9 = 54;
            int n10 = 60;
            #region ALGORITHM
            // Each oscillator subtracts, from the close, the moving average taken n/2+1 bars
            // earlier. All periods are even, so the integer division is exact: period 6 looks back
            // 4 bars and period 60 looks back 31.
            FormulaData dPO5 = C - REF((MA(CLOSE, n1)), ((n1 / 2) + 1));
            dPO5.Name = "DPO5";
            FormulaData dPO10 = C - REF((MA(CLOSE, n2)), ((n2 / 2) + 1));
            dPO10.Name = "DPO10";
            FormulaData dPO15 = C - REF((MA(CLOSE, n3)), ((n3 / 2) + 1));
            dPO15.Name = "DPO15";
            FormulaData dPO20 = C - REF((MA(CLOSE, n4)), ((n4 / 2) + 1));
            dPO20.Name = "DPO20";
            FormulaData dPO25 = C - REF((MA(CLOSE, n5)), ((n5 / 2) + 1));
            dPO25.Name = "DPO25";
            FormulaData dPO30 = C - REF((MA(CLOSE, n6)), ((n6 / 2) + 1));
            dPO30.Name = "DPO30";
            FormulaData dPO35 = C - REF((MA(CLOSE, n7)), ((n7 / 2) + 1));
            dPO35.Name = "DPO35";
            FormulaData dPO40 = C - REF((MA(CLOSE, n8)), ((n8 / 2) + 1));
            dPO40.Name = "DPO40";
            FormulaData dPO45 = C - REF((MA(CLOSE, n9)), ((n9 / 2) + 1));
            dPO45.Name = "DPO45";
            FormulaData dPO50 = C - REF((MA(CLOSE, n10)), ((n10 / 2) + 1));
            dPO50.Name = "DPO50";
            // A flag is 1 when its oscillator is zero or positive, so a close exactly equal to the
            // shifted average counts on the up side.
            FormulaData a5 = IF(dPO5 >= 0, 1, 0);
            a5.Name = "A5";
            FormulaData a10 = IF(dPO10 >= 0, 1, 0);
            a10.Name = "A10";
            FormulaData a15 = IF(dPO15 >= 0, 1, 0);
            a15.Name = "A15";
            FormulaData a20 = IF(dPO20 >= 0, 1, 0);
            a20.Name = "A20";
            FormulaData a25 = IF(dPO25 >= 0, 1, 0);
            a25.Name = "A25";
            FormulaData a30 = IF(dPO30 >= 0, 1, 0);
            a30.Name = "A30";
            FormulaData a35 = IF(dPO35 >= 0, 1, 0);
            a35.Name = "A35";
            FormulaData a40 = IF(dPO40 >= 0, 1, 0);
            a40.Name = "A40";
            FormulaData a45 = IF(dPO45 >= 0, 1, 0);
            a45.Name = "A45";
            FormulaData a50 = IF(dPO50 >= 0, 1, 0);
            a50.Name = "A50";
            // Sum of the ten flags times 10. For example, seven non-negative oscillators give 70,
            // so Total is a multiple of 10 between 0 and 100.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Smooths Total over 3 bars; Totals of 40, 50 and 90 average to 60. This TotalA line
            // is what the Event cross below is tested against.
            FormulaData xAMA = MA(total, 3);
            xAMA.Name = "TotalA";
            xAMA.SetAttrs("Width2,ColorRed");
            // Event marks a cross of Total above TotalA. For example, with Totals of 40, 40, 40
            // and then 70, the last bar has Total 70 against TotalA (40+40+70)/3 = 50, after a bar
            // where both were 40.
            FormulaData landaNix = CROSSABOVE(total, xAMA);
            landaNix.Name = "Event";
            landaNix.SetAttrs("ColorGreen");
            #endregion
            // Only Event is handed back, so Total and TotalA, despite their width and colour
            // attributes, are not part of this formula's output.
            return new FormulaPackage(new[] { landaNix }, "");
        }

        /// <summary>
        /// All three classes report the same name, matching the Name given to the returned series;
        /// Description is empty.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }//End HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_LANDANIX

    /// <summary>
    /// Signals the bar where Total drops below the fixed level 50, i.e. to four or fewer flags set.
    /// For example, a move from 60 to 40 is a drop of two oscillators.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_XB50()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Same provider setup and the same ten periods as in the class above.
            DataProvider = DP;
            int n1 = 6;
            int n2 = 12;
            int n3 = 18;
            int n4 = 24;
            int n5 = 30;
            int n6 = 36;
            int n7 = 42;
            int n8 = 48;
            int n9 = 54;
            int n10 = 60;
            #region ALGORITHM
            FormulaData dPO5 = C - REF((MA(CLOSE, n1)), ((n1 / 2) + 1));
            dPO5.Name = "DPO5";
            FormulaData dPO10 = C - REF((MA(CLOSE, n2)), ((n2 / 2) + 1));
            dPO10.Name = "DPO10";
            FormulaData dPO15 = C - REF((MA(CLOSE, n3)), ((n3 / 2) + 1));
            dPO15.Name = "DPO15";
            FormulaData dPO20 = C - REF((MA(CLOSE, n4)), ((n4 / 2) + 1));
            dPO20.Name = "DPO20";
            FormulaData dPO25 = C - REF((MA(CLOSE, n5)), ((n5 / 2) + 1));
            dPO25.Name = "DPO25";
            FormulaData dPO30 = C - REF((MA(CLOSE, n6)), ((n6 / 2) + 1));
            dPO30.Name = "DPO30";
            FormulaData dPO35 = C - REF((MA(CLOSE, n7)), ((n7 / 2) + 1));
            dPO35.Name = "DPO35";
            FormulaData dPO40 = C - REF((MA(CLOSE, n8)), ((n8 / 2) + 1));
            dPO40.Name = "DPO40";
            FormulaData dPO45 = C - REF((MA(CLOSE, n9)), ((n9 / 2) + 1));
            dPO45.Name = "DPO45";
            FormulaData dPO50 = C - REF((MA(CLOSE, n10)), ((n10 / 2) + 1));
            dPO50.Name = "DPO50";
            FormulaData a5 = IF(dPO5 >= 0, 1, 0);
            a5.Name = "A5";
            FormulaData a10 = IF(dPO10 >= 0, 1, 0);
            a10.Name = "A10";
            FormulaData a15 = IF(dPO15 >= 0, 1, 0);
            a15.Name = "A15";
            FormulaData a20 = IF(dPO20 >= 0, 1, 0);
            a20.Name = "A20";
            FormulaData a25 = IF(dPO25 >= 0, 1, 0);
            a25.Name = "A25";
            FormulaData a30 = IF(dPO30 >= 0, 1, 0);
            a30.Name = "A30";
            FormulaData a35 = IF(dPO35 >= 0, 1, 0);
            a35.Name = "A35";
            FormulaData a40 = IF(dPO40 >= 0, 1, 0);
            a40.Name = "A40";
            FormulaData a45 = IF(dPO45 >= 0, 1, 0);
            a45.Name = "A45";
            FormulaData a50 = IF(dPO50 >= 0, 1, 0);
            a50.Name = "A50";
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            FormulaData xAMA = MA(total, 3);
            xAMA.Name = "TotalA";
            xAMA.SetAttrs("Width2,ColorRed");
            // The cross here compares Total with the constant 50, not with TotalA, so the level
            // does not move with recent values.
            FormulaData xBS = CROSSBELOW(total, 50);
            xBS.Name = "Event";
            xBS.SetAttrs("ColorRed");
            #endregion
            // The single Event series, styled red, is this formula's whole output.
            return new FormulaPackage(new[] { xBS }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }//End HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_XB50


    /// <summary>
    /// Bearish mirror of the LANDANIX class: same Total and average, but it signals the cross in the
    /// opposite direction.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_XBS()
            : base()
        {
        }
        /// <summary>
        /// Repeats the identical pipeline up to TotalA; only the cross test at the end differs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            int n1 = 6;
            int n2 = 12;
            int n3 = 18;
            int n4 = 24;
            int n5 = 30;
            int n6 = 36;
            int n7 = 42;
            int n8 = 48;
            int n9 = 54;
            int n10 = 60;
            #region ALGORITHM
            FormulaData dPO5 = C - REF((MA(CLOSE, n1)), ((n1 / 2) + 1));
            dPO5.Name = "DPO5";
            FormulaData dPO10 = C - REF((MA(CLOSE, n2)), ((n2 / 2) + 1));
            dPO10.Name = "DPO10";
            FormulaData dPO15 = C - REF((MA(CLOSE, n3)), ((n3 / 2) + 1));
            dPO15.Name = "DPO15";
            FormulaData dPO20 = C - REF((MA(CLOSE, n4)), ((n4 / 2) + 1));
            dPO20.Name = "DPO20";
            FormulaData dPO25 = C - REF((MA(CLOSE, n5)), ((n5 / 2) + 1));
            dPO25.Name = "DPO25";
            FormulaData dPO30 = C - REF((MA(CLOSE, n6)), ((n6 / 2) + 1));
            dPO30.Name = "DPO30";
            FormulaData dPO35 = C - REF((MA(CLOSE, n7)), ((n7 / 2) + 1));
            dPO35.Name = "DPO35";
            FormulaData dPO40 = C - REF((MA(CLOSE, n8)), ((n8 / 2) + 1));
            dPO40.Name = "DPO40";
            FormulaData dPO45 = C - REF((MA(CLOSE, n9)), ((n9 / 2) + 1));
            dPO45.Name = "DPO45";
            FormulaData dPO50 = C - REF((MA(CLOSE, n10)), ((n10 / 2) + 1));
            dPO50.Name = "DPO50";
            FormulaData a5 = IF(dPO5 >= 0, 1, 0);
            a5.Name = "A5";
            FormulaData a10 = IF(dPO10 >= 0, 1, 0);
            a10.Name = "A10";
            FormulaData a15 = IF(dPO15 >= 0, 1, 0);
            a15.Name = "A15";
            FormulaData a20 = IF(dPO20 >= 0, 1, 0);
            a20.Name = "A20";
            FormulaData a25 = IF(dPO25 >= 0, 1, 0);
            a25.Name = "A25";
            FormulaData a30 = IF(dPO30 >= 0, 1, 0);
            a30.Name = "A30";
            FormulaData a35 = IF(dPO35 >= 0, 1, 0);
            a35.Name = "A35";
            FormulaData a40 = IF(dPO40 >= 0, 1, 0);
            a40.Name = "A40";
            FormulaData a45 = IF(dPO45 >= 0, 1, 0);
            a45.Name = "A45";
            FormulaData a50 = IF(dPO50 >= 0, 1, 0);
            a50.Name = "A50";
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            FormulaData xAMA = MA(total, 3);
            xAMA.Name = "TotalA";
            xAMA.SetAttrs("Width2,ColorRed");
            // Marks a cross of Total below TotalA. For example, Totals of 80, 80 and then 50 give
            // TotalA (80+80+50)/3 = 70 on the last bar, with Total under it.
            FormulaData xBS = CROSSBELOW(total, xAMA);
            xBS.Name = "Event";
            xBS.SetAttrs("ColorRed");
            #endregion
            // Returns only the red Event series, as the other two classes do with theirs.
            return new FormulaPackage(new[] { xBS }, "");
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        /// <summary>
        /// Left empty, like the other two classes, so only LongName identifies this formula by
        /// text.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }//End HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60_XBS
}
