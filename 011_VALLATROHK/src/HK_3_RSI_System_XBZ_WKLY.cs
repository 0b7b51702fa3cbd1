/*
 * Republishes the XBZ downward zero-cross event computed on weekly bars, by evaluating that
 * formula through its qualified name instead of repeating its logic.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

	[UserCategory("HK")]
	public class HK_3_RSI_System_XBZ_WKLY : FormulaBase
	{
		public HK_3_RSI_System_XBZ_WKLY() : base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{

			base.DataProvider = DP;

			// The WEEK1 suffix selects the weekly period, and no parameters are passed with the
			// name.
			FormulaData Event = FML("HK.HK_3_RSI_System_XBZ#WEEK1"); Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event}, "");
			
		}
	    
		public override string LongName
		{
			get { return "Event"; }
		}
	    
		public override string Description
		{
			get { return ""; }
		}
	}
}
