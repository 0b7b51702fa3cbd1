/*
 * Run turns the provider's HIGH, LOW, CLOSE and VOL series into one returned series, Event. AD
 * weights VOL by where CLOSE falls in the bar's range. Ten A terms each compare MA(AD,n) over
 * MA(VOL,n) with zero, for n from 3 to 30 in steps of 3. Total sums the ten terms times 10, TotalA
 * is MA(Total,3), and Event is CROSSBELOW(Total,TotalA).
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30_XBS : JalveVel.Edge.Scripting.FormulaBase
{

public HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30_XBS()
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
// With HIGH 10, LOW 6 and CLOSE 9, D is 4 and the numerator 9-6-(10-9) is 2, so AD is 0.5*VOL. A
// bar with no range pairs D==0 with 0 rather than the quotient, which keeps D out of any division
// by zero.
var AD=IF(D==0,0,(CLOSE-LOW-(HIGH-CLOSE))/D*VOL);
AD.Name = "AD";
var MV5=MA(VOL,3);
MV5.Name = "MV5";
var MV10=MA(VOL,6);
MV10.Name = "MV10";
var MV15=MA(VOL,9);
MV15.Name = "MV15";
var MV20=MA(VOL,12);
MV20.Name = "MV20";
var MV25=MA(VOL,15);
MV25.Name = "MV25";
var MV30=MA(VOL,18);
MV30.Name = "MV30";
var MV35=MA(VOL,21);
MV35.Name = "MV35";
var MV40=MA(VOL,24);
MV40.Name = "MV40";
var MV45=MA(VOL,27);
MV45.Name = "MV45";
var MV50=MA(VOL,30);
MV50.Name = "MV50";
// The same n, 3 here, goes to both MA calls, so AD and VOL are averaged over matching windows; MV5
// is built with 3, not 5.
var A5=IF(IF(MV5==0,0,MA(AD,3)/MV5)>=0,1,0);
A5.Name = "A5";
var A10=IF(IF(MV10==0,0,MA(AD,6)/MV10)>=0,1,0);
A10.Name = "A10";
var A15=IF(IF(MV15==0,0,MA(AD,9)/MV15)>=0,1,0);
A15.Name = "A15";
var A20=IF(IF(MV20==0,0,MA(AD,12)/MV20)>=0,1,0);
A20.Name = "A20";
var A25=IF(IF(MV25==0,0,MA(AD,15)/MV25)>=0,1,0);
A25.Name = "A25";
var A30=IF(IF(MV30==0,0,MA(AD,18)/MV30)>=0,1,0);
A30.Name = "A30";
var A35=IF(IF(MV35==0,0,MA(AD,21)/MV35)>=0,1,0);
A35.Name = "A35";
var A40=IF(IF(MV40==0,0,MA(AD,24)/MV40)>=0,1,0);
A40.Name = "A40";
var A45=IF(IF(MV45==0,0,MA(AD,27)/MV45)>=0,1,0);
A45.Name = "A45";
var A50=IF(IF(MV50==0,0,MA(AD,30)/MV50)>=0,1,0);
A50.Name = "A50";
var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name = "Total";
 Total.SetAttrs("width2,ColorBlack");
var TotalA=MA(Total,3);
TotalA.Name = "TotalA";
 TotalA.SetAttrs("Width2,ColorRed");
var Event=CROSSBELOW(Total,TotalA);
Event.Name = "Event";
 Event.SetAttrs("ColorRed");
return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Event }, "");


}
}
}
