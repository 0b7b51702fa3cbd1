/*
 * Computes Total in the same way, from ten EMA periods of 5 through 50. Each period is reduced by
 * ROR with 2 and by IF on the sign, and the results are summed and multiplied by 10. Here Event is
 * CROSSBELOW of Total against TotalA, the MA of Total over 3, rather than against a constant. Run
 * assigns DataProvider from DP first, and only Event is returned in the FormulaPackage.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_5_Thru_50_XBS () : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

var EMA5 = EMA(C,5); EMA5.Name="EMA5";
var SLOPE5 = ROR(EMA5,2); SLOPE5.Name="SLOPE5";
var EMA10 = EMA(C,10); EMA10.Name="EMA10";
var SLOPE10 = ROR(EMA10,2); SLOPE10.Name="SLOPE10";
var EMA15 = EMA(C,15); EMA15.Name="EMA15";
var SLOPE15 = ROR(EMA15,2); SLOPE15.Name="SLOPE15";
var EMA20 = EMA(C,20); EMA20.Name="EMA20";
var SLOPE20 = ROR(EMA20,2); SLOPE20.Name="SLOPE20";
var EMA25 = EMA(C,25); EMA25.Name="EMA25";
var SLOPE25 = ROR(EMA25,2); SLOPE25.Name="SLOPE25";
var EMA30 = EMA(C,30); EMA30.Name="EMA30";
var SLOPE30 = ROR(EMA30,2); SLOPE30.Name="SLOPE30";
var EMA35 = EMA(C,35); EMA35.Name="EMA35";
var SLOPE35 = ROR(EMA35,2); SLOPE35.Name="SLOPE35";
var EMA40 = EMA(C,40); EMA40.Name="EMA40";
var SLOPE40 = ROR(EMA40,2); SLOPE40.Name="SLOPE40";
var EMA45 = EMA(C,45); EMA45.Name="EMA45";
var SLOPE45 = ROR(EMA45,2); SLOPE45.Name="SLOPE45";
var EMA50 = EMA(C,50); EMA50.Name="EMA50";
var SLOPE50 = ROR(EMA50,2); SLOPE50.Name="SLOPE50";
// Zero counts as non-negative here, so a slope that is exactly flat adds to Total rather than
// pulling it down.
var A5 = IF(SLOPE5 >= 0, 1, 0); A5.Name="A5";
var A10 = IF(SLOPE10 >= 0, 1, 0); A10.Name="A10";
var A15 = IF(SLOPE15 >= 0, 1, 0); A15.Name="A15";
var A20 = IF(SLOPE20 >= 0, 1, 0); A20.Name="A20";
var A25 = IF(SLOPE25 >= 0, 1, 0); A25.Name="A25";
var A30 = IF(SLOPE30 >= 0, 1, 0); A30.Name="A30";
var A35 = IF(SLOPE35 >= 0, 1, 0); A35.Name="A35";
var A40 = IF(SLOPE40 >= 0, 1, 0); A40.Name="A40";
var A45 = IF(SLOPE45 >= 0, 1, 0); A45.Name="A45";
var A50 = IF(SLOPE50 >= 0, 1, 0); A50.Name="A50";
// When every A is 0 or 1, Total is a multiple of 10. It is 0 when all ten slopes are negative and
// 100 when none are.
var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;  Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
var TotalA = MA(Total,3);  TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Comparing against TotalA instead of a fixed number makes the level Total must fall through a
// series derived from Total itself. That level can therefore differ on each bar, where the
// fixed-level rule always uses 50.
var Event = CROSSBELOW(Total,TotalA); Event.Name="Event"; Event.SetAttrs("ColorRed");
 

            return new FormulaPackage(new [] {Event});
        }
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
