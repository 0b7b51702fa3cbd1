/*
 * Flags bars where the close crosses below the smaller of the N-bar open and close averages while
 * the close average is above the open average; only that Event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_8_OC_Event_1_Short : FormulaBase
	{
		public double N;
	
		public HK_8_OC_Event_1_Short()
		{
			AddParam("N","8","0","100","",FormulaParamType.DEFAULT);
		}
	
		override public FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
		
            var M1 = MA(OPEN,N);
            M1.Name = "M8O";
            M1.SetAttrs("ColorRed");

            var M2 = MA(CLOSE,N);
            M2.Name = "M8C";
            M2.SetAttrs("ColorGreen");

            // Since M2 > M1 is also required, MIN(M1, M2) is M1, the open average, on every
            // flagged bar; on the bar before, the minimum may have been either line.
            var Event = CROSSBELOW(CLOSE,MIN(M1, M2)) & M2 > M1;
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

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
