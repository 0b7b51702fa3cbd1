/*
 * Scores, bar by bar, how four smoothed lines of the average price are ordered, and returns one
 * series, Event, taken from the score of one group of orderings. The bar average feeds four chains
 * of six repeated EMAs with periods 3, 5, 8 and 13, and fixed weights fold each chain into one
 * line. Comparing the four lines gives signed scores from 5 down to -5, and only the P2 crossing
 * is returned.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK {[UserCategory("HK")]
public class HK_Tilson_4_MA_Rank_P_2:FormulaBase
{
 public HK_Tilson_4_MA_Rank_P_2():base(){}
 public override FormulaPackage Run(IDataProvider DP){
  DataProvider=DP;
  // Averages the four prices of a bar; for example O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
  var A1=(O+H+L+C)/(FormulaData)(4);A1.Name="A1";
  // Each EMA smooths the one before it, so e6 has passed through six EMAs of period 3; the 5, 8
  // and 13 chains repeat this.
  var e1=EMA(A1,3);e1.Name="e1";var e2=EMA(e1,3);e2.Name="e2";var e3=EMA(e2,3);e3.Name="e3";
  var e4=EMA(e3,3);e4.Name="e4";var e5=EMA(e4,3);e5.Name="e5";var e6=EMA(e5,3);e6.Name="e6";
  var e1a=EMA(A1,5);e1a.Name="e1a";var e2a=EMA(e1a,5);e2a.Name="e2a";var e3a=EMA(e2a,5);e3a.Name="e3a";
  var e4a=EMA(e3a,5);e4a.Name="e4a";var e5a=EMA(e4a,5);e5a.Name="e5a";var e6a=EMA(e5a,5);e6a.Name="e6a";
  var e1b=EMA(A1,8);e1b.Name="e1b";var e2b=EMA(e1b,8);e2b.Name="e2b";var e3b=EMA(e2b,8);e3b.Name="e3b";
  var e4b=EMA(e3b,8);e4b.Name="e4b";var e5b=EMA(e4b,8);e5b.Name="e5b";var e6b=EMA(e5b,8);e6b.Name="e6b";
  var e1c=EMA(A1,13);e1c.Name="e1c";var e2c=EMA(e1c,13);e2c.Name="e2c";var e3c=EMA(e2c,13);e3c.Name="e3c";
  var e4c=EMA(e3c,13);e4c.Name="e4c";var e5c=EMA(e4c,13);e5c.Name="e5c";var e6c=EMA(e5c,13);e6c.Name="e6c";
  // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032 =
  // 1), so a constant price comes through each combined line unchanged.
  var c1=(FormulaData)(-0.236029032);c1.Name="c1";
  var c2=(FormulaData)(1.853859096);c2.Name="c2";
  var c3=(FormulaData)(-4.853631096);c3.Name="c3";
  var c4=(FormulaData)(4.235801032);c4.Name="c4";
  var T13=c1*e6c+c2*e5c+c3*e4c+c4*e3c;T13.Name="T13";T13.SetAttrs("Width2,ColorBlue");
  var T8=c1*e6b+c2*e5b+c3*e4b+c4*e3b;T8.Name="T8";T8.SetAttrs("Width2,ColorCyan");
  var T5=c1*e6a+c2*e5a+c3*e4a+c4*e3a;T5.Name="T5";T5.SetAttrs("Width2,ColorRed");
  var T3=c1*e6+c2*e5+c3*e4+c4*e3;T3.Name="T3";T3.SetAttrs("Width2,ColorGreen");
  // SMA1 to SMA4 carry the period 3, 5, 8 and 13 lines, in that order, into the rank tests.
  var SMA1=T3.Clone();SMA1.Name="SMA1";
  var SMA2=T5.Clone();SMA2.Name="SMA2";
  var SMA3=T8.Clone();SMA3.Name="SMA3";
  var SMA4=T13.Clone();SMA4.Name="SMA4";
  // Every test uses strict greater-than, so a bar where any two lines are equal matches no
  // ordering and scores 0 in every P and M series.
  var P5=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
  var Con4A=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);Con4A.Name="Con4A";
  var Con4B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);Con4B.Name="Con4B";
  var Con4C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);Con4C.Name="Con4C";
  // The three orderings are distinct strict orders, so at most one holds on a bar and P4 is either
  // 4 or 0, never a sum of several.
  var P4=Con4A+Con4B+Con4C;P4.Name="P4";P4.SetAttrs("Width2,PointDot,ColorGreen");
  var P3=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
  var Con2A=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);Con2A.Name="Con2A";
  var Con2B=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);Con2B.Name="Con2B";
  var Con2C=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);Con2C.Name="Con2C";
  var Con2D=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);Con2D.Name="Con2D";
  var P2=Con2A+Con2B+Con2C+Con2D;P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
  var Con1A=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);Con1A.Name="Con1A";
  var Con1B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);Con1B.Name="Con1B";
  var P1=Con1A+Con1B;P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
  var M5=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0);M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");
  var ConM4A=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);ConM4A.Name="ConM4A";
  var ConM4B=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);ConM4B.Name="ConM4B";
  var ConM4C=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0);ConM4C.Name="ConM4C";
  var M4=ConM4A+ConM4B+ConM4C;M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");
  var M3=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");
  var ConM2A=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);ConM2A.Name="ConM2A";
  var ConM2B=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0);ConM2B.Name="ConM2B";
  var ConM2C=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0);ConM2C.Name="ConM2C";
  var ConM2D=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0);ConM2D.Name="ConM2D";
  var M2=ConM2A+ConM2B+ConM2C+ConM2D;M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");
  var ConM1A=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);ConM1A.Name="ConM1A";
  var ConM1B=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0);ConM1B.Name="ConM1B";
  var M1=ConM1A+ConM1B;M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");
  // P2 takes only 0 or 2, so 1.5 lies between them and a crossing can occur only on a bar where P2
  // changes between those two values.
  var Event=CROSS(P2,1.5);Event.Name="Event";
  return new FormulaPackage(new FormulaData[]{Event},"");
 }
 public override string LongName{get{return "Event";}}
 public override string Description{get{return "";}}
}
}
