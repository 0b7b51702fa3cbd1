/*
 * Overrides two FormulaBase properties to give this partial formula class its long name and
 * description.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
  public partial class HK_6_EMA_Rank_w_MTF_V2_Signal : FormulaBase  {
    public override string LongName { get { return "Rank"; } }
    public override string Description { get { return ""; } }

  }

}
