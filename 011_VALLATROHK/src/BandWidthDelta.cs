/*
 * Outputs how much the relative width of 20-bar, two-deviation bands on the close has changed over
 * the last N bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class BandWidthDelta : FormulaBase
	{
		public double N;
		public BandWidthDelta()
		{
			AddParam("N", "5", "0", "100", "", FormulaParamType.GENERAL);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// BB
			var MID = MA(CLOSE, 20);
			MID.Name = "MID";
			var UPPER = (MID + (2 * STDP(CLOSE, 20)));
			UPPER.Name = "UPPER";
			var LOWER = (MID - (2 * STDP(CLOSE, 20)));
			LOWER.Name = "LOWER";
			// calc bw and delta
			var BW = (UPPER - LOWER) / MID;
			BW.Name = "BW";
			var DeltaBW = BW - REF(BW, N);
			DeltaBW.Name = "DeltaBW";
			return new FormulaPackage(new FormulaData[] { DeltaBW });
		}
        public override string LongName
        {
            get
            {
                return "BandWidthDelta";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
