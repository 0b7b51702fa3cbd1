/*
 * Three formula classes build the same ten-band breadth score from closing prices and differ only
 * in the crossing event they return. Each Run first stores the data provider, then turns each
 * close into a signed value R. For periods 4 through 40 in steps of 4, it divides the EMA of R by
 * the EMA of the close and scales by 100. Each band that is zero or above counts as 1. The count
 * times 10 gives Total, which is then smoothed over 3 bars into TotalA. The returned package holds
 * only the event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_4_Thru_40_XA50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, so that C and the functions that
            // follow work on this call's data.
            DataProvider = DP;
            // R keeps the close as positive on a bar that closed higher than the one before, and
            // negative otherwise; an unchanged close counts as negative because the test is
            // strict. For closes 10, 11, 11, R on the second and third bars is 11 and -11.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";
            // EMA is linear, and R and C share weights with |R| = C, so for positive closes each
            // band stays between -100 and 100. Four rising closes give R = C and a band of 100.
            // The variable suffix does not match the period: PZO5 uses 4, and PZO50 uses 40.
            FormulaData PZO5 = 100 * (EMA(R, 4) / EMA(C, 4));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 8) / EMA(C, 8));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 12) / EMA(C, 12));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 16) / EMA(C, 16));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 20) / EMA(C, 20));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 24) / EMA(C, 24));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 28) / EMA(C, 28));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 32) / EMA(C, 32));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 36) / EMA(C, 36));
            PZO45.Name = "PZO45";
            FormulaData PZO50 = 100 * (EMA(R, 40) / EMA(C, 40));
            PZO50.Name = "PZO50";
            // The test uses >= so a band of exactly 0 still counts as 1; each flag is only ever 0
            // or 1.
            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";
            // Ten flags sum to between 0 and 10, so Total runs from 0 to 100 in steps of 10; seven
            // non-negative bands give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            // The attribute strings only set line width and colour for display; they do not change
            // values.
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a plain 3-bar moving average of Total, with the period written as a
            // double.
            FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Because Total moves only in steps of 10, this event compares the number of
            // non-negative bands against five of the ten.
            FormulaData XA50 = CROSSABOVE(Total, 50);
            // The series is named "Event" to match LongName, and the other two classes use the
            // same name.
            XA50.Name = "Event";
            XA50.SetAttrs("ColorGreen");
            // The package carries just the event series with an empty second argument, so Total
            // and TotalA are not plotted by this formula.
            return new FormulaPackage(new FormulaData[] { XA50 }, "");
        }

        /// <summary>
        /// LongName is the same fixed text in all three classes, so they differ to a user only by
        /// class name.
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
                // Description is empty for all three classes.
                return "";
            }
        }
    }

    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_4_Thru_40_LANDANIX : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The band and Total steps repeat the first class line for line; a change to a period
            // or threshold has to be made in all three classes to keep their events consistent.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";
            FormulaData PZO5 = 100 * (EMA(R, 4) / EMA(C, 4));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 8) / EMA(C, 8));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 12) / EMA(C, 12));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 16) / EMA(C, 16));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 20) / EMA(C, 20));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 24) / EMA(C, 24));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 28) / EMA(C, 28));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 32) / EMA(C, 32));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 36) / EMA(C, 36));
            PZO45.Name = "PZO45";
            FormulaData PZO50 = 100 * (EMA(R, 40) / EMA(C, 40));
            PZO50.Name = "PZO50";
            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Here Total is crossed with its own 3-bar average instead of a fixed level. For
            // Totals of 40, 40, 40, then 60, TotalA on the last bar is (40+40+60)/3 ≈ 46.7, and
            // Total passes above it.
            FormulaData LANDANIX = CROSSABOVE(Total, TotalA);
            LANDANIX.Name = "Event";
            // Green marks this upward event, like the fixed-level rise in the first class.
            LANDANIX.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { LANDANIX }, "");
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

    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_4_Thru_40_XB50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";
            FormulaData PZO5 = 100 * (EMA(R, 4) / EMA(C, 4));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 8) / EMA(C, 8));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 12) / EMA(C, 12));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 16) / EMA(C, 16));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 20) / EMA(C, 20));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 24) / EMA(C, 24));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 28) / EMA(C, 28));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 32) / EMA(C, 32));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 36) / EMA(C, 36));
            PZO45.Name = "PZO45";
            FormulaData PZO50 = 100 * (EMA(R, 40) / EMA(C, 40));
            PZO50.Name = "PZO50";
            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // This is the mirror of the first class: the event is a fall of Total through the
            // fixed level 50, not a rise.
            FormulaData XB50 = CROSSBELOW(Total, 50);
            XB50.Name = "Event";
            // Red marks this downward event. It is the only output colour that differs from the
            // other two classes.
            XB50.SetAttrs("ColorRed");
            // As in the other classes, only the event series is packaged.
            return new FormulaPackage(new FormulaData[] { XB50 }, "");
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
}
