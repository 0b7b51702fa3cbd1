/*
 * Marks long and short regimes from two stacked double-exponential smoothings of the close, and
 * returns Long and Short as 0/1 series with a shaded fill under each. A regime flips only when the
 * two smoothings move more than 5% apart.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using FD = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_DeTrended_EMA : FormulaBase
    {
        public double N;
        public HK_PS_DeTrended_EMA()
        {
            // Registers the integer parameter N with the values 55, 2 and 100. N is the period of
            // every EMA in Run.
            AddParam("N", "55", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FD Var1; Var1 = EMA(CLOSE, N); Var1.Name = "Var1";
            FD Var2; Var2 = EMA(Var1, N); Var2.Name = "Var2";
            // 2*EMA - EMA(EMA) is a double exponential moving average. Var4 repeats the step on
            // Var3, so Var4 trails Var3.
            FD Var3; Var3 = Var1 - Var2 + Var1; Var3.Name = "Var3";
            Var1 = EMA(Var3, N); Var1.Name = "Var1";
            Var2 = EMA(Var1, N); Var2.Name = "Var2";
            FD Var4; Var4 = Var1 - Var2 + Var1; Var4.Name = "Var4";
            FD Var5; Var5 = Var3 / Var4; Var5.Name = "Var5";
            FD a; a = Var3 > Var4 & Var5 > 1.05; a.Name = "a";
            FD b; b = Var3 < Var4 & Var5 < 0.95; b.Name = "b";
            // Long is 1 while the latest a is nearer than the latest b; for example, a 3 bars ago
            // and b 10 bars ago gives Long 1 and Short 0.
            FD Long; Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FD Short; Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FD R = FILLRGN(Long > 0, 0, Long); R.SetAttrs("Brush#50008000");
            FD R1 = FILLRGN(Short > 0, 0, Short); R1.SetAttrs("Brush#50800000");
            return new FormulaPackage(new FD[] { Long, Short, R, R1 }, "");
        }
        public override string LongName => "System";
        public override string Description => "";
    }
}
