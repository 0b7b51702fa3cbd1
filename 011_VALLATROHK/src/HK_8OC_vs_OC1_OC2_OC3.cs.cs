/*
 * Plots an N1-bar moving average of each bar's open-close midpoint together with three copies of
 * it shifted back by LB1, LB2 and LB3 bars. It shades the gap between each neighbouring pair in
 * one of two brushes, chosen by which of the pair is higher. With the defaults 1, 2 and 3, the
 * three shaded bands show the average's direction over each of its last three bar-to-bar steps.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_8OC_vs_OC1_OC2_OC3 : FormulaBase
	{

		#region EDGE_GENERATED_CODE
		public double LB1;
		public double LB2;
		public double LB3;
		public double N1;
		public HK_8OC_vs_OC1_OC2_OC3()
		{   
			AddParam("LB1", "1" , "0", "100", "", FormulaParamType.Integer);
			AddParam("LB2", "2" , "0", "101", "", FormulaParamType.Integer);
			AddParam("LB3", "3" , "0", "102", "", FormulaParamType.Integer);
			AddParam("N1", "8" , "0", "200", "", FormulaParamType.Integer);
			
			
		}
		#endregion

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;


var OC1=MA((O+C)/2,N1);
OC1.Name="OC1";
OC1.SetAttrs("Width2,ColorTeal");

var OC1R=REF(OC1,LB1);
OC1R.Name="OC1R";
OC1R.SetAttrs("Width2,ColorBlue");


var OC1R2=REF(OC1,LB2);
OC1R2.Name="OC1R2";
OC1R2.SetAttrs("Width2,ColorGreen");


var OC1R3=REF(OC1,LB3);
OC1R3.Name="OC1R3";
OC1R3.SetAttrs("Width2,ColorDarkRed");

// Each pair gets two fills with opposite strict conditions, so bars where the two series are equal
// get neither.
var uu1=FILLRGN(OC1>OC1R,OC1,OC1R);
uu1.SetAttrs("Brush#5000FFFF");

var dd1=FILLRGN(OC1<OC1R,OC1,OC1R);
dd1.SetAttrs("Brush#50DDA0DD");


var uu2=FILLRGN(OC1R>OC1R2,OC1R,OC1R2);
uu2.SetAttrs("Brush#501E90FF");


var dd2=FILLRGN(OC1R<OC1R2,OC1R,OC1R2);
dd2.SetAttrs("Brush#50FF1493");


var uu3=FILLRGN(OC1R2>OC1R3,OC1R2,OC1R3);
uu3.SetAttrs("Brush#500000FF");

var dd3=FILLRGN(OC1R2<OC1R3,OC1R2,OC1R3);
dd3.SetAttrs("Brush#509400D3");

var output = new []{OC1,OC1R,OC1R2,OC1R3,uu1,dd1,uu2,dd2,uu3,dd3};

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
