/*
 * Draws the same four Butterworth filters of the open-close midpoint, with the same paired fills,
 * but shifts every line by DISPLACE bars. Each bar therefore shows the filter value from DISPLACE
 * bars earlier.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

	[UserCategory("HK")]
	public class HK_4_Butterworth_2_Pole_Avg_Displaced : FormulaBase
	{
		/// <summary>
		/// Bar shift read by Run; it is registered in the constructor under the parameter name
		/// Displace.
		/// </summary>
		public double DISPLACE;
		/// <summary>
		/// Filter periods, each registered as an integer parameter in the constructor.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		
		public HK_4_Butterworth_2_Pole_Avg_Displaced() : base()
		{
			base.AddParam("Displace", "3", "0", "100", "", FormulaParamType.Integer);
			base.AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
			base.AddParam("N2", "6", "0", "150", "", FormulaParamType.Integer);
			base.AddParam("N3", "15", "0", "500", "", FormulaParamType.Integer);
			base.AddParam("N4", "30", "0", "750", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{

			base.DataProvider = DP;

			// REF applies the shift after filtering. Example: with DISPLACE 3, the A1 value on bar
			// 20 is the filter result from bar 17, and the first 3 bars have no source bar to take
			// a value from.
			FormulaData A1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1), DISPLACE); A1.Name = "A1";A1.SetAttrs("width2,ColorCyan");
			FormulaData A2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2), DISPLACE); A2.Name = "A2";A2.SetAttrs("width2,ColorMagenta");
			FormulaData A3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3), DISPLACE); A3.Name = "A3";A3.SetAttrs("width2,ColorBlue");
			FormulaData A4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N4), DISPLACE); A4.Name = "A4";A4.SetAttrs("width2,ColorRed");
			// The fills compare the shifted lines, so each crossing within a pair shows up
			// DISPLACE bars after it occurs in the unshifted filters.
			FormulaData PlotB1 = FILLRGN((A1 > A2), A1, A2); PlotB1.SetAttrs("Brush#9500FFFF");
			FormulaData PlotB2 = FILLRGN((A1 < A2), A1, A2); PlotB2.SetAttrs("Brush#95FF00FF");
			FormulaData PlotB3 = FILLRGN((A3 > A4), A3, A4); PlotB3.SetAttrs("Brush#300000FF");
			FormulaData PlotB4 = FILLRGN((A3 < A4), A3, A4); PlotB4.SetAttrs("Brush#30FF0000");

			return new FormulaPackage(new FormulaData[]{A1, A2, A3, A4, PlotB1, PlotB2, PlotB3, PlotB4}, "");
			
		}
	    
		public override string LongName
		{
			get { return ""; }
		}
	    
		public override string Description
		{
			get { return ""; }
		}
	}
}
