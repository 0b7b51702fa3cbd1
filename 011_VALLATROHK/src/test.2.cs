/*
 * Two chart formulas score trend agreement on a 0 to 100 scale and flag a bullish event. Each
 * scores ten lookback windows of 8, 16, up to 80 bars. A window scores 1 when its latest upside
 * breakout past the ATR band is more recent than its latest downside one. The ten scores are
 * summed and scaled into Total. The formulas differ only in the Event condition. Only Event is
 * returned, so the other series matter only as inputs to it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	#region Unit1:Signal
	
	#region 50
	/// <summary>
	/// Flags the bar where the breadth Total crosses above the fixed level 50.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Close_Breakout_8_XA50:FormulaBase
	{
		public HK_Oracle_Bands_Close_Breakout_8_XA50()
		{
		}
	
		/// <summary>
		/// Builds every series on each call and returns a package holding Event only.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base class before any price series such as C, L or H
			// is referenced.
			DataProvider = DP;

			// Addition binds tighter than the comparison, so this reads C > (LLV(L,8) +
			// 2*ATR(10)): the close beats the 8-bar lowest low by more than two ATRs.
			FormulaData A5 = C>LLV(L,8) + 2*ATR(10);
			A5.Name = "A5";
			
			// Mirror of A5: the close is more than two ATRs below the 8-bar highest high.
			FormulaData B5 = C<HHV(H,8) - 2*ATR(10);
			B5.Name = "B5";
			
			// Yields 1 when the upside breakout happened fewer bars ago than the downside one, for
			// example 3 bars versus 12. A tie gives 0.
			FormulaData AB5 = IF(BARSSINCE(A5)<BARSSINCE(B5),1,0);
			AB5.Name = "AB5";
			AB5.SetAttrs("Colorstick");
			
			// Each next block repeats the pattern with the window grown by 8 bars, while ATR stays
			// at 10 throughout.
			FormulaData A10 = C>LLV(L,16) + 2*ATR(10);
			A10.Name = "A10";
			
			FormulaData B10 = C<HHV(H,16) - 2*ATR(10);
			B10.Name = "B10";
			
			FormulaData AB10 = IF(BARSSINCE(A10)<BARSSINCE(B10),1,0);
			AB10.Name = "AB10";
			AB10.SetAttrs("Colorstick");
			
			FormulaData A15 = C>LLV(L,24) + 2*ATR(10);
			A15.Name = "A15";
			
			FormulaData B15 = C<HHV(H,24) - 2*ATR(10);
			B15.Name = "B15";
			
			FormulaData AB15 = IF(BARSSINCE(A15)<BARSSINCE(B15),1,0);
			AB15.Name = "AB15";
			AB15.SetAttrs("Colorstick");
			
			FormulaData A20 = C>LLV(L,32) + 2*ATR(10);
			A20.Name = "A20";
			
			FormulaData B20 = C<HHV(H,32) - 2*ATR(10);
			B20.Name = "B20";
			
			FormulaData AB20 = IF(BARSSINCE(A20)<BARSSINCE(B20),1,0);
			AB20.Name = "AB20";
			AB20.SetAttrs("Colorstick");
			
			FormulaData A25 = C>LLV(L,40) + 2*ATR(10);
			A25.Name = "A25";
			
			FormulaData B25 = C<HHV(H,40) - 2*ATR(10);
			B25.Name = "B25";
			
			FormulaData AB25 = IF(BARSSINCE(A25)<BARSSINCE(B25),1,0);
			AB25.Name = "AB25";
			AB25.SetAttrs("Colorstick");
			
			FormulaData A30 = C>LLV(L,48) + 2*ATR(10);
			A30.Name = "A30";
			
			FormulaData B30 = C<HHV(H,48) - 2*ATR(10);
			B30.Name = "B30";
			
			FormulaData AB30 = IF(BARSSINCE(A30)<BARSSINCE(B30),1,0);
			AB30.Name = "AB30";
			AB30.SetAttrs("Colorstick");
			
			FormulaData A35 = C>LLV(L,56) + 2*ATR(10);
			A35.Name = "A35";
			
			FormulaData B35 = C<HHV(H,56) - 2*ATR(10);
			B35.Name = "B35";
			
			FormulaData AB35 = IF(BARSSINCE(A35)<BARSSINCE(B35),1,0);
			AB35.Name = "AB35";
			AB35.SetAttrs("Colorstick");
			
			FormulaData A40 = C>LLV(L,64) + 2*ATR(10);
			A40.Name = "A40";
			
			FormulaData B40 = C<HHV(H,64) - 2*ATR(10);
			B40.Name = "B40";
			
			FormulaData AB40 = IF(BARSSINCE(A40)<BARSSINCE(B40),1,0);
			AB40.Name = "AB40";
			AB40.SetAttrs("Colorstick");
			
			FormulaData A45 = C>LLV(L,72) + 2*ATR(10);
			A45.Name = "A45";
			
			FormulaData B45 = C<HHV(H,72) - 2*ATR(10);
			B45.Name = "B45";
			
			FormulaData AB45 = IF(BARSSINCE(A45)<BARSSINCE(B45),1,0);
			AB45.Name = "AB45";
			AB45.SetAttrs("Colorstick");
			
			// The widest window, 80 bars, is the slowest to change state.
			FormulaData A50 = C>LLV(L,80) + 2*ATR(10);
			A50.Name = "A50";
			
			FormulaData B50 = C<HHV(H,80) - 2*ATR(10);
			B50.Name = "B50";
			
			FormulaData AB50 = IF(BARSSINCE(A50)<BARSSINCE(B50),1,0);
			AB50.Name = "AB50";
			AB50.SetAttrs("Colorstick");
			
			//Use to determine Bullish and Bearish percent.
			FormulaData Total = (AB5+AB10+AB15+AB20+AB25+AB30+AB35+AB40+AB45+AB50)*10;
			// Total is the count of windows scoring 1, times 10, so it is a multiple of 10 from 0
			// to 100. With 7 of 10 windows bullish, Total is 70.
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			
			// A 3-bar simple average of Total; it feeds the cross test in the second formula.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Fires on the bar where more than half of the windows turn bullish, taking Total
			// across 50.
			FormulaData Event = CROSSABOVE(Total,50);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			
			// Event is the only series in the package.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	
		/// <summary>
		/// Both formulas report the same name.
		/// </summary>
		public override string LongName 
		{
			get 
			{
				return "Event";
			}
		}
		
		/// <summary>
		/// Left empty in both formulas.
		/// </summary>
		public override string Description 
		{
			get 
			{
				return "";
			}
		}
		
	}
	#endregion
	
	#region 50
	/// <summary>
	/// Same ten-window breadth score as the first formula, but Event tests Total against its own
	/// moving average rather than a fixed level.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Close_Breakout_8_LANDANIX:FormulaBase
	{
		public HK_Oracle_Bands_Close_Breakout_8_LANDANIX()
		{
		}
	
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData A5 = C>LLV(L,8) + 2*ATR(10);
			A5.Name = "A5";
			
			FormulaData B5 = C<HHV(H,8) - 2*ATR(10);
			B5.Name = "B5";
			
			// As in the first formula, a tie in bars-since gives 0.
			FormulaData AB5 = IF(BARSSINCE(A5)<BARSSINCE(B5),1,0);
			AB5.Name = "AB5";
			AB5.SetAttrs("Colorstick");
			
			FormulaData A10 = C>LLV(L,16) + 2*ATR(10);
			A10.Name = "A10";
			
			FormulaData B10 = C<HHV(H,16) - 2*ATR(10);
			B10.Name = "B10";
			
			FormulaData AB10 = IF(BARSSINCE(A10)<BARSSINCE(B10),1,0);
			AB10.Name = "AB10";
			AB10.SetAttrs("Colorstick");
			
			FormulaData A15 = C>LLV(L,24) + 2*ATR(10);
			A15.Name = "A15";
			
			FormulaData B15 = C<HHV(H,24) - 2*ATR(10);
			B15.Name = "B15";
			
			FormulaData AB15 = IF(BARSSINCE(A15)<BARSSINCE(B15),1,0);
			AB15.Name = "AB15";
			AB15.SetAttrs("Colorstick");
			
			FormulaData A20 = C>LLV(L,32) + 2*ATR(10);
			A20.Name = "A20";
			
			FormulaData B20 = C<HHV(H,32) - 2*ATR(10);
			B20.Name = "B20";
			
			FormulaData AB20 = IF(BARSSINCE(A20)<BARSSINCE(B20),1,0);
			AB20.Name = "AB20";
			AB20.SetAttrs("Colorstick");
			
			FormulaData A25 = C>LLV(L,40) + 2*ATR(10);
			A25.Name = "A25";
			
			FormulaData B25 = C<HHV(H,40) - 2*ATR(10);
			B25.Name = "B25";
			
			FormulaData AB25 = IF(BARSSINCE(A25)<BARSSINCE(B25),1,0);
			AB25.Name = "AB25";
			AB25.SetAttrs("Colorstick");
			
			FormulaData A30 = C>LLV(L,48) + 2*ATR(10);
			A30.Name = "A30";
			
			FormulaData B30 = C<HHV(H,48) - 2*ATR(10);
			B30.Name = "B30";
			
			FormulaData AB30 = IF(BARSSINCE(A30)<BARSSINCE(B30),1,0);
			AB30.Name = "AB30";
			AB30.SetAttrs("Colorstick");
			
			FormulaData A35 = C>LLV(L,56) + 2*ATR(10);
			A35.Name = "A35";
			
			FormulaData B35 = C<HHV(H,56) - 2*ATR(10);
			B35.Name = "B35";
			
			FormulaData AB35 = IF(BARSSINCE(A35)<BARSSINCE(B35),1,0);
			AB35.Name = "AB35";
			AB35.SetAttrs("Colorstick");
			
			FormulaData A40 = C>LLV(L,64) + 2*ATR(10);
			A40.Name = "A40";
			
			FormulaData B40 = C<HHV(H,64) - 2*ATR(10);
			B40.Name = "B40";
			
			FormulaData AB40 = IF(BARSSINCE(A40)<BARSSINCE(B40),1,0);
			AB40.Name = "AB40";
			AB40.SetAttrs("Colorstick");
			
			FormulaData A45 = C>LLV(L,72) + 2*ATR(10);
			A45.Name = "A45";
			
			FormulaData B45 = C<HHV(H,72) - 2*ATR(10);
			B45.Name = "B45";
			
			FormulaData AB45 = IF(BARSSINCE(A45)<BARSSINCE(B45),1,0);
			AB45.Name = "AB45";
			AB45.SetAttrs("Colorstick");
			
			FormulaData A50 = C>LLV(L,80) + 2*ATR(10);
			A50.Name = "A50";
			
			FormulaData B50 = C<HHV(H,80) - 2*ATR(10);
			B50.Name = "B50";
			
			FormulaData AB50 = IF(BARSSINCE(A50)<BARSSINCE(B50),1,0);
			AB50.Name = "AB50";
			AB50.SetAttrs("Colorstick");
			
			//Use to determine Bullish and Bearish percent.
			FormulaData Total = (AB5+AB10+AB15+AB20+AB25+AB30+AB35+AB40+AB45+AB50)*10;
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Fires when Total rises through its 3-bar average. A jump from 40 to 60 after two
			// bars at 40 makes the average 46.7, below Total.
			FormulaData Event = CROSSABOVE(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			
			// As above, only the crossing series is returned.
			return new FormulaPackage(new FormulaData[]{Event}, "");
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
	#endregion
	#endregion Unit1

}
