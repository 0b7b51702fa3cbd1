/*
 * Uses the same gap-and-close patterns and Long/Short states as the plain system. It differs by
 * also computing Event, which marks the bar where Short switches on. It returns Event with the two
 * fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_2_Short : FormulaBase
	{
		/// <summary>
		///  constructor
		/// </summary>
		public HK_PS_Pattern_Trading_System_2_Short()
		{
		}

		/// <summary>
		///  Run is the main formula script body.
		/// </summary>
		/// <param name = "DP">the DataProvider with the data to process</param>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;


		#region Formula Code

		// a and b are exact mirrors. a needs an up bar (C > O) and b a down bar (C < O), so they
		// never fire on the same bar.
		FormulaData a = L > FormulaBase.REF(L,1) & C > FormulaBase.REF(H,1) & O > FormulaBase.REF(C,1) & C > (H + L) / 2 & C > O;
		a.Name = "a";
		FormulaData b = H < FormulaBase.REF(H,1) & C < FormulaBase.REF(L,1) & O < FormulaBase.REF(C,1) & C < (H + L) / 2 & C < O;
		b.Name = "b";

		FormulaData Long = (FormulaBase.BARSSINCE(a) < FormulaBase.BARSSINCE(b));
    		Long.Name= "Long";
    		Long.SetAttrs("ColorGreen");
    		FormulaData Short = (FormulaBase.BARSSINCE(a) > FormulaBase.BARSSINCE(b));
    		Short.Name= "Short";
    		Short.SetAttrs("ColorRed");
    
    		FormulaData FillGreen = FILLRGN(Long > 0,0,Long);
    		FillGreen.SetAttrs("Brush#50008000");
    		FormulaData FillRed = FILLRGN(Short > 0,0,Short);
    		FillRed.SetAttrs("Brush#50800000");
		
		// Short is 0 or 1, so crossing 0.5 picks out the bar where Short turns on, for example
		// when a fresh b pattern follows an a.
		FormulaData Event = FormulaBase.CROSS(Short,0.5F);
    		Event.Name = "Event";
		#endregion
		   // Long and Short themselves are not returned; only the fills and Event are.
		   return new FormulaPackage (new FormulaData[] { FillGreen, FillRed, Event }, "");

		}

		

	#region Customized Formula Properties

	public override string LongName
	{
        get { return "Event"; }
	}
	
	public override string Description
	{
        get { return ""; }
	}
	
	#endregion



	}
}
