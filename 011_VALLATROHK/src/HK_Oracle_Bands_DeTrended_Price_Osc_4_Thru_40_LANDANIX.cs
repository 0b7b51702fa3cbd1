/*
 * Scores the close against ten lagged moving averages of close and emits an Event series where
 * that score crosses above its own 3-bar average. Each DPO series is close minus an MA shifted
 * back some bars. Each A flag turns one DPO into 1 or 0. Total adds the flags into a 0 to 100
 * score, and TotalA smooths it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_4_Thru_40_LANDANIX : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any price series below is built.
            DataProvider = DP;

            // MA lengths run from 4 to 40 in steps of 4, and each shift is half the length plus
            // one, so 4 gives 3 and 40 gives 21. The number in a name is not its length: DPO50
            // uses 40.
            FormulaData DPO5 = C - REF(MA(CLOSE, 4), 3);
            DPO5.Name = "DPO5";

            FormulaData DPO10 = C - REF(MA(CLOSE, 8), 5);
            DPO10.Name = "DPO10";

            FormulaData DPO15 = C - REF(MA(CLOSE, 12), 7);
            DPO15.Name = "DPO15";

            FormulaData DPO20 = C - REF(MA(CLOSE, 16), 9);
            DPO20.Name = "DPO20";

            FormulaData DPO25 = C - REF(MA(CLOSE, 20), 11);
            DPO25.Name = "DPO25";

            FormulaData DPO30 = C - REF(MA(CLOSE, 24), 13);
            DPO30.Name = "DPO30";

            FormulaData DPO35 = C - REF(MA(CLOSE, 28), 15);
            DPO35.Name = "DPO35";

            FormulaData DPO40 = C - REF(MA(CLOSE, 32), 17);
            DPO40.Name = "DPO40";

            FormulaData DPO45 = C - REF(MA(CLOSE, 36), 19);
            DPO45.Name = "DPO45";

            FormulaData DPO50 = C - REF(MA(CLOSE, 40), 21);
            DPO50.Name = "DPO50";

            // A difference of exactly zero counts as 1, so a close equal to the shifted average
            // scores as at or above it.
            FormulaData A5 = IF(DPO5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(DPO10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(DPO15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(DPO20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(DPO25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(DPO30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(DPO35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(DPO40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(DPO45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(DPO50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 keep Total between 0 and 100 in steps of 10. With seven
            // non-negative DPOs the score is 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires where Total crosses above TotalA, for example when Total rises to 80 while
            // TotalA sits at 70.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Returns the same name that Run gives the Event series.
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
