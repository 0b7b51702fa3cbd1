/*
 * Emits an event on bars where an oscillator enters the negative-and-falling state. Ost is the gap
 * between the 10-bar and 70-bar averages of the high-low midpoint, minus that gap's own 10-bar
 * average. Each bar is split into four 0/1 flags by the sign of Ost and its direction against the
 * previous bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
[UserCategory("HK")]
	public class HK_ACC_Blue_BearFall : FormulaBase
	{

		#region EDGE_GENERATED_CODE
		public double N;
		public HK_ACC_Blue_BearFall()
		{   
			AddParam("N", "5" , "2", "100", "", FormulaParamType.Integer);
			
		}
		#endregion

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

var Ost=MA((H+L)/2,10) - MA((H+L)/2,70)-MA(MA((H+L)/2,10) - MA((H+L)/2,70),10);
Ost.Name="Ost";
// The direction comparisons are strict, so a bar whose Ost equals the previous bar's value sets
// none of the four flags.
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




// CROSS against 0.5 marks the bar where BearFall steps from 0 to 1; for example, Ost moving from
// -0.1 to -0.3 after a bar that was not BearFall.
var Event=CROSS(BearFall,0.5);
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
