/*
 * Builds the same shifted 6-bar bands of HH and HL. Its only output, Event, is CROSS of HC and the
 * lower band LBand.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_HA_AG_64HL_Bands_SX : FormulaBase
	{
		public HK_HA_AG_64HL_Bands_SX()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			var LB=(FormulaData)4.0d;LB.Name = "LB";
			var N=(FormulaData)6.0d;N.Name = "N";
			var HC=STOCKHEIKINASHI;
			HC.Name="HC";
			var HO=HC["O"];
			HO.Name="HO";
			var HH=HC["H"];
			HH.Name="HH";
			var HL=HC["L"];
			HL.Name="HL";
			var RH=REF(HH,LB);RH.Name = "RH";
			var RL=REF(HL,LB);RL.Name = "RL";
			var HBand=MA(RH,N);HBand.Name = "HBand";
			var LBand=MA(RL,N);LBand.Name = "LBand";
			// HC comes first here, while SE passes LBand first. Both must use the same LB and N
			// values to test the same line.
			var Event=CROSS(HC,LBand);Event.Name = "Event";			
			return new FormulaPackage(new FormulaData[] {
				Event
			}, "");
		}
	
		public override string LongName { get { return "SX"; } }
	
		public override string Description { get { return ""; } }
	}
}
