/*
 * Returns the HK_HA_AG_64HL_Bands_SX formula, looked up by name with the #WEEK1 suffix, as its
 * single Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_HA_AG_64HL_Bands_SX_WKLY : FormulaBase
	{
		public HK_HA_AG_64HL_Bands_SX_WKLY()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// This string lookup breaks silently if the SX class is renamed, so the two must be
			// changed together.
			var Event=FML("HK.HK_HA_AG_64HL_Bands_SX#WEEK1");Event.Name = "Event";			
			return new FormulaPackage(new FormulaData[] {
				Event
			}, "");
		}
	
		public override string LongName { get { return "Event"; } }
	
		public override string Description { get { return ""; } }
	}
}
