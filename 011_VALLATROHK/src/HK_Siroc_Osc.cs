/*
 * Computes an RSI-style oscillator D from how far close sits from its 30-bar EMA. a6 is that
 * smoothed distance, a8 and a9 average its up and down moves over ST bars, and D is the up share
 * in percent. Sig is an 8-bar EMA of D. UZ and LZ sit 1.3185 standard deviations either side of
 * D's 34-bar mean, and fills shade D against 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class HK_Siroc_Osc : FormulaBase
    {
        public double LT;
        public double ST;

        public HK_Siroc_Osc()
        {

            AddParam("LT", "21", "10", "100", "");
            AddParam("ST", "8", "1", "15", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            a2 = EMA(C, 30); a2.Name = "a2";
            a3 = REF(a2, 30); a3.Name = "a3";
            // The gap between close and its EMA is divided by the EMA's value 30 bars back, then
            // smoothed over LT bars.
            a6 = EMA((C - a2) / a3, LT); a6.Name = "a6";

            a7 = REF(a6, 1); a7.Name = "a7";
            a8 = EMA(IF(a6 > a7, a6 - a7, 0), ST); a8.Name = "a8";
            a9 = EMA(IF(a6 < a7, a7 - a6, 0), ST); a9.Name = "a9";
            // D runs from 0 to 100: a8 = 3 and a9 = 1 give 75, and bars with only rises give 100.
            D = 100 * a8 / (a8 + a9);   D.Name = "D"; D.SetAttrs("ColorBlack");
            Sig = EMA(D, 8); Sig.Name = "Sig"; Sig.SetAttrs("ColorBlue");

            UZ = MA(D, 34) + 1.3185 * STD(D, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            LZ = MA(D, 34) - 1.3185 * STD(D, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            f9 = FILLRGN(D > 50, 50, D); f9.SetAttrs("Brush#50008000");
            f10 = FILLRGN(D < 50, 50, D); f10.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { D, Sig, UZ, LZ, f9, f10 }, "");
        }

        public override string LongName
        {
            get { return "OSC"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        FormulaData a2;
        FormulaData a3;
        FormulaData a6;
        FormulaData a7;
        FormulaData a8;
        FormulaData a9;
        FormulaData D;
        FormulaData Sig;
        FormulaData UZ;
        FormulaData LZ;

        FormulaData f9;
        FormulaData f10;
    }
}
