/*
 * Two chart formulas build the same ten weighted-moving-average trend flags from the C series and
 * differ only in the event they return. Each Run stores the provider and compares every average
 * with its REF-shifted copy to get Up and Down flags. It turns the BARSSINCE counts of those flags
 * into Long and Short states, then sums the ten Long states into a scaled Total with a 3-period
 * MA. The first class returns CROSSABOVE of Total against the constant 50; the second returns
 * CROSSABOVE of Total against its own moving average. No field holds series between calls, so each
 * Run rebuilds every series from the provider it is given.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Applied to the class on the next line; both classes carry the same category string.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]

    public class HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30_XA50 : FormulaBase
    {
        /// <summary>
        /// Holds no setup; all work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30_XA50()
        {

        }

        /// <summary>
        /// Builds every series in declaration order, since each line reads names declared above it;
        /// the returned package holds only the crossing series, so the flags, Total and TotalA are
        /// named and styled but not part of the output.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built; the rest of Run works through C and the inherited
            // formula helpers rather than through DP directly.
            this.DataProvider = DP;
            //#####################  Code   #################################
            //################################################################


            FormulaData WMA5_Up = WEIGHTEDMA(C, 3) > REF(WEIGHTEDMA(C, 3), 1); WMA5_Up.Name = "A5";
            // Up and Down use strict comparisons, so a bar where the average equals its REF value
            // sets neither flag; the same pattern repeats below for every period.
            FormulaData WMA5_Down = WEIGHTEDMA(C, 3) < REF(WEIGHTEDMA(C, 3), 1); WMA5_Down.Name = "B5";

            // Long holds where BARSSINCE of Up is smaller than BARSSINCE of Down. For example, Up
            // 2 and Down 5 gives Long, while Up 4 and Down 1 gives Short. Equal counts give
            // neither, so Long and Short can both be false on the same bar.
            FormulaData WMA5_Long = (BARSSINCE(WMA5_Up) < BARSSINCE(WMA5_Down)); WMA5_Long.Name = "Long5"; WMA5_Long.SetAttrs("ColorGreen");
            FormulaData WMA5_Short = (BARSSINCE(WMA5_Up) > BARSSINCE(WMA5_Down)); WMA5_Short.Name = "Short5"; WMA5_Short.SetAttrs("ColorRed");


            // Same block with period 6. The blocks below step the period by 3 up to 30, while the
            // suffix in each variable and Name runs 5 to 50. Editing one block means changing the
            // period in all four WEIGHTEDMA calls of the Up and Down lines.
            FormulaData WMA10_Up = WEIGHTEDMA(C, 6) > REF(WEIGHTEDMA(C, 6), 1); WMA10_Up.Name = "A10";
            FormulaData WMA10_Down = WEIGHTEDMA(C, 6) < REF(WEIGHTEDMA(C, 6), 1); WMA10_Down.Name = "B10";

            FormulaData WMA10_Long = (BARSSINCE(WMA10_Up) < BARSSINCE(WMA10_Down)); WMA10_Long.Name = "Long10"; WMA10_Long.SetAttrs("ColorGreen");
            FormulaData WMA10_Short = (BARSSINCE(WMA10_Up) > BARSSINCE(WMA10_Down)); WMA10_Short.Name = "Short10"; WMA10_Short.SetAttrs("ColorRed");


            FormulaData WMA15_Up = WEIGHTEDMA(C, 9) > REF(WEIGHTEDMA(C, 9), 1); WMA15_Up.Name = "A15";
            FormulaData WMA15_Down = WEIGHTEDMA(C, 9) < REF(WEIGHTEDMA(C, 9), 1); WMA15_Down.Name = "B15";

            FormulaData WMA15_Long = (BARSSINCE(WMA15_Up) < BARSSINCE(WMA15_Down)); WMA15_Long.Name = "Long15"; WMA15_Long.SetAttrs("ColorGreen");
            FormulaData WMA15_Short = (BARSSINCE(WMA15_Up) > BARSSINCE(WMA15_Down)); WMA15_Short.Name = "Short15"; WMA15_Short.SetAttrs("ColorRed");

            FormulaData WMA20_Up = WEIGHTEDMA(C, 12) > REF(WEIGHTEDMA(C, 12), 1); WMA20_Up.Name = "A20";
            FormulaData WMA20_Down = WEIGHTEDMA(C, 12) < REF(WEIGHTEDMA(C, 12), 1); WMA20_Down.Name = "B20";

            FormulaData WMA20_Long = (BARSSINCE(WMA20_Up) < BARSSINCE(WMA20_Down)); WMA20_Long.Name = "Long20"; WMA20_Long.SetAttrs("ColorGreen");
            FormulaData WMA20_Short = (BARSSINCE(WMA20_Up) > BARSSINCE(WMA20_Down)); WMA20_Short.Name = "Short20"; WMA20_Short.SetAttrs("ColorRed");



            FormulaData WMA25_Up = WEIGHTEDMA(C, 15) > REF(WEIGHTEDMA(C, 15), 1); WMA25_Up.Name = "A25";
            FormulaData WMA25_Down = WEIGHTEDMA(C, 15) < REF(WEIGHTEDMA(C, 15), 1); WMA25_Down.Name = "B25";

            FormulaData WMA25_Long = (BARSSINCE(WMA25_Up) < BARSSINCE(WMA25_Down)); WMA25_Long.Name = "Long25"; WMA25_Long.SetAttrs("ColorGreen");
            FormulaData WMA25_Short = (BARSSINCE(WMA25_Up) > BARSSINCE(WMA25_Down)); WMA25_Short.Name = "Short25"; WMA25_Short.SetAttrs("ColorRed");

            FormulaData WMA30_Up = WEIGHTEDMA(C, 18) > REF(WEIGHTEDMA(C, 18), 1); WMA30_Up.Name = "A30";
            FormulaData WMA30_Down = WEIGHTEDMA(C, 18) < REF(WEIGHTEDMA(C, 18), 1); WMA30_Down.Name = "B30";

            FormulaData WMA30_Long = (BARSSINCE(WMA30_Up) < BARSSINCE(WMA30_Down)); WMA30_Long.Name = "Long30"; WMA30_Long.SetAttrs("ColorGreen");
            FormulaData WMA30_Short = (BARSSINCE(WMA30_Up) > BARSSINCE(WMA30_Down)); WMA30_Short.Name = "Short30"; WMA30_Short.SetAttrs("ColorRed");

            FormulaData WMA35_Up = WEIGHTEDMA(C, 21) > REF(WEIGHTEDMA(C, 21), 1); WMA35_Up.Name = "A35";
            FormulaData WMA35_Down = WEIGHTEDMA(C, 21) < REF(WEIGHTEDMA(C, 21), 1); WMA35_Down.Name = "B35";

            FormulaData WMA35_Long = (BARSSINCE(WMA35_Up) < BARSSINCE(WMA35_Down)); WMA35_Long.Name = "Long35"; WMA35_Long.SetAttrs("ColorGreen");
            FormulaData WMA35_Short = (BARSSINCE(WMA35_Up) > BARSSINCE(WMA35_Down)); WMA35_Short.Name = "Short35"; WMA35_Short.SetAttrs("ColorRed");

            FormulaData WMA40_Up = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1); WMA40_Up.Name = "A40";
            FormulaData WMA40_Down = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1); WMA40_Down.Name = "B40";

            FormulaData WMA40_Long = (BARSSINCE(WMA40_Up) < BARSSINCE(WMA40_Down)); WMA40_Long.Name = "Long40"; WMA40_Long.SetAttrs("ColorGreen");
            FormulaData WMA40_Short = (BARSSINCE(WMA40_Up) > BARSSINCE(WMA40_Down)); WMA40_Short.Name = "Short40"; WMA40_Short.SetAttrs("ColorRed");

            FormulaData WMA45_Up = WEIGHTEDMA(C, 27) > REF(WEIGHTEDMA(C, 27), 1); WMA45_Up.Name = "A45";
            FormulaData WMA45_Down = WEIGHTEDMA(C, 27) < REF(WEIGHTEDMA(C, 27), 1); WMA45_Down.Name = "B45";

            FormulaData WMA45_Long = (BARSSINCE(WMA45_Up) < BARSSINCE(WMA45_Down)); WMA45_Long.Name = "Long45"; WMA45_Long.SetAttrs("ColorGreen");
            FormulaData WMA45_Short = (BARSSINCE(WMA45_Up) > BARSSINCE(WMA45_Down)); WMA45_Short.Name = "Short45"; WMA45_Short.SetAttrs("ColorRed");

            FormulaData WMA50_Up = WEIGHTEDMA(C, 30) > REF(WEIGHTEDMA(C, 30), 1); WMA50_Up.Name = "A50";
            FormulaData WMA50_Down = WEIGHTEDMA(C, 30) < REF(WEIGHTEDMA(C, 30), 1); WMA50_Down.Name = "B50";

            FormulaData WMA50_Long = (BARSSINCE(WMA50_Up) < BARSSINCE(WMA50_Down)); WMA50_Long.Name = "Long50"; WMA50_Long.SetAttrs("ColorGreen");
            FormulaData WMA50_Short = (BARSSINCE(WMA50_Up) > BARSSINCE(WMA50_Down)); WMA50_Short.Name = "Short50"; WMA50_Short.SetAttrs("ColorRed");

       


            // Total adds the ten Long series and scales by 10; Short series are not included. If
            // each Long is 1 where true and 0 where false, Total runs from 0 to 100, and seven of
            // ten periods in Long gives 7 * 10 = 70. Adding or removing a period block changes
            // that range unless the factor is adjusted.
            FormulaData Oracle_Total = (WMA5_Long + WMA10_Long+WMA15_Long+WMA20_Long+WMA25_Long+WMA30_Long + WMA35_Long + WMA40_Long + WMA45_Long + WMA50_Long) * 10; Oracle_Total.Name = "Total"; Oracle_Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-period MA of Total; for Totals of 60, 70 and 80 on three bars it is
            // 70. The event in this class does not read it.
            FormulaData Oracle_Total_MA = MA(Oracle_Total, 3); Oracle_Total_MA.Name = "TotalA"; Oracle_Total_MA.SetAttrs("Width2,ColorRed");


            // The event compares Total with the fixed level 50. Under the 0 to 100 range above,
            // Total is above 50 only when at least six of the ten periods are Long, for example
            // moving from 50 to 60.
            FormulaData CORSSABOVE = CROSSABOVE(Oracle_Total, 50); CORSSABOVE.Name = "Event"; CORSSABOVE.SetAttrs("ColorGreen");


            // return for plotting.

           
            return new FormulaPackage(new FormulaData[] {  CORSSABOVE},"");
        }

        /// <summary>
        /// Both classes report the same LongName, matching the Name given to the returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }

    /// <summary>
    /// Second formula: identical flag and Total construction, differing only at the event, which
    /// crosses Total over TotalA instead of over 50.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30_LANDANIX()
        {

        }

        /// <summary>
        /// Repeats the first class's steps line for line; a change to a period or flag rule in one
        /// class is not picked up by the other.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first for the same reason as in the first class: every series below is built
            // from C.
            this.DataProvider = DP;
            //#####################  Code   #################################
            //################################################################


           
            FormulaData WMA5_Up = WEIGHTEDMA(C, 3) > REF(WEIGHTEDMA(C, 3), 1); WMA5_Up.Name = "A5";
            FormulaData WMA5_Down = WEIGHTEDMA(C, 3) < REF(WEIGHTEDMA(C, 3), 1); WMA5_Down.Name = "B5";

            // As in the first class, the Short series here do not feed Total.
            FormulaData WMA5_Long = (BARSSINCE(WMA5_Up) < BARSSINCE(WMA5_Down)); WMA5_Long.Name = "Long5"; WMA5_Long.SetAttrs("ColorGreen");
            FormulaData WMA5_Short = (BARSSINCE(WMA5_Up) > BARSSINCE(WMA5_Down)); WMA5_Short.Name = "Short5"; WMA5_Short.SetAttrs("ColorRed");


            FormulaData WMA10_Up = WEIGHTEDMA(C, 6) > REF(WEIGHTEDMA(C, 6), 1); WMA10_Up.Name = "A10";
            FormulaData WMA10_Down = WEIGHTEDMA(C, 6) < REF(WEIGHTEDMA(C, 6), 1); WMA10_Down.Name = "B10";

            FormulaData WMA10_Long = (BARSSINCE(WMA10_Up) < BARSSINCE(WMA10_Down)); WMA10_Long.Name = "Long10"; WMA10_Long.SetAttrs("ColorGreen");
            FormulaData WMA10_Short = (BARSSINCE(WMA10_Up) > BARSSINCE(WMA10_Down)); WMA10_Short.Name = "Short10"; WMA10_Short.SetAttrs("ColorRed");


            FormulaData WMA15_Up = WEIGHTEDMA(C, 9) > REF(WEIGHTEDMA(C, 9), 1); WMA15_Up.Name = "A15";
            FormulaData WMA15_Down = WEIGHTEDMA(C, 9) < REF(WEIGHTEDMA(C, 9), 1); WMA15_Down.Name = "B15";

            FormulaData WMA15_Long = (BARSSINCE(WMA15_Up) < BARSSINCE(WMA15_Down)); WMA15_Long.Name = "Long15"; WMA15_Long.SetAttrs("ColorGreen");
            FormulaData WMA15_Short = (BARSSINCE(WMA15_Up) > BARSSINCE(WMA15_Down)); WMA15_Short.Name = "Short15"; WMA15_Short.SetAttrs("ColorRed");

            FormulaData WMA20_Up = WEIGHTEDMA(C, 12) > REF(WEIGHTEDMA(C, 12), 1); WMA20_Up.Name = "A20";
            FormulaData WMA20_Down = WEIGHTEDMA(C, 12) < REF(WEIGHTEDMA(C, 12), 1); WMA20_Down.Name = "B20";

            FormulaData WMA20_Long = (BARSSINCE(WMA20_Up) < BARSSINCE(WMA20_Down)); WMA20_Long.Name = "Long20"; WMA20_Long.SetAttrs("ColorGreen");
            FormulaData WMA20_Short = (BARSSINCE(WMA20_Up) > BARSSINCE(WMA20_Down)); WMA20_Short.Name = "Short20"; WMA20_Short.SetAttrs("ColorRed");



            FormulaData WMA25_Up = WEIGHTEDMA(C, 15) > REF(WEIGHTEDMA(C, 15), 1); WMA25_Up.Name = "A25";
            FormulaData WMA25_Down = WEIGHTEDMA(C, 15) < REF(WEIGHTEDMA(C, 15), 1); WMA25_Down.Name = "B25";

            FormulaData WMA25_Long = (BARSSINCE(WMA25_Up) < BARSSINCE(WMA25_Down)); WMA25_Long.Name = "Long25"; WMA25_Long.SetAttrs("ColorGreen");
            FormulaData WMA25_Short = (BARSSINCE(WMA25_Up) > BARSSINCE(WMA25_Down)); WMA25_Short.Name = "Short25"; WMA25_Short.SetAttrs("ColorRed");

            FormulaData WMA30_Up = WEIGHTEDMA(C, 18) > REF(WEIGHTEDMA(C, 18), 1); WMA30_Up.Name = "A30";
            FormulaData WMA30_Down = WEIGHTEDMA(C, 18) < REF(WEIGHTEDMA(C, 18), 1); WMA30_Down.Name = "B30";

            FormulaData WMA30_Long = (BARSSINCE(WMA30_Up) < BARSSINCE(WMA30_Down)); WMA30_Long.Name = "Long30"; WMA30_Long.SetAttrs("ColorGreen");
            FormulaData WMA30_Short = (BARSSINCE(WMA30_Up) > BARSSINCE(WMA30_Down)); WMA30_Short.Name = "Short30"; WMA30_Short.SetAttrs("ColorRed");

            FormulaData WMA35_Up = WEIGHTEDMA(C, 21) > REF(WEIGHTEDMA(C, 21), 1); WMA35_Up.Name = "A35";
            FormulaData WMA35_Down = WEIGHTEDMA(C, 21) < REF(WEIGHTEDMA(C, 21), 1); WMA35_Down.Name = "B35";

            FormulaData WMA35_Long = (BARSSINCE(WMA35_Up) < BARSSINCE(WMA35_Down)); WMA35_Long.Name = "Long35"; WMA35_Long.SetAttrs("ColorGreen");
            FormulaData WMA35_Short = (BARSSINCE(WMA35_Up) > BARSSINCE(WMA35_Down)); WMA35_Short.Name = "Short35"; WMA35_Short.SetAttrs("ColorRed");

            FormulaData WMA40_Up = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1); WMA40_Up.Name = "A40";
            FormulaData WMA40_Down = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1); WMA40_Down.Name = "B40";

            FormulaData WMA40_Long = (BARSSINCE(WMA40_Up) < BARSSINCE(WMA40_Down)); WMA40_Long.Name = "Long40"; WMA40_Long.SetAttrs("ColorGreen");
            FormulaData WMA40_Short = (BARSSINCE(WMA40_Up) > BARSSINCE(WMA40_Down)); WMA40_Short.Name = "Short40"; WMA40_Short.SetAttrs("ColorRed");

            FormulaData WMA45_Up = WEIGHTEDMA(C, 27) > REF(WEIGHTEDMA(C, 27), 1); WMA45_Up.Name = "A45";
            FormulaData WMA45_Down = WEIGHTEDMA(C, 27) < REF(WEIGHTEDMA(C, 27), 1); WMA45_Down.Name = "B45";

            FormulaData WMA45_Long = (BARSSINCE(WMA45_Up) < BARSSINCE(WMA45_Down)); WMA45_Long.Name = "Long45"; WMA45_Long.SetAttrs("ColorGreen");
            FormulaData WMA45_Short = (BARSSINCE(WMA45_Up) > BARSSINCE(WMA45_Down)); WMA45_Short.Name = "Short45"; WMA45_Short.SetAttrs("ColorRed");

            FormulaData WMA50_Up = WEIGHTEDMA(C, 30) > REF(WEIGHTEDMA(C, 30), 1); WMA50_Up.Name = "A50";
            FormulaData WMA50_Down = WEIGHTEDMA(C, 30) < REF(WEIGHTEDMA(C, 30), 1); WMA50_Down.Name = "B50";

            FormulaData WMA50_Long = (BARSSINCE(WMA50_Up) < BARSSINCE(WMA50_Down)); WMA50_Long.Name = "Long50"; WMA50_Long.SetAttrs("ColorGreen");
            FormulaData WMA50_Short = (BARSSINCE(WMA50_Up) > BARSSINCE(WMA50_Down)); WMA50_Short.Name = "Short50"; WMA50_Short.SetAttrs("ColorRed");



            // This sum must match the first class's for the two events to describe the same Total;
            // seven Long periods again give 70.
            FormulaData Oracle_Total = (WMA5_Long + WMA10_Long + WMA15_Long + WMA20_Long + WMA25_Long + WMA30_Long + WMA35_Long + WMA40_Long + WMA45_Long + WMA50_Long) * 10; Oracle_Total.Name = "Total"; Oracle_Total.SetAttrs("Width2,ColorBlack");
            // TotalA is what the event below compares against, so its 3-bar window sets how
            // quickly it follows Total: Totals of 40, 40 and 70 give 50, leaving Total at 70 above
            // it.
            FormulaData Oracle_Total_MA = MA(Oracle_Total, 3); Oracle_Total_MA.Name = "TotalA"; Oracle_Total_MA.SetAttrs("Width2,ColorRed");

      
            // The event compares Total with TotalA rather than a fixed level, so it can mark a
            // rise at any height of Total. For example, Totals of 40, 30, 20 and then 40 give
            // TotalA of 30 on both of the last two bars. Total therefore goes from 20, below
            // TotalA, to 40, above it.
            FormulaData CORSSABOVE = CROSSABOVE(Oracle_Total, Oracle_Total_MA); CORSSABOVE.Name = "Event"; CORSSABOVE.SetAttrs("ColorGreen");


            // return for plotting.

           
            return new FormulaPackage(new FormulaData[] { CORSSABOVE},"");
        }

        /// <summary>
        /// Same LongName as the first class, so both formulas report one label.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }
}
