/*
 * Defines a formula in the HK user category whose constructor registers five named parameters,
 * alongside five public double fields with matching names.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public partial class DALDARA_HK_4_MA_Rank_Buttered_Binary_10X_BB60 : FormulaBase
    {
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double AMA;
        public double DALDARA;


        public DALDARA_HK_4_MA_Rank_Buttered_Binary_10X_BB60()
        {
            AddParam("BBN", "60", "10", "100", "");
            // The registered names Pz1 and Pz2 differ in letter case from the fields PZ1 and PZ2.
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            AddParam("AMA", "1", "0", "10", "");
            AddParam("DALDARA", "3", "0", "12", "");

        }
    }
}
