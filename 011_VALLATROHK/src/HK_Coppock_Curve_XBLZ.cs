/*
 * Builds the midpoint-based oscillator OST, derives its lower band LZ, and returns only an Event
 * series from CROSS with LZ first and OST second. Swapping the argument order relative to a
 * CROSS(OST, LZ) call selects the opposite direction of crossing between the same two lines. The
 * window lengths come from the fields named after the constructor's integer parameters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Coppock_Curve_XBLZ : FormulaBase
	{
		public double ALENGTH;
		public double LB1;
		public double LB2;
		public double LENGTH;
		
		public HK_Coppock_Curve_XBLZ()
		{
			AddParam("ALength", "5", "2", "100", "", FormulaParamType.Integer);
			AddParam("LB1", "5", "2", "100", "", FormulaParamType.Integer);
			AddParam("LB2", "34", "3", "100", "", FormulaParamType.Integer);
			AddParam("Length", "13", "4", "100", "", FormulaParamType.Integer);
		}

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

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData PRC = (H + L) / 2;
			PRC.Name = "Price";
			FormulaData A = (PRC - REF(PRC, LB1)) / REF(PRC, LB1);
			A.Name = "A";
			FormulaData B = (PRC - REF(PRC, LB2)) / REF(PRC, LB2);
			B.Name = "B";
			FormulaData OST = WMA(A + B, LENGTH);
			OST.Name = "OST";
			OST.SetAttrs("ColorStick");
			FormulaData OSTAvg = MA(OST, ALENGTH);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("ColorBlue");
			FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("ColorViolet");
			FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("ColorViolet");
			// LZ is OST's 34-bar mean minus 1.3185 standard deviations. Here the band is the first
			// argument and OST the line it is tested against.
			FormulaData Event = CROSS(LZ, OST);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] {
			Event}, "");
		}
	}
}
