/*
 * Builds ten directional-movement oscillators over windows of 4, 8, up to 40 bars, counts how many
 * are non-negative on each bar, and reports the bars where that count rises above its own 3-bar
 * average. Each oscillator compares summed upward reach against summed downward reach, both scaled
 * by summed one-bar ATR. The ten on/off flags become a 0–100 score, and Run returns only the
 * crossover series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_Vortex_Osc_4_Thru_40_LANDANIX : FormulaBase  
{
public HK_Oracle_Bands_Vortex_Osc_4_Thru_40_LANDANIX()
{
}
public override string LongName { get { return "Event"; } }
public override string Description { get { return ""; } }

/// <summary>
/// DP is stored in DataProvider before any series call below, so HIGH, LOW, ATR and the rest all
/// read from this provider.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

// The suffix is not the window length: trSum5 sums 4 bars of one-bar ATR, and each later block
// adds 4 bars, ending at 40 bars for trSum50.
FormulaData trSum5 = SUM(ATR(1),4); trSum5.Name="trSum5";
// Upward reach is the distance from the prior bar's low to this high. The IF returns 0 when the
// ATR sum is zero, so flat data never divides by zero.
FormulaData VtxP5 = IF(trSum5==0,0,SUM(ABS(HIGH-REF(LOW,1)),4) / trSum5); VtxP5.Name="VtxP5"; VtxP5.SetAttrs("ColorGreen");
FormulaData VtxM5 = IF(trSum5==0,0,SUM(ABS(LOW-REF(HIGH,1)),4) / trSum5); VtxM5.Name="VtxM5"; VtxM5.SetAttrs("ColorRed");
// Positive when upward reach outweighs downward reach over the window, negative when downward
// reach dominates.
FormulaData OST5 = VtxP5-VtxM5; OST5.Name="OST5"; OST5.SetAttrs("Colorstick");

// The same four-step pattern repeats for each window, with only the SUM length changing.
FormulaData trSum10 = SUM(ATR(1),8); trSum10.Name="trSum10";
FormulaData VtxP10 = IF(trSum10==0,0,SUM(ABS(HIGH-REF(LOW,1)),8) / trSum10); VtxP10.Name="VtxP10"; VtxP10.SetAttrs("ColorGreen");
FormulaData VtxM10 = IF(trSum10==0,0,SUM(ABS(LOW-REF(HIGH,1)),8) / trSum10); VtxM10.Name="VtxM10"; VtxM10.SetAttrs("ColorRed");
FormulaData OST10 = VtxP10-VtxM10; OST10.Name="OST10"; OST10.SetAttrs("Colorstick");

FormulaData trSum15 = SUM(ATR(1),12); trSum15.Name="trSum15";
FormulaData VtxP15 = IF(trSum15==0,0,SUM(ABS(HIGH-REF(LOW,1)),12) / trSum15); VtxP15.Name="VtxP15"; VtxP15.SetAttrs("ColorGreen");
FormulaData VtxM15 = IF(trSum15==0,0,SUM(ABS(LOW-REF(HIGH,1)),12) / trSum15); VtxM15.Name="VtxM15"; VtxM15.SetAttrs("ColorRed");
FormulaData OST15 = VtxP15-VtxM15; OST15.Name="OST15"; OST15.SetAttrs("Colorstick");

FormulaData trSum20 = SUM(ATR(1),16); trSum20.Name="trSum20";
FormulaData VtxP20 = IF(trSum20==0,0,SUM(ABS(HIGH-REF(LOW,1)),16) / trSum20); VtxP20.Name="VtxP20"; VtxP20.SetAttrs("ColorGreen");
FormulaData VtxM20 = IF(trSum20==0,0,SUM(ABS(LOW-REF(HIGH,1)),16) / trSum20); VtxM20.Name="VtxM20"; VtxM20.SetAttrs("ColorRed");
FormulaData OST20 = VtxP20-VtxM20; OST20.Name="OST20"; OST20.SetAttrs("Colorstick");

FormulaData trSum25 = SUM(ATR(1),20); trSum25.Name="trSum25";
FormulaData VtxP25 = IF(trSum25==0,0,SUM(ABS(HIGH-REF(LOW,1)),20) / trSum25); VtxP25.Name="VtxP25"; VtxP25.SetAttrs("ColorGreen");
FormulaData VtxM25 = IF(trSum25==0,0,SUM(ABS(LOW-REF(HIGH,1)),20) / trSum25); VtxM25.Name="VtxM25"; VtxM25.SetAttrs("ColorRed");
FormulaData OST25 = VtxP25-VtxM25; OST25.Name="OST25"; OST25.SetAttrs("Colorstick");

FormulaData trSum30 = SUM(ATR(1),24); trSum30.Name="trSum30";
FormulaData VtxP30 = IF(trSum30==0,0,SUM(ABS(HIGH-REF(LOW,1)),24) / trSum30); VtxP30.Name="VtxP30"; VtxP30.SetAttrs("ColorGreen");
FormulaData VtxM30 = IF(trSum30==0,0,SUM(ABS(LOW-REF(HIGH,1)),24) / trSum30); VtxM30.Name="VtxM30"; VtxM30.SetAttrs("ColorRed");
FormulaData OST30 = VtxP30-VtxM30; OST30.Name="OST30"; OST30.SetAttrs("Colorstick");

FormulaData trSum35 = SUM(ATR(1),28); trSum35.Name="trSum35";
FormulaData VtxP35 = IF(trSum35==0,0,SUM(ABS(HIGH-REF(LOW,1)),28) / trSum35); VtxP35.Name="VtxP35"; VtxP35.SetAttrs("ColorGreen");
FormulaData VtxM35 = IF(trSum35==0,0,SUM(ABS(LOW-REF(HIGH,1)),28) / trSum35); VtxM35.Name="VtxM35"; VtxM35.SetAttrs("ColorRed");
FormulaData OST35 = VtxP35-VtxM35; OST35.Name="OST35"; OST35.SetAttrs("Colorstick");

FormulaData trSum40 = SUM(ATR(1),32); trSum40.Name="trSum40";
FormulaData VtxP40 = IF(trSum40==0,0,SUM(ABS(HIGH-REF(LOW,1)),32) / trSum40); VtxP40.Name="VtxP40"; VtxP40.SetAttrs("ColorGreen");
FormulaData VtxM40 = IF(trSum40==0,0,SUM(ABS(LOW-REF(HIGH,1)),32) / trSum40); VtxM40.Name="VtxM40"; VtxM40.SetAttrs("ColorRed");
FormulaData OST40 = VtxP40-VtxM40; OST40.Name="OST40"; OST40.SetAttrs("Colorstick");

FormulaData trSum45 = SUM(ATR(1),36); trSum45.Name="trSum45";
FormulaData VtxP45 = IF(trSum45==0,0,SUM(ABS(HIGH-REF(LOW,1)),36) / trSum45); VtxP45.Name="VtxP45"; VtxP45.SetAttrs("ColorGreen");
FormulaData VtxM45 = IF(trSum45==0,0,SUM(ABS(LOW-REF(HIGH,1)),36) / trSum45); VtxM45.Name="VtxM45"; VtxM45.SetAttrs("ColorRed");
FormulaData OST45 = VtxP45-VtxM45; OST45.Name="OST45"; OST45.SetAttrs("Colorstick");

FormulaData trSum50 = SUM(ATR(1),40); trSum50.Name="trSum50";
FormulaData VtxP50 = IF(trSum50==0,0,SUM(ABS(HIGH-REF(LOW,1)),40) / trSum50); VtxP50.Name="VtxP50"; VtxP50.SetAttrs("ColorGreen");
FormulaData VtxM50 = IF(trSum50==0,0,SUM(ABS(LOW-REF(HIGH,1)),40) / trSum50); VtxM50.Name="VtxM50"; VtxM50.SetAttrs("ColorRed");
FormulaData OST50 = VtxP50-VtxM50; OST50.Name="OST50"; OST50.SetAttrs("Colorstick");

// The test uses >=, so a zero oscillator counts as 1, including windows where the ATR guard forced
// both sides to 0.
FormulaData A5=IF(OST5>=0,1,0); A5.Name="A5";
FormulaData A10=IF(OST10>=0,1,0); A10.Name="A10";
FormulaData A15=IF(OST15>=0,1,0); A15.Name="A15";
FormulaData A20=IF(OST20>=0,1,0); A20.Name="A20";
FormulaData A25=IF(OST25>=0,1,0); A25.Name="A25";
FormulaData A30=IF(OST30>=0,1,0); A30.Name="A30";
FormulaData A35=IF(OST35>=0,1,0); A35.Name="A35";
FormulaData A40=IF(OST40>=0,1,0); A40.Name="A40";
FormulaData A45=IF(OST45>=0,1,0); A45.Name="A45";
FormulaData A50=IF(OST50>=0,1,0); A50.Name="A50";
// Ranges from 0 to 100 in steps of 10; for example, 7 of 10 non-negative oscillators give 70.
FormulaData Total=((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10); Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
// Averages the last three scores, so Totals of 50, 60 and 70 give a TotalA of 60.
FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");

// Marks bars where the score crosses above its 3-bar average, meaning the number of non-negative
// oscillators is climbing.
FormulaData Event = CROSSABOVE(Total,TotalA);
Event.Name = "Event";
Event.SetAttrs("ColorGreen");

// Only Event goes into the package; the other series exist only to build it.
return new FormulaPackage(new FormulaData[] {Event}  ,"" );
}
}
}
