/*
 * Returns a single event series, M8O (N-period average of opens) crossing above M8C (N-period
 * average of closes), the same crossing HK_8_OC_Event_2_Painted plots as Short.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	
	public class HK_8_OC_Event_2_Short : FormulaBase
	{
		public double N;
		
		public HK_8_OC_Event_2_Short()
		{
			AddParam("N", "8", "0", "100","",FormulaParamType.ePeriod);
		}

		//must override
		public override FormulaPackage Run(IDataProvider DP)
		{			
			//must be always set at the beginning of each run
			DataProvider = DP;			

			FormulaData M8O = MA(OPEN, N);
			M8O.Name = "M8O"; M8O.SetAttrs("ColorRed");
			
			FormulaData M8C = MA(CLOSE, N);
			M8C.Name = "M8C"; M8C.SetAttrs("ColorGreen");
						
			// Argument order matters: swapping M8O and M8C gives the opposite crossing, which the
			// painted formula names Long.
			FormulaData Event = CROSSABOVE(M8O, M8C);
			Event.Name = "Event"; Event.SetAttrs("ColorRED");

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
