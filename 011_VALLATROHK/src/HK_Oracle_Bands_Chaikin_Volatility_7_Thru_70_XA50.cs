/*
 * Builds a buy-event series from the same ten smoothed-range percent changes as the 7-to-70
 * version, with lengths from 7 to 70 in steps of 7 and each length used for both EMA and REF. Each
 * change is tested for being non-negative, and the ten tests are summed and scaled to a 0-to-100
 * Total. Here the event compares Total with the fixed level 50 instead of an average. Run returns
 * only that event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    //Oracle Bands type indicator
    //Chaikin 7-70 Buy Event
    public class HK_Oracle_Bands_Chaikin_Volatility_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Volatility_7_Thru_70_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // The lengths follow the code, not the names: 7 here, then 14, 21 and so on to 70 in
            // the last block.
            FormulaData ec5 = EMA((HIGH - LOW), 7D);
            ec5.Name = "EC5";
            FormulaData ec5Prior = REF(ec5, 7D);
            // Percent change of the smoothed range: ec5 at 3.0 against ec5Prior at 2.0 gives (3.0
            // - 2.0) / 2.0 * 100 = 50.
            FormulaData cv5 = ((ec5 - ec5Prior) / ec5Prior) * 100D;
            cv5.Name = "CV5";

            FormulaData ec10 = EMA((HIGH - LOW), 14D);
            ec10.Name = "EC10";
            FormulaData ec10Prior = REF(ec10, 14D);
            FormulaData cv10 = ((ec10 - ec10Prior) / ec10Prior) * 100D;
            cv10.Name = "CV10";

            FormulaData ec15 = EMA((HIGH - LOW), 21D);
            ec15.Name = "EC15";
            FormulaData ec15Prior = REF(ec15, 21D);
            FormulaData cv15 = ((ec15 - ec15Prior) / ec15Prior) * 100D;
            cv15.Name = "CV15";

            FormulaData ec20 = EMA((HIGH - LOW), 28D);
            ec20.Name = "EC20";
            FormulaData ec20Prior = REF(ec20, 28D);
            FormulaData cv20 = ((ec20 - ec20Prior) / ec20Prior) * 100D;
            cv20.Name = "CV20";

            FormulaData ec25 = EMA((HIGH - LOW), 35D);
            ec25.Name = "EC25";
            FormulaData ec25Prior = REF(ec25, 35D);
            FormulaData cv25 = ((ec25 - ec25Prior) / ec25Prior) * 100D;
            cv25.Name = "CV25";

            FormulaData ec30 = EMA((HIGH - LOW), 42D);
            ec30.Name = "EC30";
            FormulaData ec30Prior = REF(ec30, 42D);
            FormulaData cv30 = ((ec30 - ec30Prior) / ec30Prior) * 100D;
            cv30.Name = "CV30";

            FormulaData ec35 = EMA((HIGH - LOW), 49D);
            ec35.Name = "EC35";
            FormulaData ec35Prior = REF(ec35, 49D);
            FormulaData cv35 = ((ec35 - ec35Prior) / ec35Prior) * 100D;
            cv35.Name = "CV35";

            FormulaData ec40 = EMA((HIGH - LOW), 56D);
            ec40.Name = "EC40";
            FormulaData ec40Prior = REF(ec40, 56D);
            FormulaData cv40 = ((ec40 - ec40Prior) / ec40Prior) * 100D;
            cv40.Name = "CV40";

            FormulaData ec45 = EMA((HIGH - LOW), 63D);
            ec45.Name = "EC45";
            FormulaData ec45Prior = REF(ec45, 63D);
            FormulaData cv45 = ((ec45 - ec45Prior) / ec45Prior) * 100D;
            cv45.Name = "CV45";

            FormulaData ec50 = EMA((HIGH - LOW), 70D);
            ec50.Name = "EC50";
            FormulaData ec50Prior = REF(ec50, 70D);
            FormulaData cv50 = ((ec50 - ec50Prior) / ec50Prior) * 100D;
            cv50.Name = "CV50";


            // A change of 0 or more is given 1D, and a negative change is given 0. A flat range
            // counts as passing.
            FormulaData a5 = IF((cv5 >= 0), 1D, 0);
            a5.Name = "A5";

            FormulaData a10 = IF((cv10 >= 0), 1D, 0);
            a10.Name = "A10";

            FormulaData a15 = IF((cv15 >= 0), 1D, 0);
            a15.Name = "A15";

            FormulaData a20 = IF((cv20 >= 0), 1D, 0);
            a20.Name = "A20";

            FormulaData a25 = IF((cv25 >= 0), 1D, 0);
            a25.Name = "A25";

            FormulaData a30 = IF((cv30 >= 0), 1D, 0);
            a30.Name = "A30";

            FormulaData a35 = IF((cv35 >= 0), 1D, 0);
            a35.Name = "A35";

            FormulaData a40 = IF((cv40 >= 0), 1D, 0);
            a40.Name = "A40";

            FormulaData a45 = IF((cv45 >= 0), 1D, 0);
            a45.Name = "A45";

            FormulaData a50 = IF((cv50 >= 0), 1D, 0);
            a50.Name = "A50";

            // Scaling by 10 puts Total on a 0-to-100 range. For example, five passing lengths give
            // 50.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");

            FormulaData totalAverage = MA(total, 3D);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width2,ColorRed");

            // Total only takes multiples of 10, so moving above 50 means reaching 60 or more,
            // which is at least six of the ten lengths passing.
            FormulaData crossEvent = CROSSABOVE(total, 50);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { crossEvent }, "");
        }

        /// <summary>
        /// LongName is the fixed "Event" shared with the other two classes here, and Description is
        /// empty.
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
