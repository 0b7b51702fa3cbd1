/*
 * Flags bars with 1.0 or -1.0 when RNG (H - L) on this bar and on REF by 1 both exceed
 * REF(HHV(RNG, 7.0), 2.0), and O and C sit in opposite thirds of each bar's range, with the
 * pattern reversed between the two bars. The a conditions give 1.0, the b conditions give -1.0,
 * and any other bar gets 0.0. A constant Zero line is returned with A.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_2_Bar_Reversal : FormulaBase
    {
        public HK_2_Bar_Reversal()
        {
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

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData RNG = H - L;
            RNG.Name = "RNG";
            FormulaData Con1a = RNG > REF(HHV(RNG, 7.0), 2.0);
            Con1a.Name = "Con1a";
            FormulaData Con2a = REF(RNG, 1.0) > REF(HHV(RNG, 7.0), 2.0);
            Con2a.Name = "Con2a";
            // The thresholds are fractions of RNG above L. With L = 10 and H = 20, RNG = 10, so
            // Con3a needs O <= 13.3 and Con4a needs C >= 16.6.
            FormulaData Con3a = O <= RNG * 0.33 + L;
            Con3a.Name = "Con3a";
            FormulaData Con4a = C >= RNG * 0.66 + L;
            Con4a.Name = "Con4a";
            FormulaData Con5a = REF(O, 1.0) >= REF(RNG, 1.0) * 0.66 + REF(L, 1.0);
            Con5a.Name = "Con5a";
            FormulaData Con6a = REF(C, 1.0) <= REF(RNG, 1.0) * 0.33 + REF(L, 1.0);
            Con6a.Name = "Con6a";
            // Con1b and Con2b repeat Con1a and Con2a exactly, so both sides share the same RNG
            // test.
            FormulaData Con1b = RNG > REF(HHV(RNG, 7.0), 2.0);
            Con1b.Name = "Con1b";
            FormulaData Con2b = REF(RNG, 1.0) > REF(HHV(RNG, 7.0), 2.0);
            Con2b.Name = "Con2b";
            FormulaData Con3b = C <= RNG * 0.33 + L;
            Con3b.Name = "Con3b";
            FormulaData Con4b = O >= RNG * 0.66 + L;
            Con4b.Name = "Con4B";
            FormulaData Con5b = REF(C, 1.0) >= REF(RNG, 1.0) * 0.66 + REF(L, 1.0);
            Con5b.Name = "Con5b";
            FormulaData Con6b = REF(O, 1.0) <= REF(RNG, 1.0) * 0.33 + REF(L, 1.0);
            Con6b.Name = "Con6b";
            // The a side is tested first, so a bar that meets both sides gets 1.0.
            FormulaData A = IF(Con1a & Con2a & Con3a & Con4a & Con5a & Con6a, new FormulaData(1.0), IF(Con1b & Con2b & Con3b & Con4b & Con5b & Con6b, new FormulaData(-1.0), new FormulaData(0.0)));
            A.Name = "A";
            A.SetAttrs("Colorstick");
            FormulaData Zero = new FormulaData(0.0);
            Zero.Name = "Zero";
            Zero.SetAttrs("ColorBlack");
            return new FormulaPackage(new FormulaData[] { A, Zero }, "");
        }
    }
}
