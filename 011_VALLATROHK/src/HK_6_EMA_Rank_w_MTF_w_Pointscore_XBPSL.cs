/*
 * Declares thirteen numeric settings for a formula and registers each one in the constructor with
 * the scripting base class, giving a default, a lower bound, an upper bound and an integer type.
 * Each registered name matches a field name.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public partial class HK_6_EMA_Rank_w_MTF_w_Pointscore_XBPSL : FormulaBase
    {
        public double N1;
        public double N10;
        public double N11;
        public double N12;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;
        public double PSL;

        public HK_6_EMA_Rank_w_MTF_w_Pointscore_XBPSL()
        {
            // Registration follows text sort order, so N10 to N12 come before N2. The default
            // lengths fall into two ladders: N1 to N6 step by 3 (3, 6, … 18), and N7 to N12 step
            // by 15 (15, 30, … 90).
            AddParam("N1", "3", "0", "1000", "", FormulaParamType.Int);
            AddParam("N10", "60", "0", "1000", "", FormulaParamType.Int);
            AddParam("N11", "75", "0", "1000", "", FormulaParamType.Int);
            AddParam("N12", "90", "0", "1000", "", FormulaParamType.Int);
            AddParam("N2", "6", "0", "1000", "", FormulaParamType.Int);
            AddParam("N3", "9", "0", "1000", "", FormulaParamType.Int);
            AddParam("N4", "12", "0", "1000", "", FormulaParamType.Int);
            AddParam("N5", "15", "0", "1000", "", FormulaParamType.Int);
            AddParam("N6", "18", "0", "1000", "", FormulaParamType.Int);
            AddParam("N7", "15", "0", "1000", "", FormulaParamType.Int);
            AddParam("N8", "30", "0", "1000", "", FormulaParamType.Int);
            AddParam("N9", "45", "0", "1000", "", FormulaParamType.Int);
            // PSL defaults to 0, the midpoint of its symmetric bounds.
            AddParam("PSL", "0", "-20.5", "20.5", "", FormulaParamType.Int);
        }
    }
}
