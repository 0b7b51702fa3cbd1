/*
 * Scores each bar's close against a range built from its own HIGH and LOW and the close four bars
 * back. It then counts how many of ten weighted averages of that score are positive. Only an Event
 * series is returned, marking where that count crosses above its three-bar average.
 */
namespace VALLATRO.HK
{
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

[UserCategory("HK")]
public class HK_Oracle_Bands_Coffee_4_LANDANIX : FormulaBase
{
    public override string LongName=> "Event"; 
    public override string Description=> ""; 
    public HK_Oracle_Bands_Coffee_4_LANDANIX() {}
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
    DataProvider=DP;
    var MaxHigh=MAX(REF(CLOSE,4),HIGH); MaxHigh.Name="MaxHigh";
    var MinLow=MIN(REF(CLOSE,4),LOW); MinLow.Name="MinLow";
    var Range=MaxHigh-MinLow; Range.Name="Range";
    var Divisor=IF(Range==0,0.0001,Range); Divisor.Name="Divisor";
    // Coffee runs from -1 at MinLow to +1 at MaxHigh; for example MaxHigh 12, MinLow 8 and CLOSE
    // 11 give (3-1)/4 = 0.5.
    var Coffee=(CLOSE-MinLow-(MaxHigh-CLOSE))/Divisor; Coffee.Name="Coffee";
    var A5=IF((WMA(Coffee,5)>0),1,0); A5.Name="A5";
    var A10=IF((WMA(Coffee,10)>0),1,0); A10.Name="A10";
    var A15=IF((WMA(Coffee,15)>0),1,0); A15.Name="A15";
    var A20=IF((WMA(Coffee,20)>0),1,0); A20.Name="A20";
    var A25=IF((WMA(Coffee,25)>0),1,0); A25.Name="A25";
    var A30=IF((WMA(Coffee,30)>0),1,0); A30.Name="A30";
    var A35=IF((WMA(Coffee,35)>0),1,0); A35.Name="A35";
    var A40=IF((WMA(Coffee,40)>0),1,0); A40.Name="A40";
    var A45=IF((WMA(Coffee,45)>0),1,0); A45.Name="A45";
    var A50=IF((WMA(Coffee,50)>0),1,0); A50.Name="A50";
    // Each flag adds 10, so seven positive averages give a Total of 70.
    var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
    var TotalA=MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
    var Event=CROSSABOVE(Total,TotalA); Event.Name="Event"; Event.SetAttrs("ColorGreen");
    return new FormulaPackage(new FormulaData[]{Event},"");
    }
}
}
