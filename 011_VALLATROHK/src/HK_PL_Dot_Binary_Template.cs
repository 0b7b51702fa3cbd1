/*
 * Builds the TC score, the sum of three ±1 tests of the close against lagged 60, 15 and 3 bar
 * typical-price averages. From it, it derives the bar-to-bar change and four transition signals.
 * These are returned as unstyled data series rather than fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PL_Dot_Binary_Template : FormulaBase
    {
        public HK_PL_Dot_Binary_Template()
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

            FormulaData Con1 = IF(CLOSE >= DD, 1, -1);
            Con1.Name = "Con1";
            FormulaData Con2 = IF(CLOSE >= WD, 1, -1);
            Con2.Name = "Con2";
            FormulaData Con3 = IF(CLOSE >= MD, 1, -1);
            Con3.Name = "Con3";
            FormulaData TC = Con1 + Con2 + Con3;
            TC.Name = "TC";
            TC.SetAttrs(" Width3,ColorBlack");
            // Change since the previous bar; TC moves in steps of 2, so the values are even, from
            // -6 to 6.
            FormulaData DiffTC = TC - REF(TC, 1);
            DiffTC.Name = "Diff";
            DiffTC.SetAttrs("ColorRed");
            // Sig3 is ±3 when TC reaches an extreme straight from the opposite sign, Sig2 is ±2
            // when it reaches ±1 from the opposite sign, and Sig1 is ±1 when it moves from ±1 to
            // ±3 on the same side.
            FormulaData Sig3 = IF(TC == 3 & REF(TC, 1) < 0, 3, IF(TC == -3 & REF(TC, 1) > 0, -3, 0));
            Sig3.Name = "Sig3";
            FormulaData Sig2 = IF(TC == 1 & REF(TC, 1) < 0, 2, IF(TC == -1 & REF(TC, 1) > 0, -2, 0));
            Sig2.Name = "Sig2";
            FormulaData Sig1 = IF(TC == 3 & REF(TC, 1) == 1, 1, IF(TC == -3 & REF(TC, 1) == -1, -1, 0));
            Sig1.Name = "Sig1";
            // TC is never 0, so a zero cross is a sign flip; a move from -1 to 3 sets Sig0 = 1 and
            // Sig3 = 3 on the same bar.
            FormulaData Sig0 = IF(CROSSABOVE(TC, 0), 1, IF(CROSSBELOW(TC, 0), -1, 0));
            Sig0.Name = "Sig0";
            return new FormulaPackage(new FormulaData[] { TC, DiffTC, Sig3, Sig2, Sig1, Sig0 }, "");
        }
        public override string LongName
        {
            get { return "Template"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
