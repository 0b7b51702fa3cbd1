/*
 * Scores the stacking order of four moving averages of each bar's mean price, then grades how far
 * the close has moved past volatility-based stop levels. Run builds everything as whole series.
 * The four averages feed ten score series that sum into Total. Total picks the long or short side
 * of six stop levels, which are built from a 20-bar range average and its deviation. The close is
 * then tested against those levels and against short averages of open and close, and only the six
 * grades and the bands drawn from them are returned.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC_V4 : FormulaBase
   {
   /// <summary>
   /// Periods read by Run: N1 to N4 for the four averages, N5 for the open and close averages; they
   /// share names with the parameters registered in the constructor.
   /// </summary>
   public double N1, N2, N3, N4, N5;
   public HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC_V4()
      {
      AddParam("N1", "18", "5", "100", "", FormulaParamType.Normal);
		AddParam("N2", "50", "20", "200", "", FormulaParamType.Normal);
		AddParam("N3", "100", "60", "300", "", FormulaParamType.Normal);
		AddParam("N4", "200", "120", "400", "", FormulaParamType.Normal);
      AddParam("N5", "8", "2", "100", "", FormulaParamType.Normal);
      }
   public override FormulaPackage Run(IDataProvider DP)
      {
         // Assigned before any price series is read, as O, H, L and C below are taken through the
         // provider.
         DataProvider = DP;
         // Mean of open, high, low and close per bar; for example 10, 12, 9 and 11 give 10.5.
         FormulaData Price = (O + H + L + C) / 4;
         Price.Name = "Price";
         
         
         
         FormulaData SMA1 = MA(Price, N1); SMA1.Name = "SMA1";
		FormulaData SMA2 = MA(Price, N2); SMA2.Name = "SMA2";
		FormulaData SMA3 = MA(Price, N3); SMA3.Name = "SMA3";
		FormulaData SMA4 = MA(Price, N4); SMA4.Name = "SMA4";
		
        const String LongTrendAttr = "Width2,PointDot,ColorGreen";
        const String LongCounterTrendAttr = "Width2,PointDot,ColorRed";
		// PLUS SCORES
		FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0); P5.Name = "P5"; P5.SetAttrs(LongTrendAttr);
		
	
		// Each condition is one strict ordering of the four averages, so at most one condition
		// here or among the minus scores holds on a bar, and a grouped sum such as P4 is only ever
		// 0 or its own value.
		FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0); Con4A.Name = "Con4A";
		FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0); Con4B.Name = "Con4B";
		FormulaData Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0); Con4C.Name = "Con4C";
		FormulaData P4 = Con4A+Con4B+Con4C; P4.Name = "P4"; P4.SetAttrs(LongTrendAttr);
	
		FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0); P3.Name = "P3"; P3.SetAttrs(LongTrendAttr);
	
		FormulaData Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0); Con2A.Name = "Con2A";
		FormulaData Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0); Con2B.Name = "Con2B";
		FormulaData Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0); Con2C.Name = "Con2C";
		FormulaData Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0); Con2D.Name = "Con2D";
		FormulaData P2 = Con2A+Con2B+Con2C+Con2D; P2.Name = "P2"; P2.SetAttrs(LongTrendAttr);
	
		FormulaData Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0); Con1A.Name = "Con1A";
		FormulaData Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0); Con1B.Name = "Con1B";
		FormulaData P1 = Con1A+Con1B; P1.Name = "P1"; P1.SetAttrs(LongTrendAttr);
		
		// MINUS SCORES
		FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0); M5.Name = "M5"; M5.SetAttrs(LongCounterTrendAttr);
		
	
		FormulaData ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0); ConM4A.Name = "ConM4A";
		FormulaData ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0); ConM4B.Name = "ConM4B";
		FormulaData ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0); ConM4C.Name = "ConM4C";
		FormulaData M4 = ConM4A+ConM4B+ConM4C; M4.Name = "M4"; M4.SetAttrs(LongCounterTrendAttr);
	
		FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0); M3.Name = "M3"; M3.SetAttrs(LongCounterTrendAttr);
	
		FormulaData ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0); ConM2A.Name = "ConM2A";
		FormulaData ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0); ConM2B.Name = "ConM2B";
		FormulaData ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0); ConM2C.Name = "ConM2C";
		FormulaData ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0); ConM2D.Name = "ConM2D";
		FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D; M2.Name = "M2"; M2.SetAttrs(LongCounterTrendAttr);
	
		FormulaData ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0); ConM1A.Name = "ConM1A";
		FormulaData ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0); ConM1B.Name = "ConM1B";
		FormulaData M1 = ConM1A+ConM1B; M1.Name = "M1"; M1.SetAttrs(LongCounterTrendAttr);
	
// Twenty-two of the 24 possible orders are scored, from 5 for the averages stacked shortest period
// on top (1>2>3>4) to -5 for the reverse. The orders 2>4>1>3 and 3>1>4>2, and any bar with two
// averages equal, give 0, so Total stays within -5 to 5.
FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name = "Total"; Total.SetAttrs("ColorStick,ColorBlack");
// Twenty-bar average of the span from the lowest low to the highest high over the current and
// previous bar; SD is the standard deviation of that same span.
FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20); AVTR.Name = "AVTR";
FormulaData SD = STD(HHV(H,2)-LLV(L,2),20); SD.Name = "SD";
// With Total positive, each level is the 20-bar highest of the high less AVTR, shifted by a
// multiple of SD; otherwise, including Total of zero, it is the 20-bar lowest of the low plus
// AVTR. Because SD is not negative, Val1 is the hardest level for the close to clear and Val6 the
// easiest on either side.
FormulaData Val6 = IF(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20)); Val6.Name =  "Val6"; Val6.SetAttrs("crossdot");
FormulaData Val5 = IF(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20)); Val5.Name =  "Val5"; Val5.SetAttrs("crossdot");
FormulaData Val4 = IF(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20)); Val4.Name =  "Val4"; Val4.SetAttrs("crossdot");
FormulaData Val3 = IF(Total>0,HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20)); Val3.Name =  "Val3"; Val3.SetAttrs("crossdot");
FormulaData Val2 = IF(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20)); Val2.Name =  "Val2"; Val2.SetAttrs("crossdot");
FormulaData Val1 = IF(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20)); Val1.Name =  "Val1"; Val1.SetAttrs("crossdot");

// N5-bar averages of open and close; a long grade needs the close above the higher of the two, a
// short grade needs it below the lower.
FormulaData M8O = MA(OPEN, N5); M8O.Name = "M8O"; M8O.SetAttrs("ColorRed");
FormulaData M8C = MA(CLOSE, N5); M8C.Name = "M8C"; M8C.SetAttrs("ColorGreen");

// Total above 4 or below -4 can only mean exactly 5 or -5, so grading needs the full stack. With
// Total 5 and the close above both N5 averages and above Val3 but not Val2, PS3 to PS6 are 4, 3, 2
// and 1 while PS1 and PS2 are 0, since clearing a harder level means clearing every easier one.
FormulaData PS1 = IF(Total > 4 & C>Val1 & C>MAX(M8O,M8C),6,IF(Total < -4 & C<Val1 & C<MIN(M8O,M8C),-6,0)); PS1.Name =  "PS1";
   FormulaData PS2 = IF(Total > 4 & C>Val2 & C>MAX(M8O,M8C),5,IF(Total < -4 & C<Val2 & C<MIN(M8O,M8C),-5,0)); PS2.Name =  "PS2";
   FormulaData PS3 = IF(Total > 4 & C>Val3 & C>MAX(M8O,M8C),4,IF(Total < -4 & C<Val3 & C<MIN(M8O,M8C),-4,0)); PS3.Name =  "PS3";
   FormulaData PS4 = IF(Total > 4 & C>Val4 & C>MAX(M8O,M8C),3,IF(Total < -4 & C<Val4 & C<MIN(M8O,M8C),-3,0)); PS4.Name =  "PS4";
   FormulaData PS5 = IF(Total > 4 & C>Val5 & C>MAX(M8O,M8C),2,IF(Total < -4 & C<Val5 & C<MIN(M8O,M8C),-2,0));  PS5.Name =  "PS5";
   FormulaData PS6 = IF(Total > 4 & C>Val6 & C>MAX(M8O,M8C),1,IF(Total < -4 & C<Val6 & C<MIN(M8O,M8C),-1,0)); PS6.Name =  "PS6";
// Each band spans one unit between its two constant levels and is filled where its grade is
// positive, so the filled stack reaches from 0 up to the highest grade earned; in the example
// above it spans 0 to 4.
FormulaData S1 = FILLRGN(PS1>0,6,5); S1.SetAttrs("ExtendLR,Brush#2500FFFF");
FormulaData S2 = FILLRGN(PS2>0,5,4); S2.SetAttrs("ExtendLR,Brush#40C0C0C0");
FormulaData S3 = FILLRGN(PS3>0,4,3); S3.SetAttrs("ExtendLR,Brush#30FFFF00");
FormulaData S4 = FILLRGN(PS4>0,3,2); S4.SetAttrs("ExtendLR,Brush#60ADFF2F");
FormulaData S5 = FILLRGN(PS5>0,2,1); S5.SetAttrs("ExtendLR,Brush#25FF0000");
FormulaData S6 = FILLRGN(PS6>0,1,0); S6.SetAttrs("ExtendLR,Brush#50FF0000");
// Mirror bands below zero, filled where the grade is negative.
FormulaData R1 = FILLRGN(PS1<0,-6,-5); R1.SetAttrs("ExtendLR,Brush#4500FFFF");
FormulaData R2 = FILLRGN(PS2<0,-5,-4); R2.SetAttrs("ExtendLR,Brush#60C0C0C0");
FormulaData R3 = FILLRGN(PS3<0,-4,-3); R3.SetAttrs("ExtendLR,Brush#50FFFF00");
FormulaData R4 = FILLRGN(PS4<0,-3,-2); R4.SetAttrs("ExtendLR,Brush#99ADFF2F");
FormulaData R5 = FILLRGN(PS5<0,-2,-1); R5.SetAttrs("ExtendLR,Brush#45FF0000");
FormulaData R6 = FILLRGN(PS6<0,-1,0); R6.SetAttrs("ExtendLR,Brush#70FF0000");

      // Only the grades and bands go into the package; the averages, scores, Total and stop levels
      // serve only to derive them.
      return new FormulaPackage(new FormulaData[] {PS1,PS2,PS3,PS4,PS5,PS6
      ,S1,S2,S3,S4,S5,S6,R1,R2,R3,R4,R5,R6},"");
      }
      
/// <summary>
/// Name shown for the formula; the description below is empty.
/// </summary>
public override string LongName
      {
      get { return "System"; }
      }
public override string Description
      {
      get { return ""; }
      }
    }
}
