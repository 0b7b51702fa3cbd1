/*
 * Compares three securities chosen by parameters and marks which one leads. Each close series is
 * loaded with FML and turned into RORPCT over N bars. Each 0/1 flag is 1 only where its value is
 * strictly above the larger of the other two. The three flags are returned with filled regions in
 * their own colours, so the chart is shaded by whichever security leads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gary_AntonaccI_Dual_Mo_DORVITIX_ETF : FormulaBase
    {
        public double N;
        public string AGG = "";
        public string SPY = "";
        public string VEU = "";
        public HK_Gary_AntonaccI_Dual_Mo_DORVITIX_ETF()
        {
            // Flag numbering follows the SCA order below, not this parameter order: Binary1 is
            // AGG, Binary2 is VEU and Binary3 is SPY.
            AddParam("AGG", "AGG", "", "", "", FormulaParamType.Security);
            AddParam("N", "40", "0", "300", "");
            AddParam("SPY", "SPY", "", "", "", FormulaParamType.Security);
            AddParam("VEU", "VEU", "", "", "", FormulaParamType.Security);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var SCA1 = FML(AGG, "C");
            SCA1.Name = "SCA1";
            var SCA2 = FML(VEU, "C");
            SCA2.Name = "SCA2";
            var SCA3 = FML(SPY, "C");
            SCA3.Name = "SCA3";

            var A1 = RORPCT(SCA1, N);
            A1.Name = "A1";
            var A2 = RORPCT(SCA2, N);
            A2.Name = "A2";
            var A3 = RORPCT(SCA3, N);
            A3.Name = "A3";

            // A tie at the top leaves every tied flag at 0. Example: A1 = 5, A2 = 5, A3 = 2 gives
            // 0, 0, 0, so no region is filled on such bars.
            var Binary1 = IF(A1 > MAX(A2, A3), 1, 0);
            Binary1.Name = "Binary1";
            Binary1.SetAttrs("Width2,ColorRED");
            var Binary2 = IF(A2 > MAX(A1, A3), 1, 0);
            Binary2.Name = "Binary2";
            Binary2.SetAttrs("Width2,ColorBlue");
            var Binary3 = IF(A3 > MAX(A1, A2), 1, 0);
            Binary3.Name = "Binary3";
            Binary3.SetAttrs("Width2,ColorGreen");
            var FILLRGN2 = FILLRGN(Binary1 == 1, 1, 0);
            FILLRGN2.SetAttrs("ExtendLR,Brush#95FF0000");
            var FILLRGN5 = FILLRGN(Binary2 == 1, 1, 0);
            FILLRGN5.SetAttrs("ExtendLR,Brush#9500FFFF");
            var FILLRGN6 = FILLRGN(Binary3 == 1, 1, 0);
            FILLRGN6.SetAttrs("ExtendLR,Brush#95008000");
            return new FormulaPackage(new FormulaData[] { Binary1, Binary2, Binary3, FILLRGN2, FILLRGN5, FILLRGN6 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Binary";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion
    }

}
