/*
 * Scores each bar by how many of ten directional oscillators are at or above zero, and flags the
 * bars where that score crosses below the fixed level 50. Each oscillator subtracts MDI from PDI
 * over HIGH, LOW and CLOSE, using periods 12 through 120 in steps of 12. DataProvider must be
 * assigned first because the series functions draw their bars from it. Only the downward-crossing
 * series is handed back.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
[UserCategory("HK")]
public class HK_Oracle_Bands_DI_Osc_12_Thru_120_XB50 : FormulaBase { 

  public override FormulaPackage Run(IDataProvider DP)
 {
//--- Formula starts here.

     DataProvider = DP;
  // Shortest period 12 here, longest 120 in DIOsc50; each step adds 12 bars to the lookback.
  FormulaData DIOsc5 = PDI( HIGH,  LOW,  CLOSE,  12 ) - MDI( HIGH,  LOW,  CLOSE,  12 );  DIOsc5.Name="DIOsc5";
  FormulaData DIOsc10 = PDI( HIGH,  LOW,  CLOSE,  24 ) - MDI( HIGH,  LOW,  CLOSE,  24 ); DIOsc10.Name="DIOsc10";
  FormulaData DIOsc15 = PDI( HIGH,  LOW,  CLOSE,  36 ) - MDI( HIGH,  LOW,  CLOSE,  36 ); DIOsc15.Name="DIOsc15";
  FormulaData DIOsc20 = PDI( HIGH,  LOW,  CLOSE,  48 ) - MDI( HIGH,  LOW,  CLOSE,  48 ); DIOsc20.Name="DIOsc20";
  FormulaData DIOsc25 = PDI( HIGH,  LOW,  CLOSE,  60 ) - MDI( HIGH,  LOW,  CLOSE,  60 ); DIOsc25.Name="DIOsc25";
  FormulaData DIOsc30 = PDI( HIGH,  LOW,  CLOSE,  72 ) - MDI( HIGH,  LOW,  CLOSE,  72 ); DIOsc30.Name="DIOsc30";
  FormulaData DIOsc35 = PDI( HIGH,  LOW,  CLOSE,  84 ) - MDI( HIGH,  LOW,  CLOSE,  84 ); DIOsc35.Name="DIOsc35";
  FormulaData DIOsc40 = PDI( HIGH,  LOW,  CLOSE,  96 ) - MDI( HIGH,  LOW,  CLOSE,  96 ); DIOsc40.Name="DIOsc40";
  FormulaData DIOsc45 = PDI( HIGH,  LOW,  CLOSE,  108 ) - MDI( HIGH,  LOW,  CLOSE,  108 ); DIOsc45.Name="DIOsc45";
  FormulaData DIOsc50 = PDI( HIGH,  LOW,  CLOSE,  120 ) - MDI( HIGH,  LOW,  CLOSE,  120 ); DIOsc50.Name="DIOsc50";
  // IF maps each bar to 1 when the oscillator is zero or positive and to 0 when it is negative.
  FormulaData A5 = IF (( DIOsc5 >=0) , 1,0);A5.Name="A5";
  FormulaData A10 = IF (( DIOsc10 >=0) , 1,0);A10.Name="A10";
  FormulaData A15 = IF (( DIOsc15 >=0) , 1,0);A15.Name="A15";
  FormulaData A20 = IF (( DIOsc20 >=0) , 1,0);A20.Name="A20";
  FormulaData A25 = IF (( DIOsc25 >=0) , 1,0);A25.Name="A25";
  FormulaData A30 = IF (( DIOsc30 >=0) , 1,0);A30.Name="A30";
  FormulaData A35 = IF (( DIOsc35 >=0) , 1,0);A35.Name="A35";
  FormulaData A40 = IF (( DIOsc40 >=0) , 1,0);A40.Name="A40";
  FormulaData A45 = IF (( DIOsc45 >=0) , 1,0);A45.Name="A45";
  FormulaData A50 = IF (( DIOsc50 >=0) , 1,0);A50.Name="A50";
  // Scaling by 10 keeps the score on a 0 to 100 range; all ten votes give 100, none give 0.
  FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ; Total.Name="Total";   Total.SetAttrs("Width2,ColorBlack");
  FormulaData TotalA = MA( Total,  3 );TotalA.Name="TotalA";   TotalA.SetAttrs("Width2,ColorRed");
  // The comparison is against the constant 50; for example, Total dropping from 60 to 30 between
  // consecutive bars is a cross below 50.
  FormulaData Event = CROSSBELOW( Total, 50 );Event.Name="Event";  Event.SetAttrs("width2,ColorRed");
  
//--- Formula ends here.
 
  
// construct the return array 
    FormulaData[]  RetArr = new FormulaData[] {Event };
    // Event is the single series in RetArr, so it is all that is returned.
    return new FormulaPackage(RetArr, ""); // optional message

}
  public override string LongName { get { return "Event"; } }
  public override string Description { get { return ""; } }
 }
}
