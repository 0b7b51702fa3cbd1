/*
 * Emits a single event series marking where the 13-bar weighted average of the bar midpoint
 * crosses above its own value from 8 bars earlier; the two lines only feed CROSSABOVE and are not
 * returned.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;


	using static JalveVel.Edge.Scripting.FormulaBase;

	[UserCategory ("HK")]
	public class HK_Chaos_Balance_Lines_Blue_Long: FormulaBase
	{
		public HK_Chaos_Balance_Lines_Blue_Long ()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
			FormulaData A3 = WMA((H + L) / 2, 13);A3.Name=@"A3";A3.SetAttrs(@"Width2,ColorGreen");
			FormulaData RA3 = REF(WMA((H + L) / 2, 13), 8);RA3.Name=@"RA3";RA3.SetAttrs(@"Width2,ColorRed");
			FormulaData Event = CROSSABOVE((A3), (RA3));Event.Name=@"Event";Event.SetAttrs(@"Width3,ColorGreen");
			 return new FormulaPackage(new FormulaData[] { Event}, "");
		}
		
			public override string LongName { get { return @"Event";}}
			public override string Description { get { return @"";}}
		}
}
