/*
 * Builds three chart-event indicators from the same breadth count over ten volume-weighted
 * oscillators. Each Run binds the data provider and derives a signed-volume series from
 * close-to-close moves. It smooths that series with exponential averages over 7 to 70 bars and
 * turns each of the ten resulting oscillators into a 0/1 vote on whether it is non-negative. It
 * then scales the vote count to a 0–100 Total. The three classes differ only in the crossing test
 * applied to Total and in the colour of the returned Event series.
 */
using JalveVel.Edge.Scripting; //Provides the tools for scripting indicators//
using JalveVel.Edge.Scripting.DataProvider; //Provides a generic set of tools to interface with any data/provider type//
using System.Collections.Generic; //Permits creation/use of standard .Net Collections//
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Flags bars where the breadth Total crosses above the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_VZO_7_Thru_70_XA50()
        {
        }

        /// <summary>
        /// Called with the provider whose bars feed every series below; only the crossing series is
        /// packaged, so the intermediate series exist only to build it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must run before any formula call, because C, V, REF, EMA and MA read their bars from
            // this provider.
            base.DataProvider = DP;

            /* Calculations Start Here */


            FormulaData VZR = IF(C > REF(C, 1), V, -V);
            // Volume carries the sign of the close-to-close move: volume is positive when the
            // close rises and negative otherwise, so an unchanged close counts as negative volume.
            VZR.Name = "R";
            // Because |R| equals V on every bar, the ratio of the two averages lies between -1 and
            // 1, putting each oscillator in the range -100 to 100; periods step by 7 (7, 14 … 70)
            // while the names step by 5, so a name does not reveal its period.
            FormulaData VZO5 = 100 * (EMA(VZR, 7) / EMA(V, 7));
            VZO5.Name = "VZO5";
            FormulaData VZO10 = 100 * (EMA(VZR, 14) / EMA(V, 14));
            VZO10.Name = "VZO10";
            FormulaData VZO15 = 100 * (EMA(VZR, 21) / EMA(V, 21));
            VZO15.Name = "VZO15";
            FormulaData VZO20 = 100 * (EMA(VZR, 28) / EMA(V, 28));
            VZO20.Name = "VZO20";
            FormulaData VZO25 = 100 * (EMA(VZR, 35) / EMA(V, 35));
            VZO25.Name = "VZO25";
            FormulaData VZO30 = 100 * (EMA(VZR, 42) / EMA(V, 42));
            VZO30.Name = "VZO30";
            FormulaData VZO35 = 100 * (EMA(VZR, 49) / EMA(V, 49));
            VZO35.Name = "VZO35";
            FormulaData VZO40 = 100 * (EMA(VZR, 56) / EMA(V, 56));
            VZO40.Name = "VZO40";
            FormulaData VZO45 = 100 * (EMA(VZR, 63) / EMA(V, 63));
            VZO45.Name = "VZO45";
            FormulaData VZO50 = 100 * (EMA(VZR, 70) / EMA(V, 70));
            VZO50.Name = "VZO50";

            // Each vote is 1 when its oscillator is zero or above, so an oscillator sitting
            // exactly at 0 still votes up.
            FormulaData VZOA5 = IF(VZO5 >= 0, 1, 0);
            VZOA5.Name = "A5";
            FormulaData VZOA10 = IF(VZO10 >= 0, 1, 0);
            VZOA10.Name = "A10";
            FormulaData VZOA15 = IF(VZO15 >= 0, 1, 0);
            VZOA15.Name = "A15";
            FormulaData VZOA20 = IF(VZO20 >= 0, 1, 0);
            VZOA20.Name = "A20";
            FormulaData VZOA25 = IF(VZO25 >= 0, 1, 0);
            VZOA25.Name = "A25";
            FormulaData VZOA30 = IF(VZO30 >= 0, 1, 0);
            VZOA30.Name = "A30";
            FormulaData VZOA35 = IF(VZO35 >= 0, 1, 0);
            VZOA35.Name = "A35";
            FormulaData VZOA40 = IF(VZO40 >= 0, 1, 0);
            VZOA40.Name = "A40";
            FormulaData VZOA45 = IF(VZO45 >= 0, 1, 0);
            VZOA45.Name = "A45";
            FormulaData VZOA50 = IF(VZO50 >= 0, 1, 0);
            VZOA50.Name = "A50";

            // Ten 0/1 votes times 10 gives a multiple of 10 from 0 to 100; for example, if seven
            // oscillators are non-negative the Total is 70.
            FormulaData VZO_Total = (VZOA5 + VZOA10 + VZOA15 + VZOA20 + VZOA25 + VZOA30 + VZOA35 + VZOA40 + VZOA45 + VZOA50) * 10;
            VZO_Total.Name = "Total";
            VZO_Total.SetAttrs("Width2,ColorBlack");
            // A three-bar simple average of Total; the LANDANIX class is the one that compares
            // against it.
            FormulaData VZO_TotalA = MA(VZO_Total, 3);
            VZO_TotalA.Name = "TotalA";
            VZO_TotalA.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, crossing above 50 means moving from 50 or fewer
            // up-votes to at least 60.
            FormulaData g1 = CROSSABOVE(VZO_Total, 50);
            g1.Name = "Event";
            g1.SetAttrs("ColorGreen");

           


            // The package holds only the event series, so Total and TotalA are computed but not
            // drawn by this indicator.
            return (new FormulaPackage(new FormulaData[] { g1}, ""));
        }

        /// <summary>
        /// All three classes report the same long name, so only their class names tell them apart.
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
    /// <summary>
    /// Flags bars where the breadth Total crosses above its own three-bar average rather than a
    /// fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_VZO_7_Thru_70_LANDANIX()
        {
        }

        /// <summary>
        /// Repeats the same oscillator and vote pipeline as the class above; a change to the
        /// periods or thresholds has to be made in all three Run methods to keep the classes
        /// consistent.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            /* Calculations Start Here */


            FormulaData VZR = IF(C > REF(C, 1), V, -V);
            VZR.Name = "R";
            FormulaData VZO5 = 100 * (EMA(VZR, 7) / EMA(V, 7));
            VZO5.Name = "VZO5";
            FormulaData VZO10 = 100 * (EMA(VZR, 14) / EMA(V, 14));
            VZO10.Name = "VZO10";
            FormulaData VZO15 = 100 * (EMA(VZR, 21) / EMA(V, 21));
            VZO15.Name = "VZO15";
            FormulaData VZO20 = 100 * (EMA(VZR, 28) / EMA(V, 28));
            VZO20.Name = "VZO20";
            FormulaData VZO25 = 100 * (EMA(VZR, 35) / EMA(V, 35));
            VZO25.Name = "VZO25";
            FormulaData VZO30 = 100 * (EMA(VZR, 42) / EMA(V, 42));
            VZO30.Name = "VZO30";
            FormulaData VZO35 = 100 * (EMA(VZR, 49) / EMA(V, 49));
            VZO35.Name = "VZO35";
            FormulaData VZO40 = 100 * (EMA(VZR, 56) / EMA(V, 56));
            VZO40.Name = "VZO40";
            FormulaData VZO45 = 100 * (EMA(VZR, 63) / EMA(V, 63));
            VZO45.Name = "VZO45";
            FormulaData VZO50 = 100 * (EMA(VZR, 70) / EMA(V, 70));
            VZO50.Name = "VZO50";

            FormulaData VZOA5 = IF(VZO5 >= 0, 1, 0);
            VZOA5.Name = "A5";
            FormulaData VZOA10 = IF(VZO10 >= 0, 1, 0);
            VZOA10.Name = "A10";
            FormulaData VZOA15 = IF(VZO15 >= 0, 1, 0);
            VZOA15.Name = "A15";
            FormulaData VZOA20 = IF(VZO20 >= 0, 1, 0);
            VZOA20.Name = "A20";
            FormulaData VZOA25 = IF(VZO25 >= 0, 1, 0);
            VZOA25.Name = "A25";
            FormulaData VZOA30 = IF(VZO30 >= 0, 1, 0);
            VZOA30.Name = "A30";
            FormulaData VZOA35 = IF(VZO35 >= 0, 1, 0);
            VZOA35.Name = "A35";
            FormulaData VZOA40 = IF(VZO40 >= 0, 1, 0);
            VZOA40.Name = "A40";
            FormulaData VZOA45 = IF(VZO45 >= 0, 1, 0);
            VZOA45.Name = "A45";
            FormulaData VZOA50 = IF(VZO50 >= 0, 1, 0);
            VZOA50.Name = "A50";

            FormulaData VZO_Total = (VZOA5 + VZOA10 + VZOA15 + VZOA20 + VZOA25 + VZOA30 + VZOA35 + VZOA40 + VZOA45 + VZOA50) * 10;
            VZO_Total.Name = "Total";
            VZO_Total.SetAttrs("Width2,ColorBlack");
            FormulaData VZO_TotalA = MA(VZO_Total, 3);
            VZO_TotalA.Name = "TotalA";
            VZO_TotalA.SetAttrs("Width2,ColorRed");

            // Compares Total with TotalA; since TotalA lags Total, this fires when breadth turns
            // up sharply enough to pass its recent mean, for example Total going from 40 to 70
            // while the average of the last three bars stays below 70.
            FormulaData g1 = CROSSABOVE(VZO_Total, VZO_TotalA);
            g1.Name = "Event";
            g1.SetAttrs("ColorGreen");




            // Again only the crossing series is returned.
            return (new FormulaPackage(new FormulaData[] { g1 }, ""));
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

    /// <summary>
    /// Mirror of the first class: flags bars where the breadth Total crosses below 50 and returns
    /// the event in red.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_7_Thru_70_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_VZO_7_Thru_70_XB50()
        {
        }

        /// <summary>
        /// Same pipeline as the other two classes; only the final crossing test and the event
        /// colour differ.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            /* Calculations Start Here */


            FormulaData VZR = IF(C > REF(C, 1), V, -V);
            VZR.Name = "R";
            FormulaData VZO5 = 100 * (EMA(VZR, 7) / EMA(V, 7));
            VZO5.Name = "VZO5";
            FormulaData VZO10 = 100 * (EMA(VZR, 14) / EMA(V, 14));
            VZO10.Name = "VZO10";
            FormulaData VZO15 = 100 * (EMA(VZR, 21) / EMA(V, 21));
            VZO15.Name = "VZO15";
            FormulaData VZO20 = 100 * (EMA(VZR, 28) / EMA(V, 28));
            VZO20.Name = "VZO20";
            FormulaData VZO25 = 100 * (EMA(VZR, 35) / EMA(V, 35));
            VZO25.Name = "VZO25";
            FormulaData VZO30 = 100 * (EMA(VZR, 42) / EMA(V, 42));
            VZO30.Name = "VZO30";
            FormulaData VZO35 = 100 * (EMA(VZR, 49) / EMA(V, 49));
            VZO35.Name = "VZO35";
            FormulaData VZO40 = 100 * (EMA(VZR, 56) / EMA(V, 56));
            VZO40.Name = "VZO40";
            FormulaData VZO45 = 100 * (EMA(VZR, 63) / EMA(V, 63));
            VZO45.Name = "VZO45";
            FormulaData VZO50 = 100 * (EMA(VZR, 70) / EMA(V, 70));
            VZO50.Name = "VZO50";

            FormulaData VZOA5 = IF(VZO5 >= 0, 1, 0);
            VZOA5.Name = "A5";
            FormulaData VZOA10 = IF(VZO10 >= 0, 1, 0);
            VZOA10.Name = "A10";
            FormulaData VZOA15 = IF(VZO15 >= 0, 1, 0);
            VZOA15.Name = "A15";
            FormulaData VZOA20 = IF(VZO20 >= 0, 1, 0);
            VZOA20.Name = "A20";
            FormulaData VZOA25 = IF(VZO25 >= 0, 1, 0);
            VZOA25.Name = "A25";
            FormulaData VZOA30 = IF(VZO30 >= 0, 1, 0);
            VZOA30.Name = "A30";
            FormulaData VZOA35 = IF(VZO35 >= 0, 1, 0);
            VZOA35.Name = "A35";
            FormulaData VZOA40 = IF(VZO40 >= 0, 1, 0);
            VZOA40.Name = "A40";
            FormulaData VZOA45 = IF(VZO45 >= 0, 1, 0);
            VZOA45.Name = "A45";
            FormulaData VZOA50 = IF(VZO50 >= 0, 1, 0);
            VZOA50.Name = "A50";

            FormulaData VZO_Total = (VZOA5 + VZOA10 + VZOA15 + VZOA20 + VZOA25 + VZOA30 + VZOA35 + VZOA40 + VZOA45 + VZOA50) * 10;
            VZO_Total.Name = "Total";
            VZO_Total.SetAttrs("Width2,ColorBlack");
            FormulaData VZO_TotalA = MA(VZO_Total, 3);
            VZO_TotalA.Name = "TotalA";
            VZO_TotalA.SetAttrs("Width2,ColorRed");

            // With Total in steps of 10, crossing below 50 means dropping from 50 or more up-votes
            // to 40 or fewer.
            FormulaData g1 = CROSSBELOW(VZO_Total, 50);
            g1.Name = "Event";
            g1.SetAttrs("ColorRed");




            // The returned package holds just this downward-crossing series.
            return (new FormulaPackage(new FormulaData[] { g1 }, ""));
        }

        /// <summary>
        /// Shares the name "Event" with the other two classes.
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
}
