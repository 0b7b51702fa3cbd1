/*
 * Draws a fast and a slow moving average of each bar's open-close midpoint, plus a lagged copy of
 * the fast one, with shaded regions that show how the three lines sit relative to each other. It
 * also draws eight bands around a slower base average, spaced by multiples of a smoothed
 * true-range measure. Run stores the data provider before building any series, since every series
 * below reads from it, and then returns the series as one package in the listed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
[UserCategory("HK")]
  
 public class HK_8OC_vs_40OC_w_ATR_Bands : FormulaBase
	{
   public double LB;//			  1		0	100
   public double N1;//			  8		0	200
   public double N2;//			 40		0	400
   public double N3;//			120		0	500
		public HK_8OC_vs_40OC_w_ATR_Bands()
		{   
	// The parameter names match the public fields above, which Run reads as LB, N1, N2 and N3.
	AddParam("LB" ,"1","0","100","",FormulaParamType.Integer);  
	AddParam("N1" ,"8","0","200","",FormulaParamType.Integer);  
	AddParam("N2" ,"40","0","400","",FormulaParamType.Integer);  
	AddParam("N3" ,"120","0","500","",FormulaParamType.Integer);  
 
  }

	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		DataProvider = DP;
var OC1=MA((O+C)/2,N1);
OC1.Name="OC1";
OC1.SetAttrs("Width2,ColorTeal");
var OC1R=REF(OC1,LB);
OC1R.Name="OC1R";
OC1R.SetAttrs("Width2,ColorRed");
var OC2=MA((O+C)/2,N2);
OC2.Name="OC2";
OC2.SetAttrs("Width2,ColorDarkBlue");
// uu1 applies only on bars where the fast average is above the slow one, and shades from OC2 up to
// the lower of OC1 and its lagged copy; dd1 is the mirror case.
var uu1=FILLRGN(OC1>OC2,MIN(OC1,OC1R),OC2);
uu1.SetAttrs("ExtendLR,Brush#5000FFFF");
var dd1=FILLRGN(OC1<OC2,MAX(OC1R,OC1),OC2);
dd1.SetAttrs("ExtendLR,Brush#504169E1");
var OCdata=FILLRGN(OC1>OC1R,OC1,OC1R);
OCdata.SetAttrs("ExtendLR,Brush#FF0000FF");
var OCdata2=FILLRGN(OC1<OC1R,OC1,OC1R);
OCdata2.SetAttrs("ExtendLR,Brush#FFFF0000");
var Dat2=MA((O+C)/2,N3);
Dat2.Name="Base";
Dat2.SetAttrs("Width2,ColorBlack");
// With ATR(10) = 2, A is 2.6, and TR is the 60-bar average of A, so a steady true range gives TR =
// 2.6.
var A=1.3*ATR(10);
A.Name="A";
var TR=MA(A,60);
TR.Name="TR";
// Bands sit symmetrically at 1.618, 2.618, 4.25 and 6.85 times TR from the base. For Dat2 = 100
// and TR = 2.6 that gives UB1 104.21, UB2 106.81, UB3 111.05 and UB4 117.81, and LB4 82.19 on the
// lower side.
var VC4=Dat2+6.85*TR;
VC4.Name="UB4";
VC4.SetAttrs("colorViolet");
SETTEXTVISIBLE(false);
var VC3=Dat2+4.25*TR;
VC3.Name="UB3";
VC3.SetAttrs("ColorOrange");
SETTEXTVISIBLE(false);
var VC2=Dat2+2.618*TR;
VC2.Name="UB2";
VC2.SetAttrs("ColorViolet");
SETTEXTVISIBLE(false);
var VC1=Dat2+1.618*TR;
VC1.Name="UB1";
VC1.SetAttrs("ColorOrange");
SETTEXTVISIBLE(false);
var Cen=Dat2.Clone();
Cen.Name="Cen";
Cen.SetAttrs("Width2,ColorBlack");
SETTEXTVISIBLE(false);
var LB1=Dat2-1.618*TR;
LB1.Name="LB1";
LB1.SetAttrs("ColorOrange");
SETTEXTVISIBLE(false);
var LB2=Dat2-2.618*TR;
LB2.Name="LB2";
LB2.SetAttrs("ColorViolet");
SETTEXTVISIBLE(false);
var LB3=Dat2-4.25*TR;
LB3.Name="LB3";
LB3.SetAttrs("ColorOrange");
SETTEXTVISIBLE(false);
var LB4=Dat2-6.85*TR;
LB4.Name="LB4";
LB4.SetAttrs("ColorViolet");
SETTEXTVISIBLE(false);
// Eight fills shade the strips between neighbouring levels, from Cen to UB1 out to UB3 to UB4 and
// the same downward, with the same brush at equal distance on each side.
var cu1=FILLRGN(Cen,Cen,VC1);
cu1.Name="PlotUp1";
cu1.SetAttrs("ExtendLR,Brush#3098FB98");
var cu2=FILLRGN(VC1,VC1,VC2);
cu2.Name="PlotUp2";
cu2.SetAttrs("ExtendLR,Brush#30FA8072");
var cu3=FILLRGN(VC2,VC2,VC3);
cu3.Name="PlotUp3";
cu3.SetAttrs("ExtendLR,Brush#30EEE8AA");
var cu4=FILLRGN(VC3,VC3,VC4);
cu4.Name="PlotUp4";
cu4.SetAttrs("ExtendLR,Brush#3087CEFA");
var cd1=FILLRGN(Cen,Cen,LB1);
cd1.Name="PlotDn1";
cd1.SetAttrs("ExtendLR,Brush#3098FB98");
var cd2=FILLRGN(LB1,LB1,LB2);
cd2.Name="PlotDn2";
cd2.SetAttrs("ExtendLR,Brush#30FA8072");
var cd3=FILLRGN(LB2,LB2,LB3);
cd3.Name="PlotDn3";
cd3.SetAttrs("ExtendLR,Brush#30EEE8AA");
var cd4=FILLRGN(LB3,LB3,LB4);
cd4.Name="PlotDn4";
cd4.SetAttrs("ExtendLR,Brush#3087CEFA");

// A, TR and Dat2 are not listed, so only the lines built from them are drawn; Cen, a clone of
// Dat2, is listed in place of Dat2.
var output = new []{OC1,OC1R,OC2,uu1,dd1,OCdata,OCdata2,VC4,VC3,VC2,VC1,Cen,LB1,LB2,LB3,LB4,cu1,cu2,cu3,cu4,cd1,cd2,cd3,cd4};

return new FormulaPackage(output, "");
	}	
    
    public override string LongName { get {return "MA's" ; } }  
    public override string Description { 
      get {
        return "";
      } 
    }
	}
}
