/*
 * Computes ten trend-trigger readings over lookbacks of 13 to 130 bars, in steps of 13, from the
 * high and low series. Each reading becomes a 0/1 vote on whether it is nonnegative, and the ten
 * votes are summed into a score from 0 to 100. Run must set DataProvider first, because the H and
 * L series and the HHV, LLV and REF helpers all read from it. Only the Event series, which marks
 * where the score crosses above 50, goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130_XA50()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			
			
			// Must come before any use of H or L, since those series are read from the provider
			// assigned here.
			DataProvider = DP;
			
			// Highest high of the latest 13 bars minus the lowest low of the 13-bar window just
			// before it; REF shifts the LLV back by one whole window.
			FormulaData Bar5P = HHV(H, 13) - REF(LLV(L, 13), 13);
			Bar5P.Name = "bp5";
			// Mirror of the line above: the previous window's highest high minus the current
			// window's lowest low.
			FormulaData Scan5P = REF(HHV(H, 13), 13) - LLV(L, 13);
			Scan5P.Name = "sp5";
			// Bar - Scan reduces to (current HHV - previous HHV) + (current LLV - previous LLV),
			// so the sign follows whether highs and lows rose between the two windows. The result
			// is scaled by the mean of Bar and Scan as a percentage; for example, Bar 6 and Scan 4
			// give 2 / 5 * 100 = 40.
			FormulaData ttf5 = (Bar5P - Scan5P) / ((FormulaData)0.5 * (Bar5P + Scan5P)) * (FormulaData)100.0;
			ttf5.Name = "ttf5";
			
			// Same calculation with the window doubled to 26 bars; the blocks below use 39, 52 and
			// so on up to 130.
			FormulaData Bar10P = HHV(H, 26) - REF(LLV(L, 26), 26);
			Bar10P.Name = "bp10";
			FormulaData Scan10P = REF(HHV(H, 26), 26) - LLV(L, 26);
			Scan10P.Name = "sp10";
			FormulaData ttf10 = (Bar10P - Scan10P) / ((FormulaData)0.5 * (Bar10P + Scan10P)) * (FormulaData)100.0;
			ttf10.Name = "ttf10";
			
			FormulaData Bar15P = HHV(H, 39) - REF(LLV(L, 39), 39);
			Bar15P.Name = "bp15";
			FormulaData Scan15P = REF(HHV(H, 39), 39) - LLV(L, 39);
			Scan15P.Name = "sp15";
			FormulaData ttf15 = (Bar15P - Scan15P) / ((FormulaData)0.5 * (Bar15P + Scan15P)) * (FormulaData)100.0;
			ttf15.Name = "ttf15";
			
			FormulaData Bar20P = HHV(H, 52) - REF(LLV(L, 52), 52);
			Bar20P.Name = "bp20";
			FormulaData Scan20P = REF(HHV(H, 52), 52) - LLV(L, 52);
			Scan20P.Name = "sp20";
			FormulaData ttf20 = (Bar20P - Scan20P) / ((FormulaData)0.5 * (Bar20P + Scan20P)) * (FormulaData)100.0;
			ttf20.Name = "ttf20";
			
			FormulaData Bar25P = HHV(H, 65) - REF(LLV(L, 65), 65);
			Bar25P.Name = "bp25";
			FormulaData Scan25P = REF(HHV(H, 65), 65) - LLV(L, 65);
			Scan25P.Name = "sp25";
			FormulaData ttf25 = (Bar25P - Scan25P) / ((FormulaData)0.5 * (Bar25P + Scan25P)) * (FormulaData)100.0;
			ttf25.Name = "ttf25";
			
			FormulaData Bar30P = HHV(H, 78) - REF(LLV(L, 78), 78);
			Bar30P.Name = "bp30";
			FormulaData Scan30P = REF(HHV(H, 78), 78) - LLV(L, 78);
			Scan30P.Name = "sp30";
			FormulaData ttf30 = (Bar30P - Scan30P) / ((FormulaData)0.5 * (Bar30P + Scan30P)) * (FormulaData)100.0;
			ttf30.Name = "ttf30";
			
			FormulaData Bar35P = HHV(H, 91) - REF(LLV(L, 91), 91);
			Bar35P.Name = "bp35";
			FormulaData Scan35P = REF(HHV(H, 91), 91) - LLV(L, 91);
			Scan35P.Name = "sp35";
			FormulaData ttf35 = (Bar35P - Scan35P) / ((FormulaData)0.5 * (Bar35P + Scan35P)) * (FormulaData)100.0;
			ttf35.Name = "ttf35";
			
			FormulaData Bar40P = HHV(H, 104) - REF(LLV(L, 104), 104);
			Bar40P.Name = "bp40";
			FormulaData Scan40P = REF(HHV(H, 104), 104) - LLV(L, 104);
			Scan40P.Name = "sp40";
			FormulaData ttf40 = (Bar40P - Scan40P) / ((FormulaData)0.5 * (Bar40P + Scan40P)) * (FormulaData)100.0;
			ttf40.Name = "ttf40";
			
			FormulaData Bar45P = HHV(H, 117) - REF(LLV(L, 117), 117);
			Bar45P.Name = "bp45";
			FormulaData Scan45P = REF(HHV(H, 117), 117) - LLV(L, 117);
			Scan45P.Name = "sp45";
			FormulaData ttf45 = (Bar45P - Scan45P) / ((FormulaData)0.5 * (Bar45P + Scan45P)) * (FormulaData)100.0;
			ttf45.Name = "ttf45";
			
			FormulaData Bar50P = HHV(H, 130) - REF(LLV(L, 130), 130);
			Bar50P.Name = "bp50";
			FormulaData Scan50P = REF(HHV(H, 130), 130) - LLV(L, 130);
			Scan50P.Name = "sp50";
			FormulaData ttf50 = (Bar50P - Scan50P) / ((FormulaData)0.5 * (Bar50P + Scan50P)) * (FormulaData)100.0;
			ttf50.Name = "ttf50";
			
			FormulaData width = (FormulaData)11.0;
			width.Name = "width";
			FormulaData lowest = (FormulaData)0.0;
			lowest.Name = "lowest";
			FormulaData highest = (FormulaData)110.0;
			highest.Name = "highest";
			// With highest 110, lowest 0 and width 11, BandWidth is 10.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			
			// Each band is ten below the one before, so band1 through band11 sit at 100, 90, …, 0,
			// matching the steps of Total.
			FormulaData Band1 = (highest - BandWidth) ;	Band1.Name = "band1";	Band1.SetAttrs("Width2,ColorBlack");
			FormulaData Band2 = (Band1 - BandWidth) ; ;	Band2.Name = "band2";	Band2.SetAttrs("Width2,ColorBlack");
			FormulaData Band3 = (Band2 - BandWidth) ; ;	Band3.Name = "band3";	Band3.SetAttrs("Width2,ColorBlack");
			FormulaData Band4 = (Band3 - BandWidth) ; ;	Band4.Name = "band4";	Band4.SetAttrs("Width2,ColorBlack");
			FormulaData Band5 = (Band4 - BandWidth) ; ;	Band5.Name = "band5";	Band5.SetAttrs("Width2,ColorBlack");
			FormulaData Band6 = (Band5 - BandWidth) ; ;	Band6.Name = "band6";	Band6.SetAttrs("Width2,ColorBlack");
			FormulaData Band7 = (Band6 - BandWidth) ; ;	Band7.Name = "band7";	Band7.SetAttrs("Width2,ColorBlack");
			FormulaData Band8 = (Band7 - BandWidth) ; ;	Band8.Name = "band8";	Band8.SetAttrs("Width2,ColorBlack");
			FormulaData Band9 = (Band8 - BandWidth) ; ;	Band9.Name = "band9";	Band9.SetAttrs("Width2,ColorBlack");
			FormulaData Band10 = (Band9 - BandWidth) ; ;	Band10.Name = "band10";	Band10.SetAttrs("Width2,ColorBlack");
			FormulaData Band11 = (Band10 - BandWidth) ; ;	Band11.Name = "band11";	Band11.SetAttrs("Width2,ColorBlack");
			
			
			// A zero reading counts as a positive vote because of >=.
			FormulaData A5 = IF(ttf5 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A5.Name = "A5";
			
			FormulaData A10 = IF(ttf10 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A10.Name = "A10";
			
			FormulaData A15 = IF(ttf15 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A15.Name = "A15";
			
			FormulaData A20 = IF(ttf20 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A20.Name = "A20";
			
			FormulaData A25 = IF(ttf25 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A25.Name = "A25";
			
			FormulaData A30 = IF(ttf30 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A30.Name = "A30";
			
			FormulaData A35 = IF(ttf35 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A35.Name = "A35";
			
			FormulaData A40 = IF(ttf40 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A40.Name = "A40";
			
			FormulaData A45 = IF(ttf45 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A45.Name = "A45";
			
			FormulaData A50 = IF(ttf50 >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A50.Name = "A50";
			
			// Each vote is worth 10, so Total takes values 0, 10, …, 100; for example, seven
			// nonnegative readings give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10.0;
			Total.Name = "Total";	Total.SetAttrs("Width2,ColorBlack");
			
			// Three-bar moving average of Total.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";	TotalA.SetAttrs("Width2,ColorRed");
			
			// 50 is the midpoint, where five of the ten lookbacks vote positive; Event marks bars
			// where Total crosses above that level.
			FormulaData Event = CROSSABOVE(Total, (FormulaData)50.0);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorGreen");
			
			// Event is the only series placed in the package, with an empty second argument.
			return new FormulaPackage(new[] { Event }, "") ;
		}
	
		/// <summary>
		/// Returns the same name as the Event series, while Description returns an empty string.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; } 
		}
	    public override string Description
	    {
	        get { return ""; }
	    }
	
	}
}
