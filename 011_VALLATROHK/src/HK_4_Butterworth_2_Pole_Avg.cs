/*
 * Draws four 2-pole Butterworth filters of the bar's open-close midpoint, with periods N1 to N4.
 * It then shades the gap inside two pairs. The fast pair A1/A2 gets one colour when A1 is above
 * and another when it is below. The slow pair A3/A4 is shaded the same way with a more transparent
 * brush.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

	[UserCategory("HK")]
	public class HK_4_Butterworth_2_Pole_Avg : FormulaBase
	{
		/// <summary>
		/// Filter periods read by Run, each registered as an integer parameter in the constructor.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		
		public HK_4_Butterworth_2_Pole_Avg() : base()
		{
			base.AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
			base.AddParam("N2", "6", "0", "150", "", FormulaParamType.Integer);
			base.AddParam("N3", "15", "0", "500", "", FormulaParamType.Integer);
			base.AddParam("N4", "30", "0", "750", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{

			base.DataProvider = DP;

			FormulaData A1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1); A1.Name = "A1" ;A1.SetAttrs("width2,ColorCyan");
			FormulaData A2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2); A2.Name = "A2" ;A2.SetAttrs("width2,ColorMagenta");
			FormulaData A3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3); A3.Name = "A3" ;A3.SetAttrs("width2,ColorBlue");
			FormulaData A4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N4); A4.Name = "A4" ;A4.SetAttrs("width2,ColorRed");
			// The comparisons are strict, so on a bar where a pair is equal, neither fill of that
			// pair is drawn.
			FormulaData PlotB1 = FILLRGN((A1 > A2), A1, A2); PlotB1.SetAttrs("Brush#9500FFFF");
			FormulaData PlotB2 = FILLRGN((A1 < A2), A1, A2); PlotB2.SetAttrs("Brush#95FF00FF");
			FormulaData PlotB3 = FILLRGN((A3 > A4), A3, A4); PlotB3.SetAttrs("Brush#300000FF");
			FormulaData PlotB4 = FILLRGN((A3 < A4), A3, A4); PlotB4.SetAttrs("Brush#30FF0000");

			// All four lines and all four fills are returned, with the lines ahead of the fills.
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
