using JalveVel;
using JalveVel.Bars;
using JalveVel.Edge.Studies;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System.Xml.Serialization;
using JalveVel.Formulas;
using JalveVel.Display.Chart;
using JalveVel.Display;
using JalveVel.Display.Chart.Marks;
using JalveVel.Drawing;
using JalveVel.DataObjects;
using JalveVel.Cloud;
using MessagePack;

namespace VALLATRO.HK
{
    public partial class HK_6_EMA_Rank_w_MTF_w_Pointscore_XAPSL : FormulaBase
    {
       /// <summary>
       /// Display name the charting host shows for this study; it is fixed as "Event" regardless of
       /// the class name.
       /// </summary>
       public override string LongName { get { return "Event"; } }
       /// <summary>
       /// Always empty, so the host gets no description text.
       /// </summary>
       public override string Description { get { return ""; } }
 }
}
