using DataProvider;
using JalveVel.Edge;
using JalveVel.Edge.Data;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Settings;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Ichimoku_Rank_V2 : FormulaBase
    {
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
