/*
 * Draws MAs of OPEN and of CLOSE at two periods, N1 and N2. Between each open/close pair it shades
 * with one brush where the close MA is higher and with another where the open MA is higher. All
 * four lines and all four fills are returned together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Double_OC : FormulaBase
	{
		public double N1;
		public double N2;

		public HK_Double_OC()
		{
			AddParam("N1","4","2","100","",FormulaParamType.Integer); 
			AddParam("N2","8","4","200","",FormulaParamType.Integer); 
		}
		

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Statements
			FormulaData M1O = MA(OPEN,N1);
			M1O.Name = "M1O";
			M1O.SetAttrs("ColorRed");
			FormulaData M1C =  MA(CLOSE,N1);
			M1C.SetAttrs("ColorGreen");
			M1C.Name = "M1C";
			// In each FILLRGN, the line that the condition makes higher is passed first of the two
			// lines. So M1C comes first when M1O < M1C, and M1O comes first when M1O > M1C. The N2
			// pair below follows the same rule; when the two MAs are equal, neither fill applies.
			FormulaData Unnamed1 =  FILLRGN(M1O < M1C,M1C,M1O); 
			Unnamed1.SetAttrs("Brush#70FFD700");
			FormulaData Unnamed2 =  FILLRGN(M1O > M1C,M1O,M1C); 
			Unnamed2.SetAttrs("Brush#70FF00FF");
			FormulaData M2O = MA(OPEN,N2);
			M2O.Name = "M2O";
			M2O.SetAttrs("ColorBlue");
			FormulaData M2C =  MA(CLOSE,N2);
			M2C.SetAttrs("ColorBlack");
			M2C.Name = "M2C";
			FormulaData Unnamed3 =  FILLRGN(M2O < M2C,M2C,M2O); 
			Unnamed3.SetAttrs("Brush#7000FFFF");
			FormulaData Unnamed4 =  FILLRGN(M2O > M2C,M2O,M2C); 
			Unnamed4.SetAttrs("Brush#700000FF");
		    return new FormulaPackage(new FormulaData[] { M1O,M1C,Unnamed1,Unnamed2,M2O,M2C,Unnamed3,Unnamed4 }, "");
   	
		}
		public override string LongName => "MA's";

		public override string Description => "";
	}
}
