/*
 * Scores trend direction across ten lookback windows of 6, 12, 18 … 60 bars and returns only the
 * bars where that score crosses above its own 3-bar average. For each window, Run sums ATR(1) as a
 * range total. It divides the summed absolute HIGH minus prior LOW, and LOW minus prior HIGH, by
 * that total, then subtracts the second ratio from the first. The sign of each difference becomes
 * a 0/1 flag, and the ten flags combine into a 0–100 score. Every series is built in sequence
 * inside Run, each from series made before it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Holds no state of its own beyond the DataProvider assigned in Run, so each call rebuilds
	/// every series from the provider it is given.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Vortex_Osc_6_Thru_60_LANDANIX : FormulaBase
	{
		/// <summary>
		/// Empty; all computation happens in Run.
		/// </summary>
		public HK_Oracle_Bands_Vortex_Osc_6_Thru_60_LANDANIX()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{                  
			// Assigned before any series is built, so HIGH, LOW and ATR below are all taken from
			// the DP passed to this call.
			DataProvider = DP;  

// trSum5  
FormulaData trSum5 = SUM(ATR(1), 6); 
trSum5.Name = "trSum5"; 
 
  
// VtxP5  
FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 6) / trSum5); 
VtxP5.Name = "VtxP5"; 
VtxP5.SetAttrs("ColorGreen"); 
  
// VtxM5  
FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 6) / trSum5); 
VtxM5.Name = "VtxM5"; 
VtxM5.SetAttrs("ColorRed"); 
 
  
// OST5  
FormulaData OST5 = VtxP5 - VtxM5; 
OST5.Name = "OST5"; 
OST5.SetAttrs("Colorstick"); 
 
  
// trSum10  
FormulaData trSum10 = SUM(ATR(1), 12); 
trSum10.Name = "trSum10"; 
 
  
// VtxP10  
FormulaData VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 12) / trSum10); 
VtxP10.Name = "VtxP10"; 
VtxP10.SetAttrs("ColorGreen"); 
  
// VtxM10  
FormulaData VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 12) / trSum10); 
VtxM10.Name = "VtxM10"; 
VtxM10.SetAttrs("ColorRed"); 
 
  
// OST10  
FormulaData OST10 = VtxP10 - VtxM10; 
OST10.Name = "OST10"; 
OST10.SetAttrs("Colorstick"); 
 
  
// trSum15  
FormulaData trSum15 = SUM(ATR(1), 18); 
trSum15.Name = "trSum15"; 
 
  
// VtxP15  
FormulaData VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 18) / trSum15); 
VtxP15.Name = "VtxP15"; 
VtxP15.SetAttrs("ColorGreen"); 
  
// VtxM15  
FormulaData VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 18) / trSum15); 
VtxM15.Name = "VtxM15"; 
VtxM15.SetAttrs("ColorRed"); 
 
  
// OST15  
FormulaData OST15 = VtxP15 - VtxM15; 
OST15.Name = "OST15"; 
OST15.SetAttrs("Colorstick"); 
 
  
// trSum20  
FormulaData trSum20 = SUM(ATR(1), 24); 
trSum20.Name = "trSum20"; 
 
  
// VtxP20  
FormulaData VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trSum20); 
VtxP20.Name = "VtxP20"; 
VtxP20.SetAttrs("ColorGreen"); 
  
// VtxM20  
FormulaData VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trSum20); 
VtxM20.Name = "VtxM20"; 
VtxM20.SetAttrs("ColorRed"); 
 
  
// OST20  
FormulaData OST20 = VtxP20 - VtxM20; 
OST20.Name = "OST20"; 
OST20.SetAttrs("Colorstick"); 
 
  
// trSum25  
FormulaData trSum25 = SUM(ATR(1), 30); 
trSum25.Name = "trSum25"; 
 
  
// VtxP25  
FormulaData VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 30) / trSum25); 
VtxP25.Name = "VtxP25"; 
VtxP25.SetAttrs("ColorGreen"); 
  
// VtxM25  
FormulaData VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 30) / trSum25); 
VtxM25.Name = "VtxM25"; 
VtxM25.SetAttrs("ColorRed"); 
 
  
// OST25  
FormulaData OST25 = VtxP25 - VtxM25; 
OST25.Name = "OST25"; 
OST25.SetAttrs("Colorstick"); 
 
  
// trSum30  
FormulaData trSum30 = SUM(ATR(1), 36); 
trSum30.Name = "trSum30"; 
 
  
// VtxP30  
FormulaData VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / trSum30); 
VtxP30.Name = "VtxP30"; 
VtxP30.SetAttrs("ColorGreen"); 
  
// VtxM30  
FormulaData VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / trSum30); 
VtxM30.Name = "VtxM30"; 
VtxM30.SetAttrs("ColorRed"); 
 
  
// OST30  
FormulaData OST30 = VtxP30 - VtxM30; 
OST30.Name = "OST30"; 
OST30.SetAttrs("Colorstick"); 
 
  
// trSum35  
FormulaData trSum35 = SUM(ATR(1), 42); 
trSum35.Name = "trSum35"; 
 
  
// VtxP35  
FormulaData VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 42) / trSum35); 
VtxP35.Name = "VtxP35"; 
VtxP35.SetAttrs("ColorGreen"); 
  
// VtxM35  
FormulaData VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 42) / trSum35); 
VtxM35.Name = "VtxM35"; 
VtxM35.SetAttrs("ColorRed"); 
 
  
// OST35  
FormulaData OST35 = VtxP35 - VtxM35; 
OST35.Name = "OST35"; 
OST35.SetAttrs("Colorstick"); 
 
  
// trSum40  
FormulaData trSum40 = SUM(ATR(1), 48); 
trSum40.Name = "trSum40"; 
 
  
// VtxP40  
FormulaData VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / trSum40); 
VtxP40.Name = "VtxP40"; 
VtxP40.SetAttrs("ColorGreen"); 
  
// VtxM40  
FormulaData VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / trSum40); 
VtxM40.Name = "VtxM40"; 
VtxM40.SetAttrs("ColorRed"); 
 
  
// OST40  
FormulaData OST40 = VtxP40 - VtxM40; 
OST40.Name = "OST40"; 
OST40.SetAttrs("Colorstick"); 
 
  
// trSum45  
FormulaData trSum45 = SUM(ATR(1), 54); 
trSum45.Name = "trSum45"; 
 
  
// VtxP45  
FormulaData VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 54) / trSum45); 
VtxP45.Name = "VtxP45"; 
VtxP45.SetAttrs("ColorGreen"); 
  
// VtxM45  
FormulaData VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 54) / trSum45); 
VtxM45.Name = "VtxM45"; 
VtxM45.SetAttrs("ColorRed"); 
 
  
// OST45  
FormulaData OST45 = VtxP45 - VtxM45; 
OST45.Name = "OST45"; 
OST45.SetAttrs("Colorstick"); 
 
  
// trSum50  
FormulaData trSum50 = SUM(ATR(1), 60); 
trSum50.Name = "trSum50"; 
 
  
// VtxP50  
FormulaData VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 60) / trSum50); 
VtxP50.Name = "VtxP50"; 
VtxP50.SetAttrs("ColorGreen"); 
  
// VtxM50  
FormulaData VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 60) / trSum50); 
VtxM50.Name = "VtxM50"; 
VtxM50.SetAttrs("ColorRed"); 
 
  
// OST50  
FormulaData OST50 = VtxP50 - VtxM50; 
OST50.Name = "OST50"; 
OST50.SetAttrs("Colorstick"); 
 
 
// A5  
FormulaData A5 = IF(OST5>=0,1,0); 
A5.Name = "A5"; 
 
// A10  
FormulaData A10 = IF(OST10>=0,1,0); 
A10.Name = "A10"; 
 
 
// A15  
FormulaData A15 = IF(OST15>=0,1,0); 
A15.Name = "A15"; 
 
 
// A20  
FormulaData A20 = IF(OST20>=0,1,0); 
A20.Name = "A20"; 
 
 
// A25  
FormulaData A25 = IF(OST25>=0,1,0); 
A25.Name = "A25"; 
 
 
// A30  
FormulaData A30 = IF(OST30>=0,1,0); 
A30.Name = "A30"; 
 
 
// A35  
FormulaData A35 = IF(OST35>=0,1,0); 
A35.Name = "A35"; 
 
 
// A40  
FormulaData A40 = IF(OST40>=0,1,0); 
A40.Name = "A40"; 
 
 
// A45  
FormulaData A45 = IF(OST45>=0,1,0); 
A45.Name = "A45"; 
 
 
// A50  
FormulaData A50 = IF(OST50>=0,1,0); 
A50.Name = "A50"; 

 
// Total 
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; 
Total.Name = "Total"; 
Total.SetAttrs("Width2,ColorBlack"); 
 
// TotalA 
FormulaData TotalA = MA(Total,3); 
TotalA.Name = "TotalA"; 
TotalA.SetAttrs("Width2,ColorRed"); 
 
// Event 
FormulaData Event = CROSSABOVE(Total,TotalA); 
Event.Name = "Event"; 
Event.SetAttrs("ColorGreen"); 
 
 
// Only Event goes into the package. The other series carry names and styles but serve here only as
// inputs to it.
return new FormulaPackage(new FormulaData[]{Event}, ""); 
		}

		public override string LongName
		{
			// Returns the same text as the name given to the returned series.
			get{return "Event";}
		}

		public override string Description
		{
			get{return "";}
		}
	}
}
