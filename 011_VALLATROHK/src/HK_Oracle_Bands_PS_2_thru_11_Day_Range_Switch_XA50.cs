/*
 * Builds a trend-breadth signal from bar high, low and close by testing ten lookback windows, from
 * 2 bars up to 11 bars (the current bar plus 1 to 10 prior bars). For each window, Run derives two
 * reference levels, flags where the close crosses up through one and down through the other, and
 * marks bars where the latest up-cross is more recent than the latest down-cross. Each group's
 * series feed only the lines after them, so the groups can be reordered but the steps inside a
 * group cannot. The ten Long flags are summed and scaled into Total, and Event marks where Total
 * rises above 50. Only Event is handed back in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The class appears under the "LANDERA" category in the engine's formula list.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_2_thru_11_Day_Range_Switch_XA50 : FormulaBase
	{
		/// <summary>
		/// The constructor does no setup, because every series is built fresh inside each Run call
		/// from the provider passed in.
		/// </summary>
		public HK_Oracle_Bands_PS_2_thru_11_Day_Range_Switch_XA50()
		{
		}
		#region Annotated Formula Source Code
		/*
    D1:IF(CLOSE>REF(MAX(HIGH,REF(HIGH,1)),1),MIN(LOW,REF(LOW,1)),MAX(HIGH,REF(HIGH,1)));
    D2:IF(CLOSE<REF(MIN(LOW,REF(LOW,1)),1),MAX(HIGH,REF(HIGH,1)),MIN(LOW,REF(LOW,1)));
    A2:CROSS(CLOSE,D1);
    B2:CROSS(D2,CLOSE);
    Long2:BARSSINCE(A2)<BARSSINCE(B2),COLORGREEN;
    Short2:BARSSINCE(A2)>BARSSINCE(B2),COLORRED;
    D3:IF(CLOSE>REF(MAX(HIGH,MAX(REF(HIGH,1),REF(HIGH,2))),1),MIN(LOW,MIN(REF(LOW,1),REF(LOW,2))),MAX(HIGH,MAX(REF(HIGH,1),REF(HIGH,2))));
    D4:IF(CLOSE<REF(MIN(LOW,MIN(REF(LOW,1),REF(LOW,2))),1),MAX(HIGH,MAX(REF(HIGH,1),REF(HIGH,2))),MIN(LOW,MIN(REF(LOW,1),REF(LOW,2))));
    A3:CROSS(CLOSE,D3);
    B3:CROSS(D4,CLOSE);
    Long3:BARSSINCE(A3)<BARSSINCE(B3),COLORGREEN;
    Short3:BARSSINCE(A3)>BARSSINCE(B3),COLORRED;
    D5:IF(CLOSE>REF(MAX(HIGH,MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3))),1),MIN(LOW,MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3))),MAX(HIGH,MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3))));
    D6:IF(CLOSE<REF(MIN(LOW,MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3))),1),MAX(HIGH,MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3))),MIN(LOW,MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3))));
    A4:CROSS(CLOSE,D5);
    B4:CROSS(D6,CLOSE);
    Long4:BARSSINCE(A4)<BARSSINCE(B4),COLORGREEN;
    Short4:BARSSINCE(A4)>BARSSINCE(B4),COLORRED;
    D7:IF(CLOSE>REF(MAX(HIGH,MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4))),1),MIN(LOW,MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4))),MAX(HIGH,MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4))));
    D8:IF(CLOSE<REF(MIN(LOW,MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4))),1),MAX(HIGH,MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4))),MIN(LOW,MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4))));
    A5:CROSS(CLOSE,D7);
    B5:CROSS(D8,CLOSE);
    Long5:BARSSINCE(A5)<BARSSINCE(B5),COLORGREEN;
    Short5:BARSSINCE(A5)>BARSSINCE(B5),COLORRED;
    D9:IF(CLOSE>REF(MAX(HIGH,MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5))),1),MIN(LOW,MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5))),MAX(HIGH,MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5))));
    D10:IF(CLOSE<REF(MIN(LOW,MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5))),1),MAX(HIGH,MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5))),MIN(LOW,MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5))));
    A6:CROSS(CLOSE,D9);
    B6:CROSS(D10,CLOSE);
    Long6:BARSSINCE(A6)<BARSSINCE(B6),COLORGREEN;
    Short6:BARSSINCE(A6)>BARSSINCE(B6),COLORRED;
    D11:IF(CLOSE>REF(MAX(HIGH,MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6))),1),MIN(LOW,MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6))),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6))));
    D12:IF(CLOSE<REF(MIN(LOW,MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6))),1),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6))),MIN(LOW,MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6))));
    A7:CROSS(CLOSE,D11);
    B7:CROSS(D12,CLOSE);
    Long7:BARSSINCE(A7)<BARSSINCE(B7),COLORGREEN;
    Short7:BARSSINCE(A7)>BARSSINCE(B7),COLORRED;
    D13:IF(CLOSE>REF(MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7))),1),MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7))),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7))));
    D14:IF(CLOSE<REF(MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7))),1),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7))),MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7))));
    A8:CROSS(CLOSE,D13);
    B8:CROSS(D14,CLOSE);
    Long8:BARSSINCE(A8)<BARSSINCE(B8),COLORGREEN;
    Short8:BARSSINCE(A8)>BARSSINCE(B8),COLORRED;
    D15:IF(CLOSE>REF(MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7)),REF(HIGH,8))),1),MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7)),REF(LOW,8))),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7)),REF(HIGH,8))));
    D16:IF(CLOSE<REF(MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7)),REF(LOW,8))),1),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7)),REF(HIGH,8))),MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7)),REF(LOW,8))));
    A9:CROSS(CLOSE,D15);
    B9:CROSS(D16,CLOSE);
    Long9:BARSSINCE(A9)<BARSSINCE(B9),COLORGREEN;
    Short9:BARSSINCE(A9)>BARSSINCE(B9),COLORRED;
    D17:IF(CLOSE>REF(MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7)),REF(HIGH,8)),REF(HIGH,9))),1),MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7)),REF(LOW,8)),REF(LOW,9))),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7)),REF(HIGH,8)),REF(HIGH,9))));
    D18:IF(CLOSE<REF(MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7)),REF(LOW,8)),REF(LOW,9))),1),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7)),REF(HIGH,8)),REF(HIGH,9))),MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7)),REF(LOW,8)),REF(LOW,9))));
    A10:CROSS(CLOSE,D17);
    B10:CROSS(D18,CLOSE);
    Long10:BARSSINCE(A10)<BARSSINCE(B10),COLORGREEN;
    Short10:BARSSINCE(A10)>BARSSINCE(B10),COLORRED;
    D19:IF(CLOSE>REF(MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7)),REF(HIGH,8)),REF(HIGH,9)),REF(HIGH,10))),1),MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7)),REF(LOW,8)),REF(LOW,9)),REF(LOW,10))),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7)),REF(HIGH,8)),REF(HIGH,9)),REF(HIGH,10))));
    D20:IF(CLOSE<REF(MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7)),REF(LOW,8)),REF(LOW,9)),REF(LOW,10))),1),MAX(HIGH,MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(HIGH,1),REF(HIGH,2)),REF(HIGH,3)),REF(HIGH,4)),REF(HIGH,5)),REF(HIGH,6)),REF(HIGH,7)),REF(HIGH,8)),REF(HIGH,9)),REF(HIGH,10))),MIN(LOW,MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(LOW,1),REF(LOW,2)),REF(LOW,3)),REF(LOW,4)),REF(LOW,5)),REF(LOW,6)),REF(LOW,7)),REF(LOW,8)),REF(LOW,9)),REF(LOW,10))));
    A11:CROSS(CLOSE,D19);
    B11:CROSS(D20,CLOSE);
    Long11:BARSSINCE(A11)<BARSSINCE(B11),COLORGREEN;
    Short11:BARSSINCE(A11)>BARSSINCE(B11),COLORRED;
    Total:(Long2+Long3+Long4+Long5+Long6+Long7+Long8+Long9+Long10+Long11)*10,Width2,COLORBLACK;
    TotalA:MA(Total,3),Width2,COLORRED;
    Event:CROSSABOVE(Total,50),COLORGREEN;
    */
		#endregion
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before the first use of C, H and L below, so this assignment
			// has to stay the first statement of Run.
			DataProvider = DP;
			// This compares the close with the previous bar's 2-bar high, which is the max of H
			// one and two bars back. If the close is above it, D1 becomes the current 2-bar low;
			// otherwise D1 becomes the current 2-bar high. For example, take highs of 10 and 12
			// two bars and one bar ago. The reference is 12, so a close of 12.5 sets D1 to MIN(L,
			// REF(L,1)), say 11 for lows of 11 and 11.5. A close of 11.8 sets D1 to the current
			// 2-bar high instead. Series names match the labels in the formula listing above.
			FormulaData D1 = IF(C > REF(MAX(H, REF(H, 1)), 1), MIN(L, REF(L, 1)), MAX(H, REF(H, 1))); D1.Name = "D1";
			// This mirrors D1 on the downside. If the close falls below the previous bar's 2-bar
			// low, D2 becomes the current 2-bar high; otherwise it is the current 2-bar low. For
			// example, with lows of 9 and 9.5 two bars and one bar ago, a close of 8.8 (below 9)
			// switches D2 to MAX(H, REF(H,1)). Note that the test uses the window shifted back one
			// bar, while the returned level includes the current bar's high or low.
			FormulaData D2 = IF(C < REF(MIN(L, REF(L, 1)), 1), MAX(H, REF(H, 1)), MIN(L, REF(L, 1))); D2.Name = "D2";
			// A2 flags the bars where the close crosses up through D1. It is the bullish trigger
			// for the 2-bar group.
			FormulaData A2 = CROSS(C, D1); A2.Name = "A2";
			// The arguments are in the opposite order to A2, so B2 flags D2 crossing up through
			// the close. In other words, it fires when the close crosses down through D2.
			FormulaData B2 = CROSS(D2, C); B2.Name = "B2";
			// BARSSINCE counts the bars back to the latest trigger, so the smaller count is the
			// more recent event. For example, if A2 fired 3 bars ago and B2 fired 7 bars ago, then
			// 3 < 7 and Long2 holds. The comparison is strict, so when both counts are equal Long2
			// is not set.
			FormulaData Long2 = BARSSINCE(A2) < BARSSINCE(B2); Long2.Name = "Long2"; Long2.SetAttrs("ColorGreen");
			// Short2 is the strict mirror of Long2. When the two counts are equal, neither Short2
			// nor Long2 is set, so the pair can both be off on the same bar.
			FormulaData Short2 = BARSSINCE(A2) > BARSSINCE(B2); Short2.Name = "Short2"; Short2.SetAttrs("ColorRed");
			// From here on, each group widens the window by one bar and repeats the D1/D2 rules
			// unchanged. D3 and D4 use the current bar plus REF 1 and 2. The nested MAX and MIN
			// calls simply fold the extra bars in one at a time.
			FormulaData D3 = IF(C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2)))); D3.Name = "D3";
			// This is the downside level for the 3-bar window. It is built like D2, with REF(L,2)
			// and REF(H,2) added to the lows and highs being compared.
			FormulaData D4 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2)))); D4.Name = "D4";
			FormulaData A3 = CROSS(C, D3); A3.Name = "A3";
			FormulaData B3 = CROSS(D4, C); B3.Name = "B3";
			// Long3 uses the same recency test as Long2, applied to the 3-bar triggers A3 and B3.
			FormulaData Long3 = BARSSINCE(A3) < BARSSINCE(B3); Long3.Name = "Long3"; Long3.SetAttrs("ColorGreen");
			FormulaData Short3 = BARSSINCE(A3) > BARSSINCE(B3); Short3.Name = "Short3"; Short3.SetAttrs("ColorRed");
			// This is the 4-bar window: the current bar plus REF 1 to 3. Each D level for this
			// group is compared with the previous bar's 4-bar extreme.
			FormulaData D5 = IF(C > REF(MAX(H, MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3))), 1), MIN(L, MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3))), MAX(H, MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)))); D5.Name = "D5";
			FormulaData D6 = IF(C < REF(MIN(L, MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3))), 1), MAX(H, MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3))), MIN(L, MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)))); D6.Name = "D6";
			FormulaData A4 = CROSS(C, D5); A4.Name = "A4";
			FormulaData B4 = CROSS(D6, C); B4.Name = "B4";
			// Long4 is one of the ten flags summed into Total below. Each group contributes
			// exactly one Long series to that sum.
			FormulaData Long4 = BARSSINCE(A4) < BARSSINCE(B4); Long4.Name = "Long4"; Long4.SetAttrs("ColorGreen");
			FormulaData Short4 = BARSSINCE(A4) > BARSSINCE(B4); Short4.Name = "Short4"; Short4.SetAttrs("ColorRed");
			// This is the 5-bar window, extended with REF 4. The pairing stays the same:
			// odd-numbered D levels feed the A up-cross and even-numbered ones feed the B
			// down-cross.
			FormulaData D7 = IF(C > REF(MAX(H, MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4))), 1), MIN(L, MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4))), MAX(H, MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)))); D7.Name = "D7";
			FormulaData D8 = IF(C < REF(MIN(L, MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4))), 1), MAX(H, MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4))), MIN(L, MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)))); D8.Name = "D8";
			FormulaData A5 = CROSS(C, D7); A5.Name = "A5";
			FormulaData B5 = CROSS(D8, C); B5.Name = "B5";
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
			// This is the 6-bar window, extended with REF 5. It is used by A6, B6, Long6 and
			// Short6.
			FormulaData D9 = IF(C > REF(MAX(H, MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5))), 1), MIN(L, MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5))), MAX(H, MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)))); D9.Name = "D9";
			FormulaData D10 = IF(C < REF(MIN(L, MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5))), 1), MAX(H, MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5))), MIN(L, MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)))); D10.Name = "D10";
			FormulaData A6 = CROSS(C, D9); A6.Name = "A6";
			FormulaData B6 = CROSS(D10, C); B6.Name = "B6";
			FormulaData Long6 = BARSSINCE(A6) < BARSSINCE(B6); Long6.Name = "Long6"; Long6.SetAttrs("ColorGreen");
			FormulaData Short6 = BARSSINCE(A6) > BARSSINCE(B6); Short6.Name = "Short6"; Short6.SetAttrs("ColorRed");
			// This is the 7-bar window, extended with REF 6. The order in which bars are folded
			// into MAX and MIN does not change the result, because both operations are
			// associative.
			FormulaData D11 = IF(C > REF(MAX(H, MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6))), 1), MIN(L, MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6))), MAX(H, MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)))); D11.Name = "D11";
			FormulaData D12 = IF(C < REF(MIN(L, MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6))), 1), MAX(H, MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6))), MIN(L, MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)))); D12.Name = "D12";
			FormulaData A7 = CROSS(C, D11); A7.Name = "A7";
			FormulaData B7 = CROSS(D12, C); B7.Name = "B7";
			FormulaData Long7 = BARSSINCE(A7) < BARSSINCE(B7); Long7.Name = "Long7"; Long7.SetAttrs("ColorGreen");
			FormulaData Short7 = BARSSINCE(A7) > BARSSINCE(B7); Short7.Name = "Short7"; Short7.SetAttrs("ColorRed");
			// This is the 8-bar window, extended with REF 7. Longer windows produce wider levels,
			// so crosses in these groups tend to be rarer than in the short ones.
			FormulaData D13 = IF(C > REF(MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7))), 1), MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7))), MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)))); D13.Name = "D13";
			FormulaData D14 = IF(C < REF(MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7))), 1), MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7))), MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)))); D14.Name = "D14";
			FormulaData A8 = CROSS(C, D13); A8.Name = "A8";
			FormulaData B8 = CROSS(D14, C); B8.Name = "B8";
			FormulaData Long8 = BARSSINCE(A8) < BARSSINCE(B8); Long8.Name = "Long8"; Long8.SetAttrs("ColorGreen");
			FormulaData Short8 = BARSSINCE(A8) > BARSSINCE(B8); Short8.Name = "Short8"; Short8.SetAttrs("ColorRed");
			// This is the 9-bar window, extended with REF 8. It follows the same two-level rule as
			// every earlier group.
			FormulaData D15 = IF(C > REF(MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)), REF(H, 8))), 1), MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)), REF(L, 8))), MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)), REF(H, 8)))); D15.Name = "D15";
			FormulaData D16 = IF(C < REF(MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)), REF(L, 8))), 1), MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)), REF(H, 8))), MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)), REF(L, 8)))); D16.Name = "D16";
			FormulaData A9 = CROSS(C, D15); A9.Name = "A9";
			FormulaData B9 = CROSS(D16, C); B9.Name = "B9";
			FormulaData Long9 = BARSSINCE(A9) < BARSSINCE(B9); Long9.Name = "Long9"; Long9.SetAttrs("ColorGreen");
			FormulaData Short9 = BARSSINCE(A9) > BARSSINCE(B9); Short9.Name = "Short9"; Short9.SetAttrs("ColorRed");
			// This is the 10-bar window, extended with REF 9. Its triggers are A10 and B10.
			FormulaData D17 = IF(C > REF(MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)), REF(H, 8)), REF(H, 9))), 1), MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)), REF(L, 8)), REF(L, 9))), MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)), REF(H, 8)), REF(H, 9)))); D17.Name = "D17";
			FormulaData D18 = IF(C < REF(MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)), REF(L, 8)), REF(L, 9))), 1), MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)), REF(H, 8)), REF(H, 9))), MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)), REF(L, 8)), REF(L, 9)))); D18.Name = "D18";
			FormulaData A10 = CROSS(C, D17); A10.Name = "A10";
			FormulaData B10 = CROSS(D18, C); B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
			// This is the last and widest window: the current bar plus REF 1 to 10, which makes 11
			// bars. To add another window, copy this group with REF up to 11, then add its Long
			// series to Total and rescale Total's factor.
			FormulaData D19 = IF(C > REF(MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)), REF(H, 8)), REF(H, 9)), REF(H, 10))), 1), MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)), REF(L, 8)), REF(L, 9)), REF(L, 10))), MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)), REF(H, 8)), REF(H, 9)), REF(H, 10)))); D19.Name = "D19";
			// This is the downside level for the 11-bar window. It is built the same way as D20's
			// counterparts in the shorter groups, comparing against the previous bar's 11-bar low.
			FormulaData D20 = IF(C < REF(MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)), REF(L, 8)), REF(L, 9)), REF(L, 10))), 1), MAX(H, MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(MAX(REF(H, 1), REF(H, 2)), REF(H, 3)), REF(H, 4)), REF(H, 5)), REF(H, 6)), REF(H, 7)), REF(H, 8)), REF(H, 9)), REF(H, 10))), MIN(L, MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(MIN(REF(L, 1), REF(L, 2)), REF(L, 3)), REF(L, 4)), REF(L, 5)), REF(L, 6)), REF(L, 7)), REF(L, 8)), REF(L, 9)), REF(L, 10)))); D20.Name = "D20";
			// A11 flags the close crossing up through the 11-bar level D19.
			FormulaData A11 = CROSS(C, D19); A11.Name = "A11";
			// B11 flags D20 crossing up through the close, which means the close falls through the
			// 11-bar downside level.
			FormulaData B11 = CROSS(D20, C); B11.Name = "B11";
			// Long11 is the last of the ten flags summed into Total. It holds when A11 fired more
			// recently than B11.
			FormulaData Long11 = BARSSINCE(A11) < BARSSINCE(B11); Long11.Name = "Long11"; Long11.SetAttrs("ColorGreen");
			FormulaData Short11 = BARSSINCE(A11) > BARSSINCE(B11); Short11.Name = "Short11"; Short11.SetAttrs("ColorRed");
			// With each Long series at 0 or 1, Total is the count of bullish windows times 10.
			// That gives a range of 0 to 100 in steps of 10. For example, if Long2 through Long7
			// hold and the other four do not, Total is 60. The factor of 10 matches the ten Long
			// terms; changing the number of terms changes the top of the range.
			FormulaData Total = (Long2 + Long3 + Long4 + Long5 + Long6 + Long7 + Long8 + Long9 + Long10 + Long11) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA averages Total over the current bar and the two before it. For example, Total
			// values of 40, 60 and 80 give 60. It smooths the step changes in Total, which moves
			// in 10-point jumps.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Event marks the bar where Total rises above 50. When Total moves only in steps of
			// 10, that means at least six of the ten windows are bullish on that bar.
			FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
			// The package carries only Event. Total and TotalA are built, named and styled, but
			// they are not part of the returned set.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		/// <summary>
		/// LongName returns the same text as the name given to the returned Event series.
		/// </summary>
		public override string LongName => "Event";
		/// <summary>
		/// Description is an empty string.
		/// </summary>
		public override string Description => "";
	}
}
