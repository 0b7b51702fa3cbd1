/*
 * Plots four EMAs of the open–close midpoint and shades the gap between each adjacent pair of
 * periods. Each pair has two fills on opposite conditions, with one colour while the shorter EMA
 * is above and another while the longer one is. Run assigns DataProvider, builds the midpoint,
 * derives the EMAs from it, then derives the fills from the EMAs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Lines_OC : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_EMA_Lines_OC()
        {
            AddParam("P1", "5", "0", "300");
            AddParam("P2", "10", "0", "300");
            AddParam("P3", "20", "0", "300");
            AddParam("P4", "30", "0", "300");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The price is the midpoint of open and close: an open of 100 and a close of 104 give
            // 102.
            FormulaData Price = (O + C) / 2; Price.Name = "Price";
            FormulaData F1 = EMA(Price, P1);     F1.Name = "MA1"; F1.SetAttrs("width2,ColorGreen");
            FormulaData F2 = EMA(Price, P2);     F2.Name = "MA2"; F2.SetAttrs("width2,ColorRed");
            FormulaData F3 = EMA(Price, P3);     F3.Name = "MA3"; F3.SetAttrs("width2,ColorBlue");
            FormulaData F4 = EMA(Price, P4);     F4.Name = "MA4"; F4.SetAttrs("width2,ColorBlack");

            // Each pair's two fills have opposite conditions, so at most one shows on a bar and
            // neither shows where the two EMAs are equal.
            FormulaData Rib1Uptrend = FILLRGN(F1 > F2, F1, F2);    Rib1Uptrend.Name = "RibUp1";      Rib1Uptrend.SetAttrs("ExtendLR,Brush#3000FF00");
            FormulaData Rib1Downtrend = FILLRGN(F2 > F1, F2, F1);    Rib1Downtrend.Name = "RibDn1";    Rib1Downtrend.SetAttrs("ExtendLR,Brush#50008000");

            FormulaData Rib2Uptrend = FILLRGN(F2 > F3, F2, F3);    Rib2Uptrend.Name = "RibUp2";         Rib2Uptrend.SetAttrs("ExtendLR,Brush#30FA8072");
            // F2 < F3 is the same case as F3 > F2, and the fill runs from F3 down to F2.
            FormulaData Rib2Downtrend = FILLRGN(F2 < F3, F3, F2);    Rib2Downtrend.Name = "RibDn2";         Rib2Downtrend.SetAttrs("ExtendLR,Brush#50FF0000");

            FormulaData Rib3Uptrend = FILLRGN(F3 > F4, F3, F4);    Rib3Uptrend.Name = "RibUp3";     Rib3Uptrend.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData Rib3Downtrend = FILLRGN(F3 < F4, F4, F3);    Rib3Downtrend.Name = "RibDn3";     Rib3Downtrend.SetAttrs("ExtendLR,Brush#504169E1");

            // The lines come first, then the ribbons pair by pair, each with its up fill before
            // its down fill.
            return new FormulaPackage(
                new FormulaData[] { F1, F2, F3, F4, Rib1Uptrend, Rib1Downtrend, Rib2Uptrend, Rib2Downtrend, Rib3Uptrend, Rib3Downtrend }, ""
            );
        }

        public override string LongName => "Moving Averages";
        public override string Description => "A ribbon of 4 moving averages";
    }
}
