/*
 * Run builds one returned series, Event, from the HIGH, LOW, CLOSE and VOL series. AD weights VOL
 * by CLOSE's place in the bar's range. Ten A terms each test MA(AD,n)/MA(VOL,n) against zero for n
 * from 4 to 40 in steps of 4, and a zero volume average is replaced by 0 before the test. Total is
 * their sum times 10, TotalA is MA(Total,3), and Event is CROSSABOVE(Total,TotalA).
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_Chaikin_Money_Flow_4_Thru_40_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
{

public HK_Oracle_Bands_Chaikin_Money_Flow_4_Thru_40_LANDANIX()
{
}
public override string LongName { get
{
return "Event";
}

 }
public override string Description { get
{
return "";
}

 }
public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
{
DataProvider = DP;
var D=HIGH-LOW;
D.Name = "D";
var AD=IF(D==0,0,(CLOSE-LOW-(HIGH-CLOSE))/D*VOL);
AD.Name = "AD";
var MV5=MA(VOL,4);
MV5.Name = "MV5";
var MV10=MA(VOL,8);
MV10.Name = "MV10";
var MV15=MA(VOL,12);
MV15.Name = "MV15";
var MV20=MA(VOL,16);
MV20.Name = "MV20";
var MV25=MA(VOL,20);
MV25.Name = "MV25";
var MV30=MA(VOL,24);
MV30.Name = "MV30";
var MV35=MA(VOL,28);
MV35.Name = "MV35";
var MV40=MA(VOL,32);
MV40.Name = "MV40";
var MV45=MA(VOL,36);
MV45.Name = "MV45";
var MV50=MA(VOL,40);
MV50.Name = "MV50";
// Both MA calls in each A term take the same n, 4 here, so numerator and denominator cover
// matching windows; MV5 is built with 4, not 5.
var A5=IF(IF(MV5==0,0,MA(AD,4)/MV5)>=0,1,0);
A5.Name = "A5";
var A10=IF(IF(MV10==0,0,MA(AD,8)/MV10)>=0,1,0);
A10.Name = "A10";
var A15=IF(IF(MV15==0,0,MA(AD,12)/MV15)>=0,1,0);
A15.Name = "A15";
var A20=IF(IF(MV20==0,0,MA(AD,16)/MV20)>=0,1,0);
A20.Name = "A20";
var A25=IF(IF(MV25==0,0,MA(AD,20)/MV25)>=0,1,0);
A25.Name = "A25";
var A30=IF(IF(MV30==0,0,MA(AD,24)/MV30)>=0,1,0);
A30.Name = "A30";
var A35=IF(IF(MV35==0,0,MA(AD,28)/MV35)>=0,1,0);
A35.Name = "A35";
var A40=IF(IF(MV40==0,0,MA(AD,32)/MV40)>=0,1,0);
A40.Name = "A40";
var A45=IF(IF(MV45==0,0,MA(AD,36)/MV45)>=0,1,0);
A45.Name = "A45";
var A50=IF(IF(MV50==0,0,MA(AD,40)/MV50)>=0,1,0);
A50.Name = "A50";
var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name = "Total";
 Total.SetAttrs("width2,ColorBlack");
var TotalA=MA(Total,3);
TotalA.Name = "TotalA";
 TotalA.SetAttrs("Width2,ColorRed");
var Event=CROSSABOVE(Total,TotalA);
Event.Name = "Event";
 Event.SetAttrs("ColorGreen");
return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Event }, "");


}
}
}
