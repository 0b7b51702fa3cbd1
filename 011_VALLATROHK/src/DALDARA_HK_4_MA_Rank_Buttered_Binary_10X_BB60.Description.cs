/*
 * Gives the partial indicator class the name "Plot on Price" to show on the chart, and an empty
 * description string.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    public partial class DALDARA_HK_4_MA_Rank_Buttered_Binary_10X_BB60: JalveVel.Edge.Scripting.FormulaBase
    {
          

        public override string LongName { get { return "Plot on Price"; } }

        public override string Description { get { return ""; } }



    }
}
