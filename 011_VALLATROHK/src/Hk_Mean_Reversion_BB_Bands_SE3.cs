/*
 * Builds two upper bands around MID = MA(CLOSE, 20), one using a 20-bar STDP and one using a
 * 50-bar STDP. It flags bars whose close is above both bands and returns only Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Mean_Reversion_BB_Bands_SE3 : FormulaBase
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
            FormulaData UPPER2 = MID + 2 * STDP(CLOSE,50);
            UPPER2.Name = "UPPER2";
            FormulaData LOWER2 = MID - 2 * STDP(CLOSE, 50);
            LOWER2.Name = "LOWER2";
            // Both bands share MID, so the close must clear whichever band is higher. With MID
            // 100, STDP20 3 and STDP50 4, UPPER is 106 and UPPER2 is 108. A close of 107 gives no
            // event, while 109 does.
            FormulaData Event = C > UPPER & C > UPPER2;
            Event.Name = "Event";
            Event.SetAttrs(" ColorOrange");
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
