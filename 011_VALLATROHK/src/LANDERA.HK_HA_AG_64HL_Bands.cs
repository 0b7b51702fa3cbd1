/*
 * Draws two bands from STOCKHEIKINASHI: a 6-bar moving average of the high series HH and another
 * of the low series HL, both shifted back four bars by REF. The region between the bands is
 * filled, and the package returns the two bands plus the fill.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_HA_AG_64HL_Bands : FormulaBase
	{
		public HK_HA_AG_64HL_Bands()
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
			// Because the highs are shifted four bars before a 6-bar mean is taken, HBand at bar t
			// averages HH over bars t−4 through t−9.
			var RH=REF(HH,LB);RH.Name = "RH";
			var RL=REF(HL,LB);RL.Name = "RL";
			var HBand=MA(RH,N);HBand.Name = "HBand";HBand.SetAttrs("Width2,colorgreen");
			var LBand=MA(RL,N);LBand.Name = "LBand";LBand.SetAttrs("Width2,colorred");
			// The first argument, the constant 1, is FILLRGN's condition; it holds on every bar,
			// so the fill spans the whole chart between LBand and HBand.
			var Fill=FILLRGN((FormulaData)1.0d,LBand,HBand);Fill.SetAttrs("Brush#200000C0");			
			return new FormulaPackage(new FormulaData[] {
				HBand,
				LBand,
				Fill
			}, "");
		}
	
		public override string LongName { get { return "64HL"; } }
	
		public override string Description { get { return ""; } }
	}
}
