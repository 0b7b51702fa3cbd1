/*
 * Gates the system 3 bar patterns with a trend filter, TD. TD is 1 or -1 only after five straight
 * closes on one side of the 105-bar average of the close. Long needs the bullish pattern to be
 * newer and TD positive, and Short is the mirror case.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_3_w_105CC : FormulaBase 
	{
		#region "Constructor"
		public HK_PS_Pattern_Trading_System_3_w_105CC()
		{
			
		}
		#endregion
		
		#region "Method"
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			FormulaPackage Package;
			DataProvider = DP;
			//
			FormulaData TD = IF((SUM((C < MA(C, 105)), 5) > 4), -1, IF((SUM((C > MA(C, 105)), 5) > 4), 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			FormulaData A1 = FML(DP, "Aroon(14)[Up]");
			A1.Name = "A1";
			FormulaData A2 = FML(DP, "Aroon(14)[Down]");
			A2.Name = "A2";
			FormulaData a;
			a = (((C > O) & (O > REF(C, 1))) & (C >= ((H + L) / 2)));
			a.Name = "a";
			FormulaData b;
			b = (((C < O) & (O < REF(C, 1))) & (C <= ((H + L) / 2)));
			b.Name = "b";
			// When TD is 0, neither Long nor Short holds, whichever pattern is more recent.
			FormulaData Long = (((BARSSINCE((a)) < BARSSINCE((b))) & (TD > 0)));
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = (((BARSSINCE((a)) > BARSSINCE((b))) & (TD < 0)));
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData FILLRGN1 = FILLRGN((Long > 0), 0, Long);
			FILLRGN1.SetAttrs("Brush#50008000");
			FormulaData FILLRGN2 = FILLRGN((Short > 0), 0, Short);
			FILLRGN2.SetAttrs("Brush#50800000");
			Package = new FormulaPackage(new FormulaData[]{Long, Short, FILLRGN1, FILLRGN2});
			//
			return Package;
		}
		#endregion
		
		#region "Property"
		
		public override string LongName
		{
			get
			{
				return "System";
			}
		}
		
		public override string Description
		{
			get
			{
				
				return "";
			}
		}
		#endregion
	}
}
