/*
 * Scores where the close sits inside ten high-low ranges of 8 to 80 bars, counts how many of those
 * ranges have the close above their midpoint, and marks the bars where that count, scaled to
 * 0–100, falls below 50. Run builds each range score B, turns it into a 0/1 flag A, sums the flags
 * into Total and derives Event from Total. Only Event goes into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory( "HK" )]
	public class HK_Oracle_Bands_Pct_M_Midpoint_8_Thru_80_XB50 : FormulaBase

	{

		public HK_Oracle_Bands_Pct_M_Midpoint_8_Thru_80_XB50() : base()
		{
		}

		/// <summary>
		/// Each B series is 100 * (2*C - HHV - LLV) / (HHV - LLV) over its window, so a close at
		/// the window high gives 100, at the low -100 and at the midpoint 0; for example HHV 110,
		/// LLV 90 and C 105 give 100 * 10 / 20 = 50.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP )
		{
			//--------- code start

			DataProvider = DP;

			//--------- Formula.Fetch code start

                        FormulaData B5 = 100 * ((2 * C - HHV(H, 8) - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8)));
                        B5.Name = "B5";
                        B5.SetAttrs("ColorGreen");
                        // The windows grow by 8 bars per series, from 8 for B5 to 80 for B50, so
                        // the number in each name is not its window length.
                        FormulaData B10 = 100 * ((2 * C - HHV(H, 16) - LLV(L, 16)) / (HHV(H, 16) - LLV(L, 16)));
                        B10.Name = "B10";
                        B10.SetAttrs("ColorGreen");
                        FormulaData B15 = 100 * ((2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24)));
                        B15.Name = "B15";
                        B15.SetAttrs("ColorGreen");
                        FormulaData B20 = 100 * ((2 * C - HHV(H, 32) - LLV(L, 32)) / (HHV(H, 32) - LLV(L, 32)));
                        B20.Name = "B20";
                        B20.SetAttrs("ColorGreen");
                        FormulaData B25 = 100 * ((2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40)));
                        B25.Name = "B25";
                        B25.SetAttrs("ColorGreen");
                        FormulaData B30 = 100 * ((2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)));
                        B30.Name = "B30";
                        B30.SetAttrs("ColorGreen");
                        FormulaData B35 = 100 * ((2 * C - HHV(H, 56) - LLV(L, 56)) / (HHV(H, 56) - LLV(L, 56)));
                        B35.Name = "B35";
                        B35.SetAttrs("ColorGreen");
                        FormulaData B40 = 100 * ((2 * C - HHV(H, 64) - LLV(L, 64)) / (HHV(H, 64) - LLV(L, 64)));
                        B40.Name = "B40";
                        B40.SetAttrs("ColorGreen");
                        FormulaData B45 = 100 * ((2 * C - HHV(H, 72) - LLV(L, 72)) / (HHV(H, 72) - LLV(L, 72)));
                        B45.Name = "B45";
                        B45.SetAttrs("ColorGreen");
                        FormulaData B50 = 100 * ((2 * C - HHV(H, 80) - LLV(L, 80)) / (HHV(H, 80) - LLV(L, 80)));
                        B50.Name = "B50";
                        B50.SetAttrs("ColorGreen");
                        
                        
			// Each A flag is 1 only when its B is strictly positive, so a close exactly at the
			// midpoint counts as 0.
			FormulaData A5 = IF((B5 > 0), 1, 0);
                        A5.Name = "A5";
			FormulaData A10 = IF((B10 > 0), 1, 0);
                        A10.Name = "A10";
			FormulaData A15 = IF((B15 > 0), 1, 0);
                        A15.Name = "A15";
			FormulaData A20 = IF((B20 > 0), 1, 0);
                        A20.Name = "A20";
			FormulaData A25 = IF((B25 > 0), 1, 0);
                        A25.Name = "A25";
			FormulaData A30 = IF((B30 > 0), 1, 0);
                        A30.Name = "A30";
			FormulaData A35 = IF((B35 > 0), 1, 0);
                        A35.Name = "A35";
			FormulaData A40 = IF((B40 > 0), 1, 0);
                        A40.Name = "A40";
			FormulaData A45 = IF((B45 > 0), 1, 0);
                        A45.Name = "A45";
			FormulaData A50 = IF((B50 > 0), 1, 0);
                        A50.Name = "A50";
                        
                        
			// Ten 0/1 flags times 10 keep Total in steps of 10 between 0 and 100; seven windows
			// with the close above the midpoint give 70.
			FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);	
                        Total.Name = "Total";
                        Total.SetAttrs("Width2,ColorBlack");
			// TotalA, a 3-bar moving average of Total, is named and styled here but is not part of
			// the returned package.
			FormulaData TotalA = MA(Total,3);	
                        TotalA.Name = "TotalA";
                        TotalA.SetAttrs("Width2,ColorRed");

                        // The level is fixed at 50, and because Total moves in steps of 10, the
                        // bar after a crossing below it has a Total of at most 40, meaning four or
                        // fewer windows still have the close above their midpoint.
                        FormulaData Event  = CROSSBELOW(Total,50);
			Event.Name="Event";
                        Event.SetAttrs("ColorRed");

						return new FormulaPackage( new FormulaData[] { Event }, "" );

		}

		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{ 
				return "";
			}
		}


	}

}
