/*
 * Ranks the typical-price moving averages of four lengths by their order, from +5 when each
 * shorter one sits above the next longer one down to -5 for the full reverse order. That rank's
 * sign then gates the direction of the latest five-bar fractal breakout. Run builds each series
 * from the bar data, one feeding the next: price, averages, ordering scores, Total, fractal
 * levels, breakouts, then the Long and Short states. Only two shaded regions and a one-bar Event
 * for the onset of Short are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO {
  namespace LANDERA {
    [UserCategory("LANDERA")]
    public class HK_PS_Fractal_Trading_System_2_w_4MA_Rank_Short : FormulaBase{
      public  double N1;
      public  double N2;
      public  double N3;
      public  double N4;
      /// <summary>
      /// Registers each period under its field's name; the first value listed (5, 20, 60, 120)
      /// keeps the averages in rising length, so SMA1 reacts fastest.
      /// </summary>
      public HK_PS_Fractal_Trading_System_2_w_4MA_Rank_Short():base(){
        this.AddParam("N1","5","2","200","");
        this.AddParam("N2","20","4","250","");
        this.AddParam("N3","60","8","300","");
        this.AddParam("N4","120","16","350","");
      }
      
      public override FormulaPackage Run(IDataProvider DP){
        this.DataProvider=DP;
        // All four averages smooth this mean of open, high, low and close, not the close alone.
        FormulaData Price=(O+H+L+C)/4;Price.Name="Price";
        FormulaData SMA1=FormulaBase.MA(Price,N1);SMA1.Name="SMA1";
        FormulaData SMA2=FormulaBase.MA(Price,N2);SMA2.Name="SMA2";
        FormulaData SMA3=FormulaBase.MA(Price,N3);SMA3.Name="SMA3";
        FormulaData SMA4=FormulaBase.MA(Price,N4);SMA4.Name="SMA4";
        // Each IF gives its score where that strict ordering holds and 0 elsewhere. Strict
        // orderings exclude each other, so at most one pattern in the whole ladder is nonzero on a
        // bar, and the sums never add two scores. A tie between averages fails every chain and
        // scores 0.
        FormulaData P5=FormulaBase.IF((((SMA1>SMA2)&(SMA2>SMA3))&(SMA3>SMA4)),5,0);P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData Con4A=FormulaBase.IF((((SMA1>SMA2)&(SMA2>SMA4))&(SMA4>SMA3)),4,0);Con4A.Name="Con4A";
        FormulaData Con4B=FormulaBase.IF((((SMA1>SMA3)&(SMA3>SMA2))&(SMA2>SMA4)),4,0);Con4B.Name="Con4B";
        FormulaData Con4C=FormulaBase.IF((((SMA2>SMA1)&(SMA1>SMA3))&(SMA3>SMA4)),4,0);Con4C.Name="Con4C";
        // Three orderings share score 4; for example SMA2 > SMA1 > SMA3 > SMA4 makes only Con4C
        // true, so P4 is 4.
        FormulaData P4=((Con4A+Con4B)+Con4C);P4.Name="P4";P4.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData P3=FormulaBase.IF((((SMA2>SMA1)&(SMA1>SMA4))&(SMA4>SMA3)),3,0);P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData Con2A=FormulaBase.IF((((SMA1>SMA3)&(SMA3>SMA4))&(SMA4>SMA2)),2,0);Con2A.Name="Con2A";
        FormulaData Con2B=FormulaBase.IF((((SMA1>SMA4)&(SMA4>SMA2))&(SMA2>SMA3)),2,0);Con2B.Name="Con2B";
        FormulaData Con2C=FormulaBase.IF((((SMA2>SMA3)&(SMA3>SMA1))&(SMA1>SMA4)),2,0);Con2C.Name="Con2C";
        FormulaData Con2D=FormulaBase.IF((((SMA3>SMA1)&(SMA1>SMA2))&(SMA2>SMA4)),2,0);Con2D.Name="Con2D";
        FormulaData P2=((((Con2A+Con2B)+Con2C)+Con2D));P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData Con1A=FormulaBase.IF((((SMA1>SMA4)&(SMA4>SMA3))&(SMA3>SMA2)),1,0);Con1A.Name="Con1A";
        FormulaData Con1B=FormulaBase.IF((((SMA3>SMA2)&(SMA2>SMA1))&(SMA1>SMA4)),1,0);Con1B.Name="Con1B";
        FormulaData P1=(Con1A+Con1B);P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
        // Each negative pattern is the reverse of the positive pattern with the same magnitude;
        // for example ConM4A reverses Con4A.
        FormulaData M5=FormulaBase.IF((((SMA4>SMA3)&(SMA3>SMA2))&(SMA2>SMA1)),-5,0);M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData ConM4A=FormulaBase.IF((((SMA3>SMA4)&(SMA4>SMA2))&(SMA2>SMA1)),-4,0);ConM4A.Name="ConM4A";
        FormulaData ConM4B=FormulaBase.IF((((SMA4>SMA2)&(SMA2>SMA3))&(SMA3>SMA1)),-4,0);ConM4B.Name="ConM4B";
        FormulaData ConM4C=FormulaBase.IF((((SMA4>SMA3)&(SMA3>SMA1))&(SMA1>SMA2)),-4,0);ConM4C.Name="ConM4C";
        FormulaData M4=((ConM4A+ConM4B)+ConM4C);M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData M3=FormulaBase.IF((((SMA3>SMA4)&(SMA4>SMA1))&(SMA1>SMA2)),-3,0);M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData ConM2A=FormulaBase.IF((((SMA2>SMA4)&(SMA4>SMA3))&(SMA3>SMA1)),-2,0);ConM2A.Name="ConM2A";
        FormulaData ConM2B=FormulaBase.IF((((SMA3>SMA2)&(SMA2>SMA4))&(SMA4>SMA1)),-2,0);ConM2B.Name="ConM2B";
        FormulaData ConM2C=FormulaBase.IF((((SMA4>SMA1)&(SMA1>SMA3))&(SMA3>SMA2)),-2,0);ConM2C.Name="ConM2C";
        FormulaData ConM2D=FormulaBase.IF((((SMA4>SMA2)&(SMA2>SMA1))&(SMA1>SMA3)),-2,0);ConM2D.Name="ConM2D";
        FormulaData M2=((((ConM2A+ConM2B)+ConM2C)+ConM2D));M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData ConM1A=FormulaBase.IF((((SMA2>SMA3)&(SMA3>SMA4))&(SMA4>SMA1)),-1,0);ConM1A.Name="ConM1A";
        FormulaData ConM1B=FormulaBase.IF((((SMA4>SMA1)&(SMA1>SMA2))&(SMA2>SMA3)),-1,0);ConM1B.Name="ConM1B";
        FormulaData M1=(ConM1A+ConM1B);M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");
        // Total is the one matching score, from -5 to +5. The orderings SMA2 > SMA4 > SMA1 > SMA3
        // and SMA3 > SMA1 > SMA4 > SMA2 match no pattern and, like ties, give 0, which blocks both
        // Long and Short.
        FormulaData Total=(((((((((((P5+P4)+P3)+P2)+P1)+M5)+M4)+M3)+M2)+M1)));Total.Name="Total";Total.SetAttrs("ColorBlack");
        // The condition holds when the high two bars back exceeds the highs of the two bars on
        // each side, and F1 keeps that fractal high. Such a peak is only known two bars after it
        // forms.
        FormulaData F1=FormulaBase.VALUEWHEN(FormulaBase.REF(H,2),(((((H<FormulaBase.REF(H,2))&(FormulaBase.REF(H,1)<FormulaBase.REF(H,2)))&(FormulaBase.REF(H,3)<FormulaBase.REF(H,2)))&(FormulaBase.REF(H,4)<FormulaBase.REF(H,2)))),1);F1.Name="F1";
        FormulaData F2=FormulaBase.VALUEWHEN(FormulaBase.REF(L,2),(((((L>FormulaBase.REF(L,2))&(FormulaBase.REF(L,1)>FormulaBase.REF(L,2)))&(FormulaBase.REF(L,3)>FormulaBase.REF(L,2)))&(FormulaBase.REF(L,4)>FormulaBase.REF(L,2)))),2);F2.Name="F2";
        FormulaData BreakUp=FormulaBase.CROSS(H,F1);BreakUp.Name="a";
        // BreakUp is set when the high crosses above the last fractal high. Here F2 crossing above
        // L means the low drops below the last fractal low.
        FormulaData BreakDown=FormulaBase.CROSS(F2,L);BreakDown.Name="b";
        // The latest upside break must be more recent than the latest downside break. For example,
        // BreakUp 3 bars ago, BreakDown 10 bars ago and Total 4 give Long. Equal counts set
        // neither state.
        FormulaData Long=(FormulaBase.BARSSINCE(BreakUp)<FormulaBase.BARSSINCE(BreakDown))&(Total>0);Long.Name="Long";Long.SetAttrs("ColorGreen");
        FormulaData Short=(FormulaBase.BARSSINCE(BreakUp)>FormulaBase.BARSSINCE(BreakDown))&(Total<0);Short.Name="Short";Short.SetAttrs("ColorRed");
        FormulaData FILLRGN=this.FILLRGN((Long>0),0,Long);FILLRGN.SetAttrs("Brush#50008000");
        FormulaData FILLRGN2=this.FILLRGN((Short>0),0,Short);FILLRGN2.SetAttrs("Brush#50800000");
        // Short is 0 or 1, so crossing 0.5 fires only on the bar where Short turns on, not while
        // it stays on.
        FormulaData Event=FormulaBase.CROSS(Short,0.5);Event.Name="Event";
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
