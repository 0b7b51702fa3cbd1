/*
 * Emits an event on the bar a long state begins. It uses the regime score from the 50- and 200-bar
 * close averages and the same CCI extreme test as the state series. CROSS against 0.5 turns the
 * 0/1 Long series into a one-bar signal. Only the shaded regions and Event are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_CCI_Commodity_Channel_Index_w_TADP_Long : FormulaBase
    {
        /// <summary>默认参数</summary>
		public double N;

        /// <summary>构造函数</summary>
		public HK_PS_CCI_Commodity_Channel_Index_w_TADP_Long()
        {
			AddParam(nameof(N),"14","3","100","",FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			FormulaData _ML1=MA(CLOSE,50);_ML1.Name="ML1";
			FormulaData _ML2=MA(CLOSE,200);_ML2.Name="ML2";
			FormulaData _RecP=IF(_ML1<_ML2 & CLOSE<_ML2 & CLOSE>_ML1,1,0);_RecP.Name="RecP";_RecP.SetAttrs("ColorLightGreen");
			FormulaData _WarnP=IF(_ML1>_ML2 & CLOSE>_ML2 & CLOSE<_ML1,-1,0);_WarnP.Name="WarnP";_WarnP.SetAttrs("ColorOrange");
			FormulaData _AcumP=IF(_ML1<_ML2 & CLOSE>_ML2 & CLOSE>_ML1,2,0);_AcumP.Name="AcumP";_AcumP.SetAttrs("ColorGreen");
			FormulaData _DispP=IF(_ML1>_ML2 & CLOSE<_ML2 & CLOSE<_ML1,-2,0);_DispP.Name="DispP";_DispP.SetAttrs("ColorRed");
			FormulaData _BullP=IF(_ML1>_ML2 & CLOSE>_ML2 & CLOSE>_ML1,3,0);_BullP.Name="BullP";_BullP.SetAttrs("ColorDarkGreen");
			FormulaData _BearP=IF(_ML1<_ML2 & CLOSE<_ML2 & CLOSE<_ML1,-3,0);_BearP.Name="BearP";_BearP.SetAttrs("ColorDarkRed");
			// Only one of the six regime terms can be nonzero at a time, so TD lies in -3..3. For
			// example, ML1 48, ML2 50 and close 49 give RecP 1.
			FormulaData _TD=_RecP+_WarnP+_AcumP+_DispP+_BullP+_BearP;_TD.Name="TD";
			FormulaData _A1=FML(DP,"CCI(N)[CCI]");_A1.Name="A1";
			FormulaData _a=_A1<-200;_a.Name="a";
			FormulaData _b=_A1>200;_b.Name="b";
			// The `&` applies to TD>0, so a positive regime is required together with a more
			// recent CCI reading below -200 than above 200.
			FormulaData _Long=(BARSSINCE(_a)<BARSSINCE(_b)) & _TD>0;_Long.Name="Long";_Long.SetAttrs("ColorGreen");
			FormulaData _Short=(BARSSINCE(_a)>BARSSINCE(_b)) & _TD<0;_Short.Name="Short";_Short.SetAttrs("ColorRed");
			FormulaData _FILLRGN=FILLRGN(_Long>0,0,_Long);_FILLRGN.SetAttrs("Brush#50008000");
			FormulaData _FILLRGN2=FILLRGN(_Short>0,0,_Short);_FILLRGN2.SetAttrs("Brush#50800000");
			// Because Long steps only between 0 and 1, crossing 0.5 happens once per long run, on
			// its first bar.
			FormulaData _Event=CROSS(_Long,0.5);_Event.Name="Event";

            return new FormulaPackage(new FormulaData[]{_FILLRGN,_FILLRGN2,_Event},"");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
