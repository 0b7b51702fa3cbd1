using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_10_ATR_w_18_EMA : FormulaBase
    {
        public double AN;
        public double BN;
        public double M;

        public HK_10_ATR_w_18_EMA()
        {
            // The strings after each name read as default, minimum and maximum: ATR length 10, EMA
            // length 18, width multiplier 1.618.
            AddParam("AN", "10", "0", "100");
            AddParam("BN", "18", "2", "1000");
            AddParam("M", "1.618", "1", "5");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData A = ATR(AN); A.Name = "A";
            FormulaData B = EMA((O + C) / 2, BN); B.Name = "B"; B.SetAttrs("Width2,ColorDarkBlue");
            FormulaData CH = B + A * M; CH.Name = "CH"; CH.SetAttrs("Width2,ColorRed");
            FormulaData CL = B - A * M; CL.Name = "CL"; CL.SetAttrs("Width2,ColorGreen");
            // Each level is CL plus a fraction of the width, which is 2 times A times M; with B at
            // 50, A at 2 and M at 1.618 the width is 6.472 and C87 sits at about 52.427.
            FormulaData C87 = (CH - CL) * 0.875 + CL; C87.Name = "C87"; C87.SetAttrs("ColorYellow");

            FormulaData C75 = (CH - CL) * 0.75 + CL; C75.Name = "C75"; C75.SetAttrs("ColorRed");
            FormulaData C62 = (CH - CL) * 0.625 + CL; C62.Name = "C62"; C62.SetAttrs("ColorGreen");
            // At one half the level lands exactly on B, because CL is B minus A times M.
            FormulaData C5 = (CH - CL) * 0.5 + CL; C5.Name = "C5"; C5.SetAttrs("Crossdot,ColorBlue");
            FormulaData C37 = (CH - CL) * 0.375 + CL; C37.Name = "C37"; C37.SetAttrs("ColorGreen");
            FormulaData C25 = (CH - CL) * 0.25 + CL; C25.Name = "C25"; C25.SetAttrs("ColorRed");

            FormulaData C12 = (CH - CL) * 0.125 + CL; C12.Name = "C12"; C12.SetAttrs("ColorYellow");
            // The fill colours mirror about the midline, so slices at matching distances above and
            // below share a colour.
            FormulaData Zone1 = FILLRGN(1, CH, C87); Zone1.SetAttrs("ExtendLR,Brush#35FFFF00");
            FormulaData Zone2 = FILLRGN(1, C87, C75); Zone2.SetAttrs("ExtendLR,Brush#35FF0000");
            FormulaData Zone3 = FILLRGN(1, C75, C62); Zone3.SetAttrs("ExtendLR,Brush#9598FB98");
            FormulaData Zone4 = FILLRGN(1, C62, C5); Zone4.SetAttrs("ExtendLR,Brush#2000FFFF");
            FormulaData Zone5 = FILLRGN(1, C5, C37); Zone5.SetAttrs("ExtendLR,Brush#2000FFFF");
            FormulaData Zone6 = FILLRGN(1, C37, C25); Zone6.SetAttrs("ExtendLR,Brush#9598FB98");
            FormulaData Zone7 = FILLRGN(1, C25, C12); Zone7.SetAttrs("ExtendLR,Brush#35FF0000");
            FormulaData Zone8 = FILLRGN(1, C12, CL); Zone8.SetAttrs("ExtendLR,Brush#35FFFF00");

            return new FormulaPackage(new FormulaData[] { B, CH, CL, C5, Zone1, Zone2, Zone3, Zone4, Zone5, Zone6, Zone7, Zone8 }, "");
        }

        public override string LongName => "Price_Plot";

        public override string Description => "";
    }
}
