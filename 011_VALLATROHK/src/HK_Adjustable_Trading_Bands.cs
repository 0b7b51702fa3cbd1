/*
 * Draws two bands from lagged extremes. UB is the highest value, over the last N1 bars, of the
 * N-bar lowest low plus ATR(N). LB is the lowest value, over N1 bars, of the N-bar highest high
 * minus ATR(N). Both are shifted one bar back, and the region between them is filled on every bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Adjustable_Trading_Bands : FormulaBase{
        public double N = 0;
        public double N1 = 0;
        public HK_Adjustable_Trading_Bands() {
            AddParam("n", "10", "1", "100", "",FormulaParamType.Int);
            AddParam("N1", "10", "1", "100", "",FormulaParamType.Int);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            DataProvider = DP;
            // N1 becomes a FormulaData here and serves as the window length for HHV and LLV below.
            FormulaData LBK = N1;
            LBK.Name = "LBK";
            // Example with N = 10: a lowest low of 100 and an ATR of 3 give 103. UB is the largest
            // such value over N1 bars, read from the previous bar, so the current bar cannot move
            // it.
            FormulaData UB = REF(HHV(LLV(L, N) + ATR(N), LBK), 1);
            UB.Name = "UB";
            UB.SetAttrs("ColorGreen");
            // This local LB is a band series and has no connection to the LB parameter of
            // HK_Acciona_Spread_Index.
            FormulaData LB = REF(LLV(HHV(H, N) - ATR(N), LBK), 1);
            LB.Name = "LB";
            LB.SetAttrs("ColorRed");
            // The constant condition 1 makes the fill apply on every bar, spanning whatever lies
            // between UB and LB.
            FormulaData Background = FILLRGN((FormulaData)1, UB, LB); 
            Background.SetAttrs("Brush#200000C0");
            return new FormulaPackage(new FormulaData[]{UB, LB, Background},"");
        }
        public override string LongName {
            get {
                return "bands";
            }
        }
        public override string Description {
            get {
                return "";
            }
        }
    }
}
