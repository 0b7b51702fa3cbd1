/*
 * Declares part of a partial formula class tagged with the HK user category, with an empty
 * parameterless constructor.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public partial class HK_Ichimoku_Rank_V2 : FormulaBase
    {
        public HK_Ichimoku_Rank_V2()
        {
        }
    }
}
