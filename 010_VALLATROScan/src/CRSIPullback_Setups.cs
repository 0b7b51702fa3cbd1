/*
 * Flags pullback setups by ANDing six conditions: fixed thresholds on C and MA(V, 21), a 10-period
 * ADX-style value computed inline from H, L and REF(C, 1), a percentage drop from LC to L of at
 * least W, the position of C within the H to L span at no more than X percent, and
 * "ConnorsRSI(3,2,100)" below Y. Each intermediate series is named, but only the combined result
 * is returned, as "event".
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class CRSIPullback_Setups : FormulaBase
    {
        public CRSIPullback_Setups()
        {
            AddParam("W", "2", "1", "100");
            AddParam("X", "25", "0", "100");
            AddParam("Y", "15", "1", "100");
        }
        
        public double W;
        public double X;
        public double Y;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Setup
            var cond1 = C > 5.0;
            cond1.Name = "cond1";

            var cond2 = MA(V, 21) >= 250000;
            cond2.Name = "cond2";

            var HiDiff = H - REF(H, 1);
            HiDiff.Name = "HiDiff";
            var LoDiff = REF(L, 1) - L;
            LoDiff.Name = "LoDiff";

            // Only the larger positive difference is kept. With HiDiff = 2 and LoDiff = 1, PlusDM
            // is 2 and MinusDM is 0. If the two differences are equal, or both are zero or
            // negative, both values are 0.
            var PlusDM = IF(HiDiff > LoDiff & HiDiff > 0, HiDiff, 0);
            PlusDM.Name = "PlusDM";
            var MinusDM = IF(LoDiff > HiDiff & LoDiff > 0, LoDiff, 0);
            MinusDM.Name = "MinusDM";

            var LC = REF(C, 1);
            LC.Name = "LC";
            // TR takes the largest of H - L and the two absolute distances from LC, so it can
            // exceed H - L when LC lies outside that span.
            var TR = MAX(H - L, ABS(LC - H), ABS(LC - L));
            TR.Name = "TR";
            var ATR = WMA(TR, 10);
            ATR.Name = "ATR";
            var PlusDI = 100 * WMA(PlusDM, 10) / ATR;
            PlusDI.Name = "PlusDI";
            var MinusDI = 100 * WMA(MinusDM, 10) / ATR;
            MinusDI.Name = "MinusDI";
            // The IF prevents division by a zero sum. With PlusDI = 30 and MinusDI = 10, DX is 100
            // * |20 / 40| = 50.
            var DX = IF((PlusDI + MinusDI > 0), (100*ABS((PlusDI - MinusDI) / (PlusDI + MinusDI))), 0);
            DX.Name = "DX";
            var ADX10 = WMA(DX, 10);
            ADX10.Name = "ADX10";
            var cond3 = ADX10 > 30;
            cond3.Name = "cond3";

            // With LC = 50 and L = 48.5 the change is -3 percent, which satisfies W = 2 because -3
            // <= -2.
            var cond4 = 100 * ((L - LC) / (LC)) <= (-W);
            cond4.Name = "cond4";

            // When H equals L the divisor is zero, so the result of this condition then depends on
            // how the series division handles that case.
            var cond5 = 100 * (C - L) / (H - L) <= (X);
            cond5.Name = "cond5";

            var cond6 = FML("ConnorsRSI(3,2,100)") < Y;
            cond6.Name = "cond6";
            
            // Put them all together            
            var res = cond1 & cond2 & cond3 & cond4 & cond5 & cond6;
            res.Name = "event";

            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "ConnorsRSI Pullback Setups";
            }
        }

        public override string Description
        {
            get
            {
                return "Generates an event if the ConnorsRSI Pullback setup condition is present based on the passed in parameters. Used by Trade Simulation template and can be dropped into Entries and Exits tab.";
            }
        }
    }
}
