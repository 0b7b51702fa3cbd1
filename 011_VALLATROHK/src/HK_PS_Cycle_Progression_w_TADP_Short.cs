/*
 * Scores each bar by where the close sits against its 50- and 200-bar moving averages, and signals
 * when that score agrees with the latest majority of up or down closes over N bars. Run returns
 * two shaded regions for the Long and Short states, plus an Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
 
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_Cycle_Progression_w_TADP_Short : JalveVel.Edge.Scripting.FormulaBase
    {
        //@@PARAM_START
        public double N;
        //@@PARAM_END


        public HK_PS_Cycle_Progression_w_TADP_Short()
        {
            //@@PARAM_START
            AddParam("N", "5", "2", "100", "", (FormulaParamType)0);
            //@@PARAM_END
        }

        
        /// <summary>
        /// No two of the six regime tests can hold at once, so TD is -3 to 3, and 0 on any tie; for
        /// example, a close above the 50-bar average, which is above the 200-bar one, gives 3. Long
        /// needs FF, the down-majority test, to be more recent than LL and needs TD above 0; Short
        /// is the reverse with TD below 0. Event fires on the bar where Short crosses above 0.5,
        /// going from 0 to 1.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            //@@DP_ASSIGN
            DataProvider = DP;
// Cycle progression w 2 periods MA 
// written for Thinkorswim 
// defined the recurring patterns which add up to the trend diverse plot score 
//@@CALC_START
var D1 = MA(CLOSE,50);D1.Name="ML1";var D2 = MA(CLOSE,200);D2.Name="ML2";var E = IF(D1<D2 & CLOSE<D2 & CLOSE>D1,1,0);E.Name="RecP";E.SetAttrs("ColorLightGreen");var H = IF(D1>D2 & CLOSE>D2 & CLOSE<D1,-1,0);H.Name = "WarnP";H.SetAttrs("ColorOrange");var I = IF(D1<D2 & CLOSE>D2 & CLOSE>D1,2,0);I.Name="AcumP";I.SetAttrs("ColorGreen");var J = IF(D1>D2 & CLOSE<D2 & CLOSE<D1,-2,0);J.Name="DispP";J.SetAttrs("ColorRed");var K = IF(D1>D2 & CLOSE>D2 & CLOSE>D1,3,0);K.Name="BullP";K.SetAttrs("ColorDarkGreen");var D = IF(D1<D2 & CLOSE<D2 & CLOSE<D1,-3,0);D.Name="BearP";D.SetAttrs("ColorDarkRed");var TD = E+H+I+J+K+D;TD.Name="TD";var FF = SUM(IF(C>REF(C,1),1,0),N)<SUM(IF(C<REF(C,1),1,0),N);FF.Name="a";var LL = SUM(IF(C>REF(C,1),1,0),N)>SUM(IF(C<REF(C,1),1,0),N);LL.Name="b";var Long = BARSSINCE(FF)<BARSSINCE(LL) & TD>0;Long.Name="Long";Long.SetAttrs("ColorGreen");var Short = BARSSINCE(FF)>BARSSINCE(LL) & TD<0;Short.Name="Short";Short.SetAttrs("ColorRed");var ZZZ1 = FILLRGN(Long>0,0,Long);ZZZ1.SetAttrs("Brush#50008000");var ZZZ2 = FILLRGN(Short>0,0,Short);ZZZ2.SetAttrs("Brush#50800000");var Event = CROSS(Short,0.5);Event.Name="Event";

//@@CALC_END

return new FormulaPackage(new FormulaData[] {ZZZ1, ZZZ2, Event},"");
        }


        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return Core.Str.Decode("&#160;"); }
        }
    }
}
