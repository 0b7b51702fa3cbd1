/*
 * Flags bars where the N-bar average of closes crosses above the N-bar average of opens, and
 * returns only that Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_8_OC_Event_2_Long : FormulaBase
	{
		public double N;
	
		public HK_8_OC_Event_2_Long()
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

            // The close itself plays no part here, unlike HK_8_OC_Event_1_Long; only the two
            // averages are compared, so the flag can fire with the close on either side of them.
            var Event = CROSSABOVE(M2,M1);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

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
