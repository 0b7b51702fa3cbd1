/*
 * Builds one signal series from ten Stochastic RSI readings whose RSI periods run from 11 to 110
 * in steps of 11. Each reading scores 1 when it sits in the upper half of its own recent range.
 * The ten scores are summed and scaled to a 0 to 100 count, and the signal marks bars where that
 * count crosses above its own 3-bar average. Fixed horizontal levels and a typical-price series
 * are also built, but the returned package holds the Event series alone.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Oracle_Bands_StochRSI_11_Thru_110_LANDANIX: FormulaBase
	{
		/// <summary>Initializes a new instance of the <see cref="HK_Oracle_Bands_StochRSI_11_Thru_110_LANDANIX"/> class.
		///</summary>
		public HK_Oracle_Bands_StochRSI_11_Thru_110_LANDANIX()
		{
		}

		/// <summary>Method Run</summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, ahead of every use of CLOSE, HIGH and LOW below.
			DataProvider = DP;

			// The number in each variable name is not its period: WRSI5 takes RSI over 11 bars,
			// WRSI10 over 22, and so on up to WRSI50 over 110.
			var WRSI5 = RSI(CLOSE, 11) ; WRSI5.Name = @"WRSI5";
			// Places the current RSI within the lowest and highest RSI of the same 11-bar window,
			// giving 0 at the window low and 1 at its high; with a low of 40, a high of 60 and a
			// current 55 the result is (55-40)/(60-40) = 0.75. When RSI is unchanged across the
			// window the divisor is zero, and the result then follows the library's division.
			var StochRSI5 = (WRSI5 - LLV(WRSI5, 11))/(HHV(WRSI5, 11)-LLV(WRSI5, 11)) ; StochRSI5.Name = @"STOCHRSI5";

			var WRSI10 = RSI(CLOSE, 22) ; WRSI10.Name = @"WRSI10";
			var StochRSI10 = (WRSI10 - LLV(WRSI10, 22))/(HHV(WRSI10, 22)-LLV(WRSI10, 22)) ; StochRSI10.Name = @"STOCHRSI10";

			var WRSI15 = RSI(CLOSE, 33) ; WRSI15.Name = @"WRSI15";
			var StochRSI15 = (WRSI15 - LLV(WRSI15, 33))/(HHV(WRSI15, 33)-LLV(WRSI15, 33)) ; StochRSI15.Name = @"STOCHRSI15";

			var WRSI20 = RSI(CLOSE, 44) ; WRSI20.Name = @"WRSI20";
			var StochRSI20 = (WRSI20 - LLV(WRSI20, 44))/(HHV(WRSI20, 44)-LLV(WRSI20, 44)) ; StochRSI20.Name = @"STOCHRSI20";

			var WRSI25 = RSI(CLOSE, 55) ; WRSI25.Name = @"WRSI25";
			var StochRSI25 = (WRSI25 - LLV(WRSI25, 55))/(HHV(WRSI25, 55)-LLV(WRSI25, 55)) ; StochRSI25.Name = @"STOCHRSI25";

			var WRSI30 = RSI(CLOSE, 66) ; WRSI30.Name = @"WRSI30";
			var StochRSI30 = (WRSI30 - LLV(WRSI30, 66))/(HHV(WRSI30, 66)-LLV(WRSI30, 66)) ; StochRSI30.Name = @"STOCHRSI30";

			var WRSI35 = RSI(CLOSE, 77) ; WRSI35.Name = @"WRSI35";
			var StochRSI35 = (WRSI35 - LLV(WRSI35, 77))/(HHV(WRSI35, 77)-LLV(WRSI35, 77)) ; StochRSI35.Name = @"STOCHRSI35";

			var WRSI40 = RSI(CLOSE, 88) ; WRSI40.Name = @"WRSI40";
			var StochRSI40 = (WRSI40 - LLV(WRSI40, 88))/(HHV(WRSI40, 88)-LLV(WRSI40, 88)) ; StochRSI40.Name = @"STOCHRSI40";

			var WRSI45 = RSI(CLOSE, 99) ; WRSI45.Name = @"WRSI45";
			var StochRSI45 = (WRSI45 - LLV(WRSI45, 99))/(HHV(WRSI45, 99)-LLV(WRSI45, 99)) ; StochRSI45.Name = @"STOCHRSI45";

			var WRSI50 = RSI(CLOSE, 110) ; WRSI50.Name = @"WRSI50";
			var StochRSI50 = (WRSI50 - LLV(WRSI50, 110))/(HHV(WRSI50, 110)-LLV(WRSI50, 110)) ; StochRSI50.Name = @"STOCHRSI50";

			FormulaData width = new FormulaData(11) ; width.Name = @"width";
			FormulaData lowest = new FormulaData(0) ; lowest.Name = @"lowest";
			FormulaData highest = new FormulaData(110) ; highest.Name = @"highest";
			// With highest 110, lowest 0 and width 11, BandWidth is 10, so band1 to band11 step
			// down from 100 to 0 in tens, the same values Total can take.
			FormulaData BandWidth = (highest-lowest)/width ; BandWidth.Name = @"BandWidth";
			// Each band subtracts BandWidth from the one above, so changing highest, lowest or
			// width moves every level together.
			FormulaData band1 = highest-BandWidth ; band1.Name = @"band1" ; band1.SetAttrs(@"Width2,ColorBlack");
			FormulaData band2 = band1-BandWidth ; band2.Name = @"band2" ; band2.SetAttrs(@"Width2,ColorBlack");
			FormulaData band3 = band2-BandWidth ; band3.Name = @"band3" ; band3.SetAttrs(@"Width2,ColorBlack");
			FormulaData band4 = band3-BandWidth ; band4.Name = @"band4" ; band4.SetAttrs(@"Width2,ColorBlack");
			FormulaData band5 = band4-BandWidth ; band5.Name = @"band5" ; band5.SetAttrs(@"Width2,ColorBlack");
			FormulaData band6 = band5-BandWidth ; band6.Name = @"band6" ; band6.SetAttrs(@"Width2,ColorBlack");
			FormulaData band7 = band6-BandWidth ; band7.Name = @"band7" ; band7.SetAttrs(@"Width2,ColorBlack");
			FormulaData band8 = band7-BandWidth ; band8.Name = @"band8" ; band8.SetAttrs(@"Width2,ColorBlack");
			FormulaData band9 = band8-BandWidth ; band9.Name = @"band9" ; band9.SetAttrs(@"Width2,ColorBlack");
			FormulaData band10 = band9-BandWidth ; band10.Name = @"band10" ; band10.SetAttrs(@"Width2,ColorBlack");
			FormulaData band11 = band10-BandWidth ; band11.Name = @"band11" ; band11.SetAttrs(@"Width2,ColorBlack");
			// Typical price of each bar, the mean of its high, low and close.
			FormulaData TYP = (HIGH+LOW+CLOSE)/3 ; TYP.Name = @"TYP";
			// Scores 1 when the reading is at or above the midpoint of its window range (exactly
			// 0.5 counts), otherwise 0.
			FormulaData A5 = IF(StochRSI5 >= 0.5,1,0) ; A5.Name = @"A5";
			FormulaData A10 = IF(StochRSI10 >= 0.5,1,0) ; A10.Name = @"A10";
			FormulaData A15 = IF(StochRSI15 >= 0.5,1,0) ; A15.Name = @"A15";
			FormulaData A20 = IF(StochRSI20 >= 0.5,1,0) ; A20.Name = @"A20";
			FormulaData A25 = IF(StochRSI25 >= 0.5,1,0) ; A25.Name = @"A25";
			FormulaData A30 = IF(StochRSI30 >= 0.5,1,0) ; A30.Name = @"A30";
			FormulaData A35 = IF(StochRSI35 >= 0.5,1,0) ; A35.Name = @"A35";
			FormulaData A40 = IF(StochRSI40 >= 0.5,1,0) ; A40.Name = @"A40";
			FormulaData A45 = IF(StochRSI45 >= 0.5,1,0) ; A45.Name = @"A45";
			FormulaData A50 = IF(StochRSI50 >= 0.5,1,0) ; A50.Name = @"A50";
			// Counts how many of the ten readings are in the upper half and multiplies by 10, so
			// Total runs from 0 to 100 in steps of 10; seven flags set gives 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10 ; Total.Name = @"Total" ; Total.SetAttrs(@"Width2,ColorBlack");
			// Average of Total over the last three bars; Totals of 40, 60 and 80 give 60.
			FormulaData TotalA = MA(Total, 3) ; TotalA.Name = @"TotalA" ; TotalA.SetAttrs(@"Width2,ColorRed");
			// Marks bars where Total crosses above TotalA, that is where the count rises through
			// its own short average.
			FormulaData Event = CROSSABOVE(Total,TotalA) ; Event.Name = @"Event" ; Event.SetAttrs(@"width2,colorGreen");


			// Only Event goes into the package, with an empty string as the second argument.
			return new FormulaPackage(new FormulaData[]
			{ Event }, "");
		}

		/// <summary>Function to return LongName.</summary>
		/// <returns><see cref="string"/>.</returns>
		public override string LongName
		{
			get
			{
				// Same text as the Name set on the returned Event series.
				return "Event";
			}
		}

		/// <summary>Function to return Description.</summary>
		/// <returns><see cref="string"/>.</returns>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

}
