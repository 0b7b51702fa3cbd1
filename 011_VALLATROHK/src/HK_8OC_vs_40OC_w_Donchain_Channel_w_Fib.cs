/*
 * Draws the same fast, lagged and slow open-close midpoint averages with their shaded regions,
 * then overlays a price channel built from the previous PER bars' highs and lows. Three horizontal
 * zones are shaded inside that channel. Run stores the data provider before building any series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_8OC_vs_40OC_w_Donchain_Channel_w_Fib : FormulaBase
	{
		#region EDGE_GENERATED_CODE
		public double LB;
		public double N1;
		public double N2;
		public double PER;
		public HK_8OC_vs_40OC_w_Donchain_Channel_w_Fib()
		{   
			AddParam("LB", "1" , "0", "100", "", FormulaParamType.Integer);
			AddParam("N1", "8" , "0", "200", "", FormulaParamType.Integer);
			AddParam("N2", "40" , "0", "400", "", FormulaParamType.Integer);
			AddParam("per", "21" , "0", "100", "", FormulaParamType.Integer);
			
			
		}
		#endregion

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
var uu1=FILLRGN(OC1>OC2,MIN(OC1,OC1R),OC2);
uu1.SetAttrs("Brush#3000FFFF");

var dd1=FILLRGN(OC1<OC2,MAX(OC1R,OC1),OC2);
dd1.SetAttrs("Brush#304169E1");

var OCdata=FILLRGN(OC1>OC1R,OC1,OC1R);
OCdata.SetAttrs("Brush#800000FF");

var OCdata2=FILLRGN(OC1<OC1R,OC1,OC1R);
OCdata2.SetAttrs("Brush#80FF0000");

// Both channel edges read from REF(...,1), so the current bar's own high or low never widens the
// channel.
var HH=HHV(REF(HIGH,1),PER);
HH.Name="hl";
HH.SetAttrs("Width2,ColorBlue");

var LL=LLV(REF(LOW,1),PER);
LL.Name="ll";
LL.SetAttrs("Width2,ColorBlue");

var DIST=HH-LL;
DIST.Name="dist";

// Levels are measured down from HH as fractions of the channel width. With HH 110 and LL 90, DIST
// is 20, and hf, cfh, cfl and lf come to 105.28, 102.36, 97.64 and 94.72.
var hf=HH-DIST*0.236;
hf.Name="hf";

var cfh=HH-DIST*0.382;
cfh.Name="cfh";

var cfl=HH-DIST*0.618;
cfl.Name="cfl";

var lf=HH-DIST*0.764;
lf.Name="lf";

// A constant condition of 1 fills on every bar, giving a top strip, a middle strip and a bottom
// strip.
var cu=FILLRGN(1,HH,hf);
cu.SetAttrs("ExtendLR,Brush#20FFA500");

var cu2=FILLRGN(1,cfh,cfl);
cu2.SetAttrs("ExtendLR,Brush#60B0C4DE");

var cu3=FILLRGN(1,LL,lf);	
cu3.SetAttrs("ExtendLR,Brush#20FFA500");

var output = new []{OC1,OC1R,OC2,uu1,dd1,OCdata,OCdata2,HH,LL,cu,cu2,cu3};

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
