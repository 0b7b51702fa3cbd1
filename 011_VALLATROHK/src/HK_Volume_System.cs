/*
 * Marks each bar +1, -1 or 0 by which of two events happened more recently: C and V both above
 * their REF(...,1) values, or C below its REF value while V is above.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Volume_System : FormulaBase
    {
        public HK_Volume_System()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData upOnVolume = C > REF(C, 1) & V > REF(V, 1);
            upOnVolume.Name = "a";
            FormulaData downOnVolume = C < REF(C, 1) & V > REF(V, 1);
            downOnVolume.Name = "b";
            // A smaller BARSSINCE count means more recent. If up came 2 bars ago and down 5 bars
            // ago, 2 < 5 gives state 1. Equal counts fall through to 0.
            FormulaData state = IF(BARSSINCE(upOnVolume) < BARSSINCE(downOnVolume), 1, IF(BARSSINCE(upOnVolume) > BARSSINCE(downOnVolume), -1, 0));
            state.Name = "state";state.SetAttrs("Colorstick");
            return new FormulaPackage(new FormulaData[] { state }, "");
        }
        public override string LongName
        {
            get
            {
                return "System";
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
