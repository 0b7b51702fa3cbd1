/*
 * Builds one signal series from ten stacked price levels. Price is one of eight blends of the
 * bar's OPEN, HIGH, LOW and CLOSE, picked by TYPE1. Each level Ak is the MA of L over Nk bars plus
 * half of ATR over Nk. For each level, 0/1 flags record whether Price is above or below Ak. The
 * above-flags are summed into BullCT and the below-flags into BearCT, and Event applies CROSSBELOW
 * to those two counts and is the only series placed in the returned FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_TTM_Trend_X10_Short : FormulaBase
	{
		/// <summary>
		/// Lookback lengths for the ten levels. Nk feeds both the MA and the ATR of level Ak, so
		/// one value sets how far back that whole level looks.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
		public double N10;
		/// <summary>
		/// Selects the Price blend computed at the top of Run. Values 1 to 7 each pick one blend,
		/// and any other value falls through to the four-price average.
		/// </summary>
		public double TYPE1;

        public HK_TTM_Trend_X10_Short()
		{
			// Registers the tunable inputs. For N1 through N10 the second strings rise by 2, from
			// 6 to 24, so each level looks two bars further back than the one before it.
			AddParam("N1", "6", "2", "100", "", FormulaParamType.ARRAY); 
			AddParam("N10", "24", "11", "1000", "", FormulaParamType.ARRAY); 
			AddParam("N2", "8", "3", "200", "", FormulaParamType.ARRAY); 
			AddParam("N3", "10", "4", "300", "", FormulaParamType.ARRAY); 
			AddParam("N4", "12", "5", "400", "", FormulaParamType.ARRAY); 
			AddParam("N5", "14", "6", "500", "", FormulaParamType.ARRAY); 
			AddParam("N6", "16", "7", "600", "", FormulaParamType.ARRAY); 
			AddParam("N7", "18", "8", "700", "", FormulaParamType.ARRAY); 
			AddParam("N8", "20", "9", "800", "", FormulaParamType.ARRAY); 
			AddParam("N9", "22", "10", "900", "", FormulaParamType.ARRAY); 
			// The strings 1 to 8 span the cases of the IF chain in Run: 1 through 7 are matched
			// one by one, and 8 reaches the final four-price average.
			AddParam("Type1", "5", "1", "8", "", FormulaParamType.ARRAY); 

		}

		public override string Description
		{
			get
			{
				return "";
			}
		}


		public override string LongName
		{
			get
			{
				// Matches the Name given to the Event series, which is the only series Run
				// returns.
				return "Event";
			}
		}



		public override FormulaPackage Run(IDataProvider dp)
		{
			this.DataProvider = dp;

			

				// The tests run in order from 1 to 7, and a TYPE1 that matches none of them, such
				// as 8, yields (OPEN + HIGH + LOW + CLOSE) / 4. Example: TYPE1 = 5 with OPEN 10
				// and CLOSE 12 gives Price 11.
				FormulaData Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
				#region output block
					Price.Name="Price";
				    #endregion;

				// Every level follows this pattern: the MA of L over Nk, raised by half of ATR
				// over the same Nk, so a larger ATR lifts the level further. Example: MA 100 and
				// ATR 4 give A1 = 102.
				FormulaData A1 = MA(L, N1) + ATR(N1) * 0.5;
				#region output block
					A1.Name="A1";
				    #endregion;

				// Both comparisons are strict, so a bar where Price equals A1 scores 0 in both
				// Bull1 and Bear1.
				FormulaData Bull1 = IF(Price > A1, 1, 0);
				#region output block
					Bull1.Name="Bull1";
					Bull1.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear1 = IF(Price < A1, 1, 0);
				#region output block
					Bear1.Name="Bear1";
					Bear1.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData A2 = MA(L, N2) + ATR(N2) * 0.5;
				#region output block
					A2.Name="A2";
				    #endregion;

				// Gives k when the test holds and k-1 otherwise, which here is 2 or 1. BullCT sums
				// the 0/1 form of the same test, Bull2C, instead.
				FormulaData Bull2 = IF(Price > A2, 2, 1);
				#region output block
					Bull2.Name="Bull2";
					Bull2.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear2 = IF(Price < A2, 2, 1);
				#region output block
					Bear2.Name="Bear2";
					Bear2.SetAttrs("Width2,ColorGray");
				    #endregion;

				// A 0/1 flag for the same test as Bull2, so it can be added straight into BullCT.
				// Bull1 needs no such twin because it already yields 0 or 1.
				FormulaData Bull2C = IF(Price > A2, 1, 0);
				#region output block
					Bull2C.Name="Bull2C";
				    #endregion;

				FormulaData Bear2C = IF(Price < A2, 1, 0);
				#region output block
					Bear2C.Name="Bear2C";
				    #endregion;

				FormulaData A3 = MA(L, N3) + ATR(N3) * 0.5;
				#region output block
					A3.Name="A3";
				    #endregion;

				FormulaData Bull3 = IF(Price > A3, 3, 2);
				#region output block
					Bull3.Name="Bull3";
					Bull3.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear3 = IF(Price < A3, 3, 2);
				#region output block
					Bear3.Name="Bear3";
					Bear3.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bull3C = IF(Price > A3, 1, 0);
				#region output block
					Bull3C.Name="Bull3C";
				    #endregion;

				FormulaData Bear3C = IF(Price < A3, 1, 0);
				#region output block
					Bear3C.Name="Bear3C";
				    #endregion;

				FormulaData A4 = MA(L, N4) + ATR(N4) * 0.5;
				#region output block
					A4.Name="A4";
				    #endregion;

				FormulaData Bull4 = IF(Price > A4, 4, 3);
				#region output block
					Bull4.Name="Bull4";
					Bull4.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear4 = IF(Price < A4, 4, 3);
				#region output block
					Bear4.Name="Bear4";
					Bear4.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bull4C = IF(Price > A4, 1, 0);
				#region output block
					Bull4C.Name="Bull4C";
				    #endregion;

				FormulaData Bear4C = IF(Price < A4, 1, 0);
				#region output block
					Bear4C.Name="Bear4C";
				    #endregion;

				FormulaData A5 = MA(L, N5) + ATR(N5) * 0.5;
				#region output block
					A5.Name="A5";
				    #endregion;

				FormulaData Bull5 = IF(Price > A5, 5, 4);
				#region output block
					Bull5.Name="Bull5";
					Bull5.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear5 = IF(Price < A5, 5, 4);
				#region output block
					Bear5.Name="Bear5";
					Bear5.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bull5C = IF(Price > A5, 1, 0);
				#region output block
					Bull5C.Name="Bull5C";
				    #endregion;

				FormulaData Bear5C = IF(Price < A5, 1, 0);
				#region output block
					Bear5C.Name="Bear5C";
				    #endregion;

				FormulaData A6 = MA(L, N6) + ATR(N6) * 0.5;
				#region output block
					A6.Name="A6";
				    #endregion;

				FormulaData Bull6 = IF(Price > A6, 6, 5);
				#region output block
					Bull6.Name="Bull6";
					Bull6.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear6 = IF(Price < A6, 6, 5);
				#region output block
					Bear6.Name="Bear6";
					Bear6.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bull6C = IF(Price > A6, 1, 0);
				#region output block
					Bull6C.Name="Bull6C";
				    #endregion;

				FormulaData Bear6C = IF(Price < A6, 1, 0);
				#region output block
					Bear6C.Name="Bear6C";
				    #endregion;

				FormulaData A7 = MA(L, N7) + ATR(N7) * 0.5;
				#region output block
					A7.Name="A7";
				    #endregion;

				FormulaData Bull7 = IF(Price > A7, 7, 6);
				#region output block
					Bull7.Name="Bull7";
					Bull7.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear7 = IF(Price < A7, 7, 6);
				#region output block
					Bear7.Name="Bear7";
					Bear7.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bull7C = IF(Price > A7, 1, 0);
				#region output block
					Bull7C.Name="Bull7C";
				    #endregion;

				FormulaData Bear7C = IF(Price < A7, 1, 0);
				#region output block
					Bear7C.Name="Bear7C";
				    #endregion;

				FormulaData A8 = MA(L, N8) + ATR(N8) * 0.5;
				#region output block
					A8.Name="A8";
				    #endregion;

				FormulaData Bull8 = IF(Price > A8, 8, 7);
				#region output block
					Bull8.Name="Bull8";
					Bull8.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear8 = IF(Price < A8, 8, 7);
				#region output block
					Bear8.Name="Bear8";
					Bear8.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bull8C = IF(Price > A8, 1, 0);
				#region output block
					Bull8C.Name="Bull8C";
				    #endregion;

				FormulaData Bear8C = IF(Price < A8, 1, 0);
				#region output block
					Bear8C.Name="Bear8C";
				    #endregion;

				FormulaData A9 = MA(L, N9) + ATR(N9) * 0.5;
				#region output block
					A9.Name="A9";
				    #endregion;

				FormulaData Bull9 = IF(Price > A9, 9, 8);
				#region output block
					Bull9.Name="Bull9";
					Bull9.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear9 = IF(Price < A9, 9, 8);
				#region output block
					Bear9.Name="Bear9";
					Bear9.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bull9C = IF(Price > A9, 1, 0);
				#region output block
					Bull9C.Name="Bull9C";
				    #endregion;

				FormulaData Bear9C = IF(Price < A9, 1, 0);
				#region output block
					Bear9C.Name="Bear9C";
				    #endregion;

				FormulaData A10 = MA(L, N10) + ATR(N10) * 0.5;
				#region output block
					A10.Name="A10";
				    #endregion;

				FormulaData Bull10 = IF(Price > A10, 10, 9);
				#region output block
					Bull10.Name="Bull10";
					Bull10.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bear10 = IF(Price < A10, 10, 9);
				#region output block
					Bear10.Name="Bear10";
					Bear10.SetAttrs("Width2,ColorGray");
				    #endregion;

				FormulaData Bull10C = IF(Price > A10, 1, 0);
				#region output block
					Bull10C.Name="Bull10C";
				    #endregion;

				FormulaData Bear10C = IF(Price < A10, 1, 0);
				#region output block
					Bear10C.Name="Bear10C";
				    #endregion;

				// Counts the levels that Price sits above, from 0 to 10. Example: Price above A1
				// to A6 and below A7 to A10 gives BullCT 6 and BearCT 4.
				FormulaData BullCT = Bull1 + Bull2C + Bull3C + Bull4C + Bull5C + Bull6C + Bull7C + Bull8C + Bull9C + Bull10C;
				#region output block
					BullCT.Name="BullCT";
					BullCT.SetAttrs("Width2,ColorBlue");
				    #endregion;

				// Counts the levels that Price sits below. Ties score in neither count, so BullCT
				// + BearCT reaches 10 only on bars where Price equals no level.
				FormulaData BearCT = Bear1 + Bear2C + Bear3C + Bear4C + Bear5C + Bear6C + Bear7C + Bear8C + Bear9C + Bear10C;
				#region output block
					BearCT.Name="BearCT";
					BearCT.SetAttrs("Width2,ColorRed");
				    #endregion;

				// Fires when BullCT crosses under BearCT, for example when a 5 against 5 split
				// turns into 4 against 6.
				FormulaData Event = CROSSBELOW(BullCT, BearCT);
				#region output block
					Event.Name="Event";
					Event.SetAttrs("width2,ColorRed");
				    #endregion;

				#region output block
// Only Event goes into the package. The other series exist only as inputs to it.
return new FormulaPackage(new FormulaData[]{Event},""); 
				#endregion

		}
    }
}
