/*
 * Four chart formulas in the HK category each score how many of ten %B readings sit in the upper
 * half of their range, and turn that score into a single event series. Every Run pulls ten series
 * through FML from formula strings whose first argument steps evenly (6 to 60, or 7 to 70). It
 * flags each series at 0.5, sums the flags into a 0 to 100 score, and smooths that score with a
 * 3-period MA. The classes differ only in the period step and in the crossing test that produces
 * Event, the one series returned in the package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    //' =HK_Oracle_Bands_Pct_B_6_Thru_60_LANDANIX
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_B_6_Thru_60_LANDANIX : FormulaBase
    {
        /// <summary>
        /// Parameterless constructor that defers to FormulaBase; no state is set until Run.
        /// </summary>
        public HK_Oracle_Bands_Pct_B_6_Thru_60_LANDANIX() : base() { }

        /// <summary>
        /// Builds the whole calculation from DP on each call; apart from DataProvider, nothing is
        /// kept in fields between runs.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)

        {
            // DataProvider is assigned before the first FML call, so the instance holds the same
            // provider that the nested formulas are evaluated against.
            this.DataProvider = DP;
            // Each string asks HK_PctB for its B output with a period of 6, 12, ... 60 and a fixed
            // second argument of 2. The ten periods are multiples of the first, so changing the
            // step means editing all ten strings together.
            FormulaData B1 = FML(DP, "HK.HK_PctB(6,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(12,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(18,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(24,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(30,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(36,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(42,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(48,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(54,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(60,2)[B]"); B10.Name = "B10";
            // A flag is 1 when its reading is at or above 0.5, so a value of exactly 0.5 counts
            // toward the score. The labels A5 through A50 do not match the periods used.
            FormulaData A5 = IF( B1 >= 0.5, 1, 0 ); A5.Name = "A5";
            FormulaData A10 = IF( B2 >= 0.5, 1, 0 ); A10.Name = "A10";
            FormulaData A15 = IF( B3 >= 0.5, 1, 0 ); A15.Name = "A15";
            FormulaData A20 = IF( B4 >= 0.5, 1, 0 ); A20.Name = "A20";
            FormulaData A25 = IF( B5 >= 0.5, 1, 0 ); A25.Name = "A25";
            FormulaData A30 = IF( B6 >= 0.5, 1, 0 ); A30.Name = "A30";
            FormulaData A35 = IF( B7 >= 0.5, 1, 0 ); A35.Name = "A35";
            FormulaData A40 = IF( B8 >= 0.5, 1, 0 ); A40.Name = "A40";
            FormulaData A45 = IF( B9 >= 0.5, 1, 0 ); A45.Name = "A45";
            FormulaData A50 = IF( B10 >= 0.5, 1, 0 ); A50.Name = "A50";
            // Summing ten 0/1 flags and multiplying by 10 yields 0 to 100 in steps of 10. For
            // example, seven readings at or above 0.5 and three below give 7 * 10 = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-period moving average of the score; with scores 40, 60, 80 on
            // consecutive bars it reads 60 on the third bar.
            FormulaData TotalA = MA( Total, 3 ); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where the score crosses above its own 3-period average, the upward
            // counterpart of the XBS test.
            FormulaData Event = CROSSABOVE( Total, TotalA ); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");
            // The package holds one series, Event, with an empty second argument; Total and TotalA
            // reach the output only through Event.
            return new FormulaPackage(new FormulaData[1] { Event }, "");
        }

        /// <summary>
        /// The display name is "Event" in all four classes, so they are told apart by class name
        /// rather than by LongName.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// No description text is supplied.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }


    }

    //' =HK_Oracle_Bands_Pct_B_6_Thru_60_XB50
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_B_6_Thru_60_XB50 : FormulaBase
    {
        /// <summary>
        /// Parameterless constructor deferring to FormulaBase, as in the first class.
        /// </summary>
        public HK_Oracle_Bands_Pct_B_6_Thru_60_XB50() : base() { }

        /// <summary>
        /// Same pipeline as the first class, with periods 6 to 60; only the final Event test
        /// differs.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)

        {
            this.DataProvider = DP;
            FormulaData B1 = FML(DP, "HK.HK_PctB(6,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(12,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(18,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(24,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(30,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(36,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(42,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(48,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(54,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(60,2)[B]"); B10.Name = "B10";
            FormulaData A5 = IF( B1 >= 0.5, 1, 0 ); A5.Name = "A5";
            FormulaData A10 = IF( B2 >= 0.5, 1, 0 ); A10.Name = "A10";
            FormulaData A15 = IF( B3 >= 0.5, 1, 0 ); A15.Name = "A15";
            FormulaData A20 = IF( B4 >= 0.5, 1, 0 ); A20.Name = "A20";
            FormulaData A25 = IF( B5 >= 0.5, 1, 0 ); A25.Name = "A25";
            FormulaData A30 = IF( B6 >= 0.5, 1, 0 ); A30.Name = "A30";
            FormulaData A35 = IF( B7 >= 0.5, 1, 0 ); A35.Name = "A35";
            FormulaData A40 = IF( B8 >= 0.5, 1, 0 ); A40.Name = "A40";
            FormulaData A45 = IF( B9 >= 0.5, 1, 0 ); A45.Name = "A45";
            FormulaData A50 = IF( B10 >= 0.5, 1, 0 ); A50.Name = "A50";
            // Because Total moves in steps of 10, a score of 50 corresponds to exactly five of the
            // ten flags being set.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA( Total, 3 ); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where the score crosses below the fixed level 50, so it depends on
            // Total alone.
            FormulaData Event = CROSSBELOW( Total, 50 ); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[1] { Event }, "");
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

    //' =HK_Oracle_Bands_Pct_B_6_Thru_60_XBS
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_B_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_6_Thru_60_XBS() : base() { }

        /// <summary>
        /// Same pipeline again with periods 6 to 60, differing only in the Event test.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)

        {
            this.DataProvider = DP;
            FormulaData B1 = FML(DP, "HK.HK_PctB(6,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(12,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(18,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(24,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(30,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(36,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(42,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(48,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(54,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(60,2)[B]"); B10.Name = "B10";
            FormulaData A5 = IF( B1 >= 0.5, 1, 0 ); A5.Name = "A5";
            FormulaData A10 = IF( B2 >= 0.5, 1, 0 ); A10.Name = "A10";
            FormulaData A15 = IF( B3 >= 0.5, 1, 0 ); A15.Name = "A15";
            FormulaData A20 = IF( B4 >= 0.5, 1, 0 ); A20.Name = "A20";
            FormulaData A25 = IF( B5 >= 0.5, 1, 0 ); A25.Name = "A25";
            FormulaData A30 = IF( B6 >= 0.5, 1, 0 ); A30.Name = "A30";
            FormulaData A35 = IF( B7 >= 0.5, 1, 0 ); A35.Name = "A35";
            FormulaData A40 = IF( B8 >= 0.5, 1, 0 ); A40.Name = "A40";
            FormulaData A45 = IF( B9 >= 0.5, 1, 0 ); A45.Name = "A45";
            FormulaData A50 = IF( B10 >= 0.5, 1, 0 ); A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA( Total, 3 ); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where the score drops below its 3-period average, mirroring the
            // CROSSABOVE test in the first class.
            FormulaData Event = CROSSBELOW( Total, TotalA ); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[1] { Event }, "");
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

    //' =HK_Oracle_Bands_Pct_B_7_Thru_70_XA50
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_B_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_7_Thru_70_XA50() : base() { }

        /// <summary>
        /// Same pipeline with a step of 7, so the longest lookback is 70 bars rather than 60.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)

        {
            this.DataProvider = DP;
            // The periods here are 7, 14, ... 70; the second argument stays 2, as in the other
            // classes.
            FormulaData B1 = FML(DP, "HK.HK_PctB(7,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(14,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(21,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(28,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(35,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(42,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(49,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(56,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(63,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(70,2)[B]"); B10.Name = "B10";
            FormulaData A5 = IF( B1 >= 0.5, 1, 0 ); A5.Name = "A5";
            FormulaData A10 = IF( B2 >= 0.5, 1, 0 ); A10.Name = "A10";
            FormulaData A15 = IF( B3 >= 0.5, 1, 0 ); A15.Name = "A15";
            FormulaData A20 = IF( B4 >= 0.5, 1, 0 ); A20.Name = "A20";
            FormulaData A25 = IF( B5 >= 0.5, 1, 0 ); A25.Name = "A25";
            FormulaData A30 = IF( B6 >= 0.5, 1, 0 ); A30.Name = "A30";
            FormulaData A35 = IF( B7 >= 0.5, 1, 0 ); A35.Name = "A35";
            FormulaData A40 = IF( B8 >= 0.5, 1, 0 ); A40.Name = "A40";
            FormulaData A45 = IF( B9 >= 0.5, 1, 0 ); A45.Name = "A45";
            FormulaData A50 = IF( B10 >= 0.5, 1, 0 ); A50.Name = "A50";
            // The score keeps the same 0 to 100 range in steps of 10 regardless of the period
            // step, so the 50 threshold below means the same five-flag count as in XB50.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA( Total, 3 ); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where the score crosses above the fixed level 50, the upward
            // counterpart of the XB50 test.
            FormulaData Event = CROSSABOVE( Total, 50 ); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[1] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            // Empty description, as in the other three classes.
            get { return ""; }
        }


    }
}
