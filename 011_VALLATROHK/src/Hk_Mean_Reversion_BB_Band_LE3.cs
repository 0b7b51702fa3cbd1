/*
 * Builds two lower bands around MID = MA(CLOSE, 20), one using a 20-bar STDP and one using a
 * 50-bar STDP. It flags bars whose close is below both bands and returns only Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Mean_Reversion_BB_Band_LE3 : FormulaBase
	{
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MID = MA(CLOSE, 20);
            MID.Name = "MID";
            FormulaData UPPER = MID + 2 * STDP(CLOSE, 20);
            UPPER.Name = "UPPER";
            FormulaData LOWER = MID - 2 * STDP(CLOSE, 20);
            LOWER.Name = "LOWER";
            FormulaData MID2 = MA(CLOSE, 50);
            MID2.Name = "MID2";
            FormulaData UPPER2 = MID + 2 * STDP(CLOSE, 50);
            UPPER2.Name = "UPPER2";
            FormulaData LOWER2 = MID - 2 * STDP(CLOSE, 50);
            LOWER2.Name = "LOWER2";
            // Both bands share MID, so the test comes down to the close being below whichever band
            // is lower. With MID 100, STDP20 3 and STDP50 4, LOWER is 94 and LOWER2 is 92. A close
            // of 93 gives no event, while 91 does.
            FormulaData Event = C < LOWER & C < LOWER2;
            Event.Name = "Event";
            Event.SetAttrs(" ColorBlue");
            return new FormulaPackage(new FormulaData[] { Event });
        }
        public override string LongName
        {
            get
            {
                return "Signal";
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
