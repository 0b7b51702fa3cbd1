/*
 * Overrides the base formula's long name and description properties with fixed string values.
 */
using JalveVel;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    public partial class HK_6_EMA_Rank_w_MTF_Long_Cross_WRank : FormulaBase
    {
        public override string LongName => "Event";
        public override string Description => "";
    }
}
