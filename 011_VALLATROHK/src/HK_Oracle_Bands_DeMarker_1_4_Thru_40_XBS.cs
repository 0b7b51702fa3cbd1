/*
 * Counts how many of ten ratio series, over MA periods 4 to 40 in steps of 4, are at or above 50,
 * and scales that count to a score from 0 to 100. It returns only Event, the CROSSBELOW of that
 * score against TotalA, a 3-period MA of the score itself, rather than against a fixed level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory(@"HK")]
    public class HK_Oracle_Bands_DeMarker_1_4_Thru_40_XBS : FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_4_Thru_40_XBS() : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        { 
            DataProvider = DP;

// A keeps only upward moves of H from REF(H, 1), and B keeps only downward moves of L from REF(L,
// 1); each is 0 otherwise.
var A = IF((H > REF(H, 1)), H - REF(H, 1), 0); A.Name = "A";
var B = IF((L > REF(L, 1)), 0, REF(L, 1) - L); B.Name = "B";
// Each D is 100 * MA(A, n) / (MA(A, n) + MA(B, n)) with n = 4, 8, …, 40. Equal averages give
// exactly 50, which the flags below count as 1.
var D5 = (100 * (MA(A, 4) /(MA(A, 4) + MA(B, 4)))); D5.Name = "D5"; D5.SetAttrs("ColorGreen");
var D10 = (100 * (MA(A, 8) /(MA(A, 8) + MA(B, 8)))); D10.Name = "D10"; D10.SetAttrs("ColorGreen");
var D15 = (100 * (MA(A, 12) /(MA(A, 12) + MA(B, 12)))); D15.Name = "D15"; D15.SetAttrs("ColorGreen");
var D20 = (100 * (MA(A, 16) /(MA(A, 16) + MA(B, 16)))); D20.Name = "D20"; D20.SetAttrs("ColorGreen");
var D25 = (100 * (MA(A, 20) /(MA(A, 20) + MA(B, 20)))); D25.Name = "D25"; D25.SetAttrs("ColorGreen");
var D30 = (100 * (MA(A, 24) /(MA(A, 24) + MA(B, 24)))); D30.Name = "D30"; D30.SetAttrs("ColorGreen");
var D35 = (100 * (MA(A, 28) /(MA(A, 28) + MA(B, 28)))); D35.Name = "D35"; D35.SetAttrs("ColorGreen");
var D40 = (100 * (MA(A, 32) /(MA(A, 32) + MA(B, 32)))); D40.Name = "D40"; D40.SetAttrs("ColorGreen");
var D45 = (100 * (MA(A, 36) /(MA(A, 36) + MA(B, 36)))); D45.Name = "D45"; D45.SetAttrs("ColorGreen");
var D50 = (100 * (MA(A, 40) /(MA(A, 40) + MA(B, 40)))); D50.Name = "D50"; D50.SetAttrs("ColorGreen");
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
// The score is the number of flags set times 10; for example, three flags give 30.
var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// Event reads TotalA as its second operand, so TotalA is built from the same Total series and must
// exist before Event.
var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
        }

        public override string LongName => "Event";
        public override string Description => @"";
    }
}
