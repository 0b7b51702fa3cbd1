/*
 * Declares twelve public double fields, N1 through N12, and the constructor registers a parameter
 * of the same name for each through AddParam.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public partial class HK_6_EMA_Rank_w_MTF_Long_Cross_WRank : FormulaBase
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

		public HK_6_EMA_Rank_w_MTF_Long_Cross_WRank()
        {
			// Calls run in string sort order, so N10 to N12 come before N2. Each passes its own
			// numeric string, then "0", "1000", an empty string and 0. N5 and N7 both get "15".
			base.AddParam("N1", "3", "0", "1000", "", 0);
			base.AddParam("N10", "60", "0", "1000", "", 0);
			base.AddParam("N11", "75", "0", "1000", "", 0);
			base.AddParam("N12", "90", "0", "1000", "", 0);
			base.AddParam("N2", "6", "0", "1000", "", 0);
			base.AddParam("N3", "9", "0", "1000", "", 0);
			base.AddParam("N4", "12", "0", "1000", "", 0);
			base.AddParam("N5", "15", "0", "1000", "", 0);
			base.AddParam("N6", "18", "0", "1000", "", 0);
			base.AddParam("N7", "15", "0", "1000", "", 0);
			base.AddParam("N8", "30", "0", "1000", "", 0);
			base.AddParam("N9", "45", "0", "1000", "", 0);
		}
    }
}
