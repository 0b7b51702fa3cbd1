/*
 * Registers twelve public double fields as integer-typed parameters of this formula class, and
 * gives each one a different starting value.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public partial class HK_6_EMA_Rank_w_MTF : FormulaBase
    {
        /// <summary>
        /// The fields are double, but each one is registered below with FormulaParamType.Integer.
        /// </summary>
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

        /// <summary>
        /// Calls are ordered by string sorting (N1, N10, N11, N12, N2…), not by number; nameof
        /// keeps each registered name in step with its field if the field is renamed.
        /// </summary>
        public HK_6_EMA_Rank_w_MTF()
        {
            // N1 to N6 get values rising by 3, from 3 to 18, and every call passes the same "0"
            // and "1000".
            AddParam(nameof(N1), "3", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N10), "60", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N11), "75", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N12), "90", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N2), "6", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N3), "9", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N4), "12", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N5), "15", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N6), "18", "0", "1000", "", FormulaParamType.Integer);
            // N7 to N12 get values rising by 15, from 15 to 90, so N7 has the same value as N5.
            AddParam(nameof(N7), "15", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N8), "30", "0", "1000", "", FormulaParamType.Integer);
            AddParam(nameof(N9), "45", "0", "1000", "", FormulaParamType.Integer);
        }
    }
}
