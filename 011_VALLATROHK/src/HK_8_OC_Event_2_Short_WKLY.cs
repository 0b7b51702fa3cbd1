/*
 * Takes its event series from HK_8_OC_Event_2_Short through FML, so the crossing logic is not
 * repeated here.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	
	public class HK_8_OC_Event_2_Short_WKLY : FormulaBase
	{			
		/// <summary>
		/// Registers no parameter and declares no N; the FML string below carries none either.
		/// </summary>
		public HK_8_OC_Event_2_Short_WKLY()
		{
		}

		//must override
		public override FormulaPackage Run(IDataProvider DP)
		{			
			//must be always set at the beginning of each run
			DataProvider = DP;			

			FormulaData Event = FML("HK.HK_8_OC_Event_2_Short#WEEK1");
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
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
