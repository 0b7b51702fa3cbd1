/*
 * Declares twelve numeric fields, N1 to N12, and the constructor passes each one's name, a
 * default, a lower and an upper value as text to AddParam, typed as a number.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public partial class HK_6_EMA_Rank_w_MTF_w_Pointscore : FormulaBase
    {
        public double N1, N2, N3, N4, N5, N6, N7, N8, N9, N10, N11, N12;
        public HK_6_EMA_Rank_w_MTF_w_Pointscore()
        {
            // Calls run in text order of the names, so N10 to N12 follow N1. Defaults rise by 3
            // from N1 to N6 (3 to 18) and by 15 from N7 to N12 (15 to 90). Every call uses 0 to
            // 1000.
            AddParam("N1", "3", "0", "1000", "", FormulaParamType.Number);
            AddParam("N10", "60", "0", "1000", "", FormulaParamType.Number);
            AddParam("N11", "75", "0", "1000", "", FormulaParamType.Number);
            AddParam("N12", "90", "0", "1000", "", FormulaParamType.Number);
            AddParam("N2", "6", "0", "1000", "", FormulaParamType.Number);
            AddParam("N3", "9", "0", "1000", "", FormulaParamType.Number);
            AddParam("N4", "12", "0", "1000", "", FormulaParamType.Number);
            AddParam("N5", "15", "0", "1000", "", FormulaParamType.Number);
            AddParam("N6", "18", "0", "1000", "", FormulaParamType.Number);
            AddParam("N7", "15", "0", "1000", "", FormulaParamType.Number);
            AddParam("N8", "30", "0", "1000", "", FormulaParamType.Number);
            AddParam("N9", "45", "0", "1000", "", FormulaParamType.Number);
        }
    }
}
