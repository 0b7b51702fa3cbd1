/*
 * Scores how far ten vortex-style oscillators agree on direction, and flags the bars where that
 * score drops under its midpoint. For each window of 6, 12 and so on up to 60 bars, the upward and
 * downward movement sums are divided by the summed ATR(1) over the same window. Their difference
 * is then tested for being zero or above. Each window that passes adds 10 to a score from 0 to
 * 100, and only the bars where that score crosses below 50 are returned to the host.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
/// <summary>
/// The attribute files this formula under the HK category.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_Vortex_Osc_6_Thru_60_XB50 : JalveVel.Edge.Scripting.FormulaBase	  
{

 public HK_Oracle_Bands_Vortex_Osc_6_Thru_60_XB50() {}	  				

 /// <summary>
 /// DataProvider is assigned from DP before any series is built, so the HIGH, LOW, REF and ATR
 /// calls that follow work on the supplied bars.
 /// </summary>
 public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
 {
// For a window of N bars, VtxP sums the absolute value of HIGH minus the previous LOW, and VtxM
// sums the absolute value of LOW minus the previous HIGH. Each sum is divided by trSum, and a zero
// trSum gives 0 instead of a division. Example: if 6 of the 10 OST values are at or above zero,
// rTotal10 is 6 and Total is 60. If the next bar has only 4, Total falls to 40 and
// CROSSBELOW(Total,50) marks Event. TotalA, a 3-bar MA of Total, and the per-window series get
// names and colours but are not returned.
DataProvider=DP; FormulaData trSum5 = SUM(ATR(1),6); trSum5.Name="trSum5"; FormulaData VtxP5 = IF(trSum5==0,0,SUM(ABS(HIGH-REF(LOW,1)),6)/trSum5); VtxP5.Name="VtxP5"; VtxP5.SetAttrs("ColorGreen"); FormulaData VtxM5 = IF(trSum5==0,0,SUM(ABS(LOW-REF(HIGH,1)),6)/trSum5); VtxM5.Name="VtxM5"; VtxM5.SetAttrs("ColorRed"); FormulaData OST5 = VtxP5-VtxM5; OST5.Name="OST5"; OST5.SetAttrs("Colorstick"); FormulaData trSum10 = SUM(ATR(1),12); trSum10.Name="trSum10"; FormulaData VtxP10 = IF(trSum10==0,0,SUM(ABS(HIGH-REF(LOW,1)),12)/trSum10); VtxP10.Name="VtxP10"; VtxP10.SetAttrs("ColorGreen"); FormulaData VtxM10 = IF(trSum10==0,0,SUM(ABS(LOW-REF(HIGH,1)),12)/trSum10); VtxM10.Name="VtxM10"; VtxM10.SetAttrs("ColorRed"); FormulaData OST10 = VtxP10-VtxM10; OST10.Name="OST10"; OST10.SetAttrs("Colorstick"); FormulaData trSum15 = SUM(ATR(1),18); trSum15.Name="trSum15"; FormulaData VtxP15 = IF(trSum15==0,0,SUM(ABS(HIGH-REF(LOW,1)),18)/trSum15); VtxP15.Name="VtxP15"; VtxP15.SetAttrs("ColorGreen"); FormulaData VtxM15 = IF(trSum15==0,0,SUM(ABS(LOW-REF(HIGH,1)),18)/trSum15); VtxM15.Name="VtxM15"; VtxM15.SetAttrs("ColorRed"); FormulaData OST15 = VtxP15-VtxM15; OST15.Name="OST15"; OST15.SetAttrs("Colorstick"); FormulaData trSum20 = SUM(ATR(1),24); trSum20.Name="trSum20"; FormulaData VtxP20 = IF(trSum20==0,0,SUM(ABS(HIGH-REF(LOW,1)),24)/trSum20); VtxP20.Name="VtxP20"; VtxP20.SetAttrs("ColorGreen"); FormulaData VtxM20 = IF(trSum20==0,0,SUM(ABS(LOW-REF(HIGH,1)),24)/trSum20); VtxM20.Name="VtxM20"; VtxM20.SetAttrs("ColorRed"); FormulaData OST20 = VtxP20-VtxM20; OST20.Name="OST20"; OST20.SetAttrs("Colorstick"); FormulaData trSum25 = SUM(ATR(1),30); trSum25.Name="trSum25"; FormulaData VtxP25 = IF(trSum25==0,0,SUM(ABS(HIGH-REF(LOW,1)),30)/trSum25); VtxP25.Name="VtxP25"; VtxP25.SetAttrs("ColorGreen"); FormulaData VtxM25 = IF(trSum25==0,0,SUM(ABS(LOW-REF(HIGH,1)),30)/trSum25); VtxM25.Name="VtxM25"; VtxM25.SetAttrs("ColorRed"); FormulaData OST25 = VtxP25-VtxM25; OST25.Name="OST25"; OST25.SetAttrs("Colorstick"); FormulaData trSum30 = SUM(ATR(1),36); trSum30.Name="trSum30"; FormulaData VtxP30 = IF(trSum30==0,0,SUM(ABS(HIGH-REF(LOW,1)),36)/trSum30); VtxP30.Name="VtxP30"; VtxP30.SetAttrs("ColorGreen"); FormulaData VtxM30 = IF(trSum30==0,0,SUM(ABS(LOW-REF(HIGH,1)),36)/trSum30); VtxM30.Name="VtxM30"; VtxM30.SetAttrs("ColorRed"); FormulaData OST30 = VtxP30-VtxM30; OST30.Name="OST30"; OST30.SetAttrs("Colorstick"); FormulaData trSum35 = SUM(ATR(1),42); trSum35.Name="trSum35"; FormulaData VtxP35 = IF(trSum35==0,0,SUM(ABS(HIGH-REF(LOW,1)),42)/trSum35); VtxP35.Name="VtxP35"; VtxP35.SetAttrs("ColorGreen"); FormulaData VtxM35 = IF(trSum35==0,0,SUM(ABS(LOW-REF(HIGH,1)),42)/trSum35); VtxM35.Name="VtxM35"; VtxM35.SetAttrs("ColorRed"); FormulaData OST35 = VtxP35-VtxM35; OST35.Name="OST35"; OST35.SetAttrs("Colorstick"); FormulaData trSum40 = SUM(ATR(1),48); trSum40.Name="trSum40"; FormulaData VtxP40 = IF(trSum40==0,0,SUM(ABS(HIGH-REF(LOW,1)),48)/trSum40); VtxP40.Name="VtxP40"; VtxP40.SetAttrs("ColorGreen"); FormulaData VtxM40 = IF(trSum40==0,0,SUM(ABS(LOW-REF(HIGH,1)),48)/trSum40); VtxM40.Name="VtxM40"; VtxM40.SetAttrs("ColorRed"); FormulaData OST40 = VtxP40-VtxM40; OST40.Name="OST40"; OST40.SetAttrs("Colorstick"); FormulaData trSum45 = SUM(ATR(1),54); trSum45.Name="trSum45"; FormulaData VtxP45 = IF(trSum45==0,0,SUM(ABS(HIGH-REF(LOW,1)),54)/trSum45); VtxP45.Name="VtxP45"; VtxP45.SetAttrs("ColorGreen"); FormulaData VtxM45 = IF(trSum45==0,0,SUM(ABS(LOW-REF(HIGH,1)),54)/trSum45); VtxM45.Name="VtxM45"; VtxM45.SetAttrs("ColorRed"); FormulaData OST45 = VtxP45-VtxM45; OST45.Name="OST45"; OST45.SetAttrs("Colorstick"); FormulaData trSum50 = SUM(ATR(1),60); trSum50.Name="trSum50"; FormulaData VtxP50 = IF(trSum50==0,0,SUM(ABS(HIGH-REF(LOW,1)),60)/trSum50); VtxP50.Name="VtxP50"; VtxP50.SetAttrs("ColorGreen"); FormulaData VtxM50 = IF(trSum50==0,0,SUM(ABS(LOW-REF(HIGH,1)),60)/trSum50); VtxM50.Name="VtxM50"; VtxM50.SetAttrs("ColorRed"); FormulaData OST50 = VtxP50-VtxM50; OST50.Name="OST50"; OST50.SetAttrs("Colorstick"); FormulaData A5 = IF((OST5>=0),1,0); A5.Name="A5";FormulaData A10 = IF((OST10>=0),1,0); A10.Name="A10";FormulaData A15 = IF((OST15>=0),1,0); A15.Name="A15";FormulaData A20 = IF((OST20>=0),1,0); A20.Name="A20";FormulaData A25 = IF((OST25>=0),1,0); A25.Name="A25";FormulaData A30 = IF((OST30>=0),1,0); A30.Name="A30";FormulaData A35 = IF((OST35>=0),1,0); A35.Name="A35";FormulaData A40 = IF((OST40>=0),1,0); A40.Name="A40";FormulaData A45 = IF((OST45>=0),1,0); A45.Name="A45";FormulaData A50 = IF((OST50>=0),1,0); A50.Name="A50";FormulaData rTotal10 = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50); FormulaData Total = rTotal10*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack"); FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");FormulaData Event = CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("ColorRed");
    // Only the Event series goes into the package, together with an empty string.
    return new FormulaPackage(new FormulaData[]{Event},"");
 }

 /// <summary>
 /// LongName matches the name given to the single returned series.
 /// </summary>
 public override string LongName 
 {
   get {
		return "Event";
       }
 }

 /// <summary>
 /// The host receives an empty description string.
 /// </summary>
 public override string Description 
 {
  get { 
		return "";
      }
 }

}
 
}
