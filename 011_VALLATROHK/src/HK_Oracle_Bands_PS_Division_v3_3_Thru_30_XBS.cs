/*
 * Builds one event series from bar closes using ten linear-regression slope lookbacks, from 3 to
 * 30 bars in steps of 3. Each slope is divided by the close, and the result is checked against its
 * own 15-bar average. BARSSINCE turns each check into Long and Short flags. The ten Long flags are
 * scaled into a Total score. Event marks where Total crosses below its own 3-bar average, so the
 * trigger level moves with recent Total values instead of sitting at a fixed number.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v3_3_Thru_30_XBS : FormulaBase
	{
		/// <summary>
		/// Holds no state. Every series is rebuilt inside Run.
		/// </summary>
		public HK_Oracle_Bands_PS_Division_v3_3_Thru_30_XBS()
		{
		}
		/// <summary>
		/// Run composes whole-series expressions over the supplied bars and returns only Event. The
		/// other series get names and display attributes only.
		/// </summary>
		public override FormulaPackage  	Run(IDataProvider DP)
		{
			// Set first so that C and every function call below draw their bars from this
			// provider.
			DataProvider    =   DP;
			// The 3-bar slope is divided by the close, which turns it into a fraction of price so
			// the ten blocks are comparable.
			FormulaData Var05	=	((SLOPELR(C, 3))/(C));                          Var05.Name 	        = "Var5";
			// Both comparisons are strict, so a bar where Var05 equals its average counts as
			// neither above nor below.
			FormulaData A05	=	(Var05 > MA(Var05, 15));                        A05.Name 	        = "A5";
			FormulaData B05	=	(Var05 < MA(Var05, 15));                        B05.Name 	        = "B5";
			// Long05 holds where A05 was last true more recently than B05, going by the BARSSINCE
			// counts. Equal counts leave both Long05 and Short05 false.
			FormulaData Long05	=	(BARSSINCE(A05) < BARSSINCE(B05));           Long05.Name 	    = "Long5";                          Long05.SetAttrs( "ColorGreen" );
			// Strict > against the strict < in Long05 means the two flags are never true on the
			// same bar.
			FormulaData Short05	=	(BARSSINCE(A05) > BARSSINCE(B05));           Short05.Name 	    = "Short5";                         Short05.SetAttrs( "ColorRed" );
				
			// Every later block copies this pattern with a slope window 3 bars longer (6 through
			// 30). The 15-bar average length stays the same throughout.
			FormulaData Var10	=	((SLOPELR(C, 6))/(C));                          Var10.Name 	        = "Var10";
			FormulaData A10	=	(Var10 > MA(Var10, 15));                        A10.Name 	        = "A10";
			FormulaData B10	=	(Var10 < MA(Var10, 15));                        B10.Name 	        = "B10";
			FormulaData Long10	=	(BARSSINCE(A10) < BARSSINCE(B10));           Long10.Name 	    = "Long10";                         Long10.SetAttrs( "ColorGreen" );																			
			FormulaData Short10	=	(BARSSINCE(A10) > BARSSINCE(B10));           Short10.Name 	    = "Short10";                        Short10.SetAttrs( "ColorRed" );
				
			FormulaData Var15	=	((SLOPELR(C, 9))/(C));                          Var15.Name 	        = "Var15";
			FormulaData A15	=	(Var15 > MA(Var15, 15));                        A15.Name 	        = "A15";
			FormulaData B15	=	(Var15 < MA(Var15, 15));                        B15.Name 	        = "B15";
			FormulaData Long15	=	(BARSSINCE(A15) < BARSSINCE(B15));           Long15.Name 	    = "Long15";                         Long15.SetAttrs( "ColorGreen" );
			FormulaData Short15	=	(BARSSINCE(A15) > BARSSINCE(B15));           Short15.Name 	    = "Short15";                        Short15.SetAttrs( "ColorRed" );
				
			FormulaData Var20	=	((SLOPELR(C, 12))/(C));                         Var20.Name 	        = "Var20";
			FormulaData A20	=	(Var20 > MA(Var20, 15));                        A20.Name 	        = "A20";
			FormulaData B20	=	(Var20 < MA(Var20, 15));                        B20.Name 	        = "B20";
			FormulaData Long20	=	(BARSSINCE(A20) < BARSSINCE(B20));           Long20.Name 	    = "Long20";                         Long20.SetAttrs( "ColorGreen" );
			FormulaData Short20	=	(BARSSINCE(A20) > BARSSINCE(B20));           Short20.Name 	    = "Short20";                        Short20.SetAttrs( "ColorRed" );
							
			FormulaData Var25	=	((SLOPELR(C, 15))/(C));                         Var25.Name 	        = "Var25";
			FormulaData A25	=	(Var25 > MA(Var25, 15));                        A25.Name 	        = "A25";
			FormulaData B25	=	(Var25 < MA(Var25, 15));                        B25.Name 	        = "B25";
			FormulaData Long25	=	(BARSSINCE(A25) < BARSSINCE(B25));           Long25.Name 	    = "Long25";                         Long25.SetAttrs( "ColorGreen" );
			FormulaData Short25	=	(BARSSINCE(A25) > BARSSINCE(B25));           Short25.Name 	    = "Short25";                        Short25.SetAttrs( "ColorRed" );
				
			// An 18-bar slope window is used here. The longer windows in this and later blocks
			// change state more slowly than the short ones.
			FormulaData Var30	=	((SLOPELR(C, 18))/(C));                         Var30.Name 	        = "Var30";
			FormulaData A30	=	(Var30 > MA(Var30, 15));                        A30.Name 	        = "A30";
			FormulaData B30	=	(Var30 < MA(Var30, 15));                        B30.Name 	        = "B30";
			FormulaData Long30	=	(BARSSINCE(A30) < BARSSINCE(B30));           Long30.Name 	    = "Long30";                         Long30.SetAttrs( "ColorGreen" );
			FormulaData Short30	=	(BARSSINCE(A30) > BARSSINCE(B30));           Short30.Name 	    = "Short30";                        Short30.SetAttrs( "ColorRed" );
						
			FormulaData Var35	=	((SLOPELR(C, 21))/(C));                         Var35.Name 	        = "Var35";
			FormulaData A35	=	(Var35 > MA(Var35, 15));                        A35.Name 	        = "A35";
			FormulaData B35	=	(Var35 < MA(Var35, 15));                        B35.Name 	        = "B35";
			FormulaData Long35	=	(BARSSINCE(A35) < BARSSINCE(B35));           Long35.Name 	    = "Long35";                         Long35.SetAttrs( "ColorGreen" );
			FormulaData Short35	=	(BARSSINCE(A35) > BARSSINCE(B35));           Short35.Name 	    = "Short35";                        Short35.SetAttrs( "ColorRed" );
				
			FormulaData Var40	=	((SLOPELR(C, 24))/(C));                         Var40.Name 		    = "Var40";
			FormulaData A40	=	(Var40 > MA(Var40, 15));                        A40.Name 	        = "A40";
			FormulaData B40	=	(Var40 < MA(Var40, 15));                        B40.Name 	        = "B40";
			FormulaData Long40	=	(BARSSINCE(A40) < BARSSINCE(B40));           Long40.Name 	    = "Long40";                         Long40.SetAttrs( "ColorGreen" );
			FormulaData Short40	=	(BARSSINCE(A40) > BARSSINCE(B40));           Short40.Name 	    = "Short40";                        Short40.SetAttrs( "ColorRed" );
																
			FormulaData Var45	=	((SLOPELR(C, 27))/(C));                         Var45.Name      	= "Var45";
			FormulaData A45	=	(Var45 > MA(Var45, 15));                        A45.Name 	        = "A45";
			FormulaData B45	=	(Var45 < MA(Var45, 15));                        B45.Name 	        = "B45";
			FormulaData Long45	=	(BARSSINCE(A45) < BARSSINCE(B45));           Long45.Name 	    = "Long45";                         Long45.SetAttrs( "ColorGreen" );
			FormulaData Short45	=	(BARSSINCE(A45) > BARSSINCE(B45));           Short45.Name 	    = "Short45";                        Short45.SetAttrs( "ColorRed" );
				
			// The tenth and longest window is 30 bars. After this block Total collects the Long
			// flags.
			FormulaData Var50	=	((SLOPELR(C, 30))/(C));                         Var50.Name 	        = "Var50";
			FormulaData A50	=	(Var50 > MA(Var50, 15));                        A50.Name 	        = "A50";
			FormulaData B50	=	(Var50 < MA(Var50, 15));                        B50.Name 	        = "B50";
			FormulaData Long50	=	(BARSSINCE(A50) < BARSSINCE(B50));           Long50.Name 	    = "Long50";                         Long50.SetAttrs( "ColorGreen" );
			FormulaData Short50	=	(BARSSINCE(A50) > BARSSINCE(B50));           Short50.Name 	    = "Short50";                        Short50.SetAttrs( "ColorRed" );
			// If each Long flag counts as 1 or 0, Total spans 0 to 100 in steps of 10. Four blocks
			// long gives 40.
			FormulaData Total  =	10*(Long05 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50);               Total.Name = "Total";       Total.SetAttrs( "Width2,ColorBlack" );
			// TotalA, a 3-bar average of Total, is the line Event is tested against. Totals of 70,
			// 70 and 50 average to about 63.3.
			FormulaData TotalA	=	MA(Total, 3);                               	    TotalA.Name 	    = "TotalA";                         TotalA.SetAttrs( "Width2,ColorRed" );
			// The trigger is Total falling under its own short average. With Totals of 70, 70 and
			// 70 the average is 70. A next Total of 50 gives an average of about 63.3, and Total
			// is now below it.
			FormulaData Event	=	CROSSBELOW(Total, TotalA);		                        Event.Name 	        = "Event";                          Event.SetAttrs( "ColorRed" );
		
			// Only Event goes into the package, so the other series are not returned. The
			// description argument is empty.
			return new FormulaPackage(new[] { Event }, "");
		}
		
		/// <summary>
		/// Reports "Event", matching the name of the returned series.
		/// </summary>
		public override string LongName => "Event";

		/// <summary>
		/// No description text is supplied.
		/// </summary>
		public override string    Description    => "";
	}
}
