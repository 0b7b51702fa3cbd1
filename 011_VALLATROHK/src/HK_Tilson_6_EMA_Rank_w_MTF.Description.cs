/*
 * Supplies the display name "Rank" and an empty description for the partial class
 * HK_Tilson_6_EMA_Rank_w_MTF.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    public partial class HK_Tilson_6_EMA_Rank_w_MTF : FormulaBase
    {
        public override string LongName { get { return "Rank"; } }

        public override string Description { get { return ""; } }

    }
}
