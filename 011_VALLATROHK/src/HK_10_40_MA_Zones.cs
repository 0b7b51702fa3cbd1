/*
 * Draws two bands, each one percent either side of a Hull moving average of the close (10 and 40
 * bars), and shades inside each band; Run returns the four edges and two fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_10_40_MA_Zones : FormulaBase
    {
        public HK_10_40_MA_Zones()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = HULLMA(C, 10); A.Name = "A";
            FormulaData B = HULLMA(C, 40); B.Name = "B";
            FormulaData AUB = A * 1.01; AUB.Name = "AUB"; AUB.SetAttrs("ColorGreen");
            // Mirroring the upper edge about A gives A times 0.99, so with A at 100 the band runs
            // from 101 down to 99.
            FormulaData ALB = 2 * A - AUB; ALB.Name = "ALB"; ALB.SetAttrs("ColorGreen");
            FormulaData BUB = B * 1.01; BUB.Name = "BUB"; BUB.SetAttrs("ColorRed");
            FormulaData BLB = 2 * B - BUB; BLB.Name = "BLB"; BLB.SetAttrs("ColorRed");
            // The constant 1 is the fill condition, so the band is shaded on every bar.
            FormulaData Zone1 = FILLRGN(1, AUB, ALB); Zone1.SetAttrs("Brush#200000C0");
            FormulaData Zone2 = FILLRGN(1, BUB, BLB); Zone2.SetAttrs("Brush#200000C0");
            return new FormulaPackage(new FormulaData[] { AUB, ALB, BUB, BLB, Zone1, Zone2 }, "");
        }

        public override string LongName => "Zones";

        public override string Description => "";
    }
}
