/*
 * Scores each bar from 0 to 100 by counting which of ten ratio series, over MA periods 5 to 50 in
 * steps of 5, are at or above 50. It returns only Event, the CROSSABOVE of that score against the
 * fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory(@"HK")]
    public class HK_Oracle_Bands_DeMarker_1_5_Thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_5_Thru_50_XA50() : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        { 
            // The provider is assigned before any series expression below is built.
            DataProvider = DP;

// A is H - REF(H, 1) when H rose and 0 otherwise; B is REF(L, 1) - L unless L rose, in which case
// it is 0.
var A = IF((H > REF(H, 1)), H - REF(H, 1), 0); A.Name = "A";
var B = IF((L > REF(L, 1)), 0, REF(L, 1) - L); B.Name = "B";
// Here each suffix matches its period, from D5 with 5 to D50 with 50. MA(A, n) = 2 with MA(B, n) =
// 2 gives 50, which sets that band's flag.
var D5 = (100 * (MA(A, 5) /(MA(A, 5) + MA(B, 5)))); D5.Name = "D5"; D5.SetAttrs("ColorGreen");
var D10 = (100 * (MA(A, 10) /(MA(A, 10) + MA(B, 10)))); D10.Name = "D10"; D10.SetAttrs("ColorGreen");
var D15 = (100 * (MA(A, 15) /(MA(A, 15) + MA(B, 15)))); D15.Name = "D15"; D15.SetAttrs("ColorGreen");
var D20 = (100 * (MA(A, 20) /(MA(A, 20) + MA(B, 20)))); D20.Name = "D20"; D20.SetAttrs("ColorGreen");
var D25 = (100 * (MA(A, 25) /(MA(A, 25) + MA(B, 25)))); D25.Name = "D25"; D25.SetAttrs("ColorGreen");
var D30 = (100 * (MA(A, 30) /(MA(A, 30) + MA(B, 30)))); D30.Name = "D30"; D30.SetAttrs("ColorGreen");
var D35 = (100 * (MA(A, 35) /(MA(A, 35) + MA(B, 35)))); D35.Name = "D35"; D35.SetAttrs("ColorGreen");
var D40 = (100 * (MA(A, 40) /(MA(A, 40) + MA(B, 40)))); D40.Name = "D40"; D40.SetAttrs("ColorGreen");
var D45 = (100 * (MA(A, 45) /(MA(A, 45) + MA(B, 45)))); D45.Name = "D45"; D45.SetAttrs("ColorGreen");
var D50 = (100 * (MA(A, 50) /(MA(A, 50) + MA(B, 50)))); D50.Name = "D50"; D50.SetAttrs("ColorGreen");
var A5 = IF((D5 >= 50), 1, 0); A5.Name = "A5";
var A10 = IF((D10 >= 50), 1, 0); A10.Name = "A10";
var A15 = IF((D15 >= 50), 1, 0); A15.Name = "A15";
var A20 = IF((D20 >= 50), 1, 0); A20.Name = "A20";
var A25 = IF((D25 >= 50), 1, 0); A25.Name = "A25";
var A30 = IF((D30 >= 50), 1, 0); A30.Name = "A30";
var A35 = IF((D35 >= 50), 1, 0); A35.Name = "A35";
var A40 = IF((D40 >= 50), 1, 0); A40.Name = "A40";
var A45 = IF((D45 >= 50), 1, 0); A45.Name = "A45";
var A50 = IF((D50 >= 50), 1, 0); A50.Name = "A50";
// With four flags set the score is 40, and with all ten it is 100.
var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            // Only Event is returned; the D, flag, Total and TotalA series are named and given
            // attributes but are not packaged.
            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
        }

        public override string LongName => "Event";
        public override string Description => @"";
    }
}
