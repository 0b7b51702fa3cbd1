/*
 * Builds trend-trigger series from H and L with FormulaBase helpers, and each class returns one
 * series named Event. The first class computes ten ttf ratios with fixed lookback periods from 9
 * to 90 in steps of 9. It turns each ratio into a 0 or 1 flag, sums the flags into Total on a 0 to
 * 100 scale, and compares Total with TotalA through CROSSBELOW. The other two classes compute one
 * ttf with the period N and test its 0/1 flag against 0.5 with CROSS, differing only in argument
 * order. Every Run assigns DP to DataProvider before it builds any series.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using Math = System;

namespace VALLATRO.HK
{
		/// <summary>
		/// HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_XBS
		/// </summary>

	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_XBS : FormulaBase
	{
        public HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_XBS(){
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			#region Variables
			

			// In each ttf block bp and sp use one period p for HHV, LLV and REF alike. The suffix
			// is not the period: bp5 uses 9 and bp50 uses 90, so the period is nine times the
			// suffix divided by 5.
			FormulaData bp5 =
			HHV(H, 9) -
			REF(LLV(L, 9), 9);
			bp5.Name = "bp5";
			FormulaData sp5 =
			REF(HHV(H, 9), 9) -
			LLV(L, 9);
			sp5.Name = "sp5";
			// ttf is bp minus sp as a percentage of their mean. With bp 6 and sp 4 it is 2 / 5 *
			// 100 = 40, and swapping the two gives -40. Its sign follows bp minus sp only while bp
			// + sp is positive.
			FormulaData ttf5 =
			(bp5 -
			sp5) /
			(0.5 *
			(bp5 +
			sp5)) *
			100;
			ttf5.Name = "ttf5";
			FormulaData bp10 =
			HHV(H, 18) -
			REF(LLV(L, 18), 18);
			bp10.Name = "bp10";
			FormulaData sp10 =
			REF(HHV(H, 18), 18) -
			LLV(L, 18);
			sp10.Name = "sp10";
			FormulaData ttf10 =
			(bp10 -
			sp10) /
			(0.5 *
			(bp10 +
			sp10)) *
			100;
			ttf10.Name = "ttf10";
			FormulaData bp15 =
			HHV(H, 27) -
			REF(LLV(L, 27), 27);
			bp15.Name = "bp15";
			FormulaData sp15 =
			REF(HHV(H, 27), 27) -
			LLV(L, 27);
			sp15.Name = "sp15";
			FormulaData ttf15 =
			(bp15 -
			sp15) /
			(0.5 *
			(bp15 +
			sp15)) *
			100;
			ttf15.Name = "ttf15";
			FormulaData bp20 =
			HHV(H, 36) -
			REF(LLV(L, 36), 36);
			bp20.Name = "bp20";
			FormulaData sp20 =
			REF(HHV(H, 36), 36) -
			LLV(L, 36);
			sp20.Name = "sp20";
			FormulaData ttf20 =
			(bp20 -
			sp20) /
			(0.5 *
			(bp20 +
			sp20)) *
			100;
			ttf20.Name = "ttf20";
			FormulaData bp25 =
			HHV(H, 45) -
			REF(LLV(L, 45), 45);
			bp25.Name = "bp25";
			FormulaData sp25 =
			REF(HHV(H, 45), 45) -
			LLV(L, 45);
			sp25.Name = "sp25";
			FormulaData ttf25 =
			(bp25 -
			sp25) /
			(0.5 *
			(bp25 +
			sp25)) *
			100;
			ttf25.Name = "ttf25";
			FormulaData bp30 =
			HHV(H, 54) -
			REF(LLV(L, 54), 54);
			bp30.Name = "bp30";
			FormulaData sp30 =
			REF(HHV(H, 54), 54) -
			LLV(L, 54);
			sp30.Name = "sp30";
			FormulaData ttf30 =
			(bp30 -
			sp30) /
			(0.5 *
			(bp30 +
			sp30)) *
			100;
			ttf30.Name = "ttf30";
			FormulaData bp35 =
			HHV(H, 63) -
			REF(LLV(L, 63), 63);
			bp35.Name = "bp35";
			FormulaData sp35 =
			REF(HHV(H, 63), 63) -
			LLV(L, 63);
			sp35.Name = "sp35";
			FormulaData ttf35 =
			(bp35 -
			sp35) /
			(0.5 *
			(bp35 +
			sp35)) *
			100;
			ttf35.Name = "ttf35";
			FormulaData bp40 =
			HHV(H, 72) -
			REF(LLV(L, 72), 72);
			bp40.Name = "bp40";
			FormulaData sp40 =
			REF(HHV(H, 72), 72) -
			LLV(L, 72);
			sp40.Name = "sp40";
			FormulaData ttf40 =
			(bp40 -
			sp40) /
			(0.5 *
			(bp40 +
			sp40)) *
			100;
			ttf40.Name = "ttf40";
			FormulaData bp45 =
			HHV(H, 81) -
			REF(LLV(L, 81), 81);
			bp45.Name = "bp45";
			FormulaData sp45 =
			REF(HHV(H, 81), 81) -
			LLV(L, 81);
			sp45.Name = "sp45";
			FormulaData ttf45 =
			(bp45 -
			sp45) /
			(0.5 *
			(bp45 +
			sp45)) *
			100;
			ttf45.Name = "ttf45";
			FormulaData bp50 =
			HHV(H, 90) -
			REF(LLV(L, 90), 90);
			bp50.Name = "bp50";
			FormulaData sp50 =
			REF(HHV(H, 90), 90) -
			LLV(L, 90);
			sp50.Name = "sp50";
			FormulaData ttf50 =
			(bp50 -
			sp50) /
			(0.5 *
			(bp50 +
			sp50)) *
			100;
			ttf50.Name = "ttf50";

			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			#endregion
			
		        
			// With these constants BandWidth is (110 - 0) / 11 = 10, so band1 is 100 and each
			// later band is 10 lower, ending with band11 at 0. Changing width, lowest or highest
			// moves all eleven lines together.
			FormulaData BandWidth =
			(highest -
			lowest) /
			width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 =
			highest -
			BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 =
			band1 -
			BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 =
			band2 -
			BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 =
			band3 -
			BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 =
			band4 -
			BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 =
			band5 -
			BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 =
			band6 -
			BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 =
			band7 -
			BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 =
			band8 -
			BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 =
			band9 -
			BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 =
			band10 -
			BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Each A flag is 1 when its ttf is zero or above and 0 otherwise, so equal bp and sp
			// count toward the long side.
			FormulaData A5 =
			IF(ttf5 >=
			0,
			1,
			0);
			A5.Name = "A5";
			FormulaData A10 =
			IF(ttf10 >=
			0,
			1,
			0);
			A10.Name = "A10";
			FormulaData A15 =
			IF(ttf15 >=
			0,
			1,
			0);
			A15.Name = "A15";
			FormulaData A20 =
			IF(ttf20 >=
			0,
			1,
			0);
			A20.Name = "A20";
			FormulaData A25 =
			IF(ttf25 >=
			0,
			1,
			0);
			A25.Name = "A25";
			FormulaData A30 =
			IF(ttf30 >=
			0,
			1,
			0);
			A30.Name = "A30";
			FormulaData A35 =
			IF(ttf35 >=
			0,
			1,
			0);
			A35.Name = "A35";
			FormulaData A40 =
			IF(ttf40 >=
			0,
			1,
			0);
			A40.Name = "A40";
			FormulaData A45 =
			IF(ttf45 >=
			0,
			1,
			0);
			A45.Name = "A45";
			FormulaData A50 =
			IF(ttf50 >=
			0,
			1,
			0);
			A50.Name = "A50";
			// Ten flags times 10 keep Total a multiple of 10 between 0 and 100. For example, seven
			// nonnegative ttf series out of ten give 70.
			FormulaData Total =
			(A5 +
			A10 +
			A15 +
			A20 +
			A25 +
			A30 +
			A35 +
			A40 +
			A45 +
			A50) *
			10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA =
			MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event compares Total with TotalA, which is built from Total with period 3, so both
			// inputs move in steps derived from the ten flags.
			FormulaData Event =
			CROSSBELOW(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorRed");
							
            // The package holds only Event, so a caller receives none of the other named series
            // unless they are listed in this array.
            return new FormulaPackage(new FormulaData[] {Event}, "");
		}
		
		/// <summary>
		/// LongName returns the same text as the name given to the returned series, and Description
		/// returns an empty string.
		/// </summary>
		public override string LongName {
			get {
				return "Event";
				}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}
	
	
	/// <summary>
	/// HK_Oracle_Bands_Trend_Trigger_Factor_XA0
	/// </summary>

	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_XA0 : FormulaBase
	{

		/// <summary>
		/// N is the period for every HHV, LLV and REF call in Run. The constructor registers a
		/// Double parameter under the same name.
		/// </summary>
		public double N;
        public HK_Oracle_Bands_Trend_Trigger_Factor_XA0(){
				AddParam("N", "15", "2", "100", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;		
			
			// Same ttf construction as the fixed-period class, but with the single period N used
			// for both the windows and the REF shift.
			FormulaData bp =
			HHV(H,N) -
			REF(LLV(L,N),N);
			bp.Name = "bp";
			FormulaData sp =
			REF(HHV(H,N),N) -
			LLV(L,N);
			sp.Name = "sp";
			FormulaData ttf =
			(bp -
			sp) /
			(0.5 *
			(bp +
			sp)) *
			100;
			ttf.Name = "ttf";
			// Long takes only 0 or 1, and 0.5 lies strictly between them. The series therefore
			// never equals the threshold, and every switch of Long passes it.
			FormulaData Long =
			IF(ttf >=
			0,
			1,
			0);
			Long.Name = "Long";
			// CROSS receives Long first and 0.5 second; the XB0 class passes the same two
			// arguments in reverse order.
			FormulaData Event =
			CROSS(Long,0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}
		
		public override string LongName {
			get {
				return "Event";
				}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}
	
	
	
	/// <summary>
	/// HK_Oracle_Bands_Trend_Trigger_Factor_XB0
	/// </summary>

	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_XB0 : FormulaBase
	{

		/// <summary>
		/// Used exactly as in XA0, as the period for each HHV, LLV and REF call in Run.
		/// </summary>
		public double N;
        public HK_Oracle_Bands_Trend_Trigger_Factor_XB0(){
				AddParam("N", "15", "2", "100", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;		
			
			FormulaData bp =
			HHV(H,N) -
			REF(LLV(L,N),N);
			bp.Name = "bp";
			FormulaData sp =
			REF(HHV(H,N),N) -
			LLV(L,N);
			sp.Name = "sp";
			FormulaData ttf =
			(bp -
			sp) /
			(0.5 *
			(bp +
			sp)) *
			100;
			ttf.Name = "ttf";
			FormulaData Long =
			IF(ttf >=
			0,
			1,
			0);
			Long.Name = "Long";
			// The reversed CROSS arguments are the only difference from XA0; the bp, sp, ttf and
			// Long steps above are identical.
			FormulaData Event =
			CROSS(0.5,Long);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}
		
		public override string LongName {
			get {
				return "Event";
				}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}
	
}
