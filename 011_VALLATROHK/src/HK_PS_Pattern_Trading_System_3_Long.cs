/*
 * Uses the same bar patterns and Long and Short states as the plain system 3. It returns the fills
 * plus an Event series that marks the bar where Long switches on.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_3_Long : FormulaBase 
	{
		#region "Constructor"
		public HK_PS_Pattern_Trading_System_3_Long()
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
			// This needs C > O and b needs C < O, so one bar cannot set both. Long therefore
			// always follows whichever of the two fired last.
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
			FormulaData FILLRGN1 = FILLRGN((Long > 0), 0, Long);
			FILLRGN1.SetAttrs("Brush#50008000");
			FormulaData FILLRGN2 = FILLRGN((Short > 0), 0, Short);
			FILLRGN2.SetAttrs("Brush#50800000");
			// Long takes only the values 0 and 1 from its comparison, so crossing 0.5 marks the
			// first bar of a Long stretch.
			FormulaData Event = CROSS(Long, (FormulaData)0.5);
			Event.Name = "Event";
			Package = new FormulaPackage(new FormulaData[]{FILLRGN1, FILLRGN2, Event});
			//
			return Package;
		}
		#endregion
		
		#region "Property"
		
		public override string LongName
		{
			get
			{
				return "Event";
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
