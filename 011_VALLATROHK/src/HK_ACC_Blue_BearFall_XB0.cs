/*
 * Builds the same oscillator and the same four sign-and-direction flags as the plain BearFall
 * event. It fires only when the step into the negative-and-falling state comes directly after a
 * bar flagged as bullish.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
[UserCategory("HK")]
	public class HK_ACC_Blue_BearFall_XB0 : FormulaBase
	{

		#region EDGE_GENERATED_CODE
		public double N;
		public HK_ACC_Blue_BearFall_XB0()
		{   
			AddParam("N", "5" , "2", "100", "", FormulaParamType.Integer);
			
		}
		#endregion

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

var Ost=MA((H+L)/2,10) - MA((H+L)/2,70)-MA(MA((H+L)/2,10) - MA((H+L)/2,70),10);
Ost.Name="Ost";
var Con1=Ost>=0;
Con1.Name="Con1" ;
var Con2=Ost<0;
Con2.Name="Con2" ;
var Con3=Ost>REF(Ost,1);
Con3.Name="Con3";
var Con4=Ost<REF(Ost,1);
Con4.Name="Con4";

var BullRise=IF(Con1 & Con3,1,0);
BullRise.Name="BullRise" ;
BullRise.SetAttrs("Width2,ColorLime");

var BullFall=IF(Con1 & Con4,1,0);
BullFall.Name="BullFall" ;
BullFall.SetAttrs("Width2,ColorGreen");

var BearFall=IF(Con2 & Con4,1,0);
BearFall.Name="BearFall" ; 
BearFall.SetAttrs("Width2,ColorRed");

var BearRise=IF(Con2 & Con3,1,0);
BearRise.Name="BearRise" ; 
BearRise.SetAttrs("Width2,ColorDarkRed");

var OSTAvg=MA(Ost,N);
OSTAvg.Name="OSTAvg";  
OSTAvg.SetAttrs("width2,ColorBlue"); 

var UZ=MA(Ost,34)+1.3185*STD(Ost,34);
UZ.Name="UZ";  
UZ.SetAttrs("width2,colorViolet"); 

var LZ=MA(Ost,34)-1.3185*STD(Ost,34);
LZ.Name="LZ";  
LZ.SetAttrs("width2,colorViolet"); 


// The previous bar must have BullFall or BullRise set, meaning its Ost was at or above zero and
// differed from the bar before. For Ost values 0.1, 0.2 and -0.1, the middle bar is BullRise and
// the last is BearFall, so the event fires on the last bar.
var Event=CROSS(BearFall,0.5) & (REF(BullFall,1)>0 | REF(BullRise,1)>0) ;
Event.Name="Event";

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
