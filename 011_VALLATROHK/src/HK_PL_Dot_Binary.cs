/*
 * Scores where the close stands against three lagged typical-price averages of 60, 15 and 3 bars.
 * Each comparison adds +1 at or above and -1 below, and the sum TC is plotted as a stepped
 * oscillator. Six stacked fills shade TC between its level and the 2, 1, 0, -1 and -2 lines, and
 * only TC and the fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PL_Dot_Binary : FormulaBase
    {
        public HK_PL_Dot_Binary()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MD = REF(MA((H + L + C) / 3, 60), 1);
            MD.Name = "MD";
            MD.SetAttrs("width3,ColorGray");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorGray");
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorLime");
            // A close exactly equal to the average counts as +1, since the test is >=.
            FormulaData Con1 = IF(CLOSE >= DD, 1, -1);
            Con1.Name = "Con1";
            FormulaData Con2 = IF(CLOSE >= WD, 1, -1);
            Con2.Name = "Con2";
            FormulaData Con3 = IF(CLOSE >= MD, 1, -1);
            Con3.Name = "Con3";
            // TC can only be -3, -1, 1 or 3; a close above DD and WD but below MD gives 1 + 1 - 1
            // = 1.
            FormulaData TC = Con1 + Con2 + Con3;
            TC.Name = "TC";
            TC.SetAttrs(" Width3,ColorBlack");
            // The fills overlap: at TC = 3 the first three apply, so the band from 2 to 3 is
            // covered three times, 1 to 2 twice and 0 to 1 once; at TC = 1 only Fill3 applies.
            FormulaData Fill1 = FILLRGN(TC > 2, TC, 2);
            Fill1.SetAttrs("Brush#45008000");
            FormulaData Fill2 = FILLRGN(TC > 1, TC, 1);
            Fill2.SetAttrs("Brush#45008000");
            FormulaData Fill3 = FILLRGN(TC > 0, TC, 0);
            Fill3.SetAttrs("Brush#45008000");
            FormulaData Fill4 = FILLRGN(TC < 0, TC, 0);
            Fill4.SetAttrs("Brush#458B008B");
            FormulaData Fill5 = FILLRGN(TC < -1, TC, -1);
            Fill5.SetAttrs("Brush#458B008B");
            FormulaData Fill6 = FILLRGN(TC < -2, TC, -2);
            Fill6.SetAttrs("Brush#458B008B");
            return new FormulaPackage(new FormulaData[] { TC, Fill1, Fill2, Fill3, Fill4, Fill5, Fill6 }, "");
        }
        public override string LongName
        {
            get { return "Osc"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
