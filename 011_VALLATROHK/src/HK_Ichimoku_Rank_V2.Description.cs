/*
 * Gives the host this formula's display name and description; both overrides return an empty
 * string.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    public partial class HK_Ichimoku_Rank_V2 : FormulaBase
    {
        /// <summary>
        /// The name is left empty here, unlike formulas in this document that return "Rank" or
        /// "Event".
        /// </summary>
        public override string LongName
        {
            get
            {
                return @"";
            }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }

    }
}
