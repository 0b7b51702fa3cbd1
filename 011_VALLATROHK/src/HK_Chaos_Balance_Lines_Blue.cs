/*
 * Draws the 13-bar weighted average of the bar midpoint against its own value 8 bars earlier and
 * shades the gap, one brush where the current line is higher and another where it is lower; bars
 * where the two are equal get no shading.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;


	using static JalveVel.Edge.Scripting.FormulaBase;

	[UserCategory ("HK")]
	public class HK_Chaos_Balance_Lines_Blue: FormulaBase
	{
		public HK_Chaos_Balance_Lines_Blue ()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
			FormulaData A3 = WMA((H + L) / 2, 13);A3.Name=@"A3";A3.SetAttrs(@"Width2,ColorGreen");
			FormulaData RA3 = REF(WMA((H + L) / 2, 13), 8);RA3.Name=@"RA3";RA3.SetAttrs(@"Width2,ColorRed");
			FormulaData PlotUp = FILLRGN ((A3 > RA3), A3, RA3);PlotUp.SetAttrs(@"Brush#70008000");
			FormulaData PlotDn = FILLRGN ((A3 < RA3), RA3, A3);PlotDn.SetAttrs(@"Brush#70800000");
			 return new FormulaPackage(new FormulaData[] { A3, RA3, PlotUp, PlotDn}, "");
		}
		
			public override string LongName { get { return @"CBL Lines";}}
			public override string Description { get { return @"";}}
		}
}
