/*
 * Rebuilds the stacked-DEMA long and short regimes, but returns only the two shaded regions and a
 * one-bar Event at each switch into the long regime. The regime lines are computed so the fills
 * can be drawn, but they are not themselves returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using FD = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_DeTrended_EMA_Long : FormulaBase
    {
        public double N;
        public HK_PS_DeTrended_EMA_Long()
        {
            // Integer period N with the values 55, 2 and 100, shared by all four EMA calls.
            AddParam("N", "55", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FD Var1; Var1 = EMA(CLOSE, N); Var1.Name = "Var1";
            FD Var2; Var2 = EMA(Var1, N); Var2.Name = "Var2";
            FD Var3; Var3 = Var1 - Var2 + Var1; Var3.Name = "Var3";
            Var1 = EMA(Var3, N); Var1.Name = "Var1";
            Var2 = EMA(Var1, N); Var2.Name = "Var2";
            FD Var4; Var4 = Var1 - Var2 + Var1; Var4.Name = "Var4";
            FD Var5; Var5 = Var3 / Var4; Var5.Name = "Var5";
            // a and b can never hold on the same bar, because Var3 > Var4 and Var3 < Var4 exclude
            // each other.
            FD a; a = Var3 > Var4 & Var5 > 1.05; a.Name = "a";
            FD b; b = Var3 < Var4 & Var5 < 0.95; b.Name = "b";
            FD Long; Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FD Short; Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FD R = FILLRGN(Long > 0, 0, Long); R.SetAttrs("Brush#50008000");
            FD R1 = FILLRGN(Short > 0, 0, Short); R1.SetAttrs("Brush#50800000");
            // CROSS above 0.5 is true only on the bar where Long steps from 0 to 1. For example,
            // Long 0,0,1,1 gives Event 0,0,1,0, so staying long does not fire again.
            FD Event; Event = CROSS(Long, 0.5); Event.Name = "Event";
            return new FormulaPackage(new FD[] { R, R1, Event }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
