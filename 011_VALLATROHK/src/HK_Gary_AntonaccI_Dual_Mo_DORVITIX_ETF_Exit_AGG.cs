/*
 * Produces an exit event for the AGG parameter within the same three-way comparison. It builds the
 * same leader flags as the shaded version, then returns only the bar where the AGG flag drops out
 * of the lead.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gary_AntonaccI_Dual_Mo_DORVITIX_ETF_Exit_AGG : FormulaBase
    {
        public double N;
        public string AGG = "";
        public string SPY = "";
        public string VEU = "";
        public HK_Gary_AntonaccI_Dual_Mo_DORVITIX_ETF_Exit_AGG()
        {
            AddParam("AGG", "AGG", "", "", "", FormulaParamType.Security);
            // N defaults to 40 within 0–300 and sets the RORPCT lookback for all three series.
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

            // Binary1 is 1 only while AGG's value is strictly greater than both others; a tie for
            // first gives 0.
            var Binary1 = IF(A1 > MAX(A2, A3), 1, 0);
            Binary1.Name = "Binary1";
            Binary1.SetAttrs("Width2,ColorRED");
            var Binary2 = IF(A2 > MAX(A1, A3), 1, 0);
            Binary2.Name = "Binary2";
            Binary2.SetAttrs("Width2,ColorBlue");
            var Binary3 = IF(A3 > MAX(A1, A2), 1, 0);
            Binary3.Name = "Binary3";
            Binary3.SetAttrs("Width2,ColorGreen");

            // Binary1 is only ever 0 or 1, so the 0.05 threshold is crossed only when the flag
            // goes from 1 to 0. That happens when AGG's lead passes to VEU or SPY, or to a tie.
            var Event = CROSSBELOW(Binary1,0.05);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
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
