/*
 * Emits a single event series marking bars where the N1-bar average of the open-close midpoint
 * crosses above its own value from LB bars earlier. With LB = 1, that is the bar where the average
 * goes from not rising to rising.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
 [UserCategory("HK")]
	public class HK_8OC_vs_Ref_Long_Entry : FormulaBase
	{
		#region EDGE_GENERATED_CODE
		 public double LB;
		 public double N1;
		public HK_8OC_vs_Ref_Long_Entry()
		{   
			AddParam("LB", "1" , "0", "100", "", FormulaParamType.Integer);
			AddParam("N1", "8" , "0", "100", "", FormulaParamType.Integer);
			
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

var Event =CROSSABOVE(OC1, OC1R );
Event.Name="Event";
Event.SetAttrs("Width2,ColorGreen");

// Only Event is returned; the two averages are intermediate values used to build it.
var output = new []{Event};

return new FormulaPackage(output, "");
	}	
    
    public override string LongName { get {return "Event" ; } }  
    public override string Description { 
      get {
        return "";
      } 
    }
	}
}
