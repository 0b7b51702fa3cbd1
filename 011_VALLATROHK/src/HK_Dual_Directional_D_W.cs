/*
 * Plots a directional oscillator: A is PDM minus MDM over N1 bars, A1 is the same over N2 bars,
 * and COMB is their sum. The package holds A1 and COMB plus four fills, so A shows only through
 * COMB.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Dual_Directional_D_W : FormulaBase
    {

        public double N1;
        public double N2;

        public HK_Dual_Directional_D_W()
        {
            AddParam("N1", "10", "0", "100", "", FormulaParamType.NORMAL);
            AddParam("N2", "50", "0", "500", "", FormulaParamType.NORMAL);
        }


        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = PDM(HIGH, LOW, N1) - MDM(HIGH, LOW, N1);
            A.Name = "A";
            A.SetAttrs("Width2,ColorBlue");
            FormulaData A1 = PDM(HIGH, LOW, N2) - MDM(HIGH, LOW, N2);
            A1.Name = "A1";
            A1.SetAttrs("Width2,ColorRed");
            FormulaData COMB = A + A1;
            COMB.Name = "COMB";
            COMB.SetAttrs("Width2,ColorGreen");
            SETHLINE(0);
            // While COMB is not negative, A2 shades from zero to the lower of COMB and A1; while
            // COMB is negative, A3 shades to the higher. A4 and A5 shade the gap between COMB and
            // A1 according to which is higher. For example, A = 5 and A1 = 3 give COMB = 8, so A2
            // fills 0 to 3 and A4 fills 3 to 8.
            FormulaData A2 = FILLRGN(COMB >= 0, MIN(COMB, A1), 0);
            A2.SetAttrs("ExtendLR,Brush#33008000");
            FormulaData A3 = FILLRGN(COMB < 0, MAX(COMB, A1), 0);
            A3.SetAttrs("ExtendLR,Brush#33800000");
            FormulaData A4 = FILLRGN(COMB > A1, COMB, A1);
            A4.SetAttrs("Brush#66008000");
            FormulaData A5 = FILLRGN(COMB < A1, COMB, A1);
            A5.SetAttrs("Brush#66800000");

            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { A1, COMB, A2, A3, A4, A5 });
        }
        public override string LongName
        {
            get { return "Osc"; }
        }
        public override string Description
        {
            get { return string.Empty; }
        }
    }
}
