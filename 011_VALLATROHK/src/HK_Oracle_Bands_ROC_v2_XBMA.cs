/*
 * Computes a percentage rate of change of the close at offset N1 and averages it over N2. It
 * returns one series from CROSS with the average first and the ROC second.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_ROC_v2_XBMA : FormulaBase
	{
		public double N1;
		public double N2;

		public HK_Oracle_Bands_ROC_v2_XBMA()
		{
			AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
			AddParam("N2", "2", "2", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData ROC = ((CLOSE - REF(CLOSE, N1)) / REF(CLOSE, N1)) * 100d; ROC.Name = "ROC";
			FormulaData ROCMA = MA(ROC, N2); ROCMA.Name = "ROCMA";
			// The argument order is the reverse of XAMA's CROSS(ROC, ROCMA), and it is the only
			// computation where the two classes differ.
			FormulaData Event = CROSS(ROCMA, ROC); Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName =>
			 "Event";

		public override string Description =>
			 "";
	}
}
