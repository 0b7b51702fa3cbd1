/*
 * Classifies each bar by where it sits against the 20-bar average of the close and draws the
 * result as lines and shaded bands. A bar wholly below the average gives -2, one wholly above
 * gives 2, and one whose high is above while its low touches or is under it gives a band from 1 to
 * -1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Directional_Breakout : FormulaBase
    {
        public HK_Directional_Breakout()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData DD, DU, ND1, ND2, F1, F2;

            DD = IF(H < MA(C, 20), -2, 0); DD.Name = "DD"; DD.SetAttrs("Width2,ColorRed");
            DU = IF(L > MA(C, 20), 2, 0); DU.Name = "DU"; DU.SetAttrs("Width2,ColorGreen");

            // The three cases cannot overlap, since a low above the average puts the high above it
            // too. A bar whose high exactly equals the average meets none of them and gets no
            // band.
            FormulaData FirstChoice = (H > MA(C, 20)) & (L <= MA(C, 20)); FirstChoice.Name = "C1";

            ND1 = IF(FirstChoice, 1, 0); ND1.Name = "ND1"; ND1.SetAttrs("width2,ColorBlue");

            ND2 = IF(FirstChoice, -1, 0);
            ND2.Name = "ND2";
            ND2.SetAttrs("Width2,ColorBlue");


            F1 = FILLRGN(DU == 2, DU, ND1);
            F1.SetAttrs("Brush#3000FF00");

            F2 = FILLRGN(DD == -2, DD, ND2);
            F2.SetAttrs("Brush#30FF0000");

            FormulaData F3 = FILLRGN(ND1 == 1 & ND2 == -1, ND1, ND2);
            F3.SetAttrs("Brush#500000FF");

            return new FormulaPackage(new FormulaData[] { DD, DU, ND1, ND2, F1, F2, F3 });
        }

        public override string LongName
        {
            get
            {
                return "Breakout";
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
