/*
 * Scores each bar's trend from closes against their 65-bar average and combines it with five-bar
 * fractal breakouts to mark Long and Short states. TD, the fractal levels and the breakout flags
 * are built in order from bar data, and each state needs a matching breakout direction and TD
 * sign.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO {
  namespace LANDERA {
    [UserCategory("LANDERA")]
    public class HK_PS_Fractal_Trading_System_2_w_65CC : FormulaBase{
      public  double N;
      public  double N2;
      public HK_PS_Fractal_Trading_System_2_w_65CC():base(){
        this.AddParam("N","63","2","100","");
        this.AddParam("N2","13","2","100","");
      }
      
      public override FormulaPackage Run(IDataProvider DP){
        this.DataProvider=DP;
        // Gives -1 when all five recent closes sit below their 65-bar average and +1 when all five
        // sit above. Any mix gives 0; for example, four of five above gives 0, which blocks both
        // states.
        FormulaData TD=FormulaBase.IF((FormulaBase.SUM((C<FormulaBase.MA(C,65)),5)>4),-1,FormulaBase.IF((FormulaBase.SUM((C>FormulaBase.MA(C,65)),5)>4),1,0));TD.Name="TD";TD.SetAttrs("colorstick");
        FormulaData F1=FormulaBase.VALUEWHEN(FormulaBase.REF(H,2),(((((H<FormulaBase.REF(H,2))&(FormulaBase.REF(H,1)<FormulaBase.REF(H,2)))&(FormulaBase.REF(H,3)<FormulaBase.REF(H,2)))&(FormulaBase.REF(H,4)<FormulaBase.REF(H,2)))),1);F1.Name="F1";
        FormulaData F2=FormulaBase.VALUEWHEN(FormulaBase.REF(L,2),(((((L>FormulaBase.REF(L,2))&(FormulaBase.REF(L,1)>FormulaBase.REF(L,2)))&(FormulaBase.REF(L,3)>FormulaBase.REF(L,2)))&(FormulaBase.REF(L,4)>FormulaBase.REF(L,2)))),2);F2.Name="F2";
        FormulaData BreakUp=FormulaBase.CROSS(H,F1);BreakUp.Name="a";
        FormulaData BreakDown=FormulaBase.CROSS(F2,L);BreakDown.Name="b";
        // Long needs the latest high-side fractal break to be more recent than the latest low-side
        // break, and TD at +1. Equal counts leave both states off.
        FormulaData Long=(FormulaBase.BARSSINCE(BreakUp)<FormulaBase.BARSSINCE(BreakDown))&(TD>0);Long.Name="Long";Long.SetAttrs("ColorGreen");
        FormulaData Short=(FormulaBase.BARSSINCE(BreakUp)>FormulaBase.BARSSINCE(BreakDown))&(TD<0);Short.Name="Short";Short.SetAttrs("ColorRed");
        FormulaData FILLRGN=this.FILLRGN((Long>0),0,Long);FILLRGN.SetAttrs("Brush#50008000");
        FormulaData FILLRGN2=this.FILLRGN((Short>0),0,Short);FILLRGN2.SetAttrs("Brush#50800000");
        // Unlike the event variants, the raw Long and Short states are returned here beside their
        // fills.
        return new FormulaPackage(new FormulaData[]{Long,Short,FILLRGN,FILLRGN2},"");
      }
      
      public override string LongName{
				get { return "System"; }
			}
			
			public override string Description{
				get { return "";}
			}
      
    }
  }
}
