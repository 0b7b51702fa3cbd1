using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Scores how four T3-style smoothed averages of the bar's mean price are ordered, and marks a
    /// short entry when that score is negative after a fresh Aroon down extreme.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_Tilson_Short : FormulaBase
    {
        
        /// <summary>
        /// Aroon lookback, passed by name in the "Aroon(N)" formula string below; the range 3 to
        /// 100 is set in the constructor.
        /// </summary>
        public double N;

        public HK_PS_Aroon_Reversal_w_Tilson_Short()
        {
            
            // Default 14, range 3 to 100, integer; the name must match the N used inside the Aroon
            // formula string.
            AddParam("N", "14", "3", "100", "", FormulaParamType.IntegerType);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
//{ Reversal w/ Tilson  Short v20150606 
//}
//V1:=(H+L+C+O)/4;
          FormulaData V1 = (O + H + L + C) / 4;  V1.Name="A1";
//E1:=EMA(V1,3);
          FormulaData E1 = EMA(V1,3);  E1.Name="e1";
//E2:=EMA(E1,3);
          FormulaData E2 = EMA(E1,3);  E2.Name="e2";
//E3:=EMA(E2,3);
          FormulaData E3 = EMA(E2,3);  E3.Name="e3";
//E4:=EMA(E3,3);
          FormulaData E4 = EMA(E3,3);  E4.Name="e4";
//E5:=EMA(E4,3);
          FormulaData E5 = EMA(E4,3);  E5.Name="e5";
//E6:=EMA(E5,3);
          FormulaData E6 = EMA(E5,3);  E6.Name="e6";
//E1a:=EMA(V1,5);
          FormulaData E1a = EMA(V1,5);  E1a.Name="e1a";
//E2a:=EMA(E1a,5);
          FormulaData E2a = EMA(E1a,5);  E2a.Name="e2a";
//E3a:=EMA(E2a,5);
          FormulaData E3a = EMA(E2a,5);  E3a.Name="e3a";
//E4a:=EMA(E3a,5);
          FormulaData E4a = EMA(E3a,5);  E4a.Name="e4a";
//E5a:=EMA(E4a,5);
          FormulaData E5a = EMA(E4a,5);  E5a.Name="e5a";
//E6a:=EMA(E5a,5);
          FormulaData E6a = EMA(E5a,5);  E6a.Name="e6a";
//E1b:=EMA(V1,8);
          FormulaData E1b = EMA(V1,8);  E1b.Name="e1b";
//E2b:=EMA(E1b,8);
          FormulaData E2b = EMA(E1b,8);  E2b.Name="e2b";
//E3b:=EMA(E2b,8);
          FormulaData E3b = EMA(E2b,8);  E3b.Name="e3b";
//E4b:=EMA(E3b,8);
          FormulaData E4b = EMA(E3b,8);  E4b.Name="e4b";
//E5b:=EMA(E4b,8);
          FormulaData E5b = EMA(E4b,8);  E5b.Name="e5b";
//E6b:=EMA(E5b,8);
          FormulaData E6b = EMA(E5b,8);  E6b.Name="e6b";
//E1c:=EMA(V1,13);
          FormulaData E1c = EMA(V1,13);  E1c.Name="e1c";
//E2c:=EMA(E1c,13);
          FormulaData E2c = EMA(E1c,13);  E2c.Name="e2c";
//E3c:=EMA(E2c,13);
          FormulaData E3c = EMA(E2c,13);  E3c.Name="e3c";
//E4c:=EMA(E3c,13);
          FormulaData E4c = EMA(E3c,13);  E4c.Name="e4c";
//E5c:=EMA(E4c,13);
          FormulaData E5c = EMA(E4c,13);  E5c.Name="e5c";
//E6c:=EMA(E5c,13);
          FormulaData E6c = EMA(E5c,13);  E6c.Name="e6c";
//C1:=-0.236029032; C2:=1.853859096; C3:=-4.853631096; C4:=4.235801032;
          FormulaData C1 = -0.236029032;  C1.Name="c1";
          // These four weights sum to 1.0 (-0.236029032 + 1.853859096 - 4.853631096 +
          // 4.235801032), so a flat price series gives back its own level from E3..E6.
          FormulaData C2 = 1.853859096;  C2.Name="c2";
          FormulaData C3 = -4.853631096;  C3.Name="c3";
          FormulaData C4 = 4.235801032;  C4.Name="c4";
//T13:=C1*E6c+C2*E5c+C3*E4c+C4*E3c,COLORBLUE,LINETHICK2;
          FormulaData T13 = C1*E6c+C2*E5c+C3*E4c+C4*E3c;  T13.Name="T13";  T13.SetAttrs("Width2,ColorBlue");
//T8:=C1*E6b+C2*E5b+C3*E4b+C4*E3b,COLORCYAN,LINETHICK2;
          FormulaData T8 = C1*E6b+C2*E5b+C3*E4b+C4*E3b;  T8.Name="T8";  T8.SetAttrs("Width2,ColorCyan");
//T5:=C1*E6a+C2*E5a+C3*E4a+C4*E3a,COLORRED,LINETHICK2;
          FormulaData T5 = C1*E6a+C2*E5a+C3*E4a+C4*E3a;  T5.Name="T5";  T5.SetAttrs("Width2,ColorRed");
//T3:=C1*E6+C2*E5+C3*E4+C4*E3,COLORGREEN,LINETHICK2;
          FormulaData T3 = C1*E6+C2*E5+C3*E4+C4*E3;  T3.Name="T3";  T3.SetAttrs("Width2,ColorGreen");
//SMA1:=T3;
          FormulaData SMA1 = T3.Clone();  SMA1.Name="SMA1";
//SMA2:=T5;
          FormulaData SMA2 = T5.Clone();  SMA2.Name="SMA2";
//SMA3:=T8;
          FormulaData SMA3 = T8.Clone();  SMA3.Name="SMA3";
//SMA4:=T13;
          FormulaData SMA4 = T13.Clone();  SMA4.Name="SMA4";
//P5:=IF(SMA1>SMA2 AND SMA2>SMA3 AND SMA3>SMA4,5,0),POINTDOT, COLORGREEN,LINETHICK2;
          FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);  P5.Name="P5";  P5.SetAttrs("Width2,PointDot,ColorGreen");
//Con4:=IF(SMA1>SMA2 AND SMA2>SMA4 AND SMA4>SMA3,4,0)+ IF(SMA1>SMA3 AND SMA3>SMA2 AND SMA2>SMA4,4,0)+ IF(SMA2>SMA1 AND SMA1>SMA3 AND SMA3>SMA4,4,0),POINTDOT, COLORGREEN,LINETHICK2;
          FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);  Con4A.Name="Con4A";
          // Each ordering of the four lines matches at most one IF, because the comparisons are
          // strict, so the sums below never add two scores on one bar.
          FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);  Con4B.Name="Con4B";
          FormulaData Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);  Con4C.Name="Con4C";
          // P4 stays in {0, 4}: at most one of Con4A, Con4B, Con4C can be true on a bar.
          FormulaData P4 = Con4A+Con4B+Con4C;  P4.Name="P4";  P4.SetAttrs("Width2,PointDot,ColorGreen");
//P3:=IF(SMA2>SMA1 AND SMA1>SMA4 AND SMA4>SMA3,3,0),POINTDOT, COLORGREEN,LINETHICK2;
          FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);  P3.Name="P3";  P3.SetAttrs("Width2,PointDot,ColorGreen");
//Con2:=IF(SMA1>SMA3 AND SMA3>SMA4 AND SMA4>SMA2,2,0)+ IF(SMA1>SMA4 AND SMA4>SMA2 AND SMA2>SMA3,2,0)+ IF(SMA2>SMA3 AND SMA3>SMA1 AND SMA1>SMA4,2,0)+ IF(SMA3>SMA1 AND SMA1>SMA2 AND SMA2>SMA4,2,0),POINTDOT, COLORGREEN,LINETHICK2;
          FormulaData Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);  Con2A.Name="Con2A";
          FormulaData Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);  Con2B.Name="Con2B";
          FormulaData Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);  Con2C.Name="Con2C";
          FormulaData Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);  Con2D.Name="Con2D";
          // Orderings worth 2 are those one or two swaps away from the middle; again only one term
          // can be non-zero.
          FormulaData P2 = Con2A+Con2B+Con2C+Con2D;  P2.Name="P2";  P2.SetAttrs("Width2,PointDot,ColorGreen");
//Con1:=IF(SMA1>SMA4 AND SMA4>SMA3 AND SMA3>SMA2,1,0)+ IF(SMA3>SMA2 AND SMA2>SMA1 AND SMA1>SMA4,1,0),POINTDOT, COLORGREEN,LINETHICK2;
          FormulaData Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);  Con1A.Name="Con1A";
          FormulaData Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);  Con1B.Name="Con1B";
          // Orderings worth 1 sit nearest the middle on the bullish side; orderings not listed
          // anywhere score 0.
          FormulaData P1 = Con1A+Con1B;  P1.Name="P1";  P1.SetAttrs("Width2,PointDot,ColorGreen");
//M5:=IF(SMA4>SMA3 AND SMA3>SMA2 AND SMA2>SMA1,-5,0),POINTDOT, COLORRED,LINETHICK2;
          FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0);  M5.Name="M5";  M5.SetAttrs("Width2,PointDot,ColorRed");
//ConM4:=IF(SMA3>SMA4 AND SMA4>SMA2 AND SMA2>SMA1,-4,0)+ IF(SMA4>SMA2 AND SMA2>SMA3 AND SMA3>SMA1,-4,0)+ IF(SMA4>SMA3 AND SMA3>SMA1 AND SMA1>SMA2,-4,0),POINTDOT, COLORRED,LINETHICK2;
          FormulaData ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);  ConM4A.Name="ConM4A";
          FormulaData ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);  ConM4B.Name="ConM4B";
          FormulaData ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0);  ConM4C.Name="ConM4C";
          // M4 mirrors P4: each pattern reverses the order of one P4 pattern, giving -4 in place
          // of 4.
          FormulaData M4 = ConM4A+ConM4B+ConM4C;  M4.Name="M4";  M4.SetAttrs("Width2,PointDot,ColorRed");
//M3:=IF(SMA3>SMA4 AND SMA4>SMA1 AND SMA1>SMA2,-3,0),POINTDOT, COLORRED,LINETHICK2;
          FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);  M3.Name="M3";  M3.SetAttrs("Width2,PointDot,ColorRed");
//ConM2:=IF(SMA2>SMA4 AND SMA4>SMA3 AND SMA3>SMA1,-2,0)+ IF(SMA3>SMA2 AND SMA2>SMA4 AND SMA4>SMA1,-2,0)+ IF(SMA4>SMA1 AND SMA1>SMA3 AND SMA3>SMA2,-2,0)+ IF(SMA4>SMA2 AND SMA2>SMA1 AND SMA1>SMA3,-2,0),POINTDOT, COLORRED,LINETHICK2;
          FormulaData ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);  ConM2A.Name="ConM2A";
          FormulaData ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0);  ConM2B.Name="ConM2B";
          FormulaData ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0);  ConM2C.Name="ConM2C";
          FormulaData ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0);  ConM2D.Name="ConM2D";
          // M2 mirrors P2, so the total stays symmetric around zero.
          FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;  M2.Name="M2";  M2.SetAttrs("Width2,PointDot,ColorRed");
//ConM1:=IF(SMA2>SMA3 AND SMA3>SMA4 AND SMA4>SMA1,-1,0)+ IF(SMA4>SMA1 AND SMA1>SMA2 AND SMA2>SMA3,-1,0),POINTDOT, COLORRED,LINETHICK2;
          FormulaData ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);  ConM1A.Name="ConM1A";
          FormulaData ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0);  ConM1B.Name="ConM1B";
          // Any tie between two lines fails every strict test, so that bar scores 0 and TD is 0.
          FormulaData M1 = ConM1A+ConM1B;  M1.Name="M1";  M1.SetAttrs("Width2,PointDot,ColorRed");
//TD:=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1,COLORBLACK;
          FormulaData TD = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;  TD.Name="TD";  TD.SetAttrs("ColorBlack");
//A1:=Aroon(N,"Up"); A2:=Aroon(N,"Down");
          FormulaData A1 = FML(DP,"Aroon(N)[Up]");  A1.Name="A1";
          FormulaData A2 = FML(DP,"Aroon(N)[Down]");  A2.Name="A2";
//a:=A1=100 AND A2=0;
          FormulaData a = (A1==100 & A2==0);  a.Name="a";
//b:=A1=0 AND A2=100;
          FormulaData b = (A1==0 & A2==100);  b.Name="b";
//Long:= BarsSince(a)<BarsSince(b) AND TD>0, COLORGREEN;
          FormulaData Long = (BARSSINCE(a)<BARSSINCE(b) & TD>0);  Long.Name="Long";  Long.SetAttrs("ColorGreen");
//Short:= BarsSince(a)>BarsSince(b) AND TD<0, COLORRED;
          FormulaData Short = (BARSSINCE(a)>BARSSINCE(b) & TD<0);  Short.Name="Short";  Short.SetAttrs("ColorRed");
//FILLRGN(Long>0,0,Long), Brush("#50008000");
          FormulaData HK_PS_Aroon_Reversal_w_Tilson_Short0 = FILLRGN(Long>0,0,Long);  HK_PS_Aroon_Reversal_w_Tilson_Short0.SetAttrs("Brush#50008000");
//FILLRGN(Short>0,0,Short), Brush("#50800000");
          FormulaData HK_PS_Aroon_Reversal_w_Tilson_Short1 = FILLRGN(Short>0,0,Short);  HK_PS_Aroon_Reversal_w_Tilson_Short1.SetAttrs("Brush#50800000");
//Event:= CROSS(Short,0.5);
          FormulaData Event = CROSS(Short,0.5);  Event.Name="Event";
          // Only the two fill regions and the short entry event are returned; the score lines and
          // Long/Short serve only as inputs.
          return new FormulaPackage(new FormulaData[] {HK_PS_Aroon_Reversal_w_Tilson_Short0,HK_PS_Aroon_Reversal_w_Tilson_Short1,Event},"");
            
        }

        /// <summary>
        /// LongName names the returned event so screens can select it.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
