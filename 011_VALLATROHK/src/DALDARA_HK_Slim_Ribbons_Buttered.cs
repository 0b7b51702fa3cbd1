/*
 * Draws two ribbons of two-pole Butterworth filters over each bar's open/close midpoint, and can
 * recolour price bars by where the close sits against the fast filters. Run first builds the fast
 * set from P1–P3, then a slow set whose lengths are those values times RATIO, with translucent
 * fills between neighbouring lines. It then classes every bar with one of three rules and builds
 * eighteen bar series, six per rule. Only the group matching DALDARA can be non-NaN. All inputs
 * are the public parameter fields, read only inside Run after DataProvider is assigned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
	/// <summary>
	/// Listed under the HK category. It holds no state beyond the five parameter fields, so each
	/// Run recomputes everything from the current bars.
	/// </summary>
	[ UserCategory("HK")]
	public class DALDARA_HK_Slim_Ribbons_Buttered : FormulaBase
	{	
		/// <summary>
		/// Length of MA1 and, multiplied by RATIO, of MA4; with the defaults 8 and 5 these are 8
		/// and 40.
		/// </summary>
		public double	P1;				// parameter member variables
		public double	P2;				// parameter member variables
		public double	P3;				// parameter member variables
		/// <summary>
		/// Multiplier for the slow ribbon; 0 makes every slow length 0, and values below 1 make the
		/// slow lines shorter than the fast ones.
		/// </summary>
		public double	RATIO;				// parameter member variables
		/// <summary>
		/// Held as a double and tested in Run with exact equality against 1, 2 and 3.
		/// </summary>
		public double	DALDARA;				// parameter member variables
		
		public DALDARA_HK_Slim_Ribbons_Buttered() : base()
		{
			// add parameters of this formula
			AddParam( "P1", "8", "0", "100", "", FormulaParamType.DOUBLE );
			// P2 and P3 default to 13 and 21, so with Ratio 5 the slow lines MA5 and MA6 get
			// lengths 65 and 105.
			AddParam( "P2", "13", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam( "P3", "21", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam("Ratio", "5", "0", "100", "", FormulaParamType.DOUBLE);
			// DALDARA selects which rule colours bars: 1 uses Sys1, 2 uses Sys2, 3 uses Sys3. Any
			// other value leaves every AA series NaN, so no recoloured bars appear.
			AddParam("DALDARA", "1", "0", "17", "", FormulaParamType.DOUBLE);
		}
		
		
		public override FormulaPackage Run( IDataProvider DP )
		{	
			// Assigned first so that OPEN, CLOSE and the filters below read this provider's bars.
			DataProvider = DP;

			// Each filter smooths the midpoint of the bar's open and close rather than the close
			// alone; for example, open 10 and close 12 give 11.
			FormulaData MA1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, P1);
			MA1.Name = "MA1";
			MA1.SetAttrs("width2,ColorCyan");
			FormulaData MA2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, P2);
			MA2.Name = "MA2";
			MA2.SetAttrs("width2,ColorRed");
			FormulaData MA3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, P3);
			MA3.Name = "MA3";
			MA3.SetAttrs("width2,ColorBlue");

			// FILLRGN shades between the two lines where the condition holds. MA12 and MA21 use
			// opposite conditions, so at most one of them shades each bar, and a tie (MA1 equal to
			// MA2) leaves the gap unshaded.
			FormulaData MA12 = FILLRGN(MA1 > MA2, MA1, MA2);			// FillN
			MA12.SetAttrs("Brush#4000FFFF");

			FormulaData MA21 = FILLRGN(MA2 > MA1, MA2, MA1);			// FillN
			MA21.SetAttrs("Brush#40FF00FF");

			// Same opposite-condition pairing for the middle and slowest lines of the fast ribbon,
			// giving two stacked bands.
			FormulaData MA23 = FILLRGN(MA2 > MA3, MA2, MA3);			// FillN
			MA23.SetAttrs("Brush#300000FF");

			FormulaData MA32 = FILLRGN(MA3 > MA2, MA3, MA2);			// FillN
			MA32.SetAttrs("Brush#30FF0000");

			
			
			// The slow ribbon repeats the fast one with each length scaled by RATIO.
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
			
			
			
			// Mx1/Mn1 bound the band of the two fastest filters, and Mx2/Mn2 the band of all
			// three. For example, with MA1 10, MA2 12 and MA3 14: Mx1 is 12, Mn1 is 10, Mx2 is 14
			// and Mn2 is 10.
			FormulaData Mx1 = MAX(MA1,MA2);
			Mx1.Name = "Mx1";
			FormulaData Mn1 = MIN(MA1,MA2);
			Mn1.Name = "Mn1";
			FormulaData Mx2 = MAX(MA1,MAX(MA2,MA3));
			Mx2.Name = "Mx2";
			FormulaData Mn2 = MIN(MA1,MIN(MA2,MA3));
			Mn2.Name = "Mn2";
			
			// Sys1 is 1 at or above the band top, -1 at or below its bottom and 0 inside. With a
			// band of 10 to 12, a close of 12.5 gives 1, 9 gives -1 and 11 gives 0. Sys2 applies
			// the same test to the three-line band.
			FormulaData Sys1 = IF(CLOSE >= Mx1,1,IF(CLOSE <= Mn1,-1,0));
			Sys1.Name = "Sys1";
			FormulaData Sys2 = IF(CLOSE >= Mx2,1,IF(CLOSE <= Mn2,-1,0));
			Sys2.Name = "Sys2";
			// Sys3 tests the bounds the other way round: a close at or above the lowest filter
			// already gives 1, so the -1 test only sees closes below Mn2. With a band of 10 to 14,
			// a close of 11 gives 1 and a close of 9 gives -1.
			FormulaData Sys3 = IF(CLOSE >= Mn2,1,IF(CLOSE <= Mx2,-1,0));
			Sys3.Name = "Sys3";
			// An unchanged close counts as up, so Closeup and CloseDn split every bar that has a
			// previous close; the first bar has none to compare with.
			FormulaData Closeup = CLOSE >= REF(CLOSE,1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			
			
			// Each AA series returns the bar only where its conditions hold and NaN elsewhere, so
			// on any bar exactly one AA series draws for the chosen DALDARA value.
			FormulaData AA1 = IF(DALDARA==1 & Sys1==-1 & Closeup,STOCK,double.NaN);
			// Within each rule the state sets the colour (dark red for -1, blue for 1, gold for
			// 0), and the close direction sets the body: white on up bars, filled with that colour
			// on down bars.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2 = IF(DALDARA==1 & Sys1==-1 & CloseDn,STOCK,double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3 = IF(DALDARA==1 & Sys1==1 & Closeup,STOCK,double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA==1 & Sys1==1 & CloseDn,STOCK,double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA5 = IF(DALDARA==1 & Sys1==0 & Closeup,STOCK,double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA6 = IF(DALDARA==1 & Sys1==0 & CloseDn,STOCK,double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		
		
			// The same six colourings, driven by Sys2 when DALDARA is 2.
			FormulaData AA7 = IF(DALDARA==2 & Sys2==-1 & Closeup,STOCK,double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA8 = IF(DALDARA==2 & Sys2==-1 & CloseDn,STOCK,double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA9 = IF(DALDARA==2 & Sys2==1 & Closeup,STOCK,double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA10 = IF(DALDARA==2 & Sys2==1 & CloseDn,STOCK,double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA11 = IF(DALDARA==2 & Sys2==0 & Closeup,STOCK,double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA12 = IF(DALDARA==2 & Sys2==0 & CloseDn,STOCK,double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// The same six colourings, driven by Sys3 when DALDARA is 3.
			FormulaData AA13 = IF(DALDARA==3 & Sys3==-1 & Closeup,STOCK,double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA14 = IF(DALDARA==3 & Sys3==-1 & CloseDn,STOCK,double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA15 = IF(DALDARA==3 & Sys3==1 & Closeup,STOCK,double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA16 = IF(DALDARA==3 & Sys3==1 & CloseDn,STOCK,double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA17 = IF(DALDARA==3 & Sys3==0 & Closeup,STOCK,double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA18 = IF(DALDARA==3 & Sys3==0 & CloseDn,STOCK,double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);
			
			// combine results to return
			FormulaPackage FP = new FormulaPackage(		// second param can be string of error or empty string if no error
				new FormulaData[] { MA1, MA2, MA3, MA12, MA21, MA23, MA32,
				MA4, MA5, MA6, MA45, MA54, MA56, MA65,
				AA1, AA2, AA3, AA4, AA5, AA6, 
				AA7, AA8, AA9, AA10, AA11, AA12, 
				AA13, AA14, AA15, AA16, AA17, AA18 }, "");
			
			// Returns 32 series: the fourteen ribbon lines and fills, followed by AA1 to AA18.
			return FP;
		}
		
		/// <summary>
		/// The other two ribbon formulas return this same LongName.
		/// </summary>
		public override string LongName { get { return "MAs"; } }
		public override string Description { get { return ""; } }
	}
}
