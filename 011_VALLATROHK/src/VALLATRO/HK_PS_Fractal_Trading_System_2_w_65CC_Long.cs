/*
 * Marks the bar where a Long state begins. Long needs an upside fractal breakout more recent than
 * the latest downside one, while every one of the last five closes stays above the 65-bar average.
 * The shaded Long and Short regions are returned with that one-bar event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO {
  namespace LANDERA {
    [UserCategory("LANDERA")]
    public class HK_PS_Fractal_Trading_System_2_w_65CC_Long : FormulaBase{
      public  double N;
      public  double N2;
      public HK_PS_Fractal_Trading_System_2_w_65CC_Long():base(){
        this.AddParam("N","63","2","100","");
        this.AddParam("N2","13","2","100","");
      }
      
      public override FormulaPackage Run(IDataProvider DP){
        this.DataProvider=DP;
        // Gives -1 when all of the last five closes are below the 65-bar average, +1 when all are
        // above, and 0 for any mix.
        FormulaData TD=FormulaBase.IF((FormulaBase.SUM((C<FormulaBase.MA(C,65)),5)>4),-1,FormulaBase.IF((FormulaBase.SUM((C>FormulaBase.MA(C,65)),5)>4),1,0));TD.Name="TD";TD.SetAttrs("colorstick");
        FormulaData F1=FormulaBase.VALUEWHEN(FormulaBase.REF(H,2),(((((H<FormulaBase.REF(H,2))&(FormulaBase.REF(H,1)<FormulaBase.REF(H,2)))&(FormulaBase.REF(H,3)<FormulaBase.REF(H,2)))&(FormulaBase.REF(H,4)<FormulaBase.REF(H,2)))),1);F1.Name="F1";
        // F1 and F2 hold the latest high above, and low below, the two bars on each side; each is
        // confirmed only two bars after its extreme.
        FormulaData F2=FormulaBase.VALUEWHEN(FormulaBase.REF(L,2),(((((L>FormulaBase.REF(L,2))&(FormulaBase.REF(L,1)>FormulaBase.REF(L,2)))&(FormulaBase.REF(L,3)>FormulaBase.REF(L,2)))&(FormulaBase.REF(L,4)>FormulaBase.REF(L,2)))),2);F2.Name="F2";
        FormulaData BreakUp=FormulaBase.CROSS(H,F1);BreakUp.Name="a";
        FormulaData BreakDown=FormulaBase.CROSS(F2,L);BreakDown.Name="b";
        // Equal bars-since counts, such as a bar carrying both breaks, leave Long and Short both
        // off.
        FormulaData Long=(FormulaBase.BARSSINCE(BreakUp)<FormulaBase.BARSSINCE(BreakDown))&(TD>0);Long.Name="Long";Long.SetAttrs("ColorGreen");
        FormulaData Short=(FormulaBase.BARSSINCE(BreakUp)>FormulaBase.BARSSINCE(BreakDown))&(TD<0);Short.Name="Short";Short.SetAttrs("ColorRed");
        FormulaData FILLRGN=this.FILLRGN((Long>0),0,Long);FILLRGN.SetAttrs("Brush#50008000");
        FormulaData FILLRGN2=this.FILLRGN((Short>0),0,Short);FILLRGN2.SetAttrs("Brush#50800000");
        // Long is 0 or 1, so crossing 0.5 fires on the bar Long switches on; for example, Long
        // 0,0,1,1 gives Event only on the third bar.
        FormulaData Event=FormulaBase.CROSS(Long,0.5);Event.Name="Event";
        return new FormulaPackage(new FormulaData[]{FILLRGN,FILLRGN2,Event},"");
      }
      
      public override string LongName{
				get { return "Event"; }
			}
			
			public override string Description{
				get { return "";}
			}
      
    }
  }
}
