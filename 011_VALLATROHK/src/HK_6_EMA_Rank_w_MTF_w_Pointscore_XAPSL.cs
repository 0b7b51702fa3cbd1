/*
 * Declares a formula class with thirteen public double fields and a constructor that makes one
 * AddParam call per field, each using the field's name as text. Every call passes a value that
 * lies between the next two, such as 3 for N1 within 0 and 1000.
 */
using Microsoft.VisualBasic;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public partial class HK_6_EMA_Rank_w_MTF_w_Pointscore_XAPSL : FormulaBase
    {
        /// <summary>
        /// The constructor never assigns these fields, so each starts at 0 on a new instance.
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
        public double PSL;

        public HK_6_EMA_Rank_w_MTF_w_Pointscore_XAPSL()
        {
            // Calls follow text sort order, placing N10 to N12 between N1 and N2, the same as the
            // field declarations.
            this.AddParam("N1", "3", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N10", "60", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N11", "75", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N12", "90", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N2", "6", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N3", "9", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N4", "12", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N5", "15", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N6", "18", "0", "1000", "", default(FormulaParamType));
            // N1 to N6 step by 3 from 3 to 18, while N7 to N12 step by 15 from 15 to 90.
            this.AddParam("N7", "15", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N8", "30", "0", "1000", "", default(FormulaParamType));
            this.AddParam("N9", "45", "0", "1000", "", default(FormulaParamType));
            // Only PSL has a range centered on zero with fractional ends, -20.5 to 20.5, and a
            // default of 0.
            this.AddParam("PSL", "0", "-20.5", "20.5", "", default(FormulaParamType));
        }
    }
}
