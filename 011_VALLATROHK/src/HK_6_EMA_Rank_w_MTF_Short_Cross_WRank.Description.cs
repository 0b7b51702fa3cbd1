/*
 * Overrides two FormulaBase text properties for this partial formula class, giving a fixed long
 * name and an empty description.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    public partial class HK_6_EMA_Rank_w_MTF_Short_Cross_WRank : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
