using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    // <remarks>
    // UserCategory: HK
    // </remarks>
    [UserCategory("HK")]
    public partial class HK_6_EMA_Rank_w_MTF_Short_Cross_WRank : FormulaBase
    {
        // N1
        public double N1;
        // N10
        public double N10;
        // N11
        public double N11;
        // N12
        public double N12;
        // N2
        public double N2;
        // N3
        public double N3;
        // N4
        public double N4;
        // N5
        public double N5;
        // N6
        public double N6;
        // N7
        public double N7;
        // N8
        public double N8;
        // N9
        public double N9;

        /// <summary>
        /// Registers the twelve period settings with the host, each as a double defaulting between
        /// 3 and 90 and bounded 0 to 1000. Registration order is N1, N10, N11, N12, then N2 to N9,
        /// not numeric order, so any list built from it follows that sequence. N5 and N7 both
        /// default to 15. The "0" minimum means a zero period can reach the formula, so code using
        /// these values must handle it. Each name passed to AddParam matches a public field of the
        /// same name, so renaming one side alone breaks the pairing.
        /// </summary>
        public HK_6_EMA_Rank_w_MTF_Short_Cross_WRank()
        {
            // <param name="N1" default="3" min="0" max="1000" />
            AddParam("N1", "3", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N10" default="60" min="0" max="1000" />
            AddParam("N10", "60", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N11" default="75" min="0" max="1000" />
            AddParam("N11", "75", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N12" default="90" min="0" max="1000" />
            AddParam("N12", "90", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N2" default="6" min="0" max="1000" />
            AddParam("N2", "6", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N3" default="9" min="0" max="1000" />
            AddParam("N3", "9", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N4" default="12" min="0" max="1000" />
            AddParam("N4", "12", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N5" default="15" min="0" max="1000" />
            AddParam("N5", "15", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N6" default="18" min="0" max="1000" />
            AddParam("N6", "18", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N7" default="15" min="0" max="1000" />
            AddParam("N7", "15", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N8" default="30" min="0" max="1000" />
            AddParam("N8", "30", "0", "1000", "", FormulaParamType.FPT_Double);
            // <param name="N9" default="45" min="0" max="1000" />
            AddParam("N9", "45", "0", "1000", "", FormulaParamType.FPT_Double);
        }
    }
}
