/*
 * Builds a chart study that turns the close, high and low of one chosen symbol into ten
 * long/not-long switches and plots their combined score with shaded strips. Each switch comes from
 * a breakout channel over its own look-back, from 2 bars up to 11. Run does all the work in one
 * pass of series expressions. The D pairs set the channel levels, the A/B crossings mark breaks
 * through them, and each Long flag compares how recently each kind of break happened. The flags
 * are summed into a 0–100 score with a 3-bar average and a line at 50, and they also pick which of
 * two fills covers each flag's 10-unit strip.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.ComponentModel;

namespace VALLATRO.HK
{
	/// <summary>
	/// Adds one indicator to the "LANDERA" category. It computes ten 0/1 trend switches on the
	/// symbol in SYM, sums them into a score, and shades one band per switch.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_SPX_PS_2_thru_11_Day_Range_Switch : FormulaBase
	{
		/// <summary>
		/// Symbol whose price series Run reads. The constructor registers a parameter of the same
		/// name.
		/// </summary>
		public String SYM = "";
		public HK_Oracle_Bands_SPX_PS_2_thru_11_Day_Range_Switch()
		{
			// Registers a symbol-type parameter named like the SYM field, with "$SPX" as its
			// default value.
			AddParam("SYM", "$SPX", "", "", "", FormulaParamType.SYMBOL);
		}
		
		/// <summary>
		/// Builds every series from the provider's data in one pass and returns the score, its
		/// average, the 50 line and twenty fills, two per switch.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stores the provider on the base class before FML pulls any data, so the series below
			// are built from the data source passed in.
			DataProvider = DP;
			// Close, high and low of the symbol in SYM; every level, crossing and flag below is
			// derived from these three series only.
			var SC = FML(SYM,"C"); SC.Name = "SC";
			var SH = FML(SYM,"H"); SH.Name = "SH";
			var SL = FML(SYM,"L"); SL.Name = "SL";
			// Up-side level for a 2-bar window, made of this bar and the one before. If the close
			// is above the highest high of the two bars before this one, the level drops to the
			// current 2-bar lowest low; otherwise it sits at the current 2-bar highest high.
			// Example: highs of 11 and 10 on the previous two bars and a close of 12 means 12 >
			// 11, so D1 becomes the lower of this bar's and the previous bar's lows.
			var D1 = IF(SC>REF(MAX(SH,REF(SH,1)),1),MIN(SL,REF(SL,1)),MAX(SH,REF(SH,1))); D1.Name = "D1";
			// Mirror of D1. If the close is below the lowest low of the two bars before this one,
			// the level jumps to the current 2-bar highest high; otherwise it rests on the current
			// 2-bar lowest low.
			var D2 = IF(SC<REF(MIN(SL,REF(SL,1)),1),MAX(SH,REF(SH,1)),MIN(SL,REF(SL,1))); D2.Name = "D2";
			// Up-break marker: true where the close crosses from below D1 to above it.
			var A2 = CROSS(SC,D1); A2.Name = "A2";
			// Down-break marker. The argument order is reversed, so this is true where D2 rises
			// through the close, that is, where the close falls below D2.
			var B2 = CROSS(D2,SC); B2.Name = "B2";
			// Gives 1 when the latest up-break is fewer bars back than the latest down-break, else
			// 0. Example: an up-break 3 bars ago and a down-break 8 bars ago give 3 < 8, so Long2
			// = 1.
			var Long2 = BARSSINCE(A2)<BARSSINCE(B2); Long2.Name = "Long2"; Long2.SetAttrs("ColorGreen");
			// Gives 1 only when the down-break is the more recent one. Equal counts make both
			// Long2 and Short2 0, so Short2 is not simply 1 - Long2.
			var Short2 = BARSSINCE(A2)>BARSSINCE(B2); Short2.Name = "Short2"; Short2.SetAttrs("ColorRed");
			
			// Same construction with a 3-bar window covering offsets 0 to 2. Each later pair adds
			// one more bar, so D5/D6 span 4 bars and D19/D20 span 11.
			var D3 = IF(SC>REF(MAX(SH,MAX(REF(SH,1),REF(SH,2))),1),MIN(SL,MIN(REF(SL,1),REF(SL,2))),MAX(SH,MAX(REF(SH,1),REF(SH,2)))); D3.Name = "D3";
			var D4 = IF(SC<REF(MIN(SL,MIN(REF(SL,1),REF(SL,2))),1),MAX(SH,MAX(REF(SH,1),REF(SH,2))),MIN(SL,MIN(REF(SL,1),REF(SL,2)))); D4.Name = "D4";
			var A3 = CROSS(SC,D3); A3.Name = "A3";
			var B3 = CROSS(D4,SC); B3.Name = "B3";
			var Long3 = BARSSINCE(A3)<BARSSINCE(B3); Long3.Name = "Long3";  Long3.SetAttrs("ColorGreen");
			var Short3 = BARSSINCE(A3)>BARSSINCE(B3); Short3.Name = "Short3";  Short3.SetAttrs("ColorRed");
			
			// 4-bar window covering offsets 0 to 3. The REF(SH,3) term sits in a different place
			// in the nesting here, but MAX and MIN do not depend on argument order, so the same
			// four bars are compared.
			var D5 = IF(SC>REF(MAX(SH,MAX(REF(SH,3),MAX(REF(SH,1),REF(SH,2)))),1),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),REF(SL,3)))),MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),REF(SH,3))))); D5.Name = "D5";
			var D6 = IF(SC<REF(MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),REF(SL,3)))),1),MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),REF(SH,3)))),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),REF(SL,3))))); D6.Name = "D6";
			var A4 = CROSS(SC,D5); A4.Name = "A4";
			var B4 = CROSS(D6,SC); B4.Name = "B4";
			var Long4 = BARSSINCE(A4)<BARSSINCE(B4); Long4.Name = "Long4";  Long4.SetAttrs("ColorGreen");
			var Short4 = BARSSINCE(A4)>BARSSINCE(B4); Short4.Name = "Short4";  Short4.SetAttrs("ColorRed");
			
			// 5-bar window covering offsets 0 to 4, built the same way as D1/D2.
			var D7 = IF(SC>REF(MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),REF(SH,4))))),1),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),REF(SL,4))))),MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),REF(SH,4)))))); D7.Name = "D7";
			var D8 = IF(SC<REF(MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),REF(SL,4))))),1),MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),REF(SH,4))))),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),REF(SL,4)))))); D8.Name = "D8";
			var A5 = CROSS(SC,D7); A5.Name = "A5";
			var B5 = CROSS(D8,SC); B5.Name = "B5";
			var Long5 = BARSSINCE(A5)<BARSSINCE(B5); Long5.Name = "Long5";  Long5.SetAttrs("ColorGreen");
			var Short5 = BARSSINCE(A5)>BARSSINCE(B5); Short5.Name = "Short5";  Short5.SetAttrs("ColorRed");
			
			// 6-bar window covering offsets 0 to 5.
			var D9 = IF(SC>REF(MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),REF(SH,5)))))),1),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),REF(SL,5)))))),MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),REF(SH,5)))))));
			D9.Name = "D9";
			var D10 = IF(SC<REF(MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),REF(SL,5)))))),1),MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),REF(SH,5)))))),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),REF(SL,5)))))));
			D10.Name = "D10";
			var A6 = CROSS(SC,D9); A6.Name = "A6";
			var B6 = CROSS(D10,SC); B6.Name = "B6";
			var Long6 = BARSSINCE(A6)<BARSSINCE(B6); Long6.Name = "Long6";  Long6.SetAttrs("ColorGreen");
			var Short6 = BARSSINCE(A6)>BARSSINCE(B6); Short6.Name = "Short6";  Short6.SetAttrs("ColorRed");
			
			// 7-bar window covering offsets 0 to 6.
			var D11 = IF(SC>REF(MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),REF(SH,6))))))),1),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),REF(SL,6))))))),MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),REF(SH,6))))))));
			D11.Name = "D11";
			var D12 = IF(SC<REF(MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),REF(SL,6))))))),1),MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),REF(SH,6))))))),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),REF(SL,6))))))));
			D12.Name = "D12";
			var A7 = CROSS(SC,D11); A7.Name = "A7";
			var B7 = CROSS(D12,SC); B7.Name = "B7";
			var Long7 = BARSSINCE(A7)<BARSSINCE(B7); Long7.Name = "Long7";  Long7.SetAttrs("ColorGreen");
			var Short7 = BARSSINCE(A7)>BARSSINCE(B7); Short7.Name = "Short7";  Short7.SetAttrs("ColorRed");
			
			// 8-bar window covering offsets 0 to 7. The expression continues on the next line.
			var D13 = IF(SC>REF(MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),REF(SH,7)))))))),1),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),REF(SL,7))))))))
			,MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),REF(SH,7)))))))));
			D13.Name = "D13";
			var D14 = IF(SC<REF(MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),REF(SL,7)))))))),1),MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),REF(SH,7)))))))),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),REF(SL,7)))))))));
			D14.Name = "D14";
			var A8 = CROSS(SC,D13); A8.Name = "A8";
			var B8 = CROSS(D14,SC); B8.Name = "B8";
			var Long8 = BARSSINCE(A8)<BARSSINCE(B8); Long8.Name = "Long8";  Long8.SetAttrs("ColorGreen");
			var Short8 = BARSSINCE(A8)>BARSSINCE(B8); Short8.Name = "Short8";  Short8.SetAttrs("ColorRed");
			
			// 9-bar window covering offsets 0 to 8.
			var D15 = IF(SC>REF(MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),MAX(REF(SH,7),REF(SH,8))))))))),1),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),MIN(REF(SL,7),REF(SL,8)))))))))
			,MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),MAX(REF(SH,7),REF(SH,8)))))))))); 
			D15.Name = "D15";
			var D16 = IF(SC<REF(MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),MIN(REF(SL,7),REF(SL,8))))))))),1)
			,MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),MAX(REF(SH,7),REF(SH,8))))))))),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),MIN(REF(SL,7),REF(SL,8))))))))));
			D16.Name = "D16";
			var A9 = CROSS(SC,D15); A9.Name = "A9";
			var B9 = CROSS(D16,SC); B9.Name = "B9";
			var Long9 = BARSSINCE(A9)<BARSSINCE(B9); Long9.Name = "Long9";  Long9.SetAttrs("ColorGreen");
			var Short9 = BARSSINCE(A9)>BARSSINCE(B9); Short9.Name = "Short9";  Short9.SetAttrs("ColorRed");
			
			// 10-bar window covering offsets 0 to 9.
			var D17 = IF(SC>REF(MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),MAX(REF(SH,7),MAX(REF(SH,8),REF(SH,9)))))))))),1),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),MIN(REF(SL,7),MIN(REF(SL,8),REF(SL,9))))))))))
			,MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),MAX(REF(SH,7),MAX(REF(SH,8),REF(SH,9))))))))))); 
			D17.Name = "D17";
			var D18 = IF(SC<REF(MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),MIN(REF(SL,7),MIN(REF(SL,8),REF(SL,9)))))))))),1)
			,MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),MAX(REF(SH,7),MAX(REF(SH,8),REF(SH,9))))))))))
			,MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),MIN(REF(SL,7),MIN(REF(SL,8),REF(SL,9))))))))))); 
			D18.Name = "D18";
			var A10 = CROSS(SC,D17); A10.Name = "A10";
			var B10 = CROSS(D18,SC); B10.Name = "B10";
			var Long10 = BARSSINCE(A10)<BARSSINCE(B10); Long10.Name = "Long10";  Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10)>BARSSINCE(B10); Short10.Name = "Short10";  Short10.SetAttrs("ColorRed");
			
			// 11-bar window covering offsets 0 to 10. Through REF(...,1), the breakout test
			// reaches back to offset 11, the deepest reference in Run.
			var D19 = IF(SC>REF(MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),MAX(REF(SH,7),MAX(REF(SH,8),MAX(REF(SH,9),REF(SH,10))))))))))),1),MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),MIN(REF(SL,7),MIN(REF(SL,8),MIN(REF(SL,9),REF(SL,10)))))))))))
			,MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),MAX(REF(SH,7),MAX(REF(SH,8),MAX(REF(SH,9),REF(SH,10)))))))))))); 
			D19.Name = "D19";
			var D20 = IF(SC<REF(MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),MIN(REF(SL,7),MIN(REF(SL,8),MIN(REF(SL,9),REF(SL,10))))))))))),1)
			,MAX(SH,MAX(REF(SH,1),MAX(REF(SH,2),MAX(REF(SH,3),MAX(REF(SH,4),MAX(REF(SH,5),MAX(REF(SH,6),MAX(REF(SH,7),MAX(REF(SH,8),MAX(REF(SH,9),REF(SH,10))))))))))),
			MIN(SL,MIN(REF(SL,1),MIN(REF(SL,2),MIN(REF(SL,3),MIN(REF(SL,4),MIN(REF(SL,5),MIN(REF(SL,6),MIN(REF(SL,7),MIN(REF(SL,8),MIN(REF(SL,9),REF(SL,10)))))))))))); 
			D20.Name = "D20";
			var A11 = CROSS(SC,D19); A11.Name = "A11";
			var B11 = CROSS(D20,SC); B11.Name = "B11";
			// The flag from the 11-bar channel; it feeds the bottom strip of the band display.
			var Long11 = BARSSINCE(A11)<BARSSINCE(B11); Long11.Name = "Long11";  Long11.SetAttrs("ColorGreen");
			var Short11 = BARSSINCE(A11)>BARSSINCE(B11); Short11.Name = "Short11";  Short11.SetAttrs("ColorRed");
			
			// Sums the ten 0/1 flags and scales them by 10, so the score runs from 0 to 100 in
			// steps of 10. For example, seven long flags give 70.
			var Total = (Long2+Long3+Long4+Long5+Long6+Long7+Long8+Long9+Long10+Long11)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of the score. Totals of 60, 70 and 80 give 70, so
			// single-step jumps are damped.
			var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			
			// Constant 50, the midpoint of the 0–100 score, drawn as a labelled line.
			var seperator = (FormulaData)50; seperator.SetAttrs(" Color#FF000000,Width2,Label50"); 
			
			// Layout constants: the range 0 to 110 is cut into 11 equal steps.
			var width = (FormulaData)11; width.Name = "width"; 
			var lowest = (FormulaData)0; lowest.Name = "lowest"; 
			var highest = (FormulaData)110; highest.Name = "highest"; 
			
			// (110 - 0) / 11 = 10, the height of each strip.
			var BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
			// Band edges step down by 10: band1 = 100, band2 = 90, and so on down to band11 = 0.
			// This leaves ten strips between band1 and band11, one per flag, on the same scale as
			// the score.
			var band1 = highest-BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack"); 	
			var band2 = band1-BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack"); 	
			var band3 = band2-BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack"); 	
			var band4 = band3-BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack"); 	
			var band5 = band4-BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack"); 	
			var band6 = band5-BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack"); 	
			var band7 = band6-BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack"); 	
			var band8 = band7-BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack"); 	
			var band9 = band8-BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack"); 	
			var band10 = band9-BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack"); 	
			var band11 = band10-BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack"); 	
			
			// Long2 owns the strip from band1 to band2 (100 to 90). When the flag is 1, track1 is
			// the upper edge and track2 the lower; otherwise the edges swap, so the two tracks
			// cover the same strip whatever the flag's value.
			var track1_Long2 = IF(Long2 == 1,band1,band2); track1_Long2.Name = "track1_Long2";
			var track2_Long2 = IF(Long2 == 1,band2,band1); track2_Long2.Name = "track2_Long2";
			// Fills the strip on bars where Long2 is 1. The next line fills it where Long2 is 0
			// with a different brush, so the shading shows which state the flag is in.
			var fill1_Long2 = FILLRGN(Long2 == 1,track1_Long2,track2_Long2);  fill1_Long2.SetAttrs("Brush#70008000");
			var fill2_Long2 = FILLRGN(Long2 == 0,track1_Long2,track2_Long2);  fill2_Long2.SetAttrs("Brush#70800000");
			
			// Each later flag moves one strip lower. Long3 uses 90 to 80, and the pattern
			// continues down to Long11.
			var track1_Long3 = IF(Long3 == 1,band2,band3); track1_Long3.Name = "track1_Long3";
			var track2_Long3 = IF(Long3 == 1,band3,band2); track2_Long3.Name = "track2_Long3";
			var fill1_Long3 = FILLRGN(Long3 == 1,track1_Long3,track2_Long3);  fill1_Long3.SetAttrs("Brush#70008000");
			var fill2_Long3 = FILLRGN(Long3 == 0,track1_Long3,track2_Long3);  fill2_Long3.SetAttrs("Brush#70800000");
			
			var track1_Long4 = IF(Long4 == 1,band3,band4); track1_Long4.Name = "track1_Long4";
			var track2_Long4 = IF(Long4 == 1,band4,band3); track2_Long4.Name = "track2_Long4";
			var fill1_Long4 = FILLRGN(Long4 == 1,track1_Long4,track2_Long4);  fill1_Long4.SetAttrs("Brush#70008000");
			var fill2_Long4 = FILLRGN(Long4 == 0,track1_Long4,track2_Long4);  fill2_Long4.SetAttrs("Brush#70800000");
			
			var track1_Long5 = IF(Long5 == 1,band4,band5); track1_Long5.Name = "track1_Long5";
			var track2_Long5 = IF(Long5 == 1,band5,band4); track2_Long5.Name = "track2_Long5";
			var fill1_Long5 = FILLRGN(Long5 == 1,track1_Long5,track2_Long5);  fill1_Long5.SetAttrs("Brush#70008000");
			var fill2_Long5 = FILLRGN(Long5 == 0,track1_Long5,track2_Long5);  fill2_Long5.SetAttrs("Brush#70800000");
			
			// Long6 takes the middle strip, 60 to 50, so its lower edge meets the 50 line.
			var track1_Long6 = IF(Long6 == 1,band5,band6); track1_Long6.Name = "track1_Long6";
			var track2_Long6 = IF(Long6 == 1,band6,band5); track2_Long6.Name = "track2_Long6";
			var fill1_Long6 = FILLRGN(Long6 == 1,track1_Long6,track2_Long6);  fill1_Long6.SetAttrs("Brush#70008000");
			var fill2_Long6 = FILLRGN(Long6 == 0,track1_Long6,track2_Long6);  fill2_Long6.SetAttrs("Brush#70800000");
			
			var track1_Long7 = IF(Long7 == 1,band6,band7); track1_Long7.Name = "track1_Long7";
			var track2_Long7 = IF(Long7 == 1,band7,band6); track2_Long7.Name = "track2_Long7";
			var fill1_Long7 = FILLRGN(Long7 == 1,track1_Long7,track2_Long7);  fill1_Long7.SetAttrs("Brush#70008000");
			var fill2_Long7 = FILLRGN(Long7 == 0,track1_Long7,track2_Long7);  fill2_Long7.SetAttrs("Brush#70800000");
			
			var track1_Long8 = IF(Long8 == 1,band7,band8); track1_Long8.Name = "track1_Long8";
			var track2_Long8 = IF(Long8 == 1,band8,band7); track2_Long8.Name = "track2_Long8";
			var fill1_Long8 = FILLRGN(Long8 == 1,track1_Long8,track2_Long8);  fill1_Long8.SetAttrs("Brush#70008000");
			var fill2_Long8 = FILLRGN(Long8 == 0,track1_Long8,track2_Long8);  fill2_Long8.SetAttrs("Brush#70800000");
			
			var track1_Long9 = IF(Long9 == 1,band8,band9); track1_Long9.Name = "track1_Long9";
			var track2_Long9 = IF(Long9 == 1,band9,band8); track2_Long9.Name = "track2_Long9";
			var fill1_Long9 = FILLRGN(Long9 == 1,track1_Long9,track2_Long9);  fill1_Long9.SetAttrs("Brush#70008000");
			var fill2_Long9 = FILLRGN(Long9 == 0,track1_Long9,track2_Long9);  fill2_Long9.SetAttrs("Brush#70800000");
			
			var track1_Long10 = IF(Long10 == 1,band9,band10); track1_Long10.Name = "track1_Long10";
			var track2_Long10 = IF(Long10 == 1,band10,band9); track2_Long10.Name = "track2_Long10";
			var fill1_Long10 = FILLRGN(Long10 == 1,track1_Long10,track2_Long10);  fill1_Long10.SetAttrs("Brush#70008000");
			var fill2_Long10 = FILLRGN(Long10 == 0,track1_Long10,track2_Long10);  fill2_Long10.SetAttrs("Brush#70800000");
			
			// Long11 takes the bottom strip, from band10 to band11 (10 to 0).
			var track1_Long11 = IF(Long11 == 1,band10,band11); track1_Long11.Name = "track1_Long11";
			var track2_Long11 = IF(Long11 == 1,band11,band10); track2_Long11.Name = "track2_Long11";
			var fill1_Long11 = FILLRGN(Long11 == 1,track1_Long11,track2_Long11);  fill1_Long11.SetAttrs("Brush#70008000");
			var fill2_Long11 = FILLRGN(Long11 == 0,track1_Long11,track2_Long11);  fill2_Long11.SetAttrs("Brush#70800000");
			
			// Output order is the score, its average and the 50 line, then the two fills of each
			// flag from Long2 to Long11. Changing the order of this array changes the order of the
			// returned series.
			return new FormulaPackage(new FormulaData[] {Total,TotalA,seperator,fill1_Long2,fill2_Long2,fill1_Long3,fill2_Long3,fill1_Long4,fill2_Long4,fill1_Long5,fill2_Long5,fill1_Long6,fill2_Long6,fill1_Long7,fill2_Long7,fill1_Long8,fill2_Long8,fill1_Long9,fill2_Long9,fill1_Long10,fill2_Long10,fill1_Long11,fill2_Long11}, "");
		}
		
		/// <summary>
		/// Display name of the study.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}
		
		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
