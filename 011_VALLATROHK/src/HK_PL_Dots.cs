/*
 * Plots MA of (H + L + C) / 3 over 60, 15 and 3 bars, each read one bar back, plus DD read one
 * more bar back as DD1. The gap between DD and DD1 is filled with one brush when DD rose or held,
 * and another when it fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dots : FormulaBase
    {
        public HK_PL_Dots()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MD = REF(MA((H + L + C) / (FormulaData)3, 60), 1);
            MD.Name = "MD";
            MD.SetAttrs("width2,ColorBlue");
            FormulaData WD = REF(MA((H + L + C) / (FormulaData)3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width2,ColorRed");
            FormulaData DD = REF(MA((H + L + C) / (FormulaData)3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorLime");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // >= sends ties to J, so a flat DD takes J's brush, and K covers only strict falls.
            FormulaData J = FILLRGN(DD >= DD1, DD, DD1);
            J.SetAttrs("Brush#FF7FFF00");
            FormulaData K = FILLRGN(DD < DD1, DD, DD1);
            K.SetAttrs("Brush#FF228822");
            return new FormulaPackage(new[] { MD, WD, DD, DD1, J, K }, "");
        }

        public override string LongName => "Ma's";
        public override string Description => "";
    }
}
