/*
 * Supplies the display name and description text shown for this formula class.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    public partial class HK_6_EMA_Rank_w_MTF_w_Pointscore : FormulaBase
    {
        public override string LongName => "Rank";

        public override string Description => "";
    }
}
