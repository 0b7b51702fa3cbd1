/*
 * Draws two ribbons of two-pole Butterworth filters applied to each bar's open/close midpoint: a
 * fast set with lengths P1, P2 and P3, and a slow set with each length multiplied by RATIO. Paired
 * FILLRGN calls with opposite conditions shade each gap between neighbouring lines in one colour
 * when the faster line is higher and in another when it is lower. It matches the ribbon part of
 * the DALDARA formula without the bar colouring, and the EMA ribbon with a different smoother and
 * input. Run reads only the four parameter fields and returns six lines and eight fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
	[ UserCategory("HK")]
	public class HK_Slim_Ribbons_Buttered : FormulaBase
	{	
		/// <summary>
		/// Length of MA1; with Ratio 5, MA4 uses 8 times 5, which is 40.
		/// </summary>
		public double	P1;				// parameter member variables
		public double	P2;				// parameter member variables
		public double	P3;				// parameter member variables
		/// <summary>
		/// Multiplier that turns the three fast lengths into the slow ones.
		/// </summary>
		public double	RATIO;				// parameter member variables
		
		public HK_Slim_Ribbons_Buttered() : base()
		{
			// add parameters of this formula
			AddParam( "P1", "8", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam( "P2", "13", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam( "P3", "21", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam("Ratio", "5", "0", "100", "", FormulaParamType.DOUBLE);
			
		}
		
		
		public override FormulaPackage Run( IDataProvider DP )
		{	
			// Assigned before OPEN and CLOSE are read below.
			DataProvider = DP;

			// The input is the open/close midpoint; for example, open 20 and close 21 give 20.5.
			FormulaData MA1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, P1);
			MA1.Name = "MA1";
			MA1.SetAttrs("width2,ColorCyan");
			FormulaData MA2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, P2);
			MA2.Name = "MA2";
			MA2.SetAttrs("width2,ColorRed");
			FormulaData MA3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, P3);
			MA3.Name = "MA3";
			MA3.SetAttrs("width2,ColorBlue");

			// Opposite conditions mean at most one fill per gap on each bar, and equal lines leave
			// the gap unshaded.
			FormulaData MA12 = FILLRGN(MA1 > MA2, MA1, MA2);			// FillN
			MA12.SetAttrs("Brush#4000FFFF");

			FormulaData MA21 = FILLRGN(MA2 > MA1, MA2, MA1);			// FillN
			MA21.SetAttrs("Brush#40FF00FF");

			FormulaData MA23 = FILLRGN(MA2 > MA3, MA2, MA3);			// FillN
			MA23.SetAttrs("Brush#300000FF");

			FormulaData MA32 = FILLRGN(MA3 > MA2, MA3, MA2);			// FillN
			MA32.SetAttrs("Brush#30FF0000");

			
			
			// With the defaults, the slow lengths are 40, 65 (13 times 5) and 105 (21 times 5).
			FormulaData MA4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, P1*RATIO);
			MA4.Name = "MA4";
			MA4.SetAttrs("width3,ColorCyan");
			FormulaData MA5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, P2*RATIO);
			MA5.Name = "MA5";
			MA5.SetAttrs("width3,ColorRed");
			FormulaData MA6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, P3*RATIO);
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
		
		/// <summary>
		/// The same LongName as the EMA ribbon and the DALDARA formula.
		/// </summary>
		public override string LongName { get { return "MAs"; } }
		public override string Description { get { return ""; } }
	}
}
