/*
 * Supplies the formula's display metadata, a long name and a description, under the HK user
 * category.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public partial class HK_5_MA_Buttered_Rank_10_X_Market_Strength : FormulaBase
    {
        /// <summary>
        /// Returns fixed text, independent of any formula state.
        /// </summary>
        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return ""; } }
    }
}
