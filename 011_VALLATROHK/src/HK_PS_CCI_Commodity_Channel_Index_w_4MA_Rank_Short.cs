/*
 * Flags bearish entries from the same four-average ranking and CCI extremes used by the long
 * variant. Run scores the strict order of the 5, 20, 60 and 120 default averages of the average
 * price, then marks Short where the score is negative and the CCI last went above 200 rather than
 * below -200. The returned Event is the bar where Short switches on, returned together with both
 * shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_CCI_Commodity_Channel_Index_w_4MA_Rank_Short : FormulaBase
    {

	/// <summary>
	/// Lookback lengths read by Run: N for the CCI formula and N1 to N4 for the four moving
	/// averages.
	/// </summary>
	public double N;
	public double N1;
	public double N2;
	public double N3;
	public double N4;
	public HK_PS_CCI_Commodity_Channel_Index_w_4MA_Rank_Short()
      {
		 		AddParam("N", "14" ,"3" ,"100","",FormulaParamType.VALUE);
		AddParam("N1", "5" ,"2" ,"200","",FormulaParamType.VALUE);
		AddParam("N2", "20" ,"4" ,"250","",FormulaParamType.VALUE);
		AddParam("N3", "60" ,"8" ,"300","",FormulaParamType.VALUE);
		AddParam("N4", "120" ,"16" ,"350","",FormulaParamType.VALUE);
	}
	

public override FormulaPackage Run(IDataProvider DP)
      {
	  this.DataProvider = DP;
	  
// Mean of open, high, low and close, so every average below is taken over this blended price.
var Price=(O+H+L+C)/4; Price.Name="Price";
var SMA1=FormulaBase.MA(Price,N1); SMA1.Name="SMA1";
var SMA2=FormulaBase.MA(Price,N2); SMA2.Name="SMA2";
var SMA3=FormulaBase.MA(Price,N3); SMA3.Name="SMA3";
var SMA4=FormulaBase.MA(Price,N4); SMA4.Name="SMA4";

// The positive scores run from 5 for SMA1>SMA2>SMA3>SMA4 down to 1. The orders are strict, so at
// most one condition holds on a bar.
var P5=FormulaBase.IF(SMA1>SMA2&SMA2>SMA3&SMA3>SMA4,5,0); P5.Name="P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

var Con4A= FormulaBase.IF(SMA1>SMA2&SMA2>SMA4&SMA4>SMA3,4,0); Con4A.Name="Con4A";
var Con4B=  FormulaBase.IF(SMA1>SMA3&SMA3>SMA2&SMA2>SMA4,4,0); Con4B.Name="Con4B";
var Con4C=  FormulaBase.IF(SMA2>SMA1&SMA1>SMA3&SMA3>SMA4,4,0); Con4C.Name="Con4C";
var P4=Con4A+Con4B+Con4C; P4.Name="P4";  P4.SetAttrs("Width2,PointDot,ColorGreen");
var P3=  FormulaBase.IF(SMA2>SMA1&SMA1>SMA4&SMA4>SMA3,3,0); P3.Name="P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");


var Con2A= FormulaBase.IF(SMA1>SMA3&SMA3>SMA4&SMA4>SMA2,2,0); Con2A.Name="Con2A";
var Con2B= FormulaBase.IF(SMA1>SMA4&SMA4>SMA2&SMA2>SMA3,2,0); Con2B.Name="Con2B";
var Con2C= FormulaBase.IF(SMA2>SMA3&SMA3>SMA1&SMA1>SMA4,2,0); Con2C.Name="Con2C";
var Con2D=  FormulaBase.IF(SMA3>SMA1&SMA1>SMA2&SMA2>SMA4,2,0); Con2D.Name="Con2D";
var P2=Con2A+Con2B+Con2C+Con2D; P2.Name="P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

var Con1A= FormulaBase.IF(SMA1>SMA4&SMA4>SMA3&SMA3>SMA2,1,0); Con1A.Name="Con1A";
var Con1B= FormulaBase.IF(SMA3>SMA2&SMA2>SMA1&SMA1>SMA4,1,0); Con1B.Name="Con1B";
var P1=Con1A+Con1B; P1.Name="P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");


// The negative scores mirror the positive ones. For example, the fully reversed order
// SMA4>SMA3>SMA2>SMA1 scores -5.
var M5=  FormulaBase.IF(SMA4>SMA3&SMA3>SMA2&SMA2>SMA1,-5,0); M5.Name="M5"; M5.SetAttrs("Width2,PointDot,ColorRed");

var ConM4A=FormulaBase.IF(SMA3>SMA4&SMA4>SMA2&SMA2>SMA1,-4,0); ConM4A.Name="ConM4A";
var ConM4B= FormulaBase.IF(SMA4>SMA2&SMA2>SMA3&SMA3>SMA1,-4,0); ConM4B.Name="ConM4B";
var ConM4C=  FormulaBase.IF(SMA4>SMA3&SMA3>SMA1&SMA1>SMA2,-4,0); ConM4C.Name="ConM4C";
var M4=ConM4A+ConM4B+ConM4C; M4.Name="M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

var M3=  FormulaBase.IF(SMA3>SMA4&SMA4>SMA1&SMA1>SMA2,-3,0); M3.Name="M3";  M3.SetAttrs("Width2,PointDot,ColorRed");

var ConM2A= FormulaBase.IF(SMA2>SMA4&SMA4>SMA3&SMA3>SMA1,-2,0); ConM2A.Name="ConM2A";
var ConM2B=  FormulaBase.IF(SMA3>SMA2&SMA2>SMA4&SMA4>SMA1,-2,0); ConM2B.Name="ConM2B";
var ConM2C=  FormulaBase.IF(SMA4>SMA1&SMA1>SMA3&SMA3>SMA2,-2,0); ConM2C.Name="ConM2C";
var ConM2D= FormulaBase.IF(SMA4>SMA2&SMA2>SMA1&SMA1>SMA3,-2,0); ConM2D.Name="ConM2D";
var M2=ConM2A+ConM2B+ConM2C+ConM2D; M2.Name="M2";  M2.SetAttrs("Width2,PointDot,ColorRed");

var ConM1A= FormulaBase.IF(SMA2>SMA3&SMA3>SMA4&SMA4>SMA1,-1,0); ConM1A.Name="ConM1A";
var ConM1B= FormulaBase.IF(SMA4>SMA1&SMA1>SMA2&SMA2>SMA3,-1,0); ConM1B.Name="ConM1B";
var M1=ConM1A+ConM1B; M1.Name="M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

// Total is the single matching score. It is 0 on ties and on the two orders that no term lists,
// SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2.
var Total=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name="Total"; Total.SetAttrs("ColorBlack");

var A1=FML(DP,"CCI(N)[CCI]"); A1.Name="A1";
var a=A1<-200; a.Name="a";
var b=A1> 200; b.Name="b";
var Long=FormulaBase.BARSSINCE(a)<FormulaBase.BARSSINCE(b)&Total>0; Long.Name="Long"; Long.SetAttrs("ColorGreen");
// Short holds while the CCI's last reading above 200 is more recent than its last reading below
// -200 and the rank score is negative.
var Short=FormulaBase.BARSSINCE(a)>FormulaBase.BARSSINCE(b)&Total<0; Short.Name="Short"; Short.SetAttrs("ColorRed");
var OverBought=FILLRGN(Long>0,0,Long); OverBought.SetAttrs("Brush#50008000");
var OverSold=FILLRGN(Short>0,0,Short); OverSold.SetAttrs("Brush#50800000");
// Short is 0 or 1, so crossing 0.5 fires only on the bar where Short goes from 0 to 1.
var Event=FormulaBase.CROSS(Short,0.5); Event.Name="Event";

		return new FormulaPackage( new FormulaData[] { OverBought,OverSold,Event}, "" );
   	}
	
	public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
