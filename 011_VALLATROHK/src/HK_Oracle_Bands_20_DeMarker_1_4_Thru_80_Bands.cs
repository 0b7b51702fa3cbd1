/*
 * Builds a panel of 21 stacked coloured strips from price data. Run first turns each bar's rise in
 * the high and fall in the low into twenty DeMarker-style ratios, over periods 4 to 80 in steps of
 * 4. It then reduces each ratio to a 0/1 flag at the 50 level. Each flag sets the colour of one
 * strip, with the 80-bar flag on top and the 4-bar flag at the bottom. One more strip below them
 * shows whether the count of set flags is at least its prior-bar value. Each strip is two boundary
 * series plus two conditional fills, and all of them are returned together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
	/// <summary>
	/// The class is exposed under the "HK" user category. Run does all the computation, while
	/// LongName and Description only return fixed strings.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_DeMarker_1_4_Thru_80_Bands : FormulaBase
	{
		public HK_Oracle_Bands_20_DeMarker_1_4_Thru_80_Bands() : base()
		{
		}
		/// <summary>
		/// Run builds the whole result as series expressions in a fixed order: per-bar moves, then
		/// ratios, then flags, then band levels, then strips, then visibility settings, then the
		/// package. Each later step uses variables made by an earlier one, so a step cannot be
		/// moved above the step that defines its inputs.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base class before H, L, REF, MA and the other series
			// functions are used below.
			this.DataProvider = DP;
			// A is never negative: on a bar whose high falls to or stays at the prior high, A is
			// 0.
			var A = IF((H > REF(H, 1)), H - REF(H, 1), 0); //IF THE HIGH IS GREATER THAN THE PRIOR HIGH, ASSIGN IT THE VALUE OF THE INCREASE, OTHERWISE ASSIGN IT 0
			A.Name = "A";
			// B is also never negative. When the low is equal to the prior low, the test L >
			// REF(L, 1) is false, so the else branch gives REF(L, 1) - L = 0.
			var B = IF((L > REF(L, 1)), 0, REF(L, 1) - L); //IF THE LOW IS SMALLER THAN THE PRIOR LOW, ASSIGN IT THE VALUE OF THE DECREASE, OTHERWISE ASSIGN IT 0
			B.Name = "B";
			// Because A and B are both non-negative, D1 lies between 0 and 100 whenever its
			// denominator is positive. For example, if the 4-bar averages are MA(A, 4) = 3 and
			// MA(B, 4) = 1, then D1 = 100 * 3 / (3 + 1) = 75. Each average appears twice in the
			// expression.
			var D1 = (100 * (MA(A, 4) / (MA(A, 4) + MA(B, 4))));
			D1.Name = "D1";
			D1.SetAttrs("ColorGreen");
			// D2 through D20 repeat the D1 formula with the period raised by 4 each time, ending
			// at 80 for D20. D1 is therefore the fastest-reacting series and D20 the slowest.
			var D2 = (100 * (MA(A, 8) / (MA(A, 8) + MA(B, 8))));
			D2.Name = "D2";
			D2.SetAttrs("ColorGreen");
			var D3 = (100 * (MA(A, 12) / (MA(A, 12) + MA(B, 12))));
			D3.Name = "D3";
			D3.SetAttrs("ColorGreen");
			var D4 = (100 * (MA(A, 16) / (MA(A, 16) + MA(B, 16))));
			D4.Name = "D4";
			D4.SetAttrs("ColorGreen");
			// All twenty D series are tagged ColorGreen, but none of them is placed in the
			// returned package. They feed the output only through the A1 to A20 flags.
			var D5 = (100 * (MA(A, 20) / (MA(A, 20) + MA(B, 20))));
			D5.Name = "D5";
			D5.SetAttrs("ColorGreen");
			var D6 = (100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24))));
			D6.Name = "D6";
			D6.SetAttrs("ColorGreen");
			var D7 = (100 * (MA(A, 28) / (MA(A, 28) + MA(B, 28))));
			D7.Name = "D7";
			D7.SetAttrs("ColorGreen");
			var D8 = (100 * (MA(A, 32) / (MA(A, 32) + MA(B, 32))));
			D8.Name = "D8";
			D8.SetAttrs("ColorGreen");
			var D9 = (100 * (MA(A, 36) / (MA(A, 36) + MA(B, 36))));
			D9.Name = "D9";
			D9.SetAttrs("ColorGreen");
			var D10 = (100 * (MA(A, 40) / (MA(A, 40) + MA(B, 40))));
			D10.Name = "D10";
			D10.SetAttrs("ColorGreen");
			var D11 = (100 * (MA(A, 44) / (MA(A, 44) + MA(B, 44))));
			D11.Name = "D11";
			D11.SetAttrs("ColorGreen");
			var D12 = (100 * (MA(A, 48) / (MA(A, 48) + MA(B, 48))));
			D12.Name = "D12";
			D12.SetAttrs("ColorGreen");
			var D13 = (100 * (MA(A, 52) / (MA(A, 52) + MA(B, 52))));
			D13.Name = "D13";
			D13.SetAttrs("ColorGreen");
			var D14 = (100 * (MA(A, 56) / (MA(A, 56) + MA(B, 56))));
			D14.Name = "D14";
			D14.SetAttrs("ColorGreen");
			var D15 = (100 * (MA(A, 60) / (MA(A, 60) + MA(B, 60))));
			D15.Name = "D15";
			D15.SetAttrs("ColorGreen");
			var D16 = (100 * (MA(A, 64) / (MA(A, 64) + MA(B, 64))));
			D16.Name = "D16";
			D16.SetAttrs("ColorGreen");
			var D17 = (100 * (MA(A, 68) / (MA(A, 68) + MA(B, 68))));
			D17.Name = "D17";
			D17.SetAttrs("ColorGreen");
			var D18 = (100 * (MA(A, 72) / (MA(A, 72) + MA(B, 72))));
			D18.Name = "D18";
			D18.SetAttrs("ColorGreen");
			var D19 = (100 * (MA(A, 76) / (MA(A, 76) + MA(B, 76))));
			D19.Name = "D19";
			D19.SetAttrs("ColorGreen");
			var D20 = (100 * (MA(A, 80) / (MA(A, 80) + MA(B, 80))));
			D20.Name = "D20";
			D20.SetAttrs("ColorGreen");
			//D1 THROUGH D20 CREATE A SERIES FOR THE BANDS
			//A1 THROUGH A20 CREATE A VALUE FOR EACH BAND (1, OR 0)
			var A1 = IF((D1 >= 50), 1, 0);
			A1.Name = "A1";
			// A D value of at least 50 means the averaged rise of highs is at least the averaged
			// fall of lows over that period. A value of exactly 50 still gives a flag of 1. For
			// example, D2 = 75 gives A2 = 1 and D2 = 49.9 gives A2 = 0.
			var A2 = IF((D2 >= 50), 1, 0);
			A2.Name = "A2";
			var A3 = IF((D3 >= 50), 1, 0);
			A3.Name = "A3";
			var A4 = IF((D4 >= 50), 1, 0);
			A4.Name = "A4";
			var A5 = IF((D5 >= 50), 1, 0);
			A5.Name = "A5";
			var A6 = IF((D6 >= 50), 1, 0);
			A6.Name = "A6";
			var A7 = IF((D7 >= 50), 1, 0);
			A7.Name = "A7";
			var A8 = IF((D8 >= 50), 1, 0);
			A8.Name = "A8";
			var A9 = IF((D9 >= 50), 1, 0);
			A9.Name = "A9";
			var A10 = IF((D10 >= 50), 1, 0);
			A10.Name = "A10";
			var A11 = IF((D11 >= 50), 1, 0);
			A11.Name = "A11";
			var A12 = IF((D12 >= 50), 1, 0);
			A12.Name = "A12";
			var A13 = IF((D13 >= 50), 1, 0);
			A13.Name = "A13";
			var A14 = IF((D14 >= 50), 1, 0);
			A14.Name = "A14";
			var A15 = IF((D15 >= 50), 1, 0);
			A15.Name = "A15";
			var A16 = IF((D16 >= 50), 1, 0);
			A16.Name = "A16";
			var A17 = IF((D17 >= 50), 1, 0);
			A17.Name = "A17";
			var A18 = IF((D18 >= 50), 1, 0);
			A18.Name = "A18";
			var A19 = IF((D19 >= 50), 1, 0);
			A19.Name = "A19";
			var A20 = IF((D20 >= 50), 1, 0);
			A20.Name = "A20";
			// Total counts the set flags on each bar, so it ranges from 0 to 20. For example, if
			// the ten shortest periods (4 to 40) are at or above 50 and the ten longest are below,
			// Total is 10.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20 ;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			var TotalA = (MA(Total, 5));
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			FormulaData width = 21d;//DETERMINES HOW MANY BANDS THE RANGE IS SPLIT INTO
			width.Name = "width";
			FormulaData lowest = 0d;//DETERMINES LOWEST LEVEL THAT CAN BE DRAWN FOR LOWEST BAND
			lowest.Name = "lowest";
			FormulaData highest = 42d;//DETERMINES HIGHEST LEVEL THAT CAN BE DRAWN FOR HIGHEST  BAND
			highest.Name = "highest";
			// With the values above, BandWidth = (42 - 0) / 21 = 2. This is the height of every
			// strip.
			var BandWidth = ((highest - lowest) / width); //DETERMINES HOW MUCH WIDTH EACH BAND IS ALLOWED
			BandWidth.Name = "BandWidth";
			// The levels step down from highest by BandWidth, so bandk = 42 - 2k. That gives band1
			// = 40, band20 = 2 and band21 = 0. The 22 levels bound 21 strips: one strip per flag
			// plus the Total strip.
			var band1 = (highest - BandWidth); //STORES THE VALUE FOR BAND
			band1.Name = "band1";
			var band2 = (band1 - BandWidth); //STORES THE VALUE FOR BAND
			band2.Name = "band2";
			var band3 = (band2 - BandWidth);//STORES THE VALUE FOR BAND
			band3.Name = "band3";
			var band4 = (band3 - BandWidth);//STORES THE VALUE FOR BAND
			band4.Name = "band4";
			var band5 = (band4 - BandWidth);//STORES THE VALUE FOR BAND
			band5.Name = "band5";
			var band6 = (band5 - BandWidth); //STORES THE VALUE FOR BAND
			band6.Name = "band6";
			var band7 = (band6 - BandWidth);//STORES THE VALUE FOR BAND
			band7.Name = "band7";
			var band8 = (band7 - BandWidth);//STORES THE VALUE FOR BAND
			band8.Name = "band8";
			var band9 = (band8 - BandWidth);//STORES THE VALUE FOR BAND
			band9.Name = "band9";
			var band10 = (band9 - BandWidth); //STORES THE VALUE FOR BAND
			band10.Name = "band10";
			var band11 = (band10 - BandWidth);//STORES THE VALUE FOR BAND
			band11.Name = "band11";
			var band12 = (band11 - BandWidth);//STORES THE VALUE FOR BAND
			band12.Name = "band12";
			var band13 = (band12 - BandWidth);//STORES THE VALUE FOR BAND
			band13.Name = "band13";
			var band14 = (band13 - BandWidth); //STORES THE VALUE FOR BAND
			band14.Name = "band14";
			var band15 = (band14 - BandWidth);//STORES THE VALUE FOR BAND
			band15.Name = "band15";
			var band16 = (band15 - BandWidth);//STORES THE VALUE FOR BAND
			band16.Name = "band16";
			var band17 = (band16 - BandWidth);//STORES THE VALUE FOR BAND
			band17.Name = "band17";
			var band18 = (band17 - BandWidth);//STORES THE VALUE FOR BAND
			band18.Name = "band18";
			var band19 = (band18 - BandWidth);//STORES THE VALUE FOR BAND
			band19.Name = "band19";
			var band20 = (band19 - BandWidth);//STORES THE VALUE FOR BAND
			band20.Name = "band20";
			var band21 = (band20 - BandWidth);//STORES THE VALUE FOR BAND
			band21.Name = "band21";
			// band22 = 42 - 2 * 22 = -2, so the bottom strip extends one BandWidth below lowest.
			var band22 = (band21 - BandWidth);//STORES THE VALUE FOR BAND
			band22.Name = "band22";
			// Flag Ak is drawn between band(21-k) and band(22-k), so the longest-period flag A20
			// takes the top strip from 40 down to 38. On every bar the two tracks cover the same
			// two levels, and the flag only swaps which track holds the upper one.
			var track1_AR20 = IF(A20 == 1, band1, band2);//DETERMINES WHERE UPPER PART OF BAND TO COLOR
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1, band2, band1); //DETERMINES WHERE LOWER PART OF BAND TO COLOR
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Because the two tracks bound the same strip either way, the colour shown comes from
			// whichever of the two fills has a true condition on that bar. Since A20 is only ever
			// 0 or 1, exactly one of A20 == 1 and A20 == 0 holds on each bar.
			var BlueRegion20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);//COLORS BLUE SELECTED BANDS
			BlueRegion20.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);//COLORS RED SELECTED BANDS
			RedRegion20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// From here the same four-series block repeats one strip lower for each shorter
			// period. A19 takes 38 to 36, A18 takes 36 to 34, and so on.
			var track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			var BlueRegion19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			BlueRegion19.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			RedRegion19.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			var BlueRegion18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			BlueRegion18.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			RedRegion18.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			var BlueRegion17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			BlueRegion17.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			RedRegion17.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			var BlueRegion16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			BlueRegion16.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			RedRegion16.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var BlueRegion15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			BlueRegion15.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			RedRegion15.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			var BlueRegion14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			BlueRegion14.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			RedRegion14.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			var BlueRegion13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			BlueRegion13.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			RedRegion13.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			var BlueRegion12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			BlueRegion12.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			RedRegion12.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			var BlueRegion11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			BlueRegion11.SetAttrs("ExtendLR,Brush#FF0000FF");
			var RedRegion11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			RedRegion11.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var BlueRegion10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			// Rows 10 down to 1 use the brushes #FF00FFFF and #FFFF00FF in place of the #FF0000FF
			// and #FFFF0000 used for rows 20 to 11. Despite the Blue and Red variable names, the
			// two halves of the stack are drawn in different colour pairs.
			BlueRegion10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			RedRegion10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			var BlueRegion9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			BlueRegion9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			RedRegion9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			var BlueRegion8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			BlueRegion8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			RedRegion8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			var BlueRegion7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			BlueRegion7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			RedRegion7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			var BlueRegion6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			BlueRegion6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			RedRegion6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var BlueRegion5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			BlueRegion5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			RedRegion5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			var BlueRegion4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			BlueRegion4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			RedRegion4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			var BlueRegion3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			BlueRegion3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			RedRegion3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			var BlueRegion2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			BlueRegion2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			RedRegion2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// A1 comes from the 4-bar ratio and takes the lowest flag strip, between band20 = 2
			// and band21 = 0.
			var track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			var BlueRegion1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			BlueRegion1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var RedRegion1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			RedRegion1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The extra bottom strip, between band21 = 0 and band22 = -2, does not show a flag. It
			// compares Total with its value one bar earlier, so it reflects how the count of set
			// flags changes rather than its level.
			var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// Equal counts fall in the GreenRegion because the test is >=. The OrangeRegion
			// condition uses <, the exact opposite, so where both values exist only one of the two
			// fills applies on a bar.
			var GreenRegion = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
			GreenRegion.SetAttrs("ExtendLR,Brush#FF00FF00");
			var OrangeRegion = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
			OrangeRegion.SetAttrs("ExtendLR,Brush#FF800000");
			// Text display is turned off for each of the 42 track series: two per strip for the 20
			// flag strips and the Total strip. The fill series are left unchanged.
			SETTEXTVISIBLE(track1_AR1, false);
			SETTEXTVISIBLE(track2_AR1, false);
			SETTEXTVISIBLE(track1_AR2, false);
			SETTEXTVISIBLE(track2_AR2, false);
			SETTEXTVISIBLE(track1_AR3, false);
			SETTEXTVISIBLE(track2_AR3, false);
			SETTEXTVISIBLE(track1_AR4, false);
			SETTEXTVISIBLE(track2_AR4, false);
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR6, false);
			SETTEXTVISIBLE(track2_AR6, false);
			SETTEXTVISIBLE(track1_AR7, false);
			SETTEXTVISIBLE(track2_AR7, false);
			SETTEXTVISIBLE(track1_AR8, false);
			SETTEXTVISIBLE(track2_AR8, false);
			SETTEXTVISIBLE(track1_AR9, false);
			SETTEXTVISIBLE(track2_AR9, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR11, false);
			SETTEXTVISIBLE(track2_AR11, false);
			SETTEXTVISIBLE(track1_AR12, false);
			SETTEXTVISIBLE(track2_AR12, false);
			SETTEXTVISIBLE(track1_AR13, false);
			SETTEXTVISIBLE(track2_AR13, false);
			SETTEXTVISIBLE(track1_AR14, false);
			SETTEXTVISIBLE(track2_AR14, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR16, false);
			SETTEXTVISIBLE(track2_AR16, false);
			SETTEXTVISIBLE(track1_AR17, false);
			SETTEXTVISIBLE(track2_AR17, false);
			SETTEXTVISIBLE(track1_AR18, false);
			SETTEXTVISIBLE(track2_AR18, false);
			SETTEXTVISIBLE(track1_AR19, false);
			SETTEXTVISIBLE(track2_AR19, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR0, false);
			SETTEXTVISIBLE(track2_AR0, false);
			// The package holds 84 series: 21 strips times four series each, namely the two
			// tracks, the first fill and the second fill. The strips are listed from the top strip
			// (A20) down to A1, with the Total-change strip last. A new strip added to the chart
			// would need its four series added here too, or they would not be returned.
			return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, BlueRegion20, RedRegion20, track1_AR19, track2_AR19, BlueRegion19, RedRegion19, track1_AR18, track2_AR18, BlueRegion18, RedRegion18, track1_AR17, track2_AR17, BlueRegion17, RedRegion17, track1_AR16, track2_AR16, BlueRegion16, RedRegion16, track1_AR15, track2_AR15, BlueRegion15, RedRegion15, track1_AR14, track2_AR14, BlueRegion14, RedRegion14, track1_AR13, track2_AR13, BlueRegion13, RedRegion13, track1_AR12, track2_AR12, BlueRegion12, RedRegion12, track1_AR11, track2_AR11, BlueRegion11, RedRegion11, track1_AR10, track2_AR10, BlueRegion10, RedRegion10, track1_AR9, track2_AR9, BlueRegion9, RedRegion9, track1_AR8, track2_AR8, BlueRegion8, RedRegion8, track1_AR7, track2_AR7, BlueRegion7, RedRegion7, track1_AR6, track2_AR6, BlueRegion6, RedRegion6, track1_AR5, track2_AR5, BlueRegion5, RedRegion5, track1_AR4, track2_AR4, BlueRegion4, RedRegion4, track1_AR3, track2_AR3, BlueRegion3, RedRegion3, track1_AR2, track2_AR2, BlueRegion2, RedRegion2, track1_AR1, track2_AR1, BlueRegion1, RedRegion1, track1_AR0, track2_AR0, GreenRegion, OrangeRegion }, "");
		}
		/// <summary>
		/// Returns the identifier by which this formula should be known by the library
		/// </summary>
		public override string LongName
		{
			// This name is a fixed string that is unrelated to the class name, so renaming the
			// class does not change it.
			get { return "Bands"; }
		}
		/// <summary>
		/// Returns the description of this function
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
