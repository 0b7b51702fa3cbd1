/*
 * Defines a formula in the "HK" user category that exposes twelve tunable integer parameters, N1
 * to N12, each paired with a public double field of the same name.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
	/// <summary>
	/// Tilson_6_EMA_Rank_w_MTF
	/// </summary>
	[UserCategory("HK")]
	public partial class HK_Tilson_6_EMA_Rank_w_MTF : FormulaBase
	{
		#region Parameter/Variable Declarations

		/// <summary>
		/// Each field shares its name with a parameter registered in the constructor; the fields
		/// are double although the parameters are declared INTEGER.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
		public double N10;
		public double N11;
		public double N12;
       
        #endregion
        
        /// <summary>
        /// Registers the parameters in text order (N1, N10–N12, then N2–N9), each with "0" and
        /// "1000" as its third and fourth arguments. Defaults are 3, 6, 9, 12, 15, 18 for N1–N6 and
        /// 15, 30, 45, 60, 75, 90 for N7–N12.
        /// </summary>
        public  HK_Tilson_6_EMA_Rank_w_MTF()
		{
			AddParam("N1", "3", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N10", "60", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N11", "75", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N12", "90", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N2", "6", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N3", "9", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N4", "12", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N5", "15", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N6", "18", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N7", "15", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N8", "30", "0", "1000", "", FormulaParamType.INTEGER);
			AddParam("N9", "45", "0", "1000", "", FormulaParamType.INTEGER);
		}
	}
}
