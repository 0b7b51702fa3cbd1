/*
 * Shades the periods when a bullish or a bearish bar pattern is the more recent one. Long holds
 * while the last a is newer than the last b, and Short holds in the reverse case. Both series and
 * their fills are returned.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_3 : FormulaBase 
	{
		#region "Constructor"
		public HK_PS_Pattern_Trading_System_3()
		{
			
		}
		#endregion
		
		#region "Method"
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			FormulaPackage Package;
			DataProvider = DP;
			//
			FormulaData A1 = FML(DP, "Aroon(14)[Up]");
			A1.Name = "A1";
			FormulaData A2 = FML(DP, "Aroon(14)[Down]");
			A2.Name = "A2";
			FormulaData a;
			// The bullish bar closes above its open, opens above the previous close, and closes at
			// or above its midpoint. Pattern b mirrors it, so no bar sets both.
			a = (((C > O) & (O > REF(C, 1))) & (C >= ((H + L) / 2)));
			a.Name = "a";
			FormulaData b;
			b = (((C < O) & (O < REF(C, 1))) & (C <= ((H + L) / 2)));
			b.Name = "b";
			FormulaData Long = ((BARSSINCE((a)) < BARSSINCE((b))));
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = ((BARSSINCE((a)) > BARSSINCE((b))));
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			// This shades from 0 up to Long wherever Long is above 0.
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
