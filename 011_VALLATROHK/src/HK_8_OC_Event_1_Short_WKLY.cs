/*
 * Computes nothing itself: it passes FML the text "HK.HK_8_OC_Event_1_Short#WEEK1" and renames the
 * result Event. Because the reference is a string, renaming that class or its category is not
 * caught when compiling.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_8_OC_Event_1_Short_WKLY : FormulaBase
	{
	
		public HK_8_OC_Event_1_Short_WKLY()
		{
		}
	
		override public FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
		
            var Event = FML("HK.HK_8_OC_Event_1_Short#WEEK1"); 
            Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event},"");
		}
		
		override public string LongName
		{
			get
			{
				return "Event";
			}
		}

		override public string Description
		{
			get
			{
				return "";
			}
		}
		
	}
}
