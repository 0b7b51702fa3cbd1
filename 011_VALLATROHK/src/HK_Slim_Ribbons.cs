/*
 * Plots two ribbons of exponential moving averages of the close: three fast EMAs with lengths P1,
 * P2 and P3, and three slow ones with each length multiplied by RATIO. With the defaults these
 * lengths are 8, 13, 21 and 40, 65, 105. Between neighbouring lines of each ribbon, paired FILLRGN
 * calls with opposite conditions shade the gap in one colour when the faster line is higher and in
 * another when it is lower. Run reads only the four parameter fields and returns the six lines and
 * eight fills in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
	[ UserCategory("HK")]
	public class HK_Slim_Ribbons : FormulaBase
	{	
		/// <summary>
		/// Length of MA1 and, multiplied by RATIO, of MA4.
		/// </summary>
		public double	P1;				// parameter member variables
		public double	P2;				// parameter member variables
		public double	P3;				// parameter member variables
		/// <summary>
		/// Multiplier for the slow ribbon; 1 makes the slow EMAs match the fast ones, and 0 gives
		/// zero lengths.
		/// </summary>
		public double	RATIO;				// parameter member variables
		
		public HK_Slim_Ribbons() : base()
		{
			// add parameters of this formula
			AddParam( "P1", "8", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam( "P2", "13", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam( "P3", "21", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam("Ratio", "5", "0", "100", "", FormulaParamType.DOUBLE);
			
		}
		
		
		/// <summary>
		/// Assigns the provider before any price series is read.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP )
		{	
			DataProvider = DP;

			// C is CLOSE under another variable, so every EMA below smooths closes only.
			FormulaData C = CLOSE;
			C.Name = "Price";
			
			FormulaData MA1 = EMA(C, P1);
			MA1.Name = "MA1";
			MA1.SetAttrs("width2,ColorCyan");
			FormulaData MA2 = EMA(C, P2);
			MA2.Name = "MA2";
			MA2.SetAttrs("width2,ColorRed");
			FormulaData MA3 = EMA(C, P3);
			MA3.Name = "MA3";
			MA3.SetAttrs("width2,ColorBlue");

			// MA12 and MA21 split each bar by which line is higher; equal values shade neither.
			FormulaData MA12 = FILLRGN(MA1 > MA2, MA1, MA2);			// FillN
			MA12.SetAttrs("Brush#4000FFFF");

			FormulaData MA21 = FILLRGN(MA2 > MA1, MA2, MA1);			// FillN
			MA21.SetAttrs("Brush#40FF00FF");

			FormulaData MA23 = FILLRGN(MA2 > MA3, MA2, MA3);			// FillN
			MA23.SetAttrs("Brush#300000FF");

			FormulaData MA32 = FILLRGN(MA3 > MA2, MA3, MA2);			// FillN
			MA32.SetAttrs("Brush#30FF0000");

			
			
			// The slow EMAs use scaled lengths; for example, P1 of 8 times RATIO of 5 gives 40.
			FormulaData MA4 = EMA(C, P1*RATIO);
			MA4.Name = "MA4";
			MA4.SetAttrs("width3,ColorCyan");
			FormulaData MA5 = EMA(C, P2*RATIO);
			MA5.Name = "MA5";
			MA5.SetAttrs("width3,ColorRed");
			FormulaData MA6 = EMA(C, P3*RATIO);
			MA6.Name = "MA6";
			MA6.SetAttrs("width3,ColorBlue");
			
			FormulaData MA45 = FILLRGN(MA4 > MA5, MA4, MA5);			// FillN
			MA45.SetAttrs("Brush#2000FFFF");
			FormulaData MA54 = FILLRGN(MA5 > MA4, MA5, MA4);			// FillN
			MA54.SetAttrs("Brush#20FF00FF");
			FormulaData MA56 = FILLRGN(MA5 > MA6, MA5, MA6);			// FillN
			MA56.SetAttrs("Brush#100000FF");
			FormulaData MA65 = FILLRGN(MA6 > MA5, MA6, MA5);			// FillN
			MA65.SetAttrs("Brush#10FF0000");
			

			// define all formula objects used in the result
			
			SETTEXTVISIBLE(MA1, false);
			SETTEXTVISIBLE(MA2, false);
			SETTEXTVISIBLE(MA3, false);
			SETTEXTVISIBLE(MA4, false);
			SETTEXTVISIBLE(MA5, false);
			SETTEXTVISIBLE(MA6, false);
			
			
			// combine results to return
			FormulaPackage FP = new FormulaPackage(		// second param can be string of error or empty string if no error
				new FormulaData[] { MA1, MA2, MA3, MA12, MA21, MA23, MA32,
				MA4, MA5, MA6, MA45, MA54, MA56, MA65 }, "");
			
			return FP;
		}
		
		public override string LongName { get { return "MAs"; } }
		public override string Description { get { return ""; } }
	}
}
