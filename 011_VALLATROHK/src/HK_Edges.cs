/*
 * Builds Event series for a formula framework. Each class stores the data provider it is given,
 * derives percent-change series from CLOSE, and returns a package that holds only an Event series.
 * The first three classes share an identical pipeline of ten percent changes turned into a 0–100
 * score, and differ only in how Event is produced and styled. The last two compute one percent
 * change over a parameter N and differ only in the argument order passed to CROSS. No state is
 * shared between classes, and every Run rebuilds all series from the provider passed to it.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Scores ten fixed lookbacks and takes Event from CROSSABOVE of that score against TotalA.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_8_Thru_80_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v1_8_Thru_80_LANDANIX()
        {

        }
        /// <summary>
        /// Builds the series in dependency order, each from ones declared above it, so a line moved
        /// above its inputs will not compile.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any CLOSE expression below is built.
            DataProvider = DP;

            // Percent change of CLOSE against REF(CLOSE, 8): with REF 50 and CLOSE 55 this is (55
            // − 50) / 50 × 100 = 10. The suffix is not the lookback: each ROCk uses k × 1.6, so
            // ROC5 uses 8 and ROC50 uses 80.
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8) * 100;
            ROC5.Name = "ROC5";

            FormulaData ROC10 = (CLOSE - REF(CLOSE, 16)) / REF(CLOSE, 16) * 100;
            ROC10.Name = "ROC10";

            FormulaData ROC15 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100;
            ROC15.Name = "ROC15";

            FormulaData ROC20 = (CLOSE - REF(CLOSE, 32)) / REF(CLOSE, 32) * 100;
            ROC20.Name = "ROC20";

            FormulaData ROC25 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100;
            ROC25.Name = "ROC25";

            FormulaData ROC30 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100;
            ROC30.Name = "ROC30";

            FormulaData ROC35 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100;
            ROC35.Name = "ROC35";

            FormulaData ROC40 = (CLOSE - REF(CLOSE, 64)) / REF(CLOSE, 64) * 100;
            ROC40.Name = "ROC40";

            FormulaData ROC45 = (CLOSE - REF(CLOSE, 72)) / REF(CLOSE, 72) * 100;
            ROC45.Name = "ROC45";

            // 80 is the largest REF offset used anywhere in this class.
            FormulaData ROC50 = (CLOSE - REF(CLOSE, 80)) / REF(CLOSE, 80) * 100;
            ROC50.Name = "ROC50";

            // Each flag is IF with 1 for a non-negative change and 0 otherwise, so a change of
            // exactly zero still counts as 1.
            FormulaData A5 = IF(ROC5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(ROC10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(ROC15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(ROC20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(ROC25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(ROC30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(ROC35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(ROC40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(ROC45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(ROC50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags are summed and scaled by 10, so Total only takes the values 0, 10, …, 100;
            // seven non-negative changes give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is MA of Total with 3, styled red at width 2 against Total's black.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Total is the first operand and TotalA the second; green styling sets this variant
            // apart from the two red ones below.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event goes into the package, with an empty string as the second argument, so
            // the intermediate series are not returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// Every class here reports "Event" as its long name and an empty description.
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
    }
    /// <summary>
    /// Same ten-lookback score as the class above; only the Event line and its colour differ.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_8_Thru_80_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v1_8_Thru_80_XB50()
        {

        }

        /// <summary>
        /// Everything up to TotalA matches the first class line for line, so a change to a lookback
        /// or to the scaling must be repeated in all three classes.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ROC5 = (CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8) * 100;
            ROC5.Name = "ROC5";

            FormulaData ROC10 = (CLOSE - REF(CLOSE, 16)) / REF(CLOSE, 16) * 100;
            ROC10.Name = "ROC10";

            FormulaData ROC15 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100;
            ROC15.Name = "ROC15";

            FormulaData ROC20 = (CLOSE - REF(CLOSE, 32)) / REF(CLOSE, 32) * 100;
            ROC20.Name = "ROC20";

            FormulaData ROC25 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100;
            ROC25.Name = "ROC25";

            FormulaData ROC30 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100;
            ROC30.Name = "ROC30";

            FormulaData ROC35 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100;
            ROC35.Name = "ROC35";

            FormulaData ROC40 = (CLOSE - REF(CLOSE, 64)) / REF(CLOSE, 64) * 100;
            ROC40.Name = "ROC40";

            FormulaData ROC45 = (CLOSE - REF(CLOSE, 72)) / REF(CLOSE, 72) * 100;
            ROC45.Name = "ROC45";

            FormulaData ROC50 = (CLOSE - REF(CLOSE, 80)) / REF(CLOSE, 80) * 100;
            ROC50.Name = "ROC50";

            FormulaData A5 = IF(ROC5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(ROC10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(ROC15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(ROC20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(ROC25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(ROC30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(ROC35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(ROC40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(ROC45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(ROC50 >= 0, 1, 0);
            A50.Name = "A50";

            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares Total with the constant 50 rather than with TotalA; Total equals 50 exactly
            // when five of the ten changes are non-negative.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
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
    }

    /// <summary>
    /// Third variant of the same score, taking Event from CROSSBELOW of Total against TotalA.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_8_Thru_80_XBS : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v1_8_Thru_80_XBS()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ROC5 = (CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8) * 100;
            ROC5.Name = "ROC5";

            FormulaData ROC10 = (CLOSE - REF(CLOSE, 16)) / REF(CLOSE, 16) * 100;
            ROC10.Name = "ROC10";

            FormulaData ROC15 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100;
            ROC15.Name = "ROC15";

            FormulaData ROC20 = (CLOSE - REF(CLOSE, 32)) / REF(CLOSE, 32) * 100;
            ROC20.Name = "ROC20";

            FormulaData ROC25 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100;
            ROC25.Name = "ROC25";

            FormulaData ROC30 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100;
            ROC30.Name = "ROC30";

            FormulaData ROC35 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100;
            ROC35.Name = "ROC35";

            FormulaData ROC40 = (CLOSE - REF(CLOSE, 64)) / REF(CLOSE, 64) * 100;
            ROC40.Name = "ROC40";

            FormulaData ROC45 = (CLOSE - REF(CLOSE, 72)) / REF(CLOSE, 72) * 100;
            ROC45.Name = "ROC45";

            FormulaData ROC50 = (CLOSE - REF(CLOSE, 80)) / REF(CLOSE, 80) * 100;
            ROC50.Name = "ROC50";

            FormulaData A5 = IF(ROC5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(ROC10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(ROC15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(ROC20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(ROC25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(ROC30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(ROC35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(ROC40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(ROC45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(ROC50 >= 0, 1, 0);
            A50.Name = "A50";

            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Same operands in the same order as the first class's CROSSABOVE call, with
            // CROSSBELOW in its place and red styling instead of green.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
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
    }
    /// <summary>
    /// Single-lookback variant: one percent change over N, with Event from CROSS of that change and
    /// zero.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_XA0 : FormulaBase
    {
        /// <summary>
        /// Run reads this field as the REF offset; the constructor registers a parameter under the
        /// same name.
        /// </summary>
        public double N;

        public HK_Oracle_Bands_ROC_v1_XA0()
        {
            // Registers a Double parameter named N with the strings "3", "3" and "100" and an
            // empty string.
            AddParam("N", "3", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Same percent formula as the fixed classes but over N: with REF 40 and CLOSE 42 it
            // gives (42 − 40) / 40 × 100 = 5.
            FormulaData ROC = (CLOSE - REF(CLOSE, N)) / REF(CLOSE, N) * 100;
            ROC.Name = "ROC";

            // ROC is the first argument and 0 the second; the class below swaps them, and that is
            // its only difference from this one.
            FormulaData Event = CROSS(ROC, 0);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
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
    }
    /// <summary>
    /// Twin of the class above with the CROSS arguments in reverse order.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_XB0 : FormulaBase
    {
        public double N;

        public HK_Oracle_Bands_ROC_v1_XB0()
        {
            AddParam("N", "3", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ROC = (CLOSE - REF(CLOSE, N)) / REF(CLOSE, N) * 100;
            ROC.Name = "ROC";

            // 0 is the first argument and ROC the second, the reverse of the call in the class
            // above; everything else in Run matches it.
            FormulaData Event = CROSS(0, ROC);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// Both parameterised classes also report "Event" with an empty description, so the long
        /// name alone does not tell the five classes apart.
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
    }
}
