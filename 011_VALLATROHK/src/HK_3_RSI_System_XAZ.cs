/*
 * Marks the bars where the three-vote RSI sum crosses above zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

	[UserCategory("HK")]
	public class HK_3_RSI_System_XAZ : FormulaBase
	{
		/// <summary>
		/// RSI periods for the three votes, registered as integer parameters in the constructor.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		
		public HK_3_RSI_System_XAZ() : base()
		{
			base.AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
			base.AddParam("N2", "8", "4", "100", "", FormulaParamType.Integer);
			base.AddParam("N3", "13", "5", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{

			base.DataProvider = DP;

			FormulaData A1 = IF(RSI(C, N1) > 50, 1, -1); A1.Name = "A1";
			FormulaData A2 = IF(RSI(C, N2) > 50, 1, -1); A2.Name = "A2";
			FormulaData A3 = IF(RSI(C, N3) > 50, 1, -1); A3.Name = "A3";
			FormulaData Con1 = A1 + A2 + A3; Con1.Name = "Con1"; Con1.SetAttrs("Colorstick");
			// Con1 never equals 0, so the cross means a move from -1 or -3 up to 1 or 3: a
			// majority of the three RSIs turns from 50 or below to above 50. Only Event is
			// returned.
			FormulaData Event = CROSS(Con1, 0); Event.Name = "Event";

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
