/*
 * Supplies fixed display text for this partial formula class by overriding its base class's
 * long-name and description properties.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System.Xml.Serialization;

namespace VALLATRO.HK
{
    public partial class HK_6_EMA_Rank_w_MTF_w_Pointscore_XAPSL : FormulaBase
    {
       public override string LongName { get { return "Event"; } }
       public override string Description { get { return ""; } }
 }
}
