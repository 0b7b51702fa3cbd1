/*
 * Three chart formulas share one calculation. Each bar's volume is signed by whether the close
 * rose, then averaged exponentially over ten periods from 4 to 40. Each ratio of signed to plain
 * volume becomes a flag that is 1 when the ratio is at or above zero. The ten flags sum to a
 * breadth score from 0 to 100 in steps of 10, with a 3-bar average beside it. The classes differ
 * only in the event they return: the score crossing above 50, crossing above its own average, or
 * crossing below 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    #region Osscilators

    #region Oracle_Bands_VZO_4_Thru_40_XA50

    /// <summary>
    /// Returns an event series marking bars where the breadth score crosses above the fixed level
    /// 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_4_Thru_40_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_VZO_4_Thru_40_XA50() : base() { }

        /// <summary>
        /// Builds the whole chain of series from DP but packages only the Event series. Total and
        /// TotalA are named and styled, yet they are not placed in the returned package.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first so that every series built below draws on this provider's bars.
            DataProvider = DP;

            // Signed volume: a bar whose close is above the previous close contributes +V, and any
            // other bar, including an unchanged close, contributes -V. For example, closes 10 then
            // 11 with volume 500 give 500, while closes 11 then 11 give -500.
            var R = IF(C > REF(C, 1), V, -V);
            R.Name = "R";
            // Each line divides the average of signed volume by the average of plain volume over
            // the same period and scales by 100. With nonnegative volume the result stays within
            // -100 to 100, since signed volume never exceeds plain volume in size. The periods
            // step by 4 from 4 to 40.
            var VZO5 = 100 * EMA(R, 4.0) / EMA(V, 4.0);
            VZO5.Name = "VZO5";
            var VZO10 = 100 * EMA(R, 8.0) / EMA(V, 8.0);
            VZO10.Name = "VZO10";
            var VZO15 = 100 * EMA(R, 12.0) / EMA(V, 12.0);
            VZO15.Name = "VZO15";
            var VZO20 = 100 * EMA(R, 16.0) / EMA(V, 16.0);
            VZO20.Name = "VZO20";
            var VZO25 = 100 * EMA(R, 20.0) / EMA(V, 20.0);
            VZO25.Name = "VZO25";
            var VZO30 = 100 * EMA(R, 24.0) / EMA(V, 24.0);
            VZO30.Name = "VZO30";
            var VZO35 = 100 * EMA(R, 28.0) / EMA(V, 28.0);
            VZO35.Name = "VZO35";
            var VZO40 = 100 * EMA(R, 32.0) / EMA(V, 32.0);
            VZO40.Name = "VZO40";
            var VZO45 = 100 * EMA(R, 36.0) / EMA(V, 36.0);
            VZO45.Name = "VZO45";
            var VZO50 = 100 * EMA(R, 40.0) / EMA(V, 40.0);
            VZO50.Name = "VZO50";

            // Each oscillator becomes a flag that is 1 when the reading is at or above zero, so a
            // reading of exactly zero counts as positive.
            var A5 = IF(VZO5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(VZO10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(VZO15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(VZO20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(VZO25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(VZO30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(VZO35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(VZO40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(VZO45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(VZO50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 give a score from 0 to 100; for example, seven nonnegative
            // oscillators give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar average of the score; for example, scores 40, 60 and 80 average to 60.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares the score with the constant 50, so TotalA plays no part in this class's
            // event. A score moving from 40 to 60 marks the bar.
            var Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event is handed back, with an empty string as the second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName is the same string "Event" in all three classes, and Description is empty in
        /// each.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    #endregion
    #region Oracle_Bands_VZO_4_Thru_40_LANDANIX

    /// <summary>
    /// Same calculation as the class above, but its event is the score crossing above its own 3-bar
    /// average rather than a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_4_Thru_40_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_VZO_4_Thru_40_LANDANIX() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            var R = IF(C > REF(C, 1), V, -V);
            R.Name = "R";
            var VZO5 = 100 * EMA(R, 4.0) / EMA(V, 4.0);
            VZO5.Name = "VZO5";
            var VZO10 = 100 * EMA(R, 8.0) / EMA(V, 8.0);
            VZO10.Name = "VZO10";
            var VZO15 = 100 * EMA(R, 12.0) / EMA(V, 12.0);
            VZO15.Name = "VZO15";
            var VZO20 = 100 * EMA(R, 16.0) / EMA(V, 16.0);
            VZO20.Name = "VZO20";
            var VZO25 = 100 * EMA(R, 20.0) / EMA(V, 20.0);
            VZO25.Name = "VZO25";
            var VZO30 = 100 * EMA(R, 24.0) / EMA(V, 24.0);
            VZO30.Name = "VZO30";
            var VZO35 = 100 * EMA(R, 28.0) / EMA(V, 28.0);
            VZO35.Name = "VZO35";
            var VZO40 = 100 * EMA(R, 32.0) / EMA(V, 32.0);
            VZO40.Name = "VZO40";
            var VZO45 = 100 * EMA(R, 36.0) / EMA(V, 36.0);
            VZO45.Name = "VZO45";
            var VZO50 = 100 * EMA(R, 40.0) / EMA(V, 40.0);
            VZO50.Name = "VZO50";

            var A5 = IF(VZO5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(VZO10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(VZO15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(VZO20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(VZO25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(VZO30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(VZO35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(VZO40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(VZO45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(VZO50 >= 0, 1, 0);
            A50.Name = "A50";

            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // TotalA lags the score because it averages the last three bars. After a run of 30s, a
            // jump to 60 gives an average of 40, so the score is above its average on the rising
            // bar.
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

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

    #endregion

    #region Oracle_Bands_VZO_4_Thru_40_XB50

    /// <summary>
    /// Same calculation again, but its event marks the score crossing below 50 and is drawn in red
    /// instead of green.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_VZO_4_Thru_40_XB50() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            var R = IF(C > REF(C, 1), V, -V);
            R.Name = "R";
            var VZO5 = 100 * EMA(R, 4.0) / EMA(V, 4.0);
            VZO5.Name = "VZO5";
            var VZO10 = 100 * EMA(R, 8.0) / EMA(V, 8.0);
            VZO10.Name = "VZO10";
            var VZO15 = 100 * EMA(R, 12.0) / EMA(V, 12.0);
            VZO15.Name = "VZO15";
            var VZO20 = 100 * EMA(R, 16.0) / EMA(V, 16.0);
            VZO20.Name = "VZO20";
            var VZO25 = 100 * EMA(R, 20.0) / EMA(V, 20.0);
            VZO25.Name = "VZO25";
            var VZO30 = 100 * EMA(R, 24.0) / EMA(V, 24.0);
            VZO30.Name = "VZO30";
            var VZO35 = 100 * EMA(R, 28.0) / EMA(V, 28.0);
            VZO35.Name = "VZO35";
            var VZO40 = 100 * EMA(R, 32.0) / EMA(V, 32.0);
            VZO40.Name = "VZO40";
            var VZO45 = 100 * EMA(R, 36.0) / EMA(V, 36.0);
            VZO45.Name = "VZO45";
            var VZO50 = 100 * EMA(R, 40.0) / EMA(V, 40.0);
            VZO50.Name = "VZO50";

            var A5 = IF(VZO5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(VZO10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(VZO15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(VZO20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(VZO25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(VZO30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(VZO35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(VZO40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(VZO45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(VZO50 >= 0, 1, 0);
            A50.Name = "A50";

            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // A fall in the score from 60 to 40 marks the bar; TotalA is computed but plays no
            // part in this event.
            var Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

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
    #endregion
    #endregion
}
