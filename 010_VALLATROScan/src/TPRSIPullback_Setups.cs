/*
 * Flags pullback setups by ANDing eight conditions: C above 5 and above MA(C, 200), MA(V, 21) of
 * at least 250000, HV100 above 0.3, an inline 10-period ADX-style value above 30, COUNT(islower,
 * N) of at least N - 1, a percentage drop from LC to L of at least X, and RSI(CLOSE, 2) below Y.
 * Only the combined series is returned, as "event".
 */
namespace VALLATRO.Scan
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    [UserCategory("Connors")]
    public class TPRSIPullback_Setups : FormulaBase
    {
        public TPRSIPullback_Setups()
        {
            AddParam("N", "4", "2", "100", "", FormulaParamType.Int);
            AddParam("X", "3", "0", "100", "", FormulaParamType.Int);
            AddParam("Y", "20", "1", "100", "", FormulaParamType.Int);
        }
        
        public double N;
        public double X;
        public double Y;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Setup
            var cond1a = C > 5.0;
            cond1a.Name = "cond1a";
            var cond1b = C > MA(C, 200);
            cond1b.Name = "cond1b";
            var cond2 = MA(V, 21) >= 250000;
            cond2.Name = "cond2";

            // CL is the natural log of C divided by REF(C, 1), so it is negative on any bar where
            // that ratio is below 1.
            var CL = LN(C / REF(C, 1));
            CL.Name = "CL";
            // SQRT(252 / 0.99) is about 15.95, so a STDP(CL, 100) of 0.02 gives an HV100 of about
            // 0.319, which passes the 0.3 threshold.
            var HV100 = STDP(CL, 100) * SQRT(252 / 0.99);
            HV100.Name = "HV100";
            var cond3 = HV100 > 0.3;
            cond3.Name = "cond3";

            var HiDiff = H - REF(H, 1);
            HiDiff.Name = "HiDiff";
            var LoDiff = REF(L, 1) - L;
            LoDiff.Name = "LoDiff";

            // Only the larger positive difference is kept. With HiDiff = 2 and LoDiff = 1, PlusDM
            // is 2 and MinusDM is 0. If the two differences are equal, both values are 0.
            var PlusDM = IF(HiDiff > LoDiff & HiDiff > 0, HiDiff, 0);
            PlusDM.Name = "PlusDM";
            var MinusDM = IF(LoDiff > HiDiff & LoDiff > 0, LoDiff, 0);
            MinusDM.Name = "MinusDM";

            var LC = REF(C, 1);
            LC.Name = "LC";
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
            var cond4 = ADX10 > 30;
            cond4.Name = "cond4";

            var islower = C < LC;
            islower.Name = "islower";
            // With N = 4, COUNT(islower, N) must reach 3. The threshold moves with N, so raising N
            // also raises the count required.
            var cond5 = COUNT(islower, N) >= (N-1);
            cond5.Name = "cond5";

            // With LC = 50 and L = 48.5 the change is -3 percent, which satisfies X = 3 because -3
            // <= -3.
            var cond6 = 100 * ((L - LC) / (LC)) <= (-X);
            cond6.Name = "cond6";
            var cond7 = RSI(CLOSE, 2) < Y;
            cond7.Name = "cond7";
            
            // Put them all together            
            var res = cond1a & cond1b & cond2 & cond3 & cond4 & cond5 & cond6 & cond7;
            res.Name = "event";

            return new FormulaPackage(new FormulaData[] {res});
        }
        
        public override string LongName
        {
            get
            {
                return "";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
