using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HighJump : FormulaBase
    {
        public HighJump()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MA17 = MA(C, 17); MA17.Name = "MA17";
            FormulaData MA50 = MA(C, 50); MA50.Name = "MA50";
            FormulaData MA200 = MA(C, 200); MA200.Name = "MA200";
            
            // With H 110 and averages 100, 105 and 88 the terms are 10, about 4.76 and 25, so
            // HighJump is about 39.76.
            FormulaData PCT17 = 100 * (H - MA17) / MA17; PCT17.Name = "PCT17";
            FormulaData PCT50 = 100 * (H - MA50) / MA50; PCT50.Name = "PCT50";
            FormulaData PCT200 = 100 * (H - MA200) / MA200; PCT200.Name = "PCT200";

            FormulaData HighJump = PCT17 + PCT50 + PCT200; HighJump.Name = "HighJump";

            FormulaData Up = FILLRGN(HighJump > 0, HighJump, 0); Up.Name = "Up"; Up.SetAttrs("ExtendLR,Brush#2087CEFA");
            // Both fills share one brush, so colour alone does not tell above from below zero.
            FormulaData DN = FILLRGN(HighJump < 0, HighJump, 0); DN.Name = "DN"; DN.SetAttrs("ExtendLR,Brush#2087CEFA");
            FormulaData HH = HHV(HighJump, 200); HH.Name = "HH"; HH.SetAttrs("Width2");
            return new FormulaPackage(new FormulaData[] { HighJump, Up, DN, HH }, "");
        }

        public override string LongName => "High Jump";

        public override string Description => "";
    }
}
