/*
 * Scores the close against ten lagged moving averages with lengths 5 to 50, and emits an Event
 * series where that score rises through the fixed level 50. Each DPO is close minus a shifted MA,
 * and each A flag reduces one DPO to 1 or 0. Total counts the flags and scales the count to 0 to
 * 100 for the crossing test.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_5_Thru_50_XA50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Lengths run from 5 to 50 in steps of 5, and each shift is length/2 + 1 with the half
            // rounded down: 5 gives 3, 15 gives 8, 50 gives 26. Here each name's number matches
            // its MA length.
            FormulaData DPO5 = C - REF(MA(CLOSE, 5), 3);
            DPO5.Name = "DPO5";

            FormulaData DPO10 = C - REF(MA(CLOSE, 10), 6);
            DPO10.Name = "DPO10";

            FormulaData DPO15 = C - REF(MA(CLOSE, 15), 8);
            DPO15.Name = "DPO15";

            FormulaData DPO20 = C - REF(MA(CLOSE, 20), 11);
            DPO20.Name = "DPO20";

            FormulaData DPO25 = C - REF(MA(CLOSE, 25), 13);
            DPO25.Name = "DPO25";

            FormulaData DPO30 = C - REF(MA(CLOSE, 30), 16);
            DPO30.Name = "DPO30";

            FormulaData DPO35 = C - REF(MA(CLOSE, 35), 18);
            DPO35.Name = "DPO35";

            FormulaData DPO40 = C - REF(MA(CLOSE, 40), 21);
            DPO40.Name = "DPO40";

            FormulaData DPO45 = C - REF(MA(CLOSE, 45), 23);
            DPO45.Name = "DPO45";

            FormulaData DPO50 = C - REF(MA(CLOSE, 50), 26);
            DPO50.Name = "DPO50";

            // A DPO of zero sets the flag, just as a positive one does.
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

            // Ten flags each worth 10 keep Total between 0 and 100. Six non-negative DPOs give 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires where Total rises through 50, for example from 40 (four flags set) to 60 (six
            // flags set).
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // The package carries the Event series with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Returns the same name that Run assigns to Event.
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
