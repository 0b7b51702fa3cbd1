/*
 * Plots N-bar moving averages of open and of close and shades the band between them. One fill
 * covers bars where the close average is higher, the other bars where the open average is higher,
 * and all four series are returned.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_8_OC : FormulaBase
	{
		public double N;
	
		public HK_8_OC()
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

            // In both fills, the series that is higher under that fill's condition is passed
            // first.
            var M3 = FILLRGN(M1 < M2,M2,M1); 
            M3.SetAttrs("Brush#70008000");
            var M4 = FILLRGN(M1 > M2,M1,M2); 
            M4.SetAttrs("Brush#70800000");

			return new FormulaPackage(new FormulaData[]{M1,M2,M3,M4},"");
		}
		
		override public string LongName
		{
			get
			{
				return "MA's";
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
