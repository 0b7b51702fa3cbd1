/*
 * Marks the bar where a long setup begins. A trend state, taken from the last five closes against
 * their 65-bar average, is combined with whichever CCI extreme came most recently. Event is set
 * where the resulting 0/1 Long series rises through 0.5. Only the two shaded regions and Event are
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_CCI_Commodity_Channel_Index_w_65CC_Long : FormulaBase
    {
        /// <summary>默认参数</summary>
		public double N;

        /// <summary>构造函数</summary>
		public HK_PS_CCI_Commodity_Channel_Index_w_65CC_Long()
        {
			AddParam(nameof(N),"14","3","100","",FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			// A SUM of five booleans exceeds 4 only when all five closes lie on one side of
			// MA(C,65), so four above and one below gives 0.
			FormulaData _TD=IF(SUM((C<MA(C,65)),5)>4,-1,IF(SUM((C>MA(C,65)),5)>4,(FormulaData)1,0));_TD.Name="TD";_TD.SetAttrs("colorstick");
			FormulaData _A1=FML(DP,"CCI(N)[CCI]");_A1.Name="A1";
			FormulaData _a=_A1<-200;_a.Name="a";
			FormulaData _b=_A1>200;_b.Name="b";
			// Because `>` binds tighter than `&`, this reads as (CCI was last below -200 rather
			// than above 200) and (TD>0).
			FormulaData _Long=(BARSSINCE(_a)<BARSSINCE(_b)) & _TD>0;_Long.Name="Long";_Long.SetAttrs("ColorGreen");
			FormulaData _Short=(BARSSINCE(_a)>BARSSINCE(_b)) & _TD<0;_Short.Name="Short";_Short.SetAttrs("ColorRed");
			FormulaData _FILLRGN=FILLRGN(_Long>0,0,_Long);_FILLRGN.SetAttrs("Brush#50008000");
			FormulaData _FILLRGN2=FILLRGN(_Short>0,0,_Short);_FILLRGN2.SetAttrs("Brush#50800000");
			// Long is 0 or 1, so crossing 0.5 marks only the first bar of each long run.
			FormulaData _Event=CROSS(_Long,0.5);_Event.Name="Event";

            return new FormulaPackage(new FormulaData[]{_FILLRGN,_FILLRGN2,_Event},"");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
