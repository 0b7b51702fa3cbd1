/*
 * Scores each bar by where its close sits against its open within the bar's high-low range. It
 * then smooths that score with ten exponential averages and counts how many are zero or above,
 * giving a 0–100 breadth line. Run assigns the data provider and builds every series in order from
 * the ones before it. It returns only the event series that marks where the breadth line crosses
 * above its own three-bar simple average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_9_Thru_90_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_9_Thru_90_LANDANIX()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // A zero-range bar would make every ratio below divide by zero, so its range is
            // replaced by 0.00001; if open and close equal that single price, every ratio is 0.
            FormulaData THL = IF(H-L==0, 0.00001, H-L);
            THL.Name = "THL";

            FormulaData BuRBoO = (H - O)/THL;
            BuRBoO.Name = "BuRBoO";

            FormulaData BeRBoO = (O - L)/THL;
            BeRBoO.Name = "BeRBoO";

            FormulaData BuRBoC = (C - L)/THL;
            BuRBoC.Name = "BuRBoC";

            FormulaData BeRBoC = (H - C)/THL;
            BeRBoC.Name = "BeRBoC";

            FormulaData BuRBoOC = IF(C>O, (C - O)/THL, 0);
            BuRBoOC.Name = "BuRBoOC";

            FormulaData BeRBoOC = IF(C>O, 0, (O - C)/THL);
            BeRBoOC.Name = "BeRBoOC";

            // The bull and bear terms pair up so that this reduces to (C − O) / THL. Example:
            // H=10, L=8, O=8.5, C=9.5 gives THL=2, bull terms 0.75, 0.75 and 0.5, and bear terms
            // 0.25, 0.25 and 0, so BOP = 2/3 − 0.5/3 = 0.5.
            FormulaData BOP = (BuRBoO+BuRBoC+BuRBoOC)/3 - (BeRBoO+BeRBoC+BeRBoOC)/3;
            BOP.Name = "BOP";


            // Ten flags, one per EMA period from 9 to 90 in steps of 9; a flag is 1 when its
            // average is zero or above, so a flat average counts on the bullish side.
            FormulaData A5 = IF(EMA(BOP, 9)>=0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(EMA(BOP, 18)>=0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(BOP, 27)>=0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(BOP, 36)>=0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(BOP, 45)>=0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(BOP, 54)>=0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(BOP, 63)>=0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(BOP, 72)>=0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(BOP, 81)>=0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(EMA(BOP, 90)>=0, 1, 0);
            A50.Name = "A50";

            // Ten 0/1 flags times 10 give a multiple of 10 from 0 to 100; six non-negative
            // averages give 60.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The trigger is the breadth line rising through its own three-bar mean, not a fixed
            // level.
            FormulaData Event = CROSSABOVE(Total,TotalA);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");

            // Only the event series is packaged; the named intermediate series and their style
            // attributes are not returned.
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
}
