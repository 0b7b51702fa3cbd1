/*
 * Defines three chart formulas that share one calculation: a signed series R is smoothed by ten
 * EMAs of rising period, each ratio's sign is counted, and the count is scaled into a 0 to 100
 * Total. They differ only in the EMA periods and in the cross test on Total that yields the
 * returned Event series. Each Run works alone and keeps no state between calls.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    /// <summary>
    /// Fires Event when Total crosses below the fixed level 50, using EMA periods 5 to 50 in steps
    /// of 5.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_5_Thru_50_XB50 : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        /// <summary>
        /// Builds every series from DP and returns a package holding only Event, so R, the PZO and
        /// A series, Total and TotalA never reach the caller.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is stored on the base before any series below is built.
            this.DataProvider = DP;

            // R takes the sign of the bar's change: C when C rose from the previous bar, otherwise
            // minus C, so flat bars count as negative.
            var R = IF(C > REF(C, 1), C, -C); R.Name = "R";
            // Dividing EMA(R) by EMA(C) of the same period scales the result, and with positive C
            // values its sign matches the sign of EMA(R).
            var PZO5 = 100 * (EMA(R, 5) / EMA(C, 5)); PZO5.Name = "PZO5";
            var PZO10 = 100 * (EMA(R, 10) / EMA(C, 10)); PZO10.Name = "PZO10";
            var PZO15 = 100 * (EMA(R, 15) / EMA(C, 15)); PZO15.Name = "PZO15";
            var PZO20 = 100 * (EMA(R, 20) / EMA(C, 20)); PZO20.Name = "PZO20";
            var PZO25 = 100 * (EMA(R, 25) / EMA(C, 25)); PZO25.Name = "PZO25";
            var PZO30 = 100 * (EMA(R, 30) / EMA(C, 30)); PZO30.Name = "PZO30";
            var PZO35 = 100 * (EMA(R, 35) / EMA(C, 35)); PZO35.Name = "PZO35";
            var PZO40 = 100 * (EMA(R, 40) / EMA(C, 40)); PZO40.Name = "PZO40";
            var PZO45 = 100 * (EMA(R, 45) / EMA(C, 45)); PZO45.Name = "PZO45";
            var PZO50 = 100 * (EMA(R, 50) / EMA(C, 50)); PZO50.Name = "PZO50";

            // Each A is 1 when its ratio is zero or above, else 0, so ten flags vote on direction
            // across the ten periods.
            var A5 = IF(PZO5 >= 0, 1, 0); A5.Name="A5";
            var A10 = IF(PZO10 >= 0, 1, 0); A10.Name="A10";
            var A15 = IF(PZO15 >= 0, 1, 0); A15.Name="A15";
            var A20 = IF(PZO20 >= 0, 1, 0); A20.Name="A20";
            var A25 = IF(PZO25 >= 0, 1, 0); A25.Name="A25";
            var A30 = IF(PZO30 >= 0, 1, 0); A30.Name="A30";
            var A35 = IF(PZO35 >= 0, 1, 0); A35.Name="A35";
            var A40 = IF(PZO40 >= 0, 1, 0); A40.Name="A40";
            var A45 = IF(PZO45 >= 0, 1, 0); A45.Name="A45";
            var A50 = IF(PZO50 >= 0, 1, 0); A50.Name="A50";

            // Multiplying the count by 10 keeps Total in steps of 10 from 0 to 100, so seven flags
            // give 70 and exactly five give 50.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar average of Total, so Total values of 40, 50 and 90 give 60.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // A move of Total from 60 to 40 crosses the fixed level 50.
            var Event = CROSSBELOW(Total, 50); Event.Name= "Event"; Event.SetAttrs("ColorRed");

            // The empty string goes with the single Event series into the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");

        }

    }


    /// <summary>
    /// Same calculation as the class above, but Event fires when Total crosses below its own 3-bar
    /// average TotalA rather than a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_5_Thru_50_XBS : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            var R = IF(C > REF(C, 1), C, -C); R.Name = "R";
            var PZO5 = 100 * (EMA(R, 5) / EMA(C, 5)); PZO5.Name = "PZO5";
            var PZO10 = 100 * (EMA(R, 10) / EMA(C, 10)); PZO10.Name = "PZO10";
            var PZO15 = 100 * (EMA(R, 15) / EMA(C, 15)); PZO15.Name = "PZO15";
            var PZO20 = 100 * (EMA(R, 20) / EMA(C, 20)); PZO20.Name = "PZO20";
            var PZO25 = 100 * (EMA(R, 25) / EMA(C, 25)); PZO25.Name = "PZO25";
            var PZO30 = 100 * (EMA(R, 30) / EMA(C, 30)); PZO30.Name = "PZO30";
            var PZO35 = 100 * (EMA(R, 35) / EMA(C, 35)); PZO35.Name = "PZO35";
            var PZO40 = 100 * (EMA(R, 40) / EMA(C, 40)); PZO40.Name = "PZO40";
            var PZO45 = 100 * (EMA(R, 45) / EMA(C, 45)); PZO45.Name = "PZO45";
            var PZO50 = 100 * (EMA(R, 50) / EMA(C, 50)); PZO50.Name = "PZO50";

            var A5 = IF(PZO5 >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(PZO10 >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(PZO15 >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(PZO20 >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(PZO25 >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(PZO30 >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(PZO35 >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(PZO40 >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(PZO45 >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(PZO50 >= 0, 1, 0); A50.Name = "A50";

            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Because TotalA lags Total, a sudden drop such as 80, 80, 80 then 50 puts Total at 50
            // under an average of 70, a drop that CROSSBELOW is given to test.
            var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }

    }



    /// <summary>
    /// Uses EMA periods 6 to 60 in steps of 6 and fires Event when Total crosses above 50, which
    /// makes it the upward counterpart of the first class.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_6_Thru_60_XA50 : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            var R = IF(C > REF(C, 1), C, -C); R.Name = "R";
            // The variable names stay as in the classes above while the periods are 6, 12 and so
            // on up to 60, so PZO5 here holds the period 6 ratio.
            var PZO5 = 100 * (EMA(R, 6) / EMA(C, 6)); PZO5.Name = "PZO5";
            var PZO10 = 100 * (EMA(R, 12) / EMA(C, 12)); PZO10.Name = "PZO10";
            var PZO15 = 100 * (EMA(R, 18) / EMA(C, 18)); PZO15.Name = "PZO15";
            var PZO20 = 100 * (EMA(R, 24) / EMA(C, 24)); PZO20.Name = "PZO20";
            var PZO25 = 100 * (EMA(R, 30) / EMA(C, 30)); PZO25.Name = "PZO25";
            var PZO30 = 100 * (EMA(R, 36) / EMA(C, 36)); PZO30.Name = "PZO30";
            var PZO35 = 100 * (EMA(R, 42) / EMA(C, 42)); PZO35.Name = "PZO35";
            var PZO40 = 100 * (EMA(R, 48) / EMA(C, 48)); PZO40.Name = "PZO40";
            var PZO45 = 100 * (EMA(R, 54) / EMA(C, 54)); PZO45.Name = "PZO45";
            var PZO50 = 100 * (EMA(R, 60) / EMA(C, 60)); PZO50.Name = "PZO50";

            var A5 = IF(PZO5 >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(PZO10 >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(PZO15 >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(PZO20 >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(PZO25 >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(PZO30 >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(PZO35 >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(PZO40 >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(PZO45 >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(PZO50 >= 0, 1, 0); A50.Name = "A50";

            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event is given the attribute ColorGreen, while the two crossing-below classes use
            // ColorRed.
            var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

    }


}
